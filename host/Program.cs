// The start: does Unity's part. It builds the scenes, runs the frames, and turns typed lines into clicks.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    /// <summary>
    /// Prints the opening screen, then plays one line per input line until Console.ReadLine returns
    /// null at the end of input, printing each result.
    /// </summary>
    public static void Main()
    {
        Console.WriteLine(Start());
        for (string line; (line = Console.ReadLine()) != null;)
        {
            Console.WriteLine(Run(line));
        }
    }

    /// <summary>
    /// Assigning into the dictionary replaces any earlier builder, so Start can run again, as each
    /// test does. LoadScene only records the name, so the Name scene is built inside the Frame call
    /// that follows.
    /// </summary>
    public static string Start()
    {
        SceneManager.scenes["Name"] = BuildName;
        SceneManager.scenes["Main"] = BuildMain;
        SceneManager.scenes["Stats"] = BuildStats;
        SceneManager.LoadScene("Name");
        PlayerLoop.Frame();
        return Screen();
    }

    // Plays a typed line, runs a frame and returns the screen, or says why it can't.
    public static string Run(string line)
    {
        // With a limit of 2 the first word is the command or object name and the rest stays whole,
        // so "Objects newOtherDialog Mother Why not?" gives "Objects" and "newOtherDialog Mother
        // Why not?".
        string[] words = line.Trim().Split(' ', 2);
        string rest = words.Length > 1 ? words[1] : "";
        string error = words[0] switch
        {
            "type" => Type(rest),
            "wait" => Wait(rest),
            _ => Click(words[0], rest),
        };
        // When a line fails, no frame runs, so the time of the player loop does not advance.
        if (error != null)
        {
            return error;
        }
        PlayerLoop.Frame();
        return Screen();
    }

    static string Type(string text)
    {
        // Only the first active input field, in creation order, gets the text. A null result means
        // success.
        foreach (TMP_InputField field in PlayerLoop.Active().OfType<TMP_InputField>())
        {
            field.text = text;
            return null;
        }
        return "No input field is shown.";
    }

    static string Wait(string seconds)
    {
        // TryParse fails on a missing or non-numeric argument, so "wait" alone returns this
        // message.
        if (!decimal.TryParse(seconds, NumberStyles.Number, CultureInfo.InvariantCulture, out decimal left))
        {
            return "wait takes a number of seconds.";
        }
        // Uses decimal steps so that "wait 3" runs exactly 30 frames of 0.1 seconds. Run then adds
        // one more frame. A zero or negative wait runs none.
        for (; left > 0; left -= PlayerLoop.frameTime)
        {
            PlayerLoop.Frame();
        }
        return null;
    }

    // Calls a public method of the shown object; the last argument takes the rest of the line.
    static string Click(string objectName, string rest)
    {
        string[] call = rest.Split(' ', 2);
        // Searches the components on active objects with that name. The first one that declares
        // the method wins. DeclaredOnly keeps inherited members, such as MonoBehaviour.Invoke, out
        // of reach.
        foreach (MonoBehaviour component in PlayerLoop.Active().Where(c => c.gameObject.name == objectName))
        {
            MethodInfo method = component.GetType().GetMethod(call[0], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            if (method == null)
            {
                continue;
            }
            ParameterInfo[] parameters = method.GetParameters();
            // Limiting the split to the parameter count makes the last argument keep its spaces:
            // for two parameters, "Mother Why not?" gives "Mother" and "Why not?". A method
            // without parameters ignores any extra words. Too few words make the conversion index
            // past the end.
            string[] arguments = call.Length > 1 ? call[1].Split(' ', parameters.Length) : new string[0];
            try
            {
                // Conversion errors come from the Select, before the call, and are caught below.
                // Exceptions thrown inside the called method arrive wrapped in
                // TargetInvocationException and pass through.
                method.Invoke(component, parameters.Select((p, i) => Convert.ChangeType(arguments[i], p.ParameterType, CultureInfo.InvariantCulture)).ToArray());
                return null;
            }
            catch (Exception e) when (e is FormatException || e is OverflowException || e is IndexOutOfRangeException)
            {
                // Lists the parameter types by their runtime names, such as Int32 or String.
                return objectName + " " + call[0] + " takes " + string.Join(", ", parameters.Select(p => p.ParameterType.Name));
            }
        }
        // Reached both when no active object has that name and when none of its components
        // declares the method.
        return "No shown object or command '" + objectName + "' with a button '" + call[0] + "'.";
    }

    // Each shown object, its text, and its y position where it is not 0.
    static string Screen() => string.Join(Environment.NewLine, PlayerLoop.objects.Where(o => o.activeInHierarchy).Select(o =>
        o.name + o.components.Select(c => (c as TMP_Text)?.text ?? (c as TMP_InputField)?.text).Where(t => t != null).Select(t => ": " + t).FirstOrDefault()
        + (o.transform.position.y == 0 ? "" : " (y = " + o.transform.position.y.ToString(CultureInfo.InvariantCulture) + ")"))
        .Prepend("--- " + PlayerLoop.scene));

    /// <summary>
    /// Confirm's GetName receives the input field through its public field. No Wire call is needed
    /// here.
    /// </summary>
    static void BuildName()
    {
        TMP_InputField input = new GameObject("nameInput").AddComponent<TMP_InputField>();
        new GameObject("Confirm").AddComponent<GetName>().myInputField = input;
    }

    /// <summary>
    /// The creation order below fixes the order of the screen lines and of the Start and Update
    /// calls. dname and dcontent are children of dialog, so hiding dialog hides them through
    /// activeInHierarchy.
    /// </summary>
    static void BuildMain()
    {
        PlayerManager player = new GameObject("Player").AddComponent<PlayerManager>();
        ObjectManager objects = new GameObject("Objects").AddComponent<ObjectManager>();
        // The two managers reference each other, so both must exist before either field is set.
        player.objectManager = objects;
        objects.playerManager = player;
        Wire(objects, "bookChoice", Panel("bookChoice", false));
        Wire(objects, "TVChoice", Panel("TVChoice", false));
        GameObject dialog = Panel("dialog", false);
        Wire(objects, "dialog", dialog);
        Wire(objects, "dname", Text("dname", dialog));
        Wire(objects, "dcontent", Text("dcontent", dialog));
        Wire(objects, "buttons", Panel("buttons", true));
        Wire(objects, "mom", Panel("mom", false));
        Wire(objects, "age", Text("age"));
        Wire(objects, "energy", Text("energy"));
        TMP_Text name = Text("playerName");
        name.gameObject.AddComponent<SetPlayerName>().nameTMPText = name;
        GameObject dangban = new GameObject("dangban");
        dangban.AddComponent<DangbanMoveScript>().dangban = dangban;
        new GameObject("Scenes").AddComponent<SceneManager__>();
    }

    static void BuildStats()
    {
        // The keys are the PlayerPrefs names that each StatsDisplayer is given as statsName.
        foreach (string key in new[] { "STRENGTH", "INTELLIGENCE", "CHARM", "PRESSURE", "ART", "LITERATURE", "AGE", "ENERGY" })
        {
            TMP_Text text = Text(key);
            StatsDisplayer displayer = text.gameObject.AddComponent<StatsDisplayer>();
            Wire(displayer, "statsName", key);
            Wire(displayer, "text", text);
        }
        new GameObject("Scenes").AddComponent<SceneManager__>();
    }

    // Sets a private [SerializeField] field, as Unity's scene loading does.
    static void Wire(MonoBehaviour target, string field, object value)
    {
        // Only non-public instance fields are searched. A misspelt name makes GetField return
        // null, and SetValue then throws.
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
    }

    static GameObject Panel(string name, bool shown)
    {
        GameObject panel = new GameObject(name);
        panel.SetActive(shown);
        return panel;
    }

    /// <summary>
    /// The parent lets a hidden panel hide this text as well.
    /// </summary>
    static TMP_Text Text(string name, GameObject parent = null) => new GameObject(name, parent).AddComponent<TMP_Text>();
}
