using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace TORLAFEN.ContinuousContracts
{
	/// <summary>
	/// Base class for splicing rules
	/// </summary>
	public abstract class SplicingRule
	{
		/// <summary>
		/// Gets which splicing rule supports this object.
		/// </summary>
		/// <value>The splicing.</value>
		public abstract TORLAFEN.Data.SplicingRuleType Splicing { get; }

		/// <summary>
		/// Serializes the splicing rule.
		/// </summary>
		/// <returns></returns>
		public string Serialize()
		{
			XmlSerializer serializer = new XmlSerializer(GetType());
			StringBuilder sb = new StringBuilder();
			XmlWriterSettings settings = new XmlWriterSettings { OmitXmlDeclaration = true };
			using(XmlWriter xw = XmlWriter.Create(sb, settings))
			{
				XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
				// An empty prefix-to-namespace mapping suppresses the default xsi and xsd
				// declarations, keeping the stored XML short.
				ns.Add(string.Empty, string.Empty);
				serializer.Serialize(xw, this, ns);
			}
			return sb.ToString();
		}

		/// <summary>
		/// Deserializes the specified rule.
		/// </summary>
		/// <param name="rule">The rule.</param>
		/// <returns></returns>
		public static SplicingRule DeserializeOrDefault(TORLAFEN.Data.ContinuousContractRule rule)
		{
			if(rule == null)
				return CreateDefault();
			SplicingRule sr;
			try
			{
				// Any failure, including an unknown splicing type or malformed XML, falls back to
				// the default rule after logging.
				sr = Deserialize(rule.Splicing, rule.Rule);
			}
			catch
			{
				Log.WriteLine(Severity.Err, "Can not serialize SplicingRule for continuous contract: " + ToString(rule));
				return CreateDefault();
			}
			return sr;
		}

		/// <summary>
		/// Deserializes the specified object.
		/// </summary>
		/// <param name="splicingRule">The splicing rule.</param>
		/// <param name="source">The source.</param>
		/// <returns></returns>
		public static SplicingRule Deserialize(TORLAFEN.Data.SplicingRuleType splicingRule, string source)
		{
			Type type = null;
			switch(splicingRule)
			{
			case TORLAFEN.Data.SplicingRuleType.SpotMonth:
				type = typeof(SpotMonthSplicingRule);
				break;
			case TORLAFEN.Data.SplicingRuleType.Schedule:
				type = typeof(ScheduleSplicingRule);
				break;
			case TORLAFEN.Data.SplicingRuleType.Volume:
				type = typeof(VolumeSplicingRule);
				break;
			default:
				throw new System.ArgumentException("Unknown rule splicing type");
			}
			XmlSerializer serializer = new XmlSerializer(type);
			using(StringReader sr = new StringReader(source))
			{
				// The result is null when the XML root does not match the chosen type's serializer
				// output.
				return serializer.Deserialize(sr) as SplicingRule;
			}
		}

		/// <summary>
		/// Creates the default splicing rule.
		/// </summary>
		/// <returns></returns>
		public static SplicingRule CreateDefault()
		{
			// The default is a spot-month rule with a delta of zero.
			return new SpotMonthSplicingRule();
		}

		#region Helper methods
		private static string ToString(TORLAFEN.Data.ContinuousContractRule rule)
		{
			if(rule != null)
				return string.Format("{0}[{1}/{2}]{3}", rule.UserID, rule.Splicing, rule.Adjustment, rule.Rule);
			return "null";
		}
		#endregion

	}

	/// <summary>
	/// Spot month splicing rule
	/// </summary>
	[XmlRoot("SM")]
	public class SpotMonthSplicingRule:SplicingRule
	{
		/// <summary>
		/// Contract delta count.
		/// </summary>
		[XmlAttribute("DLT")]
		public int Delta { get; set; }

		/// <summary>
		/// Gets the support splicing rule.
		/// </summary>
		/// <value>The splicing.</value>
		public override TORLAFEN.Data.SplicingRuleType Splicing { get { return TORLAFEN.Data.SplicingRuleType.SpotMonth; } }

		/// <summary>
		/// Initializes a new instance of the <see cref="SpotMonthSplicingRule"/> class.
		/// </summary>
		public SpotMonthSplicingRule():this(0)
		{
		}


		/// <summary>
		/// Initializes a new instance of the <see cref="SpotMonthSplicingRule"/> class.
		/// </summary>
		/// <param name="delta">The delta.</param>
		public SpotMonthSplicingRule(int delta)
		{
			Delta = delta;
		}
	}

	/// <summary>
	/// Schedule splicing rule
	/// </summary>
	[XmlRoot("S")]
	public class ScheduleSplicingRule:SplicingRule
	{
		/// <summary>
		/// Gets which splicing rule supports this object.
		/// </summary>
		/// <value>The splicing.</value>
		public override TORLAFEN.Data.SplicingRuleType Splicing { get { return TORLAFEN.Data.SplicingRuleType.Schedule; } }

		/// <summary>
		/// Gets the list of contracts.
		/// </summary>
		/// <value>The list.</value>
		[XmlArray("LST"), XmlArrayItem("I")]
		public List<ScheduleRuleItem> Items { get; set; }
	}

	/// <summary>
	/// Item of the ScheduleSpliceRule
	/// </summary>
	public class ScheduleRuleItem
	{
		/// <summary>
		/// The contract ID
		/// </summary>
		[XmlAttribute("ID")]
		public int ContractID { get; set; }
		/// <summary>
		/// The switch date
		/// </summary>
		[XmlAttribute("SW")]
		public DateTime SwitchDate { get; set; }
		/// <summary>
		/// Indicates if shield item is disabled
		/// </summary>
		[XmlAttribute("D")]
		public bool Disabled { get; set; }

		#region Static helper methods
		/// <summary>
		/// Gets the month year. 
		/// </summary>
		/// <param name="expirationMonth">The expiration month.</param>
		/// <returns>Month-Year, or ?? if undefined</returns>
		public static string GetMonthYear(int expirationMonth)
		{
			// An empty or null month text is shown as two question marks.
			string ret = TORLAFEN.Data.Contract.GetMonthYear(expirationMonth);
			return string.IsNullOrEmpty(ret) ? "??" : ret;
		}
		#endregion
	}

	/// <summary>
	/// Volume splicing rule
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	[XmlRoot("V")]
	public class VolumeSplicingRule:SplicingRule
	{
		/// <summary>
		/// Gets which splicing rule supports this object.
		/// </summary>
		/// <value>The splicing.</value>
		public override TORLAFEN.Data.SplicingRuleType Splicing { get { return TORLAFEN.Data.SplicingRuleType.Volume; } }
	}
}
