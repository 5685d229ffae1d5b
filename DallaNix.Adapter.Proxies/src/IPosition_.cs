/*
 * Exposes the Java class object for positions, read from __IPosition.staticClass on each access.
 */
namespace DallaNix.Adapter
{
    using net.sf.jni4net.attributes;
    
    
    public class IPosition_
    {
        
        public static global::java.lang.Class _class
        {
            get
            {
                return global::DallaNix.Adapter.__IPosition.staticClass;
            }
        }
    }
}
