// The host program: Unity's part, and no more. It builds the scene, then reads one command a line
// and runs the game's frames of 1/30 s; what the stand-ins print shows in order with the rest.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using UnityEngine;

public static class Host
{
    /// <summary>
    /// Every wait is turned into whole frames of this length.
    /// </summary>
    public const float frameTime = 1f / 30f;

    public static void Main(string[] args)
    {
        // Preferences are loaded before the scene is built, so scripts reading PlayerPrefs as they
        // load see stored values. They are saved after the quit, so values written while quitting
        // are kept.
        string prefsPath = args.Length > 0 ? args[0] : "prefs.txt";
        PlayerPrefs.Load(prefsPath);
        GameScene.Build();
        // One second, 30 frames, runs before the first command is read.
        Wait(1);
        Console.WriteLine("ready: show, click NAME, tap NAME, swipe up|down|left|right, wait SECONDS, quit");
        string line;
        // The loop ends on a quit, whether from the quit command or from the game, or at end of
        // input; on end of input Quit is called below.
        while (!Application.isQuitting && (line = Console.ReadLine()) != null)
        {
            Run(line);
        }
        if (!Application.isQuitting)
            Application.Quit();
        PlayerPrefs.Save(prefsPath);
    }

    public static void Run(string line)
    {
        // Splitting into at most two parts keeps the rest of the line as one argument, so "click
        // ReviveItem/Buy" gives the command click and the argument ReviveItem/Buy.
        string[] words = line.Trim().Split(new char[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
        string argument = words.Length > 1 ? words[1].Trim() : "";
        switch (words.Length > 0 ? words[0] : "")
        {
            case "": break;
            case "show": Console.Write(Show()); break;
            case "click": Click(argument); break;
            case "tap": Tap(argument); break;
            case "swipe": Swipe(argument); break;
            // Seconds are parsed with the invariant culture, so decimals use a dot. Text that is
            // not a number makes float.Parse throw.
            case "wait": Wait(float.Parse(argument, System.Globalization.CultureInfo.InvariantCulture)); break;
            case "quit": Application.Quit(); break;
            default: Console.WriteLine("commands: show, click NAME, tap NAME, swipe up|down|left|right, wait SECONDS, quit"); break;
        }
    }

    public static void Wait(float seconds)
    {
        // Seconds round to frames: 0.3 s gives 9 frames and 1 s gives 30, while anything under
        // 1/60 s gives none. A quit stops the loop early.
        for (int i = (int)Math.Round(seconds / frameTime); i > 0 && !Application.isQuitting; --i)
            Engine.Frame(frameTime);
    }

    /// <summary>
    /// A click (OnClick) on the active object of that name, or of that path's end; an object whose
    /// collider is off cannot be clicked, as in NGUI.
    /// </summary>
    public static bool Click(string name)
    {
        GameObject go = Find(name);
        if (go == null)
            return false;
        if (go.collider != null && !go.collider.enabled)
        {
            Console.WriteLine(name + " cannot be clicked");
            return false;
        }
        go.SendMessage("OnClick");
        // After the message, 0.3 s of frames let the click's effects play out before the next
        // command.
        Wait(0.3f);
        return true;
    }

    /// <summary>
    /// A press and release with one finger down meanwhile.
    /// </summary>
    public static bool Tap(string name)
    {
        GameObject go = Find(name);
        if (go == null)
            return false;
        // With one touch during the press frame and none after it, Player.ReadGesture sees a
        // zero-length move on release and reads a click, not a swipe.
        Input.touches = new Touch[] { new Touch { position = new Vector2(100, 100) } };
        go.SendMessage("OnPress", true);
        Engine.Frame(frameTime);
        Input.touches = new Touch[0];
        go.SendMessage("OnPress", false);
        Wait(0.3f);
        return true;
    }

    /// <summary>
    /// One finger moving 120 px over four frames, then lifted.
    /// </summary>
    public static void Swipe(string direction)
    {
        Vector2 step;
        switch (direction)
        {
            case "up": step = new Vector2(0, 40); break;
            case "down": step = new Vector2(0, -40); break;
            case "left": step = new Vector2(-40, 0); break;
            case "right": step = new Vector2(40, 0); break;
            default: Console.WriteLine("swipe up|down|left|right"); return;
        }
        for (int i = 0; i < 4; ++i)
        {
            // Touches sit at offsets of 0, 40, 80 and 120 px, so for up y goes 200, 240, 280, 320.
            // In the final frame with no touch, Player reads dy 120, above swipeLength 20, as up.
            Input.touches = new Touch[] { new Touch { position = new Vector2(200 + step.x * i, 200 + step.y * i) } };
            Engine.Frame(frameTime);
        }
        Input.touches = new Touch[0];
        Engine.Frame(frameTime);
    }

    public static GameObject Find(string name)
    {
        List<GameObject> found = new List<GameObject>();
        foreach (GameObject root in GameScene.roots)
            Collect(root.transform, "", name, found);
        // Exactly one match is needed. With several matches, the first one's full path is printed
        // as a hint.
        if (found.Count == 1)
            return found[0];
        Console.WriteLine(found.Count == 0 ? "no active " + name : name + " is not one object: use its path, such as " + Path(found[0].transform));
        return null;
    }

    static void Collect(Transform t, string path, string name, List<GameObject> found)
    {
        // An inactive object hides its whole subtree from the search.
        if (!t.gameObject.activeInHierarchy)
            return;
        path = path + "/" + t.name;
        // A name matches a whole trailing path part: ReviveItem/Buy matches
        // .../SkillPanel/ReviveItem/Buy, while Buy does not match BuyGirl.
        if (t.name == name || path.EndsWith("/" + name))
            found.Add(t.gameObject);
        for (int i = 0; i < t.GetChildCount(); ++i)
            Collect(t.GetChild(i), path, name, found);
    }

    static string Path(Transform t)
    {
        return t.parent == null ? t.name : Path(t.parent) + "/" + t.name;
    }

    /// <summary>
    /// The screen in text: each active panel with its labels, sprites, buttons and checkboxes; the
    /// run while it is on; the counters in the corner.
    /// </summary>
    public static string Show()
    {
        PanelManager m = PanelManager.me;
        // The panel list is fixed; only the active panels are printed, in this order.
        GameObject[] panels = { m.mainPanel, m.choosePanel, m.helpPanel, m.treasurePanel, m.missionPanel, m.scorePanel,
            m.storePanel, m.characterPanel, m.skillPanel, m.upgradesPanel, m.buyCoinPanel, m.settingPanel,
            m.panel.GetComponent<PanelInOut>().backBookPanel, m.playPanel, m.pausePanel, m.failPanel, m.chestPanel,
            m.moneyWarnPanel, m.moneyWarnWithoutBuyPanel, m.confirmExitPanel, m.gameExitPanel };
        StringBuilder text = new StringBuilder();
        foreach (GameObject panel in panels)
        {
            if (!panel.activeInHierarchy)
                continue;
            List<string> items = new List<string>();
            for (int i = 0; i < panel.transform.GetChildCount(); ++i)
                Describe(panel.transform.GetChild(i), "", items);
            text.Append(panel.name + ": " + string.Join("  ", items) + "\n");
        }
        Player p = Player.self;
        // The lane is x over laneWidth, rounded: x of -2 with width 2 gives lane -1.
        if (m.playPanel.activeInHierarchy || m.pausePanel.activeInHierarchy)
            text.AppendFormat("run: {0}, lane {1}, {2} m, armour {3}, energy {4}\n", p.m_playerState,
                Mathf.RoundToInt(p.transform.position.x / p.laneWidth), (int)p.attribute.CurDistance, p.attribute.Armor, (int)p.attribute.Energy);
        text.AppendFormat("{0}  online today: {1} min  fatigue: {2}\n", FPSCounter.fps,
            PlayerPrefs.GetInt("daily_online_minutes", 0), PlayerPrefs.GetFloat("Fatigue", 0));
        return text.ToString();
    }

    /// <summary>
    /// Objects inside a row are named with the row, as click takes them: ReviveItem/Buy.
    /// </summary>
    static void Describe(Transform t, string row, List<string> items)
    {
        GameObject go = t.gameObject;
        if (!go.activeInHierarchy)
            return;
        // The row prefix holds only the parent's name, so a nested item shows as Parent/Name, one
        // level deep.
        string name = row + go.name;
        UILabel label = go.GetComponent<UILabel>();
        UISprite sprite = go.GetComponent<UISprite>();
        UICheckbox checkbox = go.GetComponent<UICheckbox>();
        if (label != null)
            items.Add(name + " \"" + label.text + "\"");
        // GameScene.Checkbox gives every checkbox a collider, and its enabled flag decides the
        // locked mark here.
        if (checkbox != null)
            items.Add((checkbox.isChecked ? "[x] " : "[ ] ") + name + (go.collider.enabled ? "" : " (locked)"));
        else if (Clickable(go))
            items.Add("[" + name + "]" + (sprite != null ? "=" + sprite.spriteName : ""));
        else if (sprite != null)
            items.Add(name + "=" + sprite.spriteName);
        for (int i = 0; i < t.GetChildCount(); ++i)
            Describe(t.GetChild(i), go.name + "/", items);
    }

    static bool Clickable(GameObject go)
    {
        // A disabled collider makes the object unclickable. Otherwise any behaviour on it with an
        // OnClick or OnPress method, public or not, makes it count.
        if (go.collider != null && !go.collider.enabled)
            return false;
        foreach (MonoBehaviour behaviour in go.GetComponents<MonoBehaviour>())
        {
            Type type = behaviour.GetType();
            if (type.GetMethod("OnClick", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) != null
                || type.GetMethod("OnPress", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) != null)
                return true;
        }
        return false;
    }
}
