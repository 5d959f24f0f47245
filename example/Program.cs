// The start: does Unity's part for the menu scene. Each KEY=VALUE argument is saved as an int
// PlayerPref, the scene is built and woken, then each line of standard input is a click:
// Object.Method [args], Object on|off, wait S, show [Object|MissionManager].
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

// Saved before the scene is built so the Awakes read them, as with C_CarID=2; an argument without
// '=' or with a non-integer value throws here, outside the loop's catch.
foreach (string arg in args)
	PlayerPrefs.SetInt(arg.Split('=')[0], int.Parse(arg.Split('=')[1]));
new MenuScene();
Console.WriteLine("Menu scene awake.");
string line;
while ((line = Console.ReadLine()) != null)
{
	try
	{
		Click(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
	}
	catch (Exception e)
	{
		// Methods called through reflection wrap their exception, so the inner one's message is
		// printed.
		Console.WriteLine("Cannot follow '" + line + "': " + (e.InnerException ?? e).Message);
	}
}

static void Click(string[] words)
{
	// Blank lines split into no words and are ignored.
	if (words.Length == 0) return;
	// Wait parses with invariant culture, so "wait 0.5" reads a dot decimal.
	if (words[0] == "wait")
		EngineLoop.Advance(float.Parse(words[1], CultureInfo.InvariantCulture));
	else if (words[0] == "show" && words.Length == 1)
		Console.WriteLine(string.Join(", ", EngineLoop.Objects.Where(o => o.activeSelf).Select(o => o.name)));
	else if (words[0] == "show" && words[1] == "MissionManager")
		Console.WriteLine(string.Join(", ", typeof(MissionManager).GetFields(BindingFlags.Public | BindingFlags.Static).Select(f => f.Name + "=" + f.GetValue(null))));
	else if (words[0] == "show")
		foreach (GameObject go in EngineLoop.Objects.Where(o => o.name == words[1]))
			Show(go);
	else if (words.Length == 2 && (words[1] == "on" || words[1] == "off"))
		Named(words[0]).SetActive(words[1] == "on");
	else
	{
		string[] target = words[0].Split('.');
		string[] values = words.Skip(1).ToArray();
		// Takes the first public method with that name and argument count on any component of any
		// object so named, hidden included; for example, RaceMenu.DisplayContents GarageMenu
		// matches MyBehaviour's one-argument overload.
		var calls = from go in EngineLoop.Objects where go.name == target[0]
			from c in go.GetComponents<Component>()
			from m in c.GetType().GetMethods() where m.Name == target[1] && m.GetParameters().Length == values.Length
			select (c, m);
		var (component, method) = calls.FirstOrDefault();
		if (method == null) throw new ArgumentException("no public method " + words[0] + " of " + values.Length + " arguments");
		// GameObject parameters are looked up by name; others convert from text with invariant
		// culture, so "1.5" becomes a float and "true" a bool.
		method.Invoke(component, method.GetParameters().Select((p, i) => p.ParameterType == typeof(GameObject)
			? Named(values[i]) : Convert.ChangeType(values[i], p.ParameterType, CultureInfo.InvariantCulture)).ToArray());
	}
}

static GameObject Named(string name) => MenuScene.Find(name) ?? throw new ArgumentException("no object " + name);

static void Show(GameObject go)
{
	Console.WriteLine(go.name + (go.activeSelf ? " (active)" : " (hidden)"));
	foreach (Component c in go.GetComponents<Component>())
	{
		// Indexers are left out because reading them needs an argument.
		var values = c.GetType().GetFields().Select(f => (f.Name, Value: f.GetValue(c)))
			.Concat(c.GetType().GetProperties().Where(p => p.GetIndexParameters().Length == 0).Select(p => (p.Name, Value: p.GetValue(c))));
		Console.WriteLine("  " + c.GetType().Name + ": " + string.Join(", ", values.Select(v => Plain(v.Name, v.Value)).Where(s => s != null)));
	}
}

// Unset fields give null, match no typed arm and are omitted, as are types not listed; strings and
// Colors print through their own ToString.
static string Plain(string name, object value) => value switch
{
	string or bool or Enum or Color => name + "=" + value,
	IConvertible => name + "=" + Convert.ToString(value, CultureInfo.InvariantCulture),
	UILabel label => name + "=\"" + label.text + "\"",
	AudioClip clip => name + "=" + clip.name,
	Material m => name + "={color=" + m.color + ", _DecalTex=" + m.GetTexture("_DecalTex")?.name + ", _DecalMask=" + m.GetTexture("_DecalMask")?.name
		+ ", _decalPower=" + m.GetFloat("_decalPower") + ", _DecalColor=" + m.GetColor("_DecalColor") + "}",
	_ => null
};
