// Stand-in for the Unity engine's Android bridge, which needs a phone: each object records the
// calls made on it, the static fields read are Android's values, and starting an activity prints
// the intent that was built.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		static readonly Dictionary<string, string> constants = new Dictionary<string, string>
		{
			{ "android.content.Intent.ACTION_SEND", "android.intent.action.SEND" },
			{ "android.content.Intent.EXTRA_TEXT", "android.intent.extra.TEXT" },
			{ "android.content.Intent.EXTRA_SUBJECT", "android.intent.extra.SUBJECT" }
		};
		readonly string className;
		readonly List<string> calls = new List<string>();

		public AndroidJavaObject(string className)
		{
			this.className = className;
		}

		/// <summary>The builder methods of an intent answer the intent itself.</summary>
		public T Call<T>(string methodName, params object[] args)
		{
			calls.Add(methodName + "(" + string.Join(", ", args) + ")");
			return this is T self ? self : default(T);
		}

		public void Call(string methodName, params object[] args)
		{
			Call<object>(methodName, args);
			if (methodName == "startActivity")
				Engine.Report("Activity started with " + args[0]);
		}

		public T GetStatic<T>(string fieldName)
		{
			string field = className + "." + fieldName;
			return (T)(typeof(T) == typeof(string) ? (object)constants[field] : new AndroidJavaObject(field));
		}

		public override string ToString()
		{
			return className + " " + string.Join(" ", calls);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className)
		{
		}
	}
}
