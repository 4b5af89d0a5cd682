/*
 * Runs the game with no engine behind it. It picks the PlayerPrefs file from the first argument,
 * registers the scenes, asks for MainMenu and runs one 60 Hz frame. It then reads standard input a
 * line at a time. Run either advances frames with optional key or touch input, lists the prefs, or
 * finds an object by name and uses reflection on its scripts: calling a public method, setting a
 * public field, listing members, or sending collision and trigger messages. A failing command
 * prints its exception type and message, and the loop goes on until input ends or the game quits.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

// The host: names the PlayerPrefs file, loads MainMenu and takes one command a line (README).
PlayerPrefs.file = args.Length > 0 ? args[0] : "playerprefs.txt";
Scenes.Register();
Application.LoadLevel("MainMenu");
// LoadLevel only records the name; this frame builds MainMenu and runs its first Awake, Start and
// Update.
Host.Frame(1 / 60f);
string line;
while (!Host.quit && (line = Console.ReadLine()) != null)
{
    // A blank or all-space line yields no words and is skipped; repeated spaces add no empty
    // words.
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    try
    {
        if (words.Length > 0)
            Run(words);
    }
    catch (Exception e)
    {
        Console.WriteLine("error: " + e.GetType().Name + ": " + e.Message);
    }
}

static void Run(string[] words)
{
    switch (words[0])
    {
        case "wait":
            // Seconds become 60 Hz frames, rounded: "wait 0.5" runs 30 frames, "wait 0.01" runs
            // one, and zero or less runs none. It stops early once the game quits.
            for (int i = (int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) * 60); i > 0 && !Host.quit; i--)
                Host.Frame(1 / 60f);
            return;
        case "key":
            // The press goes into the next frame's key set, so GetKeyDown sees it during this one
            // frame only.
            Host.Press(Enum.Parse<KeyCode>(words[1]));
            Host.Frame(1 / 60f);
            return;
        case "touch":
            Host.Touch(Enum.Parse<TouchPhase>(words[1]), float.Parse(words[2], CultureInfo.InvariantCulture), float.Parse(words[3], CultureInfo.InvariantCulture));
            Host.Frame(1 / 60f);
            return;
        case "prefs":
            foreach (var pref in PlayerPrefs.all)
                Console.WriteLine(pref.Key + " = " + pref.Value);
            return;
        case "click":
        case "set":
        case "show":
        case "enter":
        case "stay":
        case "exit":
        case "hit":
            break;
        default:
            Console.WriteLine("unknown command: " + words[0]);
            return;
    }
    GameObject target = Host.Find(words[1]);
    if (target == null)
    {
        Console.WriteLine("no object named " + words[1]);
        return;
    }
    switch (words[0])
    {
        case "click":
            foreach (MonoBehaviour script in target.GetComponents<MonoBehaviour>())
            {
                // The first script, in component order, with a public instance method of that name
                // is called; a fourth word is passed as its single int argument.
                MethodInfo method = script.GetType().GetMethod(words[2], BindingFlags.Public | BindingFlags.Instance);
                if (method != null)
                {
                    method.Invoke(script, words.Length > 3 ? new object[] { int.Parse(words[3]) } : null);
                    return;
                }
            }
            Console.WriteLine("no method " + words[2] + " on " + words[1]);
            return;
        case "set":
            foreach (MonoBehaviour script in target.GetComponents<MonoBehaviour>())
            {
                FieldInfo field = script.GetType().GetField(words[2], BindingFlags.Public | BindingFlags.Instance);
                if (field != null)
                {
                    field.SetValue(script, Convert.ChangeType(words[3], field.FieldType, CultureInfo.InvariantCulture));
                    return;
                }
            }
            Console.WriteLine("no field " + words[2] + " on " + words[1]);
            return;
        case "show":
            Console.WriteLine(target.name + " active: " + target.activeSelf);
            foreach (Component component in target.GetComponents<Component>())
                foreach (MemberInfo member in component.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance))
                    if (member.DeclaringType != typeof(Component) && member.DeclaringType != typeof(UnityEngine.Object)
                        && (member is FieldInfo || member is PropertyInfo { CanRead: true }))
                        Console.WriteLine("  " + component.GetType().Name + "." + member.Name + " = "
                            + Format(member is FieldInfo f ? f.GetValue(component) : ((PropertyInfo)member).GetValue(component)));
            return;
        case "hit":
            target.SendMessage("OnCollisionEnter", new Collision(Other(words[2])));
            return;
        default:
            // "enter", "stay" and "exit" become OnTriggerEnter, OnTriggerStay and OnTriggerExit.
            // The argument is the other object's first Collider, or null if it has none.
            target.SendMessage("OnTrigger" + char.ToUpper(words[0][0]) + words[0].Substring(1), Other(words[2]).GetComponent<Collider>());
            return;
    }
}

static GameObject Other(string name) => Host.Find(name) ?? throw new ArgumentException("no object named " + name);

// Order matters: Component comes before Object because it derives from it, and string before
// IEnumerable because a string is enumerable. Arrays print element by element, as in "[Countdown0,
// Countdown1, Countdown2]", and numbers use the invariant culture.
static string Format(object value) => value switch
{
    null => "null",
    Component component => component.gameObject?.name,
    UnityEngine.Object obj => obj.name,
    string text => text,
    IEnumerable items => "[" + string.Join(", ", items.Cast<object>().Select(Format)) + "]",
    IFormattable number => number.ToString(null, CultureInfo.InvariantCulture),
    _ => value.ToString()
};
