using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Text.RegularExpressions;
using System.Threading;
using DallaNix.Adapter;
using Xunit;

namespace DallaNix.Tests.Support
{
	/// <summary>
	/// The host's listener for any listener interface: each callback becomes a line "name arg arg ..." (an array as its
	/// items joined by commas, an interface as its properties); a callback that asks for a number gets 1 (the second account).
	/// </summary>
	public sealed class Recorder
	{
		public readonly List<string> Lines = new List<string>();
		/// <summary>The arguments of each callback's last call.</summary>
		public readonly Dictionary<string, object[]> Last = new Dictionary<string, object[]>();

		public T As<T>()
		{
			return (T)new Proxy(typeof(T), this).GetTransparentProxy();
		}

		public void Clear()
		{
			lock (Lines)
				Lines.Clear();
		}

		/// <summary>Waits up to 10 s for the count-th line that matches the pattern from its start; returns the pattern's first group.</summary>
		public string Wait(string pattern, int count = 1)
		{
			var regex = new Regex("^" + pattern);
			lock (Lines)
			{
				DateTime end = DateTime.UtcNow.AddSeconds(10);
				Match match;
				while ((match = Lines.Select(l => regex.Match(l)).Where(m => m.Success).Skip(count - 1).FirstOrDefault()) == null)
				{
					Assert.True(DateTime.UtcNow < end, "no " + pattern + " in:\n" + string.Join("\n", Lines));
					Monitor.Wait(Lines, TimeSpan.FromMilliseconds(100));
				}
				return match.Groups[1].Value;
			}
		}

		/// <summary>Job 5 on a working order: moves its price, sets its size to 3 and cancels it, each time waiting for the line that reports it.</summary>
		public void ModifyAndCancel(IProviderBase provider, string alias, string id, double price, string moved, string resized, string cancelled)
		{
			provider.ModifyOrderPrice(alias, id, price);
			Wait(moved);
			provider.ModifyOrderSize(alias, id, 3);
			Wait(resized);
			provider.cancel_order(alias, id);
			Wait(cancelled);
		}

		/// <summary>The lines that come in the given time, once 300 ms have let what was under way end.</summary>
		public List<string> LinesIn(int milliseconds)
		{
			Thread.Sleep(300);
			Clear();
			Thread.Sleep(milliseconds);
			lock (Lines)
				return Lines.ToList();
		}

		private static string Format(object value, Type type)
		{
			if (value is Array)
				return string.Join(",", ((Array)value).Cast<object>());
			if (value != null && type.IsInterface)
				return string.Join(" ", type.GetProperties().Select(p => Format(p.GetValue(value), p.PropertyType)));
			return Convert.ToString(value, CultureInfo.InvariantCulture);
		}

		private sealed class Proxy : RealProxy
		{
			private readonly Recorder _recorder;

			public Proxy(Type type, Recorder recorder) : base(type)
			{
				_recorder = recorder;
			}

			public override IMessage Invoke(IMessage msg)
			{
				var call = (IMethodCallMessage)msg;
				var method = (MethodInfo)call.MethodBase;
				var parameters = method.GetParameters();
				string line = call.MethodName + " " + string.Join(" ", call.Args.Select((a, i) => Format(a, parameters[i].ParameterType)));
				lock (_recorder.Lines)
				{
					_recorder.Lines.Add(line);
					_recorder.Last[call.MethodName] = call.Args;
					Monitor.PulseAll(_recorder.Lines);
				}
				return new ReturnMessage(method.ReturnType == typeof(int) ? (object)1 : null, null, 0, call.LogicalCallContext, call);
			}
		}
	}
}
