/*
 * Unity component that keeps a static reference to itself and opens the leaderboard and
 * achievements screens through Unity's Social API. Its callbacks log how many achievements were
 * loaded and whether a score submission succeeded.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class GameCenter : MonoBehaviour {
	
	private static GameCenter mInstance = null;



	// Use this for initialization
	void Awake ()
	{
		// Each Awake overwrites the static field, so with several instances GetInstance returns
		// the one that woke last.
		mInstance = this;
	}

	public static GameCenter GetInstance()
	{
		// Returns null until some instance has run Awake.
		return mInstance;
    }
	
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	
	void ProcessAuthentication (bool success)
	{
	}
	
	void ProcessLoadedAchievements (IAchievement[] achievements)
	{
		// An empty array logs a different message than a non-empty one.
		if (achievements.Length == 0)
			Debug.Log ("no achievements found");
		else
			Debug.Log ("Got " + achievements.Length + " achievements");
	}
	
	public void ShowLeaderBoards() {
		Social.ShowLeaderboardUI ();
	}
	
	public void ShowAchievements() {
		Social.ShowAchievementsUI ();
	}


    public void PostScores(long highscore)
    {
    }

    public void PostAchievement(string id, double value = 100, int steps = 1)
    {
	}

	static void HighScoreCallback(bool result) {
		if (result) {
			Debug.Log ("leaderboard submission successful");
		}
		else {
			Debug.Log ("leaderboard submission failed");
		}
	}
	
	/// <summary>
	/// Destroying the component signs out through SignOut.
	/// </summary>
	void OnDestroy()
    {
		SignOut ();
    }
	
	public void SignIn()
    {
	}
	
	public void SignOut()
    {
	}
}
