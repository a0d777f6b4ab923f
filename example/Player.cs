// The start: plays the engine's part for the game's scripts. It builds the menu (scene 0) and the game
// (scene 1) in code from the real classes, wires their fields as the editor would, calls Start and
// Update, and turns typed lines into the clicks, hovers and frames that a player makes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Player
{
    static bool quit;

    static Player()
    {
        SceneManager.sceneLoader = Load;
        Application.quitting += () => quit = true;
    }

    public static void Main() => Run(Console.In, Console.Out);

    /// <summary>Loads the menu, then acts on each line until the input ends or the game quits.</summary>
    public static void Run(TextReader input, TextWriter output)
    {
        quit = false;
        Load(0);
        output.WriteLine(Screen());
        string line;
        while (!quit && (line = input.ReadLine()) != null)
        {
            bool done;
            try
            {
                done = Act(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
            }
            catch (Exception e) when (e is FormatException || e is InvalidCastException)
            {
                done = false;
            }
            output.WriteLine(done ? Screen() : "nothing to do for: " + line);
        }
    }

    /// <summary>Replaces the scene with the one at that build index and calls Start on its scripts.</summary>
    public static void Load(int index)
    {
        GameObject.scene = new List<GameObject>();
        if (index == 0)
        {
            Menu();
        }
        else
        {
            Game();
        }
        Call("Start");
    }

    /// <summary>Runs frames of 0.1 seconds for that many seconds.</summary>
    public static void Wait(float seconds)
    {
        Time.deltaTime = 0.1f;
        for (int frame = 0; frame < Math.Round(seconds / Time.deltaTime); frame++)
        {
            Call("Update");
        }
    }

    /// <summary>Each active object by name, with its Text's text or its sprite's name.</summary>
    public static string Screen() => string.Join(" ", GameObject.scene.Where(o => o.activeInHierarchy).Select(o =>
    {
        string shown = o.GetComponent<Text>()?.text ?? o.GetComponent<SpriteRenderer>()?.sprite.name;
        return shown == null ? o.name : o.name + "=" + shown;
    }));

    static void Call(string method)
    {
        foreach (MonoBehaviour script in GameObject.scene.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList())
        {
            script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, null);
        }
    }

    // "wait <seconds>", "<object> <method> [ints]" or "<object> <field> <value>"; false when it names nothing.
    static bool Act(string[] words)
    {
        if (words.Length == 2 && words[0] == "wait")
        {
            Wait(float.Parse(words[1], CultureInfo.InvariantCulture));
            return true;
        }
        GameObject target = words.Length > 1 ? GameObject.Find(words[0]) : null;
        foreach (Component component in target?.GetComponents<Component>() ?? new Component[0])
        {
            const BindingFlags declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly;
            MethodInfo method = component.GetType().GetMethods(declared).FirstOrDefault(m => m.Name == words[1]
                && m.GetParameters().Count(p => p.ParameterType == typeof(int)) == words.Length - 2);
            FieldInfo field = component.GetType().GetField(words[1], declared);
            if (method != null)
            {
                int next = 2;
                method.Invoke(component, method.GetParameters().Select(p => p.ParameterType == typeof(PointerEventData)
                    ? new PointerEventData() : (object)int.Parse(words[next++])).ToArray());
                return true;
            }
            if (field != null && words.Length == 3)
            {
                field.SetValue(component, Convert.ChangeType(words[2], field.FieldType, CultureInfo.InvariantCulture));
                return true;
            }
        }
        return false;
    }

    static void Menu()
    {
        MenuScripts menu = new GameObject("Menu").AddComponent<MenuScripts>();
        menu.startGame = new GameObject("StartButton", menu.gameObject).AddComponent<Button>();
        menu.quitGame = new GameObject("QuitButton", menu.gameObject).AddComponent<Button>();
    }

    static void Game()
    {
        GameObject manager = new GameObject("ScriptManager");
        ResourceCollection resources = manager.AddComponent<ResourceCollection>();
        ResourceScreenChange screens = manager.AddComponent<ResourceScreenChange>();
        BuildingRepair repair = manager.AddComponent<BuildingRepair>();

        screens.basebackground = Blank("BaseBackground");
        screens.background = Shown("Background", screens.basebackground);
        screens.baseCanvas = new GameObject("BaseCanvas").AddComponent<Canvas>();
        screens.character = Shown("Character", Blank("Character"));
        string[] kinds = { "Tree", "Rock", "Metal" };
        for (int i = 0; i < 3; i++)
        {
            string kind = kinds[i], field = kind.ToLower();
            GameObject canvas = Hidden(kind + "Canvas", null);
            Set(screens, field + "Canvas", canvas.AddComponent<Canvas>());
            Set(screens, field + "Background", Blank(kind + "Background"));
            Set(screens, "timerText" + (i + 1), Label(Hidden(kind + "Timer", null), "10"));
            Set(resources, field + "Btn", new GameObject(kind + "Button", canvas).AddComponent<Button>());
            Set(resources, field + "Text", Label(new GameObject(kind + "Text"), "0"));
        }

        for (int n = 1; n <= 4; n++)
        {
            Button button = new GameObject("Building" + n + "Button", screens.baseCanvas.gameObject).AddComponent<Button>();
            Set(repair, "building" + n, button);
            // Hovering a building's button shows its panel and leaving it hides the panel; building 4 has none.
            List<EventTrigger.Entry> hover = button.gameObject.AddComponent<EventTriggerOverride>().triggers;
            if (n == 4)
            {
                continue;
            }
            GameObject building = Shown("Building" + n, Blank("Building" + n + "Broken"));
            Set(screens, "building" + n, building);
            Set(repair, "building" + n + "Sprite", building);
            Set(repair, "building" + n + "fixed", Blank("Building" + n + "Repaired"));
            GameObject panel = Hidden("Panel" + n, screens.baseCanvas.gameObject);
            Set(repair, "panel" + n, panel);
            foreach (string kind in kinds)
            {
                Set(repair, "panel" + kind.ToLower() + n, Label(new GameObject("Panel" + n + kind, panel), "0/10"));
            }
            Action show = (Action)Delegate.CreateDelegate(typeof(Action), repair, "showPanel" + n);
            Action hide = (Action)Delegate.CreateDelegate(typeof(Action), repair, "hidePanel" + n);
            hover.Add(new EventTrigger.Entry { eventID = EventTriggerType.PointerEnter, callback = e => show() });
            hover.Add(new EventTrigger.Entry { eventID = EventTriggerType.PointerExit, callback = e => hide() });
        }
    }

    // A blank placeholder sprite with a name.
    static Sprite Blank(string name) => new Sprite { name = name };

    static GameObject Shown(string name, Sprite sprite)
    {
        GameObject shown = new GameObject(name);
        shown.AddComponent<SpriteRenderer>().sprite = sprite;
        return shown;
    }

    static GameObject Hidden(string name, GameObject parent)
    {
        GameObject hidden = new GameObject(name, parent);
        hidden.SetActive(false);
        return hidden;
    }

    static Text Label(GameObject labelled, string text)
    {
        Text label = labelled.AddComponent<Text>();
        label.text = text;
        return label;
    }

    // Sets a script's public field by name, as the editor does from the scene.
    static void Set(object script, string field, object value) => script.GetType().GetField(field).SetValue(script, value);
}
