/*
 * Loads the scene named Overworld, which must be in the build settings.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MainMenuSceneSwap : MonoBehaviour
{
    public void SceneSwitcharoo()
    {
        SceneManager.LoadScene("Overworld");
    }
}
