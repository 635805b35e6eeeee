// Part of the engine stand-in (UnityEngine): AndroidJavaClass/AndroidJavaObject; calls on the activity go to the platform SDK stand-in (PlatformSdk).
using System;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		internal readonly string m_className;
		public AndroidJavaObject (string className, params object[] args) { m_className = className ?? ""; }
		public void Call (string methodName, params object[] args) { PlatformSdk.Call (m_className, methodName, args ?? new object[0]); }
		public T GetStatic<T> (string fieldName)
		{
			// UnityPlayer.currentActivity: the activity whose methods are the SDK's
			if (typeof (T) == typeof (AndroidJavaObject)) return (T)(object)new AndroidJavaObject (fieldName);
			return default (T);
		}
		public void Dispose () { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass (string className) : base (className) { }
	}
}
