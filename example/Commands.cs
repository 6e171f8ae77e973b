// Reads a player's typed commands and plays them on the running scenes.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Commands
{
    public void Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        switch (words[0] + words.Length)
        {
            case "click2": Click(words[1]); break;
            case "wait2": Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture)); break;
            case "move3": Move(words[1], words[2]); break;
            case "key2": Key(words[1]); break;
            case "show1": Show(); break;
            default: Console.WriteLine("Commands: click NAME, wait SECONDS, move NAME TARGET, key NAME, show"); break;
        }
    }

    /// <summary>The first active object of that name, or null.</summary>
    public static GameObject Find(string name) => Engine.ActiveObjects.FirstOrDefault(g => g.name == name);

    static void Click(string name)
    {
        Button button = Find(name)?.GetComponent<Button>();
        if (button == null) Console.WriteLine("No active button " + name);
        else if (!button.interactable) Console.WriteLine(name + " is not interactable");
        else button.onClick.Invoke();
    }

    static void Move(string name, string targetName)
    {
        GameObject item = Find(name), target = Find(targetName);
        if (item == null || target == null)
        {
            Console.WriteLine("No active object " + (item == null ? name : targetName));
            return;
        }
        item.transform.position = target.transform.position;
        item.transform.rotation = target.transform.rotation;
    }

    static void Key(string name)
    {
        if (!Enum.TryParse(name, true, out KeyCode key))
        {
            Console.WriteLine("Keys: " + string.Join(", ", Enum.GetNames(typeof(KeyCode)).Skip(1)));
            return;
        }
        Input.Press(key);
        Engine.Step();
        Engine.Step();
    }

    static void Show()
    {
        Console.WriteLine("Scene: " + SceneManager.GetActiveScene().name);
        foreach (GameObject g in Engine.ActiveObjects)
        {
            Text text = g.GetComponent<Text>();
            Image image = g.GetComponent<Image>();
            Button button = g.GetComponent<Button>();
            if (text == null && image == null) continue;
            Console.WriteLine("  " + g.name + (button == null ? "" : button.interactable ? " [button]" : " [button, locked]")
                + (text != null ? " \"" + text.text + "\"" : "")
                + (image != null && button == null ? " fill " + image.fillAmount.ToString("0.00", CultureInfo.InvariantCulture) : ""));
        }
    }
}
