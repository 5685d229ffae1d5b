// Stand-in for the NinjaTrader host's indicator base class, written for this project. The Chart driver calls its handlers.
using System;
using NinjaTrader.Cbi;
using NinjaTrader.Data;

namespace NinjaTrader.Indicator
{
	public abstract class Indicator : IDisposable
	{
		public string Name { get; set; }
		public bool Overlay { get; set; }
		public int BarsRequired { get; set; }
		public bool CalculateOnBarClose { get; set; }

		public Instrument Instrument { get; internal set; }
		public DataSeries Close { get; internal set; }

		protected internal virtual void Initialize() { }
		protected internal virtual void OnStartUp() { }
		protected internal virtual void OnBarUpdate() { }
		protected internal virtual void OnMarketData(MarketDataEventArgs e) { }
		protected internal virtual void OnMarketDepth(MarketDepthEventArgs e) { }
		protected internal virtual void OnTermination() { }

		public void Print(string message)
		{
			// Writes to the console, unlike NinjaTrader, where Print writes to the Output window.
			Console.WriteLine(message);
		}

		public virtual void Dispose() { }
	}
}
