namespace DallaNix.Adapter{
	/// <summary>
	/// Gives access to the Java class for IProviderBase. This is null until __IProviderBase's
	/// InitJNI has stored it.
	/// </summary>
	public class IProviderBase_
	{
		public static global::java.lang.Class _class { 
			get { return global::DallaNix.Adapter.__IProviderBase.staticClass; }
		}
	}//class
}//namespace
