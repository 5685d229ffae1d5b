// Stand-in for the jni4net bridge (net.sf.jni4net.jni), written for this project.
// The native-method table is built for real; every call into Java needs a JVM, which is not
// loaded here, so those members fail with an InvalidOperationException.
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.InteropServices;
using net.sf.jni4net.utils;

namespace net.sf.jni4net.jni
{
	public interface IJvmProxy
	{
	}

	/// <summary>
	/// Id of a Java method, as JNI GetMethodID returns it.
	/// </summary>
	public sealed class MethodId
	{
	}

	/// <summary>
	/// One JNI jvalue: an argument of a call into Java.
	/// </summary>
	[StructLayout(LayoutKind.Explicit)]
	public struct Value
	{
		[FieldOffset(0)] public byte _z;
		[FieldOffset(0)] public int _i;
		[FieldOffset(0)] public long _j;
		[FieldOffset(0)] public double _d;
	}

	/// <summary>
	/// The JNI environment of one thread.
	/// </summary>
	public class JNIEnv
	{
		JNIEnv()
		{
		}

		public static JNIEnv Wrap(IntPtr envp)
		{
			return new JNIEnv();
		}

		internal static Exception NoJvm(string call)
		{
			return new InvalidOperationException("jni4net: " + call + " calls into Java, and no JVM is loaded in this process");
		}

		public MethodId GetMethodID(java.lang.Class clazz, string name, string signature)
		{
			throw NoJvm("GetMethodID(" + name + signature + ")");
		}

		public void CallVoidMethod(IJvmProxy obj, MethodId method, params Value[] args)
		{
			throw NoJvm("CallVoidMethod");
		}

		public JniLocalHandle CallObjectMethodPtr(IJvmProxy obj, MethodId method, params Value[] args)
		{
			throw NoJvm("CallObjectMethod");
		}

		public bool CallBooleanMethod(IJvmProxy obj, MethodId method, params Value[] args)
		{
			throw NoJvm("CallBooleanMethod");
		}

		public int CallIntMethod(IJvmProxy obj, MethodId method, params Value[] args)
		{
			throw NoJvm("CallIntMethod");
		}

		public long CallLongMethod(IJvmProxy obj, MethodId method, params Value[] args)
		{
			throw NoJvm("CallLongMethod");
		}

		public double CallDoubleMethod(IJvmProxy obj, MethodId method, params Value[] args)
		{
			throw NoJvm("CallDoubleMethod");
		}

		/// <summary>
		/// Raises a CLR exception in Java as the pending exception of the native call.
		/// </summary>
		public void ThrowExisting(Exception ex)
		{
			throw new InvalidOperationException("jni4net: cannot raise in Java, no JVM is loaded: " + ex.Message, ex);
		}
	}

	/// <summary>
	/// A JNI local reference frame (PushLocalFrame on creation, PopLocalFrame on dispose).
	/// </summary>
	public sealed class LocalFrame : IDisposable
	{
		public LocalFrame(JNIEnv env, int capacity)
		{
			throw JNIEnv.NoJvm("PushLocalFrame");
		}

		public void Dispose()
		{
		}
	}

	/// <summary>
	/// One entry of the table RegisterNatives takes: the static CLR method Java calls for a Java
	/// native method, bound as a delegate whose parameters are read from the descriptor.
	/// </summary>
	public sealed class JNINativeMethod
	{
		public readonly MethodInfo Method;

		JNINativeMethod(MethodInfo method)
		{
			Method = method;
		}

		/// <summary>
		/// The callback takes the JNIEnv pointer, the receiver (object or class), then one CLR
		/// parameter per descriptor parameter: primitives as themselves, references as local handles;
		/// a reference result is returned as a handle.
		/// </summary>
		public static JNINativeMethod Create(Type type, string methodName, string callbackName, string signature)
		{
			MethodInfo method = type.GetMethod(callbackName, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null)
				throw new MissingMethodException(type.FullName, callbackName);
			if (signature.Length == 0 || signature[0] != '(')
				throw new ArgumentException("not a JNI method descriptor: " + signature);
			List<Type> types = new List<Type> { typeof(IntPtr), typeof(JniLocalHandle) };
			int i = 1;
			while (i < signature.Length && signature[i] != ')')
				types.Add(ClrType(signature, ref i, typeof(JniLocalHandle)));
			i++;
			types.Add(ClrType(signature, ref i, typeof(JniHandle)));
			if (i != signature.Length)
				throw new ArgumentException("not a JNI method descriptor: " + signature);
			if (Delegate.CreateDelegate(Expression.GetDelegateType(types.ToArray()), method, false) == null)
				throw new ArgumentException(type.FullName + "." + callbackName + " does not match " + methodName + signature);
			return new JNINativeMethod(method);
		}

		static Type ClrType(string signature, ref int i, Type reference)
		{
			if (i >= signature.Length)
				throw new ArgumentException("not a JNI method descriptor: " + signature);
			switch (signature[i++]) {
				case 'Z': return typeof(bool);
				case 'B': return typeof(byte);
				case 'C': return typeof(char);
				case 'S': return typeof(short);
				case 'I': return typeof(int);
				case 'J': return typeof(long);
				case 'F': return typeof(float);
				case 'D': return typeof(double);
				case 'V': return typeof(void);
				case '[':
					ClrType(signature, ref i, reference);
					return reference;
				case 'L':
					int end = signature.IndexOf(';', i);
					if (end > i) {
						i = end + 1;
						return reference;
					}
					break;
			}
			throw new ArgumentException("not a JNI method descriptor: " + signature);
		}
	}
}
