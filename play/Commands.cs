using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using BehaviorDesigner.Runtime;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Carries out one typed command as the engine would deliver it, then ends the frame: a tap
/// "&lt;object&gt; &lt;method&gt; [arg]", "wait &lt;seconds&gt;", "enter"/"exit &lt;object&gt; &lt;other&gt;",
/// "spawn &lt;resource path&gt;", "show &lt;object&gt;" or "show UserPrefs". A line starting with # is a comment.
/// </summary>
public static class Commands
{
	public static void Run(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0 || words[0].StartsWith("#"))
			return;
		string rest = string.Join(" ", words.Skip(1));
		try
		{
			switch (words[0])
			{
				case "wait":
					Engine.Step(float.Parse(rest, CultureInfo.InvariantCulture));
					return;
				case "spawn":
					Object.Instantiate(Resources.Load(rest) ?? throw new ArgumentException("nothing at " + rest));
					break;
				case "enter":
				case "exit":
					Find(words[1]).SendMessage(words[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit", Find(words[2]).GetComponent<Collider>());
					break;
				case "show":
					Show(rest);
					break;
				default:
					Tap(words);
					break;
			}
		}
		catch (Exception e)
		{
			Console.WriteLine("[error] " + (e.InnerException ?? e).Message);
		}
		Engine.EndFrame();
	}

	/// <summary>
	/// As a button calls its target: a method of the object or of one of its components, else a public
	/// field is set. The object's name is the longest run of words that names one.
	/// </summary>
	static void Tap(string[] words)
	{
		for (int count = words.Length - 1; count > 0; count--)
		{
			GameObject go = Find(string.Join(" ", words.Take(count)), false);
			if (go == null)
				continue;
			string member = words[count];
			string arg = count + 1 < words.Length ? string.Join(" ", words.Skip(count + 1)) : null;
			foreach (object target in new object[] { go }.Concat(go.GetComponents<Component>()))
			{
				MethodInfo method = target.GetType().GetMethods().FirstOrDefault(m => m.Name == member && m.GetParameters().Length == (arg == null ? 0 : 1));
				if (method != null)
				{
					method.Invoke(target, arg == null ? null : new[] { Convert.ChangeType(arg, method.GetParameters()[0].ParameterType, CultureInfo.InvariantCulture) });
					return;
				}
				FieldInfo field = target.GetType().GetField(member);
				if (field != null && arg != null)
				{
					field.SetValue(target, Convert.ChangeType(arg, field.FieldType, CultureInfo.InvariantCulture));
					return;
				}
			}
			throw new ArgumentException($"{go.name} has no {member}");
		}
		throw new ArgumentException("no object " + words[0]);
	}

	/// <summary>
	/// An object of the scene by name, an inactive one too; a spawned one also without "(Clone)".
	/// </summary>
	static GameObject Find(string name, bool required = true)
	{
		GameObject go = Engine.Objects.FirstOrDefault(g => g.name == name) ?? Engine.Objects.FirstOrDefault(g => g.name == name + "(Clone)");
		return go != null || !required ? go : throw new ArgumentException("no object " + name);
	}

	static void Show(string name)
	{
		if (name == "UserPrefs")
		{
			foreach (FieldInfo field in typeof(UserPrefs).GetFields())
				Console.WriteLine($"  {field.Name}: {Text(field.GetValue(null))}");
			return;
		}
		GameObject go = Find(name);
		Console.WriteLine($"{go.name}: tag {go.tag}, {(go.activeSelf ? "active" : "inactive")}");
		foreach (Component component in go.GetComponents<Component>())
		{
			Console.WriteLine($"  {component.GetType().Name}{(component is UnityEngine.Behaviour behaviour && !behaviour.enabled ? " (off)" : "")}");
			if (component is Transform transform)
			{
				Console.WriteLine($"    position: {transform.position}");
				continue;
			}
			for (Type type = component.GetType(); type != typeof(MonoBehaviour) && type != typeof(UnityEngine.Behaviour) && type != typeof(Component); type = type.BaseType)
				foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					Console.WriteLine($"    {field.Name}: {Text(field.GetValue(component))}");
		}
	}

	static string Text(object value)
	{
		switch (value)
		{
			case null:
				return "null";
			case Object o:
				return o ? o.name : "null";
			case SharedVariable variable:
				return Text(variable.GetValue());
			case string s:
				return "\"" + s + "\"";
			case IDictionary dictionary:
				return "{" + string.Join(", ", dictionary.Keys.Cast<object>().Select(key => key + ": " + Text(dictionary[key]))) + "}";
			case IEnumerable items:
				return "[" + string.Join(", ", items.Cast<object>().Select(Text)) + "]";
			case IFormattable number:
				return number.ToString(null, CultureInfo.InvariantCulture);
			default:
				return value.ToString();
		}
	}
}
