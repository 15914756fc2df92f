// Plays the Unity player's part: registers the prefabs and the scenes in build order, each with the
// objects that its scripts look up or bind, loads scene 0, then plays the lines typed on its input.
using System;
using System.Globalization;
using Collider2DOptimization;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        Start();
        for (string line; (line = Console.ReadLine()) != null;)
            Play(line);
    }

    /// <summary>Registers the prefabs and scenes, then runs one frame, at whose end scene 0 loads.</summary>
    public static void Start()
    {
        // AddPrefab takes the object out of the scene list, so it gets no frames and
        // GameObject.Find misses it. Resources.Load reaches it by this name, and Instantiate names
        // each copy with a (Clone) suffix, as in Zalrelix(Clone).
        Host.AddPrefab(new GameObject("AdsManager").AddComponent<AdsManager>().gameObject);
        Host.AddPrefab(new GameObject("Zalrelix").AddComponent<Zalrelix>().gameObject);
        // Build indices follow the call order: start 0, menu 1, levels 2, 1 is 3 and 2 is 4. Both
        // level scenes share one builder, and their names are the level strings that
        // LoadLevel.level is given.
        Host.AddScene("start", Init);
        Host.AddScene("menu", Menu);
        Host.AddScene("levels", Levels);
        Host.AddScene("1", Level);
        Host.AddScene("2", Level);
        // This only marks scene 0 as pending, since loads run at the end of a frame. Wait(0.02)
        // rounds to exactly one frame.
        SceneManager.LoadScene(0);
        Host.Wait(Host.FrameTime);
    }

    /// <summary>
    /// wait SECONDS, key NAME, call PATH METHOD [ARG] (to the nearest component on the pressed
    /// object or a parent that has it), enter PATH TAG and leave PATH TAG (a tagged collider at PATH).
    /// </summary>
    public static void Play(string line)
    {
        var words = line.Split(' ');
        switch (words[0])
        {
            case "wait":
                // Invariant culture keeps the dot as the decimal sign on any locale. Wait runs
                // round(seconds / 0.02) frames, so wait 0.1 is 5 frames.
                Host.Wait(float.Parse(words[1], CultureInfo.InvariantCulture));
                return;
            case "key":
                // Only Escape and F are KeyCode members here, and the key counts as down for one
                // frame.
                Host.Press(Enum.Parse<KeyCode>(words[1]));
                return;
        }
        // The path may hold spaces: the longest run of words that names an object is taken.
        int end = words.Length;
        GameObject target = null;
        // The last word is cut first, so it is never part of the path. In call AdsManager
        // RewardVideoCallback 1, the name AdsManager RewardVideoCallback fails and then AdsManager
        // matches with end = 2, so words[2] is the method and words[3] the argument.
        while (target == null && --end > 1)
            target = GameObject.Find(string.Join(" ", words[1..end]));
        if (target == null)
            Console.WriteLine("no object in: " + line);
        else if (words[0] == "call")
        {
            // This matches only a Button that is present and disabled. Objects without a Button
            // are clicked as usual, and the level buttons that Levels builds disabled ignore
            // calls.
            if (target.GetComponent<Button>() is { enabled: false }) return; // a disabled button takes no click
            // Set before the handler runs, so the handler can tell which object was pressed.
            EventSystem.current.currentSelectedGameObject = target;
            var t = target.transform;
            // Climbs toward the root and stops at the first object whose behaviours have the
            // method. Host.Send turns a text argument into the parameter's type, so 1 becomes an
            // int, and passes Type.Missing when no argument is given. If no object has the method,
            // nothing prints.
            while (t != null && !Host.Send(t.gameObject, words[end], end + 1 < words.Length ? words[end + 1] : null))
                t = t.parent;
        }
        else
            target.SendMessage(words[0] == "enter" ? "OnTriggerEnter2D" : "OnTriggerExit2D",
                new GameObject(words[end]) { tag = words[end] }.AddComponent<Collider2D>());
    }

    static void Init()
    {
        // ZalrelixInit and LoadScene share one object, so call Init METHOD reaches each of them
        // that has METHOD.
        new GameObject("Init").AddComponent<ZalrelixInit>().gameObject.AddComponent<LoadScene>();
        new GameObject("MaxLevel").AddComponent<MaxLevel>();
        new GameObject("Canvas");
    }

    static void Menu()
    {
        var canvas = new GameObject("Canvas");
        var loading = Child(canvas, "Loading", false);
        var dialog = Child(canvas, "Private", false);
        canvas.AddComponent<Buttons>().loading = loading;
        var privacy = canvas.AddComponent<Private_controller>();
        privacy.ShowPrivate = dialog;
        // The dialog's buttons are active themselves but inactive in the hierarchy, so Find, and
        // therefore call, misses them until Private is shown.
        privacy.agree = Child(dialog, "Agree");
        privacy.refuse = Child(dialog, "Refuse");
        privacy.exit = Child(dialog, "Exit");
        privacy.content_private = Child(dialog, "Privacy");
        privacy.content_term = Child(dialog, "Terms");
        var play = Child(canvas, "Play").AddComponent<LoadLevel>();
        play.level = "1";
        play.loading = loading;
        play.ShowPrivate = dialog;
        Child(canvas, "Link").AddComponent<Url>().url = "https://example.com/privacy";
    }

    static void Levels()
    {
        var canvas = new GameObject("Canvas");
        var loading = Child(canvas, "Loading", false);
        var dialog = Child(canvas, "Private", false);
        canvas.AddComponent<Buttons>().loading = loading;
        var manager = canvas.AddComponent<LevelManager>();
        manager.activebutton = new Sprite { name = "active" };
        // One button more than the built levels: finishing the last one raises "level" past them.
        manager.levels = new GameObject[3];
        manager._stars = new Text[3];
        for (int i = 0; i < manager.levels.Length; i++)
        {
            manager.levels[i] = Child(canvas, "Level " + (i + 1));
            manager.levels[i].AddComponent<Image>();
            manager.levels[i].AddComponent<Button>().enabled = false;
            var load = manager.levels[i].AddComponent<LoadLevel>();
            load.level = (i + 1).ToString();
            load.loading = loading;
            load.ShowPrivate = dialog;
            manager._stars[i] = Child(manager.levels[i], "Stars").AddComponent<Text>();
        }
        var scrollbar = Child(canvas, "Scrollbar").AddComponent<Scrollbar>();
        var mirror = Child(canvas, "Scrollbar Mirror");
        mirror.AddComponent<Scrollbar>();
        mirror.AddComponent<ScrollbarBind>().bindedScrollbar = scrollbar;
    }

    static void Level()
    {
        var canvas = new GameObject("Canvas");
        var buttons = canvas.AddComponent<Buttons>();
        buttons.loading = Child(canvas, "Loading", false);
        buttons.swipe = Child(canvas, "Swipe");
        buttons.hint = Child(canvas, "Hint", false);
        buttons.hint.AddComponent<Animation>();
        buttons.hint.AddComponent<Show_reward>();
        var hint = buttons.hint.AddComponent<Hint>();
        var fon = Child(buttons.hint, "Fon");
        hint.Message = Child(fon, "Message");
        hint.Message.AddComponent<Text>();
        foreach (var name in new[] { "Button", "Button (1)" })
            Child(Child(hint.Message, name), "Text").AddComponent<Text>();
        hint.MessageError = Child(fon, "Message Error", false);
        hint.MessageError.AddComponent<Text>();
        Child(fon, "Hint", false);

        var complete = Child(canvas, "Complete", false);
        complete.AddComponent<Animation>();
        var title = Child(complete, "Complete");
        foreach (var name in new[] { "Text", "Time", "Lines" })
            Child(title, name).AddComponent<Text>();
        var stars = complete.AddComponent<Stars>();
        stars.stars = new[] { Child(complete, "Star 1", false), Child(complete, "Star 2", false), Child(complete, "Star 3", false) };
        stars.massive = new GameObject("Massive").AddComponent<Massive>();

        // The name keeps its trailing space, so a Find for Countdown without it matches nothing.
        var countdown = Child(canvas, "Countdown ", false);
        countdown.AddComponent<Animation>();
        var timer = Child(canvas, "Timer");
        timer.AddComponent<Timer>().text = timer.AddComponent<Text>();

        var goal = new GameObject("Goal");
        var box = goal.AddComponent<Box>();
        box.coutText = countdown.AddComponent<Text>();
        box.complete = complete;
        box.star = stars;
        box.swipe = buttons.swipe;
        goal.AddComponent<SpriteRenderer>();
        // The point (1, 0.1) lies 0.1 off the line from (0,0) to (2,0). DouglasPeuckerReduction at
        // tolerance 0.5 drops it and keeps the four corners.
        goal.AddComponent<PolygonCollider2D>().SetPath(0, new[] { new Vector2(0, 0), new Vector2(1, 0.1f), new Vector2(2, 0), new Vector2(2, 2), new Vector2(0, 2) });
        goal.AddComponent<PolygonColliderOptimizer>();
        new GameObject("ThisLevel(Clone)");
        new GameObject("Show_Ad").AddComponent<Show_Ad>();
    }

    static GameObject Child(GameObject parent, string name, bool active = true)
    {
        var child = new GameObject(name);
        child.transform.parent = parent.transform;
        // Scenes are built while Host.Show is muted and Host.Wake returns at once, so hiding
        // children here prints nothing and wakes nothing.
        child.SetActive(active);
        return child;
    }
}
