
/*
 * Exposes the Java class handle held by __ITaListener.staticClass.
 */
namespace DallaNix.Adapter.Ta
{
	public class ITaListener_
	{
		public static java.lang.Class _class { 
			get {
				return DallaNix.Adapter.Ta.__ITaListener.staticClass;
			}
		}
	}
}
