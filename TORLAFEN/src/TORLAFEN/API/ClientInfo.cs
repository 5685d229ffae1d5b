namespace TORLAFEN.API {
	/// <summary>
	/// This class keeps information used to identify application usage
	/// </summary>
	public class ClientInfo {
		private int _brandID;

		public ClientInfo() {
			// BrandId starts at -1 until it is set.
			BrandId = -1;
		}

		/// <summary>
		/// Brand ID
		/// </summary>
		public int BrandId {
			get { return _brandID; }
			set { _brandID = value; }
		}

		/// <summary>
		/// A shallow copy is enough because the only field is an int.
		/// </summary>
		internal ClientInfo Clone() {
			var info = (ClientInfo)MemberwiseClone();
			return info;
		}
	}
}
