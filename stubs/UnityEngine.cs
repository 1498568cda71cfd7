// Stand-in for the Unity engine: an in-memory scene with a clock and clicks; nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine;

public class Object
{
	public string name;

	// A component leaves its object; an object leaves the scene.
	public static void Destroy(Object obj)
	{
		// Removal happens at once here, while Unity destroys objects at the end of the frame.
		if (obj is Component component)
			component.gameObject.components.Remove(component);
		else
			GameObject.scene.Remove((GameObject)obj);
	}
}

public class GameObject : Object
{
	internal static List<GameObject> scene = new();
	internal List<Component> components = new();
	public string tag;
	public bool activeSelf = true;
	public Transform transform;

	public GameObject(string name)
	{
		this.name = name;
		scene.Add(this);
		transform = (Transform)AddComponent(typeof(Transform));
	}

	bool activeInHierarchy => scene.Contains(this) && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

	public static GameObject Find(string name) => scene.Find(o => o.name == name && o.activeInHierarchy);

	public void SetActive(bool value) => activeSelf = value;

	public Component AddComponent(Type type)
	{
		var component = (Component)Activator.CreateInstance(type);
		component.gameObject = this;
		components.Add(component);
		return component;
	}

	public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);
}

public class Component : Object
{
	public GameObject gameObject;
	public Transform transform => gameObject.transform;
	public string tag => gameObject.tag;
	public Rigidbody rigidbody => (Rigidbody)GetComponent(typeof(Rigidbody));
	public AudioSource audio => (AudioSource)GetComponent(typeof(AudioSource));

	public Component GetComponent(Type type) => gameObject.GetComponent(type);
}

public class Transform : Component
{
	public Transform parent;
	public Vector3 position, localPosition;
}

public class MonoBehaviour : Component
{
	internal static List<(IEnumerator routine, float due)> waiting = new();

	public void StartCoroutine_Auto(IEnumerator routine) => Run(routine);

	internal static void Run(IEnumerator routine)
	{
		// Only WaitForSeconds may be yielded here. Null or any other yield throws, while Unity
		// accepts them.
		if (routine.MoveNext())
			waiting.Add((routine, Time.timeSinceLevelLoad + ((WaitForSeconds)routine.Current).seconds));
	}
}

public class WaitForSeconds
{
	public float seconds;

	public WaitForSeconds(float seconds) => this.seconds = seconds;
}

public static class Time
{
	public static float timeSinceLevelLoad;

	// Moves the clock on and resumes each routine whose wait is over.
	public static void Advance(float seconds)
	{
		timeSinceLevelLoad += seconds;
		foreach (var due in MonoBehaviour.waiting.FindAll(w => w.due <= timeSinceLevelLoad))
		{
			MonoBehaviour.waiting.Remove(due);
			MonoBehaviour.Run(due.routine);
		}
	}
}

public class Camera : Component { }

public class Rigidbody : Component { }

public class Collider : Component { }

public class WheelCollider : Collider
{
	public float brakeTorque;
}

public class CharacterJoint : Component
{
	public Rigidbody connectedBody;
	public Vector3 connectedAnchor;
}

public class AudioClip : Object { }

public class AudioSource : Component
{
	public AudioClip clip;

	/// <summary>
	/// The volume is ignored and nothing plays.
	/// </summary>
	public void PlayOneShot(AudioClip clip, float volume) => Console.WriteLine("AudioSource: played " + clip.name + " once");
}

public class GUIText : Component
{
	public string text;
}

public class Texture2D : Object
{
	public int width, height;

	public Texture2D(int width, int height) => (this.width, this.height) = (width, height);
}

public class GUIStyle { }

public struct Vector3
{
	public static Vector3 zero;
	public float x, y, z;

	public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
}

public struct Quaternion
{
	public static Quaternion identity;
}

public struct Matrix4x4
{
	internal Vector3 translation, scale;

	public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s) => new Matrix4x4 { translation = pos, scale = s };
}

public struct Rect
{
	public float x, y, width, height;

	public Rect(float x, float y, float width, float height) => (this.x, this.y, this.width, this.height) = (x, y, width, height);
}

public static class GUI
{
	public static Matrix4x4 matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(1, 1, 1));
	// The frame's click in screen pixels from the top left, set by the start or a test.
	public static Vector3? click;

	public static bool Button(Rect rect, Texture2D image, GUIStyle style)
	{
		if (click is not Vector3 at)
			return false;
		float x = (at.x - matrix.translation.x) / matrix.scale.x;
		float y = (at.y - matrix.translation.y) / matrix.scale.y;
		return x >= rect.x && x < rect.x + rect.width && y >= rect.y && y < rect.y + rect.height;
	}
}

public static class Screen
{
	public static int width, height;
}

public static class Mathf
{
	public static float Round(float f) => (float)Math.Round(f);
}

public static class PlayerPrefs
{
	/// <summary>
	/// Values live only in memory for the process, unlike Unity, which saves them between runs.
	/// </summary>
	static Dictionary<string, int> ints = new();

	public static int GetInt(string key) => ints.TryGetValue(key, out int value) ? value : 0;

	public static void SetInt(string key, int value) => ints[key] = value;
}

public static class Application
{
	public static void OpenURL(string url) => Console.WriteLine("OpenURL: " + url);

	// An empty scene, its clock at 0.
	public static void LoadLevel(string name)
	{
		// Nothing is loaded here, unlike Unity, which loads the named scene. This only clears the
		// scene, the waiting routines and the clock.
		GameObject.scene.Clear();
		MonoBehaviour.waiting.Clear();
		Time.timeSinceLevelLoad = 0;
	}
}

public class LocalUser
{
	// The answer, set by the start or a test: there is no account service here.
	public bool answer;

	public void Authenticate(Action<bool> callback) => callback(answer);
}

public static class Social
{
	public static LocalUser localUser = new LocalUser();

	public static void ShowLeaderboardUI() => Console.WriteLine("Social: leaderboard shown");
}
