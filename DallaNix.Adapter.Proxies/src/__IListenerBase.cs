/*
 * Carries listener callbacks across the JNI boundary in both directions through jni4net. When .NET
 * code holds a Java listener, each public method opens a LocalFrame, converts its C# arguments and
 * calls the matching Java method through a MethodId cached in a static field. For the opposite
 * direction, __Init returns a table that binds Java method names and descriptors to the numbered
 * private static methods. Those methods map the Java receiver to its .NET IListenerBase, convert
 * the arguments back and call the interface method. InitJNI alone fills the MethodId fields, so
 * outgoing calls depend on it having run first.
 */
namespace DallaNix.Adapter {
    
    
    /// <summary>
    /// These two attributes pair IListenerBase with the companion type IListenerBase_, so jni4net
    /// can find this class when a listener crosses between the runtimes. The type arguments here,
    /// the Java class resolved in InitJNI and the table in __Init must all describe the same
    /// interface.
    /// </summary>
    [net.sf.jni4net.attributes.ClrWrapperAttribute(typeof(global::DallaNix.Adapter.IListenerBase), typeof(global::DallaNix.Adapter.IListenerBase_))]
    [net.sf.jni4net.attributes.JavaProxyAttribute(typeof(global::DallaNix.Adapter.IListenerBase), typeof(global::DallaNix.Adapter.IListenerBase_))]
    internal sealed class __IListenerBase : global::java.lang.Object, global::DallaNix.Adapter.IListenerBase {
        
        /// <summary>
        /// Handle of the Java class this proxy stands for. It is assigned at the start of InitJNI
        /// and then used for every GetMethodID lookup. The `new` modifier hides the base class
        /// field of the same name, so this value is separate from java.lang.Object's.
        /// </summary>
        internal new static global::java.lang.Class staticClass;
        
        /// <summary>
        /// Each j4n_ field caches the JNI method ID of the same-named Java method, so the outgoing
        /// calls skip a lookup per call. The numeric suffix matches the native entry point of the
        /// same number in __Init. The fields hold nothing usable until InitJNI assigns them.
        /// </summary>
        internal static global::net.sf.jni4net.jni.MethodId j4n_add_listener0;
        
        internal static global::net.sf.jni4net.jni.MethodId j4n_add_instrument1;
        
        internal static global::net.sf.jni4net.jni.MethodId j4n_instrument_not_found2;
        
        /// <summary>
        /// ID of on_depth_incr, the one Java method here that takes arrays: two int[] parameters
        /// after the alias string and the boolean.
        /// </summary>
        internal static global::net.sf.jni4net.jni.MethodId j4n_on_depth_incr3;
        
        internal static global::net.sf.jni4net.jni.MethodId j4n_on_snapshot4;
        
        internal static global::net.sf.jni4net.jni.MethodId j4n_on_trade5;
        
        internal static global::net.sf.jni4net.jni.MethodId j4n_on_aux6;
        
        internal static global::net.sf.jni4net.jni.MethodId j4n_on_warn7;
        
        /// <summary>
        /// ID of on_status, whose Java signature mixes a double, a String and four ints; see its
        /// descriptor in InitJNI.
        /// </summary>
        internal static global::net.sf.jni4net.jni.MethodId j4n_on_status8;
        
        internal static global::net.sf.jni4net.jni.MethodId j4n_on_order_rejected9;
        
        internal static global::net.sf.jni4net.jni.MethodId j4n_on_order_submitted10;
        
        internal static global::net.sf.jni4net.jni.MethodId j4n_on_order_updated11;
        
        internal static global::net.sf.jni4net.jni.MethodId j4n_on_order_filled12;
        
        internal static global::net.sf.jni4net.jni.MethodId j4n_on_execution13;
        
        internal static global::net.sf.jni4net.jni.MethodId j4n_on_order_deleted14;
        
        /// <summary>
        /// Private, so new instances come only from ContructionHelper.CreateProxy at the end of
        /// this class. The environment goes straight to the java.lang.Object base, which holds the
        /// JVM side of the object.
        /// </summary>
        private __IListenerBase(global::net.sf.jni4net.jni.JNIEnv @__env) : 
                base(@__env) {
        }
        
        /// <summary>
        /// Resolves and caches everything the outgoing calls need. Each GetMethodID lookup uses a
        /// Java method name and a JNI descriptor, and the descriptor must match the Java
        /// declaration exactly: parameter types in order, then the return type. If a name or
        /// descriptor drifts from the Java interface, that lookup fails and the matching method
        /// here cannot be called.
        /// </summary>
        private static void InitJNI(global::net.sf.jni4net.jni.JNIEnv @__env, java.lang.Class @__class) {
            // Assigned first because every lookup after it passes staticClass as the class to
            // search.
            global::DallaNix.Adapter.__IListenerBase.staticClass = @__class;
            // Descriptor `(Ldallanix/adapter/IProviderBase;)V`: one object parameter of Java type
            // dallanix.adapter.IProviderBase and a void return.
            global::DallaNix.Adapter.__IListenerBase.j4n_add_listener0 = @__env.GetMethodID(global::DallaNix.Adapter.__IListenerBase.staticClass, "add_listener", "(Ldallanix/adapter/IProviderBase;)V");
            // Three `Ljava/lang/String;` entries and then `DD`: the symbol, exchange and type
            // strings followed by the doubles pips and multiplier, with a void return.
            global::DallaNix.Adapter.__IListenerBase.j4n_add_instrument1 = @__env.GetMethodID(global::DallaNix.Adapter.__IListenerBase.staticClass, "add_instrument", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;DD)V");
            global::DallaNix.Adapter.__IListenerBase.j4n_instrument_not_found2 = @__env.GetMethodID(global::DallaNix.Adapter.__IListenerBase.staticClass, "instrument_not_found", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V");
            // `Z` is a boolean and each `[I` is an int array. A call with alias "X", is_bid true
            // and arrays {10,11} and {5,7} therefore passes one String, one boolean and two int
            // arrays, in that order.
            global::DallaNix.Adapter.__IListenerBase.j4n_on_depth_incr3 = @__env.GetMethodID(global::DallaNix.Adapter.__IListenerBase.staticClass, "on_depth_incr", "(Ljava/lang/String;Z[I[I)V");
            // `DIDI` follows the C# order double bid, int bid_size, double ask, int ask_size.
            // Swapping two parameters in C# without changing this string would pair the values
            // with the wrong Java parameter types.
            global::DallaNix.Adapter.__IListenerBase.j4n_on_snapshot4 = @__env.GetMethodID(global::DallaNix.Adapter.__IListenerBase.staticClass, "on_snapshot", "(Ljava/lang/String;DIDI)V");
            global::DallaNix.Adapter.__IListenerBase.j4n_on_trade5 = @__env.GetMethodID(global::DallaNix.Adapter.__IListenerBase.staticClass, "on_trade", "(Ljava/lang/String;DIII)V");
            global::DallaNix.Adapter.__IListenerBase.j4n_on_aux6 = @__env.GetMethodID(global::DallaNix.Adapter.__IListenerBase.staticClass, "on_aux", "(Ljava/lang/String;)V");
            global::DallaNix.Adapter.__IListenerBase.j4n_on_warn7 = @__env.GetMethodID(global::DallaNix.Adapter.__IListenerBase.staticClass, "on_warn", "(Ljava/lang/String;Z)V");
            // Here avg_price is a `Ljava/lang/String;` placed between the int position and the
            // three trailing ints, while pnl is a `D`. The descriptor has to keep this mixed order
            // exactly.
            global::DallaNix.Adapter.__IListenerBase.j4n_on_status8 = @__env.GetMethodID(global::DallaNix.Adapter.__IListenerBase.staticClass, "on_status", "(Ljava/lang/String;DILjava/lang/String;III)V");
            global::DallaNix.Adapter.__IListenerBase.j4n_on_order_rejected9 = @__env.GetMethodID(global::DallaNix.Adapter.__IListenerBase.staticClass, "on_order_rejected", "(Ljava/lang/String;Ljava/lang/String;ZDI)V");
            // The longest signatures are on_order_submitted and on_order_updated. Two Strings,
            // `Z`, `II`, `D` and two more Strings make up the eight parameters of
            // on_order_submitted.
            global::DallaNix.Adapter.__IListenerBase.j4n_on_order_submitted10 = @__env.GetMethodID(global::DallaNix.Adapter.__IListenerBase.staticClass, "on_order_submitted", "(Ljava/lang/String;Ljava/lang/String;ZIIDLjava/lang/String;Ljava/lang/String;)V");
            // Two Strings, four ints, one double and two Strings: the nine parameters of
            // on_order_updated, matching the C# order one for one.
            global::DallaNix.Adapter.__IListenerBase.j4n_on_order_updated11 = @__env.GetMethodID(global::DallaNix.Adapter.__IListenerBase.staticClass, "on_order_updated", "(Ljava/lang/String;Ljava/lang/String;IIIIDLjava/lang/String;Ljava/lang/String;)V");
            global::DallaNix.Adapter.__IListenerBase.j4n_on_order_filled12 = @__env.GetMethodID(global::DallaNix.Adapter.__IListenerBase.staticClass, "on_order_filled", "(Ljava/lang/String;Ljava/lang/String;III)V");
            global::DallaNix.Adapter.__IListenerBase.j4n_on_execution13 = @__env.GetMethodID(global::DallaNix.Adapter.__IListenerBase.staticClass, "on_execution", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;IDZ)V");
            global::DallaNix.Adapter.__IListenerBase.j4n_on_order_deleted14 = @__env.GetMethodID(global::DallaNix.Adapter.__IListenerBase.staticClass, "on_order_deleted", "(Ljava/lang/String;Ljava/lang/String;III)V");
        }
        
        /// <summary>
        /// Outgoing call pattern shared by every public method below. It takes the JNI environment
        /// bound to this proxy and opens a LocalFrame, converts each argument and calls the Java
        /// method through its cached ID with CallVoidMethod. The frame size passed in follows the
        /// parameter count across this class: 10 plus 2 per parameter. That gives 12 here for one
        /// parameter, 20 for five parameters and 28 for nine.
        /// </summary>
        public void add_listener(global::DallaNix.Adapter.IProviderBase provider) {
            global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
            // The using block disposes the frame on normal return and when CallVoidMethod throws
            // alike, so argument references made inside it do not pile up across repeated
            // callbacks.
            using (net.sf.jni4net.jni.LocalFrame @__local = new net.sf.jni4net.jni.LocalFrame(@__env, 12)) {
                // ParFullC2J converts the provider to a Java reference typed as IProviderBase, so
                // either a Java object or a .NET object can be passed on.
                @__env.CallVoidMethod(this, global::DallaNix.Adapter.__IListenerBase.j4n_add_listener0, global::net.sf.jni4net.utils.Convertor.ParFullC2J<global::DallaNix.Adapter.IProviderBase>(@__env, provider));
            }
        }
        
        /// <summary>
        /// Strings go through ParStrongC2JString, which produces Java String arguments, and the
        /// doubles go through ParPrimC2J as JNI primitives. The argument order follows the `DD`
        /// descriptor resolved in InitJNI.
        /// </summary>
        public void add_instrument(string symbol, string exchange, string type, double pips, double multiplier) {
            global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
            using (net.sf.jni4net.jni.LocalFrame @__local = new net.sf.jni4net.jni.LocalFrame(@__env, 20)) {
                @__env.CallVoidMethod(this, global::DallaNix.Adapter.__IListenerBase.j4n_add_instrument1, global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, symbol), global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, exchange), global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, type), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(pips), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(multiplier));
            }
        }
        
        /// <summary>
        /// Four string arguments and nothing else, hence a frame of 18 (10 plus 2 times 4).
        /// </summary>
        public void instrument_not_found(string symbol, string exchange, string type, string msg) {
            global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
            using (net.sf.jni4net.jni.LocalFrame @__local = new net.sf.jni4net.jni.LocalFrame(@__env, 18)) {
                @__env.CallVoidMethod(this, global::DallaNix.Adapter.__IListenerBase.j4n_instrument_not_found2, global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, symbol), global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, exchange), global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, type), global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, msg));
            }
        }
        
        /// <summary>
        /// ParArrayPrimC2J turns each C# int[] into a Java int array argument. The two arrays are
        /// converted separately, and this method does not compare their lengths.
        /// </summary>
        public void on_depth_incr(string alias, bool is_bid, int[] prices, int[] sizes) {
            global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
            using (net.sf.jni4net.jni.LocalFrame @__local = new net.sf.jni4net.jni.LocalFrame(@__env, 18)) {
                @__env.CallVoidMethod(this, global::DallaNix.Adapter.__IListenerBase.j4n_on_depth_incr3, global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, alias), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(is_bid), global::net.sf.jni4net.utils.Convertor.ParArrayPrimC2J(@__env, prices), global::net.sf.jni4net.utils.Convertor.ParArrayPrimC2J(@__env, sizes));
            }
        }
        
        /// <summary>
        /// Forwards a bid/ask pair. Argument order must stay double, int, double, int to match the
        /// `DIDI` descriptor.
        /// </summary>
        public void on_snapshot(string alias, double bid, int bid_size, double ask, int ask_size) {
            global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
            using (net.sf.jni4net.jni.LocalFrame @__local = new net.sf.jni4net.jni.LocalFrame(@__env, 20)) {
                @__env.CallVoidMethod(this, global::DallaNix.Adapter.__IListenerBase.j4n_on_snapshot4, global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, alias), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(bid), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(bid_size), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(ask), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(ask_size));
            }
        }
        
        /// <summary>
        /// Forwards a trade as alias, double price and three ints, matching `DIII` after the String
        /// in the descriptor.
        /// </summary>
        public void on_trade(string alias, double price, int size, int aggr, int volume) {
            global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
            using (net.sf.jni4net.jni.LocalFrame @__local = new net.sf.jni4net.jni.LocalFrame(@__env, 20)) {
                @__env.CallVoidMethod(this, global::DallaNix.Adapter.__IListenerBase.j4n_on_trade5, global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, alias), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(price), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(size), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(aggr), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(volume));
            }
        }
        
        /// <summary>
        /// Single-string call, so it uses the smallest frame in the class, 12.
        /// </summary>
        public void on_aux(string aux) {
            global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
            using (net.sf.jni4net.jni.LocalFrame @__local = new net.sf.jni4net.jni.LocalFrame(@__env, 12)) {
                @__env.CallVoidMethod(this, global::DallaNix.Adapter.__IListenerBase.j4n_on_aux6, global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, aux));
            }
        }
        
        /// <summary>
        /// The bool show_popup becomes a JNI boolean through ParPrimC2J, matching the `Z` in the
        /// descriptor.
        /// </summary>
        public void on_warn(string msg, bool show_popup) {
            global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
            using (net.sf.jni4net.jni.LocalFrame @__local = new net.sf.jni4net.jni.LocalFrame(@__env, 14)) {
                @__env.CallVoidMethod(this, global::DallaNix.Adapter.__IListenerBase.j4n_on_warn7, global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, msg), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(show_popup));
            }
        }
        
        /// <summary>
        /// Seven parameters, so the frame is 24. avg_price is converted as a string like alias, not
        /// as a primitive like pnl.
        /// </summary>
        public void on_status(string alias, double pnl, int position, string avg_price, int working_long, int working_short, int volume) {
            global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
            using (net.sf.jni4net.jni.LocalFrame @__local = new net.sf.jni4net.jni.LocalFrame(@__env, 24)) {
                @__env.CallVoidMethod(this, global::DallaNix.Adapter.__IListenerBase.j4n_on_status8, global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, alias), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(pnl), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(position), global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, avg_price), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(working_long), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(working_short), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(volume));
            }
        }
        
        /// <summary>
        /// Forwards a rejection: two strings, a boolean side flag, a double price and an int
        /// quantity, in descriptor order.
        /// </summary>
        public void on_order_rejected(string alias, string oid, bool isbuy, double price, int q) {
            global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
            using (net.sf.jni4net.jni.LocalFrame @__local = new net.sf.jni4net.jni.LocalFrame(@__env, 20)) {
                @__env.CallVoidMethod(this, global::DallaNix.Adapter.__IListenerBase.j4n_on_order_rejected9, global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, alias), global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, oid), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(isbuy), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(price), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(q));
            }
        }
        
        /// <summary>
        /// Eight parameters, so the frame is 26. The ints eOrderAction and wrkQty sit before the
        /// double price, and the two order strings come last.
        /// </summary>
        public void on_order_submitted(string alias, string oid, bool isbuy, int eOrderAction, int wrkQty, double price, string sOrderType, string sOrderTraits) {
            global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
            using (net.sf.jni4net.jni.LocalFrame @__local = new net.sf.jni4net.jni.LocalFrame(@__env, 26)) {
                @__env.CallVoidMethod(this, global::DallaNix.Adapter.__IListenerBase.j4n_on_order_submitted10, global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, alias), global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, oid), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(isbuy), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(eOrderAction), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(wrkQty), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(price), global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, sOrderType), global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, sOrderTraits));
            }
        }
        
        /// <summary>
        /// Nine parameters, the most in the class, so the frame is 28. The four ints must keep
        /// their order: state, action, filled, remaining.
        /// </summary>
        public void on_order_updated(string alias, string oid, int enumOrderNotifyState, int eOrderAction, int filledQty, int remainingQty, double updPrice, string sOrderType, string sOrderTraits) {
            global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
            using (net.sf.jni4net.jni.LocalFrame @__local = new net.sf.jni4net.jni.LocalFrame(@__env, 28)) {
                @__env.CallVoidMethod(this, global::DallaNix.Adapter.__IListenerBase.j4n_on_order_updated11, global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, alias), global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, oid), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(enumOrderNotifyState), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(eOrderAction), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(filledQty), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(remainingQty), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(updPrice), global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, sOrderType), global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, sOrderTraits));
            }
        }
        
        /// <summary>
        /// Two strings and three ints. The same `III` tail also appears in on_order_deleted, so
        /// mixing up the two IDs would not show up as a type mismatch.
        /// </summary>
        public void on_order_filled(string alias, string oid, int enumOrderNotifyState, int fillQty, int remainedQty) {
            global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
            using (net.sf.jni4net.jni.LocalFrame @__local = new net.sf.jni4net.jni.LocalFrame(@__env, 20)) {
                @__env.CallVoidMethod(this, global::DallaNix.Adapter.__IListenerBase.j4n_on_order_filled12, global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, alias), global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, oid), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(enumOrderNotifyState), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(fillQty), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(remainedQty));
            }
        }
        
        /// <summary>
        /// fillTime is passed as a String, and the boolean is_buy comes last, after the double
        /// fillPrice.
        /// </summary>
        public void on_execution(string alias, string oid, string fillTime, int fillQty, double fillPrice, bool is_buy) {
            global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
            using (net.sf.jni4net.jni.LocalFrame @__local = new net.sf.jni4net.jni.LocalFrame(@__env, 22)) {
                @__env.CallVoidMethod(this, global::DallaNix.Adapter.__IListenerBase.j4n_on_execution13, global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, alias), global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, oid), global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, fillTime), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(fillQty), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(fillPrice), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(is_buy));
            }
        }
        
        /// <summary>
        /// Same shape as on_order_filled (two strings, three ints), but it uses its own method ID.
        /// </summary>
        public void on_order_deleted(string alias, string oid, int enumOrderNotifyState, int eOrderAction, int delQty) {
            global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
            using (net.sf.jni4net.jni.LocalFrame @__local = new net.sf.jni4net.jni.LocalFrame(@__env, 20)) {
                @__env.CallVoidMethod(this, global::DallaNix.Adapter.__IListenerBase.j4n_on_order_deleted14, global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, alias), global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, oid), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(enumOrderNotifyState), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(eOrderAction), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(delQty));
            }
        }
        
        /// <summary>
        /// Builds the table that lets Java call into .NET. Each JNINativeMethod pairs a Java method
        /// name with the name of a static method of this type and a JNI descriptor, and the list is
        /// returned to the caller. The descriptors repeat those in InitJNI, so a change to one Java
        /// signature has to be made in both places and in the matching static method's parameters.
        /// </summary>
        private static global::System.Collections.Generic.List<net.sf.jni4net.jni.JNINativeMethod> __Init(global::net.sf.jni4net.jni.JNIEnv @__env, java.lang.Class @__class) {
            // Each entry names its .NET target by string on this type, so renaming a numbered
            // static method below without changing its string here breaks that binding.
            System.Type @__type = typeof(__IListenerBase);
            System.Collections.Generic.List<net.sf.jni4net.jni.JNINativeMethod> @__methods = new global::System.Collections.Generic.List<net.sf.jni4net.jni.JNINativeMethod>();
            // Java name "add_listener" maps to the .NET entry add_listener0. The numeric suffix
            // keeps the entry points apart from the public instance methods with the same base
            // name.
            @__methods.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "add_listener", "add_listener0", "(Ldallanix/adapter/IProviderBase;)V"));
            @__methods.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "add_instrument", "add_instrument1", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;DD)V"));
            @__methods.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "instrument_not_found", "instrument_not_found2", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V"));
            @__methods.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "on_depth_incr", "on_depth_incr3", "(Ljava/lang/String;Z[I[I)V"));
            @__methods.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "on_snapshot", "on_snapshot4", "(Ljava/lang/String;DIDI)V"));
            @__methods.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "on_trade", "on_trade5", "(Ljava/lang/String;DIII)V"));
            @__methods.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "on_aux", "on_aux6", "(Ljava/lang/String;)V"));
            @__methods.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "on_warn", "on_warn7", "(Ljava/lang/String;Z)V"));
            // The `Ljava/lang/String;` for avg_price arrives in the .NET entry point as a
            // JniLocalHandle, while the `D` and `I` values arrive as plain double and int.
            @__methods.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "on_status", "on_status8", "(Ljava/lang/String;DILjava/lang/String;III)V"));
            @__methods.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "on_order_rejected", "on_order_rejected9", "(Ljava/lang/String;Ljava/lang/String;ZDI)V"));
            @__methods.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "on_order_submitted", "on_order_submitted10", "(Ljava/lang/String;Ljava/lang/String;ZIIDLjava/lang/String;Ljava/lang/String;)V"));
            @__methods.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "on_order_updated", "on_order_updated11", "(Ljava/lang/String;Ljava/lang/String;IIIIDLjava/lang/String;Ljava/lang/String;)V"));
            @__methods.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "on_order_filled", "on_order_filled12", "(Ljava/lang/String;Ljava/lang/String;III)V"));
            @__methods.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "on_execution", "on_execution13", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;IDZ)V"));
            // The last entry. Fifteen entries in all, one per MethodId field and one per numbered
            // static method.
            @__methods.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "on_order_deleted", "on_order_deleted14", "(Ljava/lang/String;Ljava/lang/String;III)V"));
            return @__methods;
        }
        
        /// <summary>
        /// Entry point reached when Java calls add_listener. It wraps the raw environment pointer,
        /// maps the Java receiver and argument to .NET objects, and calls the real listener. Any
        /// .NET exception is caught and handed to ThrowExisting, so it is raised as a Java
        /// exception instead of leaving the native callback.
        /// </summary>
        private static void add_listener0(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle __obj, global::net.sf.jni4net.utils.JniLocalHandle provider) {
            global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
            try {
                // __obj is the Java object the native method was invoked on. FullJ2C maps it to
                // the .NET IListenerBase it represents, and every entry point below begins with
                // this same step.
                global::DallaNix.Adapter.IListenerBase @_this = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.IListenerBase>(@__env, __obj);
                // The provider handle is converted with FullJ2C typed as IProviderBase before the
                // interface call.
                @_this.add_listener(global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.IProviderBase>(@__env, provider));
            }
            catch (global::System.Exception __ex) {
                // Rethrows on the Java side. With no catch, a .NET exception would have to unwind
                // through the JNI call boundary.
                @__env.ThrowExisting(__ex);
            }
        }
        
        /// <summary>
        /// Object parameters arrive as JniLocalHandle and are turned into strings with
        /// StrongJ2CString. The doubles pips and multiplier arrive as plain values and pass through
        /// unchanged.
        /// </summary>
        private static void add_instrument1(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle __obj, global::net.sf.jni4net.utils.JniLocalHandle symbol, global::net.sf.jni4net.utils.JniLocalHandle exchange, global::net.sf.jni4net.utils.JniLocalHandle type, double pips, double multiplier) {
            global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
            try {
                global::DallaNix.Adapter.IListenerBase @_this = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.IListenerBase>(@__env, __obj);
                @_this.add_instrument(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, symbol), global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, exchange), global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, type), pips, multiplier);
            }
            catch (global::System.Exception __ex) {
                @__env.ThrowExisting(__ex);
            }
        }
        
        /// <summary>
        /// Four string handles, each converted with StrongJ2CString before the interface call.
        /// </summary>
        private static void instrument_not_found2(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle __obj, global::net.sf.jni4net.utils.JniLocalHandle symbol, global::net.sf.jni4net.utils.JniLocalHandle exchange, global::net.sf.jni4net.utils.JniLocalHandle type, global::net.sf.jni4net.utils.JniLocalHandle msg) {
            global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
            try {
                global::DallaNix.Adapter.IListenerBase @_this = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.IListenerBase>(@__env, __obj);
                @_this.instrument_not_found(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, symbol), global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, exchange), global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, type), global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, msg));
            }
            catch (global::System.Exception __ex) {
                @__env.ThrowExisting(__ex);
            }
        }
        
        /// <summary>
        /// The Java boolean arrives as a C# bool and passes straight through. ArrayPrimJ2Cint
        /// converts each int-array handle to a C# int[].
        /// </summary>
        private static void on_depth_incr3(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle __obj, global::net.sf.jni4net.utils.JniLocalHandle alias, bool is_bid, global::net.sf.jni4net.utils.JniLocalHandle prices, global::net.sf.jni4net.utils.JniLocalHandle sizes) {
            global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
            try {
                global::DallaNix.Adapter.IListenerBase @_this = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.IListenerBase>(@__env, __obj);
                @_this.on_depth_incr(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, alias), is_bid, global::net.sf.jni4net.utils.Convertor.ArrayPrimJ2Cint(@__env, prices), global::net.sf.jni4net.utils.Convertor.ArrayPrimJ2Cint(@__env, sizes));
            }
            catch (global::System.Exception __ex) {
                @__env.ThrowExisting(__ex);
            }
        }
        
        /// <summary>
        /// Only the alias needs conversion. bid, bid_size, ask and ask_size arrive as JNI
        /// primitives already typed as double and int.
        /// </summary>
        private static void on_snapshot4(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle __obj, global::net.sf.jni4net.utils.JniLocalHandle alias, double bid, int bid_size, double ask, int ask_size) {
            global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
            try {
                global::DallaNix.Adapter.IListenerBase @_this = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.IListenerBase>(@__env, __obj);
                @_this.on_snapshot(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, alias), bid, bid_size, ask, ask_size);
            }
            catch (global::System.Exception __ex) {
                @__env.ThrowExisting(__ex);
            }
        }
        
        /// <summary>
        /// Only the alias is converted. The price and the three ints are passed on in the order
        /// they arrive.
        /// </summary>
        private static void on_trade5(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle __obj, global::net.sf.jni4net.utils.JniLocalHandle alias, double price, int size, int aggr, int volume) {
            global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
            try {
                global::DallaNix.Adapter.IListenerBase @_this = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.IListenerBase>(@__env, __obj);
                @_this.on_trade(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, alias), price, size, aggr, volume);
            }
            catch (global::System.Exception __ex) {
                @__env.ThrowExisting(__ex);
            }
        }
        
        /// <summary>
        /// A single string argument, converted and forwarded.
        /// </summary>
        private static void on_aux6(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle __obj, global::net.sf.jni4net.utils.JniLocalHandle aux) {
            global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
            try {
                global::DallaNix.Adapter.IListenerBase @_this = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.IListenerBase>(@__env, __obj);
                @_this.on_aux(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, aux));
            }
            catch (global::System.Exception __ex) {
                @__env.ThrowExisting(__ex);
            }
        }
        
        /// <summary>
        /// msg is converted from its handle, and show_popup arrives as a bool and is forwarded as
        /// is.
        /// </summary>
        private static void on_warn7(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle __obj, global::net.sf.jni4net.utils.JniLocalHandle msg, bool show_popup) {
            global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
            try {
                global::DallaNix.Adapter.IListenerBase @_this = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.IListenerBase>(@__env, __obj);
                @_this.on_warn(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, msg), show_popup);
            }
            catch (global::System.Exception __ex) {
                @__env.ThrowExisting(__ex);
            }
        }
        
        /// <summary>
        /// Two of the seven parameters are handles (alias and avg_price) and are converted. The
        /// double and the four ints pass straight through in their Java order.
        /// </summary>
        private static void on_status8(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle __obj, global::net.sf.jni4net.utils.JniLocalHandle alias, double pnl, int position, global::net.sf.jni4net.utils.JniLocalHandle avg_price, int working_long, int working_short, int volume) {
            global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
            try {
                global::DallaNix.Adapter.IListenerBase @_this = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.IListenerBase>(@__env, __obj);
                @_this.on_status(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, alias), pnl, position, global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, avg_price), working_long, working_short, volume);
            }
            catch (global::System.Exception __ex) {
                @__env.ThrowExisting(__ex);
            }
        }
        
        /// <summary>
        /// alias and oid are converted from handles. isbuy, price and q pass through as primitives.
        /// </summary>
        private static void on_order_rejected9(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle __obj, global::net.sf.jni4net.utils.JniLocalHandle alias, global::net.sf.jni4net.utils.JniLocalHandle oid, bool isbuy, double price, int q) {
            global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
            try {
                global::DallaNix.Adapter.IListenerBase @_this = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.IListenerBase>(@__env, __obj);
                @_this.on_order_rejected(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, alias), global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, oid), isbuy, price, q);
            }
            catch (global::System.Exception __ex) {
                @__env.ThrowExisting(__ex);
            }
        }
        
        /// <summary>
        /// Four handles (alias, oid, sOrderType, sOrderTraits) are converted. The bool, two ints
        /// and double between them are forwarded unchanged, so the order on the Java side must
        /// match the __Init descriptor.
        /// </summary>
        private static void on_order_submitted10(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle __obj, global::net.sf.jni4net.utils.JniLocalHandle alias, global::net.sf.jni4net.utils.JniLocalHandle oid, bool isbuy, int eOrderAction, int wrkQty, double price, global::net.sf.jni4net.utils.JniLocalHandle sOrderType, global::net.sf.jni4net.utils.JniLocalHandle sOrderTraits) {
            global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
            try {
                global::DallaNix.Adapter.IListenerBase @_this = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.IListenerBase>(@__env, __obj);
                @_this.on_order_submitted(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, alias), global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, oid), isbuy, eOrderAction, wrkQty, price, global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, sOrderType), global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, sOrderTraits));
            }
            catch (global::System.Exception __ex) {
                @__env.ThrowExisting(__ex);
            }
        }
        
        /// <summary>
        /// Nine values arrive. Four are string handles, and the four ints and one double in between
        /// pass through unchanged.
        /// </summary>
        private static void on_order_updated11(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle __obj, global::net.sf.jni4net.utils.JniLocalHandle alias, global::net.sf.jni4net.utils.JniLocalHandle oid, int enumOrderNotifyState, int eOrderAction, int filledQty, int remainingQty, double updPrice, global::net.sf.jni4net.utils.JniLocalHandle sOrderType, global::net.sf.jni4net.utils.JniLocalHandle sOrderTraits) {
            global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
            try {
                global::DallaNix.Adapter.IListenerBase @_this = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.IListenerBase>(@__env, __obj);
                @_this.on_order_updated(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, alias), global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, oid), enumOrderNotifyState, eOrderAction, filledQty, remainingQty, updPrice, global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, sOrderType), global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, sOrderTraits));
            }
            catch (global::System.Exception __ex) {
                @__env.ThrowExisting(__ex);
            }
        }
        
        /// <summary>
        /// alias and oid are converted, and the three ints pass through in the same order as the
        /// `III` in the descriptor.
        /// </summary>
        private static void on_order_filled12(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle __obj, global::net.sf.jni4net.utils.JniLocalHandle alias, global::net.sf.jni4net.utils.JniLocalHandle oid, int enumOrderNotifyState, int fillQty, int remainedQty) {
            global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
            try {
                global::DallaNix.Adapter.IListenerBase @_this = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.IListenerBase>(@__env, __obj);
                @_this.on_order_filled(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, alias), global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, oid), enumOrderNotifyState, fillQty, remainedQty);
            }
            catch (global::System.Exception __ex) {
                @__env.ThrowExisting(__ex);
            }
        }
        
        /// <summary>
        /// Three string handles, including fillTime, are converted. fillQty, fillPrice and is_buy
        /// arrive as primitives.
        /// </summary>
        private static void on_execution13(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle __obj, global::net.sf.jni4net.utils.JniLocalHandle alias, global::net.sf.jni4net.utils.JniLocalHandle oid, global::net.sf.jni4net.utils.JniLocalHandle fillTime, int fillQty, double fillPrice, bool is_buy) {
            global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
            try {
                global::DallaNix.Adapter.IListenerBase @_this = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.IListenerBase>(@__env, __obj);
                @_this.on_execution(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, alias), global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, oid), global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, fillTime), fillQty, fillPrice, is_buy);
            }
            catch (global::System.Exception __ex) {
                @__env.ThrowExisting(__ex);
            }
        }
        
        /// <summary>
        /// alias and oid are converted. The state, action and delQty ints are forwarded in order,
        /// ending the list of entry points registered by __Init.
        /// </summary>
        private static void on_order_deleted14(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle __obj, global::net.sf.jni4net.utils.JniLocalHandle alias, global::net.sf.jni4net.utils.JniLocalHandle oid, int enumOrderNotifyState, int eOrderAction, int delQty) {
            global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
            try {
                global::DallaNix.Adapter.IListenerBase @_this = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.IListenerBase>(@__env, __obj);
                @_this.on_order_deleted(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, alias), global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, oid), enumOrderNotifyState, eOrderAction, delQty);
            }
            catch (global::System.Exception __ex) {
                @__env.ThrowExisting(__ex);
            }
        }
        
        /// <summary>
        /// Factory object through which jni4net gets a new __IListenerBase when it needs a .NET
        /// proxy for a Java listener. It is the only code that reaches the private constructor.
        /// </summary>
        internal sealed class ContructionHelper : global::net.sf.jni4net.utils.IConstructionHelper {
            
            /// <summary>
            /// Returns a fresh proxy bound to the given environment. The Java reference itself is
            /// not set here, so it is left to the runtime that asked for the proxy.
            /// </summary>
            public global::net.sf.jni4net.jni.IJvmProxy CreateProxy(global::net.sf.jni4net.jni.JNIEnv @__env) {
                return new global::DallaNix.Adapter.__IListenerBase(@__env);
            }
        }
    }
}
