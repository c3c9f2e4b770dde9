// Stand-in for the Unity engine: UI events, selection, buttons, toggles, images and TextMeshPro.
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine.Events
{
    public abstract class UnityEventBase
    {
        internal abstract UnityEventBase Copy();
    }

    public class UnityEvent : UnityEventBase
    {
        readonly List<Action> calls = new List<Action>();
        public void AddListener(Action call) => calls.Add(call);
        public void Invoke() { foreach (var c in calls.ToArray()) try { c(); } catch (Exception e) { Engine.Log(e); } }
        internal override UnityEventBase Copy() { var e = new UnityEvent(); e.calls.AddRange(calls); return e; }
    }

    public class UnityEvent<T> : UnityEventBase
    {
        readonly List<Action<T>> calls = new List<Action<T>>();
        public void AddListener(Action<T> call) => calls.Add(call);
        public void Invoke(T arg) { foreach (var c in calls.ToArray()) try { c(arg); } catch (Exception e) { Engine.Log(e); } }
        internal override UnityEventBase Copy() { var e = new UnityEvent<T>(); e.calls.AddRange(calls); return e; }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem
    {
        GameObject selected;
        public static EventSystem current { get; } = new EventSystem();
        public GameObject currentSelectedGameObject => selected ? selected : null;

        public void SetSelectedGameObject(GameObject go)
        {
            if (go == currentSelectedGameObject) return;
            var old = currentSelectedGameObject;
            selected = go;
            old?.GetComponent<UI.Selectable>()?.OnDeselect();
            currentSelectedGameObject?.GetComponent<UI.Selectable>()?.OnSelect();
        }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public class RawImage : Graphic { }

    public class Selectable : Behaviour
    {
        public bool interactable = true;
        public Image image;
        internal virtual void OnSelect() { }
        internal virtual void OnDeselect() { }
        internal bool Usable => interactable && enabled && gameObject.activeInHierarchy;
    }

    public class Button : Selectable
    {
        public Events.UnityEvent onClick = new Events.UnityEvent();

        /// <summary>A click of the pointer: nothing while the button can't be used.</summary>
        public void Click() { if (Usable) onClick.Invoke(); }
    }

    public class Toggle : Selectable
    {
        bool on;
        public Events.UnityEvent<bool> onValueChanged = new Events.UnityEvent<bool>();

        public bool isOn
        {
            get => on;
            set { if (on == value) return; on = value; onValueChanged.Invoke(value); }
        }

        public void Click() { if (Usable) isOn = !isOn; }
    }
}

namespace TMPro
{
    using UnityEngine;

    public class TextMeshProUGUI : Graphic
    {
        string value = "";
        public string text { get => value; set => this.value = value ?? ""; }
        /// <summary>
        /// Text starts black here, while TextMeshPro text starts white.
        /// </summary>
        public TextMeshProUGUI() { color = Color.black; }
    }

    public class TMP_InputField : Selectable
    {
        string value = "";
        bool focused;
        public TouchScreenKeyboardType keyboardType;
        public UnityEngine.Events.UnityEvent<string> onValueChanged = new(), onEndEdit = new(), onSelect = new(), onDeselect = new();

        public string text
        {
            get => value;
            set { value ??= ""; if (this.value == value) return; this.value = value; onValueChanged.Invoke(value); }
        }

        public bool isFocused => focused && EventSystem.current.currentSelectedGameObject == gameObject;

        public void ActivateInputField()
        {
            EventSystem.current.SetSelectedGameObject(gameObject);
            focused = true;
        }

        /// <summary>The end of an edit: Enter, or focus moving away.</summary>
        public void EndEdit()
        {
            if (!focused) return;
            focused = false;
            onEndEdit.Invoke(value);
        }

        internal override void OnSelect() { focused = true; onSelect.Invoke(value); }
        internal override void OnDeselect() { EndEdit(); onDeselect.Invoke(value); }
    }

    public class TMP_Dropdown : Selectable
    {
        public class OptionData
        {
            public string text;
            public OptionData(string text) { this.text = text; }
        }

        int selectedIndex;
        public List<OptionData> options = new List<OptionData>();
        public UnityEngine.Events.UnityEvent<int> onValueChanged = new UnityEngine.Events.UnityEvent<int>();
        public TextMeshProUGUI captionText;

        public int value
        {
            get => selectedIndex;
            set
            {
                value = Math.Max(0, Math.Min(value, options.Count - 1));
                if (value == selectedIndex) return;
                selectedIndex = value;
                RefreshShownValue();
                onValueChanged.Invoke(value);
            }
        }

        public void ClearOptions()
        {
            options.Clear();
            selectedIndex = 0;
            RefreshShownValue();
        }

        public void RefreshShownValue()
        {
            if (captionText) captionText.text = selectedIndex < options.Count ? options[selectedIndex].text : "";
        }
    }
}
