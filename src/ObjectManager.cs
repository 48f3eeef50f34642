/*
 * Drives the main-screen UI from values kept in PlayerPrefs. Each frame it refreshes the AGE and
 * ENERGY labels and hides the action buttons once ENERGY runs out. The show and hide methods
 * toggle the choice panels and the dialog box. Day2MotherMadCheck, only at AGE 5, starts a chain
 * of delayed Invoke calls that shows narrator and mother lines, rolls a check and changes PRESSURE
 * through PlayerManager.
 */
using UnityEngine;
using TMPro;

public class ObjectManager : MonoBehaviour
{
    public PlayerManager playerManager;
    [SerializeField]
    private GameObject bookChoice;
    [SerializeField]
    private GameObject TVChoice;
    [SerializeField]
    private GameObject dialog;
    [SerializeField]
    private GameObject buttons;
    [SerializeField]
    private GameObject mom;
    [SerializeField]
    private TMP_Text dname;
    [SerializeField]
    private TMP_Text dcontent;

    [SerializeField]
    private TMP_Text age;
    [SerializeField]
    private TMP_Text energy;

    void Update()
    {
        age.text = "AGE: " + PlayerPrefs.GetInt("AGE").ToString();
        energy.text = "ENERGY: " + PlayerPrefs.GetInt("ENERGY").ToString();
        // Zero or less disables the buttons; AddEnergy clamps ENERGY at zero, so it cannot drop
        // below that through that method.
        if (PlayerPrefs.GetInt("ENERGY") <= 0) {
            buttons.SetActive(false);
        } else {
        buttons.SetActive(true);
        }
    }

    public void ShowBookChoice()
    {
        bookChoice.SetActive(true);
    }

    public void HideBookChoice()
    {
        bookChoice.SetActive(false);
    }

    public void ShowTVChoice()
    {
        TVChoice.SetActive(true);
    }

    public void HideTVChoice()
    {
        TVChoice.SetActive(false);
    }

    public void ShowDialog()
    {
        dialog.SetActive(true);
    }

    public void HideDialog()
    {
        dialog.SetActive(false);
    }
    /// <summary>
    /// Sets only the content text, so the name label keeps whichever speaker was shown last.
    /// </summary>
    public void newDialog(string content)
    {
        dcontent.text = content;
        dialog.SetActive(true);
    }

    public void newOtherDialog(string name, string content)
    {
        dname.text = name;
        dcontent.text = content;
        dialog.SetActive(true);
    }

    public void Day2MotherMadCheck() {
        if (PlayerPrefs.GetInt("AGE") == 5) {
            Day2MotherMad();
        }
    }

    private void Day2MotherMad() {
        // Each step schedules the next by method name with Invoke, so renaming a step method
        // breaks the chain without a compile error.
        Invoke("MommyCameHome", 3f);
    }

    private void MommyCameHome() {
        newOtherDialog("Narrator","Mommy came home from work and seem mad at you.");
        Invoke("MommyBlame", 3f);
        mom.SetActive(true);
    }

    private void MommyBlame() {
        newOtherDialog("Mother", "Why aren't you as good as the girl next door?");
        Invoke("Check", 3f);
    }

    private void Check() {
        newOtherDialog("Narrator", "You want to argue strongly for what is right. (10% Chance to succeed) (INTELLIGENCE exceed 20 will benefit you)");
        Invoke("Result", 5f);
    }

    private void Result() {
        // Each INTELLIGENCE point above 20 adds 5: at 24 the bonus is 20, and at 20 or below it is
        // clamped to 0.
        int intelligenceBonus = (PlayerPrefs.GetInt("INTELLIGENCE") - 20) * 5;
        if (intelligenceBonus < 0) {intelligenceBonus = 0;}
        // Random.Range with int arguments excludes the upper bound, so roll is 1 to 100.
        int roll = Random.Range(1, 101);
        newOtherDialog("Narrator", "Your result is " + roll.ToString() + " and additional " + intelligenceBonus.ToString() + " from your INTELLIGENCE (exceed 90 to succeed)");
        // Success needs roll plus bonus above 90; with no bonus a roll of 91 to 100 passes.
        if (roll + intelligenceBonus > 90) {
            Invoke("Pass", 5f);
        } else {
            Invoke("NotPass", 3f);
        }
    }

    private void Pass() {
        newOtherDialog("Narrator", "You made it, You proved that boys can do it too. (PRESURE -20)");
        playerManager.AddPressure(-20);
        mom.SetActive(false);
    }

    private void NotPass() {
        newOtherDialog("Narrator", "You didn't succeed in convincing your mom. (PRESURE +20)");
        playerManager.AddPressure(20);
        mom.SetActive(false);
    }
}
