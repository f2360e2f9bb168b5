using UnityEngine;
using UnityEngine.UI;
using DG.Tweening ;
using UnityEngine.EventSystems ;

/// <summary>
/// Button for one task whose progress bar fills linearly over the task's duration.
/// </summary>
public class TaskButton: MonoBehaviour, ISelectHandler, IDeselectHandler
{
	//The slider bar of the button
	public Slider progressBar ;
	
	//The btton
	public Button myButton ;
	public GameObject selection ;
	
	//Local variables for the task button
	TasksUI.Tasks assignedTask ;
	bool isActivated ;
	
	/// <summary>
	/// Start time and duration are kept so the bar can resume at the right point after the button
	/// is disabled and re-enabled.
	/// </summary>
	float mDuration;
	float mStartTime;
	
	private void OnEnable(){
		selection.SetActive(false);
		myButton = GetComponent<Button>();
		//if this task is activated, we want to update its progress bar
		if(isActivated) {
			// Example: started at 10 s with duration 30 s, re-enabled at 25 s gives elapsed 15 s,
			// bar at 0.5, tweening to 1 over the remaining 15 s.
			float timeElapsed = Time.time - mStartTime;
			float endTime = mStartTime+mDuration ;
			float timeRemaining = mDuration - timeElapsed ;
			
			Debug.Log("timeElapsed: "+timeElapsed +" mStartTime: "+mStartTime +" endTime: "+endTime +" timeRemaining: "+timeRemaining);
			//if this button still has an activated task
			if(timeElapsed < mDuration)
			{
				progressBar.gameObject.SetActive(true);
				progressBar.value = timeElapsed / mDuration ;
				progressBar.DOValue(1,timeRemaining).SetEase(Ease.Linear).OnComplete(
				delegate() {
				     progressBar.gameObject.SetActive(false) ;
				} ); 
			}
			//else it was just completed and the board s current deemed active but its ready to start the cleanup process
			else
			{
				progressBar.gameObject.SetActive(false) ;
			}
			
			
		}
		//otherwise make sure that the bar is not still activated
		else
		{
			progressBar.gameObject.SetActive(false) ;
			
		}
	}
	
	private void OnDisable (){
		//make sure the nothign is still running
		if(isActivated)
		{
			// Kills the running tween so it does not keep going or fire its completion while the
			// button is disabled.
			progressBar.DOKill();
		}
	}
	
	private void OnDestroy (){
		//make sure the nothign is still running
		if(isActivated) {
			progressBar.DOKill();
		}
	}
	
	// Sets the task of this button to the value passed in
	public void Set( TasksUI.Tasks argTask ){
		assignedTask = argTask ;
	}
	
	// Sets the interactibility of the button
	public void ShowEnabled( bool  value) {
		myButton.interactable = value ;
	}
    
    //Activate the task ( meaning player has started the task )
	public void Activate( float duration )
	{
		//start the bar
		mStartTime = Time.time ;
		mDuration = duration ;
		progressBar.gameObject.SetActive(true);
		progressBar.value =  0 ;
		// With a duration of zero the bar goes straight to full and hides itself.
		progressBar.DOValue(1,mDuration).SetEase(Ease.Linear).OnComplete(
			delegate() {
                progressBar.gameObject.SetActive(false) ;
            } );
            
        // Set after the tween starts; OnEnable relies on this flag together with mStartTime and
        // mDuration.
        isActivated = true ; 
	}
	
	//Deactivate the task ( meaning the task has finished and player has sorted out things and is ready to go again )
	public void Deactivate( bool  interactive) {
		// stop the moving
		progressBar.gameObject.SetActive(false);
		isActivated =false ;
		
        // Deactivate can run before OnEnable has fetched the Button, so it is looked up here if
        // needed.
        if(myButton == null)
        {
	        myButton = GetComponent<Button>();
        }	
		myButton.interactable = interactive;
	}
	
	//Check to see if the task is interactible
	public bool GetIsInteractable( ) {
		// Reports interactability rather than the isActivated flag.
		return myButton.interactable == true;
	}
	
	
	//When clicked, notify the gameUI
	public void OnClick() {
		GameUI.GetInstance().PlayMenuButtonSound();
		// Disabled right away so one task cannot be started twice before TasksUI responds.
		myButton.interactable = false  ;
		TasksUI.GetInstance().OnTaskButtonClicked(assignedTask);
	}

	public void OnSelect( BaseEventData eventData ){
	}
	
	public void OnDeselect( BaseEventData data ){
	    selection.SetActive(false);
	}
}
