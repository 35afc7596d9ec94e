// Stand-in for the Unity engine, which can't run here: just the members that the scripts and the example call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public struct Vector3
{
	public float x, y, z;
	public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
}

public class Transform
{
	public Vector3 position, forward;

	/// <summary>
	/// Unlike Unity, which makes forward a unit vector, this stub stores the raw offset to the
	/// target.
	/// </summary>
	public void LookAt(Transform target) => forward = new Vector3(target.position.x - position.x, target.position.y - position.y, target.position.z - position.z);
}

public class GameObject
{
	internal static List<GameObject> scene = new();
	List<Component> components = new();
	public Transform transform = new();
	public string tag;
	public bool activeSelf = true;

	public GameObject() => scene.Add(this);
	public void SetActive(bool value) => activeSelf = value;
	public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
	public T AddComponent<T>() where T : Component, new() { var c = new T { gameObject = this }; components.Add(c); return c; }
	public static GameObject FindWithTag(string tag) => scene.FirstOrDefault(g => g.activeSelf && g.tag == tag);

	/// <summary>
	/// A method no component has is skipped silently here; Unity by default logs an error.
	/// </summary>
	public void SendMessage(string name)
	{
		foreach (var c in components)
			c.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(c, null);
	}
}

public class Component
{
	public GameObject gameObject;
	public Transform transform => gameObject.transform;
	public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component { }
public class TextMesh : Component { public string text; }
public class AudioSource : Component { public bool loop; }
/// <summary>
/// The ray starts at the screen point itself, unlike Unity, which projects it through the camera.
/// </summary>
public class Camera : Component { public Ray ScreenPointToRay(Vector3 point) => new() { origin = point }; }

// A box of this size around its object; screen pixels stand for world x and y.
public class Collider : Component { public Vector3 size; }
public struct Ray { public Vector3 origin; }
public struct RaycastHit { public Collider collider; }

public static class Physics
{
	public static bool Raycast(Ray ray, out RaycastHit hit)
	{
		Vector3 o = ray.origin;
		hit.collider = GameObject.scene.Where(g => g.activeSelf).Select(g => g.GetComponent<Collider>()).FirstOrDefault(c => c != null
			&& Math.Abs(o.x - c.transform.position.x) * 2 <= c.size.x && Math.Abs(o.y - c.transform.position.y) * 2 <= c.size.y);
		return hit.collider != null;
	}
}

public enum KeyCode { None, Escape }

// The host sets each frame's input.
public static class Input
{
	public static Vector3 mousePosition;
	public static int mouseButtonDown = -1;
	public static KeyCode keyDown;
	public static bool GetMouseButtonDown(int button) => button == mouseButtonDown;
	public static bool GetKeyDown(KeyCode key) => key == keyDown;
}

public static class Application
{
	public static int loadedLevel;
	public static void LoadLevel(int level) => (loadedLevel, GameObject.scene) = (level, new());
}

public static class PlayerPrefs
{
	static Dictionary<string, int> ints = new();
	public static int GetInt(string key) => ints.GetValueOrDefault(key);
	public static void SetInt(string key, int value) => ints[key] = value;
}

public static class Time { public static float deltaTime, timeScale = 1; }
public static class Screen { public static int width = 800, height = 480; }
public class WaitForSeconds { public WaitForSeconds(float seconds) { } }
