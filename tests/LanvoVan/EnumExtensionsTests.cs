/*
 * Checks ToText: a declared value gives its name, an undeclared one its number, and combined flags
 * their names joined by commas.
 */
using System;
using LanvoVan.Utils;
using Xunit;

namespace DallaNix.Tests.LanvoVan {
	public class EnumExtensionsTests {
		[Flags]
		private enum Sides { None = 0, Buy = 1, Sell = 2 }

		[Fact]
		public void ToTextNamesPlainValuesAndFallsBackForFlagsAndUndeclared() {
			Assert.Equal( "Friday", DayOfWeek.Friday.ToText() );
			Assert.Equal( "42", ((DayOfWeek)42).ToText() );
			Assert.Equal( "Buy, Sell", (Sides.Buy | Sides.Sell).ToText() );
		}
	}
}
