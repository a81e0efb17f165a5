using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in's state is shared, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts in a freshly loaded level, builds the objects its job needs as a scene would,
/// and runs frames of one second unless it says otherwise.
/// </summary>
public abstract class SceneTest
{
	protected SceneTest()
	{
		Engine.Reset();
		SaveSystem.instance = null;
		Application.LoadLevel("City");
		Engine.log.Clear();
	}

	protected static GameObject Make(string name)
	{
		return new GameObject(name);
	}

	protected static Collider Body(string tag)
	{
		GameObject o = Make(tag);
		o.tag = tag;
		return o.AddComponent<Collider>();
	}

	protected static GameObject Bank()
	{
		GameObject bank = Make("Money");
		bank.AddComponent<MoneySave>();
		bank.AddComponent<AudioSource>();
		return bank;
	}

	protected static void Frames(int count, float seconds = 1)
	{
		for (int i = 0; i < count; i++)
			Engine.Frame(seconds);
	}

	protected static bool Logged(string text)
	{
		return Engine.log.Any(line => line.Contains(text));
	}

	protected static bool Live(GameObject o)
	{
		return Engine.objects.Contains(o);
	}
}
