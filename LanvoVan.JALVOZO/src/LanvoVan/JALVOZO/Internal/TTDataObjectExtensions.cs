/*
 * Moves product and instrument keys between a clipboard-style data object and typed lists, using
 * fixed tables of extractors that each pair a format name with a reader delegate. On the read
 * side, the presence checks scan a table for any present format, and the getters take items only
 * from the first present format in table order. Instrument reads make two such scans, one over
 * autospreader entries and one over the rest, so both kinds can come back together. On the write
 * side, each serialized group is stored twice: as a byte array under the DotNet format and as the
 * stream itself under the matching plain format.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LanvoVan.JALVOZO;
using LanvoVan.Utils;
using LanvoVan.Utils.Enums;
namespace LanvoVan.JALVOZO.Internal
{
    /// <summary>
    /// Extension methods over ITTDataObject, plus the extractor tables they consult; the tables are
    /// static and shared by every call.
    /// </summary>
    public static class TTDataObjectExtensions
    {
        #region utilities
        /// <summary>
        /// Reads all items of one serialized kind from a stream already holding clipboard data.
        /// </summary>
        internal delegate IList<T> ExtractorDelegate<T>(Stream stream);
        /// <summary>
        /// Binds one clipboard format to a reader delegate and knows which payload type to expect
        /// for that format.
        /// </summary>
        internal abstract class Extractor<TItem>
        {
            private ExtractorDelegate<TItem> extractorDelegate;

            /// <summary>
            /// Format name passed to GetData and GetDataPresent on the data object.
            /// </summary>
            public string Format
            {
                get;
                private set;
            }
            /// <summary>
            /// When true, the payload is expected as a byte array; otherwise it is expected as a
            /// MemoryStream.
            /// </summary>
            public bool IsDotNetFormat
            {
                get;
                private set;
            }
            public bool IsGatewayBased
            {
                get;
                private set;
            }

            /// <summary>
            /// Values are fixed after construction, because all setters are private.
            /// </summary>
            public Extractor(string format, ExtractorDelegate<TItem> extractor, bool isDotNetFormat, bool isGatewayBased)
            {
                this.Format = format;
                this.extractorDelegate = extractor;
                this.IsDotNetFormat = isDotNetFormat;
                this.IsGatewayBased = isGatewayBased;
            }

            /// <summary>
            /// Routes by IsDotNetFormat, so a format listed with the wrong flag yields an empty
            /// list rather than an exception.
            /// </summary>
            public IList<TItem> GetItems(ITTDataObject dataObject)
            {
                if (!this.IsDotNetFormat)
                {
                    return getItemsNotDotNet(dataObject);
                }
                else
                {
                    return getItemsDotNet(dataObject);
                }
            }

            /// <summary>
            /// The `as` cast turns a missing payload, or one of any other type, into an empty list.
            /// The stream goes to the delegate at whatever position it holds; the writers below
            /// rewind to 0 before storing it.
            /// </summary>
            private IList<TItem> getItemsNotDotNet(ITTDataObject dataObject)
            {
                MemoryStream stream = dataObject.GetData(this.Format) as MemoryStream;

                if (stream != null)
                {
                    return this.extractorDelegate(stream);
                }
                else
                {
                    return new List<TItem>();
                }
            }

            /// <summary>
            /// A new MemoryStream over the byte array starts at position 0, so the delegate always
            /// reads from the first byte.
            /// </summary>
            private IList<TItem> getItemsDotNet(ITTDataObject dataObject)
            {
                byte[] data = dataObject.GetData(this.Format) as byte[];
                if (data != null)
                {
                    MemoryStream stream = new MemoryStream(data);
                    return this.extractorDelegate(stream);
                }
                else
                {
                    return new List<TItem>();
                }
            }
        }
        /// <summary>
        /// Extractor for product keys, which are read with their origin info.
        /// </summary>
        internal class ProductKeyExtractor : Extractor<ClipboardSerializer.ProductKeyInfo>
        {
            /// <summary>
            /// Table order is lookup priority, because readers stop at the first present format:
            /// market DotNet, market plain, gateway DotNet, gateway plain.
            /// </summary>
            public static ProductKeyExtractor[] Extractors = new ProductKeyExtractor[]
            {
                new ProductKeyExtractor(
                                ClipboardSerializer.MarketBasedProductsDotNetFormat, 
                                ClipboardSerializer.ReadMarketBasedProductKeys, 
                                true, 
                                false),
                new ProductKeyExtractor(
                                ClipboardSerializer.MarketBasedProductsFormat, 
                                ClipboardSerializer.ReadMarketBasedProductKeys, 
                                false, 
                                false),
                new ProductKeyExtractor(
                                ClipboardSerializer.GatewayBasedProductsDotNetFormat, 
                                ClipboardSerializer.ReadGatewayBasedProductKeys, 
                                true, 
                                true),
                new ProductKeyExtractor(
                                ClipboardSerializer.GatewayBasedProductsFormat, 
                                ClipboardSerializer.ReadGatewayBasedProductKeys, 
                                false, 
                                true)
            };
            /// <summary>
            /// Passes all arguments straight to the base class; product extractors carry no extra
            /// state.
            /// </summary>
            public ProductKeyExtractor(
                string format, 
                ExtractorDelegate<ClipboardSerializer.ProductKeyInfo> extractionFunction,
                bool isDotNetFormat,
                bool isGatewayBased) :
                base(format, extractionFunction, isDotNetFormat, isGatewayBased)
            {
            }
        }
        /// <summary>
        /// Adds an autospreader flag so instrument lookups can scan autospreader and plain
        /// instrument formats separately.
        /// </summary>
        internal class InstrumentKeyExtractor : Extractor<ClipboardSerializer.InstrumentKeyInfo>
        {
            /// <summary>
            /// Eight entries covering every mix of autospreader or not, DotNet or plain, and market
            /// or gateway. Within each autospreader group, the order (market DotNet, market plain,
            /// gateway DotNet, gateway plain) sets lookup priority.
            /// </summary>
            public static InstrumentKeyExtractor[] Extractors = new InstrumentKeyExtractor[]
            {
                        new InstrumentKeyExtractor(
                                    ClipboardSerializer.MarketBasedInstrumentsDotNetFormat, 
                                    ClipboardSerializer.ReadMarketBasedInstrumentKeys, 
                                    false, 
                                    true, 
                                    false),
                        new InstrumentKeyExtractor(
                                    ClipboardSerializer.MarketBasedInstrumentsFormat, 
                                    ClipboardSerializer.ReadMarketBasedInstrumentKeys, 
                                    false, 
                                    false, 
                                    false),
                        new InstrumentKeyExtractor(
                                    ClipboardSerializer.MarketBasedAutospreaderInstrumentsDotNetFormat,
                                    ClipboardSerializer.ReadMarketBasedAutospreaderInstrumentKeys, 
                                    true, 
                                    true, 
                                    false),
                        new InstrumentKeyExtractor(
                    ClipboardSerializer.MarketBasedAutospreaderInstrumentsFormat,
                                    ClipboardSerializer.ReadMarketBasedAutospreaderInstrumentKeys, 
                                    true, 
                                    false, 
                                    false),
                        new InstrumentKeyExtractor(
                    ClipboardSerializer.GatewayBasedAutospreaderInstrumentsDotNetFormat,
                                    ClipboardSerializer.ReadGatewayBasedAutospreaderInstrumentKeys, 
                                    true, 
                                    true, 
                                    true),
                        new InstrumentKeyExtractor(
                    ClipboardSerializer.GatewayBasedAutospreaderInstrumentsFormat,
                                    ClipboardSerializer.ReadGatewayBasedAutospreaderInstrumentKeys, 
                                    true, 
                                    false, 
                                    true),
                        new InstrumentKeyExtractor(
                                    ClipboardSerializer.GatewayBasedInstrumentsDotNetFormat,
                                    ClipboardSerializer.ReadGatewayBasedInstrumentKeys, 
                                    false, 
                                    true, 
                                    true),
                        new InstrumentKeyExtractor(
                                    ClipboardSerializer.GatewayBasedBasedInstrumentsFormat,
                                    ClipboardSerializer.ReadGatewayBasedInstrumentKeys, 
                                    false, 
                                    false, 
                                    true)
            };
            /// <summary>
            /// The argument order differs from the base class: isAutospreader comes before
            /// isDotNetFormat, which matters when reading the table above.
            /// </summary>
            public InstrumentKeyExtractor(
                    string format, 
                    ExtractorDelegate<ClipboardSerializer.InstrumentKeyInfo> extractor,
                    bool isAutospreader,
                    bool isDotNetFormat,
                    bool isGatewayBased) :
                base(format, extractor, isDotNetFormat, isGatewayBased)
            {
                this.IsAutospreader = isAutospreader;
            }

            /// <summary>
            /// Used only to split the two lookup passes in GetInstrumentKeysWithRoutingInfo.
            /// </summary>
            public bool IsAutospreader
            {
                get;
                private set;
            }
        }
        #endregion
        #region TTDataObject Extensions
        /// <summary>
        /// Mirrors a standard clipboard data object surface, with string, Type and autoConvert
        /// overloads; the extensions here call only the string-format overloads.
        /// </summary>
        public interface ITTDataObject
        {
            object GetData(string format);
            object GetData(Type format);
            object GetData(string format, bool autoConvert);
            bool GetDataPresent(string format);
            bool GetDataPresent(Type format);
            bool GetDataPresent(string format, bool autoConvert);
            string[] GetFormats();
            string[] GetFormats(bool autoConvert);
            void SetData(object data);
            void SetData(string format, object data);
            void SetData(Type format, object data);
            void SetData(string format, bool autoConvert, object data);
        }
        /// <summary>
        /// Returns true if any of the eight instrument formats is present, and false for null. Only
        /// presence is checked, so this can be true while GetInstrumentKeys returns an empty list
        /// for a payload of an unexpected type.
        /// </summary>
        public static bool HasInstrumentKeys(this ITTDataObject dataObject)
        {
            if (dataObject == null)
            {
                return false;
            }

            for (int index = 0; index < InstrumentKeyExtractor.Extractors.Length; ++index )
            {
                var extractor = InstrumentKeyExtractor.Extractors[index];
                if (dataObject.GetDataPresent(extractor.Format))
                {
                    return true;
                }
            }

            return false;
        }
        /// <summary>
        /// Same presence test over the four product formats; null gives false.
        /// </summary>
        public static bool HasProductKeys(this ITTDataObject dataObject)
        {
            if (dataObject == null)
            {
                return false;
            }

            for (int index = 0; index < ProductKeyExtractor.Extractors.Length; ++index)
            {
                var extractor = ProductKeyExtractor.Extractors[index];
                if (dataObject.GetDataPresent(extractor.Format))
                {
                    return true;
                }
            }

            return false;
        }
        /// <summary>
        /// Get product keys with addtional info on where used keys originated.
        /// </summary>
        /// <param name="dataObject">The ttdataobject to retrieve productkeys from.</param>
        /// <returns>A list of ProductKey with origin info.  Empty if no product keys are in the dataobject or dataobject is null.</returns>
        public static IList<ClipboardSerializer.ProductKeyInfo> GetProductKeysWithOriginInfo(this ITTDataObject dataObject)
        {
            // Returned as-is, so a null or keyless data object yields an empty list, never null.
            List<ClipboardSerializer.ProductKeyInfo> list = new List<ClipboardSerializer.ProductKeyInfo>();
            if (dataObject != null)
            {
                for (int index = 0; index < ProductKeyExtractor.Extractors.Length; ++index)
                {
                    var extractor = ProductKeyExtractor.Extractors[index];
                    if (dataObject.GetDataPresent(extractor.Format))
                    {
                        // Reads only the first present format. If that payload has the wrong type,
                        // the result stays empty, because the loop does not fall through to later
                        // formats.
                        list.AddRange(extractor.GetItems(dataObject));
                        // Stopping here keeps keys from doubling. After ProductKeyToDataObject,
                        // both market formats hold the same keys; the loop matches index 0 and
                        // exits, so each key appears once.
                        break;
                    }
                }
            }
            return list;
        }
        /// <summary>
        /// Extract the product keys. 
        /// </summary>
        /// <param name="dataObject">The ttdataobject to retrieve productkeys from</param>
        /// <returns>A list of ProductKey.  Empty if no product keys are in the dataobject or dataobject is null.</returns>
        public static IList<ProductKey> GetProductKeys(this ITTDataObject dataObject)
        {
            // Drops origin info. The result is an array, so callers get a fixed-size IList that
            // throws on Add or Remove.
            return GetProductKeysWithOriginInfo(dataObject).Select(item => item.ProductKey).ToArray();
        }
        /// <summary>
        /// Get instrument keys with addtional info on where used keys originated.
        /// </summary>
        /// <param name="dataObject">The ttdataobject to retrieve instrumentkeys from.</param>
        /// <returns>A list of InstrumentKeyInfo with origin info.  Empty if no instrument keys are in the dataobject or dataobject is null.</returns>
        public static IList<ClipboardSerializer.InstrumentKeyInfo> GetInstrumentKeysWithRoutingInfo(this ITTDataObject dataObject)
        {
            // Autospreader keys come first in the result, then standard instrument keys.
            List<ClipboardSerializer.InstrumentKeyInfo> list = new List<ClipboardSerializer.InstrumentKeyInfo>();
            if (dataObject != null)
            {
                for (int index = 0; index < InstrumentKeyExtractor.Extractors.Length; ++index)
                {
                    var extractor = InstrumentKeyExtractor.Extractors[index];
                    // The first pass takes the first present autospreader format only; its break
                    // ends just this pass.
                    if (extractor.IsAutospreader && dataObject.GetDataPresent(extractor.Format))
                    {
                        list.AddRange(extractor.GetItems(dataObject));
                        break;
                    }
                }

                for (int index = 0; index < InstrumentKeyExtractor.Extractors.Length; ++index)
                {
                    var extractor = InstrumentKeyExtractor.Extractors[index];
                    // The second pass independently takes the first present non-autospreader
                    // format. For example, writing 2 standard keys and 1 autospreader key sets
                    // four formats. The first pass matches the market autospreader DotNet entry
                    // and adds 1 key; the second matches the market DotNet entry and adds 2,
                    // giving 3 keys.
                    if (!extractor.IsAutospreader && dataObject.GetDataPresent(extractor.Format))
                    {
                        list.AddRange(extractor.GetItems(dataObject));
                        break;
                    }
                }
            }
            return list;
        }
        /// <summary>
        /// Extract the instrument keys in the TTDataObject.
        /// </summary>
        /// <param name="dataObject">The ttdataobject to retrieve instrumentkeys from</param>
        /// <returns>A list of InstrumentKeys.  Empty if no instrument keys are in the dataobject or dataobject is null.</returns>
        public static IList<InstrumentKey> GetInstrumentKeys(this ITTDataObject dataObject)
        {
            // Keeps the autospreader-then-standard order of the routing-info list and, like
            // GetProductKeys, returns a fixed-size array.
            return GetInstrumentKeysWithRoutingInfo(dataObject).Select(item => item.InstrumentKey).ToArray();
        }

        /// <summary>
        /// Convenience method to write a collection of InstrumentKeys as MarketBased Instrument Keys into a TTDataObject.  Optionally restricts autospreaders to the correct format.
        /// </summary>
        /// <param name="self">The IEnumerable to write to a clipboard/TTDataObject.</param>
        /// <param name="dataObject">The data object to put the MarketBased Instrument Keys into.</param>
        public static void InstrumentKeyToDataObject(this IEnumerable<InstrumentKey> self, ref ITTDataObject dataObject)
        {
            // A null collection leaves the data object untouched. A null data object throws only
            // if there is at least one key to write.
            if (self == null)
            {
                return;
            }

            List<InstrumentKey> standardKeys = new List<InstrumentKey>();
            List<InstrumentKey> spreaderKeys = new List<InstrumentKey>();
            foreach (InstrumentKey key in self)
            {
                // Keys whose product type is AutospreaderSpread or Aggregator are written under
                // the autospreader formats; every other type goes to the standard instrument
                // formats.
                if (key.ProductKey.Type == ProductType.AutospreaderSpread ||
                    key.ProductKey.Type == ProductType.Aggregator)
                {
                    spreaderKeys.Add(key);
                }
                else
                {
                    standardKeys.Add(key);
                }
            }

            // An empty group sets nothing, so writing only standard keys adds no autospreader
            // formats.
            if (standardKeys.Count > 0)
            {
                MemoryStream stream = new MemoryStream();
                ClipboardSerializer.WriteMarketBasedInstrumentKeys(standardKeys, stream);
                if (stream != null)
                {
                    // Rewinding leaves the stored stream positioned at its start. ToArray copies
                    // the whole buffer regardless of position, so the byte-array copy is
                    // unaffected by the order of these lines.
                    stream.Position = 0;
                    // The DotNet format gets a byte-array copy and the plain format gets the
                    // stream itself, matching what getItemsDotNet and getItemsNotDotNet each cast
                    // to.
                    dataObject.SetData(ClipboardSerializer.MarketBasedInstrumentsDotNetFormat, stream.ToArray());
                    dataObject.SetData(ClipboardSerializer.MarketBasedInstrumentsFormat, stream);
                }
            }

            // Same steps as the standard group, using the autospreader serializer and formats.
            if (spreaderKeys.Count > 0)
            {
                MemoryStream stream = new MemoryStream();
                ClipboardSerializer.WriteMarketBasedAutospreaderInstrumentKeys(spreaderKeys, stream);
                if (stream != null)
                {
                    stream.Position = 0;
                    dataObject.SetData(ClipboardSerializer.MarketBasedAutospreaderInstrumentsDotNetFormat, stream.ToArray());
                    dataObject.SetData(ClipboardSerializer.MarketBasedAutospreaderInstrumentsFormat, stream);
                }
            }
        }
        /// <summary>
        /// Convenience method to write a collection of ProductKeys as MarketBased Product Keys into a TTDataObject.
        /// </summary>
        /// <param name="self">The IEnumerable to write to a clipboard/TTDataObject.</param>
        /// <param name="dataObject">The data object to put the MarketBased Instrument Keys into.</param>
        public static void ProductKeyToDataObject(this IEnumerable<ProductKey> self, ref ITTDataObject dataObject)
        {
            // Only null is rejected. An empty collection still sets both product formats with
            // whatever the serializer writes for no keys.
            if (self == null)
            {
                return;
            }

            MemoryStream stream = new MemoryStream();
            // Product keys are not split by type; everything is written as market-based product
            // keys.
            ClipboardSerializer.WriteMarketBasedProductKeys(self, stream);
            stream.Position = 0;
            // Same dual storage as for instrument keys: a byte-array copy under the DotNet format
            // and the rewound stream under the plain format.
            dataObject.SetData(ClipboardSerializer.MarketBasedProductsDotNetFormat, stream.ToArray());
            dataObject.SetData(ClipboardSerializer.MarketBasedProductsFormat, stream);
        }
        #endregion
    }
}
