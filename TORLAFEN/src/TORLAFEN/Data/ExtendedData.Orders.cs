/*
 * Defines the tagged data attached to orders and fills, and the XML catalogue of OSM algorithms
 * with their parameters. OrderExtendedData carries typed payloads (trailing stop, volume stop,
 * iceberg, OSM child or root, Gtx) and also a set of flat legacy fields. BeforeWrite copies the
 * first non-null payload into TypeName and the matching flat fields. AfterLoad reverses that,
 * rebuilding the payload object from those fields when TypeName is set. OSM root parameters cross
 * that flat form as one delimited string built by FormatAlgoParams and split by
 * UnformatAlgoParams. OsmAlgoInfoList round-trips the algorithm catalogue through XmlSerializer,
 * and the Clone methods copy these object graphs.
 */
using System;
using System.Text;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;

using ProtoSharp.Core;
using System.IO;
using System.Xml.Serialization;
using System.Xml;

namespace TORLAFEN.Data {
	class NamespaceDoc {
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	public class TrailingStopData : ExtendedData {
		[Tag(10)]
		public double ReferencePrice;
		[Tag(11)]
		public double Delta;
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	public class VolumeBasedStopData : ExtendedData {
		[Tag(10)]
		public int TriggerVolume;
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	public class IcebergData : ExtendedData {
		[Tag(10)]
		public int DripQty;
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	public class DummyExtendedData : ExtendedData {
	}

	/// <summary>
	/// Extended store of Fill details that are autilised by TORLAFEN and not part of ProtoLayerData constraints.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class FillExtendedData : IDChildEntity {
		[Tag(10)]
		public int OrderID;

		[Tag(11)]
		public int OsmChildID; // The child order within an OSM chain that generated this Fill

		/// <summary>
		/// FillID is another name for the inherited ID.
		/// </summary>
		public int FillID {
			get { return ID; }
		}

		/// <summary>
		/// MemberwiseClone copies the fields declared here, both ints, by value.
		/// </summary>
		public FillExtendedData Clone () {
			return (FillExtendedData) MemberwiseClone ();
		}

		/// <summary>
		/// Returning OrderID makes the order, not this entity's own ID, the parent that this fill
		/// data is grouped under.
		/// </summary>
		public override int ParentKey {
			get {
				return OrderID;
			}
		}

	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	public class OrderExtendedData : IDChildEntity {

		[Tag(10)]
		public int OrderID;

		[Tag(100)]
		public OsmRootOrder OsmRoot;	// Optional

		[Tag(101)]
		public OsmChildOrder OsmChild;	// Optional

		[Tag(102)]
		public TrailingStopData TrailingStopData;

		[Tag(103)]
		public VolumeBasedStopData VolumeBasedStopData;

		[Tag(104)]
		public IcebergData IcebergData;

        [Tag(106)]
        public GtxOrderExtData GtxData;

		#region Old PLD Data
		/// <summary>
		/// The flat fields in this region carry no Tag attribute; BeforeWrite fills them from the
		/// typed payloads and AfterLoad reads them back.
		/// </summary>
		public int OsmRootID;	// For backward compatibility. This member should not be used and instead "Fill.OsmChildID" should be referenced.

		/// <summary>
		/// ShowVolume holds IcebergData.DripQty in flat form.
		/// </summary>
		public int ShowVolume;
		/// <summary>
		/// ReferencePrice and Delta hold the TrailingStopData values in flat form.
		/// </summary>
		public double ReferencePrice, Delta;
		public double Amount; public bool IsPercentAmount;
		public TriggerType TriggerType; public int TriggerVolume;
		/// <summary>
		/// TypeName holds the class name of the flattened payload, for example "IcebergData". Empty
		/// means no payload, and AfterLoad then rebuilds nothing.
		/// </summary>
		public string TypeName = string.Empty;

		public string OsmAlgoName = string.Empty;
		/// <summary>
		/// OsmAlgoParams holds the FormatAlgoParams string of the root's parameters.
		/// </summary>
		public string OsmAlgoParams = string.Empty;

        /// <summary>
        /// GtxParams holds GtxData.Serialize() output and is read back through
        /// GtxOrderExtData.Parse.
        /// </summary>
        public string GtxParams = string.Empty;

        #endregion Old PLD Data

        #region Properties

		public int VersionID {
			get { return ID; }
		}

		/// <summary>
		/// The copy is shallow, so the clone and the original share the same payload objects.
		/// </summary>
		public OrderExtendedData Clone () {
			return (OrderExtendedData) MemberwiseClone ();
		}

		public bool IsOsmRoot {
			get { return OsmRoot != null; }
		}

		public bool IsOsmChild {
			get { return OsmChild != null; }
		}

		/// <summary>
		/// These presence checks decide which payload BeforeWrite flattens.
		/// </summary>
		public bool IsNonEquityTrailingStopData {
			get { return TrailingStopData != null; }
		}

		public bool IsVolumeBasedStopData {
			get { return VolumeBasedStopData != null; }
		}

		public bool IsIcebergData {
			get { return IcebergData != null; }
		}

        public bool IsGtxData
        {
            get { return GtxData != null; }
        }

		public override int ParentKey {
			get {
				return OrderID;
			}
		}

		#endregion Properties

		/// <summary>
		/// Rebuilds exactly one typed payload, chosen by TypeName, and replaces whatever that field
		/// held. For example, TypeName "IcebergData" with ShowVolume 50 yields IcebergData.DripQty
		/// = 50. A TypeName that matches no branch changes nothing.
		/// </summary>
		public void AfterLoad () {
			if ( !string.IsNullOrEmpty ( TypeName ) ) {
				// assign deprecated values
				if ( TypeName == typeof ( TrailingStopData ).Name )
					this.TrailingStopData = new TrailingStopData {
						ReferencePrice = this.ReferencePrice,
						Delta = this.Delta,
					};
				else if ( TypeName == typeof ( VolumeBasedStopData ).Name )
					this.VolumeBasedStopData = new VolumeBasedStopData {
						TriggerVolume = this.TriggerVolume,
					};
				else if ( TypeName == typeof ( IcebergData ).Name )
					this.IcebergData = new IcebergData {
						DripQty = this.ShowVolume,
					};
				else if ( TypeName == typeof ( OsmChildOrder ).Name ) {
					// Only the root link survives the flat form; nothing else of the child payload
					// is rebuilt.
					this.OsmChild = new OsmChildOrder {
						OsmRootID = this.OsmRootID,
					};
                }
				else if ( TypeName == typeof(OsmRootOrder).Name )
					this.OsmRoot = new OsmRootOrder {
						AlgoName = this.OsmAlgoName,
						AlgoParams = OsmRootOrder.UnformatAlgoParams ( OsmAlgoParams ),
					};
                else if (TypeName == typeof(GtxOrderExtData).Name)
                    this.GtxData = GtxOrderExtData.Parse(GtxParams);
            }
		}

		/// <summary>
		/// The checks run in a fixed order: trailing stop, volume stop, iceberg, OSM child, OSM
		/// root, Gtx. Only the first non-null payload is flattened, and flat fields of the other
		/// kinds keep whatever values they already had.
		/// </summary>
		public void BeforeWrite () {

			// Clearing TypeName first means that with no payload it ends empty, so AfterLoad will
			// not rebuild a payload that was removed.
			TypeName = string.Empty;
			if ( IsNonEquityTrailingStopData ) {
				TypeName = typeof ( TrailingStopData ).Name;
				ReferencePrice = this.TrailingStopData.ReferencePrice;
				Delta = this.TrailingStopData.Delta;
			}
			else if ( IsVolumeBasedStopData ) {
				TypeName = typeof ( VolumeBasedStopData ).Name;
				TriggerVolume = this.VolumeBasedStopData.TriggerVolume;
			}
			else if ( IsIcebergData ) {
				TypeName = typeof ( IcebergData ).Name;
				ShowVolume = this.IcebergData.DripQty;
			}
			else if ( IsOsmChild ) {
				TypeName = typeof ( OsmChildOrder ).Name;
				OsmRootID = this.OsmChild.OsmRootID;
			}

			else if ( IsOsmRoot ) {
				TypeName = typeof ( OsmRootOrder ).Name;
				OsmAlgoName = this.OsmRoot.AlgoName;
				OsmAlgoParams = OsmRootOrder.FormatAlgoParams ( this.OsmRoot.AlgoParams );
			}
            else if (IsGtxData)
            {
                TypeName = typeof(GtxOrderExtData).Name;
                GtxParams = GtxData.Serialize();
            }
        }

	}

	public class OrderLink {

		[Tag(1)]
		public int ParentID;

		[Tag(2)]
		public int ChildID;

	}

	public class OCOOrderLink {

		[Tag(1)]
		public int FirstOrderID;

		[Tag(2)]
		public int SecondOrderID;

	}

	public class OsmOrderLink {

		[Tag(1)]
		public int RootID;

		[Tag(2)]
		public int ChildID;

	}

	public class RoutedChildOrderLink {

		[Tag(1)]
		public int ParentID;

		[Tag(2)]
		public int ChildID;

	}

	public class OsmRootOrder : ExtendedData {
		/// <summary>
		/// Each pair is written as name, "&lt;=&gt;", value, "&lt;;&gt;". For example,
		/// [(a,1),(b,2)] becomes "a&lt;=&gt;1&lt;;&gt;b&lt;=&gt;2&lt;;&gt;".
		/// </summary>
		public const string ParamsDelimiter = "<;>";
		public const string NameValueDelimiter = "<=>";

		[Tag(10)]
		public string AlgoName = string.Empty;

		/// <summary>
		/// AlgoParams has no initializer and starts null, so it must be assigned before AddParam is
		/// called.
		/// </summary>
		[Tag(100)]
		public List<AlgoParam> AlgoParams;

		public void AddParam ( string name, string value ) {
			AlgoParams.Add ( new AlgoParam ( name, value ) );
		}

		/// <summary>
		/// A null list gives an empty string. Every pair, including the last, ends with
		/// ParamsDelimiter. Names and values must not contain either delimiter if
		/// UnformatAlgoParams is to recover them.
		/// </summary>
		public static string FormatAlgoParams ( List<AlgoParam> Params ) {
			StringBuilder sb = new StringBuilder ();
			if ( Params != null )
				// do not change format! it is serialized in different style then xml serialization
				foreach ( AlgoParam param in Params )
					sb.AppendFormat ( "{0}{1}{2}{3}", param.Name, NameValueDelimiter, param.Value, ParamsDelimiter );
			return sb.ToString ();
		}

		/// <summary>
		/// Null or empty input gives an empty list, not null. RemoveEmptyEntries drops the empty
		/// piece after the final "&lt;;&gt;". A pair without "&lt;=&gt;" makes nameValue[1] throw
		/// IndexOutOfRangeException, and any text after a second "&lt;=&gt;" is ignored.
		/// </summary>
		public static List<AlgoParam> UnformatAlgoParams ( string s ) {
			List<AlgoParam> res = new List<AlgoParam> ();
			if ( !string.IsNullOrEmpty ( s ) ) {
				string[] pairs = s.Split ( new string[] { ParamsDelimiter }, StringSplitOptions.RemoveEmptyEntries );
				foreach ( string pair in pairs ) {
					string[] nameValue = pair.Split ( new string[] { NameValueDelimiter }, StringSplitOptions.None );
					res.Add ( new AlgoParam ( nameValue [0], nameValue [1] ) );
				}
			}
			return res;
		}

		#region ExtendedData Overrides

		/// <summary>
		/// Builds new AlgoParam objects so the clone's list is independent; a null list stays null
		/// in the clone.
		/// </summary>
		public override ExtendedData Clone () {
			OsmRootOrder ret = new OsmRootOrder {
				AlgoName = this.AlgoName
			};
			if ( AlgoParams != null ) {
				ret.AlgoParams = new List<AlgoParam> ( AlgoParams.Count );
				foreach ( AlgoParam param in AlgoParams ) {
					ret.AddParam ( param.Name, param.Value );
				}
			}
			return ret;
		}

		#endregion

		public class AlgoParam {
			[Tag ( 1 )]
			public string Name = string.Empty;
			[Tag ( 2 )]
			public string Value = string.Empty;
			public AlgoParam ( string name, string value ) {
				Name = name;
				Value = value;
			}
			public AlgoParam () {
			}
		}
	}

	/// <summary>
	/// Points back to its root order through OsmRootID only.
	/// </summary>
	public class OsmChildOrder : ExtendedData {

		[Tag(10)]
		public int OsmRootID;

	}


	/// <summary>
	/// Describes one algorithm for XmlSerializer, with Name written as an attribute. OtherDetails
	/// collects child elements that match no member, so they are written out again on
	/// serialization.
	/// </summary>
	public class OsmAlgoInfo {

		[XmlAttribute]
		public string Name = string.Empty;

		public List < Param > Params = new List < Param > ();

		public List<OrderType> OrderTypes = new List<OrderType>();
		public List<Data.OrderFlags> OrderFlags = new List<Data.OrderFlags>();

		[XmlAnyElement]
		public XmlElement[] OtherDetails = new XmlElement[0];

		public OsmAlgoInfo () { }
		public OsmAlgoInfo ( string name ) {
			Name = name;
		}
		public void AddParam ( Param param ) {
			if ( param == null )
				throw new ArgumentNullException ( "param" );
			Params.Add ( param );
		}
		/// <summary>
		/// Params are copied through Param.Clone, and the OrderTypes and OrderFlags entries are
		/// copied into new lists.
		/// </summary>
		public OsmAlgoInfo Clone()
		{
			OsmAlgoInfo oai = new OsmAlgoInfo(this.Name);
			foreach (Param p in this.Params)
			{
				oai.AddParam(p.Clone());
			}
			oai.OrderTypes.AddRange(OrderTypes);
			oai.OrderFlags.AddRange(OrderFlags);
			return oai;
		}

		public class Param {
			[XmlAttribute]
			public string Name = string.Empty;

			[XmlAttribute]
			public bool Modifiable;

			/// <summary>
			/// Enabled starts as true, so XML without that attribute deserializes as enabled.
			/// </summary>
			[XmlAttribute]
			public bool Enabled = true;

			[XmlAttribute]
			public string Description = string.Empty;

			[XmlAttribute]
			public string Units = string.Empty;

			[XmlAttribute]
			public OsmParamDataType DataType;

			[XmlAttribute]
			public string DefaultValue = string.Empty;

			public object [] DomainValues;

			/// <summary>
			/// Others collects child elements of the parameter that match no member.
			/// </summary>
			[XmlAnyElement]
			public XmlElement[] Others = new XmlElement[0];

			public Param()
			{
			}

			public Param(string name, bool modifiable, string units, OsmParamDataType dataType, string defaultValue, object[] domainValues, bool enabled, string description, XmlElement[] Others )
			{
				Name = name;
				Modifiable = modifiable;
				Units = units;
				DataType = dataType;
				DefaultValue = defaultValue;
				// A null domainValues stays null.
				DomainValues = domainValues == null ? null : (object[])domainValues.Clone();
				Enabled = enabled;
				Description = description;
				this.Others = Others;
			}

			/// <summary>
			/// Builds a new DomainValues array, but its elements and the Others array are shared
			/// with the original.
			/// </summary>
			public Param Clone()
			{
				return new Param(Name, Modifiable, Units, DataType, DefaultValue, DomainValues, Enabled, Description, Others);
			}
		}
	}

	public class OsmAlgoInfoList {
		public List < OsmAlgoInfo > List = new List < OsmAlgoInfo > ();

		public OsmAlgoInfoList () { }
		public void AddAlgo( OsmAlgoInfo algo ) {
			if ( algo == null )
				throw new ArgumentNullException ( "algo" );
			List.Add ( algo );
		}

		/// <summary>
		/// XML is written to a StringWriter, whose UTF-16 encoding is what the XML declaration
		/// reports.
		/// </summary>
		public string SerializeToXml () {
			using ( StringWriter sw = new StringWriter () ) {
					XmlSerializer xs = new XmlSerializer ( typeof ( OsmAlgoInfoList ) );
					xs.Serialize ( sw, this );
				return sw.ToString ();
			}
		}

		/// <summary>
		/// The list is cleared before anything else, so null or empty input leaves it empty.
		/// Malformed XML makes Deserialize throw after the clear, also leaving it empty.
		/// </summary>
		public void DeserializeFromXml ( string xmlString ) {
			List.Clear ();
			if ( string.IsNullOrEmpty ( xmlString ) )
				return;

			using ( StringReader sr = new StringReader ( xmlString ) ) {
				XmlSerializer ser = new XmlSerializer ( typeof ( OsmAlgoInfoList ) );
				OsmAlgoInfoList newList = (OsmAlgoInfoList) ser.Deserialize ( sr );
				List.AddRange ( newList.List );
			}
		}
		
		/// <summary>
		/// Each algorithm is deep-copied through OsmAlgoInfo.Clone.
		/// </summary>
		public OsmAlgoInfoList Clone()
		{
			OsmAlgoInfoList result = new OsmAlgoInfoList();
			foreach (OsmAlgoInfo a in this.List)
			{
				result.AddAlgo(a.Clone());
			}
			return result;
		}
	}

	/// <summary>
	/// Wraps an XML string in one tagged field.
	/// </summary>
	public class OsmAlgoList {
        [Tag(1)]
		public string XmlString;
	}
}
