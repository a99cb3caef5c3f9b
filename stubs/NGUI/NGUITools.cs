// Stand-in for NGUI's helpers (NGUITools, UICamera, Localization, BetterList), a Unity asset that
// can't be had here.
using System.Collections.Generic;
using UnityEngine;

public static class NGUITools
{
	/// <summary>Volume of the UI's own sounds.</summary>
	public static float soundVolume = 1f;

	/// <summary>Makes a copy of the prefab under the parent, at the parent's origin with no rotation
	/// and unit scale, on the parent's layer.</summary>
	public static GameObject AddChild(this GameObject parent, GameObject prefab)
	{
		GameObject go = Object.Instantiate(prefab);
		if (go != null && parent != null)
		{
			Transform t = go.transform;
			t.parent = parent.transform;
			t.localPosition = Vector3.zero;
			t.localRotation = Quaternion.identity;
			t.localScale = Vector3.one;
			go.layer = parent.layer;
		}
		return go;
	}

	/// <summary>Takes every child off the transform and destroys it.</summary>
	public static void DestroyChildren(Transform t)
	{
		while (t.childCount != 0)
		{
			Transform child = t.GetChild(0);
			child.parent = null;
			Object.Destroy(child.gameObject);
		}
	}

	/// <summary>Plays a UI sound; there is no audio here, so nothing plays.</summary>
	public static AudioSource PlaySound(AudioClip clip) { return null; }
}

public class UICamera : MonoBehaviour
{
	/// <summary>A mouse or touch pointer.</summary>
	public class MouseOrTouch
	{
		public Vector2 pos;
		public Vector2 delta;
	}

	/// <summary>The camera of the UI event being handled.</summary>
	public static Camera currentCamera;
	/// <summary>The pointer of the event being handled: mouse buttons are negative, touches 0 up.</summary>
	public static int currentTouchID = -100;
	public static MouseOrTouch currentTouch = new MouseOrTouch();

	void Awake()
	{
		if (currentCamera == null) currentCamera = GetComponent<Camera>();
	}

	/// <summary>Whether a UI widget is under the screen position; nothing is drawn here, so none is.</summary>
	public static bool Raycast(Vector3 inPos) { return false; }
}

/// <summary>Texts by key.</summary>
public static class Localization
{
	static Dictionary<string, string> mTexts = new Dictionary<string, string>();

	public static void Set(string key, string value) { mTexts[key] = value; }

	/// <summary>The text set for the key, or the key itself.</summary>
	public static string Get(string key)
	{
		string text;
		return key != null && mTexts.TryGetValue(key, out text) ? text : key;
	}
}

/// <summary>A growing array list.</summary>
public class BetterList<T>
{
	public T[] buffer = new T[0];
	public int size = 0;

	public T this[int i] { get { return buffer[i]; } set { buffer[i] = value; } }

	public void Add(T item)
	{
		if (size == buffer.Length) System.Array.Resize(ref buffer, System.Math.Max(8, size * 2));
		buffer[size++] = item;
	}

	public void Clear() { size = 0; }
}
