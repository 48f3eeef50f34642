/*
 * Keeps the player's stats as integers in PlayerPrefs under fixed keys. Init writes the starting
 * values, and each Add method reads a key, adds a signed amount and writes the result back.
 * ObjectManager reads the AGE, ENERGY and INTELLIGENCE keys directly rather than going through
 * this class.
 */
using UnityEngine;

public class PlayerManager : MonoBehaviour
{
    public ObjectManager objectManager;
    /// <summary>
    /// Overwrites any saved values, so calling it restarts every stat; ENERGY starts at 2.
    /// </summary>
    public void Init()
    {
        PlayerPrefs.SetInt("STRENGTH", 10);
        PlayerPrefs.SetInt("INTELLIGENCE", 10);
        PlayerPrefs.SetInt("CHARM", 10);
        PlayerPrefs.SetInt("PRESSURE", 0);
        PlayerPrefs.SetInt("ART", 0);
        PlayerPrefs.SetInt("LITERATURE", 0);
        PlayerPrefs.SetInt("AGE", 3);
        PlayerPrefs.SetInt("ENERGY", 2);
    }
    /// <summary>
    /// This and the other unclamped Add methods let a stat go negative.
    /// </summary>
    public void AddStrength(int value)
    {
        int currentValue = PlayerPrefs.GetInt("STRENGTH");
        int newValue = currentValue + value;
        PlayerPrefs.SetInt("STRENGTH", newValue);
    }

    public void AddIntelligence(int value)
    {
        int currentValue = PlayerPrefs.GetInt("INTELLIGENCE");
        int newValue = currentValue + value;
        PlayerPrefs.SetInt("INTELLIGENCE", newValue);
    }

    public void AddCharm(int value)
    {
        int currentValue = PlayerPrefs.GetInt("CHARM");
        int newValue = currentValue + value;
        PlayerPrefs.SetInt("CHARM", newValue);
    }

    /// <summary>
    /// A negative value lowers the stat, but the result is clamped at zero, so 10 plus -20 is
    /// stored as 0.
    /// </summary>
    public void AddPressure(int value)
    {
        int currentValue = PlayerPrefs.GetInt("PRESSURE");
        int newValue = currentValue + value;
        if (newValue <= 0) {
            newValue = 0;
        }
        PlayerPrefs.SetInt("PRESSURE", newValue);
        Debug.Log("PRESSURE: " + newValue);
    }
    public void AddArt(int value)
    {
        int currentValue = PlayerPrefs.GetInt("ART");
        int newValue = currentValue + value;
        PlayerPrefs.SetInt("ART", newValue);
    }

    public void AddLiterature(int value)
    {
        int currentValue = PlayerPrefs.GetInt("LITERATURE");
        int newValue = currentValue + value;
        PlayerPrefs.SetInt("LITERATURE", newValue);
    }
    public void AddAge(int value)
    {
        int currentValue = PlayerPrefs.GetInt("AGE");
        int newValue = currentValue + value;
        PlayerPrefs.SetInt("AGE", newValue);
    }
    /// <summary>
    /// Clamped at zero like PRESSURE; ObjectManager hides the action buttons once ENERGY is 0.
    /// </summary>
    public void AddEnergy(int value)
    {
        int currentValue = PlayerPrefs.GetInt("ENERGY");
        int newValue = currentValue + value;
        if (newValue <= 0) {
            newValue = 0;
        }
        PlayerPrefs.SetInt("ENERGY", newValue);
        Debug.Log("ENERGY: " + newValue);
    }
}
