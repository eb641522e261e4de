/*
 * Plays the game through text commands and checks what the player would see. Every test first
 * calls Start, which clears the shared engine objects, saved ints, time scale and loading counter,
 * then loads one registered scene. Do passes commands to Host.Run in order: "wait" with seconds,
 * "tap" with a component, a method and an optional argument, and "touch" with two object names.
 * Named and Get then read objects and components by name. Passes wraps a whole gameplay run, and
 * console text is captured so calls that only print can still be checked.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state (objects, saved ints, time scale) is one for the whole run.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The jobs of the game, played as a user would through the host example's scenes and commands.
/// </summary>
public class GameTests
{
    /// <summary>
    /// Start points the console here again each time but never clears it, so Contains checks see
    /// everything printed since the test began; xUnit builds a new instance per test, so nothing
    /// carries over between tests.
    /// </summary>
    readonly StringWriter output = new StringWriter();

    /// <summary>Starts the game anew at a scene, with only the given saved ints ("Key=Value ...").</summary>
    void Start(int scene, string prefs = "")
    {
        // Engine calls that only print, such as the OpenURL lines, reach the test through this
        // writer.
        Console.SetOut(output);
        // ToArray takes a snapshot first, so the loop does not walk Engine.objects while Destroy
        // may be changing it.
        foreach (GameObject o in Engine.objects.ToArray())
            UnityEngine.Object.Destroy(o);
        // Without this, progress, coins or the sound setting saved by an earlier test would leak
        // into the next one.
        PlayerPrefs.Saved.Clear();
        // Entries are split on spaces with empty ones dropped, so "" sets nothing; "CurrentLevel=5
        // CurrentCar=2" sets two ints. Each value must parse as an int.
        foreach (string[] pref in prefs.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(p => p.Split('=')))
            PlayerPrefs.SetInt(pref[0], int.Parse(pref[1]));
        // Passing, failing and pausing leave the time scale at 0, which would freeze every later
        // wait.
        Time.timeScale = 1;
        // Loading a level sets this to 1, and the menu music depends on it, so each test starts
        // from 0.
        LoadingTimer.iterator = 0;
        // Scenes must be registered before Engine.Load can find the scene number.
        Scenes.Register();
        Engine.Load(scene);
    }

    /// <summary>
    /// Commands run one after another, so waits add up and each tap sees the state left by the one
    /// before.
    /// </summary>
    static void Do(params string[] commands)
    {
        foreach (string command in commands)
            Host.Run(command);
    }

    static GameObject Named(string name) => Host.Named(name);
    static T Get<T>(string name) => Named(name).GetComponent<T>();
    /// <summary>
    /// Car1 is the car that drives when no CurrentCar is saved.
    /// </summary>
    static float Speed(string car = "Car1") => Get<VehicleControl>(car).speed;

    /// <summary>Plays a gameplay level past its brief, runs the commands, crosses the finish and says whether it passed.</summary>
    bool Passes(string prefs, params string[] commands)
    {
        // Scene 7 is the gameplay scene.
        Start(7, prefs);
        // The brief stays up until somewhere between 2.4 and 2.6 seconds, so 2.5 s lets the run
        // start as play begins.
        Do("wait 2.5");
        Do(commands);
        // The result panel appears between 1.9 and 2.1 seconds after the finish is touched, so 2.1
        // s is enough to read it.
        Do("touch Finish CarCollider", "wait 2.1");
        // Exactly one panel must be on; a run that shows both panels or neither fails the test
        // instead of counting as a failed level.
        Assert.NotEqual(Named("LevelPassPanel").activeSelf, Named("LevelFailPanel").activeSelf);
        return Named("LevelPassPanel").activeSelf;
    }

    // Main menu (scene 0)

    [Fact]
    public void MenuShowsTheSavedSoundSettingAndPlaysMusicOnlyAfterALoadingScreen()
    {
        // With Sound=0 saved, the button must show the off sprite as soon as the menu loads.
        Start(0, "Sound=0");
        Do("wait 0.1");
        Assert.Equal("SoundOff", Get<Image>("SoundBtn").sprite.name);
        Assert.False(Named("MenuMusic").activeSelf);
        // Neither the splash nor the level selection that carries the music on starts it.
        Do("touch SplashCar ColliderTop", "tap MainMenu PlayBtnPressed", "wait 0.02");
        // BGsound does play after Play when the sound is on, so its silence here comes from the
        // saved setting.
        Assert.False(Get<AudioSource>("BGsound").isPlaying);

        Start(0);
        // Setting this to 1 stands for arriving from a loading screen, which is when menu music is
        // expected.
        LoadingTimer.iterator = 1;
        Do("wait 0.1");
        Assert.Equal("SoundOn", Get<Image>("SoundBtn").sprite.name);
        Assert.True(Get<AudioSource>("MenuMusic").isPlaying);
    }

    [Fact]
    public void SoundButtonTurnsTheSettingSpriteAndMusicOffAndOn()
    {
        Start(0);
        LoadingTimer.iterator = 1;
        // The trailing SoundBtn is passed to the method as its argument.
        Do("wait 0.1", "tap MainMenu SoundBtn SoundBtn");
        // A default of 1 treats a missing Sound key as on, so 0 proves the tap saved it.
        Assert.Equal(0, PlayerPrefs.GetInt("Sound", 1));
        Assert.Equal("SoundOff", Get<Image>("SoundBtn").sprite.name);
        Assert.False(Get<AudioSource>("MenuMusic").isPlaying);
        Do("tap MainMenu SoundBtn SoundBtn");
        Assert.Equal(1, PlayerPrefs.GetInt("Sound", 1));
        Assert.Equal("SoundOn", Get<Image>("SoundBtn").sprite.name);
        Assert.True(Get<AudioSource>("MenuMusic").isPlaying);
    }

    [Fact]
    public void MenuButtonsOpenTheLevelSelectionTheShopAndTheStore()
    {
        Start(0);
        // Both store buttons only print their OpenURL calls, which the output writer collects.
        Do("tap MainMenu RateBtnPressed", "tap MainMenu MoreGamesBtnPressed");
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.example.stuntgame", output.ToString());
        Assert.Contains("OpenURL https://play.google.com/store/apps/dev?id=", output.ToString());
        // The level selection loads within 0.02 s and carries BGsound on while the sound is on.
        Do("tap MainMenu PlayBtnPressed", "wait 0.02");
        Assert.Equal(1, Application.loadedLevel);
        Assert.True(Get<AudioSource>("BGsound").isPlaying);

        Start(0);
        Do("tap MainMenu ShopBtnPressed");
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void SplashCarReachingTheTopStartsTheSoundThenShowsTheBlackImage()
    {
        Start(0);
        // Only the top collider starts the sound; touching the bottom one does nothing audible.
        Do("touch SplashCar ColliderDown");
        Assert.False(Get<AudioSource>("BGsound").isPlaying);
        Do("touch SplashCar ColliderTop");
        Assert.True(Get<AudioSource>("BGsound").isPlaying);
        Assert.True(Named("SplashCar").activeSelf);
        // The splash car stays until somewhere under 0.3 s, then the black image replaces it.
        Do("wait 0.3");
        Assert.False(Named("SplashCar").activeSelf);
        Assert.True(Named("BlackImage").activeSelf);
    }

    // Level selection (scene 1)

    [Fact]
    public void LevelSelectionMarksClearedLevelsShutsLockedScenesAndChangesItsBackground()
    {
        Start(1, "UnlockedScene=2 Scene1Level=2");
        Do("wait 0.1");
        Transform scene1 = Named("Scene1").transform, scene2 = Named("Scene2").transform, scene3 = Named("Scene3").transform;
        // With Scene1Level=2, only children 1 and 2 of Scene1 are on; children 0 and 3 to 5 stay
        // off.
        Assert.Equal(new[] { false, true, true, false, false, false }, Enumerable.Range(0, 6).Select(i => scene1.GetChild(i).gameObject.activeSelf));
        // With UnlockedScene=2, Scene2's first two children are off while Scene3's first child is
        // on.
        Assert.Equal(new[] { false, false }, new[] { scene2.GetChild(0).gameObject.activeSelf, scene2.GetChild(1).gameObject.activeSelf });
        Assert.True(scene3.GetChild(0).gameObject.activeSelf);
        // Backgrounds start empty and change every 10 s: BG1 shows Background 3 first, and BG2
        // shows Background 4 ten seconds later.
        Assert.Null(Get<RawImage>("BG1").texture);
        Do("wait 10");
        Assert.Equal("Background 3", Get<RawImage>("BG1").texture.name);
        Do("wait 10");
        Assert.Equal("Background 4", Get<RawImage>("BG2").texture.name);
    }

    [Fact]
    public void OnlyAnOpenSceneCanBeChosenAndItMovesTheTilesAndShowsItsFirstLevel()
    {
        Start(1);
        // With no saved progress, the second tile (index 1) is shut, so the Go button stays hidden
        // and Scene2 only moves to x -200.
        Do("wait 0.1", "tap LevelSelection SceneSelect 1", "wait 1.5");
        Assert.False(Named("GoNextScene").activeSelf);
        Assert.Equal(-200, Named("Scene2").transform.position.x);
        // Choosing the first tile opens it: Scene1 comes to the origin, Scene2 drops to y -1000,
        // and level 1's art and backdrop appear.
        Do("tap LevelSelection SceneSelect 0", "wait 1.5");
        Assert.True(Named("GoNextScene").activeSelf);
        Assert.Equal("(0, 0, 0)", Named("Scene1").transform.position.ToString());
        Assert.Equal(-1000, Named("Scene2").transform.position.y);
        Assert.Equal("Tunnel level 1", Get<RawImage>("StuntLevelImage").texture.name);
        Assert.Equal("(62, 4, 0)", Named("StuntBG").transform.position.ToString());
    }

    [Fact]
    public void ArrowsBrowseTheLevelsWithTheirArtAndLock()
    {
        // Scene1Level=1 leaves levels 1 and 2 open, so level 3 is the first to show the lock.
        Start(1, "Scene1Level=1");
        Do("wait 0.1", "tap LevelSelection SceneSelect 0", "wait 1.5", "tap LevelSelection StuntBtnRightPressed");
        Assert.Equal("Tunnel level 2", Get<RawImage>("StuntLevelImage").texture.name);
        Assert.False(Named("StuntLock").activeSelf);
        Assert.True(Named("StuntBtnLeft").activeSelf);
        Do("tap LevelSelection StuntBtnRightPressed");
        Assert.Equal("Tunnel level 3", Get<RawImage>("StuntLevelImage").texture.name);
        Assert.True(Named("StuntLock").activeSelf);
        // There are five levels; at level 5 the right arrow hides.
        Do("tap LevelSelection StuntBtnRightPressed", "tap LevelSelection StuntBtnRightPressed");
        Assert.Equal("Tunnel level 5", Get<RawImage>("StuntLevelImage").texture.name);
        Assert.False(Named("StuntBtnRight").activeSelf);
        // Two steps left from level 5 reach level 3, which is still locked.
        Do("tap LevelSelection StuntBtnLeftPressed", "tap LevelSelection StuntBtnLeftPressed");
        Assert.True(Named("StuntLock").activeSelf);
        // At level 1 the left arrow hides and the right one shows again.
        Do("tap LevelSelection StuntBtnLeftPressed", "tap LevelSelection StuntBtnLeftPressed");
        Assert.Equal("Tunnel level 1", Get<RawImage>("StuntLevelImage").texture.name);
        Assert.False(Named("StuntLock").activeSelf);
        Assert.False(Named("StuntBtnLeft").activeSelf);
        Assert.True(Named("StuntBtnRight").activeSelf);
    }

    [Fact]
    public void GoPlaysAnOpenLevelAndNotALockedOne()
    {
        Start(1);
        // Level 2 is locked with no saved progress, so Go stays in scene 1.
        Do("wait 0.1", "tap LevelSelection SceneSelect 0", "wait 1.5", "tap LevelSelection StuntBtnRightPressed", "tap LevelSelection GoNextScene");
        Assert.Equal(1, Application.loadedLevel);
        Do("tap LevelSelection StuntBtnLeftPressed", "tap LevelSelection GoNextScene");
        Assert.Equal(7, Application.loadedLevel);
        // The scene is saved 0-based and the level 1-based, and loading the level sets the loading
        // counter to 1.
        Assert.Equal(0, PlayerPrefs.GetInt("CurrentScene", -1));
        Assert.Equal(1, PlayerPrefs.GetInt("CurrentLevel"));
        Assert.Equal(1, LoadingTimer.iterator);
    }

    [Fact]
    public void BackReturnsToTheTilesAfterTheMoveThenToTheMenuWithoutTheMusic()
    {
        Start(0);
        // Back tapped 1.2 s after choosing a tile leaves the level view up.
        Do("tap MainMenu PlayBtnPressed", "wait 0.1", "tap LevelSelection SceneSelect 0", "wait 1.2", "tap LevelSelection BackToSceneSelect");
        Assert.True(Named("GoNextScene").activeSelf);
        // A second Back 0.4 s later, with 0.9 s more, brings the tiles back: Scene1 to x -400 and
        // Scene2 to y 0.
        Do("wait 0.4", "tap LevelSelection BackToSceneSelect", "wait 0.9");
        Assert.False(Named("GoNextScene").activeSelf);
        Assert.Equal("(-400, 0, 0)", Named("Scene1").transform.position.ToString());
        Assert.Equal(0, Named("Scene2").transform.position.y);
        // A third Back goes to the menu and stops BGsound.
        Do("tap LevelSelection BackToSceneSelect");
        Assert.Equal(0, Application.loadedLevel);
        Assert.False(Get<AudioSource>("BGsound").isPlaying);
    }

    // Gameplay (scene 7)

    [Fact]
    public void LevelStartsAsSavedWithItsBriefThenItsGoalsAndUI()
    {
        Start(7, "CurrentLevel=5 CurrentCar=2");
        // Only the saved level and car are active, and Car2 is placed at (10, 1, 0) facing 90
        // degrees.
        Assert.Equal(new[] { false, false, false, false, true }, Enumerable.Range(1, 5).Select(i => Named("level " + i).activeSelf));
        Assert.Equal(new[] { false, true, false }, Enumerable.Range(1, 3).Select(i => Named("Car" + i).activeSelf));
        Assert.Equal("(10, 1, 0)", Named("Car2").transform.position.ToString());
        Assert.Equal(90, Named("Car2").transform.rotation.eulerAngles.y);
        Assert.Equal("Reach the finish without NOS", Get<Text>("BriefText").text);
        Do("wait 2.4");
        Assert.True(Named("BriefPanel").activeSelf);
        // NOS shows during the brief, but level 5 hides it once play starts.
        Assert.True(Named("NOS").activeSelf);
        Do("wait 0.2");
        Assert.False(Named("BriefPanel").activeSelf);
        Assert.True(Named("GameplayUI").activeSelf);
        Assert.False(Named("NOS").activeSelf);

        Start(7, "CurrentScene=4 CurrentLevel=4");
        Do("wait 2.6", "tap UIManager Accelerate", "wait 1");
        // With CurrentScene=4, RaceCamera sits at Car1's position.
        Assert.Equal(Named("Car1").transform.position.ToString(), Named("RaceCamera").transform.position.ToString());
    }

    [Fact]
    public void PedalsDriveTheCarAndTheCameraFollows()
    {
        Start(7);
        Do("wait 2.6", "tap UIManager Accelerate", "wait 1");
        // One second on the accelerator gives about 20, and the speed levels off at 120 within ten
        // more seconds.
        Assert.InRange(Speed(), 19, 21);
        Assert.True(Named("Car1").transform.position.x > 10);
        Do("wait 10");
        Assert.Equal(120, Speed());
        // NOS raises the top speed to 180 within 3 s.
        Do("tap UIManager NOS", "wait 3");
        Assert.Equal(180, Speed());
        Do("tap UIManager NOSOff", "tap UIManager Idle", "tap UIManager Brake", "wait 1");
        // One second of braking leaves the speed between 110 and 125, and idling for a second
        // keeps it in that range.
        Assert.InRange(Speed(), 110, 125);
        Do("tap UIManager Idle", "wait 1");
        Assert.InRange(Speed(), 110, 125);
        // The handbrake stops the car at once, not over time.
        Do("tap UIManager HandBrake");
        Assert.Equal(0, Speed());
        Vector3 car = Named("Car1").transform.position, camera = Named("Main Camera").transform.position;
        // The camera follows 6 units behind and 2 above the car.
        Assert.Equal(car.x - 6, camera.x, 0.01);
        Assert.Equal(car.y + 2, camera.y, 0.01);
    }

    [Fact]
    public void ClockAndAverageSpeedShowWhilePlaying()
    {
        Start(7, "CurrentLevel=2");
        // After 1.1 s of play the clock reads 00:01 and the average speed shows 60.
        Do("wait 2.5", "wait 1.1");
        Assert.Equal("00:01", Get<Text>("Timer").text);
        Assert.Equal("60", Get<Text>("AverageSpeed").text);
        Assert.True(Named("AVGBar").activeSelf);
    }

    [Fact]
    public void EachGoalCountsAsItShould()
    {
        // Level 1 needs two different tunnels; touching tunnel#1 twice does not count.
        Assert.True(Passes("CurrentLevel=1", "touch tunnel#1 CarCollider", "touch tunnel#2 CarCollider"));
        Assert.False(Passes("CurrentLevel=1", "touch tunnel#1 CarCollider", "touch tunnel#1 CarCollider"));
        // Level 3 needs each ring's top and then its end; missing RingTop#1 fails.
        Assert.True(Passes("CurrentLevel=3", "touch RingTop#1 CarCollider", "touch RingEnd#1 CarCollider", "touch RingTop#2 CarCollider", "touch RingEnd#2 CarCollider"));
        Assert.False(Passes("CurrentLevel=3", "touch RingEnd#1 CarCollider", "touch RingTop#2 CarCollider", "touch RingEnd#2 CarCollider"));
        Assert.True(Passes("CurrentLevel=2", "wait 1", "touch JumpEnd CarCollider"));
        // Level 4 passes after 20 s of driving with no other goal touched.
        Assert.True(Passes("CurrentLevel=4", "wait 20"));
    }

    [Fact]
    public void PassingOrFailingShowsItsPanelAndStopsTheGame()
    {
        Assert.True(Passes("Coins=100", "touch tunnel#1 CarCollider", "touch tunnel#2 CarCollider"));
        // With 100 coins saved, passing leaves 5100, and Scene1Level rises from 0 to 1.
        Assert.Equal(5100, PlayerPrefs.GetInt("Coins"));
        Assert.Equal(1, PlayerPrefs.GetInt("Scene1Level"));
        Assert.Equal(0, Time.timeScale);
        Assert.False(Named("GameplayUI").activeSelf);
        Assert.False(Get<AudioSource>("Car1").isPlaying);

        Start(7);
        // Finishing level 1 without its tunnels fails, but the panel stays hidden at 1.9 s.
        Do("wait 2.5", "touch Finish CarCollider", "wait 1.9");
        Assert.False(Named("LevelFailPanel").activeSelf);
        Do("wait 0.2");
        Assert.True(Named("LevelFailPanel").activeSelf);
        Assert.False(Get<VehicleCamera>("Main Camera").enabled);
        Assert.Equal(0, Time.timeScale);

        Start(7, "CurrentLevel=5");
        // Touching FailZone in level 5 also ends in the fail panel.
        Do("wait 2.5", "touch FailZone CarCollider", "wait 2.1");
        Assert.True(Named("LevelFailPanel").activeSelf);
    }

    [Fact]
    public void PauseStopsTimeAndSoundAndTheConfirmPanelsOpenAndClose()
    {
        Start(7);
        Do("wait 2.6", "tap UIManager PauseButtonPressed");
        Assert.Equal(0, Time.timeScale);
        Assert.False(Get<AudioSource>("Car1").isPlaying);
        Assert.False(Named("GameplayUI").activeSelf);
        // The confirm animations still finish within 0.4 s while the time scale is 0.
        Do("tap UIManager UpButtonPressed HomeBtn", "wait 0.4");
        Assert.Equal(0, Named("SureHomeBtn").transform.rotation.eulerAngles.z);
        Assert.Equal(1, Get<Image>("GoHomeBtn").alpha);
        Do("tap UIManager DownButtonPressed HomeBtn", "wait 0.4");
        Assert.Equal(90, Named("SureHomeBtn").transform.rotation.eulerAngles.z);
        Assert.Equal(0, Get<Image>("GoHomeBtn").alpha);

        // The up volume button saves Sound=0, so the car stays silent after resuming; the down
        // button saves 1 and resuming brings the car sound back.
        Do("tap UIManager UpButtonPressed VolumeBtn", "tap UIManager ResumeButtonPressed");
        Assert.Equal(0, PlayerPrefs.GetInt("Sound", 1));
        Assert.Equal(1, Time.timeScale);
        Assert.True(Named("GameplayUI").activeSelf);
        Assert.False(Get<AudioSource>("Car1").isPlaying);
        Do("tap UIManager PauseButtonPressed", "tap UIManager DownButtonPressed VolumeBtn", "tap UIManager ResumeButtonPressed");
        Assert.Equal(1, PlayerPrefs.GetInt("Sound", 1));
        Assert.True(Get<AudioSource>("Car1").isPlaying);
    }

    [Fact]
    public void HomeRestartAndNextRestoreTimeAndLoadTheirScenes()
    {
        // Each button works from the pause screen: Home loads 0, Restart reloads 7 and Next loads
        // 1, each with time restored and the loading counter at 1.
        foreach ((string button, int scene) in new[] { ("HomeButtonPressed", 0), ("RestartButtonPressed", 7), ("NextLevel", 1) })
        {
            Start(7);
            Do("wait 2.6", "tap UIManager PauseButtonPressed", "tap UIManager " + button);
            Assert.Equal(scene, Application.loadedLevel);
            Assert.Equal(1, Time.timeScale);
            Assert.Equal(1, LoadingTimer.iterator);
        }
    }

    [Fact]
    public void CountdownShowsTheDigitAndStartsPlay()
    {
        Start(7);
        // Each call counts down one digit: the first shows 3 and starts the timer, and the next
        // shows 2.
        Do("tap GameManager Three2OneStart");
        Assert.Equal("3", Get<Text>("Three2One").text);
        Assert.True(Get<GameManager>("GameManager").TimerStart);
        Do("wait 0.3");
        // The digit is back to full scale within 0.3 s.
        Assert.Equal("(1, 1, 1)", Named("Three2One").transform.localScale.ToString());
        Do("tap GameManager Three2OneStart");
        Assert.Equal("2", Get<Text>("Three2One").text);
    }

    // The rules that the jobs rest on

    [Fact]
    public void AverageSpeedGoalIsReadFromItsChildAndCheckedOnBothSides()
    {
        // Level 2 fails without JumpEnd, and also fails when 0.3 s of braking lowers the average
        // below the goal.
        Assert.False(Passes("CurrentLevel=2", "wait 1"));
        Assert.False(Passes("CurrentLevel=2", "tap UIManager Brake", "wait 0.3", "tap UIManager Idle", "wait 1", "touch JumpEnd CarCollider"));
    }

    [Fact]
    public void LapLimitHoldsOnBothSidesAndAcrossTheMinute()
    {
        // Level 4's limit of Lap:0.30 lets a 30.5 s run pass and a 31.5 s run fail.
        Assert.True(Passes("CurrentLevel=4", "wait 30.5"));
        Assert.False(Passes("CurrentLevel=4", "wait 31.5"));
        Assert.False(Passes("CurrentLevel=4", "wait 59.7"));
        // Just under a minute the clock still reads 00:59.
        Assert.Equal("00:59", Get<Text>("Timer").text);

        // A limit with minutes: "Lap:1.05" is 65 seconds.
        Start(7, "CurrentLevel=4");
        Named("Lap:0.30").name = "Lap:1.05";
        // At 60.1 s the clock rolls over to 01:00; four seconds more is 64.1 s, still under the 65
        // s limit.
        Do("wait 2.5", "wait 60.1");
        Assert.Equal("01:00", Get<Text>("Timer").text);
        Do("wait 4", "touch Finish CarCollider", "wait 2.1");
        Assert.True(Named("LevelPassPanel").activeSelf);
    }

    [Fact]
    public void ProgressCountsOnlyTheFirstUnclearedLevelOfItsScene()
    {
        // CurrentScene=2 maps to Scene3Level. Clearing level 4 with Scene3Level=3 raises it to 4,
        // and clearing level 4 again with 4 saved leaves it at 4.
        Assert.True(Passes("CurrentScene=2 CurrentLevel=4 Scene3Level=3"));
        Assert.Equal(4, PlayerPrefs.GetInt("Scene3Level"));
        Assert.True(Passes("CurrentScene=2 CurrentLevel=4 Scene3Level=4"));
        Assert.Equal(4, PlayerPrefs.GetInt("Scene3Level"));
    }

    [Fact]
    public void ButtonSoundsAreSilentWhileTheSoundIsOff()
    {
        // With Sound=0, button taps stay silent in both the level selection and the menu, and the
        // same tap plays BtnTap once the sound is on.
        Start(1, "Sound=0");
        Do("wait 0.1", "tap LevelSelection SceneSelect 0");
        Assert.False(Get<AudioSource>("BtnTap").isPlaying);
        Start(0, "Sound=0");
        Do("tap MainMenu RateBtnPressed");
        Assert.False(Get<AudioSource>("BtnTap").isPlaying);
        Start(0);
        Do("tap MainMenu RateBtnPressed");
        Assert.True(Get<AudioSource>("BtnTap").isPlaying);
    }
}
