/*
 * Flashes a saving indicator at each dawn. It starts transparent, and each change to the Dawn
 * phase fades it in and then back out.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI ;
public class SavingDisplay : MonoBehaviour {

	public Image savingText ;
	private void Start()
	{
		savingText.color = new Color(1f,1f,1f,0f);
	}
	
	
	private void OnEnable (){
		DayNightController.OnDayPhaseChange +=  OnDayPhaseChange ;
	}
	
	private void OnDisable (){
		DayNightController.OnDayPhaseChange -=  OnDayPhaseChange ;
	}
	
	private void OnDestroy(){
		DayNightController.OnDayPhaseChange -=  OnDayPhaseChange ;
	}
	
	public void OnDayPhaseChange( DayPhase newPhase )
	{
		if(newPhase == DayPhase.Dawn)
		{
			// The fade-in runs from 1s to 2s after dawn, then the fade-out runs from 4s to 5s.
			savingText.DOFade(1f, 1f).SetDelay(1f).SetEase(Ease.OutSine).OnComplete(
			delegate() {
               savingText.DOFade(0f, 1f).SetDelay(2f).SetEase(Ease.OutSine) ;
           	} );
		}
	}
}
