/*
 * Plays the real scenes end to end: level selection and its locks, the start dialog, failing and
 * completing a level, the dialogs that follow, pause, steering options, vehicle movement, speed,
 * brakes, sound and nitro. Most tests begin with StartLevel, which loads Level1 with bus 1 and
 * presses OK, then step time with wait commands and check prefs, visibility and Time.timeScale.
 */
using System.Linq;
using EVP;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Scenes;

public class LevelTests : GameTest
{
    [Fact]
    public void OnlyUnlockedLevelsOpen()
    {
        // With no totalLevels pref, only level 1 is open.
        Load("LevelSelection");
        Assert.False(Shown("Lock1"));
        Assert.True(Shown("Lock2"));
        PlayerPrefs.SetInt("totalLevels", 3);
        Load("LevelSelection");
        // With totalLevels 3, lock n shows just when n is above 3.
        Assert.All(Enumerable.Range(1, 10), level => Assert.Equal(level > 3, Shown("Lock" + level)));
        PlayerPrefs.SetInt("totalLevels", 11);
        // A count of 11, beyond the ten levels, must load without logging an error and open them
        // all.
        Assert.Empty(Logged(() => Load("LevelSelection")));
        Assert.All(Enumerable.Range(1, 10), level => Assert.False(Shown("Lock" + level)));
    }

    [Fact]
    public void OpeningALevelWaitsThenLoadsIt()
    {
        PlayerPrefs.SetInt("SelectedBus", 1);
        Load("LevelSelection");
        // Button 2 stores CurrentLevel 3; the ad shows within 0.9 s, the wait panel gives way to
        // the loading image at 1 s, and Level3 is loaded by 1.1 s.
        Do("LevelSelectionScript LevelButtonClicked 2");
        Assert.Equal(3, Pref("CurrentLevel"));
        Assert.True(Shown("PleaseWait"));
        Assert.Contains("Interstitial ad shown", Logged(() => Do("wait 0.9")));
        Assert.True(Shown("PleaseWait"));
        Do("wait 0.1");
        Assert.False(Shown("PleaseWait"));
        Assert.True(Get<Image>("Loading").enabled);
        Do("wait 0.1");
        Assert.Equal("Level3", Application.loadedLevelName);
    }

    [Fact]
    public void LevelSelectionBackReturnsToTheBusShop()
    {
        Load("LevelSelection");
        Do("LevelSelectionScript BackButtonClicked");
        Assert.Equal("Bus Selection", Application.loadedLevelName);
    }

    [Fact]
    public void OkStartsTheCountdownUntilTheLevelFails()
    {
        PlayerPrefs.SetInt("SelectedBus", 1);
        Load("Level1");
        Assert.False(Shown("Controls"));
        Do("ObjectiveDialog OkButtonClicked");
        Assert.True(Shown("Controls"));
        Assert.False(Shown("ObjectiveDialog"));
        // The clock reads 0 : 59 right after OK and 0 : 08 after 51 s, and the fail image is up by
        // 60.1 s.
        Assert.Equal("0 : 59", Text("timetext"));
        Do("wait 51");
        Assert.Equal("0 : 08", Text("timetext"));
        Do("wait 9.1");
        Assert.True(Get<Image>("FailImage").enabled);
    }

    [Fact]
    public void HittingABarrierFailsTheLevelOnce()
    {
        StartLevel();
        // Timeline after the hit: fail image and sound at once, wait image by 1 s, the ad between
        // 1 and 3.5 s, when the fail image goes, and the dialog by 3.8 s with time stopped.
        Do("Player OnTriggerEnter Barrier");
        Assert.True(Get<Image>("FailImage").enabled && Get<AudioSource>("LevelCompleteSound").isPlaying);
        Assert.False(Get<AudioSource>("gp").isPlaying || Shown("Controls"));
        Do("wait 1");
        Assert.True(Shown("WaitImage"));
        Assert.Contains("Interstitial ad shown", Logged(() => Do("wait 2.5")));
        Assert.False(Get<Image>("FailImage").enabled);
        // A second hit must not fail the level again.
        Do("Player OnTriggerEnter Barrier");
        Assert.False(Get<Image>("FailImage").enabled);
        Do("wait 0.3");
        Assert.True(Shown("GameFailDialog"));
        Assert.Equal(0, Time.timeScale);
        StartLevel();
        // watchnobtn from a frozen game shows the fail image and restores normal time.
        Time.timeScale = 0;
        Do("GamePlayScript watchnobtn");
        Assert.True(Get<Image>("FailImage").enabled);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void ReachingTheFinishCompletesTheLevelOnce()
    {
        StartLevel();
        // Two triggers in one step count once: level 2 is unlocked and cash is 1000.
        Do("Finish OnTriggerEnter Player", "Finish OnTriggerEnter Player");
        Assert.True(Get<Image>("CompleteImage").enabled);
        Assert.Equal((2, 1000), (Pref("totalLevels"), Pref("UserCash")));
        Assert.Contains("Interstitial ad shown", Logged(() => Do("wait 3.8")));
        Assert.True(Shown("GameCompleteDialog"));
        Assert.Equal(0, Time.timeScale);
        // Replaying Level1 adds another 1000 cash but leaves the unlock count at 2.
        Do("GameCompleteDialog RestartButtonClicked", "wait 0.1", "Finish OnTriggerEnter Player");
        Assert.Equal((2, 2000), (Pref("totalLevels"), Pref("UserCash")));
    }

    [Fact]
    public void AfterTheLevelNextHomeAndRestart()
    {
        PlayerPrefs.SetInt("CurrentLevel", 3);
        StartLevel();
        Time.timeScale = 0;
        // Next from level 3 loads Level4, stores 4 and restores time; from level 10, the last, it
        // goes to MainMenu.
        Do("GameCompleteDialog NextButtonClicked");
        Assert.Equal(("Level4", 4, 1f), (Application.loadedLevelName, Pref("CurrentLevel"), Time.timeScale));
        PlayerPrefs.SetInt("CurrentLevel", 10);
        Do("GameCompleteDialog NextButtonClicked");
        Assert.Equal("MainMenu", Application.loadedLevelName);
        StartLevel();
        Time.timeScale = 0;
        // Restart reloads Level1 with the objective dialog up and time running.
        Do("GameFailDialog RestartButtonClicked");
        Assert.True(Shown("ObjectiveDialog"));
        Assert.Equal(("Level1", 1f), (Application.loadedLevelName, Time.timeScale));
        Do("GameFailDialog HomeButtonClicked");
        Assert.Equal("MainMenu", Application.loadedLevelName);
        StartLevel();
        Do("GameCompleteDialog HomeButtonClicked");
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }

    [Fact]
    public void PauseFreezesTheTimerUntilResume()
    {
        StartLevel();
        // Pausing shows an ad, opens the pause dialog and stops time, so the clock text stays the
        // same over 2 s.
        Assert.Contains("Interstitial ad shown", Logged(() => Do("GamePlayScript pauseButtonClicked", "PauseDialog PauseButtonClicked")));
        Assert.True(Shown("PauseDialog"));
        Assert.Equal(0, Time.timeScale);
        string time = Text("timetext");
        Do("wait 2");
        Assert.Equal(time, Text("timetext"));
        Do("PauseDialog ResumeButtonClicked");
        Assert.False(Shown("PauseDialog"));
        Assert.Equal(1, Time.timeScale);
        Do("GamePlayScript pauseButtonClicked", "PauseDialog RestartButtonClicked");
        Assert.True(Shown("ObjectiveDialog"));
        Assert.Equal(1, Time.timeScale);
        Do("PauseDialog HomeButtonClicked");
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }

    [Fact]
    public void SteeringOptionShowsItsTickAndControl()
    {
        string Visible() => string.Join(" ", new[] { "ButtonsTick", "SteeringTick", "TiltTick", "ButtonControls", "SteeringWheel", "TiltControl" }.Where(Shown));
        StartLevel();
        Do("PauseDialog TiltOptionClicked");
        // The options map to prefs 1 buttons, 2 steering and 3 tilt, and each shows only its own
        // tick and control.
        Assert.Equal((3, "TiltTick TiltControl"), (Pref("SteeringControls"), Visible()));
        Do("PauseDialog SteeringOptionClicked");
        Assert.Equal((2, "SteeringTick SteeringWheel"), (Pref("SteeringControls"), Visible()));
        Do("PauseDialog ButtonsOptionClicked");
        Assert.Equal((1, "ButtonsTick ButtonControls"), (Pref("SteeringControls"), Visible()));
    }

    [Fact]
    public void ButtonsTurnThePlaneAndSpinnersTurnTheVehicle()
    {
        StartLevel();
        GameObject game = Find("GamePlayScript");
        // Holding left turns the plane 30 degrees a second, to 330; 2 s of right then adds 60,
        // wrapping past 360 to 30.
        Engine.Send(game, "LeftButtonDown");
        Do("wait 1");
        Assert.Equal(330, Find("Plane1").transform.localEulerAngles.y, 1);
        Engine.Send(game, "LeftButtonUp");
        Engine.Send(game, "RightButtonDown");
        Do("wait 2", "GamePlayScript RightButtonUp");
        Assert.Equal(30, Find("Plane1").transform.localEulerAngles.y, 1);
        // After SetAccelerometer with a 0.25 tilt the accelerometer dialog is gone, and 2 s of the
        // given inputs turn the player to 17.5, 35 and 325 degrees.
        Input.acceleration = new Vector3(0, 0.25f, 0);
        Do("Player SetAccelerometer", "GamePlayScript VerticalMovement 0.5", "GamePlayScript HorizontalMovement 1.5", "wait 2");
        Assert.False(Shown("AccelerometerDialog"));
        Vector3 angles = Find("Player").transform.localEulerAngles;
        Assert.Equal((17.5, 35, 325), (System.Math.Round(angles.x, 1), System.Math.Round(angles.y, 1), System.Math.Round(angles.z, 1)));
    }

    [Fact]
    public void SpeedButtonsRampTheSpeedWithin40And50()
    {
        StartLevel();
        MoveCarScript car = Get<MoveCarScript>("Player");
        // Speed ramps 5 per second between 40 and 50: 45 after 1 s up, capped at 50 by 3 s, 45
        // after 1 s down, and 40 after 3 s down from 50.
        Do("GamePlayScript SpeedUpCar", "wait 1");
        Assert.Equal(45, car.speed, 0);
        Assert.True(car.transform.position.z > 40);
        Do("wait 2");
        Assert.Equal(50, car.speed);
        Do("GamePlayScript SpeedDownCar", "wait 1");
        Assert.Equal(45, car.speed, 0);
        Do("Player SpeedUpCar", "wait 1");
        Assert.Equal(50, car.speed);
        Do("Player SpeedDownCar", "wait 3");
        Assert.Equal(40, car.speed);
    }

    [Fact]
    public void BrakeLightsAndMusicButtons()
    {
        StartLevel();
        // Brake shows both back lights only while held; sound off stops the music and swaps the on
        // and off buttons.
        Do("GamePlayScript BrakeButtonPress");
        Assert.True(Shown("BackLightLeft") && Shown("BackLightRight"));
        Do("GamePlayScript BrakeButtonUp");
        Assert.False(Shown("BackLightLeft") || Shown("BackLightRight"));
        Do("GamePlayScript soundOFF");
        Assert.False(Get<AudioSource>("gp").isPlaying || Shown("SoundOff"));
        Assert.True(Shown("SoundOn"));
        Do("GamePlayScript soundON");
        Assert.True(Get<AudioSource>("gp").isPlaying && Shown("SoundOff"));
        Assert.False(Shown("SoundOn"));
    }

    [Fact]
    public void NitroPushesAndWidensTheViewWhileOn()
    {
        StartLevel();
        Camera camera = Get<Camera>("MainCamera");
        // While held, nitro drives the body at 50 along z and widens the view to 80; half a second
        // after release the view is back at 60.
        Do("Player NitroButtonClickedDown1", "wait 1");
        Assert.True(Shown("Nitroburner1") && Shown("Nitroburner2"));
        Assert.Equal((50, 80), (Get<Rigidbody>("Player").velocity.z, camera.fieldOfView));
        Do("Player NitroButtonClickedUp1", "wait 0.5");
        Assert.False(Shown("Nitroburner1") || Shown("Nitroburner2"));
        Assert.Equal(60, camera.fieldOfView);
        Get<Rigidbody>("Player").velocity = default;
        // The pad's boost is still on at 4.8 s after leaving it and off by 5.1 s.
        Do("Player OnTriggerEnter NitroPad", "Player OnTriggerExit NitroPad", "wait 4.8");
        Assert.True(VehicleNitro.NitroClicked && Shown("Nitroburner1") && Shown("Nitroburner2"));
        Do("wait 0.3");
        Assert.False(VehicleNitro.NitroClicked || Shown("Nitroburner1") || Shown("Nitroburner2"));
    }

    [Fact]
    public void OnlyTheSelectedVehicleIsActiveAndDriven()
    {
        PlayerPrefs.SetInt("SelectedBus", 3);
        Load("Level1");
        // SelectedBus 3 leaves only Bus3 shown and points the input at Car3 and its brake light.
        Assert.Equal("Bus3", string.Join(" ", Enumerable.Range(1, 6).Select(bus => "Bus" + bus).Where(Shown)));
        VehicleStandardInput input = Get<VehicleStandardInput>("vehicleManager");
        Assert.Same(Get<VehicleController>("Car3"), input.target);
        Assert.Same(Find("Car3").transform.Find("BrakeLight").gameObject, input.Brakelights);
        Load(() =>
        {
            GameObject[] vehicles = { Make("V1"), Make("V2", active: false), Make("V3", active: false) };
            foreach (GameObject vehicle in vehicles)
            {
                vehicle.AddComponent<VehicleController>();
            }
            Make("Input").AddComponent<VehicleStandardInput>();
            Make("Selection").AddComponent<MyVehicleManager>().Vehicles = vehicles;
            Make("Showroom").AddComponent<VehicleManagerScript>().car = vehicles;
        });
        // SelectedBus is still 3, so both managers pick the third vehicle: only V3 stays shown and
        // the input drives it.
        Assert.Equal("V3", string.Join(" ", new[] { "V1", "V2", "V3" }.Where(Shown)));
        Assert.Same(Get<VehicleController>("V3"), Get<VehicleStandardInput>("Input").target);
    }
}
