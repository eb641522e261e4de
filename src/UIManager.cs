/*
 * Drives the in-game HUD and its menus for the car chosen in GameManager. Start finds the object
 * named GameManager and takes its selected car, and the other methods rely on that. Accelerate
 * sets a flag that Update turns into a MoveForward call each frame, while the other drive buttons
 * call the car's VehicleControl directly. Up and Down handlers, chosen by the pressed button's
 * tag, play the matching tweens forward or back and set the stored Sound preference. Pause, resume
 * and scene loading set the global Time.timeScale.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIManager : MonoBehaviour
{

    public GameObject Loading;

    //Utility

    private GameManager gm;
    /// <summary>
    /// The selected car, resolved in Start; the drive, sound and pause calls use its VehicleControl
    /// or AudioSource.
    /// </summary>
    private GameObject Car;
    public GameObject carrr;

    //UI Panel

    public GameObject gameplayUIPanel;
    public GameObject PauseUIPanel;
    public GameObject LevelFailPanel;
    public GameObject LevelPassPanel;

    public GameObject Volrotatepanel;
    public GameObject SureHomeRotatePanel;
    public GameObject RestartRotatePanel;


    public GameObject GoHomeBtn, GoRestartBtn, GoHomeSuccessBtn, GoNextLevelSuccessBtn, GoHomeFailBtn, GoRetryFailBtn;

    public GameObject SureHomeSuccessRotatePanel, SureNextSuccessRotatePanel, SureHomeFailRotatePanel, SureRetryFailRotatePanel;
    #region Gameplay UI Buttons
    /// <summary>
    /// Set by Accelerate and cleared by Idle; while true, Update calls MoveForward once per frame.
    /// </summary>
    bool canAccel;
    #endregion

    #region Level Pass & Fail UI Buttons
    #endregion

    #region Pause UI Buttons
    #endregion





    #region Unity Methods
    // Use this for initialization
    void Start()
    {
        gm = GameObject.Find("GameManager").GetComponent<GameManager>();
        // CarNumber counts from 1 while Cars is indexed from 0, so CarNumber 1 picks Cars[0] and
        // CarNumber 3 picks Cars[2].
        Car = gm.Cars[gm.CarNumber - 1];
    }

    // Update is called once per frame
    void Update()
    {
        
        // Update still runs when Time.timeScale is 0, so MoveForward keeps being called during
        // pause while canAccel stays set.
        if (canAccel == true)
        {
            Car.GetComponent<VehicleControl>().MoveForward();            
        }
    }


    #endregion


        #region Gameplay UI Button Methods

        public void Accelerate()
    {
        // Each press writes "InGame" to gm.gameState before forward motion is enabled.
        gm.gameState = "InGame";
        print("ACCELERATE");
        canAccel = true;
    }

    public void Idle()
    {
        // Cleared first so Update stops calling MoveForward from the next frame.
        canAccel = false;
        Car.GetComponent<VehicleControl>().Idle();
    }

    /// <summary>
    /// Brake, HandBrake, NOS and NOSOff pass straight to the selected car's VehicleControl, fetched
    /// again on each call.
    /// </summary>
    public void Brake()
    {
        Car.GetComponent<VehicleControl>().Brake();
    }

    public void HandBrake()
    {
        Car.GetComponent<VehicleControl>().HandBrake();
    }

    public void NOS()
    {
        Car.GetComponent<VehicleControl>().NOS();
    }

    public void NOSOff()
    {
        Car.GetComponent<VehicleControl>().NOSOff();
    }

    /// <summary>
    /// Dispatches on the pressed button's tag; a tag matching none of the seven cases does nothing,
    /// and DownButtonPressed reverses each case.
    /// </summary>
    public void UpButtonPressed(GameObject clickedButton)
    {
        if (clickedButton.tag == "volume")
        {
                 Volrotatepanel.GetComponent<TweenRotation>().PlayForward();
                 // A stored 0 means sound off; each sound check in these files reads "Sound" with
                 // a default of 1.
                 PlayerPrefs.SetInt("Sound", 0);
                 Car.GetComponent<AudioSource>().Stop();
        }
        else if (clickedButton.tag == "homePause")
        {

            SureHomeRotatePanel.GetComponent<TweenRotation>().PlayForward();
            GoHomeBtn.GetComponent<TweenPosition>().PlayForward();
            // The fade ignores Time.timeScale, so it still runs on the pause panel where the scale
            // is 0, reaching full alpha in 0.2 seconds.
            GoHomeBtn.GetComponent<Image>().CrossFadeAlpha(1f, 0.2f, true);
        }
        else if (clickedButton.tag == "restartPause")
        {
            RestartRotatePanel.GetComponent<TweenRotation>().PlayForward();
            GoRestartBtn.GetComponent<TweenPosition>().PlayForward();
            GoRestartBtn.GetComponent<Image>().CrossFadeAlpha(1f, 0.2f, true);
        }
        else if (clickedButton.tag == "homePass")
        {
            SureHomeSuccessRotatePanel.GetComponent<TweenRotation>().PlayForward();
            GoHomeSuccessBtn.GetComponent<TweenPosition>().PlayForward();
            GoHomeSuccessBtn.GetComponent<Image>().CrossFadeAlpha(1f, 0.2f, true);

        }
        else if (clickedButton.tag == "NextPass")
        {
            SureNextSuccessRotatePanel.GetComponent<TweenRotation>().PlayForward();
            GoNextLevelSuccessBtn.GetComponent<TweenPosition>().PlayForward();
            GoNextLevelSuccessBtn.GetComponent<Image>().CrossFadeAlpha(1f, 0.2f, true);
        }
        else if (clickedButton.tag == "homeFail")
        {
            SureHomeFailRotatePanel.GetComponent<TweenRotation>().PlayForward();
            GoHomeFailBtn.GetComponent<TweenPosition>().PlayForward();
            GoHomeFailBtn.GetComponent<Image>().CrossFadeAlpha(1f, 0.2f, true);

        }
        else if (clickedButton.tag == "restartFail")
        {
            SureRetryFailRotatePanel.GetComponent<TweenRotation>().PlayForward();
            GoRetryFailBtn.GetComponent<TweenPosition>().PlayForward();
            GoRetryFailBtn.GetComponent<Image>().CrossFadeAlpha(1f, 0.2f, true);
        }

    }

    public void DownButtonPressed(GameObject clickedButton)
    {
        if (clickedButton.tag == "volume")
        {
            Volrotatepanel.GetComponent<TweenRotation>().PlayReverse();
            // Only the preference is restored here; the car's AudioSource starts again in
            // ResumeButtonPressed, which reads this value.
            PlayerPrefs.SetInt("Sound", 1);
        }
        else if (clickedButton.tag == "homePause")
        {
            SureHomeRotatePanel.GetComponent<TweenRotation>().PlayReverse();
            GoHomeBtn.GetComponent<TweenPosition>().PlayReverse();
            // Fades back to alpha 0 over 0.2 seconds, again ignoring the time scale.
            GoHomeBtn.GetComponent<Image>().CrossFadeAlpha(0f, 0.2f, true);
        }
        else if (clickedButton.tag == "restartPause")
        {
            RestartRotatePanel.GetComponent<TweenRotation>().PlayReverse();
            GoRestartBtn.GetComponent<TweenPosition>().PlayReverse();
            GoRestartBtn.GetComponent<Image>().CrossFadeAlpha(0f, 0.2f, true);
        }
        else if (clickedButton.tag == "homePass")
        {
            SureHomeSuccessRotatePanel.GetComponent<TweenRotation>().PlayReverse();
            GoHomeSuccessBtn.GetComponent<TweenPosition>().PlayReverse();
            GoHomeSuccessBtn.GetComponent<Image>().CrossFadeAlpha(0f, 0.2f, true);

        }
        else if (clickedButton.tag == "NextPass")
        {
            SureNextSuccessRotatePanel.GetComponent<TweenRotation>().PlayReverse();
            GoNextLevelSuccessBtn.GetComponent<TweenPosition>().PlayReverse();
            GoNextLevelSuccessBtn.GetComponent<Image>().CrossFadeAlpha(0f, 0.2f, true);
        }
        else if (clickedButton.tag == "homeFail")
        {
            SureHomeFailRotatePanel.GetComponent<TweenRotation>().PlayReverse();
            GoHomeFailBtn.GetComponent<TweenPosition>().PlayReverse();
            GoHomeFailBtn.GetComponent<Image>().CrossFadeAlpha(0f, 0.2f, true);

        }
        else if (clickedButton.tag == "restartFail")
        {
            SureRetryFailRotatePanel.GetComponent<TweenRotation>().PlayReverse();
            GoRetryFailBtn.GetComponent<TweenPosition>().PlayReverse();
            GoRetryFailBtn.GetComponent<Image>().CrossFadeAlpha(0f, 0.2f, true);
        }

    }

    #endregion


    #region Pause Button Methods

    public void PauseButtonPressed()
    {
       
        gameplayUIPanel.SetActive(false);
        PauseUIPanel.SetActive(true);
        Car.GetComponent<AudioSource>().Stop();
        // A scale of 0 freezes time-scaled motion and physics; resume and each scene-loading
        // method set it back to 1.
        Time.timeScale = 0;
        AlternateAdCall.CallInterstitialAd("Pause");
    }
    public void ResumeButtonPressed()
    {
        gameplayUIPanel.SetActive(true);
        PauseUIPanel.SetActive(false);
        if(PlayerPrefs.GetInt("Sound", 1) == 1)
        {
            Car.GetComponent<AudioSource>().Play();
        }
        Time.timeScale = 1;
    }
    #endregion

    public void HomeButtonPressed()
    {
        // Time.timeScale survives a scene load, so it is reset first in case this is pressed while
        // paused.
        Time.timeScale = 1;
        print("Home Button ");       
        Loading.SetActive(true);
        Application.LoadLevel(0);
    }

    public void RestartButtonPressed()
    {
        Time.timeScale = 1;
        Loading.SetActive(true);
        // Reloads the last loaded scene by its build index.
        Application.LoadLevel(Application.loadedLevel);
    }
    #region Pass Fail Method

    public void NextLevel()
    {
        Time.timeScale = 1;
        Loading.SetActive(true);
        // Always loads build index 1, whatever the current scene is.
        Application.LoadLevel(1);
    }

    #endregion

    #region UI Enable Disable Methods

    /// <summary>
    /// Hides only the gameplay panel; the pause, pass and fail panels keep their state.
    /// </summary>
    public void DisableGamePlayUI()
    {
        gameplayUIPanel.SetActive(false);
    }

    public void EnableGameplayUI()
    {
        gameplayUIPanel.SetActive(true);
    }

    #endregion
}
