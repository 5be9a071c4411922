// The example host: it does the engine's part for the game's scripts. It registers the scene
// builders, loads the splash and turns typed commands into taps, waits and level events.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// The scene builders are registered before LoadScene, so "Splash" has a builder when it is
    /// loaded. The closing Frame then runs the new scene's first frame.
    /// </summary>
    public static void Start()
    {
        Engine.Reset();
        Scenes.Register();
        Application.identifier = "com.example.vehiclefighter";
        SceneManager.LoadScene("Splash");
        Engine.Frame();
    }

    public static GameObject Find(string name)
    {
        // Matches exact names among active objects only and takes the first hit. If nothing
        // matches, it throws, and Main prints the error.
        GameObject found = Engine.ActiveObjects().FirstOrDefault(o => o.name == name);
        if (!found) throw new ArgumentException("no active object " + name);
        return found;
    }

    /// <summary>Runs one command, then one frame; returns what the command shows.</summary>
    public static string Execute(string line)
    {
        // Splits at the first space only: "wait 1.5" gives command "wait" and argument "1.5"; a
        // bare "show" gives an empty argument.
        string[] parts = line.Trim().Split(' ', 2);
        string argument = parts.Length > 1 ? parts[1].Trim() : "";
        string output = "";
        switch (parts[0])
        {
            case "show": output = Show(); break;
            case "click": Click(Find(argument)); break;
            case "select": EventSystem.current.SetSelectedGameObject(Find(argument)); break;
            // The invariant culture makes "1.5" parse the same whatever the machine's locale.
            case "wait": Engine.Run(float.Parse(argument, CultureInfo.InvariantCulture)); break;
            case "load": SceneManager.LoadScene(argument); break;
            case "hit": Find(argument).SendMessage("OnCollisionEnter", new Collision(GameObject.FindGameObjectWithTag("Player"))); break;
            case "finish": UserInterfaceManager.instance.LevelComplete(); break;
            case "lastwords": CutSceneManager.instance.StartCoroutine(CutSceneManager.instance.Paul_Last_Words()); break;
            case "gift": ((EnemyDeadGifts)UnityEngine.Object.FindObjectOfType(typeof(EnemyDeadGifts))).InstantiateGift(); break;
            // Quit returns before the frame below, so no further frame runs.
            case "quit": Engine.quit = true; return "";
            case "": break;
            // Unknown commands return without running a frame; an empty line still runs one.
            default: return "unknown command " + parts[0] + "\n";
        }
        Engine.Frame();
        return output;
    }

    static void Click(GameObject target)
    {
        // An interactable Button wins. Otherwise, a pointer-down handler on the same object is
        // tried, and if there is neither, nothing happens.
        Button button = target.GetComponent<Button>();
        if (button && button.interactable)
        {
            button.onClick.Invoke();
            return;
        }
        IPointerDownHandler handler = target.GetComponent<IPointerDownHandler>();
        if (handler != null) handler.OnPointerDown(new PointerEventData(EventSystem.current));
    }

    static string Show()
    {
        var text = new StringBuilder();
        // Starts only from root objects; the recursive overload prints their children.
        foreach (GameObject root in Engine.ActiveObjects().Where(o => o.transform.parent == null)) Show(root.transform, 0, text);
        return text.ToString();
    }

    static void Show(Transform node, int depth, StringBuilder text)
    {
        // An inactive object is skipped with its whole subtree.
        if (!node.gameObject.activeSelf) return;
        text.Append(new string(' ', depth * 2)).Append(node.name);
        Text label = node.GetComponent<Text>();
        if (label) text.Append(" \"").Append(label.text).Append('"');
        Button button = node.GetComponent<Button>();
        if (button && !button.interactable) text.Append(" (off)");
        text.AppendLine();
        for (int i = 0; i < node.childCount; i++) Show(node.GetChild(i), depth + 1, text);
    }
}

public static class Program
{
    public static void Main()
    {
        Host.Start();
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            // Errors from one command are printed and the loop reads the next line.
            try { Console.Write(Host.Execute(line)); }
            catch (Exception e) { Console.WriteLine("error: " + e.Message); }
        }
    }
}
