using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The console host: plays the game's scenes in the engine stand-in by typed commands. After each
/// command one frame runs (wait runs its own frames).
/// </summary>
public static class Host
{
    /// <summary>
    /// Numbers are parsed and printed with the invariant culture, so "0.5" reads the same whatever
    /// the machine's locale.
    /// </summary>
    static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;

    public static void Begin()
    {
        Engine.Reset();
        Engine.Builder = Scenes.Build;
        Engine.Load(0);
    }

    public static void Do(string line)
    {
        string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (word.Length == 0) return;
        // A missing argument becomes "", so a name lookup fails with a "no ..." message instead of
        // an index error.
        string arg(int i) => i < word.Length ? word[i] : "";
        switch (word[0].ToLowerInvariant())
        {
            case "click":
                // Only registered, active buttons match, and names are compared ignoring case.
                // Gameplay has three objects named Restart in three panels, so "click restart"
                // picks whichever one is in an active panel.
                var button = Scenes.buttons.Keys.FirstOrDefault(b => string.Equals(b.name, arg(1), StringComparison.OrdinalIgnoreCase) && b.activeInHierarchy);
                if (button) Scenes.buttons[button]();
                else Console.WriteLine($"no button {arg(1)}");
                break;
            case "slide":
                var slider = Find(arg(1))?.GetComponent<Slider>();
                if (slider) slider.value = float.Parse(arg(2), Invariant);
                else Console.WriteLine($"no slider {arg(1)}");
                break;
            case "key":
                // Key names also parse ignoring case, but only the members KeyCode declares are
                // accepted.
                if (!Enum.TryParse(arg(1), true, out KeyCode key)) { Console.WriteLine($"no key {arg(1)}"); return; }
                Input.down.Add(key);
                // The key is down for this extra frame, then marked released for the closing frame
                // at the end of Do. GetKeyDown is therefore true in one Update and GetKeyUp in the
                // next.
                Engine.Frame();
                Input.down.Clear();
                Input.released.Add(key);
                break;
            case "mouse":
                Input.axes["Mouse X"] = float.Parse(arg(1), Invariant);
                Input.axes["Mouse Y"] = float.Parse(arg(2), Invariant);
                break;
            case "touch":
                var obj = Find(arg(1));
                var other = GameObject.FindGameObjectWithTag(arg(2));
                if (obj && other) Engine.Trigger(obj, other.GetComponent<Collider>());
                else Console.WriteLine($"no {(obj ? "trigger tagged " + arg(2) : "object " + arg(1))}");
                break;
            case "wait":
                // Seconds become frames: "wait 1" is 1 / (1/64) = 64 frames. The loop stops early
                // once the game quits, and the return skips the closing frame and Input.Clear.
                for (int i = (int)Math.Round(float.Parse(arg(1), Invariant) / Engine.Step); i > 0 && !Engine.quit; i--) Engine.Frame();
                return;
            case "look":
                Console.Write(Look());
                break;
            case "load":
                SceneManager.LoadScene(int.Parse(arg(1)));
                break;
            case "pref":
                PlayerPrefs.SetInt(arg(1), int.Parse(arg(2)));
                break;
            default:
                // An unknown command prints this help and returns without running a frame.
                Console.WriteLine("commands: click NAME, slide NAME VALUE, key KEY, mouse DX DY, touch OBJECT TAG, wait SECONDS, look, load N, pref KEY VALUE");
                return;
        }
        // This frame lets the command take effect (for instance, a scene load that LoadScene only
        // queued). Clearing Input afterwards means mouse axes and released keys last for this one
        // frame.
        Engine.Frame();
        Input.Clear();
    }

    /// <summary>An active object by name, as GameObject.Find, but ignoring case.</summary>
    static GameObject Find(string name) =>
        Engine.Objects.FirstOrDefault(o => string.Equals(o.name, name, StringComparison.OrdinalIgnoreCase) && o.activeInHierarchy);

    /// <summary>The scene, time, sound and the tree of active objects with their components' state.</summary>
    public static string Look()
    {
        var text = new StringBuilder(FormattableString.Invariant($"scene {SceneManager.GetActiveScene().buildIndex}  timeScale {Time.timeScale}  volume {AudioListener.volume}"));
        if (AudioListener.pause) text.Append("  audio paused");
        if (RenderSettings.skybox) text.Append($"  skybox {RenderSettings.skybox}");
        text.AppendLine();
        // Only roots are walked here; Tree recurses into their children.
        foreach (var root in Engine.Objects.Where(o => o.transform.parent == null)) Tree(root, 0, text);
        return text.ToString();
    }

    static void Tree(GameObject go, int depth, StringBuilder text)
    {
        // An inactive object is skipped together with its whole subtree.
        if (!go.activeSelf) return;
        text.Append(' ', depth * 2).Append(go.name);
        if (go.tag != "Untagged") text.Append($" #{go.tag}");
        // Position and rotation are printed only when nonzero, so objects left at the origin stay
        // short.
        if (go.transform.position.magnitude > 0) text.Append($" at {go.transform.position}");
        if (go.transform.localEulerAngles.magnitude > 0) text.Append($" turned {go.transform.localEulerAngles}");
        // Transform is left out because position and rotation are already printed above.
        var parts = go.components.Where(c => !(c is Transform)).Select(Describe).ToList();
        if (parts.Count > 0) text.Append(" [").Append(string.Join(", ", parts)).Append(']');
        text.AppendLine();
        for (int i = 0; i < go.transform.childCount; i++) Tree(go.transform.GetChild(i).gameObject, depth + 1, text);
    }

    static string Describe(Component c)
    {
        string state = c switch
        {
            Text t => $"\"{t.text}\" size {t.fontSize}",
            Slider s => s.value.ToString(Invariant),
            AudioSource a => a.isPlaying ? "playing" : "",
            Animation a => a.playing,
            Animator a => string.Join(" ", a.parameters.Select(p => $"{p.Key}={p.Value}")),
            Rigidbody r => r.isKinematic ? "kinematic" : "",
            Renderer r => r.material.mainTexture?.name,
            MonoBehaviour m => string.Join(" ", m.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)
                .Where(f => f.FieldType == typeof(int) || f.FieldType == typeof(bool) || f.FieldType == typeof(Color) || f.FieldType == typeof(Transform))
                .Select(f => $"{f.Name}={f.GetValue(m)}")),
            _ => "",
        };
        // Trim drops the trailing space when a disabled component has no other state, giving
        // "disabled" rather than "disabled ".
        if (c is Behaviour b && !b.enabled) state = ("disabled " + state).Trim();
        // A component with no state to show is printed as its type name alone.
        return string.IsNullOrEmpty(state) ? c.GetType().Name : $"{c.GetType().Name} {state}";
    }
}
