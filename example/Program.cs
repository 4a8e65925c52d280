// The host: the part of the game that Unity's scenes and player do. It builds each scene of the
// build's list with the objects and inspector references the scripts use, starts at scene 0, runs
// frames and reads a player's presses and trigger contacts as typed commands, one a line.
using System;
using System.Globalization;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Runs one command per input line until input ends or a script calls Application.Quit, which
    /// sets Engine.quit.
    /// </summary>
    public static void Main()
    {
        Start();
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            Command(line);
        }
    }

    public static void Start()
    {
        // List order gives the build indexes: Splash is 0, which Engine.Start loads first, and
        // GamePlay is 4. Each method builds its scene's objects when that scene loads.
        Engine.scenes = new() { ("Splash", Splash), ("MainMenu", MainMenu), ("CharacterSelection", CharacterSelection), ("LevelSelection", LevelSelection), ("GamePlay", GamePlay) };
        Engine.Start();
    }

    /// <summary>wait SECONDS, click OBJECT METHOD [ARG], slide OBJECT VALUE, enter OBJECT, exit OBJECT, show.</summary>
    public static void Command(string line)
    {
        // An empty line leaves the array empty, so no case matches and the line is reported as
        // unknown.
        var a = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Find sees only active objects, so with ten activities built, only the active one's Ring1
        // or Parking is found.
        var go = a.Length > 1 ? GameObject.Find(a[1]) : null;
        // In GamePlay both cars start inactive, so this stays null until a script activates one;
        // with no player, enter and exit fail.
        var player = Engine.objects.FirstOrDefault(o => o.activeInHierarchy && o.CompareTag("Player"));
        switch (a.FirstOrDefault())
        {
            // Counts frames, not game time: wait 24.5 is Math.Round(24.5 / 0.02) = 1225 frames.
            // Each frame adds 0.02 times timeScale of game time, so under timeScale 0 the frames
            // run but timers and delayed calls hold.
            case "wait" when a.Length == 2 && Number(a[1]) is float seconds:
                for (int i = 0; i < Math.Round(seconds / Engine.step) && !Engine.quit; i++)
                {
                    Engine.Frame();
                }
                return;
            case "show" when a.Length == 1:
                Show();
                return;
            // The Slider setter clamps to 0..1, so slide 2 gives 1.
            case "slide" when a.Length == 3 && go?.GetComponent<Slider>() != null && Number(a[2]) is float value:
                go.GetComponent<Slider>().value = value;
                return;
            // Passes the player's Collider, as a physics contact does.
            case "enter" or "exit" when a.Length == 2 && go != null && player != null:
                go.SendMessage(a[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit", player.GetComponent<Collider>());
                return;
            case "click" when a.Length is 3 or 4 && go != null:
                // A button that isn't interactable takes the click without calling anything.
                if (go.GetComponent<Button>()?.interactable == false)
                {
                    Console.WriteLine(a[1] + " can't be pressed");
                    return;
                }
                // A button calls a script on its own object or on the nearest one above it.
                object arg = a.Length == 3 ? null : (object)Number(a[3]) ?? Engine.objects.OrderBy(o => !o.activeInHierarchy).FirstOrDefault(o => o.name == a[3]);
                // A fourth word is read as a number, else as an object's name with active objects
                // first, so an inactive ring can still be passed; if it names nothing, arg is null
                // and the loop never runs. The walk climbs from the clicked object through its
                // parents and stops at the first object where any script took the message.
                for (var t = go.transform; t != null && (a.Length == 3 || arg != null); t = t.parent)
                {
                    if (t.gameObject.SendMessage(a[2], arg)) return;
                }
                break;
        }
        Console.WriteLine("no such command, object or method: " + line);
    }

    /// <summary>
    /// Invariant culture, so a dot is the decimal point on any locale; null means not a number,
    /// which the case guards reject.
    /// </summary>
    static float? Number(string text) => float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out float n) ? n : null;

    /// <summary>
    /// Prints scene, time scale, skybox and prefs sorted by key, then for each active object in
    /// creation order only what applies: texts, slider value, a disabled button, a hidden image or
    /// group, a playing clip.
    /// </summary>
    static void Show()
    {
        Console.WriteLine($"scene {Engine.sceneName}, timeScale {Time.timeScale}, skybox {RenderSettings.skybox}");
        Console.WriteLine("prefs " + string.Join(", ", PlayerPrefs.values.Select(p => p.Key + "=" + p.Value)));
        foreach (var o in Engine.objects.Where(o => o.activeInHierarchy))
        {
            var sound = o.GetComponent<AudioSource>();
            var seen = new[]
            {
                o.name, o.GetComponent<Text>()?.text, o.GetComponent<TextMeshProUGUI>()?.text, o.GetComponent<Slider>()?.value.ToString("0.00"),
                o.GetComponent<Button>()?.interactable == false ? "can't be pressed" : null,
                o.GetComponent<Image>()?.enabled == false || o.GetComponent<CanvasGroup>()?.alpha == 0 ? "hidden" : null,
                sound?.isPlaying == true ? "plays " + sound.clip : null,
            };
            Console.WriteLine("  " + string.Join(" ", seen.Where(s => s != null)));
        }
    }

    /// <summary>
    /// The constructor already registers the object with Engine.objects, so build order is the
    /// order Find, Show and each frame see.
    /// </summary>
    static GameObject New(string name, GameObject parent = null, bool active = true)
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent?.transform);
        go.SetActive(active);
        return go;
    }

    static T New<T>(string name, GameObject parent = null, bool active = true) where T : Component, new() => New(name, parent, active).AddComponent<T>();

    static void Splash()
    {
        // The SoundManager's three named clips are what show prints when one plays.
        New<splash>("Splash");
        var sound = New<SoundManager>("SoundManager");
        sound.gameObject.AddComponent<AudioSource>();
        sound.MainMenu = new AudioClip { name = "MainMenuMusic" };
        sound.CharacterSelection = new AudioClip { name = "CharacterSelectionMusic" };
        sound.GamePlay = new AudioClip { name = "GamePlayMusic" };
    }

    static void MainMenu()
    {
        var menu = New<LoadScenePlay>("MainMenu");
        menu.loading = New("Loading", null, false);
        menu.LoadingSlider = New<Slider>("LoadingSlider", menu.loading);
        menu.exitpanel = New("ExitPanel", null, false);
        menu.Cash = New<TextMeshProUGUI>("Cash");
    }

    static void CharacterSelection()
    {
        var go = New("CharacterSelection");
        go.AddComponent<sceneLoadChar>();
        go.AddComponent<sceneLoadPlay>();
        go.AddComponent<UiConntlor>();
    }

    static void LevelSelection()
    {
        var select = New<LevelSelection>("LevelSelection");
        var levels = New("Levels", select.gameObject);
        select.levels = levels.transform;
        // Level0 to Level9, zero-based like ActivityPref, each starting locked: not interactable,
        // with a Lock child.
        for (int i = 0; i < 10; i++)
        {
            var button = New<Button>("Level" + i, levels);
            button.interactable = false;
            New<Image>("Lock", button.gameObject);
        }
        select.loading = New("Loading", null, false);
        select.sliderBar = New<Slider>("LoadingSlider", select.loading);
    }

    static void GamePlay()
    {
        var gm = New<GameManager>("GameManager");
        var canvas = New("Canvas");
        canvas.AddComponent<PanelControl>();
        // The panels start inactive, so Find sees them only after a script shows them.
        gm.PausePanel = New("PausePanel", canvas, false);
        gm.WinPanel = New("WinPanel", canvas, false);
        gm.LosePanel = New("LosePanel", canvas, false);
        gm.SkipPanel = New("SkipPanel", canvas, false);
        gm.control = New("Controls", canvas);
        gm.Slider_bar = New<Slider>("WheelSlider", gm.control);
        // One object under both names.
        gm.CarControl = gm.rccController = New("CarControl", canvas);
        gm.CarControl.AddComponent<RCC_MobileButtons>();
        gm.LoadingPanel = New("Loading", canvas, false);
        gm.SliderLoading = New<Slider>("LoadingSlider", gm.LoadingPanel);
        gm.DoubleXBtn = New("DoubleX", gm.WinPanel);
        gm.stars = Enumerable.Range(1, 6).Select(i => New("WinStar" + i, gm.WinPanel, false)).ToArray();
        gm.GameTimer = New<MyTimer>("Timer", canvas);
        gm.GameTimer.timerText = gm.GameTimer.gameObject.AddComponent<Text>();
        gm.GameTimer.star = new[] { New("Star1", canvas), New("Star2", canvas) };
        gm.PlayerCamera = New("Camera");
        gm.PlayerCamera.AddComponent<RCC_Camera>();
        gm.cars = new[] { Car("Car1"), Car("Car2") };
        gm.partical = New("Particle", null, false);
        gm.SkyBoxes = Enumerable.Range(1, 10).Select(i => new Material { name = "Sky" + i }).ToArray();

        var rings = New<RingParticleManager>("RingParticleManager");
        var activities = New<ActitivityManager>("ActitivityManager");
        rings.ActivitiesRing = new GameObject[10];
        activities.Activities = new GameObject[10];
        activities.StartPoints = new GameObject[10];
        // Activity(i+1) holds level i and starts inactive. Its start point is at x = 100i; Ring r
        // is at (100i + 10r, 0, 30r), with only Ring1 active, so level 2's Ring3 is at (230, 0,
        // 90).
        for (int i = 0; i < 10; i++)
        {
            var activity = activities.Activities[i] = New("Activity" + (i + 1), null, false);
            activities.StartPoints[i] = New("Start", activity);
            activities.StartPoints[i].transform.position = new Vector3(100 * i, 0, 0);
            rings.ActivitiesRing[i] = New("Rings", activity);
            for (int r = 1; r <= 3; r++)
            {
                New<particleOff>("Ring" + r, rings.ActivitiesRing[i], r == 1).transform.position = new Vector3(100 * i + 10 * r, 0, 30 * r);
            }
            var zone = New<LevelComplete>("Parking", activity);
            zone.Parking_slider = New<Slider>("ParkingSlider", zone.gameObject, false);
            zone.Parking_slider.gameObject.AddComponent<CanvasGroup>();
            New<GameOver>("GameOver", activity);
        }
    }

    static GameObject Car(string name)
    {
        // The Player tag is how Command finds the active car for enter and exit.
        var car = New(name, null, false);
        car.tag = "Player";
        car.AddComponent<Rigidbody>();
        car.AddComponent<Collider>();
        New<ArrowController>("Arrow", car);
        return car;
    }
}
