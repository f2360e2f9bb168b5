/*
 * Keyboard helper: Space freezes or resumes game time, and A and S step the language down or up.
 * SelectLanguage stores the new language through LocalizationController and tells every active
 * InterfaceTextLocalization to refresh its text.
 */
using UnityEngine;

public class ScreenshotUtility : MonoBehaviour
{
    private bool isPaused;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space))
        {
            if (isPaused)
            {
                isPaused = false;
                Time.timeScale = 1;
            }
            else
            {
                isPaused = true;
                Time.timeScale = 0;
            }
        }

        if (Input.GetKeyDown(KeyCode.A))
        {
            int index = (int)LocalizationController.GetInstance().GetCurrentLanguage();
            // Clamped at both ends: at the first or last language the index stays the same, yet
            // SelectLanguage still runs and refreshes the texts.
            if (index != 0)
            {
                index--;
            }

            SelectLanguage(index);
        }

        if (Input.GetKeyDown(KeyCode.S))
        {
            int index = (int)LocalizationController.GetInstance().GetCurrentLanguage();
            if (index < System.Enum.GetNames(typeof(Languages)).Length - 1)
            {
                index++;
            }

            SelectLanguage(index);
        }

    }

    public void SelectLanguage(int newLangugage)
    {
        LocalizationController.GetInstance().SetCurrentLanguage((Languages)newLangugage);
        // FindObjectsOfType skips inactive objects, so their text is not refreshed here.
        InterfaceTextLocalization[] objectsInScene = GameObject.FindObjectsOfType<InterfaceTextLocalization>();

        foreach (InterfaceTextLocalization o in objectsInScene)
        {
            o.OnChangeLanguage();
        }
    }
}
