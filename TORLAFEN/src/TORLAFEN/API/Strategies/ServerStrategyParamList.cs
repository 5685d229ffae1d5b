/*
 * A keyed collection of strategy parameters, indexed by normalized name, that can serve as a
 * parameter's child list or as a strategy's top-level list. Every add, remove and clear first
 * passes the read-only guard, and setting ReadOnly pushes the flag to each parameter. ValueParam
 * resolves dotted paths by descending through each parameter's Children. Serialize packs the list
 * together with its owning strategy's identity.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using TORLAFEN.API.Bases;
using TORLAFEN.Data;

namespace TORLAFEN.API.Strategies
{
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class ServerStrategyParamList : ServerStrategyChild, IEnumerable<ServerStrategyParam>
	{
		/// <summary>
		/// Keyed by upper-cased name, so adding a second parameter with the same name in any case
		/// replaces the first.
		/// </summary>
		private readonly Dictionary<string, ServerStrategyParam> _list = new Dictionary<string, ServerStrategyParam>();
		private readonly ReadOnlyState _readOnly = new ReadOnlyState();

		internal ServerStrategyParamList(TORLAFEN.Data.ServerStrategyParams data, ServerStrategyParam parent)
			: this(data.List, parent)
		{
			ID = data.ID;
		}

		internal ServerStrategyParamList(IEnumerable<TORLAFEN.Data.ServerStrategyParam> data, ServerStrategyParam parent)
		{
			foreach (var p in data.NotNull())
			{
				SetParam(new ServerStrategyParam(p), parent);
			}
		}

		/// <summary>
		/// Parameters passed here become top-level entries with a null Parent.
		/// </summary>
		public ServerStrategyParamList(params ServerStrategyParam[] paramList)
		{
			foreach (var param in paramList)
			{
				SetParam(param, null);
			}
		}

		public bool ReadOnly
		{
			get
			{
				return _readOnly.Value;
			}
			internal set
			{
				_readOnly.Value = value;

				foreach (var param in _list.Values)
				{
					param.ReadOnly = value;
				}
			}
		}

		/// <summary>
		/// A missing name returns null rather than throwing.
		/// </summary>
		public ServerStrategyParam this[string paramName]
		{
			get
			{
				ServerStrategyParam result;
				return _list.TryGetValue(ServerStrategyParam.NormalizeName(paramName), out result) ? result : null;
			}
		}

		public int Count
		{
			get
			{
				return _list.Count;
			}
		}

		/// <summary>
		/// Reads the owning strategy's ID and Type through Parent, so a Parent must be set before
		/// calling this.
		/// </summary>
		internal TORLAFEN.Data.ServerStrategyParams Serialize()
		{
			var list = new TORLAFEN.Data.ServerStrategyParams
			           {
				           ID = ID,
				           StrategyID = Parent.ID,
				           StrategyType = Parent.Type,
				           List = new List<TORLAFEN.Data.ServerStrategyParam>()
			           };

			foreach (var param in _list.Values)
			{
				list.List.Add(param.Serialize());
			}

			return list;
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		public IEnumerator<ServerStrategyParam> GetEnumerator()
		{
			return _list.Values.GetEnumerator();
		}

		public void SetParam(ServerStrategyParam param, ServerStrategyParam parent)
		{
			if (param == null)
			{
				throw new ArgumentNullException("param");
			}

			_readOnly.Check();

			// Overwrites whatever Parent the parameter had before.
			param.Parent = parent;
			_list[ServerStrategyParam.NormalizeName(param.Name)] = param;
		}

		/// <summary>
		/// Example: "A.B" looks up A in this list and then B in A's Children. The result is null if
		/// any segment is missing or an intermediate parameter has no children, and each segment is
		/// matched case-insensitively.
		/// </summary>
		public ServerStrategyParam ValueParam(string fullName)
		{
			if (string.IsNullOrEmpty(fullName))
			{
				throw new ArgumentNullException("fullName");
			}

			var list = this;
			ServerStrategyParam result = null;

			foreach (var paramName in fullName.Split('.'))
			{
				if (list == null)
				{
					return null;
				}

				result = list[paramName];
				if (result == null)
				{
					return null;
				}

				list = result.Children;
			}

			return result;
		}

		public void RemoveParam(string paramName)
		{
			_readOnly.Check();

			// Removing an absent name does nothing.
			_list.Remove(ServerStrategyParam.NormalizeName(paramName));
		}

		public void Clear()
		{
			_readOnly.Check();

			_list.Clear();
		}

		public override string ToString()
		{
			return string.Format("Count = {0}", Count);
		}
	}
}
