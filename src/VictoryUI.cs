/*
 * Runs the victory screen: enabling it shows the message, hides the score panel and posts the
 * "Legendary" achievement. ShowScores swaps the two panels and posts the achievements that apply.
 * It builds a line-by-line breakdown from the current save slot's counters and shows and posts the
 * final score. MainMenu restores the time scale and loads the main menu scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class VictoryUI : MonoBehaviour
{
    public GameObject victoryMessage;

    public GameObject scoresUI;

    public Text points;

    public Text scoreT;
    
    void OnEnable()
    {
        victoryMessage.SetActive(true);
        scoresUI.SetActive(false);

        GameCenter.GetInstance().PostAchievement("Legendary", 100, 1);
    }

    public void ShowScores()
    {
        scoresUI.SetActive(true);
        victoryMessage.SetActive(false);


        // add the scores!
        if(SaveLoadUtility.GetInstance().GetCurrentSaveSlot().GetHutsBuilt()==0)
        {
            // Posted only when the save slot reports zero huts built.
            GameCenter.GetInstance().PostAchievement("WorkHard", 100, 1);
        }

        int addScore=0;
        
        if(SaveLoadUtility.GetInstance().GetCurrentSaveSlot().isHardCore)
        {
            GameCenter.GetInstance().PostAchievement("Hardcore", 100, 1);

            // Hardcore runs add a flat 1000 on top of GetFinalScore.
            addScore=1000;
        }

        // Each line shows a counter followed by its multiplier as plain text. For example, 3
        // wolves gives "3*(+1)". The total shown below comes from GetFinalScore, not from these
        // lines.
        points.text=SaveLoadUtility.GetInstance().GetCurrentSaveSlot().gameDays+"*(-1)\n";
        points.text+=SaveLoadUtility.GetInstance().GetCurrentSaveSlot().wolvesKilled+"*(+1)\n";
        points.text+=SaveLoadUtility.GetInstance().GetCurrentSaveSlot().chupacabraKilled+"*(+5)\n";
        points.text+=SaveLoadUtility.GetInstance().GetCurrentSaveSlot().tribalsKilled+"*(+5)\n";
        points.text+=SaveLoadUtility.GetInstance().GetCurrentSaveSlot().spidersKilled+"*(+10)\n";
        points.text+=SaveLoadUtility.GetInstance().GetCurrentSaveSlot().dungonesCleared+"*(+50)\n";
        points.text+=SaveLoadUtility.GetInstance().GetCurrentSaveSlot().strangersHelped+"*(+10)\n";
        points.text+=SaveLoadUtility.GetInstance().GetCurrentSaveSlot().discoveredCities.Count+"*(+50)\n";
        points.text+=SaveLoadUtility.GetInstance().GetCurrentSaveSlot().numberOfTheives+"*(-1)\n";
        points.text+=SaveLoadUtility.GetInstance().GetCurrentSaveSlot().numberOfInsaneWorkers+"*(-10)\n";
        points.text+=SaveLoadUtility.GetInstance().GetCurrentSaveSlot().workersDied+"*(-20)\n";
        // This line reads "0(+1000)" for normal runs and "1000(+1000)" for hardcore.
        points.text+=addScore+"(+1000)";

        long amount=SaveLoadUtility.GetInstance().GetCurrentSaveSlot().GetFinalScore();

        // Example: a final score of 5400 on a hardcore run shows and posts 6400.
        amount+=addScore;
        scoreT.text=amount.ToString();

        GameCenter.GetInstance().PostScores(amount);
    }
    
    public void MainMenu()
    {
        // Time.timeScale lasts across scene loads, so it is set back to 1 before leaving.
        Time.timeScale=1;

        
        WorldMusic.GetInstance().SetTransitionValue(253f);
        SceneManager.LoadScene("MainMenu");
    }
}
