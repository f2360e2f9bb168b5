/*
 * Button handlers that each open one fixed web page through Application.OpenURL. They keep no
 * state, and each is public and parameterless so a UI button event can call it.
 */
using UnityEngine;

public class AboutUI : MonoBehaviour
{
    public void Website()
    {
        Application.OpenURL("http://www.examplestudio.example/");
    }

    public void Facebook()
    {
        Application.OpenURL("https://www.facebook.com/examplestudio/");
    }

    public void Twitter()
    {
        Application.OpenURL("https://twitter.com/examplestudio");
    }

    public void Telvevex()
    {
        Application.OpenURL("https://twitter.com/exampledeveloper1");
    }

    public void Pelterix()
    {
        Application.OpenURL("https://twitter.com/exampledeveloper2");
    }
}
