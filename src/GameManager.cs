/*
 * Runs one level of the driving game. At load it reads the chosen level and car from PlayerPrefs,
 * shows only those, puts the car at the START object and shows the brief. After 2.5 seconds it
 * starts the clock and reads the level's goals from the names of its child objects. While the
 * level runs, FixedUpdate draws the lap clock and Update sums distance for the average speed, and
 * trigger scripts in the level call RingPassed, CheckAVGSpeed, LevelFailed and the other public
 * methods. CheckEnd weighs all goals and leads to the pass or fail popup, which pauses play by
 * setting Time.timeScale to 0.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class GameManager : MonoBehaviour
{
    //LevelType 
    //0- stunt
    //1- Race
    public int LevelType;
     /// <summary>
     /// Slot i holds the object named "level i+1". Only slot current_Level-1 stays active, so
     /// current_Level must be 1 to 5.
     /// </summary>
     GameObject[] Levels;
    public  int current_Level;

    public int CarNumber;

	[HideInInspector]
	public GameObject[] Cars;
	
	/// <summary>
	/// The chosen entry of Cars. Later steps read its VehicleControl and AudioSource.
	/// </summary>
	GameObject Car;

    GameObject StartPosition;
    
    /// <summary>
    /// RingCount and TunnelCount start as the number of rings and tunnels in the level and go down
    /// as each is passed. CheckEnd wants both at zero or below.
    /// </summary>
    int RingCount;
    int TunnelCount;
    bool ShouldGetAVG;
    float reqspeed;
    string min=string.Empty, sec = string.Empty;
    public bool LapTimeCheck;
    float reqMin;
    float reqSec;

    /// <summary>
    /// Both goals start as passed, so a level without an AVG or Lap child never fails on them.
    /// LevelMaker clears a flag only when the level has that goal.
    /// </summary>
    bool LapTimePassed = true;
    bool AVGSpeedPassed = true;

    public GameObject LevelPassPanel,LevelFailPanel,InGameUI;
    bool levelPass;

    public GameObject timer,averageSpeed,NOSButton;
    int currentNumberForAVGspeed = 1;

    public GameObject Three2OneText;
    public Texture[] _321Images;
    int _321Current = 3;


    public GameObject AVGBar,Briefpanel;
    public string[] BriefText;

     /// <summary>
     /// Runs once from Awake. LevelMaker needs the Car and active level that Awake sets up, and
     /// GameStart turns the clock on only after the brief has been shown for 2.5 s.
     /// </summary>
     IEnumerator HideBrief()
    {
        yield return new WaitForSeconds(2.5f);
        Briefpanel.SetActive(false);
        GameStart();
        LevelMaker();
        InGameUI.SetActive(true);
    }

    //To Calculate AVG speed
    float timeInHours;
    float totalDistance;
    float levelTimeInHours;
    float roundedTimer;
    float displaySeconds;
    float displayMinutes;
    string Current;
    float levelTime;
    bool brakeOn = true;
    
    private void Awake()
	{
        Cars = new GameObject[3];
        Levels = new GameObject[5];


       
        // CurrentLevel is the 1-based level number that LevelSelection stores. Both keys default
        // to 1.
        current_Level = PlayerPrefs.GetInt("CurrentLevel", 1);
        CarNumber = PlayerPrefs.GetInt("CurrentCar", 1);

        GssAdSdk.MelrovikAds.logScreen("Level Number " + current_Level);
        
        // GameObject.Find returns only active objects, so every level and car must be active in
        // the scene when Awake runs. The loops then hide the ones not in use.
        for (int i = 1; i <= 5; i++)
        {
            Levels[i - 1] = GameObject.Find("level " + i.ToString());
        }
        for (int i = 0; i < 5; i++)
        {
            if (i != current_Level - 1)
            {
                Levels[i].SetActive(false);
            }
        }


        for (int i = 1; i <= 3; i++)
        {
            Cars[i - 1] = GameObject.Find("Car" + i.ToString());

            if (CarNumber != i)
            {
                Cars[i - 1].SetActive(false);
            }
        }


        // BriefText needs an entry for each level; level 3 shows BriefText[2].
        Briefpanel.transform.GetChild(0).GetComponent<Text>().text = BriefText[current_Level - 1];

            StartPosition = GameObject.Find("START");

		Car = Cars[CarNumber-1];

        //---------------Get the Start Position And Make the car Stand up------------//
  

        Car.transform.position = new Vector3(StartPosition.transform.position.x, StartPosition.transform.position.y + 1, StartPosition.transform.position.z);


        //Making the car Stand Up
        Car.transform.rotation = Quaternion.Euler(Car.transform.rotation.eulerAngles.x, StartPosition.transform.rotation.eulerAngles.y, Car.transform.rotation.eulerAngles.z);

        NOSButton = GameObject.Find("NOS");

        // Only race levels point the AutoCam at the chosen car.
        if (LevelType == 1)
            FindObjectOfType<AutoCam>().SetTarget(Car.transform);
        
        TimerStart = false;

        StartCoroutine(HideBrief());
	}
    void Start()
    {


    }
    /// <summary>
    /// Counts down from 3: it shows the current digit, plays its scale tween and lowers the
    /// counter. Change321 and Change2 reverse the tween after 0.5 s and, 0.5 s later, show the next
    /// digit or call GameStart once the counter is below 1.
    /// </summary>
    public void Three2OneStart()
    {
        Three2OneText.GetComponent<Text>().text = _321Current.ToString();
        Three2OneText.GetComponent<TweenScale>().PlayForward();
        _321Current--;
        GameStart();
    }
    IEnumerator Change321()
    {
        yield return new WaitForSeconds(0.5f);
        Three2OneText.GetComponent<TweenScale>().PlayReverse();
        StartCoroutine("Change2");
    }
    IEnumerator Change2()
    {
        yield return new WaitForSeconds(0.5f);
        if (_321Current < 1)
        {
            GameStart();
        }
        else
        {
            Three2OneStart();
        }
    }

    public bool TimerStart;

    /// <summary>
    /// Sets the flags the per-frame methods check: LapTimeCheck drives the clock in FixedUpdate and
    /// TimerStart drives the average in Update.
    /// </summary>
    void GameStart()
    {
        LapTimeCheck = true;
        TimerStart = true;
        gameState = "InGame";
    }

    /// <summary>
    /// Reads the goals of the active level from the names of its direct children. "road ring" and
    /// "tunnel" are counted. A name with "AVG" holds the required speed after a colon, so "AVG:80"
    /// gives 80. A name with "Lap" holds minutes and seconds split by a dot after the colon, so
    /// "Lap:1.30" needs 1 minute 30 seconds. A name with "Boost" hides the NOS button.
    /// </summary>
    void LevelMaker()
    {
       

        //Set Time 
        foreach (Transform GO in Levels[current_Level - 1].transform)
        {
            if (GO.name == "road ring")
            {
                
                RingCount++;
            }
            if (GO.name.Contains("AVG"))
            {   
                ShouldGetAVG = true;
                AVGSpeedPassed = false;
                AVGBar.SetActive(true);
                string[] strings = GO.name.Split(':');
                reqspeed = float.Parse(strings[1]);
                // On stunt levels the car's speed is set to the required speed, and Update sums
                // distance from that speed.
                if (LevelType == 0)
                    Car.GetComponent<VehicleControl>().speed = reqspeed;
                print("REQSPEED " + reqspeed);
            }
            if (GO.name == "tunnel")
            {
                TunnelCount++;
            }
            if (GO.name.Contains("Lap"))
            {
                LapTimePassed = false;
                string[] strings = GO.name.Split(':');
                string[] strings2 = strings[1].Split('.');
                reqMin = float.Parse(strings2[0]);
                reqSec = float.Parse(strings2[1]);
            }
            if (GO.name.Contains("Boost"))
            {
                NOSButton.SetActive(false);
            }
        }
        print("Ring Count" + RingCount);
        print("Tunnel Count " + TunnelCount);
        print("Required Time :" + reqMin + ":" + reqSec);

    }

    /// <summary>
    /// Inside FixedUpdate, Time.deltaTime gives the fixed step, so levelTime grows by one step per
    /// physics tick. min and sec keep the last drawn values, and CheckLapEnd parses them; both stay
    /// empty until this has run with LapTimeCheck set.
    /// </summary>
    void FixedUpdate()
    {
        if(LapTimeCheck)
        {
            levelTime += Time.deltaTime;

            // Seconds are whole seconds gone, so 59.6 seconds shows as 59 until the minute moves on.
            float minutes = Mathf.Floor(levelTime / 60);
            float seconds = Mathf.Floor(levelTime % 60);

            if (minutes < 10)
                min = "0" + minutes.ToString();
            else
                min = minutes.ToString();

            if (seconds < 10)
                sec = "0" + seconds.ToString();
            else
                sec = seconds.ToString();
            //You can then output this into a string
            timer.GetComponent<Text>().text =min + ":" + sec;
        }

    }
    public float AverageSpeed = 1;
    void Update()
    {
        //Calculate AVG Speed
        if (TimerStart)
        {
            // Time is summed in hours and distance as speed times hours, so the shown average is
            // in speed units per hour. For example, speed 60 for 0.5 h adds 30, and 30 over 0.5 h
            // shows as 60. Distance grows only on stunt levels.
            timeInHours = (Time.smoothDeltaTime /60)/60;
			if (LevelType == 0)
			{
				totalDistance += Car.GetComponent<VehicleControl>().speed * timeInHours;
			}
            levelTimeInHours += timeInHours;
            averageSpeed.GetComponent<Text>().text = (Mathf.Round ((totalDistance / levelTimeInHours))).ToString();

        }


    
        if (Input.GetKeyDown(KeyCode.I))
            print("AVG SPEED " + AverageSpeed);
    }

    /// <summary>
    /// Called when the car enters a JumpAvgEnd trigger. Clearing TimerStart freezes both sums, and
    /// the goal passes when the average is at least the AVG speed.
    /// </summary>
    public  void CheckAVGSpeed()
    {
        TimerStart = false;
        // If called before any frame has elapsed, levelTimeInHours is zero and the result is NaN or
        // infinity.
        AverageSpeed = totalDistance / levelTimeInHours;

        print(reqspeed + " :::::: "+ AverageSpeed);
        if(AverageSpeed  >= reqspeed)
        {
            AVGSpeedPassed = true;
        }
   
    }
    /// <summary>
    /// Stops the clock, then compares the last drawn time with the Lap limit that LevelMaker read.
    /// </summary>
    public void CheckLapEnd()
    {
        LapTimeCheck = false;

        
        print("SECONDS" + float.Parse(sec));
        // The lap uses the displayed minutes and whole seconds. For example 1:30.6 shows as 01:30,
        // which totals 90 and passes a 1.30 limit.
        if (float.Parse(min) * 60 + float.Parse(sec) <= reqMin * 60 + reqSec)
        {
            print("CHECKINSIDE");
            LapTimePassed = true;
        }
    }

    /// <summary>
    /// Called by RingEnd, once per ring.
    /// </summary>
    public void RingPassed()
    {
        RingCount--;
    }

    public void TunnelPassed()
    {
        TunnelCount--;
    }


    /// <summary>
    /// Reads the counters and flags left by the trigger callbacks. The level passes only when all
    /// four goals hold; otherwise LevelFailed runs.
    /// </summary>
    public void CheckEnd()
    {
        print("Final Ring: " + RingCount + "Final Tunnel :" + TunnelCount);
        // Each ring and tunnel counts once. Goals a level lacks start as passed.
        if ( RingCount <= 0  && AVGSpeedPassed && TunnelCount <= 0  && LapTimePassed)
        {
            LevelSuccess();
        }
        else
        {
            LevelFailed();
        }
    }
    public string gameState = string.Empty;

    void LevelSuccess()
    {
        Car.GetComponent<AudioSource>().Stop();
        PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins", 0) + 5000);
        // "Scene<n>Level" counts the cleared levels of scene n, as LevelSelection reads it; it goes up
        // only when the level just beaten is the first one not yet cleared.
        string sceneLevel = "Scene" + (PlayerPrefs.GetInt("CurrentScene") + 1) + "Level";
        // For example, with Scene1Level at 2, beating level 3 raises it to 3, while replaying
        // level 1 leaves it at 2.
        if(current_Level == PlayerPrefs.GetInt(sceneLevel, 0) + 1)
        {
            PlayerPrefs.SetInt(sceneLevel, PlayerPrefs.GetInt(sceneLevel, 0) + 1);
        }
        

        GameObject.Find("UIManager").GetComponent<UIManager>().DisableGamePlayUI();
        StartCoroutine("ShowSuccessPop");

    }
    public void LevelFailed()
    {
        print("Level Failed");
        Car.GetComponent<AudioSource>().Stop();
        if (LevelType == 0)
        {
            GameObject.Find("Main Camera").GetComponent<VehicleCamera>().enabled = false;
        }
        GameObject.Find("UIManager").GetComponent<UIManager>().DisableGamePlayUI();
        StartCoroutine("ShowFailPopup");
    }

    /// <summary>
    /// Sends ShowUnityVideo to the UnityAds object and then waits 2 s of scaled time before showing
    /// the panel and setting timeScale to 0. The wait must come first, because WaitForSeconds does
    /// not finish while time is paused.
    /// </summary>
    IEnumerator ShowSuccessPop()
    {
        GameObject.Find("UnityAds").SendMessage("ShowUnityVideo");
        yield return new WaitForSeconds(2.0f);
        LevelPassPanel.SetActive(true);
        GameObject.Find("UIManager").GetComponent<UIManager>().DisableGamePlayUI();
        Time.timeScale = 0;
        levelPass = true;
        Car.GetComponent<AudioSource>().Stop();

    }
    /// <summary>
    /// Same sequence as ShowSuccessPop, with the fail panel.
    /// </summary>
    IEnumerator ShowFailPopup()
    {
        GameObject.Find("UnityAds").SendMessage("ShowUnityVideo");
        yield return new WaitForSeconds(2.0f);

        LevelFailPanel.SetActive(true);
        GameObject.Find ("UIManager").GetComponent<UIManager>().DisableGamePlayUI();
        Time.timeScale = 0;
    }
}
