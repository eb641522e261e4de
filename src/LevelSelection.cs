/*
 * Drives the level select screen: five scene cards and a panel that pages through the levels of
 * one chosen scene. Progress comes from PlayerPrefs, where UnlockedScene counts the open scenes
 * and "Scene<n>Level" counts the cleared levels of scene n, which GameManager raises. SceneSelect
 * tweens the chosen card to the centre and the others away, and MakeStuntPop then slides the level
 * panel in. The arrow buttons move currLvlTemp and SceneLevel, and GoNextScene stores the pick in
 * CurrentScene and CurrentLevel and loads the game scene. Back undoes the selection or returns to
 * the menu, and a self-restarting coroutine cross-fades two background images every 10 seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LevelSelection : MonoBehaviour {

    public GameObject levelselectLogo;

    /// <summary>
    /// BG1 and BG2 take turns in ChangeTexture: one is put behind the other with a new texture
    /// while the front one fades out. BGS[CurrentBG+1] is the next texture, and ForwardBG names
    /// which image changes next.
    /// </summary>
    public GameObject BG1,BG2;
    int CurrentBG = 1, ForwardBG = 2;
    public Texture[] BGS;

    /// <summary>
    /// One card per scene, indexed by the 0-based scene number. Each card needs a first child that
    /// is hidden when the scene is unlocked, children 1 onward for cleared levels, an Image, and at
    /// least two TweenPosition components.
    /// </summary>
    public GameObject[] Levels;

    //0 - FirstLevel
    //1 - SecondLevel
    //So On 
    int UnlockedScene;
    /// <summary>
    /// Cleared-level counts read in Start; the other methods read PlayerPrefs again.
    /// </summary>
    int Scene1Level, Scene2Level, Scene3Level, Scene4Level, Scene5Level;

    //Current Selected Scene
    int selectedScene;

    /// <summary>
    /// Cleared when a scene is picked, so SceneSelect ignores taps until Back sets it again.
    /// </summary>
    bool CanSelectScene = true;
    GameObject StuntBack;
    GameObject StuntGo;

    public GameObject StuntLogo;

    public GameObject StuntBG;

    public GameObject StuntLevelImage;
    public Texture[] StungBGTextures;
    public Texture[] _360LeveTextures,LeapLevelTexture,JumpLevelTextures,TunnelLevelTextures,TimeLevelTextures;

    public GameObject StuntLockImage;
    /// <summary>
    /// The 1-based level in the selected scene that GoNextScene will load. The arrow buttons keep
    /// it equal to currLvlTemp.
    /// </summary>
    int SceneLevel;
    public GameObject LoadingBG;

    public AudioSource btnTap;

	// Use this for initialization
	void Start () {
        // UnlockedScene defaults to 1, so only scene 0 is open on a first run.
        UnlockedScene = PlayerPrefs.GetInt("UnlockedScene", 1);
        

        // Hides the stunt logo at once; SceneSelect fades it back in.
        StuntLogo.GetComponent<RawImage>().CrossFadeAlpha(0, 0.01f, true);
        Debug.Log("SSSSS" + PlayerPrefs.GetInt("Scene1Level", 0));
        Scene1Level = PlayerPrefs.GetInt("Scene1Level", 0);
        Scene2Level = PlayerPrefs.GetInt("Scene2Level", 0);
        Scene3Level = PlayerPrefs.GetInt("Scene3Level", 0);
        Scene4Level = PlayerPrefs.GetInt("Scene4Level", 0);
        Scene5Level = PlayerPrefs.GetInt("Scene5Level", 0);


        // Starts the first 10 s fade of BG1. ChangeTexture runs on the same 10 s period.
        BG1.GetComponent<RawImage>().CrossFadeAlpha(0, 10, true);
        StartCoroutine("ChangeTexture");



        // LeveIntegration
        for (int i = 0; i < UnlockedScene; i++)
        {
            // For each unlocked scene, the first child is hidden and one child is shown per
            // cleared level. For example, Scene2Level 3 turns on children 1 to 3 of the second
            // card.
            Levels[i].transform.GetChild(0).gameObject.SetActive(false);
            for (int j = 0; j < PlayerPrefs.GetInt("Scene" + (i + 1) + "Level"); j++)
            {
                Levels[i].transform.GetChild(j + 1).gameObject.SetActive(true);
            }
            }
		// Looked up while still active so it can be kept in StuntGo and shown again by
		// SceneSelect, since GameObject.Find does not return inactive objects.
		StuntGo = GameObject.Find ("GoNextScene");
		StuntGo.SetActive (false);

		
		// If the menu's music object exists here, it is moved to the camera and played when the
		// Sound key is 1, which is the default.
		if (GameObject.Find("BGsound") != null)
		{
			GameObject.Find ("BGsound").SetActive (true);
			GameObject.Find ("BGsound").GetComponent<AudioSource>().enabled = true;
			GameObject.Find ("BGsound").transform.position = Camera.main.transform.position;

			if (!GameObject.Find ("BGsound").GetComponent<AudioSource> ().isPlaying && PlayerPrefs.GetInt("Sound", 1) == 1) 
			{
				GameObject.Find ("BGsound").GetComponent<AudioSource> ().Play ();
			}
		}


    }

    /// <summary>
    /// True while the scene cards are shown. On this view Back leaves for scene 0 instead of
    /// closing the level panel.
    /// </summary>
    bool onMain = true;
    //To check if the animation is running
    bool AnimationRunning;

     /// <summary>
     /// sceneNo is 0-based and can be picked only when below UnlockedScene; with UnlockedScene 2,
     /// scenes 0 and 1 are open. Picking resets the level page to 1 and sets AnimationRunning for
     /// 1.5 s, which keeps Back from reversing the tweens during that time.
     /// </summary>
     public void SceneSelect(int sceneNo)
    {

        if (PlayerPrefs.GetInt("Sound", 1) == 1)
        {
            btnTap.Play();
        }

        if (CanSelectScene)
        {            
            Debug.Log("unloceked Scene" + UnlockedScene);
            if ((sceneNo) < UnlockedScene)
            {
                //Scene is not locked
                onMain = false;
                CanSelectScene = false;
                AnimationRunning = true;
                Invoke("ChangeRunAnimation", 1.5f);
                selectedScene = sceneNo;
                SceneLevel = 1;
                currLvlTemp = 1;
                
                //Fade Out Level Selection Logo
                levelselectLogo.GetComponent<RawImage>().CrossFadeAlpha(0, 0.2f, true);
                //MakeTheOtherScenesDisapear
                ///Also see MakeStuntPop

                StuntGo.SetActive(true);
                //This sets the level selected at the Centre
                Levels[sceneNo].GetComponents<TweenPosition>()[0].PlayForward();

                //The Other check the image and see 
                for (int i = 0; i < 5; i++)
                {
                    if (i != sceneNo)
                    {
                        Levels[i].GetComponents<TweenPosition>()[1].PlayForward();
                        Levels[i].GetComponent<Image>().CrossFadeAlpha(0, 0.8f, true);
                    }
                }

                //Turn the Stunt Logo On
                StuntLogo.GetComponent<RawImage>().CrossFadeAlpha(1, 0.2f, true);
                // The level panel slides in 1 s later, after the cards have started moving.
                Invoke("MakeStuntPop", 1.0f);
            }
            else
            {
                print("LOCKED");
            }
        }

    }
    void ChangeRunAnimation()
    {
        AnimationRunning = false;        
    }
    /// <summary>
    /// On the card view, destroys the music object and loads scene 0. On the level panel, it
    /// reverses each tween and fade that SceneSelect and MakeStuntPop started and resets the
    /// arrows, but only once the 1.5 s selection lock has ended.
    /// </summary>
    public void BackToSceneSelect()
    {
        
        if (PlayerPrefs.GetInt("Sound", 1) == 1)
        {
            btnTap.Play();
        }
        if (onMain)
        {
            Destroy(GameObject.Find("BGsound"));
            Application.LoadLevel(0);
        }
        else
        {
            if (!CanSelectScene)
            {
                if (!AnimationRunning)
                {
                    onMain = true;
                    CanSelectScene = true;
                    StuntPlayReverse();
                    StuntGo.SetActive(false);
                    StuntLockImage.SetActive(false);
                    StuntBtnLeft.SetActive(false);
                    StuntBtnRight.SetActive(true);
                    StuntLogo.GetComponent<RawImage>().CrossFadeAlpha(0, 0.2f, true);

                    //Enable the Logo
                    levelselectLogo.GetComponent<RawImage>().CrossFadeAlpha(1, 0.2f, true);
                    //If Scene is already playing
                    Levels[selectedScene].GetComponents<TweenPosition>()[0].PlayReverse();

                    for (int i = 0; i < 5; i++)
                    {
                        if (i != selectedScene)
                        {
                            Levels[i].GetComponents<TweenPosition>()[1].PlayReverse();
                            Levels[i].GetComponent<Image>().CrossFadeAlpha(1, 0.8f, true);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// The 1-based level page shown in the panel. The arrows keep it between 1 and 5 by hiding Left
    /// at 1 and Right at 5.
    /// </summary>
    int currLvlTemp =1;

    public GameObject StuntBtnLeft,StuntBtnRight;

    /// <summary>
    /// Steps back one page. The image index is currLvlTemp-1 because pages are 1-based and the
    /// texture arrays are 0-based. Scene 0 uses TunnelLevelTextures, 1 LeapLevelTexture, 2
    /// JumpLevelTextures, 3 _360LeveTextures and 4 TimeLevelTextures.
    /// </summary>
    public void StuntBtnLeftPressed()
    {
        
        if (PlayerPrefs.GetInt("Sound", 1) == 1)
        {
            btnTap.Play();
        }
        currLvlTemp--;
        StuntBtnRight.SetActive(true);
        //Only for 5 Levels for now

        switch (selectedScene)
        {
            case 0:
                StuntLevelImage.GetComponent<RawImage>().texture = TunnelLevelTextures[(currLvlTemp - 1)];
                break;
            case 1:
                StuntLevelImage.GetComponent<RawImage>().texture = LeapLevelTexture[(currLvlTemp - 1)];
                break;
            case 2:
                StuntLevelImage.GetComponent<RawImage>().texture = JumpLevelTextures[(currLvlTemp - 1)];
                break;
            case 3:
                StuntLevelImage.GetComponent<RawImage>().texture = _360LeveTextures[(currLvlTemp - 1)];
                break;
            case 4:
                StuntLevelImage.GetComponent<RawImage>().texture = TimeLevelTextures[(currLvlTemp - 1)];
                break;
            default:
                Debug.Log("Selected Scene No Not Right");
                break;
        }
        //Check If level is Lcoked Or Not
        if (currLvlTemp <= ((PlayerPrefs.GetInt("Scene" + (selectedScene + 1) + "Level")) + 1))
        {
            StuntLockImage.SetActive(false);
        }
        else
        {
            StuntLockImage.SetActive(true);
        }
        if (currLvlTemp <= 1)
        {
            StuntBtnLeft.SetActive(false);
        }  
        print("curr levl" + currLvlTemp);
        SceneLevel = currLvlTemp;
    }
    /// <summary>
    /// Reads the texture at currLvlTemp before raising it; since pages are 1-based, that index is
    /// the next page's image.
    /// </summary>
    public void StuntBtnRightPressed()
    {
        if (PlayerPrefs.GetInt("Sound", 1) == 1)
        {
            btnTap.Play();
        }
        StuntBtnLeft.SetActive(true);
        //Only for 5 Levels for now
        switch (selectedScene)
        {
            case 0:
                StuntLevelImage.GetComponent<RawImage>().texture = TunnelLevelTextures[(currLvlTemp)];
                break;
            case 1:
                StuntLevelImage.GetComponent<RawImage>().texture = LeapLevelTexture[(currLvlTemp)];
                break;
            case 2:
                StuntLevelImage.GetComponent<RawImage>().texture = JumpLevelTextures[(currLvlTemp)];
                break;
            case 3:
                StuntLevelImage.GetComponent<RawImage>().texture = _360LeveTextures[(currLvlTemp)];
                break;
            case 4:
                StuntLevelImage.GetComponent<RawImage>().texture = TimeLevelTextures[(currLvlTemp)];
                break;
            default:
                Debug.Log("Selected Scene No Not Right");
                break;
        }
        Debug.Log("GET LEVEL NO >>>>>  " + (selectedScene+ 1));
        
        //if Less Tha or equal Add one more to check current unloked level
        if (currLvlTemp < ((PlayerPrefs.GetInt("Scene" + (selectedScene + 1) + "Level")) + 1))
        {
            StuntLockImage.SetActive(false);
        }
        else
        {
            StuntLockImage.SetActive(true);
        }


        currLvlTemp++;
        if (currLvlTemp >= 5)
        {
            StuntBtnRight.SetActive(false);
        }

        print("curr levl" + currLvlTemp);
        SceneLevel = currLvlTemp;
    }

    /// <summary>
    /// Fills the panel for selectedScene with its background and the first level's image, then
    /// slides the panel in.
    /// </summary>
    void MakeStuntPop()
    {
        StuntBG.GetComponent<RawImage>().texture = StungBGTextures[selectedScene];

        switch (selectedScene)
        {
            case 0:
                StuntLevelImage.GetComponent<RawImage>().texture = TunnelLevelTextures[0];
                break;
            case 1:
                StuntLevelImage.GetComponent<RawImage>().texture = LeapLevelTexture[0];
                break;
            case 2:
                StuntLevelImage.GetComponent<RawImage>().texture = JumpLevelTextures[0];
                break;
            case 3:
                StuntLevelImage.GetComponent<RawImage>().texture = _360LeveTextures[0];
                break;
            case 4:
                StuntLevelImage.GetComponent<RawImage>().texture = TimeLevelTextures[0];
                break;
            default:
                Debug.Log("Selected Scene No Not Right");
                break;
        }

        //Move the Pieces Up 
        StuntPlayForward();

  
    }
    /// <summary>
    /// Uses the same unlock rule as the arrow buttons. CurrentScene is stored 0-based and
    /// CurrentLevel 1-based, which is how GameManager reads them, and then scene index 7 is loaded.
    /// </summary>
    public void GoNextScene()
    {
        if (PlayerPrefs.GetInt("Sound", 1) == 1)
        {
            btnTap.Play();
        }

        if (SceneLevel <= ((PlayerPrefs.GetInt("Scene" + (selectedScene + 1) + "Level")) + 1))
        {
            print("PLAYING THE SCENE");
            //Set The Changing Background
            LoadingBG.GetComponent<RawImage>().texture = BGS[selectedScene];
            LoadingBG.SetActive(true);


            PlayerPrefs.SetInt("CurrentScene", selectedScene);
            PlayerPrefs.SetInt("CurrentLevel", SceneLevel);
            Debug.Log("Current Scene" + PlayerPrefs.GetInt("CurrentScene"));
            Debug.Log("Current LeveL" + PlayerPrefs.GetInt("CurrentLevel"));
            Application.LoadLevel(7);
        }
        else
        {
            print("LOCKED");
        }
    }

	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Every 10 s, the image that was not changed last time is put behind, given BGS[CurrentBG+1]
    /// and shown, while the other fades out over 10 s; the coroutine then starts itself again. From
    /// CurrentBG 1 the shown textures are BGS[2], BGS[3], BGS[0], BGS[1], and the cycle repeats
    /// because CurrentBG wraps to -1 after the second step.
    /// </summary>
    IEnumerator ChangeTexture()
    {
        yield return new WaitForSeconds(10.0f);
        print(CurrentBG);
        if (ForwardBG == 2)
        {
            BG1.transform.SetAsFirstSibling();
            BG1.GetComponent<RawImage>().texture = BGS[CurrentBG + 1];
            BG1.GetComponent<RawImage>().CrossFadeAlpha(1, 0.1f, true);
            BG2.GetComponent<RawImage>().CrossFadeAlpha(0, 10, true);

            if (CurrentBG < 3)
                CurrentBG += 1;
            else
                CurrentBG = -1;

            ForwardBG = 1;            
        }
        else if (ForwardBG == 1)
        {
            BG2.transform.SetAsFirstSibling();
            BG2.GetComponent<RawImage>().texture = BGS[CurrentBG + 1];
            BG2.GetComponent<RawImage>().CrossFadeAlpha(1, 0.1f, true);
            BG1.GetComponent<RawImage>().CrossFadeAlpha(0, 10, true);
            if (CurrentBG < 2)
                CurrentBG += 1;
            else
                CurrentBG = -1;

            ForwardBG = 2;
        }
        StartCoroutine("ChangeTexture");
    }

    /// <summary>
    /// Adds a new TweenPosition that slides StuntBG from x -811 to 62 over 0.5 s. DestroyStuntTween
    /// removes it after that time, so the next slide works on a new component.
    /// </summary>
    void StuntPlayForward()
    {
        StuntBG.AddComponent<TweenPosition>();
        StuntBG.GetComponent<TweenPosition>().from = new Vector3(-811,4,0);
        StuntBG.GetComponent<TweenPosition>().to = new Vector3(62, 4, 0);
        StuntBG.GetComponent<TweenPosition>().duration = 0.5f;
        StartCoroutine("DestroyStuntTween");
    }
    /// <summary>
    /// The same tween with its ends swapped, sliding the panel back out.
    /// </summary>
    void StuntPlayReverse()
    {
        StuntBG.AddComponent<TweenPosition>();
        StuntBG.GetComponent<TweenPosition>().to = new Vector3(-811, 4, 0);
        StuntBG.GetComponent<TweenPosition>().from = new Vector3(62, 4, 0);
        StuntBG.GetComponent<TweenPosition>().duration = 0.5f;
        StartCoroutine("DestroyStuntTween");
    }
    /// <summary>
    /// Waits for the 0.5 s slide to end before removing the tween.
    /// </summary>
    IEnumerator DestroyStuntTween()
    {
        yield return new WaitForSeconds(0.5f);
        Destroy(StuntBG.GetComponent<TweenPosition>());
    }
}
