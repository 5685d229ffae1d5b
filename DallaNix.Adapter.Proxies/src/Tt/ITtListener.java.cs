/*
 * Exposes the Java class held in __ITtListener.staticClass to callers through a public static
 * property.
 */
#pragma warning disable 1591

namespace DallaNix.Adapter.Tt
{
    public class ITtListener_
    {
        public static global::java.lang.Class _class
        {
            get
            {
                return global::DallaNix.Adapter.Tt.__ITtListener.staticClass;
            }
        }
    }
}
#pragma warning restore 1591
