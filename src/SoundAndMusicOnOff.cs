/*
 * Keeps the sound and music toggles, their labels and SoundController in step. On enable, both
 * toggles are set from SoundController's current state, and each toggle call flips its own
 * setting. The Set methods update the toggle, play the click, pass the value to SoundController
 * and relabel it with the localized name and on/off word.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using FMODUnity;

public class SoundAndMusicOnOff : MonoBehaviour
{
	public Toggle sound;
	public Toggle music ;
	public Text soundText;
	public Text musicText;
	
	[FMODUnity.EventRef]
    public string buttonClick;

	private void OnEnable(){
		SetSoundStatus(SoundController.GetInstance().isSoundOn());
		SetMusicStatus(SoundController.GetInstance().isMusicOn());
	}
	
	public void ToggleSound()
	{
		// Sets the opposite of the toggle's current state, so on becomes off.
		if(sound.isOn)
		{
			SetSoundStatus(false);
		}
		else
		{
			SetSoundStatus(true);
		}
	}
	
	public void ToggleMusic()
	{
		if(music.isOn)
		{
			SetMusicStatus(false);
		}
		else
		{
			SetMusicStatus(true);
		}
	}
	
	public void SetSoundStatus( bool isOn)
	{
		// Every call plays the click below, including the two calls made from OnEnable.
		sound.isOn = isOn;
		
		//play some sound
		FMODUnity.RuntimeManager.PlayOneShot( buttonClick ,transform.position) ;
		
		SoundController.GetInstance().SetSoundStatus(isOn);
		if(isOn)
		{
			soundText.text = LocalizationController.GetInstance().GetLocalizedInterface(InterfaceElements.SOUND) + " : " + LocalizationController.GetInstance().GetLocalizedInterface(InterfaceElements.ON);
		}
		else
		{
			soundText.text = LocalizationController.GetInstance().GetLocalizedInterface(InterfaceElements.SOUND) + " : " + LocalizationController.GetInstance().GetLocalizedInterface(InterfaceElements.OFF);
		}
	}
	
	public void SetMusicStatus( bool isOn)
	{
		// Same sequence as SetSoundStatus, applied to the music toggle, label and setting.
		music.isOn = isOn;
		
		//play some sound
		FMODUnity.RuntimeManager.PlayOneShot( buttonClick ,transform.position) ;
		SoundController.GetInstance().SetMusicStatus(isOn);
		if(isOn)
		{
			musicText.text = LocalizationController.GetInstance().GetLocalizedInterface(InterfaceElements.MUSIC) + " : " + LocalizationController.GetInstance().GetLocalizedInterface(InterfaceElements.ON);
		}
		else
		{
			musicText.text = LocalizationController.GetInstance().GetLocalizedInterface(InterfaceElements.MUSIC) + " : " + LocalizationController.GetInstance().GetLocalizedInterface(InterfaceElements.OFF);
		}
	}
}
