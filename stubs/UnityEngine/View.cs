// Stand-in for the Unity engine: a prefab file, here a plain text view (NAME.view under Resources)
// that Resources.Load builds. One line per object, "#" starts a comment line:
//   PATH [active=false] [| Class field=value ...] ...
// PATH is the object's path below the view's root ("." the root; missing parents are made). Each
// "| Class" adds that component (a client script, an NGUI or engine component) and sets its fields
// (or properties) by name. A value is read as the field's type:
//   @PATH       an object of the view: the GameObject, its Transform or its component of the field's type
//   Res/Path    another engine object (e.g. an Animator's runtimeAnimatorController), from Resources
//   [v v ...]   a list or array;   {f=v ...}   an object of a [Serializable] class
//   "a b"       a string with spaces; else a word: a string, number, bool or enum name
// The objects of a view make missing children and components on demand, as placeholders do.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
    internal static class View
    {
        internal static GameObject Build(string name, string text)
        {
            GameObject root = new GameObject(name, false);
            root.m_IsPlaceholder = true;
            List<object[]> fields = new List<object[]>();
            foreach (string line in text.Split('\n'))
            {
                List<string> tokens = line.TrimStart().StartsWith("#") ? null : Tokens(line);
                if (tokens == null || tokens.Count == 0) continue;
                string path = Word(tokens[0]);
                GameObject go = path == "." ? root : root.transform.Find(path).gameObject;
                object target = go;
                for (int i = 1; i < tokens.Count;)
                {
                    if (tokens[i] == "|")
                    {
                        Type type = Resources.FindScript(tokens[i + 1]);
                        if (type == null) throw new Exception("view " + name + ": no component " + tokens[i + 1]);
                        target = go.AddComponent(type);
                        i += 2;
                        continue;
                    }
                    string field = tokens[i];
                    i += 2;
                    fields.Add(new object[] { target, field, Value(tokens, ref i) });
                }
            }
            foreach (object[] f in fields)
            {
                if (f[0] is GameObject) ((GameObject)f[0]).m_ActiveSelf = bool.Parse((string)f[2]);
                else Set(f[0], (string)f[1], f[2], root);
            }
            return root;
        }

        // Words, quoted strings (kept with their opening quote) and the marks | = [ ] { }.
        static List<string> Tokens(string line)
        {
            List<string> tokens = new List<string>();
            StringBuilder sb = null;
            for (int i = 0; i < line.Length; i++)
            {
                char c = line[i];
                if (c == '"')
                {
                    int end = line.IndexOf('"', i + 1);
                    tokens.Add(line.Substring(i, end - i));
                    i = end;
                }
                else if ("|=[]{}".IndexOf(c) >= 0) tokens.Add(c.ToString());
                else if (!char.IsWhiteSpace(c))
                {
                    if (sb == null) sb = new StringBuilder();
                    sb.Append(c);
                    if (i + 1 < line.Length && !char.IsWhiteSpace(line[i + 1]) && "|=[]{}\"".IndexOf(line[i + 1]) < 0) continue;
                    tokens.Add(sb.ToString());
                    sb = null;
                }
            }
            return tokens;
        }

        static string Word(string token) { return token.StartsWith("\"") ? token.Substring(1) : token; }

        // A value: a token, a list of values for [..], or field/value pairs for {..}.
        static object Value(List<string> tokens, ref int i)
        {
            string t = tokens[i++];
            if (t == "[")
            {
                List<object> list = new List<object>();
                while (tokens[i] != "]") list.Add(Value(tokens, ref i));
                i++;
                return list;
            }
            if (t != "{") return t;
            List<KeyValuePair<string, object>> pairs = new List<KeyValuePair<string, object>>();
            while (tokens[i] != "}")
            {
                string key = tokens[i];
                i += 2;
                pairs.Add(new KeyValuePair<string, object>(key, Value(tokens, ref i)));
            }
            i++;
            return pairs;
        }

        static void Set(object target, string name, object value, GameObject root)
        {
            const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, all);
                if (f != null) { f.SetValue(target, Convert(value, f.FieldType, root)); return; }
                PropertyInfo p = t.GetProperty(name, all);
                if (p != null && p.CanWrite) { p.SetValue(target, Convert(value, p.PropertyType, root)); return; }
            }
            throw new Exception("view " + root.name + ": " + target.GetType().Name + " has no field " + name);
        }

        static object Convert(object value, Type type, GameObject root)
        {
            List<object> list = value as List<object>;
            if (list != null)
            {
                Type element = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
                IList to = type.IsArray ? Array.CreateInstance(element, list.Count) : (IList)Activator.CreateInstance(type);
                for (int i = 0; i < list.Count; i++)
                    if (type.IsArray) to[i] = Convert(list[i], element, root); else to.Add(Convert(list[i], element, root));
                return to;
            }
            List<KeyValuePair<string, object>> pairs = value as List<KeyValuePair<string, object>>;
            if (pairs != null)
            {
                object o = Activator.CreateInstance(type, true);
                foreach (KeyValuePair<string, object> kv in pairs) Set(o, kv.Key, kv.Value, root);
                return o;
            }
            string s = (string)value;
            if (s.StartsWith("\"")) return s.Substring(1);
            if (s.StartsWith("@"))
            {
                GameObject go = s == "@." ? root : root.transform.Find(s.Substring(1)).gameObject;
                return type == typeof(GameObject) ? go : (object)go.GetComponent(type);
            }
            if (typeof(Object).IsAssignableFrom(type)) return Resources.Load(s, type);
            if (type == typeof(string)) return s;
            if (type.IsEnum) return Enum.Parse(type, s);
            return System.Convert.ChangeType(s, type, CultureInfo.InvariantCulture);
        }
    }
}
