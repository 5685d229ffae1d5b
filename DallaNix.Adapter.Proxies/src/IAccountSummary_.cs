namespace DallaNix.Adapter{
	/// <summary>
	/// Gives access to the Java class for IAccountSummary. This is null until __IAccountSummary's
	/// InitJNI has stored it.
	/// </summary>
	public class IAccountSummary_
	{
		public static global::java.lang.Class _class { 
			get { return global::DallaNix.Adapter.__IAccountSummary.staticClass; }
		}
	}//class
}//namespace
