// Stand-in of the Unity engine's bridge to Java: a Java class is reached by reflection on the C#
// class whose full name is the Java class name.
using System;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		readonly object instance;

		internal AndroidJavaObject(object instance)
		{
			this.instance = instance;
		}

		public void Call(string methodName, params object[] args) => Call<object>(methodName, args);

		public T Call<T>(string methodName, params object[] args) => (T)instance.GetType().GetMethod(methodName).Invoke(instance, args);

		public void Dispose()
		{
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		readonly Type type;

		public AndroidJavaClass(string className) : base(null)
		{
			type = Type.GetType(className, true);
		}

		// The scripts read only the host activity's static field, as a Java object.
		public T GetStatic<T>(string fieldName) => (T)(object)new AndroidJavaObject(type.GetField(fieldName).GetValue(null));
	}
}
