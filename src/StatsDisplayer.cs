using UnityEngine;
using TMPro;

public class StatsDisplayer : MonoBehaviour
{
    [SerializeField]
    private string statsName;
    [SerializeField]
    private TMP_Text text;

    // Start is called before the first frame update
    void Start()
    {
        // statsName must match a PlayerManager key exactly; an unknown key shows 0.
        int value = PlayerPrefs.GetInt(statsName);
        text.text = value.ToString();
    }
}
