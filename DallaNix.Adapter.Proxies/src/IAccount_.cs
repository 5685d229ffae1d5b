/*
 * Returns the Java class object stored in __IAccount.staticClass for callers that need IAccount's
 * Java type.
 */
namespace DallaNix.Adapter
{
    using net.sf.jni4net.attributes;
    
    
    public class IAccount_ {
        
        public static global::java.lang.Class _class {
            get {
                return global::DallaNix.Adapter.__IAccount.staticClass;
            }
        }
    }
}
