namespace DALLANIX.FuturesPairer
{
	/// Type representing the secondary data grouping, for which the global cost basis is calculated.
	/// Currently grouping is by account and contract.
	struct AccountAndContract
	{
		public readonly int Account;
		public readonly int ContractID;

		public AccountAndContract(int Account, int ContractID)
		{
			this.Account = Account;
			this.ContractID = ContractID;
		}

		/// <summary>
		/// Hashes the formatted text, so values equal by Equals hash the same. Allocates a string
		/// on every call.
		/// </summary>
		public override int GetHashCode()
		{
			return ToString().GetHashCode();
		}

		public override string ToString()
		{
			return string.Format("{0}//{1}", Account, ContractID);
		}

		public override bool Equals(object obj)
		{
			return obj is AccountAndContract ? ((AccountAndContract)obj).Account == Account && ((AccountAndContract)obj).ContractID == ContractID : false;
		}
	}
}
