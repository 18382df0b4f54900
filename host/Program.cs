// The start: a short console program that does Unity's part (runs the game's login scene and the player loop).
using System;
using System.IO;
using System.Text;
using System.Threading;
using Com.Cyvenex.H1.DataSQLite;
using Com.Cyvenex.H1.Login;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// Show walks these roots in this order, and each root is listed only if GameObject.Find
    /// locates it.
    /// </summary>
    private static readonly string[] ScreenRoots = { "Login", "Lobby", "GuideManager", "PageManager", "BoxRoot", "DescManager", "BattleManager(Clone)" };

    public static int Main(string[] args)
    {
        Start(args);
        string line;
        // Commands are read until quit is requested or input ends. Each reply already ends in its
        // own newline, so Write adds none.
        while (!PlayerLoop.quitRequested && (line = Console.ReadLine()) != null)
        {
            try
            {
                Console.Out.Write(Command(line));
            }
            catch (Exception e)
            {
                // A failing command, such as a non-number given to wait, is logged and the loop
                // goes on to the next line.
                Debug.LogException(e);
            }
        }
        return 0;
    }

    public static void Start(string[] args)
    {
        // The data folder defaults to the working directory and the Resources folder to the
        // program's own folder. H1_SERVER applies unless --server overrides it.
        string data = Path.Combine(Directory.GetCurrentDirectory(), "data");
        string resources = Path.Combine(AppContext.BaseDirectory, "Resources");
        string server = Environment.GetEnvironmentVariable("H1_SERVER");
        // Options come in name and value pairs; a name with no value after it throws, and so does
        // any unknown name.
        for (int i = 0; i < args.Length; i += 2)
        {
            switch (args[i])
            {
                case "--data": data = args[i + 1]; break;
                case "--resources": resources = args[i + 1]; break;
                case "--server": server = args[i + 1]; break;
                case "--platform": SDKTools.m_iPlatformId = int.Parse(args[i + 1]); break;
                case "--sdk": SDKTools.sdkType = int.Parse(args[i + 1]); break;
                default: throw new ArgumentException("Unknown option " + args[i]);
            }
        }
        Directory.CreateDirectory(data);
        Application.persistentDataPath = Path.GetFullPath(data);
        Resources.folder = Path.GetFullPath(resources);
        // The bundled database zip is built from the DB folder only when it does not exist yet, so
        // an existing zip is kept as is.
        string bundledDatabase = Path.Combine(Resources.folder, "DB", "H1.zip");
        if (!File.Exists(bundledDatabase))
        {
            SqliteBuilder.BuildZip(Path.Combine(Resources.folder, "DB"), bundledDatabase);
        }
        // With no server given, the StaticData URLs keep their built-in values.
        if (!string.IsNullOrEmpty(server))
        {
            StaticData.serverUrl = string.Format(StaticData.apiUrlFormat, server);
            StaticData.FEST_URL = "http://" + server + "/notice.xml";
            StaticData.ServerMeaageURL = StaticData.serverUrl;
            Chat.StaticChatCtrl.serverUrl = StaticData.serverUrl;
        }
        GameObject login = PlayerLoop.Placeholder("Login");
        login.AddComponent<LoginUI>();
        // The login scene's notice board.
        Part(login, typeof(Publisher));
        // The lobby scene is missing: its guide (a tagged object), scrolling notice, timed-task tick, chat panel, settings panel's
        // user centre and debug skill upgrader stand here.
        GameObject guide = PlayerLoop.Placeholder("GuideManager");
        guide.tag = "GuideManager";
        guide.AddComponent<UI.GuideManager>();
        GameObject lobby = PlayerLoop.Placeholder("Lobby");
        Part(lobby, typeof(UI.Marquee));
        Part(lobby, typeof(UI.StateTick));
        Part(lobby, typeof(ChatPage));
        Part(lobby, typeof(UserCenterCtrl));
        Part(lobby, typeof(UI.SkillUpTest));
        // One frame runs before the first command is read.
        PlayerLoop.RunFrame();
    }

    private static void Part(GameObject scene, Type behaviour)
    {
        // The child is named after the behaviour type, so Show lists it as the scene name followed
        // by a slash and the type name.
        GameObject go = PlayerLoop.Placeholder(behaviour.Name);
        go.transform.parent = scene.transform;
        go.AddComponent(behaviour);
    }

    public static string Command(string line)
    {
        // Splits into at most three words, so the last word keeps any spaces; type uses that for
        // its TEXT.
        string[] words = line.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return string.Empty;
        switch (words[0])
        {
            case "open":
                if (words.Length < 2) return "usage: open PAGE [k=v&...]\n";
                // The third word is passed as the page's k=v&... argument, or an empty string when
                // it is absent.
                Page page = PageManager.GetInstance().OpenPage(words[1], words.Length > 2 ? words[2] : string.Empty);
                PlayerLoop.RunFrame();
                return page == null ? "no page " + words[1] + "\n" : "opened " + words[1] + "\n";
            case "click":
                if (words.Length < 2) return "usage: click PATH\n";
                // PATH is the rest of the line after "click ", so it may contain spaces, as an
                // OnGUI button's text can.
                GameObject target = Find(line.Trim().Substring(6).Trim());
                if (target == null)
                {
                    // Else an OnGUI button with that text takes the click.
                    GUI.click = line.Trim().Substring(6).Trim();
                    PlayerLoop.RunFrame();
                    // The click counts as taken only if GUI.click was cleared during that frame.
                    // It is reset afterwards so the next frame starts with no pending click.
                    bool taken = GUI.click == null;
                    GUI.click = null;
                    return taken ? "clicked\n" : "no active object " + line.Trim().Substring(6).Trim() + "\n";
                }
                UICamera.Click(target);
                PlayerLoop.RunFrame();
                return "clicked\n";
            case "press":
            case "release":
                // A finger held down on the active object at the path, or lifted from it.
                if (words.Length < 2) return "usage: " + words[0] + " PATH\n";
                string at = line.Trim().Substring(words[0].Length).Trim();
                GameObject pressed = Find(at);
                if (pressed == null) return "no active object " + at + "\n";
                UICamera.Press(pressed, words[0] == "press");
                PlayerLoop.RunFrame();
                return words[0] == "press" ? "pressed\n" : "released\n";
            case "type":
                // The keyboard: the text goes into the input at that path.
                if (words.Length < 3) return "usage: type PATH TEXT\n";
                // The path goes straight to GameObject.Find, without the row-picking rules of the
                // Find helper.
                GameObject field = GameObject.Find(words[1]);
                if (field == null || field.GetComponent<UIInput>() == null) return "no input " + words[1] + "\n";
                field.GetComponent<UIInput>().value = words[2];
                PlayerLoop.RunFrame();
                return "typed\n";
            case "show":
                return Show();
            case "wait":
                // Defaults to one frame, with a 10 ms pause after each frame, and stops early once
                // quit is requested.
                int frames = words.Length > 1 ? int.Parse(words[1]) : 1;
                for (int i = 0; i < frames && !PlayerLoop.quitRequested; i++)
                {
                    PlayerLoop.RunFrame();
                    Thread.Sleep(10);
                }
                return string.Empty;
            case "quit":
                PlayerLoop.quitRequested = true;
                return string.Empty;
            default:
                return "commands: open PAGE [k=v&...] | click PATH | press PATH | release PATH | type PATH TEXT | show | wait N | quit\n";
        }
    }

    // The active object at the path; where rows of a list share a name, the first row that holds the rest of the path, or the
    // n-th row of that name for "name#n".
    private static GameObject Find(string path)
    {
        string[] parts = path.Split('/');
        GameObject root = GameObject.Find(parts[0]);
        Transform found = root == null ? null : Find(root.transform, parts, 1);
        return found == null ? null : found.gameObject;
    }

    private static Transform Find(Transform t, string[] parts, int i)
    {
        // The path resolves only if the final object is active in the hierarchy; an inactive match
        // yields null.
        if (i == parts.Length) return t.gameObject.activeInHierarchy ? t : null;
        string[] nth = parts[i].Split('#');
        // "Row#2" gives n = 2; with no "#" n is 0, which means any matching row.
        int n = nth.Length == 2 ? int.Parse(nth[1]) : 0;
        for (int c = 0; c < t.childCount; c++)
        {
            // n counts down over rows with the right name, so "Row#2" skips the first Row (n goes
            // to 1) and takes the second (n goes to 0). The count is 1-based, and "Row#0" takes
            // the first Row.
            if (t.GetChild(c).name != nth[0] || n > 0 && --n > 0) continue;
            Transform found = Find(t.GetChild(c), parts, i + 1);
            // A numbered step commits to its row even if the rest of the path fails there; an
            // unnumbered step moves on to the next row of that name.
            if (found != null || nth.Length == 2) return found;
        }
        return null;
    }

    public static string Show()
    {
        StringBuilder text = new StringBuilder();
        foreach (string root in ScreenRoots)
        {
            GameObject go = GameObject.Find(root);
            if (go != null) Show(go.transform, go.name, text);
        }
        return text.ToString();
    }

    private static T Get<T>(Transform t)
    {
        // Gives the first component of type T, or default when the object has none.
        T[] found = t.gameObject.GetComponents<T>();
        return found.Length > 0 ? found[0] : default(T);
    }

    private static void Show(Transform t, string path, StringBuilder text)
    {
        // An inactive object is skipped along with all of its children.
        if (!t.gameObject.activeInHierarchy) return;
        text.Append(path);
        UILabel label = Get<UILabel>(t);
        if (label != null) text.Append("  label=\"").Append(label.text).Append('"');
        UISprite sprite = Get<UISprite>(t);
        if (sprite != null) text.Append("  sprite=").Append(sprite.spriteName);
        if (sprite != null && !string.IsNullOrEmpty(sprite.atlasName)) text.Append("  atlas=").Append(sprite.atlasName);
        UIInput input = Get<UIInput>(t);
        if (input != null) text.Append("  input=\"").Append(input.value).Append('"');
        UISlider slider = Get<UISlider>(t);
        // The slider value is shown with two decimals, so 0.5 prints as 0.50.
        if (slider != null) text.Append("  slider=").Append(slider.value.ToString("0.00"));
        text.Append('\n');
        for (int i = 0; i < t.childCount; i++)
        {
            Transform child = t.GetChild(i);
            Show(child, path + "/" + child.name, text);
        }
    }
}
