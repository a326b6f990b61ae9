// Stand-in for the Android device behind Unity's Java bridge (UnityEngine.AndroidJNI,
// AndroidJavaClass/AndroidJavaObject). The device reports SDK level 30, and every Java getCountry()
// answers the country of the ANDROID_COUNTRY setting (default "us").
using System;

namespace UnityEngine
{
	public static class AndroidJNI
	{
		public static IntPtr FindClass(string name) { return new IntPtr(1); }
		public static IntPtr GetStaticFieldID(IntPtr clazz, string name, string sig) { return new IntPtr(2); }
		public static int GetStaticIntField(IntPtr clazz, IntPtr fieldID) { return 30; }
	}

	public class AndroidJavaObject
	{
		public T Call<T>(string methodName, params object[] args)
		{
			if (typeof(T) == typeof(string))
				return (T)(object)(methodName == "getCountry" ? Environment.GetEnvironmentVariable("ANDROID_COUNTRY") ?? "us" : null);
			return (T)(object)new AndroidJavaObject();
		}
		public T CallStatic<T>(string methodName, params object[] args) { return Call<T>(methodName, args); }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) { }
	}
}
