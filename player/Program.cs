// The start: the host's part and no more. It makes the GameManager object as the scene would, steps the frames,
// and delivers taps as the scene's buttons would (one public method, at most one int or string argument).
// Input lines: tap <object-or-component>[#n] <Method> [arg] | wait <seconds> | look
// (<object>:<Component> reaches that component on the named object, as the scene would have it there)
using System;
using System.Linq;
using System.Reflection;
using LorneRa;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// Runs the game from standard input. Main creates the GameManager object, lets a little time pass,
/// and then reads commands until input ends. Each command is echoed, then passed to Tap, to a timed
/// step, or to Look. Tap finds an active component by class name, by an object:component pair, or
/// by object name. It then picks a public method that fits the optional single argument and calls
/// it through reflection. Exceptions thrown inside that method are logged. Look prints the active
/// windows, the current mission, the bag item names and each visible non-empty Text.
/// </summary>
public static class Program
{
    public static void Main()
    {
        new GameObject("GameManager").AddComponent<GameManager>();
        // Steps 0.1 seconds before any input is read, so setup that starts when the GameManager
        // object is created has time to run before the first command.
        StandIn.Step(0.1f);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // The limit of four parts keeps the remainder of the line in the last part. For
            // example, "tap A B hello world" gives the argument "hello world".
            string[] parts = line.Trim().Split(' ', 4, StringSplitOptions.RemoveEmptyEntries);
            // Blank lines and lines that begin with # are skipped without being echoed.
            if (parts.Length == 0 || parts[0].StartsWith("#")) continue;
            // Echoes each command before its output, so the transcript shows which command caused
            // what.
            Console.WriteLine("> " + line.Trim());
            switch (parts[0])
            {
                // A tap needs both a target and a method. A shorter tap line falls through to the
                // usage message.
                case "tap" when parts.Length >= 3:
                    Tap(parts[1], parts[2], parts.Length > 3 ? parts[3] : null);
                    // A short step after each tap lets work deferred to the next frame run before
                    // the next line is read.
                    StandIn.Step(0.02f);
                    break;
                case "wait" when parts.Length == 2:
                    // Invariant culture makes "0.5" parse the same on every locale. A value that
                    // is not a number throws out of Main.
                    StandIn.Step(float.Parse(parts[1], System.Globalization.CultureInfo.InvariantCulture));
                    break;
                case "look":
                    Look();
                    break;
                default:
                    Console.WriteLine("? tap <object-or-component>[#n] <Method> [arg] | wait <seconds> | look");
                    break;
            }
        }
    }

    // 按场景里按钮的方式调用: 先按组件类名找, 再按物体名找 (#n 取第 n 个)
    static void Tap(string target, string method, string arg)
    {
        string[] nameAndIndex = target.Split('#');
        // The index after # is zero-based, so "Foo#1" selects the second match. The index defaults
        // to 0.
        int n = nameAndIndex.Length > 1 ? int.Parse(nameAndIndex[1]) : 0;
        // FindObjectsOfType returns only active objects, which is why the failure message says "no
        // active".
        Component[] all = Object.FindObjectsOfType<Component>();
        Component[] found;
        // 物体:组件 (如 m_MissPage_0:MissPagePuzzle): 场景里挂在该物体上的组件, 占位物体上 GetComponent 会补上
        string[] objectAndComponent = nameAndIndex[0].Split(':');
        if (objectAndComponent.Length == 2)
        {
            // The type is matched by its simple name in the GameManager's assembly. If two types
            // share a name, the first one found wins. An unknown name yields no matches.
            Type type = typeof(GameManager).Assembly.GetTypes().FirstOrDefault(t => t.Name == objectAndComponent[1]);
            // An object with several components appears several times in the list, so Distinct
            // reduces it to one entry before GetComponent looks up the wanted type.
            found = type == null ? new Component[0] : all.Where(c => c.gameObject.name == objectAndComponent[0]).Select(c => c.gameObject)
                .Distinct().Select(o => o.GetComponent(type)).Where(c => c != null).ToArray();
        }
        else
        {
            // This compares the runtime type's name, so a subclass is found by its own class name,
            // not by its base class name.
            found = all.Where(c => c.GetType().Name == nameAndIndex[0]).ToArray();
            if (found.Length == 0)
            {
                // The fallback by object name keeps only components whose type has a public method
                // with the tapped name.
                found = all.Where(c => c.gameObject.name == nameAndIndex[0] && c.GetType().GetMethod(method) != null).ToArray();
            }
        }
        // This covers both an empty match list and an index past the last match.
        if (n >= found.Length)
        {
            Console.WriteLine("tap: no active " + target + " with " + method);
            return;
        }
        int given = arg == null ? 0 : 1;
        // Picks the first public method, inherited methods included, with the tapped name. Its
        // leading parameter must be int or string when an argument was given, and all its other
        // parameters must be optional. For example, "tap X Btn_Move 1" fits Btn_Move(int), and a
        // tap without an argument needs a method whose parameters are all optional.
        MethodInfo info = found[n].GetType().GetMethods().FirstOrDefault(m => m.Name == method && m.GetParameters().Length >= given
            && m.GetParameters().Skip(given).All(p => p.IsOptional)
            && m.GetParameters().Take(given).All(p => p.ParameterType == typeof(int) || p.ParameterType == typeof(string)));
        if (info == null)
        {
            Console.WriteLine("tap: " + found[n].GetType().Name + " has no public " + method + " taking " + (arg == null ? "no argument" : "one int or string"));
            return;
        }
        // 其余参数取默认值 (如 PopAddItem 的 ShowProp, Floating)
        object[] args = info.GetParameters().Select(p => p.IsOptional ? p.DefaultValue : null).ToArray();
        if (arg != null)
        {
            // The single argument always fills the first parameter. It is parsed as an int when
            // that parameter is an int, and a non-numeric value then throws.
            args[0] = info.GetParameters()[0].ParameterType == typeof(int) ? (object)int.Parse(arg) : arg;
        }
        try
        {
            info.Invoke(found[n], args);
        }
        catch (TargetInvocationException e)
        {
            // Exceptions from inside the tapped method arrive wrapped in
            // TargetInvocationException. They are logged and the input loop continues. Other
            // exceptions are not caught here.
            Debug.LogException(e.InnerException);
        }
    }

    static void Look()
    {
        Console.WriteLine("windows: " + string.Join(", ", Object.FindObjectsOfType<WindowBase>().Select(w => w.GetType().Name)));
        // Instance stays null until a MissionManager has run Awake, so it is checked before
        // m_MissionNow is read.
        MissionBase mission = MissionManager.Instance != null ? MissionManager.Instance.m_MissionNow : null;
        Console.WriteLine("mission: " + (mission != null ? mission.GetType().Name : "none"));
        // Bag items without an m_Info are left out.
        Console.WriteLine("bag: " + string.Join(", ", Object.FindObjectsOfType<BagItem>().Where(b => b.m_Info != null).Select(b => b.m_Info.m_ItemName)));
        foreach (Text text in Object.FindObjectsOfType<Text>())
        {
            // Only enabled Text components with a non-empty string are printed, each labelled with
            // its object's name.
            if (text.enabled && !string.IsNullOrEmpty(text.text))
            {
                Console.WriteLine("text " + text.gameObject.name + ": " + text.text);
            }
        }
    }
}
