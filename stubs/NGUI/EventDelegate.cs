// Stand-in for NGUI's EventDelegate: a method to call, given as a target and a method name or as a callback.
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine;

public class EventDelegate
{
    public delegate void Callback();

    // A callback whose target is a MonoBehaviour is kept as target and name, as NGUI does, so a
    // copy made by Instantiate points at the copied target.
    private MonoBehaviour _target;
    private string _methodName;
    private Callback _callback;
    // The values NGUI's inspector sets for the method's parameters (its `parameters`).
    private object[] _parameters = new object[0];

    /// <summary>Empty, as NGUI's; the engine uses it to copy a delegate with its object.</summary>
    public EventDelegate()
    {
    }

    /// <summary>The method by name, with the values set for its parameters if it takes any.</summary>
    public EventDelegate(MonoBehaviour target, string methodName, params object[] parameters)
    {
        _target = target;
        _methodName = methodName;
        _parameters = parameters;
    }

    public EventDelegate(Callback call)
    {
        if (call == null) return;
        MonoBehaviour target = call.Target as MonoBehaviour;
        if (!ReferenceEquals(target, null))
        {
            _target = target;
            _methodName = call.Method.Name;
        }
        else
        {
            _callback = call;
        }
    }

    /// <summary>Adds the delegate unless the list already holds the same one; returns the one in the list.</summary>
    public static EventDelegate Add(List<EventDelegate> list, EventDelegate ev)
    {
        if (list == null || ev == null) return null;
        foreach (EventDelegate d in list)
        {
            if (d != null && ReferenceEquals(d._target, ev._target) && d._methodName == ev._methodName && d._callback == ev._callback) return d;
        }
        list.Add(ev);
        return ev;
    }

    /// <summary>Calls each delegate in order; a call may change the list (for example clear it).</summary>
    public static void Execute(List<EventDelegate> list)
    {
        if (list == null) return;
        for (int i = 0; i < list.Count;)
        {
            EventDelegate del = list[i];
            if (del != null)
            {
                del.Call();
                if (i >= list.Count) break;
                if (list[i] != del) continue;
            }
            ++i;
        }
    }

    private void Call()
    {
        if (_callback != null)
        {
            _callback();
            return;
        }
        // A destroyed target or an empty name calls nothing.
        if (_target == null || string.IsNullOrEmpty(_methodName)) return;

        MethodInfo method = null;
        for (System.Type t = _target.GetType(); t != null && method == null; t = t.BaseType)
        {
            foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                if (m.Name == _methodName && m.GetParameters().Length == _parameters.Length)
                {
                    method = m;
                    break;
                }
            }
        }
        if (method == null)
        {
            throw new System.MissingMethodException(_target.GetType().Name, _methodName);
        }
        try
        {
            method.Invoke(_target, _parameters);
        }
        catch (TargetInvocationException e)
        {
            ExceptionDispatchInfo.Capture(e.InnerException).Throw();
        }
    }
}
