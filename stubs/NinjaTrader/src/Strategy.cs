// Stand-in for the NinjaTrader host's strategy namespace, written for this project: the indicator imports it and uses none of its members.
namespace NinjaTrader.Strategy
{
	public abstract class Strategy
	{
	}
}
