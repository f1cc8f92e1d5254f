/*
 * Tests use these helpers to build scene objects, cameras, buttons and animation clips, to tap
 * buttons by projecting their position through the main camera, and to read the last level
 * requested. The constructor clears the shared engine and GUI manager state first.
 */
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Builds scene objects on the engine stand-in; each test starts from an empty engine.
public abstract class Scene
{
	protected Scene()
	{
		Engine.Reset();
		// These static fields survive between tests, so clearing them stops one test's GUI manager
		// from leaking into the next.
		GUIManagerJS.myInstance = null;
		GUIManagerJS.instances = 0;
	}

	protected static GameObject Obj(string name, string tag = "Untagged", GameObject parent = null)
	{
		GameObject go = new GameObject(name) { tag = tag };
		if (parent != null) go.transform.parent = parent.transform;
		return go;
	}

	protected static T Add<T>(string name, string tag = "Untagged", GameObject parent = null) where T : Component
	{
		return Obj(name, tag, parent).AddComponent<T>();
	}

	protected static GameObject Camera(params System.Type[] scripts)
	{
		GameObject cam = Obj("Main Camera", "MainCamera");
		cam.AddComponent<Camera>();
		cam.AddComponent<AudioSource>();
		foreach (System.Type t in scripts) cam.AddComponent(t);
		return cam;
	}

	/// <summary>A 3D button with a unit box collider at x, y in front of the camera.</summary>
	protected static GameObject Button(string name, float x, float y, string tag = "Untagged")
	{
		GameObject b = Obj(name, tag);
		b.AddComponent<BoxCollider>();
		b.AddComponent<Renderer>();
		b.transform.position = new Vector3(x, y, 10);
		return b;
	}

	protected static void Tap(GameObject button)
	{
		// Camera.main looks for an object tagged MainCamera, so a test must call Camera() before
		// tapping.
		Engine.Tap(UnityEngine.Camera.main.WorldToScreenPoint(button.transform.position));
	}

	protected static Animation Clips(GameObject go, float length, params string[] names)
	{
		Animation a = go.AddComponent<Animation>();
		foreach (string n in names) a.AddClip(new AnimationClip { length = length }, n);
		return a;
	}

	/// <summary>
	/// Yields null when no level was requested. If "a" and then "b" were requested, it yields "b".
	/// </summary>
	protected static string Level { get { return Engine.levelsAsked.Count > 0 ? Engine.levelsAsked[Engine.levelsAsked.Count - 1] : null; } }
}
