/*
 * Drives the game from typed commands. Start registers the scene builders, loads Splash and runs
 * one frame. Run then takes one line at a time, echoes it and turns its first word into input or a
 * query on Engine. Input commands run a frame afterwards, so their effect shows before the next
 * line is read; axis only sets a value that later frames read.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// The Unity player's part: starts the game at Splash and runs the typed commands of the README.
public static class Host
{
    public static void Start()
    {
        Scenes.Register();
        UnityEngine.SceneManagement.SceneManager.LoadScene("Splash");
        Engine.Frame();
    }

    public static void Run(string line)
    {
        line = line.Trim();
        // Blank lines and lines starting with # are skipped without being echoed.
        if (line.Length == 0 || line.StartsWith("#")) { return; }
        Console.WriteLine("> " + line);
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // A missing argument becomes the empty string, which Number reads as 0, so a bare wait
        // runs no frames.
        string arg = words.Length > 1 ? words[1] : "";
        switch (words[0])
        {
            case "wait":
                // Each frame stands for a fiftieth of a second: wait 2 runs 100 frames, and a
                // negative or unreadable time runs none. The loop also stops early once the game
                // asks to quit.
                for (int i = (int)Math.Round(Number(arg) * 50); i > 0 && !Engine.QuitRequested; i--) { Engine.Frame(); }
                break;
            case "click":
                Click(arg);
                break;
            case "key":
                KeyCode key;
                if (!Enum.TryParse(arg, out key)) { Console.WriteLine("no key " + arg); return; }
                Engine.PressKey(key);
                Engine.Frame();
                break;
            case "axis":
                // The value is the third word, or 0 when that word is missing; no frame runs here.
                Engine.SetAxis(arg, Number(words.Length > 2 ? words[2] : "0"));
                break;
            case "button":
                Engine.PressButton(arg);
                Engine.Frame();
                break;
            case "swipe":
                // A swipe is two touches one frame apart: it begins at the screen centre, and
                // swipe 80 ends 80 pixels to the right of it, or to the left for a negative value.
                Engine.AddTouch(new Vector2(Screen.width / 2, Screen.height / 2), TouchPhase.Began);
                Engine.Frame();
                Engine.AddTouch(new Vector2(Screen.width / 2 + Number(arg), Screen.height / 2), TouchPhase.Ended);
                Engine.Frame();
                break;
            case "show":
                Show();
                break;
            default:
                Console.WriteLine("unknown command " + words[0]);
                break;
        }
    }

    static float Number(string text)
    {
        float value;
        // Invariant culture keeps the dot as the decimal mark whatever the locale; text that does
        // not parse gives 0.
        return float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : 0;
    }

    static void Click(string name)
    {
        // Takes the first active object with that name that has a Button; inactive namesakes and
        // objects without a Button are passed over.
        Button button = Engine.Objects.Where(o => o.name == name && o.activeInHierarchy)
            .Select(o => o.GetComponent<Button>()).FirstOrDefault(b => b != null);
        if (button == null) { Console.WriteLine("no active button " + name); return; }
        if (!button.interactable) { Console.WriteLine("button " + name + " is not interactable"); return; }
        // An exception in a listener is printed so the run goes on, and the frame below still
        // runs.
        try { button.onClick.Invoke(); }
        catch (Exception e) { Console.WriteLine(e.GetType().Name + ": " + e.Message); }
        Engine.Frame();
    }

    static void Show()
    {
        Console.WriteLine("scene: " + Application.loadedLevelName);
        foreach (GameObject o in Engine.Objects.Where(o => o.activeInHierarchy))
        {
            foreach (Component c in o.GetComponents<Component>())
            {
                // The checks form one chain, so each component prints at most one line, under the
                // first type it matches.
                if (c is Text) { Console.WriteLine("  text " + o.name + ": " + ((Text)c).text); }
                else if (c is Button) { Console.WriteLine("  button " + o.name + (((Button)c).interactable ? "" : " (not interactable)")); }
                else if (c is Slider) { Console.WriteLine("  slider " + o.name + ": " + ((Slider)c).value); }
                else if (c is CanvasGroup) { Console.WriteLine("  panel " + o.name + " alpha " + ((CanvasGroup)c).alpha); }
                else if (c is Image && ((Image)c).enabled && !Hidden(o.transform)) { ShowImage((Image)c); }
                else if (c is Camera && ((Camera)c).enabled) { Console.WriteLine("  camera " + o.name + " at " + o.transform.position); }
                else if (c is Renderer && ((Renderer)c).enabled) { Console.WriteLine("  renderer " + o.name + " at " + o.transform.position + ": " + ((Renderer)c).material.color); }
                else if (c is ParticleEmitter && ((ParticleEmitter)c).emit) { Console.WriteLine("  particles " + o.name); }
                else if (c is bl_MiniMap && ((bl_MiniMap)c).enabled) { Console.WriteLine("  minimap " + o.name); }
                else if (c is bl_MiniMapItem && ((bl_MiniMapItem)c).enabled) { Console.WriteLine("  marker " + o.name); }
            }
            if (o.tag == "Player") { Console.WriteLine("  player " + o.name + " at " + o.transform.position); }
            if (o.GetComponent<AIAnimal>() != null) { Console.WriteLine("  animal " + o.name + " at " + o.transform.position); }
        }
        Console.WriteLine("  prefs: " + string.Join(", ", Engine.Prefs.Select(p => p.Key + "=" + p.Value)));
    }

    // An image as drawn: its sprite, then its fill below 1 and its width when set.
    static void ShowImage(Image image)
    {
        RectTransform rect = image.GetComponent<RectTransform>();
        // Fill is shown only below 1, and width only when it is set, with at most two decimals:
        // 37.5 prints as 37.5 and 40 as 40.
        string fill = image.fillAmount < 1 ? " fill " + image.fillAmount.ToString(CultureInfo.InvariantCulture) : "";
        string width = rect != null && rect.sizeDelta.x != 0 ? " width " + rect.sizeDelta.x.ToString("0.##", CultureInfo.InvariantCulture) : "";
        if (image.overrideSprite != null) { Console.WriteLine("  image " + image.name + ": " + image.overrideSprite.name + fill + width); }
        else if (fill + width != "") { Console.WriteLine("  image " + image.name + fill + width); }
    }

    // Whether a disabled Canvas on the object or above it keeps it from being drawn.
    static bool Hidden(Transform t)
    {
        // Walks from the object up through each parent; the first disabled Canvas found hides it.
        for (; t != null; t = t.parent)
        {
            Canvas canvas = t.GetComponent<Canvas>();
            if (canvas != null && !canvas.enabled) { return true; }
        }
        return false;
    }
}
