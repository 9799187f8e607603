// The host's text device: reads one command a line on standard input and prints what the screen shows.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Device
{
	public static void Main()
	{
		Scenes.Register();
		Engine.Start(0);
		string line;
		// The loop ends when Application.Quit sets Engine.quit or when standard input ends and
		// ReadLine gives null.
		while (!Engine.quit && (line = Console.ReadLine()) != null)
		{
			// An error in one command, such as a missing argument (IndexOutOfRangeException) or a
			// bad number (FormatException), prints its type and message, and the next line is
			// still read.
			try
			{
				Command(line.Trim());
			}
			catch (Exception e)
			{
				Console.WriteLine(e.GetType().Name + ": " + e.Message);
			}
		}
	}

	public static void Command(string line)
	{
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return;
		// Everything after the first word, so multi-word names survive: "press Start Game" gives
		// rest "Start Game" and "show Main Camera" finds "Main Camera".
		string rest = line.Substring(w[0].Length).Trim();
		switch (w[0])
		{
			case "frames":
				// "frames 10" runs up to 10 frames and stops early once a frame quits.
				for (int n = int.Parse(w[1]); n > 0 && !Engine.quit; n--) Engine.Frame();
				break;
			case "click":
				Engine.click = new Vector2(float.Parse(w[1]), float.Parse(w[2]));
				break;
			case "press":
				// Searches what the last frame drew, so no button is found before the first frame;
				// the click goes to the centre of the first button whose text matches exactly and
				// is taken on the next frame.
				GUIItem button = Engine.screen.FirstOrDefault(i => i.kind == "button" && i.text == rest);
				if (button == null) Console.WriteLine("no button " + rest);
				else Engine.click = button.rect.center;
				break;
			case "touch":
				// For example "touch 0 Began 640 100"; the phase must be spelt as a TouchPhase
				// name, since Enum.Parse here is case-sensitive.
				Input.SetTouch(int.Parse(w[1]), Enum.Parse<TouchPhase>(w[2]), new Vector2(float.Parse(w[3]), float.Parse(w[4])));
				break;
			case "contact":
				Engine.Contact(Find(w[1]), Find(w[2]));
				break;
			case "screen":
				foreach (GUIItem item in Engine.screen) Console.WriteLine(item);
				break;
			case "show":
				GameObject o = Find(rest);
				Console.WriteLine(o.name + " at " + o.transform.position);
				// Lists only public instance fields, not properties, of every component, the
				// Transform included.
				foreach (Component c in o.GetComponents<Component>())
					foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
						Console.WriteLine("  " + c.GetType().Name + "." + f.Name + " = " + Text(f.GetValue(c)));
				break;
			default:
				Console.WriteLine("unknown command: " + w[0]);
				break;
		}
	}

	static GameObject Find(string name)
	{
		GameObject o = GameObject.Find(name);
		// Object's bool operator makes null and destroyed objects fail here, so callers always get
		// a live object.
		if (!o) throw new ArgumentException("no object " + name);
		return o;
	}

	static string Text(object value)
	{
		// Arrays print element by element through Text, so nested arrays and arrays of Unity
		// objects show their names.
		if (value is Array) return "[" + string.Join(", ", ((Array) value).Cast<object>().Select(Text)) + "]";
		if (value is UnityEngine.Object) return ((UnityEngine.Object) value).name;
		return value == null ? "null" : value.ToString();
	}
}
