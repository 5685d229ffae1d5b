using System;

using TORLAFEN;

namespace DALLANIX.FuturesPairer
{
	struct PositionKey : IEquatable<PositionKey>
	{
		public readonly int Account;
		public readonly int ContractID;
		public readonly DateTime BusinessDay;

		public PositionKey(int Account, int ContractID, DateTime BusinessDay)
		{
			this.Account = Account;
			this.ContractID = ContractID;
			this.BusinessDay = BusinessDay;
		}

		public AccountAndContract AccountAndContract
		{
            get { return new AccountAndContract(Account, ContractID); }
		}

		public override bool Equals(object obj)
		{
			return obj is PositionKey ? Equals((PositionKey)obj) : false;
		}

		public override int GetHashCode()
		{
			// Plain addition means different account and contract pairs with the same sum hash
			// alike. This hurts only speed; Equals still tells them apart.
			return Account + ContractID + BusinessDay.Ticks.GetHashCode();
		}

		/// <summary>
		/// True only for the same account and contract on a strictly earlier day. Keys of different
		/// accounts or contracts are neither past nor later.
		/// </summary>
		public bool PastFor(PositionKey another)
		{
			return Account == another.Account 
				&& ContractID == another.ContractID
				&& BusinessDay < another.BusinessDay;
		}

		public bool LaterFor(PositionKey another)
		{
			return Account == another.Account
				&& ContractID == another.ContractID
				&& BusinessDay > another.BusinessDay;
		}
		
		public bool Equals(PositionKey another)
		{
			return Account == another.Account
				&& ContractID == another.ContractID
				&& BusinessDay == another.BusinessDay;
		}

		public override string ToString()
		{
			return string.Format("{0} {1} {2:yyyy/MM/dd}", Account, ContractID, BusinessDay);
		}

		/// <summary>
		/// Same account and contract on the same or a later business day.
		/// </summary>
		public bool SameOrLater(PositionKey positionKey)
		{
			return Equals(positionKey) || LaterFor(positionKey);
		}
	}
}
