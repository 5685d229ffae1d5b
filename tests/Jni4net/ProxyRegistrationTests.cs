using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using net.sf.jni4net.attributes;
using net.sf.jni4net.jni;
using Xunit;

namespace DallaNix.Tests.Jni4net
{
	public class ProxyRegistrationTests
	{
		/// <summary>
		/// Each proxy's __Init builds the native-method table Java registers: one entry per member of
		/// the proxied CLR type, each naming a thunk of the proxy whose parameters agree with the entry's
		/// JNI descriptor (JNINativeMethod.Create binds the thunk as a delegate of the descriptor's
		/// types), and no thunk left out.
		/// </summary>
		[Fact]
		public void EveryProxyBindsItsNativeMethods()
		{
			const BindingFlags statics = BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
			Type[] types = typeof(DallaNix.Adapter.IOrder_).Assembly.GetTypes();
			Type[] proxies = types.Where(t => t.IsDefined(typeof(JavaProxyAttribute), false)).ToArray();
			// Every holder of a Java class (IXxx_._class) has its proxy.
			Assert.Equal(types.Where(t => t.GetProperty("_class") != null).OrderBy(t => t.Name),
				proxies.Select(t => t.GetCustomAttribute<JavaProxyAttribute>().JavaClassHolder).OrderBy(t => t.Name));
			foreach (Type proxy in proxies) {
				Type clrType = proxy.GetCustomAttribute<JavaProxyAttribute>().ClrInterface;
				List<JNINativeMethod> table = (List<JNINativeMethod>)proxy.GetMethod("__Init", statics).Invoke(null, new object[] { null, null });
				int members = clrType.IsInterface
					? clrType.GetInterfaces().Concat(new[] { clrType }).Sum(i => i.GetMethods().Length)
					: clrType.GetMethods(BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly).Length;
				Assert.True(members == table.Count, proxy.Name + ": " + table.Count + " native methods for " + members + " members");
				string[] thunks = proxy.GetMethods(statics).Where(m => m.GetParameters().FirstOrDefault()?.ParameterType == typeof(IntPtr)).Select(m => m.Name).OrderBy(n => n).ToArray();
				Assert.Equal(thunks, table.Select(e => e.Method.Name).OrderBy(n => n).ToArray());
			}
		}
	}
}
