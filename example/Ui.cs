// The host's part: makes the objects that a scene file would hold.
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Example;

public static class Ui
{
    /// <summary>
    /// With no parent the object stays a root of the hierarchy; with a parent, passing false to
    /// SetParent keeps its local placement rather than its world placement.
    /// </summary>
    public static GameObject Obj(string name, Transform parent = null, bool active = true)
    {
        var g = new GameObject(name);
        g.transform.SetParent(parent, false);
        // The object is deactivated before any component is added, so components that callers such
        // as Add put on it later don't wake until the object is first shown.
        if (!active) g.SetActive(false);
        return g;
    }

    public static T Add<T>(string name, Transform parent = null, bool active = true) where T : Component, new() =>
        Obj(name, parent, active).AddComponent<T>();

    public static TextMeshProUGUI Text(string name, Transform parent, string text = "")
    {
        var t = Add<TextMeshProUGUI>(name, parent);
        t.text = text;
        return t;
    }

    public static Button Button(string name, Transform parent, Action click = null)
    {
        var b = Add<Button>(name, parent);
        // The Image goes on the same object and becomes the button's target graphic through the
        // image property, so the button has something to tint for its states.
        b.image = b.gameObject.AddComponent<Image>();
        if (click != null) b.onClick.AddListener(click);
        return b;
    }

    public static TMP_InputField Field(string name, Transform parent, Action<string> endEdit = null)
    {
        var f = Add<TMP_InputField>(name, parent);
        f.image = f.gameObject.AddComponent<Image>();
        if (endEdit != null) f.onEndEdit.AddListener(endEdit);
        return f;
    }

    public static Toggle Toggle(string name, Transform parent, Action<bool> changed = null)
    {
        var t = Add<Toggle>(name, parent);
        t.image = t.gameObject.AddComponent<Image>();
        if (changed != null) t.onValueChanged.AddListener(changed);
        return t;
    }

    public static TMP_Dropdown Dropdown(string name, Transform parent, IEnumerable<string> options, Action<int> changed = null)
    {
        var d = Add<TMP_Dropdown>(name, parent);
        // The caption is a child text object named label, which RefreshShownValue below writes
        // into.
        d.captionText = Text("label", d.transform);
        // Options are appended to whatever list the dropdown already holds; an empty sequence adds
        // none and leaves the caption with nothing to show.
        d.options.AddRange(options.Select(o => new TMP_Dropdown.OptionData(o)));
        d.RefreshShownValue();
        if (changed != null) d.onValueChanged.AddListener(changed);
        return d;
    }

    /// <summary>Gives every reference that is still empty an object of its own under the component,
    /// named after the field, as a scene's hierarchy holds one for each; panels named in hidden
    /// start hidden. Sprites are blank placeholders.</summary>
    public static T Fill<T>(T c, params string[] hidden) where T : Component
    {
        // GetFields() sees only public fields, so private ones stay as they are. The null test
        // compares plain object references, not Unity's overloaded ==, so a field holding a
        // destroyed object counts as set. Value-type fields are never null and are skipped.
        foreach (var f in c.GetType().GetFields().Where(f => f.GetValue(c) == null))
        {
            object value = null;
            if (f.FieldType == typeof(Sprite)) value = new Sprite { name = f.Name };
            else if (f.FieldType == typeof(GameObject)) value = Obj(f.Name, c.transform, !hidden.Contains(f.Name));
            else if (f.FieldType == typeof(Transform) || f.FieldType == typeof(RectTransform)) value = Obj(f.Name, c.transform).transform;
            else if (f.FieldType == typeof(TMP_InputField)) value = Field(f.Name, c.transform);
            else if (f.FieldType == typeof(Button)) value = Button(f.Name, c.transform);
            else if (f.FieldType == typeof(TMP_Dropdown)) value = Dropdown(f.Name, c.transform, new string[0]);
            else if (typeof(Component).IsAssignableFrom(f.FieldType) && f.FieldType.GetConstructor(Type.EmptyTypes) != null && f.FieldType.Assembly == typeof(GameObject).Assembly)
                value = Obj(f.Name, c.transform).AddComponent(f.FieldType);
            // A field whose type matches no branch, such as a null string, keeps its null.
            if (value != null) f.SetValue(c, value);
        }
        return c;
    }

    public static TextMeshProUGUI[] Texts(string name, Transform parent, int count)
    {
        var group = Obj(name, parent).transform;
        // The texts sit under one group object and are named by index: a count of 3 gives children
        // 0, 1 and 2; a count of 0 gives an empty group and an empty array.
        return Enumerable.Range(0, count).Select(i => Text(i.ToString(), group)).ToArray();
    }

    /// <summary>A prompt that hides itself after a while (disableOnenable), hidden at first.</summary>
    public static GameObject Prompt(string name, Transform parent, string text)
    {
        // The prompt is made hidden before disableOnenable is added, so that component doesn't
        // wake until the prompt is first shown.
        var g = Obj(name, parent, false);
        g.AddComponent<disableOnenable>();
        Text("text", g.transform, text);
        return g;
    }
}
