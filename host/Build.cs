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
}
