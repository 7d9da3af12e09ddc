using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host: starts the game at its first scene and carries out typed commands on the engine's
/// loop. Input commands (over, press, release, key, scroll, pointer) and call also run one frame,
/// so that the game sees them at once.
/// </summary>
public static class Commands
{
    public static void Start()
    {
        Host.Reset();
        SceneBuilders.Register();
        Host.LoadScene("Splash");
    }

    public static string Execute(string line)
    {
        line = line.Trim();
        if (line.Length == 0 || line.StartsWith("#")) return string.Empty;
        int space = line.IndexOf(' ');
        string command = space < 0 ? line : line.Substring(0, space);
        string rest = space < 0 ? string.Empty : line.Substring(space + 1).Trim();
        try
        {
            switch (command)
            {
                case "frames": Host.Run(int.Parse(rest)); return "ran " + rest + " frames";
                case "wait": Host.RunSeconds(Number(rest)); return "waited " + rest + " s";
                case "over": return Over(rest);
                case "press": Input.Press(int.Parse(rest)); Host.Frame(); return "button " + rest + " down";
                case "release": Input.Release(int.Parse(rest)); Host.Frame(); return "button " + rest + " up";
                case "key": Input.Key((KeyCode)Enum.Parse(typeof(KeyCode), rest)); Host.Frame(); return "key " + rest;
                case "scroll": Input.Scroll(Number(rest)); Host.Frame(); return "scrolled " + rest;
                case "type": return Type(rest);
                case "call": return Call(rest);
                case "pointer": return Pointer(rest);
                case "focus": Host.Focus(bool.Parse(rest)); return "focus " + rest;
                case "show": return Show(rest);
                case "scene": return Host.ActiveScene;
                case "quit": Application.Quit(); return Host.quitRequested ? "quit" : "quit cancelled";
            }
            return "unknown command: " + command;
        }
        catch (Exception e) when (e is FormatException || e is ArgumentException || e is OverflowException)
        {
            return "bad arguments for " + command + ": " + rest;
        }
    }

    static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

    /// <summary>The active object of that name or path; NAME#N is the N-th of several with that name.</summary>
    public static GameObject Find(string name)
    {
        int nth = 1, hash = name.LastIndexOf('#');
        if (hash > 0 && int.TryParse(name.Substring(hash + 1), out nth)) name = name.Substring(0, hash);
        foreach (GameObject go in Host.Live())
        {
            if (!go.activeInHierarchy) continue;
            string path = go.transform.Path();
            if ((go.name == name || path == name || path.EndsWith("/" + name)) && --nth == 0) return go;
        }
        return null;
    }

    static string Over(string name)
    {
        if (name.Length == 0) { Host.pointer = null; Host.Frame(); return "pointer on nothing"; }
        GameObject go = Find(name);
        if (go == null) return "no active object " + name;
        Host.pointer = go;
        Input.mousePosition = ScreenPoint(go);
        Host.Frame();
        return "pointer on " + go.transform.Path();
    }

    /// <summary>
    /// Where the object is on the screen: a UI object's units are pixels from the screen's
    /// centre; any other object is seen through the main camera.
    /// </summary>
    public static Vector3 ScreenPoint(GameObject go)
    {
        Vector3 p = go.transform.position;
        if (go.transform is RectTransform || Camera.main == null) return new Vector3(Screen.width / 2f + p.x, Screen.height / 2f + p.y, 0);
        return Camera.main.WorldToScreenPoint(p);
    }

    static string Type(string rest)
    {
        int space = rest.IndexOf(' ');
        string name = space < 0 ? rest : rest.Substring(0, space);
        GameObject go = Find(name);
        InputField field = go == null ? null : go.GetComponent<InputField>();
        if (field == null) return "no input field " + name;
        field.text = space < 0 ? string.Empty : rest.Substring(space + 1);
        return name + " holds \"" + field.text + "\"";
    }

    static string Pointer(string rest)
    {
        int space = rest.IndexOf(' ');
        if (space < 0) return "usage: pointer EVENT NAME";
        string kind = rest.Substring(0, space), name = rest.Substring(space + 1);
        GameObject go = Find(name);
        if (go == null) return "no active object " + name;
        if (!Host.SendPointer(kind, go)) return name + " does not handle " + kind;
        Host.Frame();
        return kind + " sent to " + go.transform.Path();
    }

    static string Call(string rest)
    {
        string[] parts = rest.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        if (parts.Length == 0 || parts[0].IndexOf('.') < 0) return "usage: call TYPE.METHOD [ARGS]";
        string typeName = parts[0].Substring(0, parts[0].LastIndexOf('.'));
        string methodName = parts[0].Substring(parts[0].LastIndexOf('.') + 1);
        MonoBehaviour target = null;
        foreach (GameObject go in Host.Live())
        {
            if (!go.activeInHierarchy) continue;
            foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
                if (mb.GetType().Name == typeName) { target = mb; break; }
            if (target != null) break;
        }
        if (target == null) return "no active " + typeName;
        foreach (MethodInfo m in target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public))
        {
            ParameterInfo[] ps = m.GetParameters();
            if (m.Name != methodName || ps.Length < parts.Length - 1 || (ps.Length > parts.Length - 1 && !ps[parts.Length - 1].HasDefaultValue)) continue;
            object[] args = new object[ps.Length];
            for (int i = 0; i < ps.Length; i++)
                args[i] = i >= parts.Length - 1 ? ps[i].DefaultValue
                    : ps[i].ParameterType == typeof(float) ? Number(parts[i + 1])
                    : Convert.ChangeType(parts[i + 1], ps[i].ParameterType, CultureInfo.InvariantCulture);
            object result;
            try { result = m.Invoke(target, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return typeName + "." + methodName + " failed: " + e.InnerException.Message; }
            if (result is System.Collections.IEnumerator routine) target.StartCoroutine(routine);
            Host.Frame();
            return typeName + "." + methodName + (m.ReturnType == typeof(void) ? " done" : " returned " + result);
        }
        return typeName + " has no public " + methodName + " taking " + (parts.Length - 1) + " arguments";
    }

    /// <summary>
    /// The screen: a line for each active object with a text; with a name, that object's subtree
    /// with its pictures and switches too.
    /// </summary>
    public static string Show(string name)
    {
        StringBuilder sb = new StringBuilder();
        if (name.Length == 0)
        {
            foreach (GameObject root in Host.Roots()) Texts(root, sb);
            foreach (string label in GUI.labels) sb.AppendLine("GUI: " + label);
            if (Cursor.texture != null) sb.AppendLine("Cursor: " + Cursor.texture.name);
        }
        else
        {
            GameObject go = Find(name);
            if (go == null) return "no active object " + name;
            sb.AppendLine("at " + go.transform.localPosition + (go.transform.localScale != Vector3.one ? " scale " + go.transform.localScale : string.Empty));
            Details(go, sb);
        }
        return sb.ToString().TrimEnd();
    }

    static string TextOf(GameObject go)
    {
        Text t = go.GetComponent<Text>();
        if (t != null && t.enabled && t.text.Length > 0) return t.text;
        TMP_Text tmp = go.GetComponent<TMP_Text>();
        if (tmp != null && tmp.enabled && tmp.text.Length > 0) return tmp.text;
        TextMesh mesh = go.GetComponent<TextMesh>();
        if (mesh != null && mesh.text.Length > 0) return mesh.text;
        InputField field = go.GetComponent<InputField>();
        if (field != null && field.text.Length > 0) return field.text;
        return null;
    }

    static void Texts(GameObject go, StringBuilder sb)
    {
        if (!go.activeInHierarchy) return;
        string text = TextOf(go);
        if (text != null) sb.AppendLine(go.transform.Path() + ": " + text.Replace("\n", " / "));
        for (int i = 0; i < go.transform.childCount; i++) Texts(go.transform.GetChild(i).gameObject, sb);
    }

    static void Details(GameObject go, StringBuilder sb)
    {
        if (!go.activeInHierarchy) return;
        List<string> parts = new List<string>();
        if (go.transform.localRotation != Quaternion.identity) parts.Add("turned " + go.transform.localEulerAngles);
        string text = TextOf(go);
        if (text != null) parts.Add("\"" + text.Replace("\n", " / ") + "\"");
        foreach (Component c in go.GetComponents<Component>())
        {
            string off = c is Behaviour b && !b.enabled ? " off" : string.Empty;
            if (c is Text txt && txt.color != Color.white) parts.Add("colour " + Hex(txt.color) + off);
            else if (c is Image img) parts.Add("image " + Name(img.sprite) + off + (img.fillAmount < 1 ? " fill " + img.fillAmount.ToString("0.00", CultureInfo.InvariantCulture) : string.Empty) + Alpha(img.color));
            else if (c is SpriteRenderer sr) parts.Add("sprite " + Name(sr.sprite) + off + Alpha(sr.color));
            else if (c is TMP_Text tmp) parts.Add("colour " + Hex(tmp.color) + off);
            else if (c is Button btn) parts.Add(btn.interactable ? "button" : "button disabled");
            else if (c is Slider sl) parts.Add("slider " + sl.value.ToString("0.00", CultureInfo.InvariantCulture));
            else if (c is Toggle tg) parts.Add("toggle " + (tg.isOn ? "on" : "off"));
            else if (c is Animator an && an.state.Length > 0) parts.Add("playing " + an.state + off);
            else if (c is Camera cam) parts.Add("camera size " + cam.orthographicSize.ToString("0.00", CultureInfo.InvariantCulture));
            else if (c is Collider2D || c is Collider) parts.Add("collider" + off);
            else if (c is MonoBehaviour && off.Length > 0) parts.Add(c.GetType().Name + off);
        }
        sb.AppendLine(go.transform.Path() + (parts.Count > 0 ? ": " + string.Join(", ", parts) : string.Empty));
        for (int i = 0; i < go.transform.childCount; i++) Details(go.transform.GetChild(i).gameObject, sb);
    }

    static string Name(Sprite s) { return s == null ? "none" : s.name; }
    static string Alpha(Color c) { return c.a < 1 ? " alpha " + c.a.ToString("0.00", CultureInfo.InvariantCulture) : string.Empty; }
    static string Hex(Color c) { Color32 k = c; return "#" + k.r.ToString("x2") + k.g.ToString("x2") + k.b.ToString("x2") + k.a.ToString("x2"); }
}
