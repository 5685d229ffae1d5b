/*
 * Bridges the ITaListener interface between the CLR and a JVM through jni4net, in both directions.
 * When CLR code holds a Java-side listener, an __ITaListener instance stands for it. Each public
 * method converts its arguments and calls the Java method through a MethodId cached by InitJNI.
 * When Java calls a native method on a listener, the table built by __Init routes the call to one
 * of the private static callbacks, which turns the Java handle back into the CLR ITaListener and
 * forwards the converted arguments. InitJNI must run before any public method is used, and
 * ContructionHelper is how the runtime makes new proxy instances.
 */
namespace DallaNix.Adapter.Ta
{
    /// <summary>
    /// The two attributes pair ITaListener with ITaListener_, so the jni4net runtime can find this
    /// class both when it wraps a Java object for CLR callers and when it exposes a CLR object to
    /// Java.
    /// </summary>
    [global::net.sf.jni4net.attributes.JavaProxyAttribute(typeof(global::DallaNix.Adapter.Ta.ITaListener), typeof(global::DallaNix.Adapter.Ta.ITaListener_))]
    [global::net.sf.jni4net.attributes.ClrWrapperAttribute(typeof(global::DallaNix.Adapter.Ta.ITaListener), typeof(global::DallaNix.Adapter.Ta.ITaListener_))]
    internal sealed class __ITaListener : global::java.lang.Object, global::DallaNix.Adapter.Ta.ITaListener, global::DallaNix.Adapter.IListenerBase
    {

        /// <summary>
        /// Java class passed to InitJNI. Every method lookup runs against it, and it stays null
        /// until InitJNI has run.
        /// </summary>
        internal static global::java.lang.Class staticClass;
        /// <summary>
        /// Cached Java method identifiers, one per interface method, filled by InitJNI and read by
        /// the public methods. The trailing number follows the order used in InitJNI and __Init,
        /// and it keeps the two add_listener overloads apart: 0 takes IProviderBase, 15 takes
        /// ITaProvider.
        /// </summary>
        internal static global::net.sf.jni4net.jni.MethodId j4n_add_listener0;
        internal static global::net.sf.jni4net.jni.MethodId j4n_add_instrument1;
        internal static global::net.sf.jni4net.jni.MethodId j4n_instrument_not_found2;
        internal static global::net.sf.jni4net.jni.MethodId j4n_on_depth_incr3;
        internal static global::net.sf.jni4net.jni.MethodId j4n_on_snapshot4;
        internal static global::net.sf.jni4net.jni.MethodId j4n_on_trade5;
        internal static global::net.sf.jni4net.jni.MethodId j4n_on_aux6;
        internal static global::net.sf.jni4net.jni.MethodId j4n_on_warn7;
        internal static global::net.sf.jni4net.jni.MethodId j4n_on_status8;
        internal static global::net.sf.jni4net.jni.MethodId j4n_on_order_rejected9;
        internal static global::net.sf.jni4net.jni.MethodId j4n_on_order_submitted10;
        internal static global::net.sf.jni4net.jni.MethodId j4n_on_order_updated11;
        internal static global::net.sf.jni4net.jni.MethodId j4n_on_order_filled12;
        internal static global::net.sf.jni4net.jni.MethodId j4n_on_execution13;
        internal static global::net.sf.jni4net.jni.MethodId j4n_on_order_deleted14;
        /// <summary>
        /// Second add_listener identifier. It shares its Java name with j4n_add_listener0 and
        /// differs only in its descriptor, which takes dallanix/adapter/ta/ITaProvider.
        /// </summary>
        internal static global::net.sf.jni4net.jni.MethodId j4n_add_listener15;
        
        /// <summary>
        /// Private, so instances come from ContructionHelper. The base constructor keeps the JNI
        /// environment, which the public methods later read back through Env.
        /// </summary>
        private __ITaListener(global::net.sf.jni4net.jni.JNIEnv @__env) : 
                base(@__env)
        {
        }

        /// <summary>
        /// Receives the Java class and resolves every method this proxy calls. Each GetMethodID
        /// pairs a Java method name with a JNI descriptor, and the pair must match the Java
        /// interface exactly. Name, parameter order and parameter types here must therefore agree
        /// with the Java side, with the descriptors in __Init and with the C# signatures below.
        /// </summary>
        private static void InitJNI(global::net.sf.jni4net.jni.JNIEnv @__env, global::java.lang.Class @__class)
        {
            // Stored first because every GetMethodID call below reads staticClass.
            staticClass = @__class;
            j4n_add_listener0 = @__env.GetMethodID(staticClass, "add_listener", "(Ldallanix/adapter/IProviderBase;)V");
            // Three Strings followed by DD, two doubles, matching symbol, exchange, type, pips and
            // multiplier in that order.
            j4n_add_instrument1 = @__env.GetMethodID(staticClass, "add_instrument", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;DD)V");
            j4n_instrument_not_found2 = @__env.GetMethodID(staticClass, "instrument_not_found", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V");
            // (Ljava/lang/String;Z[I[I)V is a String, a boolean and two int arrays, matching
            // on_depth_incr(alias, is_bid, prices, sizes).
            j4n_on_depth_incr3 = @__env.GetMethodID(staticClass, "on_depth_incr", "(Ljava/lang/String;Z[I[I)V");
            // DIDI after the String is double, int, double, int, in the order bid, bid_size, ask,
            // ask_size.
            j4n_on_snapshot4 = @__env.GetMethodID(staticClass, "on_snapshot", "(Ljava/lang/String;DIDI)V");
            j4n_on_trade5 = @__env.GetMethodID(staticClass, "on_trade", "(Ljava/lang/String;DIII)V");
            j4n_on_aux6 = @__env.GetMethodID(staticClass, "on_aux", "(Ljava/lang/String;)V");
            j4n_on_warn7 = @__env.GetMethodID(staticClass, "on_warn", "(Ljava/lang/String;Z)V");
            // avg_price travels as the second Ljava/lang/String; while pnl is a D. Changing either
            // type means changing this descriptor, the matching one in __Init and both C#
            // signatures together.
            j4n_on_status8 = @__env.GetMethodID(staticClass, "on_status", "(Ljava/lang/String;DILjava/lang/String;III)V");
            j4n_on_order_rejected9 = @__env.GetMethodID(staticClass, "on_order_rejected", "(Ljava/lang/String;Ljava/lang/String;ZDI)V");
            // The two trailing Strings are sOrderType and sOrderTraits; the ZIID before them is
            // isbuy, eOrderAction, wrkQty and price.
            j4n_on_order_submitted10 = @__env.GetMethodID(staticClass, "on_order_submitted", "(Ljava/lang/String;Ljava/lang/String;ZIIDLjava/lang/String;Ljava/lang/String;)V");
            j4n_on_order_updated11 = @__env.GetMethodID(staticClass, "on_order_updated", "(Ljava/lang/String;Ljava/lang/String;IIIIDLjava/lang/String;Ljava/lang/String;)V");
            j4n_on_order_filled12 = @__env.GetMethodID(staticClass, "on_order_filled", "(Ljava/lang/String;Ljava/lang/String;III)V");
            j4n_on_execution13 = @__env.GetMethodID(staticClass, "on_execution", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;IDZ)V");
            j4n_on_order_deleted14 = @__env.GetMethodID(staticClass, "on_order_deleted", "(Ljava/lang/String;Ljava/lang/String;III)V");
            // Same Java name as the first lookup. JNI tells overloads apart by descriptor, so this
            // one binds to the ITaProvider variant.
            j4n_add_listener15 = @__env.GetMethodID(staticClass, "add_listener", "(Ldallanix/adapter/ta/ITaProvider;)V");
        }
        
        /// <summary>
        /// Forwards to the Java object's add_listener(IProviderBase). ParFullC2J turns the CLR
        /// provider reference into a Java reference the call can carry. The local frame around the
        /// call releases the local references made for the arguments when the using block ends.
        /// </summary>
        public void add_listener(global::DallaNix.Adapter.IProviderBase provider)
        {
            // Env is the JNI environment held by the java.lang.Object base. Every public method
            // reads it first and uses it for both the conversions and the call.
            global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
            // Every frame capacity in this class equals ten plus two per parameter. Here that is
            // 12 for one argument; on_order_updated uses 28 for its nine.
            using (new global::net.sf.jni4net.jni.LocalFrame(@__env, 12)) {
                // CallVoidMethod passes the arguments by position against the descriptor looked up
                // in InitJNI, so their order here must follow that descriptor.
                @__env.CallVoidMethod(this, global::DallaNix.Adapter.Ta.__ITaListener.j4n_add_listener0, global::net.sf.jni4net.utils.Convertor.ParFullC2J<global::DallaNix.Adapter.IProviderBase>(@__env, provider));
            }
        }
        /// <summary>
        /// Three strings go through ParStrongC2JString and the two doubles are wrapped by
        /// ParPrimC2J. JNI matches arguments by position, not by name, so the order must follow
        /// (Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;DD)V.
        /// </summary>
        public void add_instrument(string symbol, string exchange, string type, double pips, double multiplier)
        {
            global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
            using (new global::net.sf.jni4net.jni.LocalFrame(@__env, 20)) {
                @__env.CallVoidMethod(this, global::DallaNix.Adapter.Ta.__ITaListener.j4n_add_instrument1, global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, symbol), global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, exchange), global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, type), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(pips), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(multiplier));
            }
        }
        /// <summary>
        /// All four arguments are strings, so the call carries four converted Java String
        /// references inside a frame of 18.
        /// </summary>
        public void instrument_not_found(string symbol, string exchange, string type, string msg)
        {
            global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
            using (new global::net.sf.jni4net.jni.LocalFrame(@__env, 18)) {
                @__env.CallVoidMethod(this, global::DallaNix.Adapter.Ta.__ITaListener.j4n_instrument_not_found2, global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, symbol), global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, exchange), global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, type), global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, msg));
            }
        }
        /// <summary>
        /// prices and sizes become Java int arrays through ParArrayPrimC2J. is_bid is a plain
        /// boolean wrapped by ParPrimC2J, matching the Z in the descriptor.
        /// </summary>
        public void on_depth_incr(string @alias, bool is_bid, int[] prices, int[] sizes)
        {
            global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
            using (new global::net.sf.jni4net.jni.LocalFrame(@__env, 18)) {
                @__env.CallVoidMethod(this, global::DallaNix.Adapter.Ta.__ITaListener.j4n_on_depth_incr3, global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, @alias), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(is_bid), global::net.sf.jni4net.utils.Convertor.ParArrayPrimC2J(@__env, prices), global::net.sf.jni4net.utils.Convertor.ParArrayPrimC2J(@__env, sizes));
            }
        }
        /// <summary>
        /// Only alias needs a reference conversion. The two doubles and two ints are wrapped as
        /// primitives in the order D, I, D, I.
        /// </summary>
        public void on_snapshot(string @alias, double bid, int bid_size, double ask, int ask_size)
        {
            global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
            using (new global::net.sf.jni4net.jni.LocalFrame(@__env, 20)) {
                @__env.CallVoidMethod(this, global::DallaNix.Adapter.Ta.__ITaListener.j4n_on_snapshot4, global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, @alias), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(bid), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(bid_size), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(ask), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(ask_size));
            }
        }
        /// <summary>
        /// aggr and volume travel as plain ints after size, matching DIII. Only alias is converted
        /// to a Java String.
        /// </summary>
        public void on_trade(string @alias, double price, int size, int aggr, int volume)
        {
            global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
            using (new global::net.sf.jni4net.jni.LocalFrame(@__env, 20)) {
                @__env.CallVoidMethod(this, global::DallaNix.Adapter.Ta.__ITaListener.j4n_on_trade5, global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, @alias), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(price), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(size), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(aggr), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(volume));
            }
        }
        /// <summary>
        /// Single-string event, so it uses the smallest frame in the class, 12.
        /// </summary>
        public void on_aux(string aux)
        {
            global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
            using (new global::net.sf.jni4net.jni.LocalFrame(@__env, 12)) {
                @__env.CallVoidMethod(this, global::DallaNix.Adapter.Ta.__ITaListener.j4n_on_aux6, global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, aux));
            }
        }
        /// <summary>
        /// show_popup is wrapped as a Java boolean after the message string, matching
        /// (Ljava/lang/String;Z)V.
        /// </summary>
        public void on_warn(string msg, bool show_popup)
        {
            global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
            using (new global::net.sf.jni4net.jni.LocalFrame(@__env, 14)) {
                @__env.CallVoidMethod(this, global::DallaNix.Adapter.Ta.__ITaListener.j4n_on_warn7, global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, msg), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(show_popup));
            }
        }
        /// <summary>
        /// avg_price is passed as a string rather than a number, so it goes through
        /// ParStrongC2JString like alias. The remaining integers and the double pnl are wrapped as
        /// primitives.
        /// </summary>
        public void on_status(string @alias, double pnl, int position, string avg_price, int working_long, int working_short, int volume)
        {
            global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
            using (new global::net.sf.jni4net.jni.LocalFrame(@__env, 24)) {
                @__env.CallVoidMethod(this, global::DallaNix.Adapter.Ta.__ITaListener.j4n_on_status8, global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, @alias), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(pnl), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(position), global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, avg_price), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(working_long), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(working_short), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(volume));
            }
        }
        /// <summary>
        /// Two strings, alias and oid, come first, then isbuy, price and q as boolean, double and
        /// int.
        /// </summary>
        public void on_order_rejected(string @alias, string oid, bool isbuy, double price, int q)
        {
            global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
            using (new global::net.sf.jni4net.jni.LocalFrame(@__env, 20)) {
                @__env.CallVoidMethod(this, global::DallaNix.Adapter.Ta.__ITaListener.j4n_on_order_rejected9, global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, @alias), global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, oid), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(isbuy), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(price), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(q));
            }
        }
        /// <summary>
        /// Eight arguments in descriptor order: two strings, a boolean, two ints, a double and two
        /// strings. eOrderAction and wrkQty are both int, so swapping them would still fit ZII but
        /// would deliver the values to the wrong Java parameters.
        /// </summary>
        public void on_order_submitted(string @alias, string oid, bool isbuy, int eOrderAction, int wrkQty, double price, string sOrderType, string sOrderTraits)
        {
            global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
            using (new global::net.sf.jni4net.jni.LocalFrame(@__env, 26)) {
                @__env.CallVoidMethod(this, global::DallaNix.Adapter.Ta.__ITaListener.j4n_on_order_submitted10, global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, @alias), global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, oid), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(isbuy), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(eOrderAction), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(wrkQty), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(price), global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, sOrderType), global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, sOrderTraits));
            }
        }
        /// <summary>
        /// Four ints in a row (enumOrderNotifyState, eOrderAction, filledQty, remainingQty) share
        /// the type I. The descriptor cannot catch a reordering among them, so their order has to
        /// be kept by hand.
        /// </summary>
        public void on_order_updated(string @alias, string oid, int enumOrderNotifyState, int eOrderAction, int filledQty, int remainingQty, double updPrice, string sOrderType, string sOrderTraits)
        {
            global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
            using (new global::net.sf.jni4net.jni.LocalFrame(@__env, 28)) {
                @__env.CallVoidMethod(this, global::DallaNix.Adapter.Ta.__ITaListener.j4n_on_order_updated11, global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, @alias), global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, oid), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(enumOrderNotifyState), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(eOrderAction), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(filledQty), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(remainingQty), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(updPrice), global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, sOrderType), global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, sOrderTraits));
            }
        }
        /// <summary>
        /// After the two strings come three ints, enumOrderNotifyState, fillQty and remainedQty,
        /// matching III.
        /// </summary>
        public void on_order_filled(string @alias, string oid, int enumOrderNotifyState, int fillQty, int remainedQty)
        {
            global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
            using (new global::net.sf.jni4net.jni.LocalFrame(@__env, 20)) {
                @__env.CallVoidMethod(this, global::DallaNix.Adapter.Ta.__ITaListener.j4n_on_order_filled12, global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, @alias), global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, oid), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(enumOrderNotifyState), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(fillQty), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(remainedQty));
            }
        }
        /// <summary>
        /// fillTime is passed as a string, not a numeric time. It is converted with
        /// ParStrongC2JString between oid and fillQty.
        /// </summary>
        public void on_execution(string @alias, string oid, string fillTime, int fillQty, double fillPrice, bool is_buy)
        {
            global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
            using (new global::net.sf.jni4net.jni.LocalFrame(@__env, 22)) {
                @__env.CallVoidMethod(this, global::DallaNix.Adapter.Ta.__ITaListener.j4n_on_execution13, global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, @alias), global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, oid), global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, fillTime), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(fillQty), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(fillPrice), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(is_buy));
            }
        }
        /// <summary>
        /// Same shape as on_order_filled: two strings and three ints. Here the ints are
        /// enumOrderNotifyState, eOrderAction and delQty.
        /// </summary>
        public void on_order_deleted(string @alias, string oid, int enumOrderNotifyState, int eOrderAction, int delQty)
        {
            global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
            using (new global::net.sf.jni4net.jni.LocalFrame(@__env, 20)) {
                @__env.CallVoidMethod(this, global::DallaNix.Adapter.Ta.__ITaListener.j4n_on_order_deleted14, global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, @alias), global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, oid), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(enumOrderNotifyState), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(eOrderAction), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(delQty));
            }
        }
        /// <summary>
        /// Uses j4n_add_listener15, so the Java call resolves to the ITaProvider overload rather
        /// than the IProviderBase one.
        /// </summary>
        public void add_listener(global::DallaNix.Adapter.Ta.ITaProvider provider)
        {
            global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
            using (new global::net.sf.jni4net.jni.LocalFrame(@__env, 12)) {
                @__env.CallVoidMethod(this, global::DallaNix.Adapter.Ta.__ITaListener.j4n_add_listener15, global::net.sf.jni4net.utils.Convertor.ParFullC2J<global::DallaNix.Adapter.Ta.ITaProvider>(@__env, provider));
            }
        }
        /// <summary>
        /// Builds the native method table the jni4net runtime registers for the Java class. Each
        /// entry pairs a Java method name with the name of a private static method of this type and
        /// the same descriptor used in InitJNI. JNINativeMethod.Create resolves the static method
        /// on __type by that second name, so renaming add_listener0 or any sibling without updating
        /// its entry breaks registration.
        /// </summary>
        private static global::System.Collections.Generic.List<global::net.sf.jni4net.jni.JNINativeMethod> @__Init(global::net.sf.jni4net.jni.JNIEnv @__env, global::java.lang.Class @__class)
        {
            System.Type @__type = typeof(__ITaListener);
            System.Collections.Generic.List<global::net.sf.jni4net.jni.JNINativeMethod> @__methods = new System.Collections.Generic.List<global::net.sf.jni4net.jni.JNINativeMethod>();
            // The two add_listener entries share a Java name. They differ in descriptor and in
            // their targets, add_listener0 and add_listener15.
            @__methods.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "add_listener", "add_listener0", "(Ldallanix/adapter/IProviderBase;)V"));
            @__methods.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "add_instrument", "add_instrument1", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;DD)V"));
            @__methods.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "instrument_not_found", "instrument_not_found2", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V"));
            @__methods.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "on_depth_incr", "on_depth_incr3", "(Ljava/lang/String;Z[I[I)V"));
            @__methods.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "on_snapshot", "on_snapshot4", "(Ljava/lang/String;DIDI)V"));
            @__methods.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "on_trade", "on_trade5", "(Ljava/lang/String;DIII)V"));
            @__methods.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "on_aux", "on_aux6", "(Ljava/lang/String;)V"));
            @__methods.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "on_warn", "on_warn7", "(Ljava/lang/String;Z)V"));
            @__methods.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "on_status", "on_status8", "(Ljava/lang/String;DILjava/lang/String;III)V"));
            @__methods.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "on_order_rejected", "on_order_rejected9", "(Ljava/lang/String;Ljava/lang/String;ZDI)V"));
            @__methods.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "on_order_submitted", "on_order_submitted10", "(Ljava/lang/String;Ljava/lang/String;ZIIDLjava/lang/String;Ljava/lang/String;)V"));
            @__methods.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "on_order_updated", "on_order_updated11", "(Ljava/lang/String;Ljava/lang/String;IIIIDLjava/lang/String;Ljava/lang/String;)V"));
            @__methods.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "on_order_filled", "on_order_filled12", "(Ljava/lang/String;Ljava/lang/String;III)V"));
            @__methods.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "on_execution", "on_execution13", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;IDZ)V"));
            @__methods.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "on_order_deleted", "on_order_deleted14", "(Ljava/lang/String;Ljava/lang/String;III)V"));
            @__methods.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "add_listener", "add_listener15", "(Ldallanix/adapter/ta/ITaProvider;)V"));
            // The list follows the callback numbering, but JNI registration matches natives by
            // name and descriptor, not by position.
            return @__methods;
        }
        
        /// <summary>
        /// Runs when Java calls the native add_listener(IProviderBase). It wraps the raw
        /// environment pointer, resolves __obj to the CLR ITaListener it stands for, and calls
        /// through IListenerBase. The cast makes the call go to the add_listener declared by
        /// IListenerBase, which takes IProviderBase.
        /// </summary>
        private static void add_listener0(global::System.IntPtr @__envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj, global::net.sf.jni4net.utils.JniLocalHandle @provider)
        {
            // JNIEnv.Wrap turns the raw pointer supplied by the JVM into the environment object
            // that every conversion in this callback uses.
            global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(@__envp);
            try {
                // FullJ2C maps the Java-side object back to the CLR object behind it, typed as
                // ITaListener.
                global::DallaNix.Adapter.Ta.ITaListener @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Ta.ITaListener>(@__env, @__obj);
                ((global::DallaNix.Adapter.IListenerBase)@__real).add_listener(global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.IProviderBase>(@__env, @provider));
            }
            catch (global::System.Exception __ex)
            {
                // A CLR exception is handed to the JVM through ThrowExisting rather than
                // propagating across the native boundary. The Java caller sees it as a pending
                // exception once the callback returns.
                @__env.ThrowExisting(__ex);
            }
        }
        /// <summary>
        /// pips and multiplier arrive as CLR doubles, so only the three string handles need
        /// StrongJ2CString before add_instrument is called.
        /// </summary>
        private static void add_instrument1(global::System.IntPtr @__envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj, global::net.sf.jni4net.utils.JniLocalHandle @symbol, global::net.sf.jni4net.utils.JniLocalHandle @exchange, global::net.sf.jni4net.utils.JniLocalHandle @type, double @pips, double @multiplier)
        {
            global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(@__envp);
            try {
                global::DallaNix.Adapter.Ta.ITaListener @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Ta.ITaListener>(@__env, @__obj);
                	@__real.add_instrument(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, @symbol), global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, @exchange), global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, @type), @pips, @multiplier);
            }
            catch (global::System.Exception __ex)
            {
                @__env.ThrowExisting(__ex);
            }
        }
        /// <summary>
        /// All four arguments arrive as JNI handles and each is turned into a CLR string before
        /// instrument_not_found runs on the real listener.
        /// </summary>
        private static void instrument_not_found2(global::System.IntPtr @__envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj, global::net.sf.jni4net.utils.JniLocalHandle @symbol, global::net.sf.jni4net.utils.JniLocalHandle @exchange, global::net.sf.jni4net.utils.JniLocalHandle @type, global::net.sf.jni4net.utils.JniLocalHandle @msg)
        {
            global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(@__envp);
            try {
                global::DallaNix.Adapter.Ta.ITaListener @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Ta.ITaListener>(@__env, @__obj);
                	@__real.instrument_not_found(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, @symbol), global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, @exchange), global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, @type), global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, @msg));
            }
            catch (global::System.Exception __ex)
            {
                @__env.ThrowExisting(__ex);
            }
        }
        /// <summary>
        /// prices and sizes arrive as handles to Java int arrays, and ArrayPrimJ2Cint turns each
        /// into a CLR int[]. is_bid arrives as a CLR bool and needs no conversion.
        /// </summary>
        private static void on_depth_incr3(global::System.IntPtr @__envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj, global::net.sf.jni4net.utils.JniLocalHandle @alias, bool @is_bid, global::net.sf.jni4net.utils.JniLocalHandle @prices, global::net.sf.jni4net.utils.JniLocalHandle @sizes)
        {
            global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(@__envp);
            try {
                global::DallaNix.Adapter.Ta.ITaListener @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Ta.ITaListener>(@__env, @__obj);
                	@__real.on_depth_incr(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, @alias), @is_bid, global::net.sf.jni4net.utils.Convertor.ArrayPrimJ2Cint(@__env, @prices), global::net.sf.jni4net.utils.Convertor.ArrayPrimJ2Cint(@__env, @sizes));
            }
            catch (global::System.Exception __ex)
            {
                @__env.ThrowExisting(__ex);
            }
        }
        /// <summary>
        /// Only alias arrives as a handle. bid, bid_size, ask and ask_size come as primitives and
        /// pass straight through.
        /// </summary>
        private static void on_snapshot4(global::System.IntPtr @__envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj, global::net.sf.jni4net.utils.JniLocalHandle @alias, double @bid, int @bid_size, double @ask, int @ask_size)
        {
            global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(@__envp);
            try {
                global::DallaNix.Adapter.Ta.ITaListener @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Ta.ITaListener>(@__env, @__obj);
                	@__real.on_snapshot(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, @alias), @bid, @bid_size, @ask, @ask_size);
            }
            catch (global::System.Exception __ex)
            {
                @__env.ThrowExisting(__ex);
            }
        }
        /// <summary>
        /// The four numeric values pass through unchanged; alias is the only argument that needs
        /// StrongJ2CString.
        /// </summary>
        private static void on_trade5(global::System.IntPtr @__envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj, global::net.sf.jni4net.utils.JniLocalHandle @alias, double @price, int @size, int @aggr, int @volume)
        {
            global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(@__envp);
            try {
                global::DallaNix.Adapter.Ta.ITaListener @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Ta.ITaListener>(@__env, @__obj);
                	@__real.on_trade(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, @alias), @price, @size, @aggr, @volume);
            }
            catch (global::System.Exception __ex)
            {
                @__env.ThrowExisting(__ex);
            }
        }
        /// <summary>
        /// The single aux handle is converted to a CLR string and handed to on_aux.
        /// </summary>
        private static void on_aux6(global::System.IntPtr @__envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj, global::net.sf.jni4net.utils.JniLocalHandle @aux)
        {
            global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(@__envp);
            try {
                global::DallaNix.Adapter.Ta.ITaListener @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Ta.ITaListener>(@__env, @__obj);
                	@__real.on_aux(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, @aux));
            }
            catch (global::System.Exception __ex)
            {
                @__env.ThrowExisting(__ex);
            }
        }
        /// <summary>
        /// msg is converted from its handle; show_popup arrives as a CLR bool and is forwarded as
        /// is.
        /// </summary>
        private static void on_warn7(global::System.IntPtr @__envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj, global::net.sf.jni4net.utils.JniLocalHandle @msg, bool @show_popup)
        {
            global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(@__envp);
            try {
                global::DallaNix.Adapter.Ta.ITaListener @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Ta.ITaListener>(@__env, @__obj);
                	@__real.on_warn(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, @msg), @show_popup);
            }
            catch (global::System.Exception __ex)
            {
                @__env.ThrowExisting(__ex);
            }
        }
        /// <summary>
        /// Two handles, alias and avg_price, are converted to strings. pnl, position, working_long,
        /// working_short and volume pass through in their original positions.
        /// </summary>
        private static void on_status8(global::System.IntPtr @__envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj, global::net.sf.jni4net.utils.JniLocalHandle @alias, double @pnl, int @position, global::net.sf.jni4net.utils.JniLocalHandle @avg_price, int @working_long, int @working_short, int @volume)
        {
            global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(@__envp);
            try {
                global::DallaNix.Adapter.Ta.ITaListener @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Ta.ITaListener>(@__env, @__obj);
                	@__real.on_status(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, @alias), @pnl, @position, global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, @avg_price), @working_long, @working_short, @volume);
            }
            catch (global::System.Exception __ex)
            {
                @__env.ThrowExisting(__ex);
            }
        }
        /// <summary>
        /// alias and oid are converted from handles; isbuy, price and q arrive as primitives.
        /// </summary>
        private static void on_order_rejected9(global::System.IntPtr @__envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj, global::net.sf.jni4net.utils.JniLocalHandle @alias, global::net.sf.jni4net.utils.JniLocalHandle @oid, bool @isbuy, double @price, int @q)
        {
            global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(@__envp);
            try {
                global::DallaNix.Adapter.Ta.ITaListener @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Ta.ITaListener>(@__env, @__obj);
                	@__real.on_order_rejected(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, @alias), global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, @oid), @isbuy, @price, @q);
            }
            catch (global::System.Exception __ex)
            {
                @__env.ThrowExisting(__ex);
            }
        }
        /// <summary>
        /// Four string handles are converted (alias, oid, sOrderType, sOrderTraits); the boolean,
        /// two ints and the double between them pass through unchanged.
        /// </summary>
        private static void on_order_submitted10(global::System.IntPtr @__envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj, global::net.sf.jni4net.utils.JniLocalHandle @alias, global::net.sf.jni4net.utils.JniLocalHandle @oid, bool @isbuy, int @eOrderAction, int @wrkQty, double @price, global::net.sf.jni4net.utils.JniLocalHandle @sOrderType, global::net.sf.jni4net.utils.JniLocalHandle @sOrderTraits)
        {
            global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(@__envp);
            try {
                global::DallaNix.Adapter.Ta.ITaListener @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Ta.ITaListener>(@__env, @__obj);
                	@__real.on_order_submitted(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, @alias), global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, @oid), @isbuy, @eOrderAction, @wrkQty, @price, global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, @sOrderType), global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, @sOrderTraits));
            }
            catch (global::System.Exception __ex)
            {
                @__env.ThrowExisting(__ex);
            }
        }
        /// <summary>
        /// The four int arguments pass through in the same order the descriptor gives them. Only
        /// the four string handles need StrongJ2CString.
        /// </summary>
        private static void on_order_updated11(global::System.IntPtr @__envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj, global::net.sf.jni4net.utils.JniLocalHandle @alias, global::net.sf.jni4net.utils.JniLocalHandle @oid, int @enumOrderNotifyState, int @eOrderAction, int @filledQty, int @remainingQty, double @updPrice, global::net.sf.jni4net.utils.JniLocalHandle @sOrderType, global::net.sf.jni4net.utils.JniLocalHandle @sOrderTraits)
        {
            global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(@__envp);
            try {
                global::DallaNix.Adapter.Ta.ITaListener @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Ta.ITaListener>(@__env, @__obj);
                	@__real.on_order_updated(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, @alias), global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, @oid), @enumOrderNotifyState, @eOrderAction, @filledQty, @remainingQty, @updPrice, global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, @sOrderType), global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, @sOrderTraits));
            }
            catch (global::System.Exception __ex)
            {
                @__env.ThrowExisting(__ex);
            }
        }
        /// <summary>
        /// Converts alias and oid; the three int quantities and the state value are forwarded
        /// without conversion.
        /// </summary>
        private static void on_order_filled12(global::System.IntPtr @__envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj, global::net.sf.jni4net.utils.JniLocalHandle @alias, global::net.sf.jni4net.utils.JniLocalHandle @oid, int @enumOrderNotifyState, int @fillQty, int @remainedQty)
        {
            global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(@__envp);
            try {
                global::DallaNix.Adapter.Ta.ITaListener @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Ta.ITaListener>(@__env, @__obj);
                	@__real.on_order_filled(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, @alias), global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, @oid), @enumOrderNotifyState, @fillQty, @remainedQty);
            }
            catch (global::System.Exception __ex)
            {
                @__env.ThrowExisting(__ex);
            }
        }
        /// <summary>
        /// fillTime arrives as a Java String handle and becomes a CLR string. fillQty, fillPrice
        /// and is_buy are forwarded as primitives.
        /// </summary>
        private static void on_execution13(global::System.IntPtr @__envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj, global::net.sf.jni4net.utils.JniLocalHandle @alias, global::net.sf.jni4net.utils.JniLocalHandle @oid, global::net.sf.jni4net.utils.JniLocalHandle @fillTime, int @fillQty, double @fillPrice, bool @is_buy)
        {
            global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(@__envp);
            try {
                global::DallaNix.Adapter.Ta.ITaListener @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Ta.ITaListener>(@__env, @__obj);
                	@__real.on_execution(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, @alias), global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, @oid), global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, @fillTime), @fillQty, @fillPrice, @is_buy);
            }
            catch (global::System.Exception __ex)
            {
                @__env.ThrowExisting(__ex);
            }
        }
        /// <summary>
        /// Converts alias and oid and forwards the state, action and deleted quantity as plain
        /// ints.
        /// </summary>
        private static void on_order_deleted14(global::System.IntPtr @__envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj, global::net.sf.jni4net.utils.JniLocalHandle @alias, global::net.sf.jni4net.utils.JniLocalHandle @oid, int @enumOrderNotifyState, int @eOrderAction, int @delQty)
        {
            global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(@__envp);
            try {
                global::DallaNix.Adapter.Ta.ITaListener @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Ta.ITaListener>(@__env, @__obj);
                	@__real.on_order_deleted(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, @alias), global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, @oid), @enumOrderNotifyState, @eOrderAction, @delQty);
            }
            catch (global::System.Exception __ex)
            {
                @__env.ThrowExisting(__ex);
            }
        }
        /// <summary>
        /// Runs when Java calls add_listener with an ITaProvider. The provider handle is mapped to
        /// its CLR object with FullJ2C&lt;ITaProvider&gt;, and the call goes through the
        /// ITaListener reference without the IListenerBase cast used in add_listener0.
        /// </summary>
        private static void add_listener15(global::System.IntPtr @__envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj, global::net.sf.jni4net.utils.JniLocalHandle @provider)
        {
            global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(@__envp);
            try {
                global::DallaNix.Adapter.Ta.ITaListener @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Ta.ITaListener>(@__env, @__obj);
                	@__real.add_listener(global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Ta.ITaProvider>(@__env, @provider));
            }
            catch (global::System.Exception __ex)
            {
                // As in every callback here, the exception is returned to the JVM instead of
                // escaping into native code.
                @__env.ThrowExisting(__ex);
            }
        }
        
        /// <summary>
        /// Factory the jni4net runtime uses through IConstructionHelper when it needs a CLR proxy
        /// for a Java object of this interface. It is the only caller of the private constructor in
        /// this class.
        /// </summary>
        internal sealed class ContructionHelper : global::net.sf.jni4net.utils.IConstructionHelper
        {

            public global::net.sf.jni4net.jni.IJvmProxy CreateProxy(global::net.sf.jni4net.jni.JNIEnv @__env)
            {
                // Returns a new proxy bound to the given environment on each call.
                return new global::DallaNix.Adapter.Ta.__ITaListener(@__env);
            }
        }
    }
}
