namespace TORLAFEN.Protocol
{
	using System.Collections.Generic;
	using TORLAFEN.Data;
	using System.ComponentModel;
	using ProtoSharp.Core;

	/// <summary>
	/// A response message to the LoadAll convenience request.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class UserDataResponse
	{
		#region C_TOR
		/// <summary>
		/// Tags 10-21 carry the single changed item of a delta packet, while tags 100-116 carry the
		/// full lists; keep existing tag numbers unchanged, or older peers will read fields into
		/// the wrong slot.
		/// </summary>
		public UserDataResponse()
		{
			// Every list is created up front so a receiver can enumerate any of them without a
			// null check, even when the sender left it empty.
			Users = new List<User>();
			Accounts = new List<Account>();
			Commissions = new List<CommissionRecord>();
			Properties = new List<UserProperty>();
			Relations = new List<UserRelation>();
			Channels = new List<UserChannel>();
			ContractGroups = new List<UserContractGroup>();
			Exchanges = new List<UserExchange>();
			PitGroups = new List<UserPitGroup>();
			Software = new List<UserSoftware>();
			Clearers = new List<AccountClearer>();
			ExternalAccountCredentials = new List<ExternalAccountCredentials>();
			UserFees = new List<UserFeeRecord>();
			UserSoftwareFees = new List<SoftwareFeeRecord>();
			SoftwareFees = new List<SoftwareFeeRecord>();
			// DataFeedEntitlements is not created here, so after construction it stays null until
			// something assigns it.
			ContinuousContractRules = new List<ContinuousContractRule>();
		}
		#endregion
		#region Public Fields
		/// <summary>
		/// List of user data records.
		/// </summary>
		[Tag(100)]
		public List<User> Users;
		/// <summary>
		/// List of account data records.
		/// </summary>
		[Tag(101)]
		public List<Account> Accounts;
		/// <summary>
		/// List of commission records
		/// </summary>
		[Tag(102)]
		public List<CommissionRecord> Commissions;
		/// <summary>
		/// List of user property records.
		/// </summary>
		[Tag(103)]
		public List<UserProperty> Properties;
		/// <summary>
		/// List of user relations
		/// </summary>
		[Tag(104)]
		public List<UserRelation> Relations;
		/// <summary>
		/// List of user channels
		/// </summary>
		[Tag(105)]
		public List<UserChannel> Channels;
		/// <summary>
		/// List of user contract groups
		/// </summary>
		[Tag(106)]
		public List<UserContractGroup> ContractGroups;
		/// <summary>
		/// List of user pits
		/// </summary>
		[Tag(107)]
		public List<UserPitGroup> PitGroups;		
		/// <summary>
		/// List of user software
		/// </summary>
		[Tag(108)]
		public List<UserSoftware> Software;
		/// <summary>
		/// List of account clearers
		/// </summary>
		[Tag(109)]
		public List<AccountClearer> Clearers;
		/// <summary>
		/// List of external account credentials
		/// </summary>
		[Tag(110)]
		public List<ExternalAccountCredentials> ExternalAccountCredentials;
		/// <summary>
		/// List of user fees
		/// </summary>
		[Tag(111)]
		public List<UserFeeRecord> UserFees;		
		/// <summary>
		/// List of user software fees
		/// </summary>
		[Tag(112)]
		public List<SoftwareFeeRecord> UserSoftwareFees;		
		/// <summary>
		/// List of software fees
		/// </summary>
		[Tag(113)]
		public List<SoftwareFeeRecord> SoftwareFees;		
		/// <summary>
		/// List of continuous contract rules
		/// </summary>
		[Tag(114)]
		public List<ContinuousContractRule> ContinuousContractRules;		
		/// <summary>
		/// Changed continuous contract rule
		/// </summary>
		[Tag(115)]
		public UpdateContinuousContractRuleRequest ChangedContinuousContractRule;		
		/// <summary>
		/// List of user exchanges
		/// </summary>
		[Tag(116)]
		public List<UserExchange> Exchanges;
		/// <summary>
		/// The type of change(applies only for delta packets.
		/// </summary>
		[Tag(10)]
		public ChangeType ChangeType;
		/// <summary>
		/// The user that was changed or <VALUE>null</VALUE>.
		/// </summary>
		[Tag(11)]
		public User ChangedUser;
		/// <summary>
		/// The account that was changed or <VALUE>null</VALUE>.
		/// </summary>
		[Tag(12)]
		public Account ChangedAccount;

		/// <summary>
		/// The user software that was changed or <VALUE>null</VALUE>.
		/// </summary>
		[Tag(13)]
		public UserSoftware ChangedSoftware;

		/// <summary>
		/// Type of changes in user config requests.
		/// </summary>
		[Tag(14)]
		public UserConfigDetailType UserConfigDetailType;
		
		/// <summary>
		/// The subscription that was changed or <VALUE>null</VALUE>.
		/// </summary>
		[Tag(20)]
		public SubscriptionRec Subscription;

		/// <summary>
		/// List of datafeed entitlement
		/// </summary>
		[Tag(21)]
		public List<DataFeedEntitlement> DataFeedEntitlements;		
		
		#endregion
	}
}
