// The host's part: the game's scenes in build order, each holding what its scripts look up.
using System.Linq;
using EVP;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// The ten level scenes share the Level builder, so Level1 through Level10 hold identical
    /// objects and differ only by name.
    /// </summary>
    public static void Register()
    {
        SceneManager.AddScene("MainMenu", MainMenu);
        SceneManager.AddScene("Bus Selection", BusSelection);
        SceneManager.AddScene("LevelSelection", LevelSelection);
        for (int level = 1; level <= 10; level++)
        {
            SceneManager.AddScene("Level" + level, Level);
        }
    }

    /// <summary>
    /// Every new GameObject joins Engine.all at construction. The parent is set before SetActive so
    /// activeInHierarchy is judged in place, and SetActive(false) during a scene build wakes
    /// nothing, as Engine.Activate returns at once while loading.
    /// </summary>
    public static GameObject Make(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
    {
        GameObject go = new GameObject(name) { tag = tag };
        go.transform.parent = parent?.transform;
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Builders run inside Engine.Load before any Awake, so each script's fields are already filled
    /// when it wakes; objects made without a reference are reachable only by name lookups.
    /// </summary>
    static void MainMenu()
    {
        MainMenuScript menu = Make("MainMenuScript").AddComponent<MainMenuScript>();
        menu.mainbtn = Make("mainbtn");
        menu.rateDialogue = Make("RateDialog", active: false);
        menu.exitDialogue = Make("ExitDialog", active: false);
        SettingButtonHandler settings = Make("SettingButtonHandler").AddComponent<SettingButtonHandler>();
        Make("setting");
        Make("Totalcash").AddComponent<Text>();
        Make("Back");
        settings.SettingMenu = Make("SettingMenu");
        // On, Graphics and Matrics sit under SettingMenu, so hiding SettingMenu hides all three.
        Make("On", settings.SettingMenu).AddComponent<Image>();
        settings.Graphics = Make("Graphics", settings.SettingMenu).AddComponent<Image>();
        settings.Matrics = Make("Matrics", settings.SettingMenu).AddComponent<Image>();
        // Play only marks the source as playing, so the menu music counts as playing from the
        // start.
        Make("MMSound").AddComponent<AudioSource>().Play();
    }

    static void BusSelection()
    {
        BusSelectionScriptNew shop = Make("BusSelectionScriptNew").AddComponent<BusSelectionScriptNew>();
        shop.busPrices = new[] { 1500, 2500, 4000, 6000, 9000 };
        shop.cashText = Make("Cash").AddComponent<Text>();
        // The dialogs, locked, VideoButton and Bus5 to Bus8 start inactive, so Show leaves them
        // out until something activates them.
        shop.Locked = Make("locked", active: false);
        shop.BuyButton = Make("Buy");
        shop.BusPriceText = Make("BusPrice").AddComponent<Text>();
        shop.unlockAll = Make("Unlock");
        shop.BuyDialog = Make("BuyDialog", active: false);
        shop.NotEnoughCashDialog = Make("NotEnoughCashDialog", active: false);
        shop.leftButton = Make("LeftButton");
        shop.rightButton = Make("RightButton");
        shop.VideoButton = Make("VideoButton", active: false);
        shop.Bus5 = Make("Bus5", active: false);
        shop.Bus6 = Make("Bus6", active: false);
        shop.Bus7 = Make("Bus7", active: false);
        shop.Bus8 = Make("Bus8", active: false);
        // The Loading image exists but is disabled, so Show prints its name without a bracketed
        // image.
        Make("Loading").AddComponent<Image>().enabled = false;
        Make("GoogleMobileAds").AddComponent<GoogleMobileAdsDemoScript>();
    }

    static void LevelSelection()
    {
        LevelSelectionScript levels = Make("LevelSelectionScript").AddComponent<LevelSelectionScript>();
        // locks[i] holds Lock(i+1): locks[0] is Lock1, locks[9] is Lock10.
        levels.locks = Enumerable.Range(1, 10).Select(level => Make("Lock" + level)).ToArray();
        levels.Pleasewait = Make("PleaseWait");
        levels.Loading = Make("Loading");
        levels.Loading.AddComponent<Image>().enabled = false;
        Make("AdsCalling").AddComponent<AdsCalling>();
    }

    public static void Level()
    {
        GamePlayScript game = Make("GamePlayScript").AddComponent<GamePlayScript>();
        game.totalTime = 60;
        game.timetext = Make("timetext").AddComponent<Text>();
        // Controls is both the first GameButtons entry and the parent of the three control
        // schemes, so while it is inactive none of them is active in the hierarchy.
        GameObject controls = Make("Controls", active: false);
        game.GameButtons = new[] { controls, Make("PauseButton", active: false) };
        game.soundon = Make("SoundOn", active: false);
        game.soundoff = Make("SoundOff");
        game.waitImg = Make("WaitImage", active: false);
        Make("FailImage").AddComponent<Image>().enabled = false;
        Make("CompleteImage").AddComponent<Image>().enabled = false;
        Make("LevelCompleteSound").AddComponent<AudioSource>();
        Make("gp").AddComponent<AudioSource>().Play();
        GameObject backLights = Make("BackLights");
        Make("BackLightLeft", backLights, false);
        Make("BackLightRight", backLights, false);

        game.ObjectiveDialogue = Make("ObjectiveDialog");
        game.ObjectiveDialogue.AddComponent<ObjectiveDialogScript>();
        game.PauseDialogue = Make("PauseDialog", active: false);
        PauseMenuScript pause = game.PauseDialogue.AddComponent<PauseMenuScript>();
        // PauseDialog starts inactive, so these ticks wake only once it is shown; ButtonsTick and
        // ButtonControls alone start active themselves, so the button pair is the one set up at
        // start.
        pause.buttonschecked = Make("ButtonsTick", game.PauseDialogue);
        pause.steeringchecked = Make("SteeringTick", game.PauseDialogue, false);
        pause.Tiltchecked = Make("TiltTick", game.PauseDialogue, false);
        pause.BtnControl = Make("ButtonControls", controls);
        pause.steering = Make("SteeringWheel", controls, false);
        pause.tiltControl = Make("TiltControl", controls, false);
        game.GameCompleteDialog = Make("GameCompleteDialog", active: false);
        game.GameCompleteDialog.AddComponent<GameCompleteScript>();
        game.GameFailDialogue = Make("GameFailDialog", active: false);
        game.GameFailDialogue.AddComponent<GameFailScript>();
        game.Watchvideodialog = Make("WatchVideoDialog", active: false);

        GameObject manager = Make("vehicleManager");
        manager.AddComponent<VehicleStandardInput>();
        // Bus is passed as a method group, so Cars[0] is Bus1 and Cars[5] is Bus6, each inactive.
        manager.AddComponent<vehicleManager>().Cars = Enumerable.Range(1, 6).Select(Bus).ToArray();

        // Tagged MainCamera so Camera.main, which searches that tag, returns it.
        Camera camera = Make("MainCamera", tag: "MainCamera").AddComponent<Camera>();
        GameObject player = Make("Player", tag: "Player");
        player.AddComponent<Collider>();
        player.AddComponent<Rigidbody>();
        MoveCarScript move = player.AddComponent<MoveCarScript>();
        move.MainCamera = camera;
        move.gameplayscript = game;
        move.speed = 40;
        move.smoothSpeedFactor = 10;
        move.AccelerometerDialogue = Make("AccelerometerDialog");
        VehicleNitro nitro = player.AddComponent<VehicleNitro>();
        nitro.MainCamera = camera;
        nitro.startLook = 60;
        nitro.EndLook = 80;
        nitro.value = 2;
        player.AddComponent<FailOnHitScript>();
        Make("Nitroburner1", player);
        Make("Nitroburner2", player);
        Make("Finish").AddComponent<StuntFinalPosition>();
        // The barrier and Nitro objects each carry a Collider, so a typed command such as Player
        // OnTriggerEnter NitroPad can pass that Collider as the argument.
        Make("Barrier", tag: "barrier").AddComponent<Collider>();
        Make("NitroPad", tag: "Nitro").AddComponent<Collider>();
        Make("AdsCalling").AddComponent<AdsCalling>();
    }

    /// <summary>
    /// Bus(3) builds an inactive Bus3 holding Car3 (with a VehicleController and a BrakeLight
    /// child), Plane3 and Bike3; the children are active themselves, so they show once Bus3 is
    /// activated.
    /// </summary>
    static GameObject Bus(int number)
    {
        GameObject bus = Make("Bus" + number, active: false);
        GameObject car = Make("Car" + number, bus);
        car.AddComponent<VehicleController>();
        Make("BrakeLight", car);
        Make("Plane" + number, bus);
        Make("Bike" + number, bus);
        return bus;
    }
}
