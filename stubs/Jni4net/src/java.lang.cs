// Stand-in for the jni4net bridge (java.lang proxies), written for this project.
using net.sf.jni4net.jni;

namespace java.lang
{
	/// <summary>
	/// Base of every proxy of a Java object: it keeps the environment the proxy was made on.
	/// </summary>
	public class Object : IJvmProxy
	{
		protected Object(JNIEnv env)
		{
			Env = env;
		}

		public JNIEnv Env { get; }
	}

	public class Class : Object
	{
		protected Class(JNIEnv env) : base(env)
		{
		}
	}
}
