// Stand-in for the Unity engine: only what the scripts and the example call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine;

/// <summary>
/// Only null gives false here; Unity also gives false for a destroyed object.
/// </summary>
public class Object { public static implicit operator bool (Object o) => o != null; }

public class GameObject : Object {
	public string name;
	public Transform transform;
	public bool activeSelf = true;
	internal List<Component> components = new();

	public GameObject (string name) { this.name = name; transform = AddComponent<Transform>(); }
	public T AddComponent<T> () where T : Component, new() { components.Add(new T { gameObject = this }); return (T)components[^1]; }

	public T GetComponent<T> () where T : Component => (T)components.Find(c => c is T);
	public void SetActive (bool value) { activeSelf = value; }
}

public class Component : Object {
	internal const BindingFlags AnyMethod = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
	public GameObject gameObject;
	public Transform transform => gameObject.transform;

	public void SendMessage (string methodName) {
		// A name that no component defines is silently ignored, where Unity by default logs an
		// error; enabled is not checked.
		foreach (Component c in gameObject.components) c.GetType().GetMethod(methodName, AnyMethod)?.Invoke(c, null);
	}
}

public class Behaviour : Component { public bool enabled = true; }

public class MonoBehaviour : Behaviour {
	// Runs the coroutine through to its end at once.
	public void StartCoroutine (string methodName) {
		IEnumerator routine = (IEnumerator)GetType().GetMethod(methodName, AnyMethod).Invoke(this, null);
		while (routine.MoveNext()) { }
	}
}

public class Canvas : Behaviour { }

public class Transform : Component {
	public Vector3 position;
	public Quaternion rotation = Quaternion.identity;
	List<Transform> children = new();

	/// <summary>
	/// Only records the child: the parent's position and rotation never carry over to it, unlike
	/// Unity.
	/// </summary>
	public void SetParent (Transform parent) { parent.children.Add(this); }
	public Transform Find (string name) => children.Find(child => child.gameObject.name == name);

	// In the object's own space, about Z, then X, then Y.
	public void Rotate (Vector3 e) {
		rotation = rotation * Quaternion.AngleAxis(e.y, N.Vector3.UnitY) * Quaternion.AngleAxis(e.x, N.Vector3.UnitX) * Quaternion.AngleAxis(e.z, N.Vector3.UnitZ);
	}
}

public class CharacterController : Component {
	/// <summary>
	/// Adds the motion with no collision, unlike Unity's CharacterController.
	/// </summary>
	public void Move (Vector3 motion) { transform.position = transform.position + motion; }
}

public record struct Vector2 (float x, float y);

public record struct Vector3 (float x, float y, float z) {
	public static Vector3 operator + (Vector3 a, Vector3 b) => N.Vector3.Add(a, b);
	public static Vector3 operator * (float d, Vector3 a) => N.Vector3.Multiply(d, a);
	public static implicit operator N.Vector3 (Vector3 v) => new(v.x, v.y, v.z);
	public static implicit operator Vector3 (N.Vector3 v) => new(v.X, v.Y, v.Z);
}

public record struct Quaternion (N.Quaternion q) {
	public static Quaternion identity => new(N.Quaternion.Identity);
	public static Quaternion AngleAxis (float angle, Vector3 axis) => new(N.Quaternion.CreateFromAxisAngle(N.Vector3.Normalize(axis), angle * MathF.PI / 180));
	public static Quaternion operator * (Quaternion a, Quaternion b) => new(a.q * b.q);
	public static Vector3 operator * (Quaternion a, Vector3 v) => N.Vector3.Transform(v, a.q);

	// Degrees in 0..360 of turns about Z, then X, then Y.
	public Vector3 eulerAngles => new(Degrees(MathF.Asin(Math.Clamp(2 * (q.W * q.X - q.Y * q.Z), -1, 1))),
		Degrees(MathF.Atan2(2 * (q.X * q.Z + q.W * q.Y), 1 - 2 * (q.X * q.X + q.Y * q.Y))),
		Degrees(MathF.Atan2(2 * (q.X * q.Y + q.W * q.Z), 1 - 2 * (q.X * q.X + q.Z * q.Z))));

	static float Degrees (float radians) => (radians * 180 / MathF.PI + 360) % 360;
}

// The host sets deltaTime and levelCount.
public static class Time { public static float deltaTime; }
public static class Mathf { public static int Min (int a, int b) => Math.Min(a, b); }

public static class Random {
	public static int Range (int min, int max) => System.Random.Shared.Next(min, max);
}

public static class Debug {
	public static void Log (object message) { Console.WriteLine(message); }
	public static void LogError (object message) => Log(message);
}

public static class PlayerPrefs {
	static Dictionary<string, int> prefs = new();
	public static bool HasKey (string key) => prefs.ContainsKey(key);
	public static void SetInt (string key, int value) { prefs[key] = value; }
	public static int GetInt (string key) => prefs.GetValueOrDefault(key);
	/// <summary>
	/// Does nothing: prefs live only in memory for this run, while Unity writes them to disk.
	/// </summary>
	public static void Save () { }
}

public static class Application {
	public static int loadedLevel, levelCount;
	/// <summary>
	/// Only prints and records the index; no scene is loaded.
	/// </summary>
	public static void LoadLevel (int index) { Console.WriteLine("Loaded level " + (loadedLevel = index)); }
	public static void Quit () { Console.WriteLine("Quit"); }
	public static void OpenURL (string url) { Console.WriteLine("Open " + url); }
}

public static class Input {
	static Dictionary<string, float> axes = new();
	public static float GetAxis (string axisName) => axes.GetValueOrDefault(axisName);
	public static void SetAxis (string axisName, float value) { axes[axisName] = value; }
}

/// <summary>
/// The seconds are ignored, so nothing waits.
/// </summary>
public class WaitForSeconds { public WaitForSeconds (float seconds) { } }
public record struct Rect (float x, float y, float width, float height);
public class Texture2D : Object { public int width, height; }

public class Sprite : Object {
	public Vector2 pivot;
	// Pivot: in parts of the rect, out in pixels.
	public static Sprite Create (Texture2D texture, Rect rect, Vector2 pivot) => new() { pivot = new(pivot.x * rect.width, pivot.y * rect.height) };
}

// Fetches the URL at once; a failed fetch gives an empty body.
public class WWW {
	byte[] bytes;
	public WWW (string url) {
		Uri uri = new(url);
		try { bytes = uri.IsFile ? System.IO.File.ReadAllBytes(uri.LocalPath) : new System.Net.Http.HttpClient().GetByteArrayAsync(uri).Result; }
		catch { bytes = []; }
	}

	public string text => System.Text.Encoding.UTF8.GetString(bytes);
	// A PNG holds its width and height at bytes 16 and 20.
	public Texture2D texture => new() { width = BigEndian(16), height = BigEndian(20) };

	int BigEndian (int at) => System.Buffers.Binary.BinaryPrimitives.ReadInt32BigEndian(bytes.AsSpan(at));
}
