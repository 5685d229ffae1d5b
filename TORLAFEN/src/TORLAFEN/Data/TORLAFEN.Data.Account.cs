/*
 * Holds Tag-numbered account records. AccountClearer holds user account, exchange and clearing
 * house IDs. Account is a NamedEntityEx whose Key is Spec, so accounts are cached by ID and by
 * spec. GetOmnibus picks the omnibus for a secured mode, and IsSecuredAllowed matches its secured
 * case.
 */
using System;
using System.ComponentModel;
using ProtoSharp.Core;
using TORLAFEN.Data;

namespace TORLAFEN.Data
{
	public class AccountClearer
	{
		[Tag(10)]
		public int UserAccountID;
					
		[Tag(11)]
		public int ExchangeID;
					
		[Tag(12)]
		public int ClearingHouseID;

					
	}
}
namespace TORLAFEN.Data
{
	public class Account : NamedEntityEx
	{
		/// <summary>
		/// Omnibus value that is returned when no omnibus is allowed
		/// </summary>
		public const string ProhibitedOmnibus = "PROHIBITED";

		[Tag(2)]
		public int UserID;
					
		[Tag(3)]
		public string Spec;
					
		[Tag(4)]
		public AccountType Type;
					
		[Tag(5)]
		public double InitialAmount;
					
		[Tag(6)]
		public int ClearingID;
					
		[Tag(7)]
		public bool Active;
					
		[Tag(8)]
		public string Omnibus;
					
		[Tag(9)]
		public string FirmID;
					
		[Tag(10)]
		public bool IsMargined;
					
		[Tag(11)]
		public string ubix_party;
					
		[Tag(13)]
		public bool ReadOnly;
					
		[Tag(14)]
		public int RiskProviderID;
					
		[Tag(15)]
		public string SecuredOmnibus;
					
		[Tag(16)]
		public string HoldingAccount;
					
		[Tag(17)]
		public PostAllocationPermission PostAllocationPermission;
					
		[Tag(18)]
		public int BaseCurrencyID;

		[Tag(19)]
		public int ClearingHouseUBIXMapID;

		[Tag(20)]
		public MarginAccountType MarginAccountType;
	  		
	  [Tag(21)]
	  public bool MarginCallExempt;	  		
	  		
	  [Tag(22)]
	  public int InitialCurrencyID;


		#region Methods

		#region Getters
		/// <summary>
		/// Empty strings are first normalised to null in the fields themselves, so later reads see
		/// null too. Giveup accounts return Omnibus in any mode. Otherwise Secured yields
		/// SecuredOmnibus, or ProhibitedOmnibus if that is null; Segregated yields Omnibus, which
		/// may be null; and any other mode yields ProhibitedOmnibus. Example: a non-Giveup account
		/// with SecuredOmnibus "" returns PROHIBITED in Secured mode.
		/// </summary>
		public string GetOmnibus(SecuredMode securedMode)
		{
			if (string.IsNullOrEmpty(Omnibus))
				Omnibus = null;

			if (string.IsNullOrEmpty(SecuredOmnibus))
				SecuredOmnibus = null;

			if (Type == AccountType.Giveup)
				return Omnibus;

			switch (securedMode)
			{
				case SecuredMode.Secured:

					return SecuredOmnibus == null ? ProhibitedOmnibus : SecuredOmnibus;

				case SecuredMode.Segregated:

					return Omnibus;

				default:

					return ProhibitedOmnibus;
			}
		}

		#endregion

		#region Convenience properties
	  public bool IsSecuredAllowed
		{
			get 
			{
				return Type == AccountType.Giveup || !string.IsNullOrEmpty(SecuredOmnibus);
			}
		}

		public override string Key
		{
			get
			{
				return Spec;
			}
		}

		public string ParentAccount
		{
			get
			{
				// Returns null unless the account is margined and ubix_party is non-blank and
				// differs from Spec. The comparison with Spec uses the untrimmed value.
				if (!IsMargined || string.IsNullOrEmpty(ubix_party) || (ubix_party == Spec) || ubix_party.Trim().Length == 0)
					return null;

				return ubix_party;
			}
		}
		#endregion
		
		#endregion
		}
	}
