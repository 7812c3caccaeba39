using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Loads a level as the start program builds it, and keeps what the host prints.
/// </summary>
public abstract class GameTest
{
	protected readonly StringWriter output = new StringWriter();

	protected GameTest()
	{
		Console.SetOut(output);
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		Billing.paid = false;
		Levels.Register();
	}

	protected void Load(int level)
	{
		Application.LoadLevel(level);
		Engine.Frame();
		Engine.Frame();
	}

	/// <summary>
	/// Level1 with the countdown over: the fish takes input.
	/// </summary>
	protected void Begin()
	{
		Load(1);
		Engine.Press(KeyCode.Return);
		Engine.Run(2.1f);
	}

	protected static T Find<T>(string name) where T : Component
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	/// <summary>
	/// A frame apart, then the thing onto the fish for the next frame's contacts.
	/// </summary>
	protected static void Touch(Component thing)
	{
		Engine.Frame();
		thing.transform.position = Fish.Instance.transform.position;
		Engine.Frame();
	}

	protected static void Die()
	{
		Fish.Instance.gameObject.SendMessage("OnGrab");
		Engine.Run(0.6f);
	}

	protected static List<GameObject> Formations()
	{
		return Engine.objects.FindAll(go => go.name.StartsWith("Formation"));
	}
}
