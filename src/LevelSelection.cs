/*
 * Drives a level-selection page and a car shop from values stored in PlayerPrefs. Start reads the
 * unlocked-level count, seeding it to 1 on first run, then labels and locks one page of level
 * slots, marks car 0 as owned and shows the selected car's name, stats, price and button sprites.
 * The level next and back buttons move the static page index and redraw the slots with the same
 * rule. The car next and back buttons cycle the static carmodel and refresh its stats and
 * ownership display. Btn_buy takes the price from the stored coin total and saves ownership under
 * "is_car_buyed" plus the car index.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LevelSelection : MonoBehaviour {

	public Text[] Text_levelno;
	public GameObject[] lock_;
	public Slider level_slider;
	public GameObject[] Cars;
	public Image car_name_img;
	public Sprite[] car_name_sprite;
	public Image car_price_img;
	public Sprite[] car_price_sprite;

	[Space(20)]
	[Header ("GUI Animation")]
	public Canvas m_Canvas;

	/// <summary>
	/// Count of unlocked levels read from "Total_unlock_levels"; a slot is unlocked when its
	/// zero-based global index is below this value.
	/// </summary>
	int total_level_unlock;
	/// <summary>
	/// Zero-based page of level slots, static so the page is kept across scene loads;
	/// Btn_Next_level stops it at 10.
	/// </summary>
	static int portion_no = 0;

	public Sprite[] img_target_object;
	public GameObject[] Level_target;
	/// <summary>
	/// Index of the selected car into Cars and every per-car array (names, prices, power, speed,
	/// defence); static, so the selection is kept across scene loads.
	/// </summary>
	public static int carmodel = 0;
	/// <summary>
	/// Ownership of the car at carmodel, refreshed whenever the selection changes; Btn_buy checks
	/// it so an owned car is not bought again.
	/// </summary>
	bool is_car_buyed;
	/// <summary>
	/// Prefix of the per-car ownership keys: the index is appended, so car 3 is stored under
	/// "is_car_buyed3", with 1 meaning owned.
	/// </summary>
	const string car_buyed = "is_car_buyed";

	[Space(20)]
	[Header ("Shop")]
	public int[] car_price;
	public Image btn_play_car;
	public Sprite[] btn_play_car_img;
	public Image btn_buy_car;
	public Sprite[] btn_buy_car_img;
	public int[] power;
	public int[] speed;
	public int[] defence;
	public Slider sliderPower;
	public Slider sliderspeed;
	public Slider sliderdefence;
	public GameObject locks;
	public Text Total_coins;
	public Toggle toggle_sound;
	public Sprite music;
	public Image img;
	const string total_coin = "total_coin"; 

	void Start () {
		StartCoroutine(Playbtn());

		// Seeding one unlocked level on first run keeps level 1 playable.
		if (!PlayerPrefs.HasKey ("Total_unlock_levels")) {
			PlayerPrefs.SetInt ("Total_unlock_levels", 1);
		}
		total_level_unlock = PlayerPrefs.GetInt ("Total_unlock_levels");

		int count;
		for (count = 0; count < Text_levelno.Length; count++) {
			
			// Label is the one-based global level number: with 8 slots on page 2, slot 0 shows 0 +
			// 1 + 2 * 8 = 17.
			Text_levelno [count].text = "" + (count + 1 + portion_no * Text_levelno.Length);
			// Same example: the slot's zero-based index is 16, so with 5 levels unlocked 16 >= 5
			// locks it.
			if (portion_no * Text_levelno.Length + count >= total_level_unlock) {
				lock_ [count].SetActive (true);
				Text_levelno [count].gameObject.SetActive (false);
			} else {
				lock_ [count].SetActive (false);
				Text_levelno [count].gameObject.SetActive (true);
			}
		}

		// Car 0 is stored as owned on every Start, so it never needs buying.
		PlayerPrefs.SetInt (car_buyed + 0, 1);

		// GetInt returns 0 for a missing key, so a car never bought reads as not owned.
		if (PlayerPrefs.GetInt (car_buyed + carmodel) == 0) {
			is_car_buyed = false;
			// A car that is not owned shows play sprite 1 and buy sprite 0; an owned car swaps
			// both.
			btn_play_car.sprite = btn_play_car_img [1];
			btn_buy_car.sprite = btn_buy_car_img [0];
			car_price_img.sprite = car_price_sprite [carmodel];
			locks.SetActive (true);
		} else {
			is_car_buyed = true;
			btn_play_car.sprite = btn_play_car_img [0];
			btn_buy_car.sprite = btn_buy_car_img [1];
			car_price_img.sprite = car_price_sprite [carmodel > 0 ? 6 : 0];
			locks.SetActive (false);
		}
		car_name_img.sprite = car_name_sprite [carmodel];

		// Coins are shown straight from the "total_coin" key, which reads 0 if never set.
		Total_coins.text = "" + PlayerPrefs.GetInt (total_coin);
		sliderPower.value = power [carmodel];
		sliderspeed.value = speed [carmodel];
		sliderdefence.value = defence [carmodel];

	}

	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.Quit ();
		}
	}

	IEnumerator Playbtn()
	{
		yield return new WaitForSeconds (0.5f);
	}

	public void btn_leveltomainmenu()
	{
		
	}

	public void btn_shoptomainmenu()
	{
		
	}


	void Awake () { 
	}

	public void Btn_Next_level()
	{
		// With N slots per page, the last reachable page (10) starts at level 10 * N + 1.
		if (portion_no < 10) {
			portion_no++;
		}

		// Pages 0 to 10 map onto slider values 0 to 1 in steps of 0.1.
		level_slider.value = portion_no * 0.1f;

		for (int i = 0; i < Text_levelno.Length; i++) {
			Text_levelno [i].text = "" + (i + 1 + portion_no * Text_levelno.Length);
			// As in Start, a locked slot hides its label.
			if (portion_no * Text_levelno.Length + i >= total_level_unlock) {
				lock_ [i].SetActive (true);
				Text_levelno [i].gameObject.SetActive (false);
			} else {
				lock_ [i].SetActive (false);
				Text_levelno [i].gameObject.SetActive (true);
			}
		}
	}

	public void Btn_Back_level()
	{
		// Going back stops at page 0; the slider and slots are redrawn even when the index does
		// not change.
		if (portion_no > 0) {
			portion_no--;
		}

		level_slider.value = portion_no * 0.1f;

		for (int i = 0; i < Text_levelno.Length; i++) {
			Text_levelno [i].text = "" + (i + 1 + portion_no * Text_levelno.Length);
			if (portion_no * Text_levelno.Length + i >= total_level_unlock) {
				lock_ [i].SetActive (true);
				Text_levelno [i].gameObject.SetActive (false);
			} else {
				lock_ [i].SetActive (false);
				Text_levelno [i].gameObject.SetActive (true);
			}
		}
	}
		

	public void Btn_m_play()
	{
		
	}

	public void Level_nmbr(int levelnmbr)
	{


	}



	IEnumerator lackofmoneys()
	{
		yield return new WaitForSeconds (1f);
	}

	public void Btn_car_next()
	{
		// Wraps from the last car to car 0; Btn_car_back wraps the other way.
		if (carmodel < Cars.Length - 1) {
			carmodel++;
		} else {
			carmodel = 0;
		}

		car_name_img.sprite = car_name_sprite [carmodel];
		sliderPower.value = power [carmodel];
		sliderspeed.value = speed [carmodel];
		sliderdefence.value = defence [carmodel];

		// Ownership is read again for the newly selected car by the same rule as Start.
		if (PlayerPrefs.GetInt (car_buyed + carmodel) == 0) {
			is_car_buyed = false;
			btn_play_car.sprite = btn_play_car_img [1];
			btn_buy_car.sprite = btn_buy_car_img [0];
			car_price_img.sprite = car_price_sprite [carmodel];
			locks.SetActive (true);
		} else {
			is_car_buyed = true;
			btn_play_car.sprite = btn_play_car_img [0];
			btn_buy_car.sprite = btn_buy_car_img [1];
			// Sprite index 6 is shown for an owned car other than car 0, so car_price_sprite needs
			// at least seven entries.
			car_price_img.sprite = car_price_sprite [carmodel > 0 ? 6 : 0];
			locks.SetActive (false);
		}
	}

	public void Btn_car_back()
	{
		if (carmodel > 0) {
			carmodel--;
		} else {
			carmodel = Cars.Length - 1;
		}

		car_name_img.sprite = car_name_sprite [carmodel];
		sliderPower.value = power [carmodel];
		sliderspeed.value = speed [carmodel];
		sliderdefence.value = defence [carmodel];

		if (PlayerPrefs.GetInt (car_buyed + carmodel) == 0) {
			is_car_buyed = false;
			btn_play_car.sprite = btn_play_car_img [1];
			btn_buy_car.sprite = btn_buy_car_img [0];
			car_price_img.sprite = car_price_sprite [carmodel];
			locks.SetActive (true);
		} else {
			is_car_buyed = true;
			btn_play_car.sprite = btn_play_car_img [0];
			btn_buy_car.sprite = btn_buy_car_img [1];
			// Same owned-car price sprite choice as Btn_car_next, written as an if.
			if (carmodel > 0) {
				car_price_img.sprite = car_price_sprite [6];
			} else {
				car_price_img.sprite = car_price_sprite [0];
			}
			locks.SetActive (false);
		}
	}

	public void Btn_buy()
	{
		// The coin display is refreshed from storage before funds are checked.
		Total_coins.text = "" + PlayerPrefs.GetInt (total_coin);


		if (is_car_buyed == false) {
			
			// Coins exactly equal to the price are enough and leave a total of 0.
			if(PlayerPrefs.GetInt(total_coin) >= car_price[carmodel])
			{
				
				int total_coin_var = PlayerPrefs.GetInt (total_coin) - car_price [carmodel];

				PlayerPrefs.SetInt (total_coin, total_coin_var);
				Total_coins.text = "" + PlayerPrefs.GetInt (total_coin);

				is_car_buyed = true;
				// Car 0 never reaches this path, because Start stores it as owned.
				car_price_img.sprite = car_price_sprite [6];
				btn_play_car.sprite = btn_play_car_img [0];
				btn_buy_car.sprite = btn_buy_car_img [1];
				locks.SetActive (false);
				// Ownership is stored after the coins are taken, keyed by the current carmodel.
				PlayerPrefs.SetInt (car_buyed + carmodel, 1);

			} else {

				// With too few coins, nothing is taken or stored; the coroutine only waits one
				// second.
				StartCoroutine (lackofmoneys ());

			}
		}
	}

	public void soundonoff()
	{
		// AudioListener.volume is global, so the toggle mutes or restores all audio at once.
		if (toggle_sound.isOn) {
			AudioListener.volume = 1;
		} else {
			AudioListener.volume = 0;
		}
	}

}
