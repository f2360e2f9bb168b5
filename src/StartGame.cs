/*
 * Bootstraps the app. It stops the screen from sleeping, calls a Java method on the current
 * Android activity, and then replaces the scene with either the dungeon or the main menu,
 * depending on loadDungeon.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class StartGame : MonoBehaviour
{
    public bool loadDungeon = false;

    void Awake()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }

	void Start()
	{
        // get activity object
        AndroidJavaClass UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        // currentActivity is UnityPlayer's static field holding the running Android activity.
        AndroidJavaObject currentActivity = UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");

        // call the function
        currentActivity.Call("jihuoma");

        if(loadDungeon)
        {
            Debug.Log("loading dungeon");
            // Single mode unloads the current scene, including this object. A scene loaded by name
            // must be included in the build.
            SceneManager.LoadScene("dungeon", LoadSceneMode.Single);
        }
        else
        {
            Debug.Log("loading main menu");
            SceneManager.LoadScene("MainMenu", LoadSceneMode.Single);
        }
	}
}
