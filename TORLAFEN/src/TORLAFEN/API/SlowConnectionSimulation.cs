/*
 * Settings the price callback reads: when Enabled, it sleeps for Timeout (1000 ms by default)
 * after price messages.
 */
using System;


namespace TORLAFEN.API
{
	/////////////////////////////////////////////////////////////////
	// SlowConnectionSimulation
	/////////////////////////////////////////////////////////////////

	internal class SlowConnectionSimulation
	{
		public bool Enabled = false;
		public TimeSpan Timeout = TimeSpan.FromMilliseconds(1000);
	}
}
