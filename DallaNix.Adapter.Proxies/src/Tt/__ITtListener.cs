/*
 * Bridges the ITtListener interface between .NET and a Java runtime through jni4net, in both
 * directions. When .NET code holds a Java listener, the public methods forward each call to the
 * Java object: they convert the arguments, then invoke the Java method through a cached method id.
 * When Java calls native listener methods, the private static entry points convert the JNI handles
 * back into .NET values and dispatch to the .NET ITtListener behind the Java object. InitJNI must
 * fill the method ids before any forwarding call, and __Init supplies the table that binds the
 * Java native names to the static entry points. Both paths share the JNI signature strings, so
 * those strings must stay identical in every place they appear.
 */
namespace DallaNix.Adapter.Tt {
    using System;
    using net.sf.jni4net.attributes;
    
    
    [ClrWrapperAttribute(typeof(global::DallaNix.Adapter.Tt.ITtListener), typeof(global::DallaNix.Adapter.Tt.ITtListener_))]
    [JavaProxyAttribute(typeof(global::DallaNix.Adapter.Tt.ITtListener), typeof(global::DallaNix.Adapter.Tt.ITtListener_))]
    internal sealed partial class __ITtListener : java.lang.Object, global::DallaNix.Adapter.Tt.ITtListener {
        
        /// <summary>
        /// Holds the Java class handed to InitJNI. It is declared with new so that it hides the
        /// inherited java.lang.Object field, so this proxy keeps its own class reference for method
        /// lookups.
        /// </summary>
        internal new static global::java.lang.Class staticClass;
        
        /// <summary>
        /// Each MethodId field caches the JNI id of one Java listener method and is assigned only
        /// in InitJNI. The numeric suffix matches the order used in InitJNI and __Init and keeps
        /// the ids unique where Java names repeat, as with the two add_listener overloads.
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
        /// Id of the second add_listener overload, which takes an ITtProvider instead of an
        /// IProviderBase. Only the JNI signature tells it apart from j4n_add_listener0, because
        /// both share the Java name add_listener.
        /// </summary>
        internal static global::net.sf.jni4net.jni.MethodId j4n_add_listener15;
        
        /// <summary>
        /// Private, so instances come only from ContructionHelper.CreateProxy, which jni4net calls
        /// when it must wrap a Java object as this proxy.
        /// </summary>
        private __ITtListener(global::net.sf.jni4net.jni.JNIEnv __env) : 
                base(__env) {
        }
        
        /// <summary>
        /// Resolves every Java method id against the given class. No other code in this class
        /// assigns these static fields, so the forwarding methods below would pass unset ids if
        /// this step had not run first.
        /// </summary>
        static void InitJNI(global::net.sf.jni4net.jni.JNIEnv __env, global::java.lang.Class __class) {
            // The class is stored before the lookups because each GetMethodID call below reads it
            // back from this static field.
            global::DallaNix.Adapter.Tt.__ITtListener.staticClass = __class;
            global::DallaNix.Adapter.Tt.__ITtListener.j4n_add_listener0 = __env.GetMethodID(global::DallaNix.Adapter.Tt.__ITtListener.staticClass, @"add_listener", @"(Ldallanix/adapter/IProviderBase;)V");
            global::DallaNix.Adapter.Tt.__ITtListener.j4n_add_instrument1 = __env.GetMethodID(global::DallaNix.Adapter.Tt.__ITtListener.staticClass, @"add_instrument", @"(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;DD)V");
            global::DallaNix.Adapter.Tt.__ITtListener.j4n_instrument_not_found2 = __env.GetMethodID(global::DallaNix.Adapter.Tt.__ITtListener.staticClass, @"instrument_not_found", @"(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V");
            global::DallaNix.Adapter.Tt.__ITtListener.j4n_on_depth_incr3 = __env.GetMethodID(global::DallaNix.Adapter.Tt.__ITtListener.staticClass, @"on_depth_incr", @"(Ljava/lang/String;Z[I[I)V");
            global::DallaNix.Adapter.Tt.__ITtListener.j4n_on_snapshot4 = __env.GetMethodID(global::DallaNix.Adapter.Tt.__ITtListener.staticClass, @"on_snapshot", @"(Ljava/lang/String;DIDI)V");
            global::DallaNix.Adapter.Tt.__ITtListener.j4n_on_trade5 = __env.GetMethodID(global::DallaNix.Adapter.Tt.__ITtListener.staticClass, @"on_trade", @"(Ljava/lang/String;DIII)V");
            global::DallaNix.Adapter.Tt.__ITtListener.j4n_on_aux6 = __env.GetMethodID(global::DallaNix.Adapter.Tt.__ITtListener.staticClass, @"on_aux", @"(Ljava/lang/String;)V");
            global::DallaNix.Adapter.Tt.__ITtListener.j4n_on_warn7 = __env.GetMethodID(global::DallaNix.Adapter.Tt.__ITtListener.staticClass, @"on_warn", @"(Ljava/lang/String;Z)V");
            // The fourth parameter is a String rather than a number. avg_price therefore crosses
            // the bridge as text, while pnl is a double and the position and working counts are
            // ints.
            global::DallaNix.Adapter.Tt.__ITtListener.j4n_on_status8 = __env.GetMethodID(global::DallaNix.Adapter.Tt.__ITtListener.staticClass, @"on_status", @"(Ljava/lang/String;DILjava/lang/String;III)V");
            global::DallaNix.Adapter.Tt.__ITtListener.j4n_on_order_rejected9 = __env.GetMethodID(global::DallaNix.Adapter.Tt.__ITtListener.staticClass, @"on_order_rejected", @"(Ljava/lang/String;Ljava/lang/String;ZDI)V");
            global::DallaNix.Adapter.Tt.__ITtListener.j4n_on_order_submitted10 = __env.GetMethodID(global::DallaNix.Adapter.Tt.__ITtListener.staticClass, @"on_order_submitted", @"(Ljava/lang/String;Ljava/lang/String;ZIIDLjava/lang/String;Ljava/lang/String;)V");
            global::DallaNix.Adapter.Tt.__ITtListener.j4n_on_order_updated11 = __env.GetMethodID(global::DallaNix.Adapter.Tt.__ITtListener.staticClass, @"on_order_updated", @"(Ljava/lang/String;Ljava/lang/String;IIIIDLjava/lang/String;Ljava/lang/String;)V");
            global::DallaNix.Adapter.Tt.__ITtListener.j4n_on_order_filled12 = __env.GetMethodID(global::DallaNix.Adapter.Tt.__ITtListener.staticClass, @"on_order_filled", @"(Ljava/lang/String;Ljava/lang/String;III)V");
            global::DallaNix.Adapter.Tt.__ITtListener.j4n_on_execution13 = __env.GetMethodID(global::DallaNix.Adapter.Tt.__ITtListener.staticClass, @"on_execution", @"(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;IDZ)V");
            global::DallaNix.Adapter.Tt.__ITtListener.j4n_on_order_deleted14 = __env.GetMethodID(global::DallaNix.Adapter.Tt.__ITtListener.staticClass, @"on_order_deleted", @"(Ljava/lang/String;Ljava/lang/String;III)V");
            global::DallaNix.Adapter.Tt.__ITtListener.j4n_add_listener15 = __env.GetMethodID(global::DallaNix.Adapter.Tt.__ITtListener.staticClass, @"add_listener", @"(Ldallanix/adapter/tt/ITtProvider;)V");
        }
        
        /// <summary>
        /// Forwards to the Java listener. The provider is converted with ParFullC2J, the conversion
        /// for full objects, so the Java side receives a Java-visible reference to it rather than a
        /// string or primitive.
        /// </summary>
        public void add_listener(global::DallaNix.Adapter.IProviderBase provider) {
            // Env is the JNI environment tied to this proxy, and every call below goes through it.
            global::net.sf.jni4net.jni.JNIEnv __env = this.Env;
            // Opens a JNI local reference frame for the converted arguments and closes it when the
            // using block ends, so their local references do not pile up across repeated
            // callbacks. Across this class the requested capacity is 10 plus 2 for each parameter:
            // one parameter gives 12, and seven, as in on_status, give 24.
            using (new net.sf.jni4net.jni.LocalFrame(__env, 12)) {
                // CallVoidMethod invokes the Java method through its cached id; the Java return
                // type is V, so no result is read.
                __env.CallVoidMethod(this, global::DallaNix.Adapter.Tt.__ITtListener.j4n_add_listener0, net.sf.jni4net.utils.Convertor.ParFullC2J(__env, provider));
            }
        }
        
        /// <summary>
        /// Capacity 20 follows the 10 plus 2 per parameter rule for five parameters. The three
        /// strings go through ParStrongC2JString, while pips and multiplier, both doubles, pass
        /// through ParPrimC2J because JNI primitives need no local reference.
        /// </summary>
        public void add_instrument(string symbol, string exchange, string type, double pips, double multiplier) {
            global::net.sf.jni4net.jni.JNIEnv __env = this.Env;
            using (new net.sf.jni4net.jni.LocalFrame(__env, 20)) {
                // The argument order must match the descriptor (String, String, String, D, D);
                // swapping two arguments of the same type would still compile and call the Java
                // method without any error.
                __env.CallVoidMethod(this, global::DallaNix.Adapter.Tt.__ITtListener.j4n_add_instrument1, net.sf.jni4net.utils.Convertor.ParStrongC2JString(__env, symbol), net.sf.jni4net.utils.Convertor.ParStrongC2JString(__env, exchange), net.sf.jni4net.utils.Convertor.ParStrongC2JString(__env, type), net.sf.jni4net.utils.Convertor.ParPrimC2J(pips), net.sf.jni4net.utils.Convertor.ParPrimC2J(multiplier));
            }
        }
        
        /// <summary>
        /// Four string parameters give capacity 18. Each string is converted in the same position
        /// as its slot in the descriptor (String x4)V.
        /// </summary>
        public void instrument_not_found(string symbol, string exchange, string type, string msg) {
            global::net.sf.jni4net.jni.JNIEnv __env = this.Env;
            using (new net.sf.jni4net.jni.LocalFrame(__env, 18)) {
                __env.CallVoidMethod(this, global::DallaNix.Adapter.Tt.__ITtListener.j4n_instrument_not_found2, net.sf.jni4net.utils.Convertor.ParStrongC2JString(__env, symbol), net.sf.jni4net.utils.Convertor.ParStrongC2JString(__env, exchange), net.sf.jni4net.utils.Convertor.ParStrongC2JString(__env, type), net.sf.jni4net.utils.Convertor.ParStrongC2JString(__env, msg));
            }
        }
        
        /// <summary>
        /// The two int arrays are copied into Java int arrays by ParArrayPrimC2J. Prices travel
        /// here as ints, while on_snapshot and on_trade carry prices as doubles.
        /// </summary>
        public void on_depth_incr(string alias, bool is_bid, int[] prices, int[] sizes) {
            global::net.sf.jni4net.jni.JNIEnv __env = this.Env;
            using (new net.sf.jni4net.jni.LocalFrame(__env, 18)) {
                // Argument order is alias, is_bid, prices, sizes, matching Z[I[I; the two arrays
                // share a type, so mixing them up would go unnoticed at compile time.
                __env.CallVoidMethod(this, global::DallaNix.Adapter.Tt.__ITtListener.j4n_on_depth_incr3, net.sf.jni4net.utils.Convertor.ParStrongC2JString(__env, alias), net.sf.jni4net.utils.Convertor.ParPrimC2J(is_bid), net.sf.jni4net.utils.Convertor.ParArrayPrimC2J(__env, prices), net.sf.jni4net.utils.Convertor.ParArrayPrimC2J(__env, sizes));
            }
        }
        
        /// <summary>
        /// Five parameters give a frame of 20. Bid and ask are doubles and their sizes are ints,
        /// which matches the descriptor DIDI after the alias string.
        /// </summary>
        public void on_snapshot(string alias, double bid, int bid_size, double ask, int ask_size) {
            global::net.sf.jni4net.jni.JNIEnv __env = this.Env;
            using (new net.sf.jni4net.jni.LocalFrame(__env, 20)) {
                __env.CallVoidMethod(this, global::DallaNix.Adapter.Tt.__ITtListener.j4n_on_snapshot4, net.sf.jni4net.utils.Convertor.ParStrongC2JString(__env, alias), net.sf.jni4net.utils.Convertor.ParPrimC2J(bid), net.sf.jni4net.utils.Convertor.ParPrimC2J(bid_size), net.sf.jni4net.utils.Convertor.ParPrimC2J(ask), net.sf.jni4net.utils.Convertor.ParPrimC2J(ask_size));
            }
        }
        
        public void on_trade(string alias, double price, int size, int aggr, int volume) {
            global::net.sf.jni4net.jni.JNIEnv __env = this.Env;
            using (new net.sf.jni4net.jni.LocalFrame(__env, 20)) {
                __env.CallVoidMethod(this, global::DallaNix.Adapter.Tt.__ITtListener.j4n_on_trade5, net.sf.jni4net.utils.Convertor.ParStrongC2JString(__env, alias), net.sf.jni4net.utils.Convertor.ParPrimC2J(price), net.sf.jni4net.utils.Convertor.ParPrimC2J(size), net.sf.jni4net.utils.Convertor.ParPrimC2J(aggr), net.sf.jni4net.utils.Convertor.ParPrimC2J(volume));
            }
        }
        
        /// <summary>
        /// A single string argument, so the frame capacity is 12, the same as the one-parameter
        /// add_listener.
        /// </summary>
        public void on_aux(string aux) {
            global::net.sf.jni4net.jni.JNIEnv __env = this.Env;
            using (new net.sf.jni4net.jni.LocalFrame(__env, 12)) {
                __env.CallVoidMethod(this, global::DallaNix.Adapter.Tt.__ITtListener.j4n_on_aux6, net.sf.jni4net.utils.Convertor.ParStrongC2JString(__env, aux));
            }
        }
        
        /// <summary>
        /// Two parameters give a frame of 14. show_popup is converted as a JNI boolean, matching
        /// the Z in the descriptor.
        /// </summary>
        public void on_warn(string msg, bool show_popup) {
            global::net.sf.jni4net.jni.JNIEnv __env = this.Env;
            using (new net.sf.jni4net.jni.LocalFrame(__env, 14)) {
                __env.CallVoidMethod(this, global::DallaNix.Adapter.Tt.__ITtListener.j4n_on_warn7, net.sf.jni4net.utils.Convertor.ParStrongC2JString(__env, msg), net.sf.jni4net.utils.Convertor.ParPrimC2J(show_popup));
            }
        }
        
        /// <summary>
        /// Seven parameters, the frame capacity of 24. The mix of double, int, string and three
        /// ints must follow (String D I String III) exactly.
        /// </summary>
        public void on_status(string alias, double pnl, int position, string avg_price, int working_long, int working_short, int volume) {
            global::net.sf.jni4net.jni.JNIEnv __env = this.Env;
            using (new net.sf.jni4net.jni.LocalFrame(__env, 24)) {
                // avg_price is the second string in this call and is converted like alias; pnl and
                // the four int values pass as primitives.
                __env.CallVoidMethod(this, global::DallaNix.Adapter.Tt.__ITtListener.j4n_on_status8, net.sf.jni4net.utils.Convertor.ParStrongC2JString(__env, alias), net.sf.jni4net.utils.Convertor.ParPrimC2J(pnl), net.sf.jni4net.utils.Convertor.ParPrimC2J(position), net.sf.jni4net.utils.Convertor.ParStrongC2JString(__env, avg_price), net.sf.jni4net.utils.Convertor.ParPrimC2J(working_long), net.sf.jni4net.utils.Convertor.ParPrimC2J(working_short), net.sf.jni4net.utils.Convertor.ParPrimC2J(volume));
            }
        }
        
        /// <summary>
        /// Five parameters, capacity 20. The order id oid is a string and q is an int, matching
        /// (String String Z D I).
        /// </summary>
        public void on_order_rejected(string alias, string oid, bool isbuy, double price, int q) {
            global::net.sf.jni4net.jni.JNIEnv __env = this.Env;
            using (new net.sf.jni4net.jni.LocalFrame(__env, 20)) {
                __env.CallVoidMethod(this, global::DallaNix.Adapter.Tt.__ITtListener.j4n_on_order_rejected9, net.sf.jni4net.utils.Convertor.ParStrongC2JString(__env, alias), net.sf.jni4net.utils.Convertor.ParStrongC2JString(__env, oid), net.sf.jni4net.utils.Convertor.ParPrimC2J(isbuy), net.sf.jni4net.utils.Convertor.ParPrimC2J(price), net.sf.jni4net.utils.Convertor.ParPrimC2J(q));
            }
        }
        
        /// <summary>
        /// Eight parameters give capacity 26, the largest after on_order_updated. The order action
        /// and working quantity are both ints and sit next to each other, so their order is
        /// significant.
        /// </summary>
        public void on_order_submitted(string alias, string oid, bool isbuy, int eOrderAction, int wrkQty, double price, string sOrderType, string sOrderTraits) {
            global::net.sf.jni4net.jni.JNIEnv __env = this.Env;
            using (new net.sf.jni4net.jni.LocalFrame(__env, 26)) {
                __env.CallVoidMethod(this, global::DallaNix.Adapter.Tt.__ITtListener.j4n_on_order_submitted10, net.sf.jni4net.utils.Convertor.ParStrongC2JString(__env, alias), net.sf.jni4net.utils.Convertor.ParStrongC2JString(__env, oid), net.sf.jni4net.utils.Convertor.ParPrimC2J(isbuy), net.sf.jni4net.utils.Convertor.ParPrimC2J(eOrderAction), net.sf.jni4net.utils.Convertor.ParPrimC2J(wrkQty), net.sf.jni4net.utils.Convertor.ParPrimC2J(price), net.sf.jni4net.utils.Convertor.ParStrongC2JString(__env, sOrderType), net.sf.jni4net.utils.Convertor.ParStrongC2JString(__env, sOrderTraits));
            }
        }
        
        /// <summary>
        /// Nine parameters give capacity 28. Four consecutive ints (notify state, action, filled
        /// quantity, remaining quantity) must keep the IIII order of the descriptor, since the
        /// types cannot catch a swap.
        /// </summary>
        public void on_order_updated(string alias, string oid, int enumOrderNotifyState, int eOrderAction, int filledQty, int remainingQty, double updPrice, string sOrderType, string sOrderTraits) {
            global::net.sf.jni4net.jni.JNIEnv __env = this.Env;
            using (new net.sf.jni4net.jni.LocalFrame(__env, 28)) {
                __env.CallVoidMethod(this, global::DallaNix.Adapter.Tt.__ITtListener.j4n_on_order_updated11, net.sf.jni4net.utils.Convertor.ParStrongC2JString(__env, alias), net.sf.jni4net.utils.Convertor.ParStrongC2JString(__env, oid), net.sf.jni4net.utils.Convertor.ParPrimC2J(enumOrderNotifyState), net.sf.jni4net.utils.Convertor.ParPrimC2J(eOrderAction), net.sf.jni4net.utils.Convertor.ParPrimC2J(filledQty), net.sf.jni4net.utils.Convertor.ParPrimC2J(remainingQty), net.sf.jni4net.utils.Convertor.ParPrimC2J(updPrice), net.sf.jni4net.utils.Convertor.ParStrongC2JString(__env, sOrderType), net.sf.jni4net.utils.Convertor.ParStrongC2JString(__env, sOrderTraits));
            }
        }
        
        /// <summary>
        /// Five parameters, capacity 20. State, filled and remaining quantities are three ints
        /// matching the III at the end of the descriptor.
        /// </summary>
        public void on_order_filled(string alias, string oid, int enumOrderNotifyState, int fillQty, int remainedQty) {
            global::net.sf.jni4net.jni.JNIEnv __env = this.Env;
            using (new net.sf.jni4net.jni.LocalFrame(__env, 20)) {
                __env.CallVoidMethod(this, global::DallaNix.Adapter.Tt.__ITtListener.j4n_on_order_filled12, net.sf.jni4net.utils.Convertor.ParStrongC2JString(__env, alias), net.sf.jni4net.utils.Convertor.ParStrongC2JString(__env, oid), net.sf.jni4net.utils.Convertor.ParPrimC2J(enumOrderNotifyState), net.sf.jni4net.utils.Convertor.ParPrimC2J(fillQty), net.sf.jni4net.utils.Convertor.ParPrimC2J(remainedQty));
            }
        }
        
        /// <summary>
        /// Six parameters, capacity 22. fillTime is carried as a string, not a numeric time, and
        /// is_buy comes last as the boolean Z.
        /// </summary>
        public void on_execution(string alias, string oid, string fillTime, int fillQty, double fillPrice, bool is_buy) {
            global::net.sf.jni4net.jni.JNIEnv __env = this.Env;
            using (new net.sf.jni4net.jni.LocalFrame(__env, 22)) {
                __env.CallVoidMethod(this, global::DallaNix.Adapter.Tt.__ITtListener.j4n_on_execution13, net.sf.jni4net.utils.Convertor.ParStrongC2JString(__env, alias), net.sf.jni4net.utils.Convertor.ParStrongC2JString(__env, oid), net.sf.jni4net.utils.Convertor.ParStrongC2JString(__env, fillTime), net.sf.jni4net.utils.Convertor.ParPrimC2J(fillQty), net.sf.jni4net.utils.Convertor.ParPrimC2J(fillPrice), net.sf.jni4net.utils.Convertor.ParPrimC2J(is_buy));
            }
        }
        
        /// <summary>
        /// Five parameters, capacity 20. The three trailing ints are notify state, order action and
        /// deleted quantity, in that order.
        /// </summary>
        public void on_order_deleted(string alias, string oid, int enumOrderNotifyState, int eOrderAction, int delQty) {
            global::net.sf.jni4net.jni.JNIEnv __env = this.Env;
            using (new net.sf.jni4net.jni.LocalFrame(__env, 20)) {
                __env.CallVoidMethod(this, global::DallaNix.Adapter.Tt.__ITtListener.j4n_on_order_deleted14, net.sf.jni4net.utils.Convertor.ParStrongC2JString(__env, alias), net.sf.jni4net.utils.Convertor.ParStrongC2JString(__env, oid), net.sf.jni4net.utils.Convertor.ParPrimC2J(enumOrderNotifyState), net.sf.jni4net.utils.Convertor.ParPrimC2J(eOrderAction), net.sf.jni4net.utils.Convertor.ParPrimC2J(delQty));
            }
        }
        
        public void add_listener(global::DallaNix.Adapter.Tt.ITtProvider provider) {
            global::net.sf.jni4net.jni.JNIEnv __env = this.Env;
            using (new net.sf.jni4net.jni.LocalFrame(__env, 12)) {
                __env.CallVoidMethod(this, global::DallaNix.Adapter.Tt.__ITtListener.j4n_add_listener15, net.sf.jni4net.utils.Convertor.ParFullC2J(__env, provider));
            }
        }
        
        /// <summary>
        /// Builds the registration table that binds each Java native method to a static method of
        /// this class. Each entry gives the Java name, the C# method name and the JNI signature,
        /// and that signature must equal the one used in InitJNI.
        /// </summary>
        private static global::System.Collections.Generic.List<global::net.sf.jni4net.jni.JNINativeMethod> __Init(global::net.sf.jni4net.jni.JNIEnv __env, global::java.lang.Class __class) {
            System.Type __type = typeof(__ITtListener);
            System.Collections.Generic.List<global::net.sf.jni4net.jni.JNINativeMethod> jni_methods = new System.Collections.Generic.List<global::net.sf.jni4net.jni.JNINativeMethod>();
            // The second argument names the static C# method below. add_listener0 and
            // add_listener15 let the two overloads that share the Java name add_listener reach
            // separate handlers.
            jni_methods.Add(net.sf.jni4net.jni.JNINativeMethod.Create(__type, @"add_listener", @"add_listener0", @"(Ldallanix/adapter/IProviderBase;)V"));
            jni_methods.Add(net.sf.jni4net.jni.JNINativeMethod.Create(__type, @"add_instrument", @"add_instrument1", @"(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;DD)V"));
            jni_methods.Add(net.sf.jni4net.jni.JNINativeMethod.Create(__type, @"instrument_not_found", @"instrument_not_found2", @"(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V"));
            jni_methods.Add(net.sf.jni4net.jni.JNINativeMethod.Create(__type, @"on_depth_incr", @"on_depth_incr3", @"(Ljava/lang/String;Z[I[I)V"));
            jni_methods.Add(net.sf.jni4net.jni.JNINativeMethod.Create(__type, @"on_snapshot", @"on_snapshot4", @"(Ljava/lang/String;DIDI)V"));
            jni_methods.Add(net.sf.jni4net.jni.JNINativeMethod.Create(__type, @"on_trade", @"on_trade5", @"(Ljava/lang/String;DIII)V"));
            jni_methods.Add(net.sf.jni4net.jni.JNINativeMethod.Create(__type, @"on_aux", @"on_aux6", @"(Ljava/lang/String;)V"));
            jni_methods.Add(net.sf.jni4net.jni.JNINativeMethod.Create(__type, @"on_warn", @"on_warn7", @"(Ljava/lang/String;Z)V"));
            jni_methods.Add(net.sf.jni4net.jni.JNINativeMethod.Create(__type, @"on_status", @"on_status8", @"(Ljava/lang/String;DILjava/lang/String;III)V"));
            jni_methods.Add(net.sf.jni4net.jni.JNINativeMethod.Create(__type, @"on_order_rejected", @"on_order_rejected9", @"(Ljava/lang/String;Ljava/lang/String;ZDI)V"));
            jni_methods.Add(net.sf.jni4net.jni.JNINativeMethod.Create(__type, @"on_order_submitted", @"on_order_submitted10", @"(Ljava/lang/String;Ljava/lang/String;ZIIDLjava/lang/String;Ljava/lang/String;)V"));
            jni_methods.Add(net.sf.jni4net.jni.JNINativeMethod.Create(__type, @"on_order_updated", @"on_order_updated11", @"(Ljava/lang/String;Ljava/lang/String;IIIIDLjava/lang/String;Ljava/lang/String;)V"));
            jni_methods.Add(net.sf.jni4net.jni.JNINativeMethod.Create(__type, @"on_order_filled", @"on_order_filled12", @"(Ljava/lang/String;Ljava/lang/String;III)V"));
            jni_methods.Add(net.sf.jni4net.jni.JNINativeMethod.Create(__type, @"on_execution", @"on_execution13", @"(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;IDZ)V"));
            jni_methods.Add(net.sf.jni4net.jni.JNINativeMethod.Create(__type, @"on_order_deleted", @"on_order_deleted14", @"(Ljava/lang/String;Ljava/lang/String;III)V"));
            // Final entry, for the ITtProvider overload. It is registered under the same Java name
            // as the first entry and told apart only by its signature.
            jni_methods.Add(net.sf.jni4net.jni.JNINativeMethod.Create(__type, @"add_listener", @"add_listener15", @"(Ldallanix/adapter/tt/ITtProvider;)V"));
            // The list holds one entry per Java method, sixteen in all, in the same order as the
            // method ids resolved in InitJNI.
            return jni_methods;
        }
        
        /// <summary>
        /// Implements jni4net's construction hook. It is the only place here that calls the private
        /// constructor, producing the proxy that wraps a Java listener object.
        /// </summary>
        internal sealed class ContructionHelper : global::net.sf.jni4net.utils.IConstructionHelper {
            
            /// <summary>
            /// Builds a fresh proxy bound to the given environment; the Java object it stands for
            /// is attached by jni4net, not by this method.
            /// </summary>
            public global::net.sf.jni4net.jni.IJvmProxy CreateProxy(global::net.sf.jni4net.jni.JNIEnv __env) {
                return new global::DallaNix.Adapter.Tt.__ITtListener(__env);
            }
        }
        
        /// <summary>
        /// Entry point Java reaches for add_listener with an IProviderBase. __obj is the Java
        /// object whose native method ran, and __provider is the JNI handle of the argument.
        /// </summary>
        private static void add_listener0(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj, global::net.sf.jni4net.utils.JniLocalHandle __provider) {
            // Wraps the raw environment pointer supplied by the JVM, because these static
            // callbacks receive no proxy instance or Env property to use.
            global::net.sf.jni4net.jni.JNIEnv __env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
            try {
                // Resolves the Java object to the .NET ITtListener it stands for, and the call
                // below runs on that object.
                global::DallaNix.Adapter.Tt.ITtListener @__obj0 = net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Tt.ITtListener>(__env, @__obj);
                // The provider handle is converted with FullJ2C into an IProviderBase before
                // dispatch, so the .NET listener receives a .NET object, not a raw handle.
                @__obj0.add_listener(net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.IProviderBase>(__env, __provider));
            }
            catch (global::System.Exception __ex) {
                // Any .NET exception from conversion or from the listener is passed to
                // ThrowExisting, so it is raised in the Java caller instead of unwinding through
                // the native call frame.
                __env.ThrowExisting(__ex);
            }
        }
        
        /// <summary>
        /// String arguments arrive as JNI handles and are converted with StrongJ2CString. pips and
        /// multiplier arrive as plain doubles and are passed on unchanged.
        /// </summary>
        private static void add_instrument1(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj, global::net.sf.jni4net.utils.JniLocalHandle __symbol, global::net.sf.jni4net.utils.JniLocalHandle __exchange, global::net.sf.jni4net.utils.JniLocalHandle __type, double __pips, double __multiplier) {
            global::net.sf.jni4net.jni.JNIEnv __env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
            try {
                global::DallaNix.Adapter.Tt.ITtListener @__obj0 = net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Tt.ITtListener>(__env, @__obj);
                // Argument order mirrors the registered signature (String x3, D, D); the three
                // strings are converted in the same position as the Java parameters.
                @__obj0.add_instrument(net.sf.jni4net.utils.Convertor.StrongJ2CString(__env, __symbol), net.sf.jni4net.utils.Convertor.StrongJ2CString(__env, __exchange), net.sf.jni4net.utils.Convertor.StrongJ2CString(__env, __type), __pips, __multiplier);
            }
            catch (global::System.Exception __ex) {
                __env.ThrowExisting(__ex);
            }
        }
        
        /// <summary>
        /// Converts all four string handles and forwards them to instrument_not_found on the .NET
        /// listener, in the order symbol, exchange, type, msg.
        /// </summary>
        private static void instrument_not_found2(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj, global::net.sf.jni4net.utils.JniLocalHandle __symbol, global::net.sf.jni4net.utils.JniLocalHandle __exchange, global::net.sf.jni4net.utils.JniLocalHandle __type, global::net.sf.jni4net.utils.JniLocalHandle __msg) {
            global::net.sf.jni4net.jni.JNIEnv __env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
            try {
                global::DallaNix.Adapter.Tt.ITtListener @__obj0 = net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Tt.ITtListener>(__env, @__obj);
                @__obj0.instrument_not_found(net.sf.jni4net.utils.Convertor.StrongJ2CString(__env, __symbol), net.sf.jni4net.utils.Convertor.StrongJ2CString(__env, __exchange), net.sf.jni4net.utils.Convertor.StrongJ2CString(__env, __type), net.sf.jni4net.utils.Convertor.StrongJ2CString(__env, __msg));
            }
            catch (global::System.Exception __ex) {
                __env.ThrowExisting(__ex);
            }
        }
        
        /// <summary>
        /// The boolean arrives as a bool, while the two arrays arrive as handles. ArrayPrimJ2Cint
        /// copies each Java int array into a .NET int array before dispatch.
        /// </summary>
        private static void on_depth_incr3(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj, global::net.sf.jni4net.utils.JniLocalHandle __alias, bool __is_bid, global::net.sf.jni4net.utils.JniLocalHandle __prices, global::net.sf.jni4net.utils.JniLocalHandle __sizes) {
            global::net.sf.jni4net.jni.JNIEnv __env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
            try {
                global::DallaNix.Adapter.Tt.ITtListener @__obj0 = net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Tt.ITtListener>(__env, @__obj);
                @__obj0.on_depth_incr(net.sf.jni4net.utils.Convertor.StrongJ2CString(__env, __alias), __is_bid, net.sf.jni4net.utils.Convertor.ArrayPrimJ2Cint(__env, __prices), net.sf.jni4net.utils.Convertor.ArrayPrimJ2Cint(__env, __sizes));
            }
            catch (global::System.Exception __ex) {
                __env.ThrowExisting(__ex);
            }
        }
        
        /// <summary>
        /// Only alias needs conversion; the two doubles and two ints of the snapshot are JNI
        /// primitives and pass straight through.
        /// </summary>
        private static void on_snapshot4(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj, global::net.sf.jni4net.utils.JniLocalHandle __alias, double __bid, int __bid_size, double __ask, int __ask_size) {
            global::net.sf.jni4net.jni.JNIEnv __env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
            try {
                global::DallaNix.Adapter.Tt.ITtListener @__obj0 = net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Tt.ITtListener>(__env, @__obj);
                @__obj0.on_snapshot(net.sf.jni4net.utils.Convertor.StrongJ2CString(__env, __alias), __bid, __bid_size, __ask, __ask_size);
            }
            catch (global::System.Exception __ex) {
                __env.ThrowExisting(__ex);
            }
        }
        
        /// <summary>
        /// Converts the alias and passes price as a double and the three int fields unchanged to
        /// on_trade on the .NET listener.
        /// </summary>
        private static void on_trade5(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj, global::net.sf.jni4net.utils.JniLocalHandle __alias, double __price, int __size, int __aggr, int __volume) {
            global::net.sf.jni4net.jni.JNIEnv __env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
            try {
                global::DallaNix.Adapter.Tt.ITtListener @__obj0 = net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Tt.ITtListener>(__env, @__obj);
                @__obj0.on_trade(net.sf.jni4net.utils.Convertor.StrongJ2CString(__env, __alias), __price, __size, __aggr, __volume);
            }
            catch (global::System.Exception __ex) {
                __env.ThrowExisting(__ex);
            }
        }
        
        /// <summary>
        /// A single string handle is converted and passed to on_aux; no other argument crosses
        /// here.
        /// </summary>
        private static void on_aux6(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj, global::net.sf.jni4net.utils.JniLocalHandle __aux) {
            global::net.sf.jni4net.jni.JNIEnv __env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
            try {
                global::DallaNix.Adapter.Tt.ITtListener @__obj0 = net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Tt.ITtListener>(__env, @__obj);
                @__obj0.on_aux(net.sf.jni4net.utils.Convertor.StrongJ2CString(__env, __aux));
            }
            catch (global::System.Exception __ex) {
                __env.ThrowExisting(__ex);
            }
        }
        
        /// <summary>
        /// The message handle is converted to a string, and show_popup arrives as a bool and is
        /// passed unchanged.
        /// </summary>
        private static void on_warn7(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj, global::net.sf.jni4net.utils.JniLocalHandle __msg, bool __show_popup) {
            global::net.sf.jni4net.jni.JNIEnv __env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
            try {
                global::DallaNix.Adapter.Tt.ITtListener @__obj0 = net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Tt.ITtListener>(__env, @__obj);
                @__obj0.on_warn(net.sf.jni4net.utils.Convertor.StrongJ2CString(__env, __msg), __show_popup);
            }
            catch (global::System.Exception __ex) {
                __env.ThrowExisting(__ex);
            }
        }
        
        /// <summary>
        /// avg_price comes in as a handle like alias and needs its own string conversion, while
        /// pnl, position and the three counts are primitives.
        /// </summary>
        private static void on_status8(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj, global::net.sf.jni4net.utils.JniLocalHandle __alias, double __pnl, int __position, global::net.sf.jni4net.utils.JniLocalHandle __avg_price, int __working_long, int __working_short, int __volume) {
            global::net.sf.jni4net.jni.JNIEnv __env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
            try {
                global::DallaNix.Adapter.Tt.ITtListener @__obj0 = net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Tt.ITtListener>(__env, @__obj);
                @__obj0.on_status(net.sf.jni4net.utils.Convertor.StrongJ2CString(__env, __alias), __pnl, __position, net.sf.jni4net.utils.Convertor.StrongJ2CString(__env, __avg_price), __working_long, __working_short, __volume);
            }
            catch (global::System.Exception __ex) {
                __env.ThrowExisting(__ex);
            }
        }
        
        /// <summary>
        /// Converts alias and oid; isbuy, price and q keep their JNI primitive types when passed to
        /// on_order_rejected.
        /// </summary>
        private static void on_order_rejected9(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj, global::net.sf.jni4net.utils.JniLocalHandle __alias, global::net.sf.jni4net.utils.JniLocalHandle __oid, bool __isbuy, double __price, int __q) {
            global::net.sf.jni4net.jni.JNIEnv __env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
            try {
                global::DallaNix.Adapter.Tt.ITtListener @__obj0 = net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Tt.ITtListener>(__env, @__obj);
                @__obj0.on_order_rejected(net.sf.jni4net.utils.Convertor.StrongJ2CString(__env, __alias), net.sf.jni4net.utils.Convertor.StrongJ2CString(__env, __oid), __isbuy, __price, __q);
            }
            catch (global::System.Exception __ex) {
                __env.ThrowExisting(__ex);
            }
        }
        
        /// <summary>
        /// Four of the eight arguments are string handles (alias, oid, order type, order traits)
        /// and are converted in place, while the flag, the two ints and the price pass unchanged.
        /// </summary>
        private static void on_order_submitted10(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj, global::net.sf.jni4net.utils.JniLocalHandle __alias, global::net.sf.jni4net.utils.JniLocalHandle __oid, bool __isbuy, int __eOrderAction, int __wrkQty, double __price, global::net.sf.jni4net.utils.JniLocalHandle __sOrderType, global::net.sf.jni4net.utils.JniLocalHandle __sOrderTraits) {
            global::net.sf.jni4net.jni.JNIEnv __env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
            try {
                global::DallaNix.Adapter.Tt.ITtListener @__obj0 = net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Tt.ITtListener>(__env, @__obj);
                @__obj0.on_order_submitted(net.sf.jni4net.utils.Convertor.StrongJ2CString(__env, __alias), net.sf.jni4net.utils.Convertor.StrongJ2CString(__env, __oid), __isbuy, __eOrderAction, __wrkQty, __price, net.sf.jni4net.utils.Convertor.StrongJ2CString(__env, __sOrderType), net.sf.jni4net.utils.Convertor.StrongJ2CString(__env, __sOrderTraits));
            }
            catch (global::System.Exception __ex) {
                __env.ThrowExisting(__ex);
            }
        }
        
        /// <summary>
        /// Nine arguments: three string conversions and six primitives. The four ints reach
        /// on_order_updated in the same IIII order that Java supplied them.
        /// </summary>
        private static void on_order_updated11(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj, global::net.sf.jni4net.utils.JniLocalHandle __alias, global::net.sf.jni4net.utils.JniLocalHandle __oid, int __enumOrderNotifyState, int __eOrderAction, int __filledQty, int __remainingQty, double __updPrice, global::net.sf.jni4net.utils.JniLocalHandle __sOrderType, global::net.sf.jni4net.utils.JniLocalHandle __sOrderTraits) {
            global::net.sf.jni4net.jni.JNIEnv __env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
            try {
                global::DallaNix.Adapter.Tt.ITtListener @__obj0 = net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Tt.ITtListener>(__env, @__obj);
                @__obj0.on_order_updated(net.sf.jni4net.utils.Convertor.StrongJ2CString(__env, __alias), net.sf.jni4net.utils.Convertor.StrongJ2CString(__env, __oid), __enumOrderNotifyState, __eOrderAction, __filledQty, __remainingQty, __updPrice, net.sf.jni4net.utils.Convertor.StrongJ2CString(__env, __sOrderType), net.sf.jni4net.utils.Convertor.StrongJ2CString(__env, __sOrderTraits));
            }
            catch (global::System.Exception __ex) {
                __env.ThrowExisting(__ex);
            }
        }
        
        /// <summary>
        /// Converts alias and oid, then passes state, filled and remaining quantities to
        /// on_order_filled in that order.
        /// </summary>
        private static void on_order_filled12(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj, global::net.sf.jni4net.utils.JniLocalHandle __alias, global::net.sf.jni4net.utils.JniLocalHandle __oid, int __enumOrderNotifyState, int __fillQty, int __remainedQty) {
            global::net.sf.jni4net.jni.JNIEnv __env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
            try {
                global::DallaNix.Adapter.Tt.ITtListener @__obj0 = net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Tt.ITtListener>(__env, @__obj);
                @__obj0.on_order_filled(net.sf.jni4net.utils.Convertor.StrongJ2CString(__env, __alias), net.sf.jni4net.utils.Convertor.StrongJ2CString(__env, __oid), __enumOrderNotifyState, __fillQty, __remainedQty);
            }
            catch (global::System.Exception __ex) {
                __env.ThrowExisting(__ex);
            }
        }
        
        /// <summary>
        /// Three string handles are converted (alias, oid, fillTime), then the quantity, price and
        /// buy flag pass through as int, double and bool.
        /// </summary>
        private static void on_execution13(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj, global::net.sf.jni4net.utils.JniLocalHandle __alias, global::net.sf.jni4net.utils.JniLocalHandle __oid, global::net.sf.jni4net.utils.JniLocalHandle __fillTime, int __fillQty, double __fillPrice, bool __is_buy) {
            global::net.sf.jni4net.jni.JNIEnv __env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
            try {
                global::DallaNix.Adapter.Tt.ITtListener @__obj0 = net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Tt.ITtListener>(__env, @__obj);
                @__obj0.on_execution(net.sf.jni4net.utils.Convertor.StrongJ2CString(__env, __alias), net.sf.jni4net.utils.Convertor.StrongJ2CString(__env, __oid), net.sf.jni4net.utils.Convertor.StrongJ2CString(__env, __fillTime), __fillQty, __fillPrice, __is_buy);
            }
            catch (global::System.Exception __ex) {
                __env.ThrowExisting(__ex);
            }
        }
        
        /// <summary>
        /// Converts alias and oid and forwards notify state, order action and deleted quantity to
        /// on_order_deleted.
        /// </summary>
        private static void on_order_deleted14(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj, global::net.sf.jni4net.utils.JniLocalHandle __alias, global::net.sf.jni4net.utils.JniLocalHandle __oid, int __enumOrderNotifyState, int __eOrderAction, int __delQty) {
            global::net.sf.jni4net.jni.JNIEnv __env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
            try {
                global::DallaNix.Adapter.Tt.ITtListener @__obj0 = net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Tt.ITtListener>(__env, @__obj);
                @__obj0.on_order_deleted(net.sf.jni4net.utils.Convertor.StrongJ2CString(__env, __alias), net.sf.jni4net.utils.Convertor.StrongJ2CString(__env, __oid), __enumOrderNotifyState, __eOrderAction, __delQty);
            }
            catch (global::System.Exception __ex) {
                __env.ThrowExisting(__ex);
            }
        }
        
        /// <summary>
        /// Handler for the ITtProvider overload of add_listener, registered under the name
        /// add_listener15 so it stays apart from add_listener0.
        /// </summary>
        private static void add_listener15(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj, global::net.sf.jni4net.utils.JniLocalHandle __provider) {
            global::net.sf.jni4net.jni.JNIEnv __env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
            try {
                global::DallaNix.Adapter.Tt.ITtListener @__obj0 = net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Tt.ITtListener>(__env, @__obj);
                // The provider handle is converted to ITtProvider, not IProviderBase, so overload
                // resolution on the .NET listener picks the ITtProvider variant.
                @__obj0.add_listener(net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Tt.ITtProvider>(__env, __provider));
            }
            catch (global::System.Exception __ex) {
                // As in every handler here, the failure is handed to Java through ThrowExisting,
                // so the native method returns normally with a Java exception pending.
                __env.ThrowExisting(__ex);
            }
        }
    }
}
