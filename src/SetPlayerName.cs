using UnityEngine;
using TMPro;

public class SetPlayerName : MonoBehaviour
{
    public TMP_Text nameTMPText;
    // Start is called before the first frame update
    void Start()
    {
        // Reads once at Start, so a name saved later needs the scene reloaded to show.
        nameTMPText.text = PlayerPrefs.GetString("name");
    }
}
