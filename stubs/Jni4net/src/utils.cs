// Stand-in for the jni4net bridge (net.sf.jni4net.utils), written for this project.
// Primitive arguments are packed for real; whatever reads or makes a Java object needs a JVM,
// which is not loaded here, so those members fail with an InvalidOperationException.
using net.sf.jni4net.jni;

namespace net.sf.jni4net.utils
{
	/// <summary>
	/// A JNI reference returned to Java.
	/// </summary>
	public struct JniHandle
	{
	}

	/// <summary>
	/// A JNI local reference received from Java.
	/// </summary>
	public struct JniLocalHandle
	{
	}

	/// <summary>
	/// Creates the CLR proxy of a Java object.
	/// </summary>
	public interface IConstructionHelper
	{
		IJvmProxy CreateProxy(JNIEnv env);
	}

	/// <summary>
	/// Conversions between CLR values and Java values.
	/// </summary>
	public static class Convertor
	{
		public static Value ParPrimC2J(bool value)
		{
			Value result = new Value();
			result._z = value ? (byte)1 : (byte)0;
			return result;
		}

		public static Value ParPrimC2J(int value)
		{
			Value result = new Value();
			result._i = value;
			return result;
		}

		public static Value ParPrimC2J(long value)
		{
			Value result = new Value();
			result._j = value;
			return result;
		}

		public static Value ParPrimC2J(double value)
		{
			Value result = new Value();
			result._d = value;
			return result;
		}

		public static Value ParStrongC2JString(JNIEnv env, string value)
		{
			throw JNIEnv.NoJvm("NewString");
		}

		public static JniHandle StrongC2JString(JNIEnv env, string value)
		{
			throw JNIEnv.NoJvm("NewString");
		}

		public static string StrongJ2CString(JNIEnv env, JniLocalHandle value)
		{
			throw JNIEnv.NoJvm("GetStringChars");
		}

		public static Value ParArrayStrongC2JString(JNIEnv env, string[] value)
		{
			throw JNIEnv.NoJvm("NewObjectArray");
		}

		public static string[] ArrayStrongJ2CString(JNIEnv env, JniLocalHandle value)
		{
			throw JNIEnv.NoJvm("GetObjectArrayElement");
		}

		public static Value ParArrayPrimC2J(JNIEnv env, int[] value)
		{
			throw JNIEnv.NoJvm("NewIntArray");
		}

		public static int[] ArrayPrimJ2Cint(JNIEnv env, JniLocalHandle value)
		{
			throw JNIEnv.NoJvm("GetIntArrayRegion");
		}

		public static Value ParFullC2J<T>(JNIEnv env, T value)
		{
			throw JNIEnv.NoJvm("wrapping a CLR object for Java");
		}

		public static JniHandle FullC2J<T>(JNIEnv env, T value)
		{
			throw JNIEnv.NoJvm("wrapping a CLR object for Java");
		}

		public static T FullJ2C<T>(JNIEnv env, JniLocalHandle value)
		{
			throw JNIEnv.NoJvm("resolving a Java object");
		}
	}
}
