/*
 * Chooses the main menu music from whatever transition value is playing when the menu starts,
 * mapping each range of values to a fixed menu value through WorldMusic. For example, 60 becomes
 * 175 and 150 becomes 196. Values outside every range, such as 0 or 120, fall to 5. The checks run
 * in order and use inclusive bounds, so 5 itself takes the first branch.
 */
using UnityEngine;

public class MainMenuMusic : MonoBehaviour
{
	void Start()
	{
        if((WorldMusic.GetInstance().transitionValueUpdate >= 5f && WorldMusic.GetInstance().transitionValueUpdate <= 115f))
        {
            WorldMusic.GetInstance().SetTransitionValue(175.0f);
        }
        else if(WorldMusic.GetInstance().transitionValueUpdate >= 130f && WorldMusic.GetInstance().transitionValueUpdate <= 170f)
        {
            WorldMusic.GetInstance().SetTransitionValue(196.0f);
        }    
        else if(WorldMusic.GetInstance().transitionValueUpdate >= 180f && WorldMusic.GetInstance().transitionValueUpdate <= 210f)
        {
            WorldMusic.GetInstance().SetTransitionValue(213.0f);
        }    
        else if(WorldMusic.GetInstance().transitionValueUpdate >= 220f && WorldMusic.GetInstance().transitionValueUpdate <= 230f)
        {
            WorldMusic.GetInstance().SetTransitionValue(253.0f);
        }   
        else if(WorldMusic.GetInstance().transitionValueUpdate >= 236f && WorldMusic.GetInstance().transitionValueUpdate <= 245f)
        {
            WorldMusic.GetInstance().SetTransitionValue(257.0f);
        }
        else
        {
            WorldMusic.GetInstance().SetTransitionValue(5.0f);
        }
        
    }
}
