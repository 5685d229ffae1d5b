/*
 * Maps a base contract to a provider's symbol and exchange, with optional price and strike scaling
 * and a Pit flag. PrimaryKey builds a new key on each call from four fields. The multipliers, tick
 * sizes and Pit are not part of that key.
 */
using System.ComponentModel;
using ProtoSharp.Core;

namespace TORLAFEN.Data
{
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class ProviderContractMap : IDEntityEx<ProviderContractMapKey>
	{
		[Tag(100)]
		public int ProviderID;

		[Tag(101)]
		public int BaseContractID;

		[Tag(102)]
		public string ProviderSymbol;

		[Tag(103)]
		public string ProviderExchange;

		[Tag(104)]
		public double? OrderPriceMultiplier;

		[Tag(105)]
		public double? OrderPriceTickSize;

		[Tag(106)]
		public double? StrikeMultiplier;

		[Tag(107)]
		public double? StrikeTickSize;
		
		[Tag(108)]
		public bool Pit;

		public override ProviderContractMapKey PrimaryKey
		{
			get
			{
				return new ProviderContractMapKey
				{
					ProviderID = ProviderID,
					BaseContractID = BaseContractID,
					ProviderExchange = ProviderExchange,
					ProviderSymbol = ProviderSymbol,
					
				};
			}
		}
	}
}
