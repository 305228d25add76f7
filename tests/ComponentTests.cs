/*
 * Checks gameplay components one scene at a time: each test gives Load a builder that makes only
 * the objects involved, then drives them with Do commands, Engine.Send and Engine.Frame, and
 * asserts on visibility, component state and prefs. Driver and Timer wire up vehicles, and Race
 * combines them into a timed race.
 */
using System;
using System.Linq;
using EVP;
using SWS;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using UnityStandardAssets.SceneUtils;
using UnityStandardAssets.Utility;
using Xunit;
using static Scenes;

public class ComponentTests : GameTest
{
    /// <summary>
    /// Nothing here calls the private SetTarget; the last test expects the placer's transform to
    /// reach target through it as a message.
    /// </summary>
    class Follower : MonoBehaviour
    {
        public Transform target;

        void SetTarget(Transform newTarget)
        {
            target = newTarget;
        }
    }

    /// <summary>
    /// Looks MainCamera and GamePlayScript up by name, so it has to run inside a builder after
    /// Level() has made them.
    /// </summary>
    static MoveCarScript Driver(GameObject vehicle)
    {
        MoveCarScript driver = vehicle.AddComponent<MoveCarScript>();
        driver.MainCamera = Get<Camera>("MainCamera");
        driver.gameplayscript = Get<GamePlayScript>("GamePlayScript");
        return driver;
    }

    /// <summary>
    /// The countdown text lives on a child named timeText, which the race test reads back by that
    /// name.
    /// </summary>
    static GameObject Timer(string name, float totalTime)
    {
        GameObject vehicle = Make(name);
        Make("timeText", vehicle).AddComponent<TextMesh>();
        CarTimerScript timer = vehicle.AddComponent<CarTimerScript>();
        timer.TotalTime = totalTime;
        timer.Total = 2;
        timer.timeadded = 5;
        timer.cartimer = vehicle.AddComponent<Image>();
        return vehicle;
    }

    /// <summary>
    /// The player gets playerTime seconds against bikes of 2 and 3 seconds; pressing OK on the
    /// objective dialog then starts play, as in the level tests.
    /// </summary>
    static void Race(float playerTime)
    {
        PlayerPrefs.SetInt("SelectedBus", 1);
        Load(() =>
        {
            Level();
            Timer("Vehicle1", playerTime);
            GameObject[] bikes = { Timer("bike1", 2), Timer("bike2", 3) };
            Array.ForEach(bikes, bike => Driver(bike));
            Make("FinalPosition").AddComponent<FinalPositionScript>().Bikes = bikes;
            Make("Bonus", tag: "TimeBonus").AddComponent<Collider>();
        });
        Do("ObjectiveDialog OkButtonClicked");
    }

    [Fact]
    public void LeavingACarPickupHandsThePlayerOverToTheCar()
    {
        PlayerPrefs.SetInt("SelectedBus", 1);
        Load(() =>
        {
            Level();
            GameObject camera = Find("MainCamera");
            camera.AddComponent<VehicleCameraController>();
            camera.AddComponent<SmoothFollow>();
            camera.AddComponent<BikeCamera>();
            // Nine parts start hidden under Car1; taking the car is expected to show them.
            for (int part = 1; part < 10; part++)
            {
                Make("CarPart" + part, Find("Car1"), false);
            }
            // The driver is off at first, so the hand-over can be seen enabling it.
            Driver(Find("Car1")).enabled = false;
            Make("Pilot", Find("Plane1"));
            GameObject pickup = Make("CarPickup", Make("Pickups", Make("PickupGroup")), tag: "Car");
            pickup.AddComponent<makeMapObject>();
            ReplaceVehicleControlsScript replace = pickup.AddComponent<ReplaceVehicleControlsScript>();
            replace.MainCamera = camera.GetComponent<Camera>();
            // Controls and markers share the order car, plane, bike; only the car controls start
            // hidden, so taking the car should swap the car and plane sets.
            replace.Controls = new[] { Make("CarControls", active: false), Make("PlaneControls"), Make("BikeControls") };
            replace.Player = new[] { "CarMarker", "PlaneMarker", "BikeMarker" }.Select(marker => Make(marker).AddComponent<Image>()).ToArray();
            // A second instance, on a Camera-tagged object, gets only MainCamera: entering swaps
            // to its hidden TriggerCamera, and leaving swaps back and hides the trigger too.
            GameObject trigger = Make("CameraTrigger", tag: "Camera");
            Make("TriggerCamera", trigger, false);
            trigger.AddComponent<ReplaceVehicleControlsScript>().MainCamera = replace.MainCamera;
            Make("Ground", tag: "Ground").AddComponent<ReplaceVehicleControlsScript>();
        });
        // At load the follow camera targets the Pilot inside Plane1.
        Assert.Same(Find("Pilot").transform, Get<SmoothFollow>("MainCamera").target);
        Do("CameraTrigger OnTriggerEnter Player");
        Assert.False(Shown("MainCamera"));
        Assert.True(Shown("TriggerCamera"));
        Do("CameraTrigger OnTriggerExit Player");
        Assert.True(Shown("MainCamera"));
        Assert.False(Shown("TriggerCamera") || Shown("CameraTrigger"));
        Do("Ground OnTriggerEnter Player");
        Assert.False(Get<MoveCarScript>("Player").enabled || Shown("Ground"));
        // Leaving the pickup does the hand-over: the player moves onto Car1 and is hidden along
        // with the whole PickupGroup, and only the vehicle camera controller stays on.
        Engine.Send(Find("CarPickup"), "OnTriggerExit", Get<Collider>("Player"));
        Assert.Equal(Find("Player").transform.position, Find("Car1").transform.position);
        Assert.False(Shown("Player") || Shown("PickupGroup") || Shown("PlaneControls") || Get<Image>("PlaneMarker").enabled);
        Assert.True(Shown("Car1") && Shown("CarPart2") && Shown("CarPart9") && Shown("CarControls") && Get<Image>("CarMarker").enabled);
        Assert.True(Get<VehicleCameraController>("MainCamera").enabled && Get<MoveCarScript>("Car1").enabled);
        Assert.False(Get<SmoothFollow>("MainCamera").enabled || Get<BikeCamera>("MainCamera").enabled);
        // The pickup's map marker is expected to be gone only after a frame passes.
        Engine.Frame();
        Assert.Null(Get<makeMapObject>("CarPickup"));
    }

    [Fact]
    public void VehicleTimersDecideTheRace()
    {
        // Player 10 s, bikes 2 and 3 s: at 2.5 s only bike1 has run out, so counter is 1 and the
        // clock shows 0 : 07 with 7.5 s left; by 3.5 s bike2 is out too, counter is 2 and the
        // level completes with 1000 cash.
        Race(10);
        TextMesh time = Find("Vehicle1").transform.Find("timeText").GetComponent<TextMesh>();
        Do("wait 2.5");
        Assert.Equal((1, "0 : 07"), (GameConstant.counter, time.text));
        Do("Vehicle1 OnTriggerEnter Bonus");
        Assert.Equal("0 : 09", time.text);
        Do("wait 1");
        Assert.Equal(2, GameConstant.counter);
        Assert.True(Get<Image>("CompleteImage").enabled);
        Assert.Equal(1000, Pref("UserCash"));
        // With 1 s the player runs out first: by 1.1 s the level fails, both bikes stop and
        // Vehicle1 is removed.
        Race(1);
        Do("wait 1.1");
        Assert.True(Get<Image>("FailImage").enabled);
        Assert.False(Get<MoveCarScript>("bike1").enabled || Get<MoveCarScript>("bike2").enabled);
        Assert.Null(Find("Vehicle1"));
    }

    [Fact]
    public void CheckpointsHideLampsFallAndGatesOpen()
    {
        Load(() =>
        {
            Make("Player", tag: "Player").AddComponent<Collider>();
            Make("CheckPoint").AddComponent<CheckPoints>();
            // The lamp stays kinematic until the player's collision releases it.
            Make("Lamp").AddComponent<fallLampScript>().gameObject.AddComponent<Rigidbody>().isKinematic = true;
            OpenBarrier gates = Make("Gates").AddComponent<OpenBarrier>();
            gates.phatak1 = Make("Gate1").AddComponent<Animator>();
            gates.phatak2 = Make("Gate2").AddComponent<Animator>();
            gates.phatak1.enabled = gates.phatak2.enabled = false;
            (gates.trainSound = gates.gameObject.AddComponent<AudioSource>()).Play();
        });
        Do("CheckPoint OnTriggerEnter Player");
        Assert.False(Shown("CheckPoint"));
        Engine.Send(Find("Lamp"), "OnCollisionEnter", new Collision(Find("Player")));
        Assert.False(Get<Rigidbody>("Lamp").isKinematic);
        // The sound is checked on either side of 3 s: still playing at 2.9 s with both gates
        // animating, and stopped by 3.1 s.
        Do("Gates openGates", "wait 2.9");
        Assert.True(Get<Animator>("Gate1").enabled && Get<Animator>("Gate2").enabled && Get<AudioSource>("Gates").isPlaying);
        Do("wait 0.2");
        Assert.False(Get<AudioSource>("Gates").isPlaying);
    }

    [Fact]
    public void WaterStreamFlipsPlayerAndEnemyParticles()
    {
        Load(() =>
        {
            GameObject player = Make("MainPlayer", tag: "MainPlayer");
            Make("PlayerParticles", player);
            GameObject riders = Make("Riders", player);
            for (int rider = 0; rider < 4; rider++)
            {
                Make("Rider" + rider, riders).AddComponent<Animator>();
            }
            // EnemyBikes holds each Enemy parent, not its EnemyParticles child, so the stream has
            // to reach the particles beneath.
            Make("Stream").AddComponent<StreamParticleOnScript>().EnemyBikes = Enumerable.Range(0, 3).Select(bike => Make("EnemyParticles" + bike, Make("Enemy" + bike)).transform.parent.gameObject).ToArray();
            Make("PlayerBody", tag: "Player").AddComponent<Collider>();
            Make("EnemyBody", tag: "Enemy").AddComponent<Collider>();
        });
        string[] enemyParticles = { "EnemyParticles0", "EnemyParticles1", "EnemyParticles2" };
        Assert.False(Shown("PlayerParticles") || enemyParticles.Any(Shown));
        // Each entry toggles: the player body flips its particles and the rider animators, the
        // enemy body flips every enemy's particles, and a second entry turns them back off.
        Do("Stream OnTriggerEnter PlayerBody");
        Assert.True(Shown("PlayerParticles") && Get<Animator>("Rider3").enabled);
        Do("Stream OnTriggerEnter PlayerBody");
        Assert.False(Shown("PlayerParticles") || Get<Animator>("Rider0").enabled);
        Do("Stream OnTriggerEnter EnemyBody");
        Assert.True(enemyParticles.All(Shown));
        Do("Stream OnTriggerEnter EnemyBody");
        Assert.DoesNotContain(enemyParticles, Shown);
    }

    [Fact]
    public void LightsWheelsAndScrollingTexture()
    {
        Load(() =>
        {
            LightsHandler lights = Make("Lights").AddComponent<LightsHandler>();
            lights.leftLight = Make("LeftLight", active: false);
            lights.rightLight = Make("RightLight", active: false);
            Make("WheelCopy").AddComponent<RotateWheel>().wheel = Make("Wheel").transform;
            Make("WheelCopy2").AddComponent<WheelRotation>().wheel = Find("Wheel").transform;
            Make("Road").AddComponent<MeshRenderer>().gameObject.AddComponent<offsetscript>();
        });
        LightsHandler handler = Get<LightsHandler>("Lights");
        // isbreak shows both lights on the next frame; isRace with isbreak off hides them.
        handler.isbreak = true;
        Engine.Frame();
        Assert.True(Shown("LeftLight") && Shown("RightLight"));
        handler.isbreak = false;
        handler.isRace = true;
        Engine.Frame();
        Assert.False(Shown("LeftLight") || Shown("RightLight"));
        // Both copies should carry the wheel's 30 degree local rotation over after one frame.
        Find("Wheel").transform.localEulerAngles = new Vector3(30, 0, 0);
        Engine.Frame();
        Assert.Equal(Find("Wheel").transform.localRotation, Find("WheelCopy").transform.localRotation);
        Assert.Equal(Find("Wheel").transform.localRotation, Find("WheelCopy2").transform.localRotation);
        Material road = Get<MeshRenderer>("Road").materials[0];
        float offset = road.mainTextureOffset.x;
        Do("wait 1");
        // The texture offset should rise by 1 per second, compared to 3 decimal places.
        Assert.Equal(1, road.mainTextureOffset.x - offset, 3);
    }

    [Fact]
    public void ShowcaseCamerasWrapAndEaseToTheirMarkers()
    {
        Transform[] markers = null;
        Load(() =>
        {
            markers = Enumerable.Range(0, 6).Select(marker => Make("Marker" + marker).transform).ToArray();
            for (int marker = 0; marker < 6; marker++)
            {
                // Markers sit 10 apart along x, from 0 to 50.
                markers[marker].position = new Vector3(marker * 10, 0, 0);
            }
            FlyCam fly = Make("FlyCam").AddComponent<FlyCam>();
            (fly.speed, fly.changeYvalue1, fly.changeYvalue2) = (1, 3, 5);
            (fly.startMarker, fly.endMarker1, fly.endMarker2, fly.endMarker3) = (markers[0], markers[1], markers[2], markers[3]);
            MoveCamera move = Make("MoveCamera").AddComponent<MoveCamera>();
            move.speed = 1;
            (move.startMarker, move.endMarker1, move.endMarker2, move.endMarker3, move.endMarker4, move.endMarker5) = (markers[0], markers[1], markers[2], markers[3], markers[4], markers[5]);
            FLYING flying = Make("Flying").AddComponent<FLYING>();
            (flying.currentpos, flying.mainscene, flying.secondposition, flying.thirdPos) = (markers[0], markers[0], markers[1], markers[2]);
        });
        // Steps along the camera's forward by its distance to the marker; landing within 0.01 of
        // the marker means the camera looks straight at it.
        void Faces(string camera, Transform marker)
        {
            Transform view = Find(camera).transform;
            Vector3 aim = view.position + view.rotation * Vector3.forward * (marker.position - view.position).magnitude;
            Assert.True(Vector3.Distance(aim, marker.position) < 0.01f);
        }
        Assert.Equal(new Vector3(4, 3, 3), Find("FlyCam").transform.position);
        Faces("FlyCam", markers[0]);
        // Stop n faces marker n - 1: left from stop 1 wraps to stop 4, facing marker 3, and two
        // rights go 4, 1, 2, ending on marker 1.
        Do("FlyCam LeftBtnmoveclick");
        Assert.Equal((4, new Vector3(32, 5, -5)), (FlyCam.away, Find("FlyCam").transform.position));
        Faces("FlyCam", markers[3]);
        Do("FlyCam RightBtnmoveclick", "FlyCam RightBtnmoveclick");
        Assert.Equal((2, new Vector3(7, 5, 4.5f)), (FlyCam.away, Find("FlyCam").transform.position));
        Faces("FlyCam", markers[1]);
        // MoveCamera wraps over six stops: left from the start goes to stop 6, facing marker 5,
        // and right from 6 goes back to 1.
        Do("MoveCamera LeftBtnmoveclick");
        Assert.Equal((6, new Vector3(40, 3, 4)), (MoveCamera.away, Find("MoveCamera").transform.position));
        Faces("MoveCamera", markers[5]);
        Do("MoveCamera RightBtnmoveclick");
        Assert.Equal((1, new Vector3(5, 4, 9)), (MoveCamera.away, Find("MoveCamera").transform.position));
        // After 1 s of move_2 the camera should be at secondposition's x of 10, to one decimal.
        Do("Flying move_2", "wait 1");
        Assert.Equal(10, Find("Flying").transform.position.x, 1);
    }

    [Fact]
    public void WaypointDemosPauseResumeAndTakeMessages()
    {
        Load(() =>
        {
            Make("Mover").AddComponent<splineMove>().gameObject.AddComponent<CameraInputDemo>();
            GameObject walker = Make("Walker");
            walker.AddComponent<NavMeshAgent>();
            walker.AddComponent<navMove>();
            walker.AddComponent<MessageReceiver>();
            Make("Target").transform.position = new Vector3(3, 0, 4);
            Make("Sign", active: false);
        });
        Tween tween = Get<splineMove>("Mover").tween;
        // The mover's tween starts paused under the demo, with its welcome text drawn.
        Assert.True(tween.isPaused);
        Assert.Contains("Welcome to this customized input example", GUI.drawn);
        Find("Mover").SendMessage("ShowInformation", "Hold on");
        Engine.Frame();
        Assert.Contains("Hold on", GUI.drawn);
        // UpArrow resumes the tween, after which no text is drawn.
        Do("key UpArrow");
        Assert.False(tween.isPaused);
        Assert.Empty(GUI.drawn);

        GameObject walker = Find("Walker");
        Assert.Contains("checkpoint reached", Logged(() => walker.SendMessage("PrintText", "checkpoint reached")));
        walker.SendMessage("RotateSprite", 90f);
        Assert.Equal(90, walker.transform.eulerAngles.y, 3);
        // SetDestination should log nothing; after 2 s the walker stands on the target and is
        // paused there, and by 5.5 s it has moved on at agent speed 1.5.
        Assert.Empty(Logged(() => walker.SendMessage("SetDestination", Find("Target"))));
        Do("wait 2");
        Assert.Equal(new Vector3(3, 0, 4), walker.transform.position);
        Assert.True(Get<navMove>("Walker").isPaused);
        Do("wait 3.5");
        Assert.Equal(1.5f, Get<NavMeshAgent>("Walker").speed);
        Assert.False(Get<navMove>("Walker").isPaused);
        // ActivateForTime should keep the sign shown at 5.9 s and hide it by 6.1 s.
        walker.SendMessage("ActivateForTime", Find("Sign"));
        Do("wait 5.9");
        Assert.True(Shown("Sign"));
        Do("wait 0.2");
        Assert.False(Shown("Sign"));
    }

    [Fact]
    public void ClickPlacesTheObjectOnTheTargetAndHandsItOn()
    {
        Load(() =>
        {
            PlaceTargetWithMouse place = Make("Placer").AddComponent<PlaceTargetWithMouse>();
            place.target = Make("Spot");
            place.target.transform.position = new Vector3(1, 2, 3);
            place.setTargetOn = Make("Follower");
            place.setTargetOn.AddComponent<Follower>();
        });
        // Without a button nothing moves; with button 0 down the next frame moves the placer onto
        // the target and hands its transform to the follower.
        Engine.Frame();
        Assert.Equal(new Vector3(0, 0, 0), Find("Placer").transform.position);
        Input.mouseButtonsDown.Add(0);
        Engine.Frame();
        Assert.Equal(new Vector3(1, 2, 3), Find("Placer").transform.position);
        Assert.Same(Find("Placer").transform, Get<Follower>("Follower").target);
    }
}
