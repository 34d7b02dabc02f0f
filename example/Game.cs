/*
 * Drives the game from typed commands. The constructor seeds Random, registers the scene builders
 * and runs one frame so that MainMenu is built. Run turns each line either into input for the next
 * frames or into direct calls on UI handlers, then advances frames. Input is cleared after every
 * frame, so a command's input lasts only the frames that command runs. Show and Screen only print
 * the current state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Registers the scenes, loads MainMenu and runs the frames that the typed commands ask for.
public partial class Game
{
    /// <summary>
    /// Maps an object name to its click handler; the scene builders fill it and a scene change does
    /// not clear it, so a click also needs GameObject.Find to find that name.
    /// </summary>
    readonly Dictionary<string, Action> buttons = new Dictionary<string, Action>();
    /// <summary>
    /// Kept between commands so that the next hover sends it OnPointerExit first; it is null when
    /// the last target had no exit handler.
    /// </summary>
    IPointerExitHandler hovered;

    public Game()
    {
        UnityEngine.Random.InitState(1);
        Debug.lines.Clear();
        SceneManager.builders["MainMenu"] = MainMenu;
        SceneManager.builders["Overworld"] = Overworld;
        SceneManager.LoadScene("MainMenu");
        // LoadScene only marks MainMenu as pending; this frame builds it before the first command
        // arrives.
        Frames(1);
    }

    public void Frames(int n)
    {
        for (int i = 0; i < n; i++)
        {
            Engine.Frame();
            Input.Clear();
        }
    }

    public void Run(string line)
    {
        // Text after '#' is dropped and repeated spaces are ignored, so "wait 3 # pause" gives
        // ["wait", "3"].
        var w = line.Split('#')[0].Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return;
        // Word i read as a number, or 1 when the line is shorter; a word that is not a number
        // throws out of Run.
        int Count(int i) => w.Length > i ? int.Parse(w[i]) : 1;
        switch (w[0])
        {
            case "wait":
                Frames(Count(1));
                break;
            case "key":
                Input.down.Add(w[1]);
                Frames(1);
                break;
            case "mouse":
                int button = int.Parse(w[1]), held = Count(2);
                // Holding for n frames takes n + 1 frames: "mouse 0 2" gives down and held, then
                // held, then up with held false; with 0, a single frame is both down and up.
                for (int i = 0; i <= held; i++)
                {
                    Input.mouseDown[button] = i == 0;
                    Input.mouseHeld[button] = i < held;
                    Input.mouseUp[button] = i == held;
                    Frames(1);
                }
                break;
            case "axis":
                // The axis name is every word between the command and the last two, so a name may
                // hold spaces; the value is set again each frame because Frames clears the axes.
                for (int i = 0; i < int.Parse(w[^1]); i++)
                {
                    Input.axes[string.Join(' ', w[1..^2])] = float.Parse(w[^2], CultureInfo.InvariantCulture);
                    Frames(1);
                }
                break;
            case "click":
                if (GameObject.Find(w[1]) != null && buttons.TryGetValue(w[1], out var click)) Try(click);
                Frames(1);
                break;
            case "drag":
                Drag(GameObject.Find(w[1]), GameObject.Find(w[2]));
                Frames(1);
                break;
            case "hover":
                var data = new PointerEventData();
                if (hovered != null) Try(() => hovered.OnPointerExit(data));
                var enter = GameObject.Find(w[1])?.GetComponentInChildren<IPointerEnterHandler>();
                if (enter != null) Try(() => enter.OnPointerEnter(data));
                hovered = enter as IPointerExitHandler;
                Frames(1);
                break;
            case "show":
                Show(w[1]);
                break;
            case "screen":
                Screen();
                break;
            default:
                Console.WriteLine("unknown command: " + line);
                break;
        }
    }

    static void Try(Action a)
    {
        try { a(); }
        catch (Exception e) { Debug.LogException(e); }
    }

    // The EventSystem's calls for one drag of slot FROM's item onto slot TO.
    static void Drag(GameObject from, GameObject to)
    {
        var item = from?.GetComponentInChildren<IBeginDragHandler>() as Component;
        if (item == null || to == null) return;
        var data = new PointerEventData { pointerDrag = item.gameObject };
        // Each call is wrapped on its own, so a handler that throws or is missing is logged and
        // the later calls in the drag still run.
        Try(() => item.GetComponent<IPointerDownHandler>().OnPointerDown(data));
        Try(() => item.GetComponent<IBeginDragHandler>().OnBeginDrag(data));
        Try(() => item.GetComponent<IDragHandler>().OnDrag(data));
        Try(() => to.GetComponent<IDropHandler>().OnDrop(data));
        Try(() => item.GetComponent<IEndDragHandler>().OnEndDrag(data));
        Try(() => item.GetComponent<IPointerUpHandler>().OnPointerUp(data));
    }

    static void Show(string name)
    {
        // Inactive objects are searched too, but OrderBy puts active ones first (false sorts
        // before true) and keeps the rest in order, so an active object wins over an inactive one
        // with the same name.
        var g = SceneManager.Objects(false).OrderBy(o => !o.activeInHierarchy).FirstOrDefault(o => o.name == name);
        if (g == null)
        {
            Console.WriteLine("no object " + name);
            return;
        }
        Console.WriteLine($"{g.name}: {(g.activeInHierarchy ? "active" : "inactive")}, position {g.transform.position}, facing {g.transform.forward}");
        foreach (var c in g.GetComponents<Component>())
        {
            Console.WriteLine("  " + c.GetType().Name);
            foreach (var f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public).Where(f => f.DeclaringType != typeof(UnityEngine.Object)))
                Console.WriteLine($"    {f.Name} = {Format(f.GetValue(c))}");
        }
    }

    /// <summary>
    /// Case order matters: a destroyed object is caught before the Component case reads its
    /// gameObject, and a string is caught before IEnumerable so it is not printed as a list of
    /// characters.
    /// </summary>
    static string Format(object v) => v switch
    {
        null => "null",
        UnityEngine.Object o when o == null => "null (destroyed)",
        Component c => $"{c.gameObject?.name} ({c.GetType().Name})",
        string s => s,
        IEnumerable e => "[" + string.Join(", ", e.Cast<object>().Select(Format)) + "]",
        IFormattable f => f.ToString(null, CultureInfo.InvariantCulture),
        _ => v.ToString(),
    };

    static void Screen()
    {
        Console.WriteLine($"scene {SceneManager.current}, cursor {Cursor.lockState}");
        var active = SceneManager.Objects(true).ToList();
        foreach (var t in active.SelectMany(g => g.GetComponents<Text>()).Where(t => t.text != ""))
            Console.WriteLine($"  {t.gameObject.name}: {t.text.Replace("\n", " / ")}");
        // The slot component sits on the slot's Item child, so the parent's name is printed; an
        // item's name wins over an armor type, and an empty slot prints nothing.
        foreach (var s in active.SelectMany(g => g.GetComponents<InventorySlot>()))
            Holds(s.transform.parent.gameObject, s.hasItem ? s.currentItem.itemName : s.hasArmor ? s.currentArmor.armorType : null);
        foreach (var s in active.SelectMany(g => g.GetComponents<ShopInventorySlot>()))
            Holds(s.transform.parent.gameObject, s.hasItem ? s.currentItem.itemName : s.hasArmor ? s.currentArmor.armorType : null);
    }

    static void Holds(GameObject slot, string what)
    {
        if (what != null) Console.WriteLine($"  {slot.name} holds {what}");
    }
}
