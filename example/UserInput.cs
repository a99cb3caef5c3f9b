// The user's hand for the start program: one input line at a time.
//   Class.Method args   clicks that handler on the active component of that class (as a button binding does);
//                       an object argument is named by the component's field path, e.g. socialfriend.tabButton or objPublic[1];
//                       a Vector2 or Vector3 argument is written x,y or x,y,z
//   Class[n].Method     the same on the n-th (from 0) active component of that class, as show numbers the rows of a list
//   Class.field.Method  clicks that handler of a widget the component holds (XUIHomeTitle.btnClose.OnClick)
//   Class.field=text    types text into that UIInput, picks that value of that UIPopupList, or moves that UISlider
//                       to that value (0 to 1) as a drag does (field path as above; Class[n] as above)
//   show                the texts of the active labels (the stand-in's screen); a label in a row of a list
//                       (a class with more than one active component) is preceded by that row's Class[n]
// A handler that throws is logged as Unity logs it (Debug.LogException) and the program goes on.
using System;
using System.Collections.Generic;
using System.Globalization;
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
		// The rows of lists: the game's components of a class with more than one active one, numbered as Class[n] takes them.
		var rows = new Dictionary<MonoBehaviour, string>();
		foreach (var same in ActiveComponents().Where(b => b.GetType().Assembly == typeof(XMain).Assembly).GroupBy(b => b.GetType().Name).Where(g => g.Count() > 1))
		{
			int n = 0;
			foreach (MonoBehaviour b in same)
				rows[b] = same.Key + "[" + n++ + "] ";
		}
		var text = new StringBuilder();
		foreach (UILabel label in UnityEngine.Object.FindObjectsOfType<UILabel>())
		{
			if (label.enabled && !string.IsNullOrEmpty(label.text))
			{
				string row = label.GetComponentsInParent<MonoBehaviour>().Where(rows.ContainsKey).Select(b => rows[b]).FirstOrDefault();
				text.AppendLine(row + label.name + ": " + label.text);
			}
		}
		return text.ToString().TrimEnd();
	}

	static IEnumerable<MonoBehaviour> ActiveComponents() =>
		UnityEngine.Object.FindObjectsOfType<MonoBehaviour>().Where(b => b.enabled && b.gameObject.activeInHierarchy);

	// "Class" is the first active component of that class, "Class[n]" the n-th from 0.
	static MonoBehaviour ActiveComponent(string name)
	{
		string[] part = name.Split('[', ']');
		int index = 0;
		if (part.Length > 1 && !int.TryParse(part[1], out index))
			return null;
		return ActiveComponents().Where(b => b.GetType().Name == part[0]).ElementAtOrDefault(index);
	}

	// An exception of a handler, logged as Unity logs one thrown in an event; the user's line gets its name.
	static string Logged(Exception e)
	{
		if (e is TargetInvocationException invocation && invocation.InnerException != null)
			e = invocation.InnerException;
		Debug.LogException(e);
		return "exception " + e.GetType().Name;
	}

	static string Type(MonoBehaviour component, string fieldName, string text)
	{
		object widget = Field(component, fieldName);
		try
		{
			if (widget is UIInput input)
				input.value = text;
			else if (widget is UIPopupList popup)
				popup.value = text;
			else if (widget is UISlider slider)
			{
				if (!float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out float value))
					return "not a number " + text;
				slider.value = value;
			}
			else
				return "no UIInput, UIPopupList or UISlider " + fieldName;
		}
		catch (Exception e)
		{
			return Logged(e);
		}
		return "ok";
	}

	static string Click(MonoBehaviour component, string methodName, string[] args)
	{
		// "field.Method" clicks a widget of the component (a button that the code binds: btnClose.OnClick).
		int dot = methodName.LastIndexOf('.');
		object target = dot > 0 ? Field(component, methodName.Substring(0, dot)) : component;
		methodName = methodName.Substring(dot + 1);
		MethodInfo method = target?.GetType().GetMethods(Members)
			.FirstOrDefault(m => m.Name == methodName && m.GetParameters().Count(p => !p.IsOptional) <= args.Length && m.GetParameters().Length >= args.Length);
		if (method == null)
			return "no handler " + methodName;

		ParameterInfo[] parameters = method.GetParameters();
		object[] values = new object[parameters.Length];
		for (int i = 0; i < parameters.Length; i++)
		{
			try
			{
				values[i] = i < args.Length ? Convert(args[i], parameters[i].ParameterType, component) : parameters[i].DefaultValue;
			}
			catch (Exception e) when (e is FormatException || e is ArgumentException || e is OverflowException)
			{
				return "not a " + parameters[i].ParameterType.Name + " " + args[i];
			}
		}

		object result;
		try
		{
			result = method.Invoke(target, values);
		}
		catch (TargetInvocationException e)
		{
			return Logged(e);
		}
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
		if (type == typeof(Vector2) || type == typeof(Vector3))
		{
			// A screen point or a move, x,y or x,y,z (a touch: XInputNormal.Drag 0 900,360,0).
			string[] parts = arg.Split(',');
			if (parts.Length < 2 || parts.Length > (type == typeof(Vector2) ? 2 : 3))
				throw new FormatException();
			float[] v = Array.ConvertAll(parts, p => float.Parse(p, NumberStyles.Float, CultureInfo.InvariantCulture));
			return type == typeof(Vector2) ? (object)new Vector2(v[0], v[1]) : new Vector3(v[0], v[1], v.Length > 2 ? v[2] : 0f);
		}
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
