// The host's part, as Unity's player does it for these scripts: builds the scenes "main_menu" and
// "GamePlay" in code, with the objects and Inspector values that the scripts expect, runs frames,
// and reads typed commands that stand for a player's taps. Clips, sprites and the spoil prefab are
// blank placeholders.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        Boot();
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null && line.Trim() != "quit") Do(line);
        // PlayerPrefs lives in memory until this point; only this write keeps progress for the
        // next run's Boot.
        PlayerPrefs.Save();
    }

    /// <summary>Starts as the installed game does: saved progress read back, main_menu loaded.</summary>
    public static void Boot()
    {
        // Invariant culture makes float.Parse read "0.1" with a dot and makes printed numbers use
        // dots, whatever the machine's locale is.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        // Reset comes first because Engine's lists are static; Boot is also called by each test,
        // and objects and coroutines left from an earlier run would stay in the scene otherwise.
        Engine.Reset();
        PlayerPrefs.Load();
        // The builders must be registered before the load: LoadScene only records the name, and
        // Engine.Do loads it when the command ends by calling the builder found under that name.
        Engine.scenes["main_menu"] = MainMenu;
        Engine.scenes["GamePlay"] = GamePlay;
        Engine.Do(() => SceneManager.LoadScene("main_menu"));
    }

    /// <summary>wait SECONDS, press OBJECT METHOD [ARG], key KEY, enter OBJECT, exit OBJECT,
    /// set OBJECT FIELD VALUE, show OBJECT.</summary>
    public static void Do(string line)
    {
        // Blank lines split to nothing and are ignored.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        // Inside Engine.Do, an exception such as an unknown object or a bad number is printed as
        // an error line and the loop goes on, and a scene that the command asks for is loaded when
        // it ends.
        Engine.Do(() =>
        {
            switch (words[0])
            {
                // wait and key name no object, so they are handled before Named, which would throw
                // on them; "wait 0.1" runs 5 frames of 0.02 s.
                case "wait": Engine.Run(float.Parse(words[1])); return;
                case "key": Engine.PressKey(Enum.Parse<KeyCode>(words[1])); return;
            }
            var target = Named(words, out var rest);
            switch (words[0])
            {
                case "press":
                    var (component, method) = Member(target, rest[0], (t, name) => t.GetMethod(name));
                    var types = method.GetParameters().Select(p => p.ParameterType).ToArray();
                    // Each word after the method name is converted to the type of the parameter at
                    // its position, so "press Menu PlayLevel 4" passes the int 4 and "set Enemy1
                    // damageDelay true" gives a bool.
                    method.Invoke(component, rest.Skip(1).Select((arg, i) => Convert.ChangeType(arg, types[i])).ToArray());
                    break;
                case "set":
                    var (owner, field) = Member(target, rest[0], (t, name) => t.GetField(name));
                    field.SetValue(owner, Convert.ChangeType(rest[1], field.FieldType));
                    break;
                case "enter":
                case "exit":
                    // The Player exists only in GamePlay; in main_menu First throws and the
                    // command ends as a printed error.
                    var player = Engine.objects.First(o => o.name == "Player").GetComponent<Collider>();
                    // SendMessage reaches every component of the target that has the trigger
                    // method, with the player's Collider as its argument.
                    target.SendMessage(words[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit", player);
                    break;
                case "show": Show(target); break;
                default: throw new ArgumentException("unknown command " + words[0]);
            }
        });
    }

    /// <summary>The object named by the words after the command (a name may hold spaces), and the
    /// words after it.</summary>
    static GameObject Named(string[] words, out string[] rest)
    {
        // The longest run of words that names an object wins: for "press Enemy1 applyDamage 60"
        // the runs of three and two words match nothing, and "Enemy1" leaves rest as applyDamage,
        // 60; for "show Main Camera" the two-word run matches and rest is empty.
        for (int length = words.Length - 1; length > 0; length--)
        {
            var name = string.Join(" ", words.Skip(1).Take(length));
            var found = Engine.objects.FirstOrDefault(o => o.name == name);
            // rest is assigned on every pass because an out parameter must be set before the
            // method returns.
            rest = words.Skip(1 + length).ToArray();
            if (found != null) return found;
        }
        // A command with no word after it skips the loop and ends here.
        throw new ArgumentException("no object " + string.Join(" ", words.Skip(1)));
    }

    static (Component, T) Member<T>(GameObject target, string name, Func<Type, string, T> find) where T : MemberInfo
    {
        // Components are searched in the order they were added, so the first one declaring a
        // public member of that name is used.
        foreach (var component in target.GetComponents<Component>())
            if (find(component.GetType(), name) is T member) return (component, member);
        throw new ArgumentException($"{target.name} has no {name}");
    }

    static void Show(GameObject target)
    {
        Console.WriteLine($"{target.name}: active {target.activeSelf}, position {target.transform.position}, scale {target.transform.localScale}");
        foreach (var component in target.GetComponents<Component>())
        {
            var type = component.GetType();
            // Members declared on Object and Component (name, gameObject, transform, tag) are left
            // out because the header line already shows the object.
            var values = type.GetFields().Select(f => (f.DeclaringType, f.Name, f.GetValue(component)))
                .Concat(type.GetProperties(BindingFlags.Public | BindingFlags.Instance).Select(p => (p.DeclaringType, p.Name, p.GetValue(component))))
                .Where(v => v.DeclaringType != typeof(UnityEngine.Object) && v.DeclaringType != typeof(Component))
                .Select(v => $"{v.Name}={Format(v.Item3)}");
            Console.WriteLine($"  {type.Name}: {string.Join(", ", values)}");
        }
    }

    /// <summary>
    /// Engine objects print by name, null as none, and arrays of GameObjects as their names
    /// separated by spaces.
    /// </summary>
    static string Format(object value) => value switch
    {
        null => "none",
        UnityEngine.Object named => named.name,
        GameObject[] objects => string.Join(" ", objects.Select(Format)),
        _ => value.ToString()
    };

    static GameObject Make(string name, bool active = true, string tag = "Untagged")
    {
        // The GameObject constructor adds the object to Engine.objects, so it is part of the scene
        // as soon as it is made.
        var made = new GameObject(name) { tag = tag };
        // Builders run while the engine is loading, so the Awake that SetActive or AddComponent
        // would send is held back until the whole scene is built and every field below is set.
        made.SetActive(active);
        return made;
    }

    static T Add<T>(string name, bool active = true, string tag = "Untagged") where T : Component, new()
    {
        return Make(name, active, tag).AddComponent<T>();
    }

    static void MainMenu()
    {
        var sound = Add<SoundManager>("SoundManager", tag: "Sound");
        sound.SoundAudioSource = sound.gameObject.AddComponent<AudioSource>();
        // Every public AudioClip field gets a blank clip named after that field, so printed audio
        // lines name the field, such as "plays menuMusic".
        foreach (var clip in typeof(SoundManager).GetFields().Where(f => f.FieldType == typeof(AudioClip)))
            clip.SetValue(sound, new AudioClip { name = clip.Name });
        Add<AdmobManager>("AdmobManager");
        Add<UnityAds>("UnityAds");
        var music = Add<AudioSource>("MenuMusic");
        // The menu music is the same clip object as SoundManager's menuMusic.
        music.clip = sound.menuMusic;
        music.loop = true;
        var menu = Add<Menus_Script_Handler>("Menu");
        menu.PlayButton = Make("PlayButton");
        menu.RateUSDialog = Make("RateUsDialog");
        menu.RemoveAdsButton = Make("RemoveAdsButton");
        menu.loadingScreenObject = Make("Loading");
        menu.main_menu_screen = Make("MainMenuScreen");
        menu.level_selection = Make("LevelSelection", false);
        menu.unlockAllButton = Make("UnlockAll");
        menu.tic = new Sprite { name = "tic" };
        menu.MenuMusic = music.gameObject;
        // Ten buttons, Level1 to Level10, start non-interactable; the tests show level selection
        // turning on the ones up to the saved unlockLevel.
        menu.level = Enumerable.Range(1, 10).Select(i => Add<Button>("Level" + i)).Select(b => { b.interactable = false; return b.gameObject; }).ToArray();
    }

    static void GamePlay()
    {
        Add<AdmobManager>("AdmobManager");
        Add<UnityAds>("UnityAds");
        var hud = Add<GamePlayHud>("HUD");
        hud.PauseDialog = Make("PauseDialog", false);
        hud.LevelComplete = Make("LevelComplete", false);
        hud.LevelFail = Make("LevelFail", false);
        hud.rateUs = Make("RateUs", false);
        hud.Objectivedialog = Make("ObjectiveDialog", false);
        hud.Objective = Add<Text>("Objective");
        var music = Add<AudioSource>("GameplayMusic");
        music.clip = new AudioClip { name = "gamePlayMusic" };
        music.loop = true;
        hud.GameplayMusic = music.gameObject;
        hud.TimerFiller = Add<Image>("TimerFiller");

        var level = Add<LevelConroller2>("LevelController");
        // task starts at 2, one per mortal enemy below; the tests show one kill lowering it to 1
        // and the exit appearing after the second.
        level.task = 2;
        level.PlayerPosition = Make("PlayerStart").transform;
        // The tests expect the player at this z of 5 once level 1's cutscene is over.
        level.PlayerPosition.position = new Vector3(0, 0, 5);
        level.CutScenecamera = Make("CutSceneCamera");
        level.AfterCutScene = Make("AfterCutScene", false);
        // One inactive spoil serves as the template for every mortal; a hit spawns an active
        // "Spoil(Clone)" at the hit object's position.
        var spoil = Make("Spoil", false);
        var player = Make("Player", tag: "Player");
        // The Collider is what enter and exit pass to OnTriggerEnter and OnTriggerExit.
        player.AddComponent<Collider>();
        Mortal(player, spoil).isPlayer = true;
        Add<Camera>("Main Camera", tag: "MainCamera");
        Make("PlayerUI", tag: "PlayerUI");
        // The exit starts hidden, tagged DestinationPoint, and is the one LevelConroller2 reveals.
        level.endPoint = Make("Exit", false, "DestinationPoint");
        var overlay = Add<Image>("DamageOverlay");
        foreach (var name in new[] { "Enemy1", "Enemy2" })
        {
            var enemy = Make(name);
            var health = Mortal(enemy, spoil);
            health.HealthFiller = enemy.AddComponent<Image>();
            // Both enemies share one damage overlay, so either one's damage flags show it.
            health.damageImage = overlay.gameObject;
            enemy.AddComponent<Animation>();
        }
        var ai = Make("AIEnemy");
        ai.AddComponent<Invector.v_AIController>();
        // The bars read the AIEnemy's v_AIController: with max 200 and current 150 the red bar's x
        // scale is 0.75.
        var bars = Add<Health>("AIEnemyBar");
        bars.redPower = Make("RedBar");
        bars.greenPower = Make("GreenBar");
        bars.enemy = ai;
        var ladder = Add<LeatherClimbing>("Ladder");
        // With height 3 and duration 1 the tests see Lift go from y 0 to y 3 after entering and
        // back to 0 after leaving; the ladder's own position is left as it is.
        ladder.transform.position = new Vector3(2, 1, 0);
        ladder.parent = Make("Lift");
        ladder.height = 3;
        ladder.duration = 1;

        var robot = Add<levelController>("RobotLevel");
        // Both level scripts share one cutscene camera and one AfterCutScene object.
        robot.CutScenecamera = level.CutScenecamera;
        robot.AfterCutScene = level.AfterCutScene;
        robot.Robotwalkable = Make("Robotwalkable");
        robot.RobotPickingAnimated = Make("RobotPickingAnimated", false);
        robot.RobotCarrying = Make("RobotCarrying", false);
        robot.Lyingboy = Make("Lyingboy");
        robot.CarryingBoy = Make("CarryingBoy", false);
        robot.FinalRobotDestination = Make("FinalRobotDestination");
        robot.JoyStick = Make("JoyStick");
        robot.FlyingButton = Make("FlyingButton");
        robot.PickUpButton = Make("PickUpButton", false);
    }

    /// <summary>A HealthManager of 100, its spoil spawned where the object stands, and the enemy
    /// script that applyDamage switches to patrolling.</summary>
    static HealthManager Mortal(GameObject target, GameObject spoil)
    {
        // Each mortal, the Player too, gets total health 100, an EnemyShooting_AI for applyDamage
        // to set patrolling on, and an AudioSource that a kill stops.
        var health = target.AddComponent<HealthManager>();
        health.totalHealth = 100;
        health.spoil_pref = spoil;
        // The spoil is spawned at the object's own transform.
        health.spoilPosition = target.transform;
        target.AddComponent<EnemyShooting_AI>();
        target.AddComponent<AudioSource>();
        return health;
    }
}
