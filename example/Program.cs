// The example: plays the Java host's part. It creates one provider through ProvidersFactory, gives it a
// listener that prints every callback on one line, then reads provider calls from standard input, one a
// line ("subscribe ESZ6 CME FUT", "send_order ESZ6 true 4500 NaN 1 GTC", ...), and invokes them.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using DallaNix.Adapter;
using DallaNix.Adapter.Cqg;
using DallaNix.Adapter.Nt;
using DallaNix.Adapter.S5;
using DallaNix.Adapter.Ta;
using DallaNix.Adapter.Tt;

namespace DallaNix.Example
{
	internal static class Program
	{
		private static int Main(string[] args)
		{
			if (args.Length < 1)
			{
				Console.Error.WriteLine("usage: DallaNix.Example.exe cqg|nt|s5|ta|tt");
				return 2;
			}
			ProvidersFactory.SetApplicationFolder(AppDomain.CurrentDomain.BaseDirectory);
			object provider = Create(args[0].ToLowerInvariant());
			if (provider == null)
			{
				Console.Error.WriteLine("unknown platform: " + args[0]);
				return 2;
			}
			string line;
			while ((line = Console.ReadLine()) != null)
			{
				// Words are split at spaces; a word in double quotes may hold spaces ("ESZ6 @ CME").
				var words = Regex.Matches(line, "\"([^\"]*)\"|(\\S+)").Cast<Match>().Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Value).ToArray();
				if (words.Length == 0 || words[0].StartsWith("#", StringComparison.Ordinal)) continue;
				if (words[0] == "sleep") { System.Threading.Thread.Sleep(int.Parse(words[1], CultureInfo.InvariantCulture)); continue; }
				try
				{
					Console.WriteLine("> " + line + " = " + Format(Invoke(provider, words)));
				}
				catch (Exception e)
				{
					Console.WriteLine("> " + line + " ! " + (e.InnerException ?? e).Message);
				}
			}
			return 0;
		}

		private static System.Threading.EventWaitHandle _ntReady;

		private static object Create(string platform)
		{
			switch (platform)
			{
				case "cqg": return ProvidersFactory.CreateCqgProvider(Listener<ICqgListener>());
				case "nt":
					// The host's event that the provider sets once its service is up; the adapter holds the mutex
					// first, then the NinjaTrader stand-in runs its chart in this process.
					_ntReady = new System.Threading.EventWaitHandle(false, System.Threading.EventResetMode.ManualReset, "DallaNixExample");
					var nt = ProvidersFactory.CreateNtProvider(Listener<INtListener>(), "DallaNixExample");
					new NinjaTrader.Chart(SimMarket.Market.Open(), Environment.GetEnvironmentVariable("NT_SYMBOL") ?? "ESZ6", new NinjaTrader.Indicator.DallaNixIndicator()).Start(500);
					return nt;
				case "s5": return ProvidersFactory.CreateS5Provider(Listener<IS5Listener>());
				case "ta": return ProvidersFactory.CreateTaProvider(Listener<ITaListener>());
				case "tt": return ProvidersFactory.CreateTtProvider(Listener<ITtListener>());
				default: return null;
			}
		}

		private static object Invoke(object provider, string[] words)
		{
			var method = provider.GetType().GetInterfaces().SelectMany(i => i.GetMethods())
				.FirstOrDefault(m => m.Name == words[0] && m.GetParameters().Length == words.Length - 1);
			if (method == null) throw new MissingMethodException(words[0] + " with " + (words.Length - 1) + " arguments");
			var parameters = method.GetParameters();
			var values = new object[parameters.Length];
			for (int i = 0; i < parameters.Length; i++) values[i] = Parse(words[i + 1], parameters[i].ParameterType);
			return method.Invoke(provider, values);
		}

		private static object Parse(string word, Type type)
		{
			if (type.IsEnum) return Enum.Parse(type, word, true);
			if (type == typeof(string)) return word == "null" ? null : word;
			return Convert.ChangeType(word, type, CultureInfo.InvariantCulture);
		}

		private static string Format(object value)
		{
			if (value == null) return "null";
			if (value is string) return (string)value;
			if (value is Array) return "[" + string.Join(", ", ((Array)value).Cast<object>().Select(Format)) + "]";
			return Convert.ToString(value, CultureInfo.InvariantCulture);
		}

		private static T Listener<T>()
		{
			return (T)new PrintingListener(typeof(T)).GetTransparentProxy();
		}

		/// <summary>Prints each callback with its arguments; a callback that returns a value gets the default (index 0 for select_account).</summary>
		private sealed class PrintingListener : RealProxy
		{
			public PrintingListener(Type type) : base(type) { }

			public override IMessage Invoke(IMessage msg)
			{
				var call = (IMethodCallMessage)msg;
				var method = (MethodInfo)call.MethodBase;
				lock (this) Console.WriteLine(call.MethodName + " " + string.Join(" ", call.Args.Select(Format)));
				object result = method.ReturnType == typeof(void) || !method.ReturnType.IsValueType ? null : Activator.CreateInstance(method.ReturnType);
				return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
			}
		}
	}
}
