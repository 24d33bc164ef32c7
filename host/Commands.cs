// The host's commands (README: Commands): each line drives the game as a player and the engine
// would, and print shows what the objects show.
using System;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Reads one text command at a time and acts on the game through it. The second word is an object
/// path for most commands and is looked up with Engine.Find. A command changes that object, sends
/// it a message, feeds a key or advances frames. Time moves only through Engine.Frame, in fixed
/// FrameTime steps. Print turns the active part of a hierarchy into indented text. Missing or
/// unreadable arguments become a line of output instead of an exception.
/// </summary>
public static class Commands
{
    public const float FrameTime = 1f / 30f;

    /// <summary>
    /// Runs one command line; false once the program is to end.
    /// </summary>
    public static bool Run(string line, TextWriter output)
    {
        string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return true;
        GameObject go = words.Length > 1 ? Engine.Find(words[1]) : null;
        // Only wait, key and finish take a second word that is not a path (a number, a key name or
        // a result word), so they skip this check. Any other command that names a missing object
        // is reported, and the loop goes on.
        if (words.Length > 1 && go == null && words[0] != "wait" && words[0] != "key" && words[0] != "finish")
        {
            output.WriteLine("no object at " + words[1]);
            return true;
        }
        try
        {
            switch (words[0])
            {
                case "wait":
                    Wait(Number(words[1]));
                    break;
                case "show":
                case "hide":
                    go.SetActive(words[0] == "show");
                    break;
                case "click":
                    // The third word names the message. A fourth word is sent as an int when it
                    // parses and as text otherwise: click X OnPick 2 passes 2, and click X OnPick
                    // gold passes gold.
                    if (words.Length > 3)
                        go.SendMessage(words[2], int.TryParse(words[3], out int arg) ? arg : words[3]);
                    else
                        go.SendMessage(words[2]);
                    Engine.Frame(FrameTime);
                    break;
                case "key":
                    Engine.Frame(FrameTime, Enum.Parse<KeyCode>(words[1], true));
                    break;
                case "drag":
                    ScrollGroup group = go.GetComponent<ScrollGroup>();
                    // Begin and end surround the position change, so ScrollGroup's drag handlers
                    // run around the new horizontal position, for example 0.5 for the middle.
                    PointerEventData data = new PointerEventData(EventSystem.current);
                    group.OnBeginDrag(data);
                    go.GetComponent<ScrollRect>().horizontalNormalizedPosition = Number(words[2]);
                    group.OnEndDrag(data);
                    break;
                case "scroll":
                    go.GetComponent<ScrollRect>().verticalNormalizedPosition = Number(words[2]);
                    break;
                case "enter":
                    GameObject player = new GameObject("Player");
                    player.layer = Layer.Player;
                    go.SendMessage("OnTriggerEnter", player.AddComponent<BoxCollider>());
                    UnityEngine.Object.Destroy(player);
                    break;
                case "finish":
                    // Any result word other than win counts as a loss, and the third word must be
                    // an int.
                    SceneControl.Instance.FinishStage(words[1] == "win", int.Parse(words[2]));
                    break;
                case "print":
                    output.Write(Print(go));
                    break;
                case "quit":
                    return false;
                default:
                    output.WriteLine("unknown command: " + words[0]);
                    break;
            }
        }
        catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException || e is NullReferenceException)
        {
            output.WriteLine("cannot read: " + line.Trim() + " (" + e.Message + ")");
        }
        // Even after a normal command, the program ends if the engine has a quit request.
        return !Engine.QuitRequested;
    }

    /// <summary>
    /// Runs frames until seconds of game time have passed.
    /// </summary>
    public static void Wait(float seconds)
    {
        float end = Time.time + seconds;
        // The margin absorbs float rounding. If each frame adds FrameTime to Time.time, wait 1
        // stops after 30 frames even when Time.time lands just below 1. A zero or negative wait
        // runs no frames.
        while (Time.time < end - 0.0001f)
        {
            Engine.Frame(FrameTime);
        }
    }

    /// <summary>
    /// The active objects under go, one a line, indented by depth.
    /// </summary>
    public static string Print(GameObject go)
    {
        StringBuilder sb = new StringBuilder();
        Print(go.transform, 0, sb);
        return sb.ToString();
    }

    private static void Print(Transform tf, int depth, StringBuilder sb)
    {
        if (!tf.gameObject.activeSelf)
            return;
        sb.Append(' ', depth * 2).Append(tf.name);
        Text text = tf.GetComponent<Text>();
        if (text != null)
            sb.Append(" \"").Append(text.text).Append('"');
        Image image = tf.GetComponent<Image>();
        if (image != null)
            sb.Append(" [").Append(image.sprite == null ? "none" : image.sprite.name).Append(" #").Append(ColorUtility.ToHtmlStringRGBA(image.color))
                .Append(" fill ").Append(image.fillAmount.ToString("0.##", CultureInfo.InvariantCulture)).Append(']');
        if (tf.localPosition != Vector3.zero)
            sb.Append(" at ").Append(tf.localPosition);
        sb.AppendLine();
        foreach (Transform child in tf)
        {
            Print(child, depth + 1, sb);
        }
    }

    private static float Number(string word)
    {
        // Invariant culture makes 0.5 read the same on every locale. 0,5 throws FormatException,
        // which Run reports.
        return float.Parse(word, CultureInfo.InvariantCulture);
    }
}
