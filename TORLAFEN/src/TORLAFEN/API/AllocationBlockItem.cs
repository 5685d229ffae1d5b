/*
 * Links one account to a lot count inside an allocation block. Writes to Lots pass through the
 * block's read-only check.
 */
using TORLAFEN.API.Bases;
using TORLAFEN.Data;

namespace TORLAFEN.API{
	public class AllocationBlockItem : NamedObject{
		readonly AllocationBlock _allocBlock;
		readonly Account _account;
		int _lots;

		internal AllocationBlockItem(AllocationBlock allocBlock, Account account, int lots)
			: base(account.ID, account.Name){
			_account = account;
			_lots = lots;
			_allocBlock = allocBlock;
		}

		internal AllocationBlockItem(AllocationBlock allocBlock, Account account, AllocationPair data)
			: base(data.ChildOrderID != 0 ? data.ChildOrderID : account.ID, account.Name){
			_account = account;
			_lots = data.Weight;
			_allocBlock = allocBlock;
		}

		public int Lots{
			get { return _lots; }
			set{
				_allocBlock.CheckReadOnly();
				_lots = value;
			}
		}

		public Account Account{
			get { return _account; }
		}

		public bool Valid{
			get { return _lots > 0; }
		}

		public int Index{
			get { return _allocBlock.Items.IndexOf(this); }
		}

		/// <summary>
		/// Writes the account ID, not the item ID, so a child order ID is not carried over.
		/// </summary>
		internal AllocationPair Serialize(){
			return new AllocationPair{AccountID = Account.ID, Weight = Lots};
		}
	}
}
