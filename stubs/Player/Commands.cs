// Stand-in for a person at the Unity player: finds objects by path, clicks them, types into inputs, lists what shows.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

namespace Player
{
    public static class Commands
    {
        // The existing object at PATH: names from a root object down, "/"-separated, case-insensitive; an active one first,
        // or with "[n]" after the name the n-th of that name (from 0), as in a list of clones.
        public static GameObject Find(string path)
        {
            GameObject go = null;
            IEnumerable<GameObject> level = EngineHost.Roots;
            foreach (string step in path.Split('/', StringSplitOptions.RemoveEmptyEntries))
            {
                int open = step.EndsWith("]") ? step.LastIndexOf('[') : -1, nth = open < 0 ? -1 : int.Parse(step.Substring(open + 1, step.Length - open - 2));
                string part = open < 0 ? step : step.Substring(0, open);
                go = null;
                foreach (GameObject g in level)
                    if (string.Equals(g.name, part, StringComparison.OrdinalIgnoreCase) && (nth < 0 ? go == null || g.activeInHierarchy && !go.activeInHierarchy : nth-- == 0))
                        go = g;
                if (go == null) return null;
                level = Children(go);
            }
            return go;
        }

        // Calls the object's click handler, and flips a toggle as NGUI's click does; returns why it couldn't, or null.
        public static string Click(string path)
        {
            GameObject go = Find(path);
            string error = Check(go, path);
            if (error != null) return error;
            if (Own<UIButton>(go)?.isEnabled == false || Own<Collider>(go)?.enabled == false) return "disabled: " + path;
            UIEventListener.VoidDelegate onClick = Own<UIEventListener>(go)?.onClick;
            // UICamera also sends OnClick to the object's own scripts (a toggle switches).
            var receivers = go.GetComponentsInChildren<MonoBehaviour>().Where(c => c.gameObject == go)
                .Select(c => (c, m: c.GetType().GetMethod("OnClick", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, System.Type.EmptyTypes, null)))
                .Where(r => r.m != null).ToList();
            if (onClick == null && receivers.Count == 0) return "nothing happens on click: " + path;
            try
            {
                onClick?.Invoke(go);
                foreach (var r in receivers) r.m.Invoke(r.c, null);
            }
            catch (Exception e) { return e.ToString(); }
            return null;
        }

        // Presses or releases the object (calls its UIEventListener press), as a finger held on it; returns why it couldn't, or null.
        public static string Press(string path, bool down)
        {
            GameObject go = Find(path);
            string error = Check(go, path);
            if (error != null) return error;
            UIEventListener.BoolDelegate onPress = Own<UIEventListener>(go)?.onPress;
            if (onPress == null) return "nothing happens on press: " + path;
            try { onPress(go, down); }
            catch (Exception e) { return e.ToString(); }
            return null;
        }

        // Sets the input's value (a blank object gets its UIInput, as GetComponent gives the code), or a slider's to a
        // number from 0 to 1, as a drag would; returns why it couldn't, or null.
        public static string Type(string path, string text)
        {
            GameObject go = Find(path);
            string error = Check(go, path);
            if (error != null) return error;
            UIProgressBar slider = Own<UIProgressBar>(go);
            if (slider == null) go.GetComponent<UIInput>().value = text;
            else if (float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out float value)) slider.value = value;
            else return "not a number from 0 to 1: " + text;
            return null;
        }

        // The text of the active label at PATH, or null.
        public static string Label(string path)
        {
            GameObject go = Find(path);
            return go == null ? null : Own<UILabel>(go)?.text;
        }

        // The active objects of the current scene, indented, with each label's text; kept objects where a label shows text.
        public static string Show()
        {
            var sb = new StringBuilder();
            foreach (GameObject root in EngineHost.Roots)
            {
                var labels = new Dictionary<GameObject, UILabel>();
                foreach (UILabel l in root.GetComponentsInChildren<UILabel>()) labels[l.gameObject] = l;
                if (!EngineHost.IsKept(root) || labels.Values.Any(l => !string.IsNullOrEmpty(l.text)))
                    Print(root, 0, labels, sb);
            }
            return sb.ToString();
        }

        static void Print(GameObject go, int depth, Dictionary<GameObject, UILabel> labels, StringBuilder sb)
        {
            if (!go.activeSelf) return;
            sb.Append(' ', depth * 2).Append(go.name);
            if (labels.TryGetValue(go, out UILabel label)) sb.Append(": \"").Append((label.text ?? "").Replace("\n", "\\n")).Append('"');
            sb.AppendLine();
            foreach (GameObject child in Children(go)) Print(child, depth + 1, labels, sb);
        }

        static string Check(GameObject go, string path)
        {
            if (go == null) return "no such object: " + path;
            return go.activeInHierarchy ? null : "not active: " + path;
        }

        static IEnumerable<GameObject> Children(GameObject go)
        {
            var list = new List<GameObject>();
            for (int i = 0; i < go.transform.childCount; i++) list.Add(go.transform.GetChild(i).gameObject);
            return list;
        }

        // The component on the object itself, without adding one (GetComponent adds missing engine components).
        static T Own<T>(GameObject go) where T : Component
        {
            return Array.Find(go.GetComponentsInChildren<T>(), c => c.gameObject == go);
        }
    }
}
