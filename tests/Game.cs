using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The player's scene, loaded fresh for one test, with the events it prints kept. Baby's static tables
/// are emptied first, as a new run of the program would have them.
/// </summary>
public class Game
{
	public Scene scene;
	public List<string> events = new List<string>();

	public Game(int width = 960, int height = 640)
	{
		foreach (FieldInfo field in typeof(Baby).GetFields(BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public)) {
			if (field.Name.StartsWith("all_")) ((UnityScript.Lang.Array)field.GetValue(null)).Clear();
			if (field.FieldType == typeof(bool)) field.SetValue(null, false);
		}
		Engine.on_event = events.Add;
		scene = new Scene(width, height);
	}

	public virtual void run(params string[] commands)
	{
		foreach (string command in commands) Assert.True(scene.command(command), command);
	}

	/// <summary>The snapshot lines of the named object.</summary>
	public virtual List<string> shown(string name)
	{
		return Engine.snapshot().Where(line => line.StartsWith(name + ": ")).Select(line => line.Substring(name.Length + 2)).ToList();
	}

	public virtual T part<T>(string name) where T : Component
	{
		return Engine.objects.Find(o => o.name == name).GetComponent<T>();
	}

	public virtual Vector2 screen_spot(string name)
	{
		Rect rect = part<GUITexture>(name).screen_rect();
		return new Vector2(rect.x + rect.width / 2, rect.y + rect.height / 2);
	}

	public virtual void tap(string name)
	{
		Vector2 spot = screen_spot(name);
		run(string.Format(CultureInfo.InvariantCulture, "tap {0} {1}", spot.x, spot.y));
	}
}
