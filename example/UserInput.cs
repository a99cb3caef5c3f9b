// The user's hand for the start program: one input line at a time.
//   Class.Method args   clicks that handler on the active component of that class (as a button binding does);
//                       an object argument is named by the component's field path, e.g. socialfriend.tabButton or objPublic[1]
//   Class.field=text    types text into that UIInput, or picks that value of that UIPopupList (field path as above)
//   show                the texts of the active labels (the stand-in's screen)
using System;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

public static class UserInput
{
	const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy;

	public static string Handle(string line)
	{
		line = line.Trim();
		if (line.Length == 0)
			return string.Empty;
		if (line == "show")
			return Show();

		int eq = line.IndexOf('=');
		int space = line.IndexOf(' ');
		string target = eq > 0 && (space < 0 || eq < space) ? line.Substring(0, eq) : space > 0 ? line.Substring(0, space) : line;
		int dot = target.IndexOf('.');
		if (dot <= 0)
			return "? " + line;

		MonoBehaviour component = ActiveComponent(target.Substring(0, dot));
		if (component == null)
			return "no active " + target.Substring(0, dot);
		string member = target.Substring(dot + 1);

		if (eq > 0 && target.Length == eq)
			return Type(component, member, line.Substring(eq + 1));
		return Click(component, member, space > 0 ? line.Substring(space + 1).Split(' ', StringSplitOptions.RemoveEmptyEntries) : new string[0]);
	}

	static string Show()
	{
		var text = new StringBuilder();
		foreach (UILabel label in UnityEngine.Object.FindObjectsOfType<UILabel>())
		{
			if (label.enabled && !string.IsNullOrEmpty(label.text))
				text.AppendLine(label.name + ": " + label.text);
		}
		return text.ToString().TrimEnd();
	}

	static MonoBehaviour ActiveComponent(string className)
	{
		foreach (MonoBehaviour b in UnityEngine.Object.FindObjectsOfType<MonoBehaviour>())
		{
			if (b.GetType().Name == className && b.enabled && b.gameObject.activeInHierarchy)
				return b;
		}
		return null;
	}

	static string Type(MonoBehaviour component, string fieldName, string text)
	{
		object widget = Field(component, fieldName);
		if (widget is UIInput input)
			input.value = text;
		else if (widget is UIPopupList popup)
			popup.value = text;
		else
			return "no UIInput or UIPopupList " + fieldName;
		return "ok";
	}

	static string Click(MonoBehaviour component, string methodName, string[] args)
	{
		MethodInfo method = component.GetType().GetMethods(Members)
			.FirstOrDefault(m => m.Name == methodName && m.GetParameters().Count(p => !p.IsOptional) <= args.Length && m.GetParameters().Length >= args.Length);
		if (method == null)
			return "no handler " + methodName;

		ParameterInfo[] parameters = method.GetParameters();
		object[] values = new object[parameters.Length];
		for (int i = 0; i < parameters.Length; i++)
			values[i] = i < args.Length ? Convert(args[i], parameters[i].ParameterType, component) : parameters[i].DefaultValue;

		object result = method.Invoke(component, values);
		if (result is System.Collections.IEnumerator routine)
			component.StartCoroutine(routine);
		return "ok";
	}

	static object Convert(string arg, System.Type type, MonoBehaviour component)
	{
		if (typeof(UnityEngine.Object).IsAssignableFrom(type))
			return Field(component, arg);
		if (type.IsEnum)
			return Enum.Parse(type, arg, true);
		return System.Convert.ChangeType(arg, type, System.Globalization.CultureInfo.InvariantCulture);
	}

	// The object at a field path of the component ("a.b", "a[1]"), as a button binding passes it.
	static object Field(object target, string path)
	{
		foreach (string part in path.Split('.'))
		{
			string[] name = part.Split('[', ']');
			target = target?.GetType().GetField(name[0], Members)?.GetValue(target);
			if (name.Length > 1 && target is Array array)
				target = array.GetValue(int.Parse(name[1]));
		}
		return target;
	}
}
