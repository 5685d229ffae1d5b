/*
 * Sets up a custom log in a fresh temp folder, sends a warning and a verbose event through
 * TTLogTraceListener, and reads the file back.
 */
using System;
using System.Diagnostics;
using System.IO;
using LanvoVan.Logging;
using Xunit;

namespace DallaNix.Tests.LanvoVan {
	public class TTLogTraceListenerTests {
		[Fact]
		public void TraceEventWritesAtItsSeverityAndTheThresholdDropsVerbose() {
			string dir = Path.Combine( Path.GetTempPath(), "ttlog-" + Guid.NewGuid().ToString( "N" ) );
			TTLogger.InitializeCustomLog( dir, "custom.log", "tests", "w", false, true );
			TTLogTraceListener listener = new TTLogTraceListener();
			listener.TraceEvent( null, "src", TraceEventType.Warning, 7, "order rejected" );
			listener.TraceEvent( null, "src", TraceEventType.Verbose, 8, "quote detail" );

			string log = File.ReadAllText( Path.Combine( dir, "custom.log" ) );
			// The warning line carries the log name, severity, event id and message between bars;
			// the verbose event stays below the threshold.
			Assert.Contains( "| tests | Warning | 7 | order rejected", log );
			Assert.DoesNotContain( "quote detail", log );
		}
	}
}
