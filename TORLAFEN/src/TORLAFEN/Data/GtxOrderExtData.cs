/*
 * Holds tagged order extension fields and converts them to and from a "Name=value;Name=value"
 * string. Parse matches each key to a public field name through reflection. Serialize writes every
 * public field, with enums as their integer value, so its output parses back.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

using ProtoSharp.Core;

namespace TORLAFEN.Data
{
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class GtxOrderExtData : ExtendedData
	{
		[Tag(10)]	
		public int MinQty;

		[Tag(11)]
		public int MaxFloor;

		[Tag(12)]
		public bool RightHand;

		[Tag(13)]	
		public int MatchIncrement;
	    
		[Tag(14)]
		public PegScope PegScope;

		[Tag(15)]
		public TriggerPriceType TriggerPriceType;
		
		[Tag(16)]
		public AvgPxLimitType AvgPxLimit;

		public static GtxOrderExtData Parse(string stringParams)
		{
			GtxOrderExtData rv = new GtxOrderExtData();
			// A null or empty string yields an instance with every field at its default.
			if (string.IsNullOrEmpty(stringParams)) return rv;
			var fields = Tools.ToDictionary(typeof(GtxOrderExtData).GetFields(), x => x.Name);
			var array = stringParams.Split(';');
			// Only the text between the first and second '=' is kept as the value.
			foreach (var pair in Tools.Convert(array, x => x.Split('=')))
			{
				// A piece without '=' has no value and is skipped.
				if (pair.Length < 2) continue;
				var key = pair[0];
				var value = pair[1];
				FieldInfo field;
				// Keys that name no field are ignored.
				if (fields.TryGetValue(key, out field))
				{
					// A value that fails conversion is logged, that field keeps its default, and
					// the remaining pairs still parse.
					try
					{
						if (field.FieldType.IsEnum)
						{
							field.SetValue(rv, int.Parse(value.ToString()));
						}
						else
						{
							field.SetValue(rv, Convert.ChangeType(value, field.FieldType));
						}
					}
					catch (Exception ex)
					{
						Log.WriteLine(Severity.Err, "Cannot parse GTX ext data: {0} {1}", stringParams, ex);
					}
				}
			}
			return rv;
		}

		public string Serialize()
		{
			var fields = typeof(GtxOrderExtData).GetFields();
			// Example: MinQty 5 with everything else default gives
			// "MinQty=5;MaxFloor=0;RightHand=False;..." in the order GetFields returns.
			return string.Join(";", Tools.ToArray(Tools.Convert(fields, (FieldInfo f) =>
			{
				var v = f.GetValue(this);
				if (f.FieldType.IsEnum)
					v = (int) v;
				return f.Name + "=" + v;
			})));
		}
	}
}
