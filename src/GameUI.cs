using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets.ImageEffects;

/// <summary>
/// Holds the top-level screens (HUD, pause, game over, quit confirm) and switches input focus
/// between them through InputStack.
/// </summary>
public class GameUI : MonoBehaviour {
	public GameObject hud;
	public GameObject dailyBonus;
	public GameObject pauseMenu;
	public GameObject gameOver;
	public GameObject quitConfirm;
	public ControllerButtonInput hudInput;
	public ControllerButtonInput pauseInput;
	public ControllerButtonInput gameOverInput;
	public ControllerButtonInput quitInput;
	public GameObject cameraWithBlur;
	public InputManager inputManager;
	[FMODUnity.EventRef]
	public string tabClick;
	[FMODUnity.EventRef]
	public string buttonClick;
	[FMODUnity.EventRef]
	public string menuButtonClick;

	private static GameUI mInstance;

	void Awake() {
		mInstance = this;
	}

	public static GameUI GetInstance() {
		return mInstance;
	}

	void Start() {
		// Blur is used as the background of overlay screens, so it starts off and is turned on by
		// Pause and GameOver.
		cameraWithBlur.GetComponent<BlurOptimized> ().enabled = false;
		pauseMenu.SetActive (false);
		gameOver.SetActive (false);
		hud.SetActive (true);
		quitConfirm.SetActive (false);
		InputStack.GetInstance ().Add (hudInput);

		// Daily bonus opens on a new date, or while the current login day is unclaimed. E.g.
		// LoginDay 3 checks "isDayGot2".
		if (!PlayerPrefs.HasKey ("isDayGot" + (PlayerPrefs.GetInt ("LoginDay") - 1)) || PlayerPrefs.GetString ("AgoDate") != System.DateTime.Now.ToString ("yyyyMMdd")) {
			dailyBonus.SetActive (true);
		}
	}

	public void GameOver() {
		cameraWithBlur.GetComponent<BlurOptimized> ().enabled = true;
		// Time.timeScale 0 freezes scaled-time tweens and timers while the overlay is open.
		Time.timeScale = 0;
		hud.SetActive (false);
		gameOver.SetActive (true);
		// The HUD input is not removed here; the game-over input is pushed on top of it.
		InputStack.GetInstance ().Add (gameOverInput);
	}

	//PAUSE FUNCTIONS

	public void Pause() {
		FMODUnity.RuntimeManager.PlayOneShot(menuButtonClick, transform.position);
		cameraWithBlur.GetComponent<BlurOptimized> ().enabled = true;
		Time.timeScale = 0;
		pauseMenu.SetActive (true);
		InputStack.GetInstance ().Add (pauseInput);
	}

	public void Resume() {
		FMODUnity.RuntimeManager.PlayOneShot(menuButtonClick, transform.position);
		cameraWithBlur.GetComponent<BlurOptimized> ().enabled = false;
		Time.timeScale = 1;
		pauseMenu.SetActive (false);
		// HUD input is pushed again rather than popping the pause input.
		InputStack.GetInstance ().Add (hudInput);
		// Tab and input manager refocus after the time scale is restored and the pause menu is
		// hidden.
		HudUI.GetInstance ().OnResume ();
		inputManager.OnResume ();
	}

	public void Restart() {
		//This function is called when the game ends, notifying the controller to reset
		//everything. An additional clause is
		//only added in Hardcore mode so that the player cannot abuse the reset and cancel
		//the game over. In this case nothing happens when the player presses restart.
		if (SaveLoadUtility.GetInstance ().GetCurrentSaveSlot ().isHardCore == true) {
			return;
		}
		FMODUnity.RuntimeManager.PlayOneShot(menuButtonClick, transform.position);
		// Time scale must be restored before the scene reloads; otherwise the new scene would
		// start frozen.
		Time.timeScale = 1;
		SaveLoadUtility.GetInstance ().Reload ();
		Debug.Log ("reloading");
		SceneManager.LoadScene ("world");
	}

	public void OnQuitYes() {
		FMODUnity.RuntimeManager.PlayOneShot(menuButtonClick, transform.position);
		Time.timeScale = 1;
		SceneManager.LoadScene ("MainMenu");
	}
	public void OnQuitNo() {
		quitConfirm.SetActive (false);
		FMODUnity.RuntimeManager.PlayOneShot(menuButtonClick, transform.position);
		InputStack.GetInstance().Add (pauseInput);
	}

	/// <summary>
	/// Pause input stays below; the quit panel takes focus by being pushed on top.
	/// </summary>
	public void OnQuit() {
		//Sets the "are you sure y/n" panel. Passes the input focus to this panel.
		//Yes = quit to main menu. No = unset the panel and pass the focus back
		//to the pause menu input.
		quitConfirm.SetActive (true);
		InputStack.GetInstance ().Add (quitInput);
		FMODUnity.RuntimeManager.PlayOneShot(menuButtonClick, transform.position);
	}

	public void PlayMenuButtonSound() {
		FMODUnity.RuntimeManager.PlayOneShot(buttonClick, transform.position);
	}

	public void PlayTabButtonSound() {
		FMODUnity.RuntimeManager.PlayOneShot(tabClick, transform.position);
	}

	/// <summary>
	/// Grants fixed amounts of every resource at once, passing this transform as the source each
	/// time.
	/// </summary>
	public void AddResources() {
		ResourceManager.GetInstance ().AddResource (Resource.Wood, 1000, transform);
		ResourceManager.GetInstance ().AddResource (Resource.Food, 1000, transform);
		ResourceManager.GetInstance ().AddResource (Resource.Iron, 1000, transform);
		ResourceManager.GetInstance ().AddResource (Resource.Coal, 1000, transform);
		ResourceManager.GetInstance ().AddResource (Resource.Skin, 1000, transform);
		ResourceManager.GetInstance ().AddResource (Resource.Leather, 500, transform);
		ResourceManager.GetInstance ().AddResource (Resource.Steel, 500, transform);
		ResourceManager.GetInstance ().AddResource (Resource.AncientText, 100, transform);
		ResourceManager.GetInstance ().AddResource (Resource.Herbs, 100, transform);
		ResourceManager.GetInstance ().AddResource (Resource.Gems, 100, transform);
		ResourceManager.GetInstance ().AddResource (Resource.MeteorShards, 100, transform);
	}
}
