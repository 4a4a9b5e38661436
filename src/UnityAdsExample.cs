/*
 * Plays a rewarded ad through the AndroidInterface singleton and grants the reward named by type
 * in the callback passed to PlayAd. Menu rewards raise a PlayerPref total, save it to PlayerPrefs
 * and refresh the display through MM_manager if this object has one. Play-mode rewards instead
 * call ExtraItemADs or GP_manager on this same object to update the in-game HUD.
 */
using UnityEngine;

public class UnityAdsExample : MonoBehaviour
{
    public GameObject RewardAds;
    public GameObject RewardAds_panal;
    void Awake()
    {

    }
    public void ShowRewardedAd(string type)
    {
        // This is set before the ad is requested, so it holds the type even if the callback never
        // runs.
        PlayerPref.RewardedBonusType = type;
        // PlayerPref totals change only inside this callback, so a reward depends on PlayAd
        // invoking it.
        SingletonMonoBehaviour<AndroidInterface>.Instance.PlayAd(() =>
        {
            // The type must match one of these strings exactly; any other value grants nothing.
            switch (type)
            {
                case "Cash":
                    {
                        // The full rewards are larger than their _Popup variants: 500 against 15
                        // cash, and 100 against 3 medals.
                        PlayerPref.TotalDoller += 500;
                        PlayerPrefs.SetInt("TotalDoller", PlayerPref.TotalDoller);
                        // ResetDoler is called for the medal, grenade and armor rewards as well,
                        // not only for cash.
                        if (gameObject.GetComponent<MM_manager>())
                        {
                            gameObject.GetComponent<MM_manager>().ResetDoler();
                        }
                    }
                    break;
                case "Cash_Popup":
                    {
                        PlayerPref.TotalDoller += 15;
                        PlayerPrefs.SetInt("TotalDoller", PlayerPref.TotalDoller);
                        if (gameObject.GetComponent<MM_manager>())
                        {
                            gameObject.GetComponent<MM_manager>().ResetDoler();
                        }
                    }
                    break;
                case "Medal":
                    {
                        PlayerPref.TotalMedal += 100;
                        PlayerPrefs.SetInt("TotalMedal", PlayerPref.TotalMedal);
                        if (gameObject.GetComponent<MM_manager>())
                        {
                            gameObject.GetComponent<MM_manager>().ResetDoler();
                        }
                    }
                    break;
                case "Medal_Popup":
                    {
                        PlayerPref.TotalMedal += 3;
                        PlayerPrefs.SetInt("TotalMedal", PlayerPref.TotalMedal);
                        if (gameObject.GetComponent<MM_manager>())
                        {
                            gameObject.GetComponent<MM_manager>().ResetDoler();
                        }
                    }
                    break;
                case "Grenade":
                    {
                        PlayerPref.TotalGrenade += 1;
                        // The grenade count is saved under the key TotalGarnade, while the field
                        // is named TotalGrenade, so any code that reads the saved value must use
                        // that key.
                        PlayerPrefs.SetInt("TotalGarnade", PlayerPref.TotalGrenade);
                        if (gameObject.GetComponent<MM_manager>())
                        {
                            gameObject.GetComponent<MM_manager>().ResetDoler();
                        }

                    }
                    break;
                case "Armor":
                    {
                        PlayerPref.TotalArmor += 1;
                        PlayerPrefs.SetInt("TotalArmor", PlayerPref.TotalArmor);
                        if (gameObject.GetComponent<MM_manager>())
                        {
                            gameObject.GetComponent<MM_manager>().ResetDoler();
                        }

                    }
                    break;
                case "Playmode_Health":
                    {
                        // Health and bullet rewards change no PlayerPref value here; ExtraItemADs
                        // handles them.
                        gameObject.GetComponent<ExtraItemADs>().HealthAdsByVedioAds();
                    }
                    break;
                case "Playmode_Bullet":
                    {
                        gameObject.GetComponent<ExtraItemADs>().BulletAdsByVedioAds();
                    }
                    break;
                case "Playmode_Grenade":
                    {
                        PlayerPref.TotalGrenade += 1;
                        PlayerPrefs.SetInt("TotalGarnade", PlayerPref.TotalGrenade);
                        // ToString("00") pads the count to two digits, so 7 grenades show as 07.
                        gameObject.GetComponent<GP_manager>().GPMain.TxtGarnade.text = PlayerPref.TotalGrenade.ToString("00");
                        gameObject.GetComponent<ExtraItemADs>().FreeGrenade_in();
                    }
                    break;
                case "Playmode_Armor":
                    {
                        PlayerPref.TotalArmor += 1;
                        PlayerPrefs.SetInt("TotalArmor", PlayerPref.TotalArmor);
                        gameObject.GetComponent<GP_manager>().GPMain.TxtArmor.text = PlayerPref.TotalArmor.ToString("00");
                        gameObject.GetComponent<GP_manager>().ArmorAdsShow();
                    }
                    break;

            }
        });
    }
}
