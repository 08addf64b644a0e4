/*
 * Drives the game from text commands. Start resets the engine and loads a scene by build index. Do
 * splits one command line, then sets the pointer position, the held flag or a key, and advances
 * the game by calling Frame a fixed number of times. Point maps a world point to the screen
 * through the main camera, so it needs an active camera tagged MainCamera. Run turns seconds into
 * frames at 60 a second, and Describe builds the one-line report that look prints for each active
 * object.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does what the Unity player does: loads scenes, runs frames and passes on a player's touches.
/// </summary>
public static partial class Host
{
    /// <summary>
    /// Printed for an unknown command, and for a command whose arguments are missing or fail to
    /// parse.
    /// </summary>
    const string Commands = "commands: tap X Y, drag X1 Y1 X2 Y2, hold X Y S, key NAME, click NAME, wait S, look, quit";

    public static void Start(int index)
    {
        Engine.Reset();
        // Do returns the negation of hasQuit, so a quit left set from an earlier run would end the
        // session after its first command.
        Application.hasQuit = false;
        Engine.Load(index);
    }

    public static void Frame() => Engine.Frame();

    static void Run(float seconds)
    {
        // Rounds to whole frames. For example, 0.5 s gives 30 frames and 0.01 s gives round(0.6) =
        // 1 frame, while 0 or a negative time runs none.
        for (int i = 0; i < Math.Round(seconds * 60); i++) Frame();
    }

    /// <summary>Puts the pointer over world point (x, y).</summary>
    public static void Point(float x, float y)
    {
        // With the default camera at (0, 0, -10), world (0, 0) maps to screen (750, 500) and world
        // (7.5, 5) maps to (1500, 1000). The z difference from the camera is dropped so that the
        // pointer lies on the screen plane.
        var p = Camera.main.WorldToScreenPoint(new Vector3(x, y, 0));
        Input.mousePosition = new Vector3(p.x, p.y, 0);
    }

    /// <summary>Carries out one command; false once the game should end.</summary>
    public static bool Do(string line)
    {
        // Repeated spaces are dropped, so a blank line gives an empty array, FirstOrDefault yields
        // null and nothing happens.
        var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Uses the invariant culture, so 1.5 always means one and a half. A missing argument
        // throws IndexOutOfRangeException and a bad number throws FormatException; the catch below
        // handles both.
        float F(int i) => float.Parse(w[i], CultureInfo.InvariantCulture);
        try
        {
            switch (w.FirstOrDefault())
            {
                case null: break;
                // The press and the release each get their own frame, so scripts see the pointer
                // held in the first frame and let go in the second.
                case "tap":
                    Point(F(1), F(2));
                    Input.held = true;
                    Frame();
                    Input.held = false;
                    Frame();
                    break;
                case "drag":
                    Point(F(1), F(2));
                    Input.held = true;
                    Frame();
                    // Moves in ten equal steps of one frame each. For example, drag 0 0 5 0 passes
                    // x = 0.5, 1.0 … 5.0 while held. The starting press frame makes eleven held
                    // frames in all.
                    for (int i = 1; i <= 10; i++)
                    {
                        Point(F(1) + (F(3) - F(1)) * i / 10, F(2) + (F(4) - F(2)) * i / 10);
                        Frame();
                    }
                    Input.held = false;
                    Frame();
                    Frame(); // the next physics step takes a drop released in the frame before
                    break;
                case "hold":
                    Point(F(1), F(2));
                    Input.held = true;
                    // For example, hold 1 1 2 gives 120 held frames, then one more frame after the
                    // release.
                    Run(F(3));
                    Input.held = false;
                    Frame();
                    break;
                case "key":
                    // The name must be a KeyCode member, or ArgumentException prints the command
                    // list. The key stays set for exactly one frame.
                    Input.key = Enum.Parse<KeyCode>(w[1]);
                    Frame();
                    Input.key = KeyCode.None;
                    break;
                case "click":
                    // The rest of the line is rejoined, so object names with spaces work. An
                    // exception from a listener is logged instead of ending the session, and a
                    // frame runs whether or not the click took place.
                    var button = GameObject.Find(string.Join(' ', w.Skip(1)))?.GetComponent<Button>();
                    if (button == null) Console.WriteLine("no active button " + string.Join(' ', w.Skip(1)));
                    else if (button.interactable)
                    {
                        try { button.onClick.Invoke(); }
                        catch (Exception e) { Engine.LogException(e); }
                    }
                    Frame();
                    break;
                case "wait":
                    Run(F(1));
                    break;
                case "look":
                    // look runs no frame, so it shows the state left by the last command.
                    foreach (var g in Engine.Scene)
                        if (g.activeInHierarchy) Console.WriteLine(Describe(g));
                    break;
                case "quit":
                    return false;
                default:
                    Console.WriteLine(Commands);
                    break;
            }
        }
        catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
        {
            Console.WriteLine(Commands);
        }
        // A quit raised during any of the command's frames is checked only here, after all of that
        // command's frames have run.
        return !Application.hasQuit;
    }

    /// <summary>Name, position, tag, and its text or alpha where it has one.</summary>
    static string Describe(GameObject g)
    {
        // The tag is left out for Untagged objects.
        var line = g.name + " " + g.transform.position + (g.tag == "Untagged" ? "" : " tag " + g.tag);
        var text = g.GetComponent<Text>();
        // A SpriteRenderer's colour is used before a SpriteMeshInstance's. alpha is null only when
        // the object has neither, and it prints with two decimals, such as 0.50.
        var alpha = g.GetComponent<SpriteRenderer>()?.color ?? g.GetComponent<Anima2D.SpriteMeshInstance>()?.color;
        if (text != null) line += " text \"" + text.text + "\"";
        if (alpha != null) line += " alpha " + alpha.Value.a.ToString("0.00", CultureInfo.InvariantCulture);
        return line;
    }
}
