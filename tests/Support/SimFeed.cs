using System.IO;

namespace DallaNix.Tests.Support
{
	/// <summary>A feed file for stubs/SimMarket: the instrument ESZ6 and the accounts SIM1 and SIM2, then the given book and trade lines.</summary>
	public static class SimFeed
	{
		public static string Write(string lines)
		{
			string path = Path.GetTempFileName();
			File.WriteAllText(path, "instrument ESZ6 CME FUT 0.25 50 USD E-mini\naccount SIM1\naccount SIM2\n" + lines);
			return path;
		}
	}
}
