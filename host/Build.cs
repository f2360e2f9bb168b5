// Small helpers the scene builders share: objects, labels and buttons made as the scene data would hold them.
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class Build
{
    // A new object under parent (a root when parent is null), active unless said otherwise.
    public static GameObject Obj(string name, Transform parent = null, bool active = true)
    {
        GameObject go = new GameObject(name);
        if (!active) go.SetActive(false);
        if (parent != null) go.transform.SetParent(parent, false);
        return go;
    }

    // A component on a new object.
    public static T Add<T>(string name, Transform parent = null, bool active = true) where T : Component
    {
        return Obj(name, parent, active).AddComponent<T>();
    }

    // A new object under parent, standing at x along the side-scrolling world (y and z stay 0).
    public static Transform Place(string name, Transform parent, float x)
    {
        Transform t = Obj(name, parent).transform;
        t.position = new Vector3(x, 0f, 0f);
        return t;
    }

    public static Text Label(string name, Transform parent, string text = "")
    {
        Text t = Add<Text>(name, parent);
        t.text = text;
        return t;
    }

    // A button whose click calls the handler the scene would wire in the Inspector.
    public static Button Button(string name, Transform parent, UnityAction onClick = null, string label = null)
    {
        Button b = Add<Button>(name, parent);
        if (onClick != null) b.onClick.AddListener(onClick);
        if (label != null) Label("Text", b.transform, label);
        return b;
    }

    // A menu's pad/keyboard input: ControllerButtonInput with its CanvasGroup, every event present as serialized.
    public static ControllerButtonInput PadInput(GameObject menu)
    {
        ControllerButtonInput input = menu.AddComponent<ControllerButtonInput>();
        input.canvas = menu.AddComponent<CanvasGroup>();
        input.aEvent = new UnityEvent(); input.bEvent = new UnityEvent(); input.xEvent = new UnityEvent(); input.yEvent = new UnityEvent();
        input.yDownEvent = new UnityEvent(); input.lbEvent = new UnityEvent(); input.rbEvent = new UnityEvent(); input.startEvent = new UnityEvent();
        return input;
    }
}
