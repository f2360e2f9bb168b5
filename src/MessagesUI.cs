using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the game's event messages one after another on a single Text, each for messageDuration
/// seconds of game time, in the language current when it comes up.
/// </summary>
public class MessagesUI : MonoBehaviour
{
    private static MessagesUI mInstance;

    public Text messageText;
    public float messageDuration = 4f;

    private Queue<MessageNames> mMessageQueue = new Queue<MessageNames>();
    private bool mIsShowing;

    void Awake()
    {
        mInstance = this;
    }

    public static MessagesUI GetInstance()
    {
        return mInstance;
    }

    /// <summary>
    /// A message that comes while another is shown waits its turn.
    /// </summary>
    public void ShowMessage(MessageNames message)
    {
        Debug.Log("message: " + message);
        mMessageQueue.Enqueue(message);
        if (!mIsShowing)
        {
            StartCoroutine(showMessages());
        }
    }

    IEnumerator showMessages()
    {
        mIsShowing = true;
        while (mMessageQueue.Count > 0)
        {
            messageText.text = LocalizationController.GetInstance().GetLocalizedMessages(mMessageQueue.Dequeue());
            // Scaled time, so a message does not run out while the game is paused.
            yield return new WaitForSeconds(messageDuration);
        }
        messageText.text = string.Empty;
        mIsShowing = false;
    }
}
