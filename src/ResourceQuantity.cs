using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One row of the dungeon loot list: the name of a resource or item and how many were found.
/// </summary>
public class ResourceQuantity : MonoBehaviour
{
    public Text nameText;
    public Text quantityText;

    public void Show(string name, string quantity)
    {
        nameText.text = name;
        quantityText.text = quantity;
    }
}
