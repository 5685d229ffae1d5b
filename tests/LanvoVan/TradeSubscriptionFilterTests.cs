/*
 * Checks TradeSubscriptionAndFilter with FixedFilter children, each with a fixed match result and
 * a negate flag passed to the base class.
 */
using LanvoVan.JALVOZO;
using LanvoVan.JALVOZO.Tradebook;
using Xunit;

namespace DallaNix.Tests.LanvoVan {
	public class TradeSubscriptionFilterTests {
		private class FixedFilter : TradeSubscriptionFilter {
			private readonly bool _match;
			public FixedFilter( bool negate, bool match ) : base( negate, "Fixed" ) { _match = match; }
			public override bool IsMatch( Order order ) { return _match; }
			public override bool IsMatch( Fill fill ) { return _match; }
			public override TradeSubscriptionFilter Clone() { return new FixedFilter( Negates, _match ); }
			/// <summary>
			/// Equality here is reference identity only.
			/// </summary>
			public override bool IsEqual( TradeSubscriptionFilter filter ) { return ReferenceEquals( this, filter ); }
		}

		[Fact]
		public void AndFilterNeedsEveryChildToPassWithChildNegationApplied() {
			var and = new TradeSubscriptionAndFilter( false );
			and.AddFilter( new FixedFilter( false, true ) );
			// This child negates a false match, so it passes alongside the first.
			and.AddFilter( new FixedFilter( true, false ) );
			Assert.True( and.IsMatch( (Order)null ) );

			// One plain false child fails the whole filter.
			and.AddFilter( new FixedFilter( false, false ) );
			Assert.False( and.IsMatch( (Order)null ) );
		}
	}
}
