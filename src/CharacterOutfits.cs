using UnityEngine;

/// <summary>
/// A villager's look: one hat, one body and one shoulder piece, each chosen by index. The indices
/// are kept in the save.
/// </summary>
public class CharacterOutfits : MonoBehaviour
{
    public int mHatIndex;
    public int mBodyIndex;
    public int mShoulderIndex;

    /// <summary>
    /// One object per piece; only the one at the chosen index is shown.
    /// </summary>
    public GameObject[] hats = new GameObject[0];
    public GameObject[] bodies = new GameObject[0];
    public GameObject[] shoulders = new GameObject[0];

    public void Randomize()
    {
        SetOutfits(Random.Range(0, hats.Length), Random.Range(0, bodies.Length), Random.Range(0, shoulders.Length));
    }

    public void SetOutfits(int hat, int body, int shoulder)
    {
        mHatIndex = hat;
        mBodyIndex = body;
        mShoulderIndex = shoulder;
        ShowOnly(hats, hat);
        ShowOnly(bodies, body);
        ShowOnly(shoulders, shoulder);
    }

    private void ShowOnly(GameObject[] pieces, int index)
    {
        for (int i = 0; i < pieces.Length; i++)
            pieces[i].SetActive(i == index);
    }
}
