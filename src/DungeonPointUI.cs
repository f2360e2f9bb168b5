/*
 * A dungeon progress marker whose connecting line and highlight DungeonHud turns on or off
 * separately.
 */
using UnityEngine;

public class DungeonPointUI : MonoBehaviour {

    public GameObject line;
    public GameObject highlight;

    public void SetLine(bool toShow)
    {
        line.SetActive(toShow);
    }

    public void SetHighlight(bool toShow)
    {
        highlight.SetActive(toShow);
    }
}
