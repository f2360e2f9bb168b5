using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AnimateTextOnEnable : MonoBehaviour
{
    public Text output;
    string mFullText;

	/// <summary>
	/// Uses the text already in the component as the target, then types it out.
	/// </summary>
	void OnEnable()
	{
		mFullText = output.text;
		StartCoroutine(typewriterEffect(mFullText));
	}

	// An animation cut short leaves the whole text, so the next enable types all of it again.
	void OnDisable()
	{
		output.text = mFullText;
	}

    IEnumerator typewriterEffect(string toShow)
    {
        string tempText = string.Empty;
        output.text = tempText;

        foreach(var s in toShow)
        {
            tempText += s;
            output.text = tempText;
            // 0.08 s per character. For example, 50 characters take 4 s.
            yield return new WaitForSeconds(0.08f);
        }
    }
}
