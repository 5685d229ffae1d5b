/*
 * LruFixedSizeCache with capacity 2: reading key 1 makes key 2 the least recently used, so adding
 * key 3 evicts 2.
 */
using LanvoVan.Utils;
using Xunit;

namespace DallaNix.Tests.LanvoVan {
	public class PriceCacheTests {
		[Fact]
		public void LruCacheEvictsTheEntryUsedLongestAgo() {
			var cache = new LruFixedSizeCache<int, string>( 2 );
			cache.Add( 1, "4500.25" );
			cache.Add( 2, "4500.50" );
			string text;
			Assert.True( cache.TryGetValue( 1, out text ) );
			cache.Add( 3, "4500.75" );

			Assert.True( cache.ContainsKey( 1 ) );
			Assert.False( cache.ContainsKey( 2 ) );
			Assert.Equal( 2, cache.Count );
		}
	}
}
