// Stand-in for Unity's Android bridge (AndroidJavaClass, AndroidJavaObject): there is no Android here, so each call prints "class.member".
using System;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		protected readonly string className;

		protected AndroidJavaObject(string className) { this.className = className; }

		public T GetStatic<T>(string fieldName)
		{
			Console.WriteLine("Android " + className + "." + fieldName);
			return new AndroidJavaObject(className + "." + fieldName) is T t ? t : default(T);
		}

		public void CallStatic(string methodName, params object[] args)
		{
			Console.WriteLine("Android " + className + "." + methodName + "(" + string.Join(", ", args) + ")");
		}

		public override string ToString() { return className; }

		// No Java object stands behind the wrapper here, so there is nothing to release.
		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
