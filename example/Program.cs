// The host's part: for each job of shared/jobs.md it builds what the scene holds, sets the
// inspector values, plays the player's taps, the pointer and what the physics engine would do
// (velocities, wheel rpm, triggers), runs frames and prints what the game's classes computed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Each job pairs the name typed on the command line with the method that runs it. Main keeps
    /// this order, so with no argument the jobs run from first-play down to mover.
    /// </summary>
    static readonly (string name, Action run)[] jobs =
    {
        ("first-play", FirstPlayJob), ("resolution", ResolutionJob), ("loading", LoadingJob),
        ("language", LanguageJob), ("showroom", ShowroomJob), ("buy-car", BuyCarJob),
        ("take-car", TakeCarJob), ("progress", ProgressJob), ("save", SaveJob),
        ("migration", MigrationJob), ("driving", DrivingJob), ("wheel", WheelJob),
        ("gears", GearsJob), ("lights", LightsJob), ("camera", CameraJob), ("bus", BusJob),
        ("garbage", GarbageJob), ("race", RaceJob), ("respawn", RespawnJob),
        ("day-night", DayNightJob), ("map", MapJob), ("fps", FpsJob),
        ("ferris-wheel", FerrisWheelJob), ("path", PathJob), ("mover", MoverJob),
    };

    /// <summary>
    /// Returns 0 after the chosen jobs have run and 1 when nothing was chosen. Only args[0] is
    /// read, so any further arguments are ignored.
    /// </summary>
    public static int Main(string[] args)
    {
        // With no arguments the predicate is true for every entry. Otherwise the match is exact
        // and case-sensitive, so "Race" selects nothing while "race" selects one job.
        var chosen = jobs.Where(j => args.Length == 0 || j.name == args[0]).ToArray();
        // The selection can only be empty when the argument names no job; then the valid names are
        // listed and nothing runs.
        if (chosen.Length == 0)
        {
            Console.WriteLine("jobs: " + string.Join(", ", jobs.Select(j => j.name)));
            return 1;
        }
        foreach (var (name, run) in chosen)
        {
            Console.WriteLine("== " + name);
            // Every job starts after FreshStart with its own name, so it sees neither the objects
            // nor the save folder that an earlier job left behind.
            FreshStart(name);
            run();
        }
        return 0;
    }

    /// <summary>Drops every object and gives the save an emptied folder of that name.</summary>
    public static void FreshStart(string name)
    {
        // The objects are dropped before the new folder is assigned.
        EngineLoop.Reset();
        // The path is written as System.IO.Path because the game has its own Path component, which
        // PathJob adds, and the short name would be ambiguous. For the "save" job the folder is
        // the temp directory plus game-example/save.
        string folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "game-example", name);
        // The recursive delete removes a player.aster left by an earlier run. Jobs that print
        // File.Exists(SavePath) therefore start with no file.
        if (Directory.Exists(folder))
        {
            Directory.Delete(folder, true);
        }
        // SavePath and every save written during the job follow this value, so it must be set
        // before any PlayerInfo saves.
        Application.persistentDataPath = folder;
    }

    // Helpers that several jobs share.

    public static void Frames(int count) => EngineLoop.Run(1 / 60f, count);
    /// <summary>
    /// Seconds are turned into a whole number of 1/60 s frames with Math.Round, whose default
    /// rounds halves to even. Seconds(0.25f) runs 15 frames, Seconds(2) runs 120 and Seconds(17.9f)
    /// runs 1074.
    /// </summary>
    public static void Seconds(float seconds) => Frames((int)Math.Round(seconds * 60));
    /// <summary>
    /// Each printed value is one indented "what: value" line under the job's "== name" header.
    /// </summary>
    static void Show(string what, object value) => Console.WriteLine($"  {what}: {value}");
    /// <summary>
    /// Only the object's own activeSelf flag is read, so a child whose flag is set still reads
    /// "shown" under a hidden parent.
    /// </summary>
    public static string Shown(GameObject g) => g.activeSelf ? "shown" : "hidden";
    /// <summary>
    /// The label is searched for in the children as well, which lets callers pass a parent such as
    /// "Gear" or "Far" whose Text sits on a child. It throws when no Text is found.
    /// </summary>
    public static string TextOf(GameObject g) => g.GetComponentInChildren<Text>().text;
    /// <summary>
    /// Unlike TextOf, the TextMeshPro component is looked for only on the object itself.
    /// </summary>
    public static string TmpOf(GameObject g) => g.GetComponent<TextMeshProUGUI>().text;
    /// <summary>
    /// The path is recomputed on each read, so it follows the folder chosen by the latest
    /// FreshStart.
    /// </summary>
    public static string SavePath => Application.persistentDataPath + "/player.aster";

    /// <summary>
    /// The object is named, its active flag is set and then it is parented. A null parent leaves it
    /// at the root, because parent?.transform passes null to SetParent.
    /// </summary>
    public static GameObject Obj(string name, bool active = true, GameObject parent = null)
    {
        GameObject g = new GameObject(name);
        g.SetActive(active);
        g.transform.SetParent(parent?.transform);
        return g;
    }

    /// <summary>
    /// A fresh object from Obj gets a single T, and that component is returned. The constraint
    /// requires T to have a public parameterless constructor.
    /// </summary>
    public static T Add<T>(string name, bool active = true, GameObject parent = null) where T : Component, new() =>
        Obj(name, active, parent).AddComponent<T>();

    public static GameObject Label(string name, bool active = true, GameObject parent = null) => Add<Text>(name, active, parent).gameObject;
    public static GameObject Tmp(string name) => Add<TextMeshProUGUI>(name).gameObject;

    /// <summary>
    /// The MeshCollider and a Rigidbody share one object. Returning the Collider lets callers pass
    /// it straight to Enter and Stay as the body; active false gives a car that starts hidden.
    /// </summary>
    public static Collider Vehicle(string name, bool active = true)
    {
        Collider body = Add<MeshCollider>(name, active);
        body.gameObject.AddComponent<Rigidbody>();
        return body;
    }

    /// <summary>What the physics engine does while a body stays inside a trigger.</summary>
    public static void Stay(GameObject trigger, Collider body, float seconds)
    {
        // The loop runs at most seconds*60 times, so 60 for one second. It stops early once the
        // trigger is no longer active in the hierarchy, for example when it hides itself. Each
        // step runs a frame before sending the message.
        for (int i = 0; i < seconds * 60 && trigger.activeInHierarchy; i++)
        {
            Frames(1);
            trigger.SendMessage("OnTriggerStay", body);
        }
    }

    /// <summary>
    /// Only one message is sent and no frame runs, so whatever the trigger did is read immediately
    /// afterwards.
    /// </summary>
    public static void Enter(GameObject trigger, Collider body) => trigger.SendMessage("OnTriggerEnter", body);

    /// <summary>
    /// The PlayerInfo and its HUD objects are built without running a frame. Callers run one
    /// themselves when they need the first frame to have happened.
    /// </summary>
    public static PlayerInfo Player()
    {
        PlayerInfo player = Add<PlayerInfo>("PlayerInfo");
        // MoneyChangeText starts hidden. The same object carries the Text kept in MoneyChangeTextx
        // and the Animator whose lastTrigger MoneyChange reports.
        player.MoneyChangeText = Label("MoneyChangeText", false);
        player.MoneyChangeTextx = player.MoneyChangeText.GetComponent<Text>();
        player.MoneyAnimation = player.MoneyChangeText.AddComponent<Animator>();
        player.MoneyText = Tmp("MoneyText");
        player.levelbar = Add<Slider>("LevelBar").gameObject;
        player.levelText = Tmp("LevelText");
        player.levelbartext = Tmp("LevelBarText");
        return player;
    }

    /// <summary>
    /// The four car names are tested in a fixed order through isOwned, and those it accepts are
    /// joined with spaces. When none is owned, the line ends right after "owned ".
    /// </summary>
    public static string Describe(PlayerInfo p) =>
        $"level {p.level}, xp {p.xp}, money {p.money}, current car {p.currentcar}, owned " +
        string.Join(" ", new[] { "firstcar", "secondcar", "thirdcar", "fourthcar" }.Where(p.isOwned));

    /// <summary>
    /// The slider value is printed with one decimal between the level label and the bar label.
    /// </summary>
    static string Hud(PlayerInfo p) =>
        $"{TmpOf(p.MoneyText)}, level {TmpOf(p.levelText)}, bar {p.levelbar.GetComponent<Slider>().value:F1} {TmpOf(p.levelbartext)}";

    /// <summary>
    /// "none" is printed when the animator has recorded no trigger.
    /// </summary>
    static string MoneyChange(PlayerInfo p) =>
        $"{TextOf(p.MoneyChangeText)} in {p.MoneyChangeTextx.color}, animation {p.MoneyAnimation.lastTrigger ?? "none"}";

    /// <summary>The player's save as the file holds it, then a showroom on it.</summary>
    public static Galeri Showroom(int level, int money)
    {
        PlayerInfo player = Player();
        player.level = level;
        player.money = money;
        // The save is written before the Galeri is added, so the file already holds this level and
        // money when the showroom's first frame runs.
        player.SavePlayer();
        Galeri galeri = Add<Galeri>("Galeri");
        galeri._PlayerInfo = player;
        // Buy and Play start hidden while Right and Left start shown, so the printed buttons show
        // what the showroom changed.
        galeri.BuyButton = Obj("BuyButton", false);
        galeri.PlayButton = Obj("PlayButton", false);
        galeri.RightButton = Obj("RightButton");
        galeri.LeftButton = Obj("LeftButton");
        // One frame is run before returning, so callers read the showroom after a frame rather
        // than as it was built here.
        Frames(1);
        return galeri;
    }

    static string Buttons(Galeri g) =>
        $"Buy {Shown(g.BuyButton)}, Play {Shown(g.PlayButton)}, Right {Shown(g.RightButton)}, Left {Shown(g.LeftButton)}";

    /// <summary>The city: PlayerInfo loads the save, then CarChose shows the current car.</summary>
    public static CarChose City()
    {
        // This PlayerInfo is new and none of its values are set here, so what the city shows rests
        // on the save file; TakeCarJob and Race write it before calling.
        PlayerInfo player = Player();
        CarChose city = Add<CarChose>("CarChose");
        city._PlayerInfo = player;
        // All four cars start hidden, so the printout shows which one the city turned on. Their
        // order, Araba0 to Araba3, is the order Race uses to pick the taken car by index.
        city.araba0 = Vehicle("Araba0", false).gameObject;
        city.araba1 = Vehicle("Araba1", false).gameObject;
        city.araba2 = Vehicle("Araba2", false).gameObject;
        city.araba3 = Vehicle("Araba3", false).gameObject;
        city.xx = 800;
        city.yy = 450;
        // The camera is kept in cam, and TakeCarJob prints its aspect after the city's first
        // frame.
        city.cam = Add<Camera>("Main Camera");
        Frames(1);
        return city;
    }

    public static ArabaButonlar GearButtons()
    {
        // The object is named "Arabalar" because CityButtons and WheelJob find it again by that
        // name with GameObject.Find.
        ArabaButonlar buttons = Add<ArabaButonlar>("Arabalar");
        GameObject ui = buttons.gameObject;
        // All seven controls start as hidden children of the same object, so a job can see which
        // ones a preference turns on.
        buttons.autoD = Obj("D", false, ui);
        buttons.autoR = Obj("R", false, ui);
        buttons.gearup = Obj("GearUp", false, ui);
        buttons.geardown = Obj("GearDown", false, ui);
        buttons.gearind = Obj("GearIndicator", false, ui);
        buttons.auto = Obj("Auto", false, ui);
        buttons.manuel = Obj("Manuel", false, ui);
        return buttons;
    }

    /// <summary>The city's driving controls and a car, with the player's two preferences.</summary>
    public static arabakontrol Drive(string buttonPrefer, string transmission)
    {
        // Both preferences are stored before any component is added, so they are already present
        // when the first frame runs.
        PlayerPrefs.SetString("ButtonPrefer", buttonPrefer);
        PlayerPrefs.SetString("TransmissionType", transmission);
        ArabaButonlar buttons = GearButtons();
        // The steering component shares the object with the buttons, which is how WheelJob reaches
        // it through "Arabalar".
        SteeringWheel steering = buttons.gameObject.AddComponent<SteeringWheel>();
        arabakontrol car = Add<arabakontrol>("Araba0");
        // Araba holds the driven car first and two hidden objects after it. DrivingJob presses
        // CarChange three times over these three entries.
        buttons.Araba = new[] { car.gameObject, Obj("Araba1", false), Obj("Araba2", false) };
        // One object is both the car's direksiyon and the steering wheel. Its position (300, 200,
        // 0) is the centre that WheelJob moves the pointer around.
        car.direksiyon = steering.wheel = Obj("Direksiyon");
        steering.wheel.transform.position = new Vector3(300, 200, 0);
        car.butonlar = Obj("Butonlar");
        car.CarControlUI = Obj("CarControlUI");
        car.speedo = Label("Speedo");
        car.speedoWheel = Label("SpeedoWheel");
        car.gearObject = Label("GearText");
        car.araba = car.gameObject.AddComponent<Rigidbody>();
        car.arabases = car.gameObject.AddComponent<AudioSource>();
        car.FrenMaterial = new Material();
        car.GeriMaterial = new Material();
        car.FarMaterial = new Material();
        car.TorqueCurve = new AnimationCurve(new Keyframe(1000, 200), new Keyframe(4000, 400), new Keyframe(7000, 300));
        car.Brake = 3000;
        car.SteerAngle = 40;
        car.Collider = new WheelCollider[4];
        car.Mesh = new Transform[4];
        for (int i = 0; i < 4; i++)
        {
            car.Collider[i] = Add<WheelCollider>("WheelCollider" + i, parent: car.gameObject);
            // Even indices get x -1 and odd ones x 1, while indices 0 and 1 get z 1.5 and indices
            // 2 and 3 get z -1.5. So wheel 0 sits at (-1, 0, 1.5) and wheel 3 at (1, 0, -1.5),
            // which is why SetRearRpm sets indices 2 and 3.
            car.Collider[i].transform.localPosition = new Vector3(i % 2 == 0 ? -1 : 1, 0, i < 2 ? 1.5f : -1.5f);
            // Each CarWheel gets its collider as targetWheel and is stored in Mesh at the same
            // index. DrivingJob moves collider 0 and prints where mesh 0 ends up.
            CarWheel mesh = Add<CarWheel>("WheelMesh" + i, parent: car.gameObject);
            mesh.targetWheel = car.Collider[i];
            car.Mesh[i] = mesh.transform;
        }
        // The "Gear" parent with its GearClickText child, starting at "D", is the label GearsJob
        // reads through GameObject.Find("Gear") after each GearClickUI.
        Label("GearClickText", parent: Obj("Gear")).GetComponent<Text>().text = "D";
        Frames(1);
        return car;
    }

    /// <summary>
    /// The lookup returns the first object named "Arabalar" and throws if there is none, so it is
    /// only used after Drive has built the controls.
    /// </summary>
    static ArabaButonlar CityButtons() => GameObject.Find("Arabalar").GetComponent<ArabaButonlar>();

    /// <summary>
    /// The chained assignment gives both rear colliders, indices 2 and 3, the same rpm.
    /// </summary>
    static void SetRearRpm(arabakontrol car, float rpm) => car.Collider[2].rpm = car.Collider[3].rpm = rpm;

    // The jobs.

    public static void FirstPlayJob()
    {
        // Each launch adds a new FirstPlay without a reset and runs one frame. PlayerPrefs written
        // through the previous screen therefore carry into the next launch.
        FirstPlay Launch()
        {
            FirstPlay screen = Add<FirstPlay>("FirstPlay");
            screen.FirstPlayUI = Obj("FirstPlayUI", false);
            screen.MainUI = Obj("MainUI", false);
            Frames(1);
            return screen;
        }
        FirstPlay first = Launch();
        Show("first launch", $"FirstPlayUI {Shown(first.FirstPlayUI)}, MainUI {Shown(first.MainUI)}");
        // Only the controls are chosen here, so the second launch shows the screens while the
        // transmission is still unchosen.
        first.FirstPlayScreenButtonPrefer("Button");
        FirstPlay second = Launch();
        Show("only the controls chosen, a new start", $"FirstPlayUI {Shown(second.FirstPlayUI)}, MainUI {Shown(second.MainUI)}");
        second.FirstPlayScreenButtonPrefer("Direksiyon");
        // Both choices are now stored, so the third launch shows the screens once nothing is left
        // to choose.
        second.FirstPlayScreenTransmissionType("Auto");
        FirstPlay third = Launch();
        Show("both chosen, a new start", $"FirstPlayUI {Shown(third.FirstPlayUI)}, MainUI {Shown(third.MainUI)}");
        Show("saved", $"ButtonPrefer {PlayerPrefs.GetString("ButtonPrefer")}, TransmissionType {PlayerPrefs.GetString("TransmissionType")}");
    }

    public static void ResolutionJob()
    {
        Resoulution settings = Add<Resoulution>("Resolution");
        settings.cam = Add<Camera>("Main Camera");
        // Resolution() is called directly with no frame, and the screen, the saved keys and the
        // camera aspect are read straight after it. 16/9f is printed beside the aspect for
        // comparison.
        settings.Resolution();
        Show("screen", $"{Screen.width}x{Screen.height}, full screen {Screen.fullScreen}");
        Show("saved", $"Resolution_X {PlayerPrefs.GetInt("Resolution_X")}, Resolution_Y {PlayerPrefs.GetInt("Resolution_Y")}");
        Show("camera aspect", $"{settings.cam.aspect:F4} (16:9 is {16 / 9f:F4})");
    }

    public static void LoadingJob()
    {
        LoadingSystem loading = Add<LoadingSystem>("LoadingSystem");
        loading.LoadingScene = Obj("LoadingScene", false);
        loading.LoadingBar = Add<Slider>("LoadingBar");
        loading.text = Tmp("LoadingText");
        loading.LevelName = "City";
        // timeScale is set to 0 first, as a paused game would leave it, so the next printout shows
        // whether LoadLevel sets it back.
        Time.timeScale = 0;
        loading.LoadLevel();
        Show("timeScale after a pause", Time.timeScale);
        // Each pass prints the bar value and text, then runs one frame. The loop ends only once
        // LoadingScene is hidden; if it is never hidden, the job never ends.
        for (int frame = 0; loading.LoadingScene.activeSelf; frame++)
        {
            Show($"frame {frame}: LoadingScene {Shown(loading.LoadingScene)}, bar", $"{loading.LoadingBar.value:F2} {TmpOf(loading.text)}");
            Frames(1);
        }
        // The active scene's name is printed so that it can be compared with the LevelName "City"
        // set above.
        Show("scene loaded", SceneManager.GetActiveScene().name);
        Show("LoadingScene", Shown(loading.LoadingScene));
    }

    public static void LanguageJob()
    {
        // Three passes: "tr", "en", and null, which writes no CurrentLanguage. The last pass thus
        // shows the labels with no saved language, provided Reset leaves no earlier choice behind.
        foreach (string language in new[] { "tr", "en", null })
        {
            // The reset at the top of each pass drops the previous pass's labels, so each pass
            // builds its own set.
            EngineLoop.Reset();
            if (language != null)
            {
                PlayerPrefs.SetString("CurrentLanguage", language);
            }
            LanguageSystemIG labels = Add<LanguageSystemIG>("LanguageSystem");
            labels.mainMenu = Tmp("mainMenu");
            labels.gamePaused = Label("gamePaused");
            labels.resumeGame = Tmp("resumeGame");
            labels.BusDriverDescription = Tmp("BusDriverDescription");
            labels.BusDriverDescription2 = Tmp("BusDriverDescription2");
            labels.Race1Description = Tmp("Race1Description");
            labels.Race2Description = Tmp("Race2Description");
            labels.Race3Description = Tmp("Race3Description");
            labels.RaceLapTime = Label("RaceLapTime");
            labels.RubOffer = Tmp("RubOffer");
            labels.RubAmmount = Label("RubAmmount");
            // The main menu text starts as "(as in the scene)", so a pass that leaves this label
            // alone prints that text back.
            labels.mainMenu.GetComponent<TextMeshProUGUI>().text = "(as in the scene)";
            Frames(1);
            // gamePaused, RaceLapTime and RubAmmount are Text labels and the rest are TextMeshPro,
            // hence the mix of TextOf and TmpOf.
            Show("CurrentLanguage " + (language ?? "not saved"), $"\"{TmpOf(labels.mainMenu)}\", \"{TextOf(labels.gamePaused)}\", \"{TmpOf(labels.resumeGame)}\", \"{TextOf(labels.RaceLapTime)}\", \"{TextOf(labels.RubAmmount)}\"");
        }
    }

    public static void ShowroomJob()
    {
        // The showroom starts with a level 3 player who has 600 money.
        Galeri galeri = Showroom(3, 600);
        GaleriKamera camera = Add<GaleriKamera>("GaleriKamera");
        // MaxCar 3 gives car indices 0 to 3, and the labels below never go past 3.
        camera.MaxCar = 3;
        camera.transform.position = new Vector3(5, 2, -10);
        // Each of the five passes waits 2 s (120 frames), prints, then clicks right on both the
        // showroom and its camera. The fifth pass comes after a click past car 3, so Math.Min
        // keeps its label at 3.
        for (int car = 0; car < 5; car++)
        {
            Seconds(2);
            Show($"car {Math.Min(car, 3)}{(car == 4 ? " after a click past the last" : "")}", $"{Buttons(galeri)}, camera x {camera.transform.position.x:F1}");
            galeri.Right_Click();
            camera.SagClick();
        }
        // After the five right clicks, one left click on both followed by 2 s is expected to land
        // on car 2, as the label states.
        galeri.Left_Click();
        camera.SolClick();
        Seconds(2);
        Show("back one: car 2", $"{Buttons(galeri)}, camera x {camera.transform.position.x:F1}");
    }

    public static void BuyCarJob()
    {
        Galeri galeri = Showroom(3, 600);
        PlayerInfo player = galeri._PlayerInfo;
        // One right click moves to car 1, and a frame runs so the buttons reflect it before they
        // are printed.
        galeri.Right_Click();
        Frames(1);
        Show("car 1 with $600", Buttons(galeri));
        galeri.BuyCar();
        Show("bought", $"money {player.money}, {MoneyChange(player)}, secondcar owned {player.isOwned("secondcar")}");
        // LoadPlayer reads the file once for each field, so this line shows what was written
        // rather than what the live PlayerInfo holds.
        Show("save file", $"{File.Exists(SavePath)}, holds money {SaveSystem.LoadPlayer().money} and secondcar {SaveSystem.LoadPlayer().secondcar}");
        Frames(1);
        Show("next frame", Buttons(galeri));
        // After a reset, a second showroom for the same car with 400 money shows the buttons when
        // the player has less money. Showroom overwrites the save with the new values.
        EngineLoop.Reset();
        Galeri poor = Showroom(3, 400);
        poor.Right_Click();
        Frames(1);
        Show("car 1 with $400", Buttons(poor));
    }

    public static void TakeCarJob()
    {
        // Car 1 is taken first, then car 0. Each pass resets, so the city in the second pass sees
        // only what that pass saved.
        foreach (int car in new[] { 1, 0 })
        {
            EngineLoop.Reset();
            Galeri galeri = Showroom(3, 600);
            // secondcar is marked owned, so car 1 is one the player has.
            galeri._PlayerInfo.changeCarStatus("secondcar", true);
            // The number of right clicks equals the car index, so car 0 gets none.
            for (int i = 0; i < car; i++)
            {
                galeri.Right_Click();
            }
            Frames(1);
            galeri.TakeCar();
            Show($"took car {car}", $"currentcar saved {SaveSystem.LoadPlayer().currentcar}");
            // The showroom and its PlayerInfo are hidden, leaving the city's own PlayerInfo to act
            // on the save.
            galeri.gameObject.SetActive(false);
            galeri._PlayerInfo.gameObject.SetActive(false);
            // isBusy is set to 1 before the city starts, so the printout shows whether the city
            // clears it.
            PlayerPrefs.SetInt("isBusy", 1);
            CarChose city = City();
            Show("city", $"cars {Shown(city.araba0)} {Shown(city.araba1)} {Shown(city.araba2)} {Shown(city.araba3)}, isBusy {PlayerPrefs.GetInt("isBusy")}, screen {Screen.width}x{Screen.height} full {Screen.fullScreen}, aspect {city.cam.aspect:F4}, CurrentCar {PlayerPrefs.GetString("CurrentCar")}");
        }
    }

    public static void ProgressJob()
    {
        PlayerInfo player = Player();
        // One frame runs first, so the HUD is printed as it stands after that frame.
        Frames(1);
        Show("HUD", Hud(player));
        // Each money change is followed by a frame before the HUD, the change label, its colour
        // and the animation trigger are printed.
        player.CHANGE_MONEY(-50);
        Frames(1);
        Show("CHANGE_MONEY(-50)", $"HUD {Hud(player)}, change {MoneyChange(player)}");
        player.CHANGE_MONEY(250);
        Frames(1);
        Show("CHANGE_MONEY(250)", $"HUD {Hud(player)}, change {MoneyChange(player)}");
        // 350 xp is added at level 0, and two frames run before the level, xp and HUD are read.
        player.ADD_XP(350);
        Frames(2);
        Show("ADD_XP(350) at level 0", $"level {player.level}, xp {player.xp}, HUD {Hud(player)}");
        // The file is checked before and after 10 s (600 frames) in which nothing else happens.
        // The money printed after that is the value read back from the file.
        Show("save file before 10 s", File.Exists(SavePath));
        Seconds(10);
        Show("save file after 10 s of frames", $"{File.Exists(SavePath)}, money {SaveSystem.LoadPlayer().money}");
    }

    public static void SaveJob()
    {
        PlayerInfo player = Player();
        // The first frame runs before the values are set, so whatever that frame loads cannot
        // overwrite them.
        Frames(1);
        player.level = 2;
        player.xp = 40;
        player.money = 900;
        player.currentcar = 1;
        player.changeCarStatus("secondcar", true);
        player.SavePlayer();
        Show("saved", Describe(player));
        // A second PlayerInfo acts as a new start. Its money is set to 5 before its first frame,
        // so a printed 900 shows the file was loaded over it.
        PlayerInfo loaded = Player();
        loaded.money = 5;
        Frames(1);
        Show("a new start loads player.aster", Describe(loaded));
        File.Delete(SavePath);
        // With the file deleted, the result of SaveSystem.LoadPlayer is printed; ?.ToString() ??
        // "null" prints "null" when it returns null.
        Show("no file: LoadPlayer gives", SaveSystem.LoadPlayer()?.ToString() ?? "null");
        // LoadPlayer is called on the live PlayerInfo with no file present, and the printout shows
        // which values it kept.
        loaded.LoadPlayer();
        Show("values kept", Describe(loaded));
        // The file is replaced by a BinaryFormatter stream of a List<int>, which is readable as a
        // stream but holds another type.
        using (FileStream stream = File.Create(SavePath))
        {
            new BinaryFormatter().Serialize(stream, new List<int> { 1, 2 });
        }
        // Only a SerializationException is caught and printed. Any other exception ends the run,
        // and if nothing is thrown, no line is printed for this case.
        try
        {
            SaveSystem.LoadPlayer();
        }
        catch (SerializationException e)
        {
            Show("a file of another type", e.GetType().Name + ": " + e.Message);
        }
    }

    public static void MigrationJob()
    {
        // Old-style keys are stored first: Money 300, Level 2, and 1Car and 3Car set to 1.
        PlayerPrefs.SetInt("Money", 300);
        PlayerPrefs.SetInt("Level", 2);
        PlayerPrefs.SetInt("1Car", 1);
        PlayerPrefs.SetInt("3Car", 1);
        PlayerInfo player = Player();
        // The live values differ from the keys: money 50, level 1, firstcar false. The "after"
        // line thus shows which values came from the keys.
        player.money = 50;
        player.level = 1;
        player.firstcar = false;
        Show("before", Describe(player));
        // The component gets the player before its first frame, which runs on the next line.
        Add<OldInfosToNew>("OldInfosToNew")._PlayerInfo = player;
        Frames(1);
        // HasKey("Money") shows whether the old key is still stored after the first start.
        Show("after the first start", $"{Describe(player)}, Money key left {PlayerPrefs.HasKey("Money")}");
        // A second OldInfosToNew works on the same player, so the output shows whether a later
        // start applies the old keys again.
        Add<OldInfosToNew>("OldInfosToNew")._PlayerInfo = player;
        Frames(1);
        Show("after a second start", Describe(player));
    }

    /// <summary>
    /// The colliders are printed in index order, with indices 0 and 1 at z 1.5 and 2 and 3 at z
    /// -1.5 as Drive placed them, and the steer angle to one decimal.
    /// </summary>
    static string Wheels(arabakontrol car) =>
        string.Join(" ", car.Collider.Select(c => $"[steer {c.steerAngle:F1} motor {c.motorTorque:F0} brake {c.brakeTorque:F0}]"));

    public static void DrivingJob()
    {
        arabakontrol car = Drive("Button", "Manual");
        ArabaButonlar buttons = CityButtons();
        Show("ButtonPrefer Button", $"buttons {Shown(car.butonlar)}, wheel UI {Shown(car.direksiyon)}");
        // The rear wheels get 200 rpm before the throttle is pressed. The second printout shows
        // EngineRpm and the engine sound's pitch with that rpm.
        SetRearRpm(car, 200);
        // The throttle is pressed in neutral and two frames run before the wheel torques are
        // printed.
        buttons.ThrottleDown();
        Frames(2);
        Show("throttle in neutral", Wheels(car));
        // The gear goes up while the throttle is still held. TotalTorque/2 is printed beside the
        // wheels so that each rear motor torque can be compared with half of it.
        buttons.GearUp();
        Frames(2);
        Show("throttle in gear 1, rear rpm 200", $"{Wheels(car)}, TotalTorque/2 {car.TotalTorque / 2:F0}, EngineRpm {car.EngineRpm}, pitch {car.arabases.pitch}");
        // The throttle is released and the brake pressed in the same step. After one frame the
        // brake torques and the brake material's _EMISSION keyword are printed.
        buttons.ThrottleUp();
        buttons.BrakeDown();
        Frames(1);
        Show("BrakeDown", $"{Wheels(car)}, brake light {car.FrenMaterial.IsKeywordEnabled("_EMISSION")}");
        buttons.BrakeUp();
        Frames(1);
        Show("BrakeUp", $"{Wheels(car)}, brake light {car.FrenMaterial.IsKeywordEnabled("_EMISSION")}");
        // The right button is held for 1 s (60 frames) and then the left for 2 s (120 frames),
        // with the steer angles printed after each.
        buttons.SagDown();
        Seconds(1);
        Show("SagDown held 1 s", Wheels(car));
        buttons.SagUp();
        buttons.SolDown();
        Seconds(2);
        Show("SolDown held 2 s", Wheels(car));
        buttons.SolUp();
        // A velocity of (10, 0, 0), magnitude 10, is set, and after one frame both speed labels
        // are printed.
        car.araba.velocity = new Vector3(10, 0, 0);
        Frames(1);
        Show("velocity (10,0,0)", $"speed {TextOf(car.speedo)}, wheel speed {TextOf(car.speedoWheel)}");
        // Collider 0 moves from (-1, 0, 1.5) to (-1, 0.2, 1.6). After one frame, mesh 0's position
        // is printed next to the collider's world position.
        car.Collider[0].transform.localPosition = new Vector3(-1, 0.2f, 1.6f);
        Frames(1);
        Show("wheel mesh 0", $"at {car.Mesh[0].position}, collider at {car.Collider[0].transform.position}");
        // Three CarChange presses each print which of the three Araba objects are shown, without a
        // frame in between.
        for (int i = 0; i < 3; i++)
        {
            buttons.CarChange();
            Show("CarChange", string.Join(" ", buttons.Araba.Select(Shown)));
        }
    }

    public static void WheelJob()
    {
        arabakontrol car = Drive("Direksiyon", "Manual");
        SteeringWheel steering = GameObject.Find("Arabalar").GetComponent<SteeringWheel>();
        Vector3 centre = steering.wheel.transform.position;
        Show("ButtonPrefer Direksiyon", $"wheel UI {Shown(car.direksiyon)}, buttons {Shown(car.butonlar)}");
        // The pointer is placed 100 px right of the wheel's centre before WheelDown, so the press
        // starts at its right edge.
        Input.mousePosition = centre + new Vector3(100, 0, 0);
        steering.WheelDown();
        // The pointer then moves below, left of and above the centre, a quarter turn each. Two
        // frames run at each position before the front steer angle is printed.
        foreach (Vector3 pointer in new[] { new Vector3(0, -100, 0), new Vector3(-100, 0, 0), new Vector3(0, 100, 0) })
        {
            Input.mousePosition = centre + pointer;
            Frames(2);
            Show($"pointer at {pointer} around the wheel", $"front steer {car.Collider[0].steerAngle:F1} of SteerAngle {car.SteerAngle} (maximumSteeringAngle {steering.maximumSteeringAngle}), \"wheel\" key {PlayerPrefs.HasKey("wheel")}");
        }
        // After release, 2 s (120 frames) pass before the front steer angle and the "wheel" key
        // are printed again.
        steering.WheelUp();
        Seconds(2);
        Show("released 2 s", $"front steer {car.Collider[0].steerAngle:F1}, \"wheel\" key {PlayerPrefs.HasKey("wheel")}");
    }

    public static void GearsJob()
    {
        arabakontrol car = Drive("Button", "Manual");
        ArabaButonlar buttons = CityButtons();
        List<string> shown = new List<string>();
        // Six gear-ups and seven gear-downs, one more down than up, each followed by a frame. All
        // 13 labels are printed on one line.
        for (int i = 0; i < 6; i++)
        {
            buttons.GearUp();
            Frames(1);
            shown.Add(TextOf(car.gearObject));
        }
        for (int i = 0; i < 7; i++)
        {
            buttons.GearDown();
            Frames(1);
            shown.Add(TextOf(car.gearObject));
        }
        Show("manual: GearUp x6, GearDown x7, label", string.Join(" ", shown));
        // The manual car is dropped and a new one is built with the Auto preference.
        EngineLoop.Reset();
        car = Drive("Button", "Auto");
        buttons = CityButtons();
        Show("auto", $"gear {buttons.gear}, D {Shown(buttons.autoD)}, R {Shown(buttons.autoR)}, manual buttons {Shown(buttons.gearup)}");
        // The rear wheels are held at 2000 rpm and then at 0 for six frames each. The gear and
        // engine rpm are printed for every frame.
        foreach (int rpm in new[] { 2000, 0 })
        {
            SetRearRpm(car, rpm);
            // The list is cleared so each printed line holds only that rpm's six frames.
            shown.Clear();
            for (int i = 0; i < 6; i++)
            {
                Frames(1);
                shown.Add($"{buttons.gear} ({car.EngineRpm:F0} rpm)");
            }
            Show($"rear rpm {rpm}, gear each frame", string.Join(", ", shown));
        }
        // D and then R are pressed, and each is printed straight away with no frame between.
        buttons.AutoDpress();
        Show("AutoDpress", $"gear {buttons.gear}, D {Shown(buttons.autoD)}, R {Shown(buttons.autoR)}");
        buttons.AutoRpress();
        Show("AutoRpress", $"gear {buttons.gear}, D {Shown(buttons.autoD)}, R {Shown(buttons.autoR)}");
        // GearClickUI is called twice, each time printing the Gear label through its child and the
        // reverse light's keyword.
        for (int i = 0; i < 2; i++)
        {
            car.GearClickUI();
            Show("GearClickUI", $"Gear label {TextOf(GameObject.Find("Gear"))}, reverse light {car.GeriMaterial.IsKeywordEnabled("_EMISSION")}");
        }
    }

    public static void LightsJob()
    {
        Sinyaller signals = Add<Sinyaller>("Sinyaller");
        signals.SagMaterial = new Material();
        signals.SolMaterial = new Material();
        signals.FarMaterial = new Material();
        signals.GeriMaterial = new Material();
        // "Far" with its child "FarText" is the label that the FarClick printout reads through
        // GameObject.Find("Far").
        Label("FarText", parent: Obj("Far"));
        // Only Araba1 is active, so the FarClick lines report Araba1's two lights.
        signals.araba0 = Obj("Araba0", false);
        signals.araba1 = Obj("Araba1");
        signals.araba2 = Obj("Araba2", false);
        signals.araba3 = Obj("Araba3", false);
        signals.bus = Obj("Bus", false);
        signals.rub = Obj("Rub", false);
        signals.Araba0SagFar = Add<Light>("Araba0SagFar");
        signals.Araba0SolFar = Add<Light>("Araba0SolFar");
        signals.Araba1SagFar = Add<Light>("Araba1SagFar");
        signals.Araba1SolFar = Add<Light>("Araba1SolFar");
        Frames(1);
        // The right signal is clicked on, then sampled 8 times every 0.25 s (15 frames), covering
        // 2 s.
        signals.SagClick();
        List<string> blink = new List<string>();
        for (int i = 0; i < 8; i++)
        {
            Seconds(0.25f);
            blink.Add(signals.SagMaterial.IsKeywordEnabled("_EMISSION") ? "on" : "off");
        }
        // A second click is followed by 0.5 s (30 frames) before the signal is read once more.
        signals.SagClick();
        Seconds(0.5f);
        Show("right signal every 0.25 s for 2 s", $"{string.Join(" ", blink)}; clicked again: {(signals.SagMaterial.IsKeywordEnabled("_EMISSION") ? "on" : "off")}");
        // FarClick is pressed three times, each printed at once with no frame between.
        for (int i = 0; i < 3; i++)
        {
            signals.FarClick();
            Show("FarClick (Araba1 active)", $"\"{TextOf(GameObject.Find("Far"))}\", lights on {signals.Araba1SagFar.enabled} {signals.Araba1SolFar.enabled}, intensity {signals.Araba1SagFar.intensity}, material {signals.FarMaterial.IsKeywordEnabled("_EMISSION")}");
        }
        // Materialchange gets a Renderer on the same object with a fresh Material, whose _EMISSION
        // keyword is read below.
        Materialchange brake = Add<Materialchange>("BrakeLights");
        brake.gameObject.AddComponent<Renderer>().material = new Material();
        foreach (bool held in new[] { true, false })
        {
            // Down Arrow is held for one frame, then released for one, and the brake material is
            // read after each.
            Input.SetKey(KeyCode.DownArrow, held);
            Frames(1);
            Show($"Down Arrow held {held}", $"brake material lit {brake.GetComponent<Renderer>().material.IsKeywordEnabled("_EMISSION")}");
        }
    }

    public static void CameraJob()
    {
        SmoothTakip follow = Add<SmoothTakip>("Main Camera");
        follow.gameObject.AddComponent<Camera>();
        GameObject first = Obj("Araba0");
        GameObject last = Obj("Araba1");
        // Only the last car is moved and turned, and both stay active. The label expects the
        // camera to follow that last active car.
        last.transform.position = new Vector3(50, 0, 20);
        last.transform.rotation = Quaternion.Euler(0, 90, 0);
        follow.Araba = new[] { first, last };
        // Five seconds (300 frames) pass before the camera's position and angles are printed.
        Seconds(5);
        Show("following the last active car at (50, 0, 20), yaw 90", $"camera at {follow.transform.position}, euler {follow.transform.eulerAngles}");
        foreach (bool control in new[] { false, true })
        {
            // Each pass adds another hidden ArabaButonlar named "Arabalar"; the first pass's one
            // is still present in the second.
            ArabaButonlar buttons = Add<ArabaButonlar>("Arabalar", false);
            if (control)
            {
                buttons.ThrottleDown();
            }
            // The button is pressed at (400, 300) for one frame, then the pointer moves 96 px
            // right on each of ten frames. It ends at x 1360, 960 px from the start.
            Input.mousePosition = new Vector3(400, 300, 0);
            Input.SetMouseButton(true);
            Frames(1);
            for (int i = 1; i <= 10; i++)
            {
                Input.mousePosition = new Vector3(400 + 96 * i, 300, 0);
                Frames(1);
            }
            // The button is released and ThrottleUp is called in both passes. Five seconds then
            // pass before the next drag starts.
            Input.SetMouseButton(false);
            Show(control ? "the same drag with \"gaz\" held" : "a drag of half the screen to the right", $"camera at {follow.transform.position}, euler {follow.transform.eulerAngles}");
            buttons.ThrottleUp();
            Seconds(5);
        }
    }

    /// <summary>Two bus start markers, a bus and a route of two stops, the last leading back to the first.</summary>
    public static BusDriverMarkers[] BusRoute()
    {
        PlayerInfo player = Player();
        Collider car = Vehicle("Car1");
        // Car1 is the only active vehicle; Car2 to Car4 are plain hidden objects. Both markers get
        // the same four.
        GameObject[] cars = { car.gameObject, Obj("Car2", false), Obj("Car3", false), Obj("Car4", false) };
        Collider bus = Vehicle("Bus", false);
        Rigidbody busBody = bus.GetComponent<Rigidbody>();
        GameObject spawn = Obj("SpawnPoint");
        // The spawn point is at (100, 20, -300), and BusJob prints where the bus is after
        // StartBusJob.
        spawn.transform.position = new Vector3(100, 20, -300);
        // The route starts hidden and is the parent of both stops, so hiding it hides them too.
        GameObject route = Obj("BusRoute", false);
        BusDriverJob job = Add<BusDriverJob>("BusDriverJob");
        job._PlayerInfo = player;
        job.FirstMarker = route;
        // max is 2, the number of stops built below.
        job.max = 2;
        job.bus = bus.gameObject;
        // Both race start markers start shown, and BusJob prints their state after each job.
        job.RaceStart1 = Obj("RaceStart1");
        job.RaceStart2 = Obj("RaceStart2");
        StartingMarker[] markers = new StartingMarker[2];
        for (int i = 0; i < 2; i++)
        {
            StartingMarker marker = markers[i] = Add<StartingMarker>("BusStarting" + (i + 1));
            // One hidden menu per marker is set on both StartingMarker and its
            // StartingMarkerOnTrigger, so the two components work on the same object.
            marker.gameObject.AddComponent<StartingMarkerOnTrigger>().JobSelectionUI = marker.JobSelectionUI = Obj("JobSelectionUI" + (i + 1), false);
            marker.startingMarker = marker.gameObject;
            marker.BusDriver_FirstMarker = route;
            marker.otobus = bus.gameObject;
            marker.SpawnPoint = spawn;
            marker.Car1 = cars[0];
            marker.Car2 = cars[1];
            marker.Car3 = cars[2];
            marker.Car4 = cars[3];
        }
        job._startingMarker1 = markers[0];
        job._startingMarker2 = markers[1];
        job.BusStarting1 = markers[0].gameObject;
        job.BusStarting2 = markers[1].gameObject;
        BusDriverMarkers[] stops = new BusDriverMarkers[2];
        for (int i = 0; i < 2; i++)
        {
            // Stop 1 starts active and stop 2 hidden (i == 0), both under the route. Each stop has
            // a hidden animation canvas whose Animator records lastTrigger.
            stops[i] = Add<BusDriverMarkers>("BusStop" + (i + 1), i == 0, route);
            stops[i]._BusDriverJob = job;
            stops[i].otobus = busBody;
            stops[i].AnimationCanvas = Obj("StopAnimation" + (i + 1), false);
            stops[i].animator = stops[i].AnimationCanvas.AddComponent<Animator>();
        }
        // nextOne links stop 1 to stop 2 and stop 2 back to stop 1, so the route is a loop.
        stops[0].nextOne = stops[1].gameObject;
        stops[1].nextOne = stops[0].gameObject;
        Frames(1);
        return stops;
    }

    public static void BusJob()
    {
        BusDriverMarkers[] stops = BusRoute();
        BusDriverJob job = stops[0]._BusDriverJob;
        PlayerInfo player = job._PlayerInfo;
        StartingMarker[] markers = { job._startingMarker1, job._startingMarker2 };
        // The car comes from the first marker; both markers share it, so the same Collider serves
        // both jobs.
        Collider car = markers[0].Car1.GetComponent<Collider>(), bus = job.bus.GetComponent<Collider>();
        Rigidbody busBody = stops[0].otobus;
        GameObject route = job.FirstMarker;
        foreach (int level in new[] { 1, 2 })
        {
            // Level 1 uses BusStarting1 and level 2 uses BusStarting2, since the index is level -
            // 1.
            StartingMarker marker = markers[level - 1];
            // The marker is entered and StartBusJob is called directly, both without a frame.
            Enter(marker.gameObject, car);
            Show($"entering BusStarting{level}", $"menu {Shown(marker.JobSelectionUI)}");
            marker.StartBusJob(level);
            Show($"StartBusJob({level})", $"car {Shown(car.gameObject)}, bus {Shown(bus.gameObject)} at {bus.transform.position}, first stop {Shown(stops[0].gameObject)}, isBusy {PlayerPrefs.GetInt("isBusy")}, menu {Shown(marker.JobSelectionUI)}");
            // Only in the first job: the second marker is entered while the player is busy, and
            // the bus enters stop 1 at speed 25 before the passes at speed 8.
            if (level == 1)
            {
                Enter(markers[1].gameObject, car);
                Show("a busy player enters BusStarting2", $"menu {Shown(markers[1].JobSelectionUI)}");
                busBody.velocity = new Vector3(25, 0, 0);
                Enter(stops[0].gameObject, bus);
                Show("stop 1 entered at speed 25", $"animation {stops[0].animator.lastTrigger ?? "none"}");
            }
            // xp and money are recorded before the stops, so the summary prints only what the
            // stops added.
            int xp = player.xp, money = player.money;
            foreach (BusDriverMarkers stop in stops)
            {
                // Speed 8 is set before each entry, and the bus speed is printed after it.
                busBody.velocity = new Vector3(8, 0, 0);
                Enter(stop.gameObject, bus);
                Show($"{stop.name} entered at speed 8", $"animation {stop.animator.lastTrigger ?? "none"}, bus speed {busBody.velocity.magnitude}");
                // The bus stays 2.9 s, then up to one more second, so each stop is printed on both
                // sides of three seconds. Stay ends early if the stop hides itself.
                Stay(stop.gameObject, bus, 2.9f);
                Show($"{stop.name} after 2.9 s", $"stop {Shown(stop.gameObject)}, next {Shown(stop.nextOne)}");
                Stay(stop.gameObject, bus, 1);
                Show($"{stop.name} after 3 s", $"stop {Shown(stop.gameObject)}, next {Shown(stop.nextOne)}");
            }
            Show($"job level {level} done", $"XP +{player.xp - xp}, money +{player.money - money}, bus {Shown(bus.gameObject)}, car {Shown(car.gameObject)} at {car.transform.position}, route {Shown(route)}, markers {Shown(markers[0].gameObject)} {Shown(markers[1].gameObject)} {Shown(job.RaceStart1)} {Shown(job.RaceStart2)}, isBusy {PlayerPrefs.GetInt("isBusy")}");
            // One frame runs between the two jobs.
            Frames(1);
        }
        // After both jobs, the first marker is entered again and the job is declined.
        Enter(markers[0].gameObject, car);
        markers[0].DenyBusJob();
        Show("DenyBusJob", $"menu {Shown(markers[0].JobSelectionUI)}, marker {Shown(markers[0].gameObject)}");
    }

    public static RubJobStartingMarker Garbage(int pickups)
    {
        PlayerInfo player = Player();
        RubJobStartingMarker start = Add<RubJobStartingMarker>("RubStarting");
        // The selection marker is the start object itself, and GarbageJob prints it among the
        // markers.
        start.RubSelectionMarker = start.gameObject;
        start.RubUI = Obj("RubUI", false);
        start.RubCounterUI = Obj("RubCounterUI", false);
        // The counter label is a child of the hidden counter UI, and every pickup below gets the
        // same label.
        start.RubAmmountText = Label("RubAmmountText", parent: start.RubCounterUI);
        start.Car1 = Vehicle("Car1").gameObject;
        start.Car2 = Obj("Car2", false);
        start.Car3 = Obj("Car3", false);
        start.Car4 = Obj("Car4", false);
        // The truck is a hidden vehicle, and each pickup gets its Rigidbody.
        start.Rub = Vehicle("Rub", false).gameObject;
        start.SpawnPoint = Obj("RubSpawnPoint");
        start.SpawnPoint.transform.position = new Vector3(-40, 10, 60);
        // This hidden holder gets one RubMarkers child per pickup; the count is the pickups
        // argument.
        start.RubMarkers = Obj("RubMarkers", false);
        for (int i = 0; i < pickups; i++)
        {
            RubMarkers pickup = Add<RubMarkers>("RubMarker" + (i + 1), parent: start.RubMarkers);
            pickup.rub = start.Rub.GetComponent<Rigidbody>();
            pickup.AnimationCanvas = Obj("RubAnimation" + (i + 1), false);
            pickup.animator = pickup.AnimationCanvas.AddComponent<Animator>();
            pickup.RubAmmountText = start.RubAmmountText;
        }
        // The finish starts hidden and holds references back to the start, the truck, the pickups
        // and the player.
        RubFinish finish = Add<RubFinish>("RubFinish", false);
        start.RubEndingMarker = finish.gameObject;
        finish.RubCounter = start.RubCounterUI;
        finish._rubJobStartingMarker = start;
        finish._PlayerInfo = player;
        finish.Rub = start.Rub;
        finish.RubMarkersFile = start.RubMarkers;
        finish.RubStart = start.gameObject;
        // Four other start markers start shown, and Markers() prints them before and after the
        // job.
        finish.BusStarting1 = Obj("BusStarting1");
        finish.BusStarting2 = Obj("BusStarting2");
        finish.RaceStart1 = Obj("RaceStart1");
        finish.RaceStart2 = Obj("RaceStart2");
        Frames(1);
        return start;
    }

    public static void GarbageJob()
    {
        RubJobStartingMarker start = Garbage(2);
        RubFinish finish = start.RubEndingMarker.GetComponent<RubFinish>();
        PlayerInfo player = finish._PlayerInfo;
        Collider car = start.Car1.GetComponent<Collider>(), truck = start.Rub.GetComponent<Collider>();
        // Markers() prints the two bus markers, the two race markers and the garbage start marker,
        // in that order.
        string Markers() => $"{Shown(finish.BusStarting1)} {Shown(finish.BusStarting2)} {Shown(finish.RaceStart1)} {Shown(finish.RaceStart2)} {Shown(start.gameObject)}";
        Enter(start.gameObject, car);
        Show("entering RubStarting", $"menu {Shown(start.RubUI)}");
        start.StartRubJob();
        Show("StartRubJob", $"count \"{TextOf(start.RubAmmountText)}\", pickups {Shown(start.RubMarkers)}, finish {Shown(finish.gameObject)}, start markers {Markers()}, car {Shown(start.Car1)}, truck {Shown(start.Rub)} at {start.Rub.transform.position}, isBusy {PlayerPrefs.GetInt("isBusy")}, menu {Shown(start.RubUI)}");
        // The pickups are visited in the order GetComponentsInChildren returns them from the
        // holder.
        foreach (RubMarkers pickup in start.RubMarkers.GetComponentsInChildren<RubMarkers>())
        {
            // Each pickup is entered, then stayed in for 2.9 s and up to one more second, with the
            // counter printed each time.
            Enter(pickup.gameObject, truck);
            Stay(pickup.gameObject, truck, 2.9f);
            Show($"{pickup.name} after 2.9 s", $"count \"{TextOf(start.RubAmmountText)}\"");
            Stay(pickup.gameObject, truck, 1);
            Show($"{pickup.name} after 3 s", $"count \"{TextOf(start.RubAmmountText)}\", animation {pickup.animator.lastTrigger}, pickup {Shown(pickup.gameObject)}");
        }
        // xp and money are recorded after the pickups, so the finish line prints only what the
        // finish added.
        int xp = player.xp, money = player.money;
        Enter(finish.gameObject, truck);
        Show("finish", $"money +{player.money - money}, XP +{player.xp - xp}, truck {Shown(start.Rub)}, car {Shown(start.Car1)}, counter {Shown(start.RubCounterUI)}, start markers {Markers()}, isBusy {PlayerPrefs.GetInt("isBusy")}");
        // The start is entered once more and declined, and the menu and marker are printed.
        Enter(start.gameObject, car);
        start.DenyRubJob();
        Show("DenyRubJob", $"menu {Shown(start.RubUI)}, marker {Shown(start.gameObject)}");
    }

    /// <summary>
    /// A race on "RaceStart" and its number in the city, after the player took the given car:
    /// two checkpoints a lap, then the finish.
    /// </summary>
    public static RaceFinish Race(int takenCar, int number)
    {
        PlayerInfo saved = Player();
        saved.currentcar = takenCar;
        saved.SavePlayer();
        // The saved player is written with currentcar and then hidden, leaving the city's
        // PlayerInfo to read the file.
        saved.gameObject.SetActive(false);
        CarChose city = City();
        // The taken car is picked by index 0 to 3 in Araba0 to Araba3 order.
        GameObject player = new[] { city.araba0, city.araba1, city.araba2, city.araba3 }[takenCar];
        Collider opponent = Vehicle("RaceCar1", false);
        ArabaButonlar buttons = GearButtons();
        // The hidden RaceDestroys holds checkpoint set 1, both race checkpoints and the finish.
        GameObject destroys = Obj("RaceDestroys", false);
        // Set 1 sits under RaceDestroys and sets 2 and 3 are hidden at the root. Only set 1 gets
        // checkpointammount 2, the number of race checkpoints built below.
        CheckpointMain[] sets = { Add<CheckpointMain>("Checkpoint1", parent: destroys), Add<CheckpointMain>("Checkpoint2", false), Add<CheckpointMain>("Checkpoint3", false) };
        sets[0].checkpointammount = 2;
        RaceStart start = Add<RaceStart>("RaceStart" + number);
        start.racenumber = number;
        start.RaceCar = opponent.gameObject;
        // raceplayer lists araba1 before araba0, and the countdown gets the same array.
        start.raceplayer = new[] { city.araba1, city.araba0 };
        start.RaceUI = Obj("RaceUI", false);
        start.racespawn = Obj("racespawn");
        // The race spawn is at (300, 5, 120), and RaceJob prints the car's position after
        // accepting.
        start.racespawn.transform.position = new Vector3(300, 5, 120);
        start.AcceptionMarker = start.gameObject;
        start.Sayac = Label("Sayac", false);
        start._arababutonlar = buttons;
        start.WarningText = Label("WarningText", false);
        start.warningTextAnimator = start.WarningText.AddComponent<Animator>();
        start.RaceDestroys = destroys;
        // LapTimer and RaceUpdate start hidden. Countdown watches RaceUpdate's object to know when
        // the countdown is over.
        LapTimer timer = Add<LapTimer>("LapTimer", false);
        RaceUpdate countdown = Add<RaceUpdate>("RaceUpdate", false);
        start.raceupdate = countdown.gameObject;
        countdown.RaceCar = opponent.gameObject;
        countdown.raceplayer = start.raceplayer;
        countdown.laptimer = timer.gameObject;
        countdown.Sayac = start.Sayac;
        timer.Salise = Label("Salise");
        timer.Saniye = Label("Saniye");
        timer.Dakika = Label("Dakika");
        timer.Lap = Label("Lap");
        timer.TotalLap = Label("TotalLap");
        timer.Checkpoint1 = sets[0].gameObject;
        timer.Checkpoint2 = sets[1].gameObject;
        timer.Checkpoint3 = sets[2].gameObject;
        timer._checkpoint1 = sets[0];
        timer._checkpoint2 = sets[1];
        timer._checkpoint3 = sets[2];
        timer.RaceCar1 = opponent.gameObject;
        timer.RaceCar2 = Obj("RaceCar2", false);
        timer.RaceCar3 = Obj("RaceCar3", false);
        RaceFinish finish = Add<RaceFinish>("RaceFinish", false, destroys);
        finish.RaceStartScript = start.gameObject;
        finish._PlayerInfo = city._PlayerInfo;
        finish.checkpointscript = sets[0].gameObject;
        finish.RaceCar = player;
        finish.racer = opponent.gameObject;
        finish.WinUI = Obj("WinUI", false);
        finish.LoseUI = Obj("LoseUI", false);
        finish.WinText = Label("WinText");
        finish.AcceptionMarker = start.gameObject;
        finish.LapTimer = timer.gameObject;
        finish.racenumber = number;
        finish.RaceDestroys = destroys;
        finish._LapTimer = timer;
        // The first race checkpoint is active and the second hidden, both under RaceDestroys.
        // FirstMarker points at the first.
        Checkpoint[] checkpoints = { Add<Checkpoint>("RaceCheckpoint1", parent: destroys), Add<Checkpoint>("RaceCheckpoint2", false, destroys) };
        start.FirstMarker = checkpoints[0].gameObject;
        for (int i = 0; i < 2; i++)
        {
            checkpoints[i].araba = player;
            checkpoints[i].arabaai = opponent.gameObject;
            checkpoints[i].finish = finish.gameObject;
            checkpoints[i].Checkpoint1 = sets[0].gameObject;
            checkpoints[i].Checkpoint2 = sets[1].gameObject;
            // The chain runs checkpoint 1, checkpoint 2, finish. RaceJob walks it until the
            // finish, which has no Checkpoint.
            checkpoints[i].NextMarker = i == 0 ? checkpoints[1].gameObject : finish.gameObject;
        }
        Frames(1);
        return finish;
    }

    /// <summary>
    /// The time is printed as minutes:seconds.split, followed by lap/total.
    /// </summary>
    public static string Timer(LapTimer t) => $"{TextOf(t.Dakika)}:{TextOf(t.Saniye)}.{TextOf(t.Salise)} lap {TextOf(t.Lap)}/{TextOf(t.TotalLap)}";

    /// <summary>Accepts the race and runs the countdown, returning the labels it showed.</summary>
    public static string Countdown(RaceStart start)
    {
        start.RaceAccept();
        List<string> shown = new List<string>();
        // The loop ends only once RaceUpdate's object is hidden, running one frame per pass.
        while (start.raceupdate.activeSelf)
        {
            Frames(1);
            // "hidden" is recorded whenever Sayac is not shown.
            string label = start.Sayac.activeSelf ? TextOf(start.Sayac) : "hidden";
            // Consecutive repeats are dropped, so each label appears once for each stretch of
            // frames it held; "3, 3, 2" would be recorded as "3, 2".
            if (shown.LastOrDefault() != label)
            {
                shown.Add(label);
            }
        }
        return string.Join(", ", shown);
    }

    public static void RaceJob()
    {
        // Race 1 is first entered with car 1 taken, and only the warning, RaceUI and isBusy are
        // printed; the race is not accepted.
        RaceFinish finish = Race(1, 1);
        RaceStart start = finish.RaceStartScript.GetComponent<RaceStart>();
        Enter(start.gameObject, finish.RaceCar.GetComponent<Collider>());
        Show("car 1 taken, entering race 1", $"\"{TextOf(start.WarningText)}\", RaceUI {Shown(start.RaceUI)}, isBusy {PlayerPrefs.GetInt("isBusy")}");
        // Each tuple gives the race number, the taken car and whether the player reaches the
        // finish. The last repeats race 1 with the opponent crossing first.
        foreach (var (number, taken, win) in new[] { (1, 0, true), (2, 1, true), (3, 1, true), (1, 0, false) })
        {
            EngineLoop.Reset();
            finish = Race(taken, number);
            start = finish.RaceStartScript.GetComponent<RaceStart>();
            PlayerInfo player = finish._PlayerInfo;
            Collider car = finish.RaceCar.GetComponent<Collider>();
            CheckpointMain set = finish.checkpointscript.GetComponent<CheckpointMain>();
            Enter(start.gameObject, car);
            Show($"car {taken} taken, entering race {number}", $"CurrentCar {PlayerPrefs.GetString("CurrentCar")}, RaceUI {Shown(start.RaceUI)}, isBusy {PlayerPrefs.GetInt("isBusy")}");
            string countdown = Countdown(start);
            Show("RaceAccept", $"race objects {Shown(start.RaceDestroys)}, opponent {Shown(start.RaceCar)}, car at {finish.RaceCar.transform.position}, gear {start._arababutonlar.gear}, countdown {countdown}");
            // Two seconds (120 frames) pass before the lap timer is printed.
            Seconds(2);
            Show("lap timer", Timer(finish._LapTimer));
            // Starting at FirstMarker, each checkpoint is entered, 3 s (180 frames) pass, and the
            // walk moves to NextMarker. When NextMarker is the finish, GetComponent returns null
            // and the loop ends.
            for (Checkpoint checkpoint = start.FirstMarker.GetComponent<Checkpoint>(); checkpoint != null; checkpoint = checkpoint.NextMarker.GetComponent<Checkpoint>())
            {
                Enter(checkpoint.gameObject, car);
                Seconds(3);
                Show($"{checkpoint.name} crossed", $"count {set.checkpoint()}, lap {set.lap}, next {Shown(checkpoint.NextMarker)} ({checkpoint.NextMarker.name}), timer {Timer(finish._LapTimer)}");
            }
            // xp and money are recorded just before the finish, so the line prints only its
            // reward.
            int xp = player.xp, money = player.money;
            // The player's car crosses the finish when win is true, otherwise the opponent's
            // collider does.
            Enter(finish.gameObject, win ? car : finish.racer.GetComponent<Collider>());
            // dakika and saniye are read from the LapTimer type itself, while the milliseconds
            // come from this timer.
            Show(win ? "the player crosses the finish" : "the opponent crosses the finish first", $"WinUI {Shown(finish.WinUI)}, LoseUI {Shown(finish.LoseUI)}, XP +{player.xp - xp}, money +{player.money - money}, time \"{TextOf(finish.WinText)}\", timer {LapTimer.dakika}:{LapTimer.saniye} {finish._LapTimer.ReturnMilisecond()} ms, count {set.checkpoint()}, isBusy {PlayerPrefs.GetInt("isBusy")}");
        }
    }

    public static void RespawnJob()
    {
        RespawnSystem respawn = Add<RespawnSystem>("RespawnSystem");
        // number is 4, while three cubes named "RESPAWNCUBE (1)" to "(3)" are placed at x 100, 200
        // and 300.
        respawn.number = 4;
        for (int i = 1; i < 4; i++)
        {
            Obj($"RESPAWNCUBE ({i})").transform.position = new Vector3(100 * i, 0, 0);
        }
        Collider car = Vehicle("Car1");
        respawn.Car1 = car.gameObject;
        respawn.Car2 = Obj("Car2", false);
        respawn.Car3 = Obj("Car3", false);
        respawn.Car4 = Obj("Car4", false);
        respawn.Bus = Obj("Bus", false);
        respawn.Rub = Obj("Rub", false);
        respawn.RespawnCounter = Tmp("RespawnCounter");
        // The counter starts hidden and the button shown.
        respawn.RespawnCounter.SetActive(false);
        respawn.RespawnButton = Obj("RespawnButton");
        Frames(1);
        // After one frame, the number of cubes in CubesList and the first cube's state are
        // printed.
        Show("cubes found", $"{respawn.CubesList.Count}, cube 1 {Shown(respawn.CubesList[0].gameObject)}");
        // The car is at (190, 3, 20) with velocity (4, 0, 1) and rolled 90 degrees onto its side.
        // Respawn is then called directly with no frame.
        car.transform.position = new Vector3(190, 3, 20);
        car.GetComponent<Rigidbody>().velocity = new Vector3(4, 0, 1);
        car.transform.rotation = Quaternion.Euler(0, 30, 90);
        respawn.Respawn();
        Show("Respawn from (190, 3, 20) on its side", $"car at {car.transform.position}, velocity {car.GetComponent<Rigidbody>().velocity}, euler {car.transform.eulerAngles}, button {Shown(respawn.RespawnButton)}, counter {TmpOf(respawn.RespawnCounter)}");
        // The waits add up: 1, 11, 28.9 and 29.1 s after Respawn, that is 60, 600, 1074 and 12
        // frames.
        foreach (float seconds in new[] { 1, 10, 17.9f, 0.2f })
        {
            Seconds(seconds);
            Show("later", $"counter {Shown(respawn.RespawnCounter)} {TmpOf(respawn.RespawnCounter)}, button {Shown(respawn.RespawnButton)}");
        }
        // The water gets the same RespawnSystem. The car is placed at (120, -4, 0) and entered,
        // with no frame.
        WaterRespawn water = Add<WaterRespawn>("Water");
        water._RespawnSystem = respawn;
        car.transform.position = new Vector3(120, -4, 0);
        Enter(water.gameObject, car);
        Show("into the water at (120, -4, 0)", $"car at {car.transform.position}, button {Shown(respawn.RespawnButton)}");
    }

    public static void DayNightJob()
    {
        foreach (int advanced in new[] { 0, 1 })
        {
            EngineLoop.Reset();
            PlayerPrefs.SetInt("AdvencedLightings", advanced);
            CreateLights lights = Add<CreateLights>("CreateLights");
            lights.MountainNumber = 3;
            lights.CityNumber = 3;
            lights.CityNumber2 = 3;
            lights.MapLightNumber = 2;
            // Prefab makes a tagged Light. The prefab object carries the tag itself, which is why
            // the counts subtract 1.
            GameObject Prefab(string tag)
            {
                Light light = Add<Light>(tag + "Prefab");
                light.gameObject.tag = tag;
                return light.gameObject;
            }
            // One standard prefab fills four fields and one advanced prefab fills three.
            lights.mainLight = lights.cityLightMain = lights.propsLightMain = lights.mapLightMain = Prefab("StandardLight");
            lights.mainLight_ADVENCED = lights.cityLightMain_ADVENCED = lights.mapLightMain_ADVENCED = Prefab("AdvancedLight");
            // There are 8 + 9 + 8 = 25 marker names, some of them repeated, each made below as a
            // plain object.
            List<string> names = new List<string> { "Light", "Light", "lamp_mesh", "lamp_mesh", "lamp_mesh (1)", "lamp_mesh (2)", "Light (0)", "Light (1)" };
            names.AddRange(Enumerable.Range(1, 9).Select(i => $"lamp_mesh ({i})"));
            names.AddRange(Enumerable.Range(1, 8).Select(i => $"Props_Buoy_0{i}"));
            names.ForEach(name => Obj(name));
            Frames(1);
            Show($"AdvencedLightings {advanced}: {names.Count} markers", $"{GameObject.FindGameObjectsWithTag("StandardLight").Length - 1} standard lights, {GameObject.FindGameObjectsWithTag("AdvancedLight").Length - 1} advanced");
        }
        // The clock is built after the second pass. That pass began with a reset, so the
        // CreateLights it finds is the AdvencedLightings 1 one.
        TimeSystem clock = Add<TimeSystem>("TimeSystem");
        clock._CreateLights = GameObject.Find("CreateLights").GetComponent<CreateLights>();
        clock.Saat = Tmp("Saat");
        clock.Dakika = Tmp("Dakika");
        clock.sun = Add<Light>("Sun").gameObject;
        clock.moon = Add<Light>("Moon").gameObject;
        // The sun starts at (0, -r, 0) and the moon at (0, r, 0), with r read from the clock.
        clock.sun.transform.position = new Vector3(0, -clock.r, 0);
        clock.moon.transform.position = new Vector3(0, clock.r, 0);
        // The materials are named so the skybox printout shows which of them is set.
        clock.sunMaterial = new Material { name = "sun sky" };
        clock.moonMaterial = new Material { name = "moon sky" };
        // The host creates no object named cityLight_a, so this lookup needs one to exist after
        // the CreateLights frames; otherwise it throws.
        Light lamp = GameObject.Find("cityLight_a").GetComponent<Light>();
        Frames(1);
        // elapsed carries over between targets, so each target only runs the 0.1 s frames still
        // needed to reach it. The float sum can drift slightly from exact tenths.
        float elapsed = 0;
        foreach (float at in new[] { 97.6f, 135.5f, 270.5f, 285.5f, 442.5f })
        {
            for (; elapsed < at; elapsed += 0.1f)
            {
                EngineLoop.Frame(0.1f);
            }
            // A null skybox or sun prints "none".
            Show($"after {at} s", $"clock {TmpOf(clock.Saat)}:{TmpOf(clock.Dakika)}, sun at {clock.sun.transform.position}, lamp intensity {lamp.intensity}, fog {RenderSettings.fog}, sky {RenderSettings.skybox?.name ?? "none"}, sun light {RenderSettings.sun?.name ?? "none"}");
        }
    }

    public static void MapJob()
    {
        MapButton map = Add<MapButton>("MapButton");
        map.CarControlUI = Obj("CarControlUI");
        map.BigMap = Obj("BigMap", false);
        map.radarButton = Obj("RadarButton");
        // radarClick and resume are each printed straight away, with no frame between.
        map.radarClick();
        Show("radarClick", $"timeScale {Time.timeScale}, big map {Shown(map.BigMap)}, radar button {Shown(map.radarButton)}");
        map.resume();
        Show("resume", $"timeScale {Time.timeScale}, big map {Shown(map.BigMap)}, radar button {Shown(map.radarButton)}");
    }

    public static void FpsJob()
    {
        SimpleFPS fps = Add<SimpleFPS>("FPS");
        fps.fpstext = Label("FpsText");
        // Fifteen frames and then one more run, each followed by the FPS label.
        foreach (int frames in new[] { 15, 1 })
        {
            Frames(frames);
            Show($"{frames} more frames of 1/60 s", TextOf(fps.fpstext));
        }
    }

    public static void FerrisWheelJob()
    {
        Dönmedolap wheel = Add<Dönmedolap>("FerrisWheel");
        for (int i = 0; i < 12; i++)
        {
            GameObject chair = Obj("Chair" + i);
            chair.tag = "Chair";
            // Chair i is placed at (0, 10i, -2) and its pivot at (0, 10i + 2, 0), twelve of each
            // with their tags.
            chair.transform.position = new Vector3(0, 10 * i, -2);
            GameObject pivot = Obj("ChairPivot" + i);
            pivot.tag = "ChairPivot";
            pivot.transform.position = new Vector3(0, 10 * i + 2, 0);
        }
        Seconds(2);
        // chairs[0] is whichever chair FindGameObjectsWithTag returns first, and the angles follow
        // that same order.
        GameObject[] chairs = GameObject.FindGameObjectsWithTag("Chair");
        Show("after 2 s", $"wheel euler {wheel.transform.eulerAngles}, chair 0 at {chairs[0].transform.position}, the chairs' x angles {string.Join(" ", chairs.Select(c => c.transform.eulerAngles.x.ToString("F0")))}");
    }

    public static void PathJob()
    {
        Path path = Add<Path>("Path");
        foreach (Vector3 node in new[] { new Vector3(0, 0, 0), new Vector3(10, 0, 0), new Vector3(10, 0, 10) })
        {
            // Three nodes become children of the Path at (0, 0, 0), (10, 0, 0) and (10, 0, 10).
            Obj("Node", parent: path.gameObject).transform.position = node;
        }
        // OnDrawGizmos is sent directly, and the lines and spheres Gizmos holds afterwards are
        // printed.
        path.gameObject.SendMessage("OnDrawGizmos");
        Show("lines", string.Join(" ", Gizmos.lines.Select(l => $"{l.from}->{l.to}")));
        Show("spheres", string.Join(" ", Gizmos.spheres.Select(s => $"{s.center} r {s.radius}")));
    }

    public static void MoverJob()
    {
        Player mover = Add<Player>("Player");
        // Vertical is held at 1 for 1 s (60 frames), then Horizontal at 1 for another second, with
        // the yaw printed to one decimal.
        Input.SetAxis("Vertical", 1);
        Seconds(1);
        Show("Vertical 1 for 1 s", $"at {mover.transform.position}");
        Input.SetAxis("Vertical", 0);
        Input.SetAxis("Horizontal", 1);
        Seconds(1);
        Show("Horizontal 1 for 1 s", $"yaw {mover.transform.eulerAngles.y:F1}");
    }
}
