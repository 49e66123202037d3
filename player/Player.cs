// The player: it does the host's part that Unity would. It builds each scene in code, as the Inspector
// would have wired it, runs frames on the stand-in's clock (stubs/), and takes a user's commands, one a
// line, from standard input: press NAME, type FIELD TEXT, tap X Y, wait SECONDS, scan NAME.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Player
{
    static readonly Dictionary<string, GameObject> named = new Dictionary<string, GameObject>();

    public static void Main(string[] args)
    {
        Open(args.Length > 0 ? args[0] : "MainMenu");
        string line;
        while (!Engine.Quit && (line = Console.ReadLine()) != null)
            Do(line);
    }

    /// <summary>Opens a scene by name, as opening it in the editor would, with the clock at zero.</summary>
    public static void Open(string scene)
    {
        Engine.Scenes = new (string, Action)[] { ("MainMenu", BuildMainMenu), ("AR", BuildAR), ("Test", BuildTest), ("Test2", BuildTest2) };
        int index = Array.FindIndex(Engine.Scenes, s => s.name == scene);
        Engine.Boot(index < 0 ? 0 : index);
    }

    public static void Do(string line)
    {
        string[] words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        string argument = words.Length > 1 ? words[1] : "";
        string rest = words.Length > 2 ? words[2] : "";
        Engine.Guard(() =>
        {
            switch (words.FirstOrDefault())
            {
                case null:
                    break;
                case "press":
                    Press(argument);
                    break;
                case "type":
                    InputField field = GameObject.Find(argument)?.GetComponent<InputField>();
                    if (field == null)
                        Engine.Print($"no field {argument} here");
                    else
                        field.text = rest;
                    break;
                case "tap":
                    Input.mousePosition = new Vector3(float.Parse(argument, CultureInfo.InvariantCulture), float.Parse(rest, CultureInfo.InvariantCulture), 0);
                    foreach (IPointerClickHandler handler in Engine.Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<IPointerClickHandler>()).ToList())
                        handler.OnPointerClick(new PointerEventData());
                    break;
                case "wait":
                    Engine.Advance(double.Parse(argument, CultureInfo.InvariantCulture));
                    break;
                case "scan":
                    if (!Vuforia.CameraDevice.Instance.Sees(argument))
                        Engine.Print($"no image target {argument} here");
                    break;
                default:
                    Engine.Print($"unknown command {words[0]}");
                    break;
            }
        });
        Engine.EndOfFrame();
    }

    static void Press(string button)
    {
        GameObject manager = GameObject.Find("ScriptManager");
        if (button == "Play" && manager != null)
        {
            // The AR scene's Play button, its OnClick list in order.
            manager.GetComponent<MainController>().PlayAnimation();
            manager.GetComponent<MainController>().PlaySound();
            manager.GetComponent<SubtitleController>().startSubtitle();
            manager.GetComponent<TimelineController>().PlayTimeline();
            return;
        }
        foreach (MonoBehaviour b in Engine.Behaviours())
        {
            MethodInfo method = b.GetType().GetMethod(button, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
            if (method != null)
            {
                method.Invoke(b, null);
                return;
            }
        }
        Engine.Print($"no button {button} here");
    }

    /// <summary>The scene's object of that name, made on first use.</summary>
    static GameObject Obj(string name)
    {
        if (!named.TryGetValue(name, out GameObject o))
            named[name] = o = new GameObject(name);
        return o;
    }

    static T Add<T>(string name) where T : Component => Obj(name).GetComponent<T>() ?? Obj(name).AddComponent<T>();

    /// <summary>Sets each of b's public fields that is still empty, as the Inspector would: an object, label,
    /// input field or timeline by the field's name, a clip named as the field, a sound source on b's object.</summary>
    static T Wire<T>(T b) where T : MonoBehaviour
    {
        foreach (FieldInfo f in b.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            Type type = f.FieldType;
            if (f.GetValue(b) != null || !typeof(UnityEngine.Object).IsAssignableFrom(type))
                continue;
            f.SetValue(b, type == typeof(GameObject) ? Obj(f.Name)
                : type == typeof(AudioClip) ? new AudioClip { name = f.Name }
                : type == typeof(AudioSource) ? b.gameObject.AddComponent<AudioSource>()
                : Obj(f.Name).GetComponents<Component>().FirstOrDefault(type.IsInstanceOfType) ?? Obj(f.Name).AddComponent(type));
        }
        return b;
    }

    static void BuildMainMenu()
    {
        named.Clear();
        Obj("panelAbout").SetActive(false);
        OpenHyperlinks about = Add<OpenHyperlinks>("abouttext");
        about.transform.SetParent(Obj("panelAbout").transform);
        about.pTextMeshPro = about.GetComponent<TextMeshProUGUI>();
        about.pTextMeshPro.text = "Edukasi hoax. <link=\"https://example.org/hoax\">Tentang hoax</link> | <link=\"https://example.org/kontak\">Kontak</link>";
        Add<Animator>("character");
        Add<AnimationController>("character").AnimName = "Idle";
        Wire(Add<MainMenu>("MainMenu"));
    }

    static void BuildAR()
    {
        named.Clear();
        foreach (FieldInfo f in typeof(MainController).GetFields())
            if (f.Name.StartsWith("Plane"))
                Obj(f.Name).SetActive(false);
            else if (f.Name.StartsWith("Character"))
                Add<Animator>(f.Name);
        Obj("Character4b").SetActive(false);
        Engine.Prefab(Obj("moneystack")).AddComponent<Rigidbody>().isKinematic = true;
        MainController main = Wire(Add<MainController>("ScriptManager"));
        Wire(Add<SubtitleController>("ScriptManager"));
        TimelineController faces = Wire(Add<TimelineController>("ScriptManager"));
        // The 001 mouth timeline holds an audio preview track with the 001 narration.
        var preview = new Klak.Timeline.AudioPreviewTrack();
        preview.clips.Add(new Klak.Timeline.AudioPreview { template = { clip = main.clip1 } });
        var mouth = new UnityEngine.Timeline.TimelineAsset();
        mouth.tracks.Add(preview);
        faces.mouth1timeline.playableAsset = mouth;
        Wire(Add<PropsController>("ScriptManager"));
        for (int i = 1; i <= 5; i++)
        {
            string target = "00" + i;
            Add<Vuforia.TrackableBehaviour>(target).TrackableName = target;
            Add<TargetController>(target);
        }
    }

    static void BuildTest()
    {
        named.Clear();
        Engine.Prefab(Obj("doi"));
        Wire(Add<Test>("Test"));
    }

    static void BuildTest2()
    {
        named.Clear();
        Wire(Add<Test2>("Test2"));
    }
}
