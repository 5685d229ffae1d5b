/*
 * Stores a commission amount keyed by its CommissionType, which is passed to the base as the ID.
 * The Type property, declared new to hide the base member, just returns that ID.
 */
using System;
using TORLAFEN.API.Bases;
using TORLAFEN.Data;

namespace TORLAFEN.API
{
	public class Commission : IDObject<CommissionType>
	{
		#region Data Members

		private readonly double _commissions;

		#endregion

		#region Constructors

		internal Commission( Double commissions, CommissionType type )
			: base( type )
		{
			_commissions = commissions;
		}

		#endregion

		#region Public Properties (2) 

		public Double Commissions
		{
			get
			{
				return _commissions;
			}
		}


		public new CommissionType Type
		{
		  get
		  {
			  return ID;
		  }
		}

		#endregion
	}
}
