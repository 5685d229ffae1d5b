// Stand-in for the jni4net bridge (net.sf.jni4net.attributes), written for this project.
using System;

namespace net.sf.jni4net.attributes
{
	/// <summary>
	/// Marks a class as the proxy of a Java interface: the CLR interface and the holder of its Java class.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class JavaProxyAttribute : Attribute
	{
		public readonly Type ClrInterface;
		public readonly Type JavaClassHolder;

		public JavaProxyAttribute(Type clrInterface, Type javaClassHolder)
		{
			ClrInterface = clrInterface;
			JavaClassHolder = javaClassHolder;
		}
	}

	/// <summary>
	/// Marks a class as the wrapper Java calls to reach a CLR object of the interface.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class ClrWrapperAttribute : Attribute
	{
		public ClrWrapperAttribute(Type clrInterface, Type javaClassHolder)
		{
		}
	}

	/// <summary>
	/// The JNI descriptor of the Java method a proxy method calls.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method)]
	public class JavaMethodAttribute : Attribute
	{
		public JavaMethodAttribute(string signature)
		{
		}
	}
}
