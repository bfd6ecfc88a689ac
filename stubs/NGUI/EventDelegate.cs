// Stand-in for NGUI's EventDelegate: a target script and a method name, called by reflection when a
// button is clicked or a tween finishes.
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine;

public class EventDelegate
{
	public MonoBehaviour target;
	public string methodName;

	public EventDelegate(MonoBehaviour target, string methodName)
	{
		this.target = target;
		this.methodName = methodName;
	}

	// Calls target.methodName() (public or private, no parameters); a destroyed target is skipped.
	public void Execute()
	{
		if (target == null || string.IsNullOrEmpty(methodName)) return;
		MethodInfo method = null;
		for (System.Type t = target.GetType(); t != null && method == null; t = t.BaseType)
			method = t.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, System.Type.EmptyTypes, null);
		if (method == null)
		{
			Debug.LogError("EventDelegate: " + target.GetType().Name + " has no method " + methodName + "()");
			return;
		}
		try { method.Invoke(target, null); }
		catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
	}

	// Runs every delegate of the list in order (over a copy, so a callback may change the list).
	public static void Execute(List<EventDelegate> list)
	{
		if (list == null) return;
		foreach (EventDelegate d in list.ToArray())
			if (d != null) d.Execute();
	}
}
