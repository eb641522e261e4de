/*
 * Handles the main menu: the sound toggle, interstitial ad calls on entry, and buttons that load
 * other scenes or open outside pages. Each button first plays a tap sound when the Sound key is
 * on.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour {

    public GameObject Logo;
	//Btns
	public GameObject PlayBtn,RateBtn,MoreBtn;
    public GameObject SoundObj;
    public GameObject soundBtn;
    
	// Use this for initialization
	void Start () {
        // The Sound key is 1 for on, which is the default, and 0 for off. The button's sprite
        // follows it here and in SoundBtn.
        if (PlayerPrefs.GetInt("Sound", 1) == 1)
        {
            soundBtn.GetComponent<Image>().sprite = On;
        }
        else
        {
            soundBtn.GetComponent<Image>().sprite = Off;
        }
        if (LoadingTimer.iterator != 0) {
            SoundObj.SetActive(true);
            print("Menu Ads");
        }
		GssAdSdk.MelrovikAds.logScreen ("MainMenu");
		AlternateAdCall.CallInterstitialAd ("MainMenu");

        InvokeRepeating("callChartAds", 0.1f, 0.4f);
    }

    /// <summary>
    /// Polled every 0.4 s from 0.1 s after Start. Once an interstitial is cached it is shown and
    /// polling stops; until then each call asks Chartboost to cache one.
    /// </summary>
    void callChartAds()
    {
        if (ChartboostSDK.Chartboost.hasInterstitial(ChartboostSDK.CBLocation.Default))
        {
            ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.Default);
            CancelInvoke("callChartAds");
        }
        else
            ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.Default);
    }


	void PlayAnimation(GameObject GO)
	{
		GO.GetComponent<TweenPosition>().PlayForward ();
	}


	public void PlayBtnPressed()
	{

        if (PlayerPrefs.GetInt("Sound", 1) == 1)
        {
            btnTap.Play();
        }
        // Detaches the music object from its parent before scene 1 loads; LevelSelection then
        // looks it up by name.
        GameObject.Find("BGsound").transform.parent = null;
		Application.LoadLevel (1);

        

        
	}
	public void RateBtnPressed()
	{

        if (PlayerPrefs.GetInt("Sound", 1) == 1)
        {
            btnTap.Play();
        }
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.stuntgame");
        
	}
	public void MoreGamesBtnPressed()
	{

        if (PlayerPrefs.GetInt("Sound", 1) == 1)
        {
            btnTap.Play();
        }
        Application.OpenURL("https://play.google.com/store/apps/dev?id=0000000000000000000");
	}

          public AudioSource btnTap;
    public Sprite On, Off;
    /// <summary>
    /// Flips the Sound key and stops or starts SoundObj's audio to match. obj is the button whose
    /// sprite changes.
    /// </summary>
    public void SoundBtn(GameObject obj)
    {
        if (PlayerPrefs.GetInt("Sound", 1) == 1)
        {
            obj.GetComponent<Image>().sprite = Off;
            SoundObj.GetComponent<AudioSource>().Stop();
            PlayerPrefs.SetInt("Sound", 0);
        }
        else
        {
            obj.GetComponent<Image>().sprite = On;
            SoundObj.GetComponent<AudioSource>().Play();
            PlayerPrefs.SetInt("Sound", 1);
        }
    }

    bool isPlayingStart;

    public void ShopBtnPressed()
    {

        if (PlayerPrefs.GetInt("Sound", 1) == 1)
        {
            btnTap.Play();
        }
        Application.LoadLevel(2);
    }
}
