// The host's part: the typed commands, one a line.
using System.Globalization;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Example;

public static class Commands
{
    /// <summary>
    /// Builds a slash-joined path from the root down by recursing through the parents. An object
    /// "ok" under "panel" under the root "login" gives "login/panel/ok".
    /// </summary>
    public static string PathOf(GameObject g) => g.transform.parent == null ? g.name : PathOf(g.transform.parent.gameObject) + "/" + g.name;

    /// <summary>
    /// Recomputes every visible object's path and returns the first exact match in Engine.Visible
    /// order, so of two objects with the same path only the first can be reached. No match throws
    /// ArgumentException, which Run catches and prints.
    /// </summary>
    public static GameObject Find(string path) =>
        Engine.Visible.FirstOrDefault(g => PathOf(g) == path) ?? throw new ArgumentException("no such object: " + path);

    /// <summary>Runs one command; false once it is quit.</summary>
    public static bool Run(string line)
    {
        // Splits into at most three words, the third keeping the rest of the line with its inner
        // spaces. So "type a/b hello world" gives the path "a/b" and the text "hello world".
        var words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return true;
        try
        {
            switch (words[0])
            {
                case "quit": return false;
                case "show": Console.Write(Show()); return true;
                // The number is parsed with the invariant culture, so "0.5" always means a half. A
                // missing number throws IndexOutOfRangeException, which is caught below.
                case "wait": Engine.Run(double.Parse(words[1], CultureInfo.InvariantCulture)); return true;
                case "click":
                {
                    // Rejoins the second and third words, so a click path may contain spaces.
                    var g = Find(words[1] + (words.Length > 2 ? " " + words[2] : ""));
                    // Several buttons share one handler (the five game buttons all call
                    // loadOtherGame), so the selection set here is what differs between their
                    // clicks. An object with neither component below is only selected.
                    EventSystem.current.SetSelectedGameObject(g);
                    g.GetComponent<Button>()?.Click();
                    g.GetComponent<Toggle>()?.Click();
                    break;
                }
                case "type":
                {
                    var field = Find(words[1]).GetComponent<TMP_InputField>();
                    field.ActivateInputField();
                    field.text = words.Length > 2 ? words[2] : "";
                    field.EndEdit();
                    break;
                }
                case "pick": Find(words[1]).GetComponent<TMP_Dropdown>().value = int.Parse(words[2]); break;
                // Splits the whole line again without a limit, so every word after "key" is read
                // as a KeyCode name. An unknown name makes Enum.Parse throw ArgumentException.
                case "key": Input.Press(line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries).Skip(1).Select(Enum.Parse<KeyCode>).ToArray()); break;
                // Drops the five letters of "chars" and the spaces around the rest, keeping inner
                // spaces as typed.
                case "chars": Input.Type(line.Trim().Substring(5).Trim()); break;
                default: Console.WriteLine("unknown command: " + words[0]); return true;
            }
        }
        catch (Exception e) when (e is ArgumentException or FormatException or IndexOutOfRangeException)
        {
            Console.WriteLine(e.Message);
            return true;
        }
        // Each handled action is followed by the same step as "wait 0.1". Quit, show, wait,
        // unknown commands and caught errors return before it.
        Engine.Run(0.1);
        return true;
    }

    /// <summary>The visible objects of the loaded scenes with their texts and states.</summary>
    public static string Show()
    {
        var text = new System.Text.StringBuilder();
        foreach (var g in Engine.Visible)
        {
            string state = null;
            // Components are tried in this order and the first match wins, so an object with both
            // a Button and an Image prints as a button. An image without a sprite or a label with
            // empty text gets no state.
            if (g.GetComponent<TMP_InputField>() is TMP_InputField f) state = $"[field \"{f.text}\"{(f.interactable ? "" : " off")}{(f.isFocused ? " focused" : "")}]";
            else if (g.GetComponent<Button>() is Button b) state = "[button" + (b.interactable ? "]" : " off]");
            else if (g.GetComponent<Toggle>() is Toggle t) state = (t.isOn ? "[x]" : "[ ]") + (t.interactable ? "" : " off");
            else if (g.GetComponent<TMP_Dropdown>() is TMP_Dropdown d) state = $"[pick {d.value} \"{(d.value < d.options.Count ? d.options[d.value].text : "")}\"]";
            else if (g.GetComponent<Camera>() is Camera c) state = c.enabled ? "[camera on]" : "[camera off]";
            else if (g.GetComponent<Image>() is Image i && i.sprite) state = $"[image {i.sprite.name}]";
            else if (g.GetComponent<TextMeshProUGUI>() is TextMeshProUGUI l && l.text.Length > 0) state = $"\"{l.text}\"" + (l.color.Equals(Color.black) ? "" : " " + l.color);
            // Objects without a state are left out. A dropdown with no options prints [pick 0 ""],
            // because its value is not below its option count.
            if (state != null) text.AppendLine(PathOf(g) + "  " + state);
        }
        return text.ToString();
    }
}
