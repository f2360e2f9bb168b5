/*
 * Loads the scene named levelName once waitTime seconds of scaled game time have passed after
 * Start, using a coroutine so frames keep running meanwhile.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadLevelAfterDelay : MonoBehaviour
{
    public float waitTime;
    public string levelName;
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(waitToLoad());
    }


    IEnumerator waitToLoad()
    {
        yield return new WaitForSeconds(waitTime);
        SceneManager.LoadScene(levelName);
    }
}
