// A stand-in for the TORLAFEN server, written for this project: runs Server on 127.0.0.1 until Enter.
// Arguments: [port (default 9200; prices on port + 1)] [feed step in ms (default 500)]; the market
// comes from SimMarket (SIMMARKET_FILE or its default file).
using System;

namespace TorlafenServer
{
	internal static class Program
	{
		private static void Main(string[] args)
		{
			int port = args.Length > 0 ? int.Parse(args[0]) : 9200;
			var server = new Server(SimMarket.Market.Open(), port);
			server.Start(args.Length > 1 ? int.Parse(args[1]) : 500);
			Console.WriteLine("TORLAFEN server stand-in on 127.0.0.1:{0} and :{1}; Enter stops it.", port, port + 1);
			Console.ReadLine();
			server.Stop();
		}
	}
}
