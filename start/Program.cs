using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Threading;
using UnityEngine;

// The host's part that Unity plays for the client: builds the startup scene as its scene file
// would (the Globals object whose Start runs Startup, the UI root with its camera, the loading
// screen), runs the engine stand-in's frame loop at the code's frame rate, and between frames
// carries out the commands typed on standard input:
//   show               print the active UI
//   click PATH         click the object at PATH (e.g. "UI Root/LayoutLoginMenu/StartBtn")
//   type PATH TEXT     type TEXT into the input at PATH
//   drag FROM TO       drag the object at path FROM onto the object at path TO
//   wait SECONDS       let the client run for that long
//   pause, resume      put the application in the background and back (OnApplicationPause)
//   quit               end
// Later scenes are built by the client's own SceneManager; the restart's load of "SceneStartup"
// builds the startup scene again, as its scene file would.
// TCG_GM=1 adds the GM panel (GMGUI) to the global object, as a debug scene holds it.
// `show` prints a card placed on the board (a 3D object, no NGUI widget) as its monster or card back shows it.
public static class Program
{
    static readonly ConcurrentQueue<string> ms_commands = new ConcurrentQueue<string>();

    public static void Main()
    {
        Engine.sceneLoaded += SceneLoaded;
        UIScreen.Shown = Placed;
        SceneLoaded("SceneStartup");

        Thread reader = new Thread(() =>
        {
            string line;
            while ((line = Console.ReadLine()) != null)
                ms_commands.Enqueue(line.Trim());
            ms_commands.Enqueue("quit");
        });
        reader.IsBackground = true;
        reader.Start();

        Stopwatch clock = Stopwatch.StartNew();
        double waitUntil = 0;
        while (!Engine.quitRequested)
        {
            float frame = 1f / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 30);
            Engine.Frame(frame);
            Thread.Sleep((int)(frame * 1000));
            string command;
            if (clock.Elapsed.TotalSeconds < waitUntil || !ms_commands.TryDequeue(out command))
                continue;
            if (command == "quit")
                break;
            if (command.StartsWith("wait "))
                waitUntil = clock.Elapsed.TotalSeconds + double.Parse(command.Substring(5), System.Globalization.CultureInfo.InvariantCulture);
            else
                Console.WriteLine(Run(command));
        }
    }

    // The startup scene's objects: the UI root with its camera and the loading screen, and the
    // global object whose Globals (Awake: the data modules; Start: Startup) runs the start.
    public static void SceneLoaded(string scene)
    {
        if (scene != "SceneStartup")
            return;
        GameObject root = new GameObject("UI Root");
        GameObject camera = new GameObject("Camera0");
        camera.transform.parent = root.transform;
        camera.AddComponent<Camera>();
        camera.AddComponent<UICamera>();
        GameObject loading = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Prefab/UI/MainUI/LayoutLoading"));
        loading.name = "LayoutLoading";
        loading.transform.parent = root.transform;
        GameObject globals = new GameObject("GlobalObject");
        globals.AddComponent<Globals>();
        if (Environment.GetEnvironmentVariable("TCG_GM") == "1")
            globals.AddComponent<GMGUI>();
    }

    static string Placed(MonoBehaviour mb)
    {
        MonsterObjData m = mb is CardMonster ? ((CardMonster)mb).m_cardMonObjData : mb is CardBack ? ((CardBack)mb).m_cardMonObjData : null;
        if (m == null)
            return null;
        string at = "at Grid" + (m.m_nGridIndex + 1) + (m.m_bIsBelongToHero ? " (own side)" : " (other side)");
        CardMonsterDataVo c = m.m_cardMonDataVo;
        return mb is CardBack ? "card back " + at : "card " + c.m_nCardId + " \"" + (c.m_cardInfo != null ? c.m_cardInfo.strName : "") + "\" atk " + c.m_nCurAtk + " def " + c.m_nCurDef + " " + at;
    }

    static string Run(string command)
    {
        if (command == "show")
            return UIScreen.Print();
        if (command.StartsWith("click "))
            return UIScreen.Click(command.Substring(6)) ? "clicked" : "nothing to click at " + command.Substring(6);
        if (command.StartsWith("type "))
        {
            // The path may hold spaces, so the text is what follows the last path that exists.
            string rest = command.Substring(5);
            for (int i = rest.Length; i > 0; i = rest.LastIndexOf(' ', i - 1))
            {
                if (UIScreen.Find(rest.Substring(0, i)) != null || GUI.Has(rest.Substring(0, i)))
                    return UIScreen.Type(rest.Substring(0, i), i < rest.Length ? rest.Substring(i + 1) : "") ? "typed" : "no input at " + rest.Substring(0, i);
            }
            return "nothing at " + rest;
        }
        if (command.StartsWith("drag "))
        {
            // Both paths may hold spaces: FROM is the longest start that is an object.
            string rest = command.Substring(5);
            for (int i = rest.Length; i > 0; i = rest.LastIndexOf(' ', i - 1))
            {
                if (i < rest.Length && UIScreen.Find(rest.Substring(0, i)) != null)
                    return UIScreen.Drag(rest.Substring(0, i), rest.Substring(i + 1)) ? "dragged" : "nothing at " + rest.Substring(i + 1);
            }
            return "nothing at " + rest;
        }
        if (command == "pause" || command == "resume")
        {
            Engine.ApplicationPause(command == "pause");
            return command == "pause" ? "paused" : "resumed";
        }
        return "commands: show, click PATH, type PATH TEXT, drag FROM TO, wait SECONDS, pause, resume, quit";
    }
}
