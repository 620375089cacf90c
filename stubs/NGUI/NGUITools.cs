// Stand-in of NGUI: NGUITools (children, activation, hierarchy paths, colliders) and RealTime (the engine stand-in's unscaled clock).
using UnityEngine;

public static class NGUITools
{
	/// <summary>A new empty child of parent, on the parent's layer.</summary>
	public static GameObject AddChild(GameObject parent)
	{
		var go = new GameObject();
		Attach(parent, go);
		return go;
	}

	/// <summary>An instance of prefab as a child of parent, at the parent's origin with unit scale.</summary>
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = Object.Instantiate(prefab);
		Attach(parent, go);
		return go;
	}

	static void Attach(GameObject parent, GameObject go)
	{
		if (go == null || parent == null) return;
		Transform t = go.transform;
		t.parent = parent.transform;
		t.localPosition = Vector3.zero;
		t.localRotation = Quaternion.identity;
		t.localScale = Vector3.one;
		go.layer = parent.layer;
	}

	/// <summary>Destroys an object; a GameObject leaves its parent at once so layouts no longer see it.</summary>
	public static void Destroy(Object obj)
	{
		if (!obj) return;
		GameObject go = obj as GameObject;
		if (go != null) go.transform.parent = null;
		Object.Destroy(obj);
	}

	public static void SetActive(GameObject go, bool state)
	{
		if (go != null) go.SetActive(state);
	}

	public static T FindInParents<T>(GameObject go) where T : Component
	{
		return go == null ? null : go.GetComponentInParent<T>();
	}

	/// <summary>The object's path from its root, e.g. "UIRoot/LoginView/btnLogin".</summary>
	public static string GetHierarchy(GameObject obj)
	{
		if (obj == null) return "";
		string path = obj.name;
		for (Transform t = obj.transform.parent; t != null; t = t.parent) path = t.name + "/" + path;
		return path;
	}

	/// <summary>Adds (or refits) a BoxCollider around the object's widget.</summary>
	public static BoxCollider AddWidgetCollider(GameObject go)
	{
		if (go == null) return null;
		BoxCollider box = go.GetComponent<BoxCollider>();
		if (box == null) box = go.AddComponent<BoxCollider>();
		UIWidget w = go.GetComponent<UIWidget>();
		if (w != null)
		{
			Vector3[] c = w.localCorners;
			box.center = (c[0] + c[2]) * 0.5f;
			box.size = new Vector3(w.width, w.height, 0f);
		}
		else
		{
			UIWidget[] ws = go.GetComponentsInChildren<UIWidget>();
			bool any = false;
			Vector3 min = Vector3.zero, max = Vector3.zero;
			foreach (UIWidget cw in ws)
				foreach (Vector3 wc in cw.worldCorners)
				{
					Vector3 p = go.transform.InverseTransformPoint(wc);
					if (!any) { min = max = p; any = true; }
					else { min = Vector3.Min(min, p); max = Vector3.Max(max, p); }
				}
			box.center = (min + max) * 0.5f;
			box.size = new Vector3(max.x - min.x, max.y - min.y, 0f);
		}
		return box;
	}

	/// <summary>Sounds are not played by the stand-in.</summary>
	public static AudioSource PlaySound(AudioClip clip) { return null; }
}

public static class RealTime
{
	public static float time { get { return Time.realtimeSinceStartup; } }
	public static float deltaTime { get { return Time.unscaledDeltaTime; } }
}
