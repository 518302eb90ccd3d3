// Stand-in for Unity's bridge to Java (AndroidJavaClass, AndroidJavaObject) and, behind it, the
// game's Android activity, which holds the phone's ad SDK. A device and an ad service are not
// rebuilt: each call is printed with its arguments, and Call<T> returns default(T).
using System;
using UnityEngine;

public class AndroidJavaObject : IDisposable
{
    readonly string javaname;

    public AndroidJavaObject(string className)
    {
        javaname = className;
    }

    /// <summary>Only objects are asked for here, such as the UnityPlayer's currentActivity.</summary>
    public T GetStatic<T>(string fieldName)
    {
        return (T)(object)new AndroidJavaObject(javaname + "." + fieldName);
    }

    public void Call(string methodName, params object[] args)
    {
        Debug.Log("[Android] " + javaname + "." + methodName + "(" + string.Join(", ", args) + ")");
    }

    public T Call<T>(string methodName, params object[] args)
    {
        Call(methodName, args);
        return default(T);
    }

    public override string ToString()
    {
        return javaname;
    }

    public void Dispose()
    {
    }
}

public class AndroidJavaClass : AndroidJavaObject
{
    public AndroidJavaClass(string className) : base(className)
    {
    }
}
