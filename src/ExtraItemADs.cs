/*
 * Controls the in-game shop and its notice panels. Health and ammo purchases read the cash total
 * from PlayerPrefs, charge 100, save the new total and animate the cash counter. The video-ad
 * variants grant the same items for free and close the panels. Opening the health, ammo or
 * lack-of-cash panel freezes the game by setting Time.timeScale to 0, and closing it sets the
 * scale back to 1. Short notices slide in and schedule their own slide-out with Invoke, after
 * three seconds, or two for the headshot.
 */
using UnityEngine;
using UnityEngine.UI;

public class ExtraItemADs : MonoBehaviour {

    public Canvas m_Canvas;
    public GAui health, Lackofcash, bullets, Cash, AmmoEquiped, armorEquiped, healthEquiped, healthFull, HeadShoot, MagazineFull, FreeGrenade, FreeArmor, EnjoyingWindow, RateusWindow,
        TextMinesNearby, TextExtraWarning;
    public Text TxtCash;
    public AudioSource counting, AudioHeadShoot, AudioSwipe;
    public FPSPlayer player;
    public Text TxtAmo;
    public GameObject LackoffCash_Health, LackoffCash_Bullet;
    public WeaponBehavior Grenade_amo;


    private GameObject weaponObj;
    private WeaponBehavior WeaponBehaviorComponent;
    private PlayerWeapons PlayerWeaponsComponent;
    void Start()
    {
        // Starts with the health panel hidden and time running.
        healthAnimate_out();
        GUIAnimSystem.Instance.SetGraphicRaycasterEnable(m_Canvas, true);
        Cash.MoveIn(GUIAnimSystem.eGUIMove.Self);
        // The camera's weapon object is used here only to find PlayerWeapons. weaponObj is later
        // replaced by the current gun taken from its weaponOrder list.
        weaponObj = Camera.main.GetComponent<CameraControl>().weaponObj;
        PlayerWeaponsComponent = weaponObj.GetComponentInChildren<PlayerWeapons>();
    }


    void Awake()
    {
        if (enabled)
        {
            // The flag is cleared only when this component is enabled.
            GUIAnimSystem.Instance.m_AutoAnimation = false;
        }
    }
    public void healthAnimate_in()
    {
        Time.timeScale = 0;
        health.MoveIn(GUIAnimSystem.eGUIMove.SelfAndChildren);
    }
    public void healthAnimate_out()
    {
        Time.timeScale = 1;
        health.MoveOut(GUIAnimSystem.eGUIMove.SelfAndChildren);
    }
    public void BulletAnimate_in()
    {
        Time.timeScale = 0;
        bullets.MoveIn(GUIAnimSystem.eGUIMove.SelfAndChildren);
    }
    public void EnjoyingWindwoAnimate_in()
    {
        Debug.Log("enjoying window");
        EnjoyingWindow.MoveIn(GUIAnimSystem.eGUIMove.SelfAndChildren);
    }
    public void EnjoyingWindwoAnimate_out()
    {
        EnjoyingWindow.MoveOut(GUIAnimSystem.eGUIMove.SelfAndChildren);
    }

    public void RateusAnimate_in()
    {
        RateusWindow.MoveIn(GUIAnimSystem.eGUIMove.SelfAndChildren);
    }
    public void RateusAnimate_out()
    {
        RateusWindow.MoveOut(GUIAnimSystem.eGUIMove.SelfAndChildren);
    }
    public void bulletAnimate_out()
    {
        Time.timeScale = 1;
        bullets.MoveOut(GUIAnimSystem.eGUIMove.SelfAndChildren);
    }

    public void lackofcash_out()
    {
        // Drops a freeze still pending from Lackofcashw, so the game does not stop again after the
        // panel closes.
        CancelInvoke("delaytimetozero");
        Time.timeScale = 1;
        Lackofcash.MoveOut(GUIAnimSystem.eGUIMove.SelfAndChildren);
    }
    public void Lackofcashw()
    {
        health.MoveOut(GUIAnimSystem.eGUIMove.SelfAndChildren);
        Lackofcash.MoveIn(GUIAnimSystem.eGUIMove.SelfAndChildren);
        // Time is set to 0 one second later, not at once; lackofcash_out cancels this if the panel
        // closes first.
        Invoke("delaytimetozero", 1f);
    }
    void delaytimetozero()
    {
        Time.timeScale = 0;
    }
    public void useButon_health()
    {
        PlayerPref.TotalDoller = PlayerPrefs.GetInt("TotalDoller");
        // Buys only when health is below 100. At 100 or more the health-full notice shows and
        // nothing is charged.
        if (PlayerPref.Health < 100)
        {
            // Example: 250 cash becomes 150, the counter tweens from 250 to 150 over one second,
            // and the player heals 10 points.
            if (PlayerPref.TotalDoller >= 100)
            {

                counting.Play();
                // shopCashAnimation writes each tween value to the cash text, and stopsound ends
                // the counting sound when the tween completes.
                iTween.ValueTo(gameObject, iTween.Hash("from", PlayerPref.TotalDoller, "to", PlayerPref.TotalDoller - 100, "time", 1, "onupdate",
             "shopCashAnimation", "oncomplete", "stopsound"));
                // The saved total drops at once; the tween only animates what is displayed.
                PlayerPref.TotalDoller = PlayerPref.TotalDoller - 100;
                PlayerPrefs.SetInt("TotalDoller", PlayerPref.TotalDoller);
                healthPick_in();
                player.HealPlayer(10f);

            }
            else
            {
                // Picks the health wording of the lack-of-cash message before opening the panel.
                LackoffCash_Health.SetActive(true);
                LackoffCash_Bullet.SetActive(false);
                Lackofcashw();
            }
        }
        else
        {
            healthfull_in();
        }
    }
    public void useButon_Bullet()
    {
        PlayerPref.TotalDoller = PlayerPrefs.GetInt("TotalDoller");
        if (PlayerPref.TotalDoller >= 100)
        {
            // Targets whichever gun PlayerPref.CurrentGunIndex selects in the weapon order.
            weaponObj = PlayerWeaponsComponent.weaponOrder[PlayerPref.CurrentGunIndex];
            WeaponBehaviorComponent = weaponObj.GetComponent<WeaponBehavior>();
            // Each purchase adds 6 reserve ammo. If that would pass maxAmmo, ammo is set to
            // maxAmmo and no cash is taken. With a max of 30, ammo 27 becomes 30 for free, while
            // ammo 20 becomes 26 for 100 cash.
            if (WeaponBehaviorComponent.ammo + 6 > WeaponBehaviorComponent.maxAmmo)
            {
                WeaponBehaviorComponent.ammo = WeaponBehaviorComponent.maxAmmo;
                MagazineFull_in();
            }
            else
            {
                WeaponBehaviorComponent.ammo = WeaponBehaviorComponent.ammo + 6;
                counting.Play();
                iTween.ValueTo(gameObject, iTween.Hash("from", PlayerPref.TotalDoller, "to", PlayerPref.TotalDoller - 100, "time", 1, "onupdate",
                    "shopCashAnimation", "oncomplete", "stopsound"));
                PlayerPref.TotalDoller = PlayerPref.TotalDoller - 100;
                PlayerPrefs.SetInt("TotalDoller", PlayerPref.TotalDoller);
                ammoPick_in();
            }
            // Shows loaded bullets over reserve ammo.
            TxtAmo.text = WeaponBehaviorComponent.bulletsLeft + "/" + WeaponBehaviorComponent.ammo;
        }
        else
        {
            LackoffCash_Health.SetActive(false);
            LackoffCash_Bullet.SetActive(true);
            Lackofcashw();
        }
    }
    /// <summary>
    /// Refreshes the ammo text for the current gun and shows the magazine-full notice.
    /// </summary>
    public void Resetmagzine()
    {
        weaponObj = PlayerWeaponsComponent.weaponOrder[PlayerPref.CurrentGunIndex];
        WeaponBehaviorComponent = weaponObj.GetComponent<WeaponBehavior>();
        TxtAmo.text = WeaponBehaviorComponent.bulletsLeft + "/" + WeaponBehaviorComponent.ammo;
        MagazineFull_in();
    }
    void shopCashAnimation(float newvalue)
    {
        // The float tween value is truncated to a whole number for display.
        TxtCash.text = ((int)newvalue) + "";
        Cash.MoveIn(GUIAnimSystem.eGUIMove.Self);
    }

    void stopsound()
    {
        counting.Stop();
    }
    public void armorPick_in()
    {
        AudioSwipe.Play();
        armorEquiped.MoveIn(GUIAnimSystem.eGUIMove.Self);
        // The slide-out is scheduled by method name, so renaming armorPick_out silently stops it.
        Invoke("armorPick_out", 3f);
    }
    public void armorPick_out()
    {
        armorEquiped.MoveOut(GUIAnimSystem.eGUIMove.Self);
    }
    public void ammoPick_in()
    {
        AudioSwipe.Play();
        AmmoEquiped.MoveIn(GUIAnimSystem.eGUIMove.Self);
        Invoke("ammoPick_out", 3f);
    }
    public void ammoPick_out()
    {
        AmmoEquiped.MoveOut(GUIAnimSystem.eGUIMove.Self);
    }
    public void healthPick_in()
    {
        AudioSwipe.Play();
        healthEquiped.MoveIn(GUIAnimSystem.eGUIMove.Self);
        Invoke("healthPick_out", 3f);
    }
    public void healthPick_out()
    {
        healthEquiped.MoveOut(GUIAnimSystem.eGUIMove.Self);
    }
    public void healthfull_in()
    {
        AudioSwipe.Play();
        healthFull.MoveIn(GUIAnimSystem.eGUIMove.Self);
        Invoke("healthFull_out", 3f);
    }
    public void healthFull_out()
    {
        healthFull.MoveOut(GUIAnimSystem.eGUIMove.Self);
    }

    /// <summary>
    /// The headshot notice plays its own sound and hides after two seconds.
    /// </summary>
    public void headshoot_in()
    {
        AudioHeadShoot.Play();
        HeadShoot.MoveIn(GUIAnimSystem.eGUIMove.Self);
        Invoke("headshoot_out", 2f);
    }
    public void headshoot_out()
    {
        HeadShoot.MoveOut(GUIAnimSystem.eGUIMove.Self);
    }
    public void MagazineFull_in()
    {
        AudioSwipe.Play();
        MagazineFull.MoveIn(GUIAnimSystem.eGUIMove.Self);
        Invoke("MagazineFull_out", 3f);
    }
    public void MagazineFull_out()
    {
        MagazineFull.MoveOut(GUIAnimSystem.eGUIMove.Self);
    }
    public void HealthAdsByVedioAds()
    {
        // Video-ad reward: heals 10 at no cost when health is below 100, otherwise shows the full
        // notice. Both paths close the lack-of-cash and health panels and restore time.
        if (PlayerPref.Health < 100)
        {
            healthPick_in();
            player.HealPlayer(10f);
            lackofcash_out();
            healthAnimate_out();
        }
        else
        {
            lackofcash_out();
            healthAnimate_out();
            healthfull_in();
        }
    }
    public void BulletAdsByVedioAds()
    {
        weaponObj = PlayerWeaponsComponent.weaponOrder[PlayerPref.CurrentGunIndex];
        WeaponBehaviorComponent = weaponObj.GetComponent<WeaponBehavior>();
        // Uses the same 6-round top-up and maxAmmo clamp as the purchase, with no cash involved.
        // Both branches close the ammo and lack-of-cash panels.
        if (WeaponBehaviorComponent.ammo + 6 > WeaponBehaviorComponent.maxAmmo)
        {
            WeaponBehaviorComponent.ammo = WeaponBehaviorComponent.maxAmmo;
            bulletAnimate_out();
            MagazineFull_in();
            lackofcash_out();
        }
        else
        {
            WeaponBehaviorComponent.ammo = WeaponBehaviorComponent.ammo + 6;
            lackofcash_out();
            bulletAnimate_out();
            ammoPick_in();
        }
        TxtAmo.text = WeaponBehaviorComponent.bulletsLeft + "/" + WeaponBehaviorComponent.ammo;
    }
    public void FreeGrenade_in()
    {
        AudioSwipe.Play();
        FreeGrenade.MoveIn(GUIAnimSystem.eGUIMove.Self);
        Invoke("FreeGrenade_out", 3f);
    }
    public void FreeGrenade_out()
    {
        FreeGrenade.MoveOut(GUIAnimSystem.eGUIMove.Self);
    }

    public void MinesNearby_in()
    {
        AudioSwipe.Play();
        TextMinesNearby.MoveIn(GUIAnimSystem.eGUIMove.Self);
        Invoke("Minesnearby_out", 3f);
    }
    public void Minesnearby_out()
    {
        TextMinesNearby.MoveOut(GUIAnimSystem.eGUIMove.Self);
    }

    public void ExtraTextShow_in()
    {
        AudioSwipe.Play();
        TextExtraWarning.MoveIn(GUIAnimSystem.eGUIMove.Self);
        Invoke("ExtraTextShow_out", 3f);
    }
    public void ExtraTextShow_out()
    {
        TextExtraWarning.MoveOut(GUIAnimSystem.eGUIMove.Self);
    }
}
