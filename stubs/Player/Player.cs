// Stand-in for the Unity player: it loads the first scene (an object with Launch and one with
// FLoad), runs frames, draws the screen as text and reads the player's commands, one a line, until
// `quit` or the end of input. Scenes are not written: `show`, `fsm` and `object` do what a
// scene's objects and PlayMaker states would.
using System;
using System.Globalization;
using System.Reflection;
using System.Text;
using HutongGames.PlayMaker;
using SolsaVia;
using UnityEngine;
using UnityEngine.UI;

public static class Player
{
    public static void Main()
    {
        Console.OutputEncoding = Encoding.UTF8;
        Start();
        string line;
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            if (Console.IsInputRedirected)
            {
                Console.WriteLine("> " + line);
            }
            Console.Write(Run(line));
        }
        Quit();
    }

    /// <summary>
    /// Loads the first scene and runs its first frame.
    /// </summary>
    public static void Start()
    {
        new GameObject("Launch").AddComponent<Launch>();
        new GameObject("FLoad").AddComponent<FLoad>();
        Engine.Frame();
    }

    /// <summary>
    /// The application quits: every behaviour gets OnApplicationQuit.
    /// </summary>
    public static void Quit()
    {
        Engine.Broadcast("OnApplicationQuit");
    }

    /// <summary>
    /// Carries out one command, then runs a frame. Returns what the command has to show.
    /// </summary>
    public static string Run(string line)
    {
        string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string output = "";
        switch (words.Length == 0 ? "" : words[0])
        {
            case "":
                return "";
            case "screen":
                output = Screen();
                break;
            case "click":
                Button button = GameObject.Find(words[1])?.GetComponent<Button>();
                if (button == null || !button.isActiveAndEnabled || !button.interactable)
                {
                    output = "no button to tap at " + words[1] + "\n";
                    break;
                }
                button.onClick.Invoke();
                break;
            case "slide":
                GameObject.Find(words[1]).GetComponent<Slider>().value = number(words[2]);
                break;
            case "touch":
                Input.touches = new[] { new Touch { position = new Vector2(number(words[1]), number(words[2])) } };
                break;
            case "fsm":
                output = Fsm(words);
                break;
            case "object":
                GameObject go = new GameObject(words[1]);
                go.transform.position = new Vector3(number(words[2]), number(words[3]), 0);
                go.AddComponent<BoxCollider2D>();
                go.AddComponent<HideOther>();
                break;
            case "show":
                SXEventManager.SP.ExecuteEvent(SXUIEvent.UIShow, int.Parse(words[1]));
                break;
            case "wait":
                Engine.Wait(number(words[1]));
                break;
            case "foreground":
                Engine.Broadcast("OnApplicationPause", true);
                Engine.Broadcast("OnApplicationPause", false);
                break;
            case "back":
                Input.PressKey(KeyCode.Escape);
                break;
            default:
                return "unknown command: " + words[0] + "\n";
        }
        Engine.Frame();
        return output;
    }

    /// <summary>
    /// Runs a PlayMaker action: its FsmInt and FsmObject fields take the arguments in order, an
    /// int or a Resources path for a Sprite.
    /// </summary>
    static string Fsm(string[] words)
    {
        Type type = typeof(Launch).Assembly.GetType(words[1]);
        if (type == null)
        {
            return "no action " + words[1] + "\n";
        }
        FsmStateAction action = (FsmStateAction)Activator.CreateInstance(type);
        int next = 2;
        foreach (FieldInfo field in type.GetFields())
        {
            if (field.FieldType == typeof(FsmInt))
            {
                field.SetValue(action, (FsmInt)int.Parse(words[next++]));
            }
            else if (field.FieldType == typeof(FsmObject))
            {
                field.SetValue(action, (FsmObject)Resources.Load<Sprite>(words[next++]));
            }
        }
        action.OnEnter();
        return action.Finished ? "" : words[1] + " did not finish\n";
    }

    /// <summary>
    /// The active panels, each with its active texts, buttons, images and sliders, then the
    /// tappable objects of the scene.
    /// </summary>
    public static string Screen()
    {
        StringBuilder screen = new StringBuilder();
        foreach (SXUIBaseView view in UnityEngine.Object.FindObjectsOfType<SXUIBaseView>())
        {
            string path = view.name;
            for (Transform parent = view.transform.parent; parent != null; parent = parent.parent)
            {
                path = parent.name + "/" + path;
            }
            screen.AppendLine("[" + path + "]");
            draw(view.transform, path, screen);
        }
        foreach (Collider2D collider in UnityEngine.Object.FindObjectsOfType<Collider2D>())
        {
            if (collider.transform.parent == null)
            {
                screen.AppendLine("object " + collider.name + " at " + (Vector2)collider.transform.position + (collider.enabled ? ", tappable" : ""));
            }
        }
        return screen.ToString();
    }

    static void draw(Transform node, string path, StringBuilder screen)
    {
        foreach (Transform child in node)
        {
            if (!child.gameObject.activeSelf || child.GetComponent<SXUIBaseView>() != null)
            {
                continue;
            }
            string at = path + "/" + child.name;
            string where = child.localPosition == Vector3.zero ? "" : " at " + (Vector2)child.position;
            Image image = child.GetComponent<Image>();
            string grey = image != null && image.color == Color.grey ? " (grey)" : "";
            Button button = child.GetComponent<Button>();
            Text text = child.GetComponent<Text>();
            Slider slider = child.GetComponent<Slider>();
            if (button != null)
            {
                screen.AppendLine("  button " + at + grey + (button.interactable && button.enabled ? "" : " (locked)") + where);
            }
            else if (image != null)
            {
                screen.AppendLine("  image " + at + ": " + (image.sprite == null ? "none" : image.sprite.name) + grey + where);
            }
            if (text != null && text.enabled)
            {
                screen.AppendLine("  text " + at + ": " + text.text);
            }
            if (slider != null)
            {
                screen.AppendLine("  slider " + at + ": " + slider.value.ToString("0.00", CultureInfo.InvariantCulture));
            }
            draw(child, at, screen);
        }
    }

    static float number(string word)
    {
        return float.Parse(word, CultureInfo.InvariantCulture);
    }
}
