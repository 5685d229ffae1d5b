/*
 * A named, typed strategy parameter that can carry child parameters, forming a tree. Each child's
 * Parent points back to its owner. Setting Value checks the value's runtime type against the
 * declared Type and goes through a read-only guard. Setting ReadOnly cascades down through the
 * child list. Serialize walks the tree recursively into the data form, formatting each value from
 * its Type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using TORLAFEN.API.Bases;
using TORLAFEN.Data;

namespace TORLAFEN.API.Strategies
{
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class ServerStrategyParam : MarshalByRefObject
	{
		private readonly ReadOnlyState _readOnly = new ReadOnlyState();

		private object _value;

		/// <summary>
		/// The value is unformatted from the data record, and any children are built with this
		/// instance as their parent.
		/// </summary>
		internal ServerStrategyParam(TORLAFEN.Data.ServerStrategyParam data)
			: this(data.Type, data.Name, data.UnformatValue(null))
		{
			if (data.Children != null)
			{
				Children = new ServerStrategyParamList(data.Children, this);
			}
		}

		internal ServerStrategyParam(ServerStrategyParamType type, string name, object value)
		{
			// An empty name is rejected before any field is set.
			Strings.CheckStringArgNotEmpty(name, "name");

			Name = name;
			Type = type;
			// Assigned through the property, so the type check applies from construction onward.
			Value = value;
		}

		public string Name { get; internal set; }
		public ServerStrategyParamType Type { get; private set; }

		public string FullName
		{
			get
			{
				// Walks up the Parent chain and prepends each name. For example, X under A under
				// ROOT gives "ROOT.A.X".
				var result = new StringBuilder(Name);
				for (var parent = Parent; parent != null; parent = parent.Parent)
				{
					result.Insert(0, parent.Name + ".");
				}
				return result.ToString();
			}
		}

		public ServerStrategyParam Parent { get; internal set; }
		public ServerStrategyParamList Children 
		{
			get; internal set;
		}

		public bool ReadOnly
		{
			get
			{
				return _readOnly.Value;
			}
			internal set
			{
				// Cascades to the child list, which in turn sets each child, so the whole subtree
				// shares the flag.
				_readOnly.Value = value;
				if (Children != null)
				{
					Children.ReadOnly = value;
				}
			}
		}

		public object Value
		{
			get
			{
				return _value;
			}
			set
			{
				_readOnly.Check();

				// Null skips the type check, so null is accepted for every Type.
				if (value != null)
				{
					var valueType = value.GetType();
					CheckValueType(valueType);
				}

				_value = value;
			}
		}
		
		internal TORLAFEN.Data.ServerStrategyParam Serialize()
		{
			var result = new TORLAFEN.Data.ServerStrategyParam
			             {
				             Name = Name,
				             Type = Type,
				             Value = TORLAFEN.Data.ServerStrategyParam.FormatValue(Type, Value)
			             };
			
			Serialize(result, Children);
		
			return result;
		}

		/// <summary>
		/// Recurses depth-first, copying name, type and formatted value for each child. When there
		/// are no children, param.Children is left as it is.
		/// </summary>
		private static void Serialize(TORLAFEN.Data.ServerStrategyParam param, ServerStrategyParamList children)
		{
			if (children == null)
			{
				return;
			}

			if (param.Children == null)
			{
				param.Children = new List<TORLAFEN.Data.ServerStrategyParam>();
			}
			
			foreach (var child in children)
			{
				var serChild = new TORLAFEN.Data.ServerStrategyParam
				               {
					               Name = child.Name,
					               Type = child.Type,
					               Value = TORLAFEN.Data.ServerStrategyParam.FormatValue(child.Type, child.Value)
				               };
				param.Children.Add(serChild);

				Serialize(serChild, child.Children);
			}
		}

		public static ServerStrategyParam Create(ServerStrategyParamType type, string name, object value)
		{
			return new ServerStrategyParam(type, name, value);
		}

		public static ServerStrategyParam Create(string name, int value)
		{
			return Create(ServerStrategyParamType.Integer, name, value);
		}

		public static ServerStrategyParam Create(string name, long value)
		{
			return Create(ServerStrategyParamType.Long, name, value);
		}

		public static ServerStrategyParam Create(string name, double value)
		{
			return Create(ServerStrategyParamType.Double, name, value);
		}

		public static ServerStrategyParam Create(string name, bool value)
		{
			return Create(ServerStrategyParamType.Bool, name, value);
		}

		public static ServerStrategyParam Create(string name, string value)
		{
			return Create(ServerStrategyParamType.String, name, value);
		}

		public static ServerStrategyParam Create(string name, DateTime value)
		{
			return Create(ServerStrategyParamType.DateTime, name, value);
		}

		/// <summary>
		/// Copies only Type, Name and Value. Children and Parent are not copied, and the read-only
		/// flag is copied only when keepReadOnly is true.
		/// </summary>
		public ServerStrategyParam Clone(bool keepReadOnly)
		{
			var result = new ServerStrategyParam(Type, Name, Value);

			if (keepReadOnly)
			{
				result.ReadOnly = ReadOnly;
			}

			return result;
		}

		public override string ToString()
		{
			return FullName + "=" + (Value != null ? Value.ToString() : "NULL");
		}

		/// <summary>
		/// Requires exact equality with the type mapped for this parameter's Type, so no conversion
		/// or subclass is accepted and a mismatch throws ArgumentException.
		/// </summary>
		private void CheckValueType(Type valueType)
		{
			if (TORLAFEN.Data.ServerStrategyParam.GetValueType(Type) != valueType)
			{
				throw new ArgumentException("Invalid value type.");
			}
		}

		/// <summary>
		/// Names are stored and looked up upper-cased with the invariant culture, which makes
		/// lookup case-insensitive.
		/// </summary>
		internal static string NormalizeName(string name)
		{
			return name.ToUpperInvariant();
		}
	}
}
