// Stand-in of NGUI: UICamera, the event system; nothing is ray-cast, the player and tests tap or type on an object by its path.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The tapped object gets the events a touch would send (OnPress, OnSelect, OnClick, ...), which UIButton, UIToggle,
/// UIEventListener and the game's own handlers receive.
/// </summary>
public class UICamera : MonoBehaviour
{
	public class MouseOrTouch
	{
		public Vector2 pos;
		public Vector2 lastPos;
		public Vector2 delta;
		public Vector2 totalDelta;
		public Camera pressedCam;
		public GameObject last;
		public GameObject current;
		public GameObject pressed;
		public GameObject dragged;
		public float pressTime;
		public float clickTime;
		public bool touchBegan = true;
		public bool pressStarted = false;
		public bool dragStarted = false;
	}

	public static List<UICamera> list = new List<UICamera>();

	public static UICamera current;
	public static Camera currentCamera;
	public static MouseOrTouch currentTouch;
	public static int currentTouchID = -100;
	public static Vector2 lastTouchPosition = Vector2.zero;
	public static Vector3 lastWorldPosition = Vector3.zero;
	public static GameObject hoveredObject;

	static GameObject mSelected;

	[System.NonSerialized] Camera mCam;

	public Camera cachedCamera { get { if (mCam == null) mCam = GetComponent<Camera>(); return mCam; } }

	/// <summary>The first UI camera's camera (or the main camera when there is no UI camera).</summary>
	public static Camera mainCamera
	{
		get
		{
			foreach (UICamera c in list)
				if (c != null && c.enabled && c.gameObject.activeInHierarchy && c.cachedCamera != null) return c.cachedCamera;
			return Camera.main;
		}
	}

	public static UICamera eventHandler
	{
		get
		{
			foreach (UICamera c in list)
				if (c != null && c.enabled && c.gameObject.activeInHierarchy) return c;
			return null;
		}
	}

	/// <summary>The selected object; changing it sends OnSelect(false) to the old one and OnSelect(true) to the new one.</summary>
	public static GameObject selectedObject
	{
		get { return mSelected; }
		set
		{
			if (mSelected == value) return;
			GameObject old = mSelected;
			mSelected = value;
			if (old != null) Notify(old, "OnSelect", false);
			if (value != null) Notify(value, "OnSelect", true);
		}
	}

	void Awake() { if (!list.Contains(this)) list.Add(this); }
	void OnDestroy() { list.Remove(this); }

	/// <summary>Sends an event to an object's components, as a touch would.</summary>
	public static void Notify(GameObject go, string funcName, object obj)
	{
		if (go == null || !go.activeInHierarchy) return;
		go.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	/// The active object at a hierarchy path that starts at any object's name, e.g. "UIRoot/LoginView/btnLogin";
	/// "name#n" is the n-th of the children of that name (from 1; a name alone is the first). Unlike Transform.Find,
	/// nothing is made: a path that does not exist gives null.
	/// </summary>
	public static GameObject Find(string path)
	{
		if (string.IsNullOrEmpty(path)) return null;
		string[] parts = path.Trim().Split(new[] { '/' }, System.StringSplitOptions.RemoveEmptyEntries);
		if (parts.Length == 0) return null;
		int n;
		string first = NameAndIndex(parts[0], out n);
		foreach (GameObject go in GameObject.SceneObjects())
		{
			if (go.name != first || (n > 0 && Index(go.transform) != n)) continue;
			Transform t = go.transform;
			for (int i = 1; i < parts.Length && t != null; i++) t = Child(t, parts[i]);
			if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
		}
		return null;
	}

	/// <summary>The child a path step names ("name" or "name#n"), or null; none is made.</summary>
	static Transform Child(Transform t, string part)
	{
		int n;
		string name = NameAndIndex(part, out n);
		for (int i = 0, seen = 0; i < t.childCount; i++)
			if (t.GetChild(i).name == name && ++seen == System.Math.Max(n, 1)) return t.GetChild(i);
		return null;
	}

	/// <summary>An object's name as a path step: "name#n" when siblings share its name, n its place among them (from 1).</summary>
	public static string NameOf(Transform t)
	{
		List<Transform> same = SameNamed(t);
		return same.Count > 1 ? t.name + "#" + (same.IndexOf(t) + 1) : t.name;
	}

	static int Index(Transform t) { return SameNamed(t).IndexOf(t) + 1; }

	/// <summary>The object and its siblings of the same name (scene roots for a root), in order.</summary>
	static List<Transform> SameNamed(Transform t)
	{
		if (t.parent == null) return GameObject.SceneObjects().Select(g => g.transform).Where(r => r.parent == null && r.name == t.name).ToList();
		var list = new List<Transform>();
		for (int i = 0; i < t.parent.childCount; i++) if (t.parent.GetChild(i).name == t.name) list.Add(t.parent.GetChild(i));
		return list;
	}

	/// <summary>A path step's name and its "#n" (0 when none is given).</summary>
	static string NameAndIndex(string part, out int n)
	{
		int hash = part.LastIndexOf('#');
		if (hash > 0 && int.TryParse(part.Substring(hash + 1), out n) && n > 0) return part.Substring(0, hash);
		n = 0;
		return part;
	}

	/// <summary>
	/// Whether a finger can touch the object: a ray passes through it when its collider is off. A placeholder may hold
	/// two stand-ins of the prefab's one collider (its `collider` and a BoxCollider asked for by type), so one that is
	/// off is the collider off.
	/// </summary>
	public static bool Touchable(GameObject go)
	{
		return go.GetComponents<Collider>().All(c => c.enabled);
	}

	static void BeginTouch(GameObject go, Vector2? screenPos = null)
	{
		UICamera handler = eventHandler;
		current = handler;
		currentCamera = handler != null ? handler.cachedCamera : mainCamera;
		lastWorldPosition = go.transform.position;
		if (screenPos.HasValue) lastTouchPosition = screenPos.Value;
		else if (currentCamera != null)
		{
			Vector3 sp = currentCamera.WorldToScreenPoint(lastWorldPosition);
			lastTouchPosition = new Vector2(sp.x, sp.y);
		}
		currentTouchID = -1;
		currentTouch = new MouseOrTouch { pos = lastTouchPosition, lastPos = lastTouchPosition, pressedCam = currentCamera, current = go, last = go, pressed = go, pressTime = RealTime.time };
		hoveredObject = go;
	}

	static void EndTouch()
	{
		current = null;
		currentTouch = null;
		currentTouchID = -100;
	}

	/// <summary>
	/// Taps the active object at path: OnPress(true), selection, OnPress(false), then OnClick, as a touch that
	/// presses and releases on it. Returns false when no active object is there or its collider is off.
	/// </summary>
	public static bool Tap(string path)
	{
		GameObject go = Find(path);
		return go != null && Tap(go);
	}

	/// <summary>Taps the active object at path with the finger at a screen point (pixels from the lower left), as a
	/// touch on a part of a large widget, e.g. a colour map that routes by the pixel under the finger.</summary>
	public static bool Tap(string path, Vector2 screenPos)
	{
		GameObject go = Find(path);
		return go != null && Tap(go, screenPos);
	}

	/// <summary>Taps the object, unless a finger cannot touch it (its collider is off): then nothing happens and it gives false.</summary>
	public static bool Tap(GameObject go, Vector2? screenPos = null)
	{
		if (!Touchable(go)) return false;
		BeginTouch(go, screenPos);
		try
		{
			Notify(go, "OnPress", true);
			selectedObject = go;
			Notify(go, "OnPress", false);
			Notify(go, "OnClick", null);
		}
		finally { EndTouch(); }
		return true;
	}

	/// <summary>Drags the active object at path by a delta (OnPress, OnDragStart, OnDrag, OnDragEnd, release).</summary>
	public static bool Drag(string path, Vector2 delta)
	{
		GameObject go = Find(path);
		if (go == null || !Touchable(go)) return false;
		BeginTouch(go);
		try
		{
			Notify(go, "OnPress", true);
			currentTouch.dragStarted = true;
			currentTouch.dragged = go;
			Notify(go, "OnDragStart", null);
			currentTouch.delta = delta;
			currentTouch.totalDelta = delta;
			currentTouch.pos += delta;
			Notify(go, "OnDrag", delta);
			Notify(go, "OnDragEnd", null);
			Notify(go, "OnPress", false);
		}
		finally { EndTouch(); }
		return true;
	}

	/// <summary>
	/// Types text into the object at path: an input (on it or under it) takes the value (onChange) and submits it
	/// (onSubmit); a plain label takes the text. Returns false when nothing there takes text.
	/// </summary>
	public static bool Type(string path, string text)
	{
		GameObject go = Find(path);
		if (go == null) return false;
		UIInput input = go.GetComponent<UIInput>() ?? go.GetComponentInChildren<UIInput>();
		if (input != null)
		{
			selectedObject = input.gameObject;
			input.value = text;
			input.Submit();
			Notify(input.gameObject, "OnSubmit", null);
			return true;
		}
		UILabel label = go.GetComponent<UILabel>() ?? go.GetComponentInChildren<UILabel>();
		if (label == null) return false;
		label.text = text;
		return true;
	}
}
