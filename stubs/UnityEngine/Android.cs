// Stand-in for the Unity engine's Android bridge. The one class it knows is the player's, whose
// currentActivity stands in for the game's activity: each call is written to standard output. Ads
// and payment are not rebuilt, and it never reports a payment.
using System;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		readonly string className;

		public AndroidJavaObject(string className) { this.className = className; }

		public T GetStatic<T>(string fieldName) =>
			(T)(object)(className == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity" ? new AndroidJavaObject("currentActivity") : null);

		public void CallStatic(string methodName, params object[] args) =>
			Console.WriteLine(className + "." + methodName + "(" + string.Join(", ", args) + ")");
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
