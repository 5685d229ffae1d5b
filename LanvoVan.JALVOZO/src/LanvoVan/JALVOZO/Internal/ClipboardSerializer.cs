using System;
using System.Collections.Generic;
using System.IO;
using LanvoVan.JALVOZO;

namespace LanvoVan.JALVOZO.Internal
{
	// Token: 0x020000AA RID: 170
	public static partial class ClipboardSerializer
	{
		// Token: 0x04000381 RID: 897
		public static readonly string GatewayBasedProductsFormat = "CF_PRODUCTS";

		// Token: 0x04000382 RID: 898
		public static readonly string GatewayBasedProductsDotNetFormat = "CF_PRODUCTS_DOTNET";

		// Token: 0x04000383 RID: 899
		public static readonly string MarketBasedProductsFormat = "CF_PRODUCTS_MB";

		// Token: 0x04000384 RID: 900
		public static readonly string MarketBasedProductsDotNetFormat = "CF_PRODUCTS_MB_DOTNET";

		// Token: 0x04000385 RID: 901
		public static readonly string GatewayBasedBasedInstrumentsFormat = "CF_SERIES";

		// Token: 0x04000386 RID: 902
		public static readonly string GatewayBasedInstrumentsDotNetFormat = "CF_SERIES_DOTNET";

		// Token: 0x04000387 RID: 903
		public static readonly string MarketBasedInstrumentsFormat = "CF_SERIES_MB";

		// Token: 0x04000388 RID: 904
		public static readonly string MarketBasedInstrumentsDotNetFormat = "CF_SERIES_MB_DOTNET";

		// Token: 0x04000389 RID: 905
		public static readonly string GatewayBasedAutospreaderInstrumentsFormat = "CF_AS_CONTRACT";

		// Token: 0x0400038A RID: 906
		public static readonly string GatewayBasedAutospreaderInstrumentsDotNetFormat = "CF_AS_CONTRACT_DOTNET";

		// Token: 0x0400038B RID: 907
		public static readonly string MarketBasedAutospreaderInstrumentsFormat = "CF_AS_CONTRACT_MB";

		// Token: 0x0400038C RID: 908
		public static readonly string MarketBasedAutospreaderInstrumentsDotNetFormat = "CF_AS_CONTRACT_MB_DOTNET";

		// Token: 0x060005A5 RID: 1445 RVA: 0x0001A764 File Offset: 0x00018964
		public static ClipboardSerializer.ProductKeyInfo[] ReadMarketBasedProductKeys(Stream stream)
		{
			// Each reader takes a delegate for one record, so all formats share the count-prefixed
			// layout read by readProductKeys.
			return ClipboardSerializer.readProductKeys(stream, new Func<BinaryReader, ClipboardSerializer.ProductKeyInfo>(ClipboardSerializer.readMarketBasedProductKey));
		}

		// Token: 0x060005A6 RID: 1446 RVA: 0x0001A777 File Offset: 0x00018977
		public static ClipboardSerializer.ProductKeyInfo[] ReadGatewayBasedProductKeys(Stream stream)
		{
			return ClipboardSerializer.readProductKeys(stream, new Func<BinaryReader, ClipboardSerializer.ProductKeyInfo>(ClipboardSerializer.readGatewayBasedProductKey));
		}

		// Token: 0x060005A7 RID: 1447 RVA: 0x0001A78C File Offset: 0x00018A48
		public static void WriteMarketBasedProductKeys(IEnumerable<ProductKey> products, Stream stream)
		{
			// Materialize once to get a count for the header; a lazy sequence would otherwise be
			// enumerated twice.
			ICollection<ProductKey> collection = products as ICollection<ProductKey>;
			if (collection == null)
			{
				collection = new List<ProductKey>(products);
			}
			// With no keys nothing is written, not even a zero count, so the stream stays empty
			// and a reader of it will fail at the count.
			if (collection.Count > 0)
			{
				// The wrapper lets the writer be disposed and flushed without closing the caller's
				// stream.
				using (Stream stream2 = new NonClosableStream(stream))
				{
					// ASCII means non-ASCII characters in names are not kept as written.
					using (BinaryWriter binaryWriter = new BinaryWriter(stream2, System.Text.Encoding.ASCII))
					{
						// Layout is an Int32 count followed by that many records, each an Int32
						// market id, an Int32 product type id and a length-prefixed name.
						binaryWriter.Write(collection.Count);
						foreach (ProductKey productKey in collection)
						{
							ClipboardSerializer.writeMarketBasedProductKey(binaryWriter, productKey);
						}
					}
				}
			}
		}

		// Token: 0x060005A8 RID: 1448 RVA: 0x0001A848 File Offset: 0x00018A48
		private static ClipboardSerializer.ProductKeyInfo[] readProductKeys(Stream stream, Func<BinaryReader, ClipboardSerializer.ProductKeyInfo> readSingleProductKey)
		{
			ClipboardSerializer.ProductKeyInfo[] array = null;
			using (Stream stream2 = new NonClosableStream(stream))
			{
				using (BinaryReader binaryReader = new BinaryReader(stream2, System.Text.Encoding.ASCII))
				{
					int num = binaryReader.ReadInt32();
					// A zero or negative count returns null rather than an empty array, so callers
					// must check for null.
					if (num > 0)
					{
						array = new ClipboardSerializer.ProductKeyInfo[num];
						for (int i = 0; i < num; i++)
						{
							array[i] = readSingleProductKey(binaryReader);
						}
					}
				}
			}
			return array;
		}

		// Token: 0x060005A9 RID: 1449 RVA: 0x0001A8E0 File Offset: 0x00018AE0
		private static ClipboardSerializer.ProductKeyInfo readMarketBasedProductKey(BinaryReader reader)
		{
			// Field order must match writeMarketBasedProductKey: market id, product type id, then
			// name.
			int marketId = reader.ReadInt32();
			int productTypeId = reader.ReadInt32();
			string name = reader.ReadString();
			ProductType type = new ProductType(productTypeId);
			MarketKey marketKey = new MarketKey(marketId);
			ProductKey productKey = new ProductKey(marketKey, type, name);
			return new ClipboardSerializer.ProductKeyInfo(productKey);
		}

		// Token: 0x060005AA RID: 1450 RVA: 0x0001A914 File Offset: 0x00018B14
		private static void writeMarketBasedProductKey(BinaryWriter writer, ProductKey key)
		{
			MarketKey marketKey = key.MarketKey;
			writer.Write(marketKey.Id);
			ProductType type = key.Type;
			writer.Write(type.Id);
			writer.Write(key.Name);
		}

		// Token: 0x060005AB RID: 1451 RVA: 0x0001A954 File Offset: 0x00018B54
		public static ClipboardSerializer.InstrumentKeyInfo[] ReadMarketBasedInstrumentKeys(Stream stream)
		{
			return ClipboardSerializer.readInstrumentKeys(stream, new Func<BinaryReader, ClipboardSerializer.InstrumentKeyInfo>(ClipboardSerializer.readMarketBasedInstrumentKey));
		}

		// Token: 0x060005AC RID: 1452 RVA: 0x0001A967 File Offset: 0x00018B67
		public static ClipboardSerializer.InstrumentKeyInfo[] ReadGatewayBasedInstrumentKeys(Stream stream)
		{
			return ClipboardSerializer.readInstrumentKeys(stream, new Func<BinaryReader, ClipboardSerializer.InstrumentKeyInfo>(ClipboardSerializer.readGatewayBasedInstrumentKey));
		}

		// Token: 0x060005AD RID: 1453 RVA: 0x0001A97A File Offset: 0x00018B7A
		public static ClipboardSerializer.InstrumentKeyInfo[] ReadMarketBasedAutospreaderInstrumentKeys(Stream stream)
		{
			return ClipboardSerializer.readInstrumentKeys(stream, new Func<BinaryReader, ClipboardSerializer.InstrumentKeyInfo>(ClipboardSerializer.readMarketBasedAutospreaderInstrumentKey));
		}

		// Token: 0x060005AE RID: 1454 RVA: 0x0001A98D File Offset: 0x00018B8D
		public static ClipboardSerializer.InstrumentKeyInfo[] ReadGatewayBasedAutospreaderInstrumentKeys(Stream stream)
		{
			return ClipboardSerializer.readInstrumentKeys(stream, new Func<BinaryReader, ClipboardSerializer.InstrumentKeyInfo>(ClipboardSerializer.readGatewayBasedAutospreaderInstrumentKey));
		}

		// Token: 0x060005AF RID: 1455 RVA: 0x0001A9A0 File Offset: 0x00018BA0
		public static void WriteMarketBasedInstrumentKeys(IEnumerable<InstrumentKey> instruments, Stream stream)
		{
			List<InstrumentKey> list = new List<InstrumentKey>();
			foreach (InstrumentKey instrumentKey in instruments)
			{
				// Autospreader keys need the separate format, so a mixed sequence throws before
				// anything is written to the stream.
				if (instrumentKey.ProductKey.Type == ProductType.AutospreaderSpread)
				{
					throw new InvalidOperationException("Method does not support serialization of AutospreaderSpread products.");
				}
				list.Add(instrumentKey);
			}
			// Keys are collected first so the count header is known and a rejected key leaves the
			// stream untouched.
			if (list.Count > 0)
			{
				using (Stream stream2 = new NonClosableStream(stream))
				{
					using (BinaryWriter binaryWriter = new BinaryWriter(stream2, System.Text.Encoding.ASCII))
					{
						binaryWriter.Write(list.Count);
						foreach (InstrumentKey key in list)
						{
							ClipboardSerializer.writeMarketBasedInstrumentKey(binaryWriter, key);
						}
					}
				}
			}
		}

		// Token: 0x060005B0 RID: 1456 RVA: 0x0001AA80 File Offset: 0x00018C80
		public static void WriteMarketBasedAutospreaderInstrumentKeys(IEnumerable<InstrumentKey> instruments, Stream stream)
		{
			List<InstrumentKey> list = new List<InstrumentKey>();
			foreach (InstrumentKey instrumentKey in instruments)
			{
				// The reverse rule of WriteMarketBasedInstrumentKeys: any non-autospreader key
				// aborts the whole write.
				if (instrumentKey.ProductKey.Type != ProductType.AutospreaderSpread)
				{
					throw new InvalidOperationException("Method only supports serialization of AutospreaderSpread products.");
				}
				list.Add(instrumentKey);
			}
			if (list.Count > 0)
			{
				using (Stream stream2 = new NonClosableStream(stream))
				{
					using (BinaryWriter binaryWriter = new BinaryWriter(stream2, System.Text.Encoding.ASCII))
					{
						binaryWriter.Write(list.Count);
						foreach (InstrumentKey key in list)
						{
							ClipboardSerializer.writeMarketBasedAutospreaderInstrumentKey(binaryWriter, key);
						}
					}
				}
			}
		}

		// Token: 0x060005B1 RID: 1457 RVA: 0x0001AB60 File Offset: 0x00018D60
		private static ClipboardSerializer.InstrumentKeyInfo[] readInstrumentKeys(Stream stream, Func<BinaryReader, ClipboardSerializer.InstrumentKeyInfo> readSingleInstrumentKey)
		{
			ClipboardSerializer.InstrumentKeyInfo[] array = null;
			using (Stream stream2 = new NonClosableStream(stream))
			{
				using (BinaryReader binaryReader = new BinaryReader(stream2, System.Text.Encoding.ASCII))
				{
					int num = binaryReader.ReadInt32();
					if (num > 0)
					{
						array = new ClipboardSerializer.InstrumentKeyInfo[num];
						for (int i = 0; i < num; i++)
						{
							array[i] = readSingleInstrumentKey(binaryReader);
						}
					}
				}
			}
			return array;
		}

		// Token: 0x060005B2 RID: 1458 RVA: 0x0001ABF8 File Offset: 0x00018DF8
		private static ClipboardSerializer.InstrumentKeyInfo readMarketBasedInstrumentKey(BinaryReader reader)
		{
			// A market-based instrument record is a product record followed by the series key and
			// two feed connection keys, filter first, then routing.
			ClipboardSerializer.ProductKeyInfo productKeyInfo = ClipboardSerializer.readMarketBasedProductKey(reader);
			string seriesKey = reader.ReadString();
			return new ClipboardSerializer.InstrumentKeyInfo
			{
				InstrumentKey = new InstrumentKey(productKeyInfo.ProductKey, seriesKey),
				FilterFeedConnectionKey = new FeedConnectionKey?(Module1.ReadFeedConnectionKey(reader)),
				RoutingFeedConnectionKey = new FeedConnectionKey?(Module1.ReadFeedConnectionKey(reader))
			};
		}

		// Token: 0x060005B3 RID: 1459 RVA: 0x0001AC58 File Offset: 0x00018E58
		private static ClipboardSerializer.InstrumentKeyInfo readGatewayBasedInstrumentKey(BinaryReader reader)
		{
			ClipboardSerializer.ProductKeyInfo productKeyInfo = ClipboardSerializer.readGatewayBasedProductKey(reader);
			string seriesKey = reader.ReadString();
			// Gateway-based records carry no feed keys here; the routing key comes from the
			// product's gateway, and no filter key is set.
			return new ClipboardSerializer.InstrumentKeyInfo
			{
				InstrumentKey = new InstrumentKey(productKeyInfo.ProductKey, seriesKey),
				RoutingFeedConnectionKey = new FeedConnectionKey?(new FeedConnectionKey(productKeyInfo.GatewayKey.Value))
			};
		}

		// Token: 0x060005B4 RID: 1460 RVA: 0x0001ACB8 File Offset: 0x00018EB8
		private static ClipboardSerializer.InstrumentKeyInfo readMarketBasedAutospreaderInstrumentKey(BinaryReader reader)
		{
			// The market-based autospreader record is the gateway-based one followed by filter and
			// routing feed keys, in that order.
			ClipboardSerializer.InstrumentKeyInfo instrumentKeyInfo = ClipboardSerializer.readGatewayBasedAutospreaderInstrumentKey(reader);
			instrumentKeyInfo.FilterFeedConnectionKey = new FeedConnectionKey?(Module1.ReadFeedConnectionKey(reader));
			instrumentKeyInfo.RoutingFeedConnectionKey = new FeedConnectionKey?(Module1.ReadFeedConnectionKey(reader));
			return instrumentKeyInfo;
		}

		// Token: 0x060005B5 RID: 1461 RVA: 0x0001ACF4 File Offset: 0x00018EF4
		private static void writeMarketBasedInstrumentKey(BinaryWriter writer, InstrumentKey key)
		{
			ProductKey productKey = key.ProductKey;
			MarketKey marketKey = productKey.MarketKey;
			writer.Write(marketKey.Id);
			ProductType type = productKey.Type;
			writer.Write(type.Id);
			writer.Write(productKey.Name);
			writer.Write(key.SeriesKey);
			// Two default keys are written in the filter and routing slots, so pasted instruments
			// never carry the source's feed connections.
			Module1.WriteDefaultFeedConnectionKey(writer);
			Module1.WriteDefaultFeedConnectionKey(writer);
		}

		// Token: 0x02000BC3 RID: 3011
		public class InstrumentKeyInfo
		{
			// Token: 0x1700156A RID: 5482
			// (get) Token: 0x060036A6 RID: 13990 RVA: 0x000F36E7 File Offset: 0x000F18E7
			// (set) Token: 0x060036A7 RID: 13991 RVA: 0x000F36EF File Offset: 0x000F18EF
			public InstrumentKey InstrumentKey { get; set; }

			// Token: 0x1700156B RID: 5483
			// (get) Token: 0x060036A8 RID: 13992 RVA: 0x000F36F8 File Offset: 0x000F18F8
			// (set) Token: 0x060036A9 RID: 13993 RVA: 0x000F3700 File Offset: 0x000F1900
			public FeedConnectionKey? RoutingFeedConnectionKey { get; set; }

			// Token: 0x1700156C RID: 5484
			// (get) Token: 0x060036AA RID: 13994 RVA: 0x000F3709 File Offset: 0x000F1909
			// (set) Token: 0x060036AB RID: 13995 RVA: 0x000F3711 File Offset: 0x000F1911
			public FeedConnectionKey? FilterFeedConnectionKey { get; set; }
		}

		// Token: 0x02000BC4 RID: 3012
		public class ProductKeyInfo
		{
			// Token: 0x1700156D RID: 5485
			// (get) Token: 0x060036AD RID: 13997 RVA: 0x000F371A File Offset: 0x000F191A
			// (set) Token: 0x060036AE RID: 13998 RVA: 0x000F3722 File Offset: 0x000F1922
			public ProductKey ProductKey { get; set; }

			// Token: 0x1700156E RID: 5486
			// (get) Token: 0x060036AF RID: 13999 RVA: 0x000F372B File Offset: 0x000F192B
			// (set) Token: 0x060036B0 RID: 14000 RVA: 0x000F3733 File Offset: 0x000F1933
			public GatewayKey? GatewayKey { get; set; }

			// Token: 0x060036B1 RID: 14001 RVA: 0x000F373C File Offset: 0x000F193C
			internal ProductKeyInfo(ProductKey productKey, GatewayKey gatewayKey)
			{
				this.ProductKey = productKey;
				this.GatewayKey = new GatewayKey?(gatewayKey);
			}

			// Token: 0x060036B2 RID: 14002 RVA: 0x000F3756 File Offset: 0x000F1956
			internal ProductKeyInfo(ProductKey productKey)
			{
				this.ProductKey = productKey;
			}

			/// <summary>
			/// Parameterless constructor leaves both keys unset; GatewayKey is only filled by the
			/// two-argument constructor.
			/// </summary>
			public ProductKeyInfo()
			{
			}
		}
	}
}
