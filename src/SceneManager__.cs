/*
 * Button handlers that load the Stats or Main scene by name; each name must match a scene in the
 * build settings.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;

public class SceneManager__ : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }
    public void openStats() {
        SwitchToScene("Stats");
    }

    public void openMain() {
        SwitchToScene("Main");
    }

    public void SwitchToScene(string sceneName)
    {
        SceneManager.LoadScene(sceneName);
    }
}
