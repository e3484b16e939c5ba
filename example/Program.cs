using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The start: does the engine's part for this game. It starts the Parse stand-in, builds the scene,
/// runs frames and reads typed lines until its input ends or the game quits:
///   &lt;object&gt; &lt;method&gt; [value]   presses a button: sends that message to the object
///   key &lt;KeyCode&gt;                  presses a key for one frame
///   wait &lt;seconds&gt;                 runs frames for that long
///   show &lt;object&gt;                  prints the object's state and its components' public members
/// </summary>
public static class Program
{
	public static void Main()
	{
		string port = Environment.GetEnvironmentVariable("PARSE_PORT") ?? "1337";
		string data = Environment.GetEnvironmentVariable("PARSE_DATA") ?? Path.Combine(AppContext.BaseDirectory, "parse-data.json");
		using (new ParseServer(int.Parse(port), data))
		{
			GameScene.Build();
			Engine.Run(0.25f);
			string line;
			while (!Engine.hasQuit && (line = Console.ReadLine()) != null)
			{
				try
				{
					Command(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
				}
				catch (Exception e)
				{
					Console.WriteLine(e.GetType().Name + ": " + e.Message);
				}
			}
		}
	}

	public static void Command(string[] words)
	{
		if (words.Length < 2)
		{
			return;
		}
		if (words[0] == "key")
		{
			Engine.Press(Enum.Parse<KeyCode>(words[1]));
			Engine.Frame();
		}
		else if (words[0] == "wait")
		{
			Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
		}
		else if (words[0] == "show")
		{
			Show(Find(words[1]));
		}
		else
		{
			GameObject target = Find(words[0]);
			object value = null;
			if (words.Length > 2)
			{
				MethodInfo method = target.GetComponents<MonoBehaviour>().Select(c => c.GetType().GetMethod(words[1])).First(m => m != null);
				Type type = method.GetParameters()[0].ParameterType;
				value = type.IsEnum ? Enum.Parse(type, words[2]) : Convert.ChangeType(words[2], type, CultureInfo.InvariantCulture);
			}
			target.SendMessage(words[1], value);
			Engine.Frame();
		}
	}

	private static GameObject Find(string name)
	{
		return Engine.Find(name) ?? throw new ArgumentException("no object " + name);
	}

	private static void Show(GameObject target)
	{
		Console.WriteLine(target.name + (target.activeSelf ? " active" : " inactive"));
		foreach (Component component in target.GetComponents<Component>())
		{
			Console.WriteLine("  " + component.GetType().Name);
			foreach (MemberInfo member in component.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance))
			{
				if (member.DeclaringType == typeof(Component) || member.DeclaringType == typeof(UnityEngine.Object))
				{
					continue;
				}
				if (member is FieldInfo field)
				{
					Console.WriteLine("    " + field.Name + " = " + Text(field.GetValue(component)));
				}
				else if (member is PropertyInfo property && property.GetIndexParameters().Length == 0)
				{
					Console.WriteLine("    " + property.Name + " = " + Text(property.GetValue(component)));
				}
			}
		}
	}

	private static string Text(object value)
	{
		if (value is IEnumerable items && !(value is string))
		{
			return "[" + string.Join(", ", items.Cast<object>().Select(Text)) + "]";
		}
		return value?.ToString() ?? "null";
	}
}
