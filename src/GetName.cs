/*
 * Saves the text typed into the input field as the player's name, then loads the Main scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;

public class GetName : MonoBehaviour
{
    public TMP_InputField myInputField;

    public void GetInputFieldValue()
    {
        string inputValue = myInputField.text;
        // The key name is what PlayerPrefs.GetString reads back in later scenes.
        PlayerPrefs.SetString("name", inputValue);
        Debug.Log("Input Value: " + inputValue);
        SwitchToScene("Main");
    }

    public void SwitchToScene(string sceneName)
    {
        SceneManager.LoadScene(sceneName);
    }
}
