/*
 * Gives UI buttons two actions: quitting the application and loading the scene at build index 2.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class quitGame : MonoBehaviour
{
    public void quit()
    {
        Application.Quit();
    }
    public void openResult()
    {
        SceneManager.LoadScene(2);
    }
}
