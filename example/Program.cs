// The start: a console host that plays the engine's part. It reads commands from standard input, one a
// line, makes the scene objects, sets their fields, feeds input, runs frames and writes what happens.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Host
{
	/// <summary>
	/// Objects made by "prefab", keyed by the whole path word as typed; find falls back to them
	/// when GameObject.Find returns null.
	/// </summary>
	static Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
	static CultureInfo inv = CultureInfo.InvariantCulture;

	public static void Main()
	{
		run(Console.In);
	}

	/// <summary>
	/// Reading stops at the end of input or once the game calls Application.Quit. A failing command
	/// writes "? line: message" and the loop goes on, so one bad line does not end a script.
	/// </summary>
	public static void run(TextReader input)
	{
		string line;
		while (!Application.quit_called && (line = input.ReadLine()) != null)
		{
			line = line.Trim();
			if (line == "" || line.StartsWith("#")) continue;
			try { command(line); }
			catch (Exception e) { Engine.write("? " + line + ": " + e.Message); }
		}
	}

	static void command(string line)
	{
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// Everything after the first space, so "key joystick button 0" hands "joystick button 0"
		// to Input.press whole.
		string rest = w.Length > 1 ? line.Substring(line.IndexOf(' ') + 1).Trim() : "";
		switch (w[0])
		{
			case "new":
			case "prefab":
				string[] path = w[1].Split('/');
				// "new A/B Rigidbody" makes B under A, adds the components and places it. "prefab"
				// uses the full word as both name and dictionary key, and never places the object.
				GameObject g = w[0] == "new" ? Engine.prefab(path[path.Length - 1]) : prefabs[w[1]] = Engine.prefab(w[1]);
				if (path.Length > 1) g.transform.parent = find(path[0]).transform;
				foreach (string type in w.Skip(2)) g.AddComponent(find_type(type));
				if (w[0] == "new") Engine.place(g);
				break;
			case "set":
				// The value is the text after the target, searched from index 4 just past "set ",
				// so values with spaces stay whole.
				assign(w[1], line.Substring(line.IndexOf(w[1], 4) + w[1].Length).Trim());
				break;
			case "get":
				Engine.write(w[1] + " = " + text(member(w[1], out object target, out int slot).value(target, slot)));
				break;
			case "key": Input.press(rest); break;
			case "hold": Input.hold(rest); break;
			case "release": Input.release(rest); break;
			case "touch":
				// Phase defaults to Began and finger to 0, so "touch 10 20" is a new touch of
				// finger 0.
				Input.touch(float.Parse(w[1], inv), float.Parse(w[2], inv), w.Length > 3 ? Enum.Parse<TouchPhase>(w[3]) : TouchPhase.Began, w.Length > 4 ? int.Parse(w[4]) : 0);
				break;
			case "click": GUI.mouse_click(float.Parse(w[1], inv), float.Parse(w[2], inv)); break;
			case "send":
				// A fourth word that parses as an invariant float is sent as a float, otherwise as
				// a string; with no fourth word the message carries null.
				object value = w.Length > 3 ? (float.TryParse(w[3], NumberStyles.Float, inv, out float f) ? f : (object)w[3]) : null;
				find(w[1]).SendMessage(w[2], value);
				break;
			case "load":
				Application.LoadLevel(rest);
				// Applies the pending level at once rather than at the end of the next frame.
				Engine.load_now();
				break;
			case "frame":
				int n = w.Length > 1 ? int.Parse(w[1]) : 1;
				// Stops early if a frame calls Application.Quit.
				for (int i = 0; i < n && !Application.quit_called; i++) Engine.frame();
				break;
			case "show":
				Engine.write("level: " + Application.loadedLevelName);
				if (GUI.skin.font) Engine.write("  font " + GUI.skin.font.name);
				foreach (GUIElement e in GUI.drawn) Engine.write("  " + e);
				foreach (GameObject o in Engine.scene)
					Engine.write("  " + o.name + " " + o.transform.position + (o.guiText ? " text \"" + o.guiText.text + "\"" : ""));
				break;
			default:
				throw new Exception("unknown command");
		}
	}

	static GameObject find(string name)
	{
		GameObject g = GameObject.Find(name);
		// A scene object wins over a prefab of the same name.
		if (g == null && !prefabs.TryGetValue(name, out g)) throw new Exception("no object " + name);
		return g;
	}

	static Type find_type(string name)
	{
		// Tries the engine assembly with the UnityEngine prefix, then without it, then the
		// assembly that holds Stuff.
		Type t = typeof(GameObject).Assembly.GetType("UnityEngine." + name) ?? typeof(GameObject).Assembly.GetType(name) ?? typeof(Stuff).Assembly.GetType(name);
		if (t == null) throw new Exception("no type " + name);
		return t;
	}

	// A settable place: a field or property of an object or a class, or one slot of an array.
	class Member
	{
		public Type type;
		public Func<object, object> get;
		public Action<object, object> set;

		public object value(object target, int slot)
		{
			object v = get(target);
			// A slot of -1 means the whole value; any other slot needs the value to be an array.
			return slot < 0 ? v : ((Array)v).GetValue(slot);
		}
	}

	// TARGET is NAME.Type.member, NAME.tag, NAME.layer or Type.member, where member may end in [i].
	static Member member(string target, out object owner, out int slot)
	{
		string[] parts = target.Split('.');
		string name = parts[parts.Length - 1];
		slot = -1;
		if (name.EndsWith("]"))
		{
			// "speeds[2]" gives slot 2 and name "speeds".
			slot = int.Parse(name.Substring(name.IndexOf('[') + 1).TrimEnd(']'));
			name = name.Substring(0, name.IndexOf('['));
		}
		Type type;
		// Three parts are read as object.Component.member only when the first part names a scene
		// object or prefab; otherwise the target is a static member.
		if (parts.Length == 3 && (GameObject.Find(parts[0]) != null || prefabs.ContainsKey(parts[0])))
		{
			type = find_type(parts[1]);
			owner = find(parts[0]).GetComponent(type);
			if (owner == null) throw new Exception("no " + parts[1] + " on " + parts[0]);
		}
		else if (name == "tag" || name == "layer")
		{
			owner = find(parts[0]);
			type = typeof(GameObject);
		}
		else
		{
			owner = null;
			// Everything before the last part is the type, so "Stuff.lives" reads the static field
			// lives of Stuff.
			type = find_type(string.Join(".", parts, 0, parts.Length - 1));
		}
		FieldInfo f = type.GetField(name);
		if (f != null) return new Member { type = f.FieldType, get = f.GetValue, set = f.SetValue };
		PropertyInfo p = type.GetProperty(name) ?? throw new Exception("no member " + name);
		return new Member { type = p.PropertyType, get = p.GetValue, set = p.SetValue };
	}

	static void assign(string target, string value)
	{
		Member m = member(target, out object owner, out int slot);
		// For a slot, the array returned by the getter is changed in place, with the value parsed
		// to its element type.
		if (slot < 0) m.set(owner, parse(value, m.type));
		else ((Array)m.get(owner)).SetValue(parse(value, m.type.GetElementType()), slot);
	}

	static object parse(string value, Type type)
	{
		// Vector3 and Rect take comma-separated invariant floats, as in "1,2,3" or "0,0,100,50".
		float[] n = type == typeof(Vector3) || type == typeof(Rect) ? value.Split(',').Select(s => float.Parse(s, inv)).ToArray() : null;
		if (type == typeof(Vector3)) return new Vector3(n[0], n[1], n[2]);
		if (type == typeof(Rect)) return new Rect(n[0], n[1], n[2], n[3]);
		if (type.IsEnum) return Enum.Parse(type, value);
		if (type == typeof(GameObject)) return find(value);
		if (typeof(Component).IsAssignableFrom(type)) return find(value).GetComponent(type);
		if (typeof(Object).IsAssignableFrom(type))
		{
			// Other engine assets are made fresh and only named after the value.
			Object asset = (Object)Activator.CreateInstance(type);
			asset.name = value;
			return asset;
		}
		if (type == typeof(object) || type == typeof(string)) return value;
		// A LayerMask is given as its integer value.
		if (type == typeof(LayerMask)) return (LayerMask)int.Parse(value);
		return Convert.ChangeType(value, type, inv);
	}

	static string text(object v)
	{
		// Enumerables other than strings print as their items joined by commas, each formatted the
		// same way in turn.
		if (v is IEnumerable e && !(v is string)) return string.Join(", ", e.Cast<object>().Select(text));
		if (v is Object o && o.name != null) return o.name;
		return v == null ? "null" : Convert.ToString(v, inv);
	}
}
