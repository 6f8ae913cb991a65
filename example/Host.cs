// The host's part of Unity: it holds the scenes as Build Settings would, runs the player loop
// and turns typed lines into taps, keys and button clicks (see README.md).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Host
{
    static AdServer adServer;

    public static AdServer Ads => adServer ??= new AdServer(Path.Combine(AppContext.BaseDirectory, "AdServer"));

    // An optional build index to play from, as the editor plays the scene that is open.
    public static void Main(string[] args)
    {
        Start(null, args.Length > 0 ? int.Parse(args[0]) : 0);
        string line;
        while (!Engine.quitting && (line = Console.ReadLine()) != null)
        {
            Do(line);
        }
        Stop();
    }

    // Loads a scene (0 unless told) with the PlayerPrefs kept in the given file (or the stand-in's
    // own) and runs its first frame.
    public static void Start(string prefsFile, int scene = 0)
    {
        Engine.Reset(prefsFile);
        Scenes.Register();
        SceneManager.Load(scene);
        Engine.Frame();
    }

    // The end of input closes the program as a quit does.
    public static void Stop()
    {
        if (!Engine.closed)
        {
            Engine.Close();
        }
    }

    public static void Do(string line)
    {
        string[] word = line.Trim().Split(' ', 4, StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (word.FirstOrDefault())
            {
                case null:
                    break;
                case "wait":
                    for (int i = (int)Math.Round(float.Parse(word[1], CultureInfo.InvariantCulture) / Engine.FrameTime); i > 0 && !Engine.quitting; i--)
                    {
                        Engine.Frame();
                    }
                    break;
                case "click":
                    Click(word[1], word[2], word.Length > 3 ? word[3] : null);
                    break;
                case "set":
                    Set(word[1], word[2]);
                    break;
                case "key":
                    Input.keyUp = Enum.Parse<KeyCode>(word[1]);
                    Engine.Frame();
                    Input.keyUp = KeyCode.None;
                    break;
                case "show":
                    Show(line.Trim().Substring(4).Trim());
                    break;
                case "gizmos":
                    DrawGizmos();
                    break;
                default:
                    Console.WriteLine("Unknown command: " + word[0]);
                    break;
            }
        }
        catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException || e is InvalidCastException)
        {
            Console.WriteLine("Can't read '" + line + "': " + e.Message);
        }
    }

    // A tap on the object, then the method as a Button's OnClick calls it: on the first component
    // (or the object itself) that has it, of the object or of the one named before a dot. A Button
    // that is not interactable takes no tap; the tap lasts one frame.
    static void Click(string name, string method, string arg)
    {
        string[] via = method.Split('.');
        GameObject go = GameObject.Find(name), on = via.Length > 1 ? GameObject.Find(via[0]) : go;
        method = via.Last();
        if (go == null || on == null)
        {
            Console.WriteLine("No active object named " + (go == null ? name : via[0]));
            return;
        }
        if (go.GetComponent<Selectable>() is Selectable button && !button.interactable)
        {
            Console.WriteLine(name + " is not interactable");
            return;
        }
        foreach (object target in on.components.Cast<object>().Append(on))
        {
            MethodInfo m = target.GetType().GetMethods().FirstOrDefault(x => x.Name == method && x.GetParameters().Length == (arg == null ? 0 : 1));
            if (m != null)
            {
                object[] args = arg == null ? null : new[] { Value(arg, m.GetParameters()[0].ParameterType) };
                Input.touches = new[] { new Touch { position = new Vector2(go.transform.position.x, go.transform.position.y) } };
                object result = Engine.Call(() => m.Invoke(target, args));
                if (m.ReturnType != typeof(void))
                {
                    Console.WriteLine(method + ": " + result);
                }
                Engine.Frame();
                Input.touches = new Touch[0];
                return;
            }
        }
        Console.WriteLine(on.name + " has no method " + method);
    }

    // A component argument names the active object that holds it.
    static object Value(string text, Type type) =>
        typeof(Component).IsAssignableFrom(type) ? GameObject.Find(text)?.components.FirstOrDefault(type.IsInstanceOfType)
        : Convert.ChangeType(text, type, CultureInfo.InvariantCulture);

    // The user moves a Slider or flips a Toggle; OBJECT.FIELD sets what the kit's own code would.
    static void Set(string target, string value)
    {
        string[] part = target.Split('.');
        GameObject go = GameObject.Find(part[0]);
        FieldInfo field = null;
        Component holder = go?.components.FirstOrDefault(c => part.Length > 1 && (field = c.GetType().GetField(part[1])) != null);
        if (holder != null)
        {
            field.SetValue(holder, Value(value, field.FieldType));
        }
        else if (go?.GetComponent<Slider>() is Slider slider && part.Length == 1)
        {
            slider.value = float.Parse(value, CultureInfo.InvariantCulture);
        }
        else if (go?.GetComponent<Toggle>() is Toggle toggle && part.Length == 1)
        {
            toggle.isOn = bool.Parse(value);
        }
        else
        {
            Console.WriteLine("Nothing to set at " + target);
        }
    }

    static void Show(string name)
    {
        if (name.Length == 0)
        {
            Console.WriteLine("scene " + SceneManager.GetActiveScene().name + ", time " + Time.time.ToString("F2", CultureInfo.InvariantCulture) + ", timeScale " + Time.timeScale);
            foreach (Text text in Object.FindObjectsOfType<Text>().Where(t => t.text.Length > 0))
            {
                Console.WriteLine(text.name + ": " + text.text);
            }
            return;
        }
        GameObject go = Engine.objects.FirstOrDefault(g => g.name == name);
        if (go == null)
        {
            Console.WriteLine("No object named " + name);
            return;
        }
        List<string> state = new List<string> { "active " + go.activeInHierarchy };
        foreach (Component c in go.components)
        {
            state.Add(c switch
            {
                Text t => "text \"" + t.text + "\", colour " + t.color,
                Image i => "sprite " + i.sprite?.name + ", colour " + i.color + ", fill " + i.fillAmount.ToString(CultureInfo.InvariantCulture),
                RawImage r => "texture " + r.texture?.name + ", enabled " + r.enabled,
                Slider s => "value " + s.value.ToString(CultureInfo.InvariantCulture),
                Toggle t => "on " + t.isOn,
                Selectable s => "interactable " + s.interactable,
                _ => null
            });
        }
        state.Add("position " + go.transform.position + ", scale " + go.transform.localScale);
        Console.WriteLine(name + ": " + string.Join(", ", state.Where(s => s != null)));
    }

    // As the editor's Scene view: each active OnDrawGizmos, and the shapes it draws.
    static void DrawGizmos()
    {
        foreach (MonoBehaviour b in Object.FindObjectsOfType<MonoBehaviour>().Where(b => b.enabled))
        {
            Gizmos.drawn.Clear();
            Engine.Send(b, "OnDrawGizmos");
            Gizmos.drawn.ForEach(shape => Console.WriteLine(b.name + ": " + shape));
        }
    }
}
