/*
 * Gives static access to a java.lang.Class value that is held on another type.
 */
namespace DallaNix.Adapter.Cqg {
    
    
    public class ICqgListener_ {

        public static global::java.lang.Class _class {
            get {
                // Reads the shared static field on every access, so nothing is cached in this
                // class.
                return global::DallaNix.Adapter.Cqg.__ICqgListener.staticClass;
            }
        }
        
        public ICqgListener_() {
        }
    }
}
