// The start: plays the engine's part for the scripts in src/. It loads scene 1, then runs one frame a
// line read: "Escape" presses Escape, another first word presses the button of that name (the rest
// of the line is its argument), an empty line is a frame with no input.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class Player
{
    /// <summary>
    /// The one scene script that Frame drives: Load replaces it for scenes 1 and 2, and Frame finds
    /// buttons and Update on it by reflection.
    /// </summary>
    public static MonoBehaviour script;
    /// <summary>
    /// Every object Make creates for the current scene, in creation order; Load clears it, and the
    /// holder is never added, so the shown line lists only the script's fields.
    /// </summary>
    public static List<GameObject> objects = new List<GameObject>();
    public static bool running;
    static string[] hiddenAtStart = { "quitDialog", "SelectMode", "Rules_Panel", "Pause_Dialog", "RulesObj1", "RulesObj2", "RulesObj3" };
    /// <summary>
    /// DeclaredOnly limits reflection to members the script's own class declares, so inherited
    /// members are never filled or called.
    /// </summary>
    const BindingFlags own = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly;

    static void Main()
    {
        Load("1");
        string line;
        while (running && (line = Console.ReadLine()) != null)
        {
            Frame(line);
        }
    }

    // Scene 1 is the menu and scene 2 the game; a scene with no script here ends the run.
    public static void Load(string scene)
    {
        Console.WriteLine("scene " + scene);
        // Cleared first, or Frame would find the old request after every later frame and load the
        // scene again.
        Application.levelAsked = null;
        objects.Clear();
        GameObject holder = new GameObject("Scene");
        holder.AddComponent<AudioSource>();
        // Any other name, such as a scene requested through LoadLevel, stops the main loop; script
        // still holds the previous scene's script.
        running = scene == "1" || scene == "2";
        if (!running)
        {
            return;
        }
        script = scene == "1" ? holder.AddComponent<Main_Menu>() : holder.AddComponent<Pause>();

        // Fills the script's public and [SerializeField] fields, as the scene does.
        foreach (FieldInfo field in script.GetType().GetFields(own))
        {
            if (!field.IsPublic && !field.IsDefined(typeof(SerializeField)))
            {
                continue;
            }
            if (field.FieldType == typeof(GameObject))
            {
                field.SetValue(script, Make(field.Name));
            }
            else if (field.FieldType == typeof(GameObject[]))
            {
                // Every GameObject[] field gets the four rules pages, whatever its name; RulesObj0
                // starts shown and the other three start hidden.
                field.SetValue(script, new GameObject[] { Make("RulesObj0"), Make("RulesObj1"), Make("RulesObj2"), Make("RulesObj3") });
            }
            else if (field.FieldType == typeof(Camera[]))
            {
                Camera[] cameras = new Camera[4];
                for (int i = 0; i < 4; i++)
                {
                    // Camera i stands at (10i, 5, -10), so camera 2 is at (20, 5, -10); each is
                    // turned toward the holder at the origin.
                    cameras[i] = Make("GameCamera" + i).GetComponent<Camera>();
                    cameras[i].transform.position = new Vector3(10 * i, 5, -10);
                    cameras[i].transform.LookAt(holder.transform);
                }
                field.SetValue(script, cameras);
            }
            else if (field.FieldType == typeof(AudioClip))
            {
                // The clip takes the field's name, which PlayOneShot prints as "sound <name>".
                field.SetValue(script, new AudioClip { name = field.Name });
            }
        }
        // Awake and then Start run only after every field is set, because AddComponent here runs
        // neither.
        Call("Awake");
        Call("Start");
    }

    static GameObject Make(string name)
    {
        GameObject obj = new GameObject(name);
        obj.AddComponent<Camera>();
        obj.SetActive(Array.IndexOf(hiddenAtStart, name) < 0);
        objects.Add(obj);
        return obj;
    }

    static void Call(string method)
    {
        script.GetType().GetMethod(method, own)?.Invoke(script, null);
    }

    public static void Frame(string line)
    {
        // Splits into at most two parts: "SoundButtonClick sound111" gives a method name and
        // "sound111", and an empty line gives one empty word, so no button is pressed.
        string[] words = line.Trim().Split(' ', 2);
        Input.keyDown = words[0] == "Escape" ? KeyCode.Escape : KeyCode.None;
        if (words[0] != "" && words[0] != "Escape")
        {
            MethodInfo button = script.GetType().GetMethod(words[0], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            if (button == null)
            {
                Console.WriteLine("no button " + words[0]);
            }
            else
            {
                // A one-parameter button gets the rest of the line as a string, or "" when the
                // line has only one word; other buttons get no arguments.
                button.Invoke(script, button.GetParameters().Length == 1 ? new object[] { words.Length > 1 ? words[1] : "" } : null);
            }
        }
        // Update runs after the button in the same frame, and it sees Escape only in this frame,
        // because keyDown is reset right after.
        Call("Update");
        Input.keyDown = KeyCode.None;

        Console.WriteLine("shown: " + string.Join(" ", objects.FindAll(o => o.activeSelf).ConvertAll(o => o.name)));
        if (script is Pause pause)
        {
            Transform cam = pause.ActionCamera.transform;
            Console.WriteLine("ActionCamera " + cam.position + " " + cam.rotation + " fov " + cam.GetComponent<Camera>().fieldOfView);
        }
        // A quit takes priority over a level request; a requested level loads after this frame's
        // output, so the next line plays in the new scene.
        if (Application.quitAsked)
        {
            Console.WriteLine("quit");
            running = false;
        }
        else if (Application.levelAsked != null)
        {
            Load(Application.levelAsked);
        }
    }
}
