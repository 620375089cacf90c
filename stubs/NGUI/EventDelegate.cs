// Stand-in of NGUI: EventDelegate, the callback lists that buttons, toggles, inputs and tweens execute.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// One entry of a callback list. A callback whose target is a MonoBehaviour is also kept as target + method name,
/// so a copy made by Instantiate calls the method on the copied target.
/// </summary>
[Serializable]
public class EventDelegate
{
	public delegate void Callback();

	[SerializeField] MonoBehaviour mTarget;
	[SerializeField] string mMethodName;
	[NonSerialized] Callback mCachedCallback;

	public bool oneShot = false;

	public EventDelegate(Callback call)
	{
		mCachedCallback = call;
		mTarget = call?.Target as MonoBehaviour;
		mMethodName = mTarget != null ? call.Method.Name : null;
	}

	Callback GetCallback()
	{
		if (mCachedCallback == null && mTarget != null && !string.IsNullOrEmpty(mMethodName))
		{
			for (Type t = mTarget.GetType(); t != null && mCachedCallback == null; t = t.BaseType)
			{
				MethodInfo m = t.GetMethod(mMethodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (m != null && m.ReturnType == typeof(void)) mCachedCallback = (Callback)Delegate.CreateDelegate(typeof(Callback), mTarget, m);
			}
		}
		return mCachedCallback;
	}

	public bool Execute()
	{
		Callback call = GetCallback();
		if (call == null) return false;
		call();
		return true;
	}

	bool Matches(Callback call)
	{
		if (call == null) return false;
		Callback own = GetCallback();
		return own != null && (own == call || (ReferenceEquals(own.Target, call.Target) && own.Method == call.Method));
	}

	/// <summary>Runs the entries in order; one-shot entries are removed before they run, entries removed meanwhile are skipped.</summary>
	public static void Execute(List<EventDelegate> list)
	{
		if (list == null) return;
		list.RemoveAll(d => d == null);
		foreach (EventDelegate del in list.ToArray())
		{
			if (!list.Contains(del)) continue;
			if (del.oneShot) list.Remove(del);
			del.Execute();
		}
	}

	/// <summary>Replaces the list's content with the one callback.</summary>
	public static EventDelegate Set(List<EventDelegate> list, Callback callback)
	{
		if (list == null) return null;
		var del = new EventDelegate(callback);
		list.Clear();
		list.Add(del);
		return del;
	}

	public static EventDelegate Add(List<EventDelegate> list, Callback callback) { return Add(list, callback, false); }

	/// <summary>Adds the callback unless the list already holds it.</summary>
	public static EventDelegate Add(List<EventDelegate> list, Callback callback, bool oneShot)
	{
		if (list == null || callback == null) return null;
		foreach (EventDelegate d in list)
			if (d != null && d.Matches(callback)) return d;
		var del = new EventDelegate(callback) { oneShot = oneShot };
		list.Add(del);
		return del;
	}

	public static bool Remove(List<EventDelegate> list, Callback callback)
	{
		if (list == null) return false;
		for (int i = 0; i < list.Count; ++i)
			if (list[i] != null && list[i].Matches(callback)) { list.RemoveAt(i); return true; }
		return false;
	}
}
