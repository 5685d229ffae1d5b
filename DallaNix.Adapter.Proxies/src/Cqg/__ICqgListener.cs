/*
 * Bridges a Java listener interface and its CLR counterpart through jni4net in both directions.
 * For calls from .NET, each public instance method opens a JNI local frame, converts its arguments
 * to Java values and invokes the matching Java method through a method ID that InitJNI resolved
 * once and stored in a static field. For calls from Java, __Init lists static native entry points;
 * each one wraps the JNI environment, maps the Java target and arguments to CLR objects, calls the
 * real ICqgListener and turns any .NET exception into a Java one. The numeric suffix on each field
 * and entry point ties one Java signature together across InitJNI, __Init and the callbacks, so
 * these three lists must stay aligned.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using net.sf.jni4net.attributes;
using net.sf.jni4net.utils;
using Console = System.Console;

#pragma warning disable 109
namespace DallaNix.Adapter.Cqg {
    /// <summary>
    /// Class __ICqgListener
    /// </summary>
    [global::net.sf.jni4net.attributes.ClrWrapperAttribute(typeof(global::DallaNix.Adapter.Cqg.ICqgListener), typeof(global::DallaNix.Adapter.Cqg.ICqgListener_))]
    [global::net.sf.jni4net.attributes.JavaProxyAttribute(typeof(global::DallaNix.Adapter.Cqg.ICqgListener), typeof(global::DallaNix.Adapter.Cqg.ICqgListener_))]
    internal sealed class __ICqgListener : global::java.lang.Object, global::DallaNix.Adapter.Cqg.ICqgListener, global::DallaNix.Adapter.IListenerBase
    {
        /// <summary>
        /// The Java class that every method ID below was looked up on, stored by InitJNI. The new
        /// modifier hides the staticClass inherited from java.lang.Object, so this type keeps its
        /// own class reference.
        /// </summary>
        internal static new global::java.lang.Class staticClass;
        /// <summary>
        /// Method IDs with suffixes 0 through 14 pair with the callbacks that cast to IListenerBase
        /// before calling. Each is filled in by InitJNI and read by the instance method with the
        /// same name and parameter list. A JNI method ID belongs to the class it was resolved on,
        /// here staticClass.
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
        /// Suffixes 15 through 24 pair with the callbacks that call ICqgListener directly, without
        /// the IListenerBase cast. Several names repeat earlier ones, such as add_listener at 0 and
        /// 15. Java tells such overloads apart only by their signature strings, so the suffix, not
        /// the name, selects the method.
        /// </summary>
        internal static global::net.sf.jni4net.jni.MethodId j4n_add_listener15;
        internal static global::net.sf.jni4net.jni.MethodId j4n_add_instrument16;
        internal static global::net.sf.jni4net.jni.MethodId j4n_instrument_not_found17;
        internal static global::net.sf.jni4net.jni.MethodId j4n_on_order_rejected18;
        internal static global::net.sf.jni4net.jni.MethodId j4n_on_order_submitted19;
        internal static global::net.sf.jni4net.jni.MethodId j4n_on_order_updated20;
        internal static global::net.sf.jni4net.jni.MethodId j4n_on_execution21;
        /// <summary>
        /// on_order_canceled has no twin among suffixes 0 through 14, unlike most names in this
        /// group.
        /// </summary>
        internal static global::net.sf.jni4net.jni.MethodId j4n_on_order_canceled22;
        internal static global::net.sf.jni4net.jni.MethodId j4n_on_order_filled23;
        /// <summary>
        /// The only method ID here whose Java method returns a value rather than void.
        /// </summary>
        internal static global::net.sf.jni4net.jni.MethodId j4n_select_account24;
        
        /// <summary>
        /// Takes no Java reference of its own; it only hands the environment to the
        /// java.lang.Object base. ContructionHelper at the end of this class is its caller.
        /// </summary>
        private __ICqgListener(global::net.sf.jni4net.jni.JNIEnv @__env) : 
                base(@__env)
        {
        }
        
        /// <summary>
        /// Resolves all 25 method IDs against the given class and keeps them in the static fields.
        /// It has to have run before any public instance method is used, because every one of those
        /// reads a field set here.
        /// </summary>
        private static void InitJNI(global::net.sf.jni4net.jni.JNIEnv @__env, java.lang.Class @__class)
        {
            // Stored first because each GetMethodID call below passes @staticClass, not @__class.
            staticClass = @__class;
            // The descriptor uses standard JNI syntax: L...; is an object of that Java type, and
            // the V after the parentheses is a void return. So this is one parameter of type
            // dallanix.adapter.IProviderBase returning nothing. The string has to match the Java
            // declaration exactly for GetMethodID to find the method.
            j4n_add_listener0 = @__env.GetMethodID(@staticClass, "add_listener", "(Ldallanix/adapter/IProviderBase;)V");
            // Three java.lang.String parameters followed by D D, two doubles, return void; this
            // lines up with symbol, exchange, type, pips and multiplier.
            j4n_add_instrument1 = @__env.GetMethodID(@staticClass, "add_instrument", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;DD)V");
            j4n_instrument_not_found2 = @__env.GetMethodID(@staticClass, "instrument_not_found", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V");
            j4n_on_depth_incr3 = @__env.GetMethodID(@staticClass, "on_depth_incr", "(Ljava/lang/String;Z[I[I)V");
            // Decoded: String, double, int, double, int. That is alias, bid, bid_size, ask,
            // ask_size in that order.
            j4n_on_snapshot4 = @__env.GetMethodID(@staticClass, "on_snapshot", "(Ljava/lang/String;DIDI)V");
            j4n_on_trade5 = @__env.GetMethodID(@staticClass, "on_trade", "(Ljava/lang/String;DIII)V");
            j4n_on_aux6 = @__env.GetMethodID(@staticClass, "on_aux", "(Ljava/lang/String;)V");
            j4n_on_warn7 = @__env.GetMethodID(@staticClass, "on_warn", "(Ljava/lang/String;Z)V");
            j4n_on_status8 = @__env.GetMethodID(@staticClass, "on_status", "(Ljava/lang/String;DILjava/lang/String;III)V");
            // String, String, boolean, double, int: alias, oid, isbuy, price, q. The overload with
            // suffix 18 adds a trailing String.
            j4n_on_order_rejected9 = @__env.GetMethodID(@staticClass, "on_order_rejected", "(Ljava/lang/String;Ljava/lang/String;ZDI)V");
            // Eight parameters: two Strings, Z, I, I, D, then two more Strings, matching the
            // proxy's alias, oid, isbuy, eOrderAction, wrkQty, price, sOrderType, sOrderTraits.
            j4n_on_order_submitted10 = @__env.GetMethodID(@staticClass, "on_order_submitted", "(Ljava/lang/String;Ljava/lang/String;ZIIDLjava/lang/String;Ljava/lang/String;)V");
            // Nine parameters, the largest signature in this class: four ints between oid and the
            // double updPrice.
            j4n_on_order_updated11 = @__env.GetMethodID(@staticClass, "on_order_updated", "(Ljava/lang/String;Ljava/lang/String;IIIIDLjava/lang/String;Ljava/lang/String;)V");
            j4n_on_order_filled12 = @__env.GetMethodID(@staticClass, "on_order_filled", "(Ljava/lang/String;Ljava/lang/String;III)V");
            j4n_on_execution13 = @__env.GetMethodID(@staticClass, "on_execution", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;IDZ)V");
            j4n_on_order_deleted14 = @__env.GetMethodID(@staticClass, "on_order_deleted", "(Ljava/lang/String;Ljava/lang/String;III)V");
            // Same Java name as suffix 0 but a different parameter type in the descriptor,
            // dallanix/adapter/cqg/ICqgProvider, so both overloads get their own method ID.
            j4n_add_listener15 = @__env.GetMethodID(@staticClass, "add_listener", "(Ldallanix/adapter/cqg/ICqgProvider;)V");
            // Two Strings and two doubles: unlike suffix 1, there is no separate exchange or type
            // string.
            j4n_add_instrument16 = @__env.GetMethodID(@staticClass, "add_instrument", "(Ljava/lang/String;Ljava/lang/String;DD)V");
            j4n_instrument_not_found17 = @__env.GetMethodID(@staticClass, "instrument_not_found", "(Ljava/lang/String;Ljava/lang/String;)V");
            // Identical to the suffix 9 signature except for the extra String at the end, which
            // carries msg.
            j4n_on_order_rejected18 = @__env.GetMethodID(@staticClass, "on_order_rejected", "(Ljava/lang/String;Ljava/lang/String;ZDILjava/lang/String;)V");
            j4n_on_order_submitted19 = @__env.GetMethodID(@staticClass, "on_order_submitted", "(Ljava/lang/String;Ljava/lang/String;ZDI)V");
            j4n_on_order_updated20 = @__env.GetMethodID(@staticClass, "on_order_updated", "(Ljava/lang/String;Ljava/lang/String;DII)V");
            j4n_on_execution21 = @__env.GetMethodID(@staticClass, "on_execution", "(Ljava/lang/String;Ljava/lang/String;DI)V");
            j4n_on_order_canceled22 = @__env.GetMethodID(@staticClass, "on_order_canceled", "(Ljava/lang/String;Ljava/lang/String;)V");
            j4n_on_order_filled23 = @__env.GetMethodID(@staticClass, "on_order_filled", "(Ljava/lang/String;Ljava/lang/String;)V");
            j4n_select_account24 = @__env.GetMethodID(@staticClass, "select_account", "(Ljava/lang/String;)I");
        }

        /// <summary>
        /// Forwards to the Java add_listener overload that takes IProviderBase. ParFullC2J turns
        /// the CLR provider into a JNI reference the Java side can receive.
        /// </summary>
        public void add_listener(global::DallaNix.Adapter.IProviderBase provider)
        {
            // A JNIEnv belongs to one thread under JNI, so each call takes it from Env at call
            // time rather than keeping it in a field.
            global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
            // The local frame collects the references that argument conversion creates and
            // releases them when the using block ends, so repeated calls don't pile up local
            // references. Capacities across this class follow 10 plus 2 per parameter: one
            // parameter here gives 12.
            using (var __local_ref_frame = new global::net.sf.jni4net.jni.LocalFrame(@__env, 12)){
                @__env.CallVoidMethod(this, __ICqgListener.j4n_add_listener0, net.sf.jni4net.utils.Convertor.ParFullC2J<global::DallaNix.Adapter.IProviderBase>(@__env, provider));
            }
        }
        
        /// <summary>
        /// Strings become Java strings inside the frame; the doubles pass through ParPrimC2J as
        /// primitives. Capacity is 10 + 2×5 = 20.
        /// </summary>
        public void add_instrument(string symbol, string exchange, string type, double pips, double multiplier)
        {
            global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
            using (var __local_ref_frame = new global::net.sf.jni4net.jni.LocalFrame(@__env, 20)){
                @__env.CallVoidMethod(this, __ICqgListener.j4n_add_instrument1, net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, symbol), net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, exchange), net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, type), net.sf.jni4net.utils.Convertor.ParPrimC2J(pips), net.sf.jni4net.utils.Convertor.ParPrimC2J(multiplier));
            }
        }
        
        /// <summary>
        /// Four string parameters, each converted with ParStrongC2JString; capacity is 10 + 2×4 =
        /// 18.
        /// </summary>
        public void instrument_not_found(string symbol, string exchange, string type, string msg)
        {
            global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
            using (var __local_ref_frame = new global::net.sf.jni4net.jni.LocalFrame(@__env, 18)){
                @__env.CallVoidMethod(this, __ICqgListener.j4n_instrument_not_found2, net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, symbol), net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, exchange), net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, type), net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, msg));
            }
        }
        
        public void on_depth_incr(string alias, bool is_bid, int[] prices, int[] sizes)
        {
            global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
            using (var __local_ref_frame = new global::net.sf.jni4net.jni.LocalFrame(@__env, 18)){
                @__env.CallVoidMethod(this, __ICqgListener.j4n_on_depth_incr3, net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, alias), net.sf.jni4net.utils.Convertor.ParPrimC2J(is_bid), net.sf.jni4net.utils.Convertor.ParArrayPrimC2J(@__env, prices), net.sf.jni4net.utils.Convertor.ParArrayPrimC2J(@__env, sizes));
            }
        }
        
        /// <summary>
        /// The argument order must follow the descriptor String, D, I, D, I. The C# types would
        /// reject swapping bid with bid_size, but not bid with ask.
        /// </summary>
        public void on_snapshot(string alias, double bid, int bid_size, double ask, int ask_size)
        {
            global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
            using (var __local_ref_frame = new global::net.sf.jni4net.jni.LocalFrame(@__env, 20)){
                @__env.CallVoidMethod(this, __ICqgListener.j4n_on_snapshot4, net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, alias), net.sf.jni4net.utils.Convertor.ParPrimC2J(bid), net.sf.jni4net.utils.Convertor.ParPrimC2J(bid_size), net.sf.jni4net.utils.Convertor.ParPrimC2J(ask), net.sf.jni4net.utils.Convertor.ParPrimC2J(ask_size));
            }
        }
        
        /// <summary>
        /// size, aggr and volume are all int, so swapping any two of them still compiles and still
        /// matches the descriptor. Only the Java side would receive the wrong values, so keep this
        /// order as it is.
        /// </summary>
        public void on_trade(string alias, double price, int size, int aggr, int volume)
        {
            global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
            using (var __local_ref_frame = new global::net.sf.jni4net.jni.LocalFrame(@__env, 20)){
                @__env.CallVoidMethod(this, __ICqgListener.j4n_on_trade5, net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, alias), net.sf.jni4net.utils.Convertor.ParPrimC2J(price), net.sf.jni4net.utils.Convertor.ParPrimC2J(size), net.sf.jni4net.utils.Convertor.ParPrimC2J(aggr), net.sf.jni4net.utils.Convertor.ParPrimC2J(volume));
            }
        }
        
        /// <summary>
        /// A single string argument: the smallest frame in this class, 10 + 2×1 = 12.
        /// </summary>
        public void on_aux(string aux)
        {
            global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
            using (var __local_ref_frame = new global::net.sf.jni4net.jni.LocalFrame(@__env, 12)){
                @__env.CallVoidMethod(this, __ICqgListener.j4n_on_aux6, net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, aux));
            }
        }
        
        /// <summary>
        /// show_popup is passed as a Java boolean, the Z in the signature.
        /// </summary>
        public void on_warn(string msg, bool show_popup)
        {
            global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
            using (var __local_ref_frame = new global::net.sf.jni4net.jni.LocalFrame(@__env, 14)){
                @__env.CallVoidMethod(this, __ICqgListener.j4n_on_warn7, net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, msg), net.sf.jni4net.utils.Convertor.ParPrimC2J(show_popup));
            }
        }
        
        /// <summary>
        /// Seven parameters, so the frame capacity is 10 + 2×7 = 24. Two of them are strings, alias
        /// and avg_price, and the rest are primitives.
        /// </summary>
        public void on_status(string alias, double pnl, int position, string avg_price, int working_long, int working_short, int volume)
        {
            global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
            using (var __local_ref_frame = new global::net.sf.jni4net.jni.LocalFrame(@__env, 24)){
                @__env.CallVoidMethod(this, __ICqgListener.j4n_on_status8, net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, alias), net.sf.jni4net.utils.Convertor.ParPrimC2J(pnl), net.sf.jni4net.utils.Convertor.ParPrimC2J(position), net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, avg_price), net.sf.jni4net.utils.Convertor.ParPrimC2J(working_long), net.sf.jni4net.utils.Convertor.ParPrimC2J(working_short), net.sf.jni4net.utils.Convertor.ParPrimC2J(volume));
            }
        }
        
        /// <summary>
        /// Five-parameter overload with no message. It maps to suffix 9, while the six-parameter
        /// version further down maps to suffix 18.
        /// </summary>
        public void on_order_rejected(string alias, string oid, bool isbuy, double price, int q)
        {
            global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
            using (var __local_ref_frame = new global::net.sf.jni4net.jni.LocalFrame(@__env, 20)){
                @__env.CallVoidMethod(this, __ICqgListener.j4n_on_order_rejected9, net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, alias), net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, oid), net.sf.jni4net.utils.Convertor.ParPrimC2J(isbuy), net.sf.jni4net.utils.Convertor.ParPrimC2J(price), net.sf.jni4net.utils.Convertor.ParPrimC2J(q));
            }
        }
        
        /// <summary>
        /// Eight parameters give a frame of 26. eOrderAction and wrkQty are both int, so their
        /// order has to match the descriptor; the compiler would not catch a swap.
        /// </summary>
        public void on_order_submitted(string alias, string oid, bool isbuy, int eOrderAction, int wrkQty, double price, string sOrderType, string sOrderTraits)
        {
            global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
            using (var __local_ref_frame = new global::net.sf.jni4net.jni.LocalFrame(@__env, 26)){
                @__env.CallVoidMethod(this, __ICqgListener.j4n_on_order_submitted10, net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, alias), net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, oid), net.sf.jni4net.utils.Convertor.ParPrimC2J(isbuy), net.sf.jni4net.utils.Convertor.ParPrimC2J(eOrderAction), net.sf.jni4net.utils.Convertor.ParPrimC2J(wrkQty), net.sf.jni4net.utils.Convertor.ParPrimC2J(price), net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, sOrderType), net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, sOrderTraits));
            }
        }
        
        /// <summary>
        /// Nine parameters give 10 + 2×9 = 28, the largest frame here. The four ints
        /// enumOrderNotifyState, eOrderAction, filledQty and remainingQty are interchangeable as
        /// far as types go.
        /// </summary>
        public void on_order_updated(string alias, string oid, int enumOrderNotifyState, int eOrderAction, int filledQty, int remainingQty, double updPrice, string sOrderType, string sOrderTraits)
        {
            global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
            using (var __local_ref_frame = new global::net.sf.jni4net.jni.LocalFrame(@__env, 28)){
                @__env.CallVoidMethod(this, __ICqgListener.j4n_on_order_updated11, net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, alias), net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, oid), net.sf.jni4net.utils.Convertor.ParPrimC2J(enumOrderNotifyState), net.sf.jni4net.utils.Convertor.ParPrimC2J(eOrderAction), net.sf.jni4net.utils.Convertor.ParPrimC2J(filledQty), net.sf.jni4net.utils.Convertor.ParPrimC2J(remainingQty), net.sf.jni4net.utils.Convertor.ParPrimC2J(updPrice), net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, sOrderType), net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, sOrderTraits));
            }
        }
        
        /// <summary>
        /// Five-parameter form carrying a notify state and two quantities. The two-parameter
        /// on_order_filled further down uses a different method ID.
        /// </summary>
        public void on_order_filled(string alias, string oid, int enumOrderNotifyState, int fillQty, int remainedQty)
        {
            global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
            using (var __local_ref_frame = new global::net.sf.jni4net.jni.LocalFrame(@__env, 20)){
                @__env.CallVoidMethod(this, __ICqgListener.j4n_on_order_filled12, net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, alias), net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, oid), net.sf.jni4net.utils.Convertor.ParPrimC2J(enumOrderNotifyState), net.sf.jni4net.utils.Convertor.ParPrimC2J(fillQty), net.sf.jni4net.utils.Convertor.ParPrimC2J(remainedQty));
            }
        }
        
        /// <summary>
        /// fillTime is sent as a string. The final boolean is_buy lines up with the Z at the end of
        /// the descriptor; capacity is 10 + 2×6 = 22.
        /// </summary>
        public void on_execution(string alias, string oid, string fillTime, int fillQty, double fillPrice, bool is_buy)
        {
            global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
            using (var __local_ref_frame = new global::net.sf.jni4net.jni.LocalFrame(@__env, 22)){
                @__env.CallVoidMethod(this, __ICqgListener.j4n_on_execution13, net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, alias), net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, oid), net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, fillTime), net.sf.jni4net.utils.Convertor.ParPrimC2J(fillQty), net.sf.jni4net.utils.Convertor.ParPrimC2J(fillPrice), net.sf.jni4net.utils.Convertor.ParPrimC2J(is_buy));
            }
        }
        
        /// <summary>
        /// Same shape as on_order_filled's five-parameter form, but its last int is delQty and its
        /// third and fourth are the notify state and order action.
        /// </summary>
        public void on_order_deleted(string alias, string oid, int enumOrderNotifyState, int eOrderAction, int delQty)
        {
            global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
            using (var __local_ref_frame = new global::net.sf.jni4net.jni.LocalFrame(@__env, 20)){
                @__env.CallVoidMethod(this, __ICqgListener.j4n_on_order_deleted14, net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, alias), net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, oid), net.sf.jni4net.utils.Convertor.ParPrimC2J(enumOrderNotifyState), net.sf.jni4net.utils.Convertor.ParPrimC2J(eOrderAction), net.sf.jni4net.utils.Convertor.ParPrimC2J(delQty));
            }
        }
        
        /// <summary>
        /// C# chooses between the two add_listener overloads by the argument's static type, and
        /// each one uses a different Java method ID. This one targets the descriptor naming
        /// dallanix/adapter/cqg/ICqgProvider.
        /// </summary>
        public void add_listener(global::DallaNix.Adapter.Cqg.ICqgProvider provider)
        {
            global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
            using (var __local_ref_frame = new global::net.sf.jni4net.jni.LocalFrame(@__env, 12)){
                @__env.CallVoidMethod(this, __ICqgListener.j4n_add_listener15, net.sf.jni4net.utils.Convertor.ParFullC2J<global::DallaNix.Adapter.Cqg.ICqgProvider>(@__env, provider));
            }
        }
        
        /// <summary>
        /// The four-parameter add_instrument, with alias and requested in place of symbol, exchange
        /// and type. Capacity is 10 + 2×4 = 18.
        /// </summary>
        public void add_instrument(string alias, string requested, double pips, double multiplier)
        {
            global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
            using (var __local_ref_frame = new global::net.sf.jni4net.jni.LocalFrame(@__env, 18)){
                @__env.CallVoidMethod(this, __ICqgListener.j4n_add_instrument16, net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, alias), net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, requested), net.sf.jni4net.utils.Convertor.ParPrimC2J(pips), net.sf.jni4net.utils.Convertor.ParPrimC2J(multiplier));
            }
        }
        
        /// <summary>
        /// Two-string overload of instrument_not_found, frame 14, bound to suffix 17 rather than 2.
        /// </summary>
        public void instrument_not_found(string symbol, string message)
        {
            global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
            using (var __local_ref_frame = new global::net.sf.jni4net.jni.LocalFrame(@__env, 14)){
                @__env.CallVoidMethod(this, __ICqgListener.j4n_instrument_not_found17, net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, symbol), net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, message));
            }
        }
        
        /// <summary>
        /// Adds msg after size. Six parameters give a frame of 22, and the call uses suffix 18.
        /// </summary>
        public void on_order_rejected(string alias, string oid, bool isbuy, double price, int size, string msg)
        {
            global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
            using (var __local_ref_frame = new global::net.sf.jni4net.jni.LocalFrame(@__env, 22)){
                @__env.CallVoidMethod(this, __ICqgListener.j4n_on_order_rejected18, net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, alias), net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, oid), net.sf.jni4net.utils.Convertor.ParPrimC2J(isbuy), net.sf.jni4net.utils.Convertor.ParPrimC2J(price), net.sf.jni4net.utils.Convertor.ParPrimC2J(size), net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, msg));
            }
        }
        
        /// <summary>
        /// Shorter submission overload: alias, oid, side, price and size, without order action or
        /// type strings.
        /// </summary>
        public void on_order_submitted(string alias, string oid, bool isbuy, double price, int size)
        {
            global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
            using (var __local_ref_frame = new global::net.sf.jni4net.jni.LocalFrame(@__env, 20)){
                @__env.CallVoidMethod(this, __ICqgListener.j4n_on_order_submitted19, net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, alias), net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, oid), net.sf.jni4net.utils.Convertor.ParPrimC2J(isbuy), net.sf.jni4net.utils.Convertor.ParPrimC2J(price), net.sf.jni4net.utils.Convertor.ParPrimC2J(size));
            }
        }
        
        /// <summary>
        /// Shorter update overload: one double and two ints, bound to suffix 20.
        /// </summary>
        public void on_order_updated(string alias, string oid, double price, int filledSize, int remainingSize)
        {
            global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
            using (var __local_ref_frame = new global::net.sf.jni4net.jni.LocalFrame(@__env, 20)){
                @__env.CallVoidMethod(this, __ICqgListener.j4n_on_order_updated20, net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, alias), net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, oid), net.sf.jni4net.utils.Convertor.ParPrimC2J(price), net.sf.jni4net.utils.Convertor.ParPrimC2J(filledSize), net.sf.jni4net.utils.Convertor.ParPrimC2J(remainingSize));
            }
        }
        
        /// <summary>
        /// Four-parameter execution overload with price and size only. It has no fill time and no
        /// side flag, unlike the suffix 13 form.
        /// </summary>
        public void on_execution(string alias, string oid, double price, int size)
        {
            global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
            using (var __local_ref_frame = new global::net.sf.jni4net.jni.LocalFrame(@__env, 18)){
                @__env.CallVoidMethod(this, __ICqgListener.j4n_on_execution21, net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, alias), net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, oid), net.sf.jni4net.utils.Convertor.ParPrimC2J(price), net.sf.jni4net.utils.Convertor.ParPrimC2J(size));
            }
        }
        
        /// <summary>
        /// Two strings only, frame 14; there is no IListenerBase counterpart for this name.
        /// </summary>
        public void on_order_canceled(string alias, string oid)
        {
            global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
            using (var __local_ref_frame = new global::net.sf.jni4net.jni.LocalFrame(@__env, 14)){
                @__env.CallVoidMethod(this, __ICqgListener.j4n_on_order_canceled22, net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, alias), net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, oid));
            }
        }
        
        /// <summary>
        /// Two-string on_order_filled, bound to suffix 23; a different Java method from the
        /// five-parameter form.
        /// </summary>
        public void on_order_filled(string alias, string oid)
        {
            global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
            using (var __local_ref_frame = new global::net.sf.jni4net.jni.LocalFrame(@__env, 14)){
                @__env.CallVoidMethod(this, __ICqgListener.j4n_on_order_filled23, net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, alias), net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, oid));
            }
        }

        /// <summary>
        /// Returns the Java method's int result directly. The return inside the using block still
        /// disposes the frame before control leaves the method.
        /// </summary>
        public int select_account(string accounts)
        {
            global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
            using (var __local_ref_frame = new global::net.sf.jni4net.jni.LocalFrame(@__env, 12)){
                // CallIntMethod is needed here because the descriptor ends in I; a void call would
                // throw away the result.
                return @__env.CallIntMethod(this, __ICqgListener.j4n_select_account24, net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, accounts));
            }
        }
        
        /// <summary>
        /// Builds the table that links the Java class's native methods to the static entry points
        /// below. Each entry gives the Java name, the CLR static method name looked up on this
        /// type, and the JNI signature. Names and descriptors here must agree with the entry
        /// points' parameters and with InitJNI, because the same suffix identifies the same
        /// overload in all three places.
        /// </summary>
        private static global::System.Collections.Generic.List<global::net.sf.jni4net.jni.JNINativeMethod> __Init(global::net.sf.jni4net.jni.JNIEnv @__env, global::java.lang.Class @__class){
            // Create looks up each named static method on this type, so renaming an entry point
            // without changing its string here breaks the binding.
            global::System.Type @__type = typeof(global::DallaNix.Adapter.Cqg.__ICqgListener);
            global::System.Collections.Generic.List<global::net.sf.jni4net.jni.JNINativeMethod> @__methods = new global::System.Collections.Generic.List<global::net.sf.jni4net.jni.JNINativeMethod>();
            // For example, a Java call to the native add_listener with an IProviderBase argument
            // lands in add_listener0 below.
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
            // Same Java name as the first entry, but this descriptor takes ICqgProvider, so it is
            // bound to add_listener15 instead.
            @__methods.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "add_listener", "add_listener15", "(Ldallanix/adapter/cqg/ICqgProvider;)V"));
            @__methods.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "add_instrument", "add_instrument16", "(Ljava/lang/String;Ljava/lang/String;DD)V"));
            @__methods.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "instrument_not_found", "instrument_not_found17", "(Ljava/lang/String;Ljava/lang/String;)V"));
            @__methods.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "on_order_rejected", "on_order_rejected18", "(Ljava/lang/String;Ljava/lang/String;ZDILjava/lang/String;)V"));
            @__methods.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "on_order_submitted", "on_order_submitted19", "(Ljava/lang/String;Ljava/lang/String;ZDI)V"));
            @__methods.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "on_order_updated", "on_order_updated20", "(Ljava/lang/String;Ljava/lang/String;DII)V"));
            @__methods.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "on_execution", "on_execution21", "(Ljava/lang/String;Ljava/lang/String;DI)V"));
            @__methods.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "on_order_canceled", "on_order_canceled22", "(Ljava/lang/String;Ljava/lang/String;)V"));
            @__methods.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "on_order_filled", "on_order_filled23", "(Ljava/lang/String;Ljava/lang/String;)V"));
            // The only entry whose signature returns int, which is why select_account24 returns
            // int while every other entry point returns void.
            @__methods.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "select_account", "select_account24", "(Ljava/lang/String;)I"));
            // The caller receives all 25 entries in suffix order.
            return @__methods;
        }
        
        /// <summary>
        /// Entry point for Java's add_listener(IProviderBase). __envp is the raw JNI environment
        /// pointer of the calling thread, and __obj is the Java object the native method was
        /// invoked on. The cast to IListenerBase binds the call to that interface's member, so it
        /// also reaches an explicit interface implementation.
        /// </summary>
        private static void add_listener0(global::System.IntPtr __envp, net.sf.jni4net.utils.JniLocalHandle @__obj, net.sf.jni4net.utils.JniLocalHandle @provider)
        {
            // Wraps the raw pointer so the conversion helpers and ThrowExisting can use it.
            global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
            try {
                // FullJ2C maps the Java object back to the CLR ICqgListener it represents. Doing
                // this inside the try block means a failed conversion is reported to Java too.
                global::DallaNix.Adapter.Cqg.ICqgListener @__real = net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Cqg.ICqgListener>(@__env, @__obj);
                ((global::DallaNix.Adapter.IListenerBase)@__real).add_listener(net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.IProviderBase>(@__env , @provider));
            }
            catch (global::System.Exception __ex) {
                // A .NET exception must not unwind through the native frame. ThrowExisting hands
                // it to the JVM, so the Java caller sees a thrown exception once this method
                // returns.
                @__env.ThrowExisting(__ex);
            }
        }
        
        /// <summary>
        /// Reference arguments arrive as JniLocalHandle and are turned into CLR strings with
        /// StrongJ2CString. The two doubles arrive as plain values and are passed through
        /// unchanged.
        /// </summary>
        private static void add_instrument1(global::System.IntPtr __envp, net.sf.jni4net.utils.JniLocalHandle @__obj, net.sf.jni4net.utils.JniLocalHandle @symbol, net.sf.jni4net.utils.JniLocalHandle @exchange, net.sf.jni4net.utils.JniLocalHandle @type, double @pips, double @multiplier)
        {
            global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
            try {
                global::DallaNix.Adapter.Cqg.ICqgListener @__real = net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Cqg.ICqgListener>(@__env, @__obj);
                ((global::DallaNix.Adapter.IListenerBase)@__real).add_instrument(net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env , @symbol), net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env , @exchange), net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env , @type), @pips, @multiplier);
            }
            catch (global::System.Exception __ex) {
                @__env.ThrowExisting(__ex);
            }
        }

        /// <summary>
        /// Four string handles, each converted before the call, then forwarded through
        /// IListenerBase.
        /// </summary>
        private static void instrument_not_found2(global::System.IntPtr __envp, net.sf.jni4net.utils.JniLocalHandle @__obj, net.sf.jni4net.utils.JniLocalHandle @symbol, net.sf.jni4net.utils.JniLocalHandle @exchange, net.sf.jni4net.utils.JniLocalHandle @type, net.sf.jni4net.utils.JniLocalHandle @msg)
        {
            global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
            try {
                global::DallaNix.Adapter.Cqg.ICqgListener @__real = net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Cqg.ICqgListener>(@__env, @__obj);
                ((global::DallaNix.Adapter.IListenerBase)@__real).instrument_not_found(net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env , @symbol), net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env , @exchange), net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env , @type), net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env , @msg));
            }
            catch (global::System.Exception __ex) {
                @__env.ThrowExisting(__ex);
            }
        }

        /// <summary>
        /// The two int arrays arrive as handles and ArrayPrimJ2Cint turns each into a CLR int[].
        /// is_bid already arrives as a bool.
        /// </summary>
        private static void on_depth_incr3(global::System.IntPtr __envp, net.sf.jni4net.utils.JniLocalHandle @__obj, net.sf.jni4net.utils.JniLocalHandle @alias, bool @is_bid, net.sf.jni4net.utils.JniLocalHandle @prices, net.sf.jni4net.utils.JniLocalHandle @sizes)
        {
            global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
            try {
                global::DallaNix.Adapter.Cqg.ICqgListener @__real = net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Cqg.ICqgListener>(@__env, @__obj);
                ((global::DallaNix.Adapter.IListenerBase)@__real).on_depth_incr(net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env , @alias), @is_bid, net.sf.jni4net.utils.Convertor.ArrayPrimJ2Cint(@__env , @prices), net.sf.jni4net.utils.Convertor.ArrayPrimJ2Cint(@__env , @sizes));
            }
            catch (global::System.Exception __ex) {
                @__env.ThrowExisting(__ex);
            }
        }

        /// <summary>
        /// Only alias needs converting; the two doubles and two ints pass through as they arrived
        /// from JNI.
        /// </summary>
        private static void on_snapshot4(global::System.IntPtr __envp, net.sf.jni4net.utils.JniLocalHandle @__obj, net.sf.jni4net.utils.JniLocalHandle @alias, double @bid, int @bid_size, double @ask, int @ask_size)
        {
            global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
            try {
                global::DallaNix.Adapter.Cqg.ICqgListener @__real = net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Cqg.ICqgListener>(@__env, @__obj);
                ((global::DallaNix.Adapter.IListenerBase)@__real).on_snapshot(net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env , @alias), @bid, @bid_size, @ask, @ask_size);
            }
            catch (global::System.Exception __ex) {
                @__env.ThrowExisting(__ex);
            }
        }

        /// <summary>
        /// Same pattern as the snapshot entry: one string conversion, and four primitives forwarded
        /// in descriptor order.
        /// </summary>
        private static void on_trade5(global::System.IntPtr __envp, net.sf.jni4net.utils.JniLocalHandle @__obj, net.sf.jni4net.utils.JniLocalHandle @alias, double @price, int @size, int @aggr, int @volume)
        {
            global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
            try {
                global::DallaNix.Adapter.Cqg.ICqgListener @__real = net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Cqg.ICqgListener>(@__env, @__obj);
                ((global::DallaNix.Adapter.IListenerBase)@__real).on_trade(net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env , @alias), @price, @size, @aggr, @volume);
            }
            catch (global::System.Exception __ex) {
                @__env.ThrowExisting(__ex);
            }
        }

        /// <summary>
        /// Single string handle converted and forwarded; any failure is rethrown into Java.
        /// </summary>
        private static void on_aux6(global::System.IntPtr __envp, net.sf.jni4net.utils.JniLocalHandle @__obj, net.sf.jni4net.utils.JniLocalHandle @aux)
        {
            global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
            try {
                global::DallaNix.Adapter.Cqg.ICqgListener @__real = net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Cqg.ICqgListener>(@__env, @__obj);
                ((global::DallaNix.Adapter.IListenerBase)@__real).on_aux(net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env , @aux));
            }
            catch (global::System.Exception __ex) {
                @__env.ThrowExisting(__ex);
            }
        }

        /// <summary>
        /// show_popup arrives as a bool, so only msg needs a conversion.
        /// </summary>
        private static void on_warn7(global::System.IntPtr __envp, net.sf.jni4net.utils.JniLocalHandle @__obj, net.sf.jni4net.utils.JniLocalHandle @msg, bool @show_popup)
        {
            global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
            try {
                global::DallaNix.Adapter.Cqg.ICqgListener @__real = net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Cqg.ICqgListener>(@__env, @__obj);
                ((global::DallaNix.Adapter.IListenerBase)@__real).on_warn(net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env , @msg), @show_popup);
            }
            catch (global::System.Exception __ex) {
                @__env.ThrowExisting(__ex);
            }
        }

        /// <summary>
        /// Two of the seven parameters, alias and avg_price, are handles needing StrongJ2CString.
        /// The others are primitives kept in descriptor order.
        /// </summary>
        private static void on_status8(global::System.IntPtr __envp, net.sf.jni4net.utils.JniLocalHandle @__obj, net.sf.jni4net.utils.JniLocalHandle @alias, double @pnl, int @position, net.sf.jni4net.utils.JniLocalHandle @avg_price, int @working_long, int @working_short, int @volume)
        {
            global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
            try {
                global::DallaNix.Adapter.Cqg.ICqgListener @__real = net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Cqg.ICqgListener>(@__env, @__obj);
                ((global::DallaNix.Adapter.IListenerBase)@__real).on_status(net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env , @alias), @pnl, @position, net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env , @avg_price), @working_long, @working_short, @volume);
            }
            catch (global::System.Exception __ex) {
                @__env.ThrowExisting(__ex);
            }
        }

        /// <summary>
        /// Five-parameter rejection forwarded through IListenerBase; compare on_order_rejected18,
        /// which also converts msg.
        /// </summary>
        private static void on_order_rejected9(global::System.IntPtr __envp, net.sf.jni4net.utils.JniLocalHandle @__obj, net.sf.jni4net.utils.JniLocalHandle @alias, net.sf.jni4net.utils.JniLocalHandle @oid, bool @isbuy, double @price, int @q)
        {
            global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
            try {
                global::DallaNix.Adapter.Cqg.ICqgListener @__real = net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Cqg.ICqgListener>(@__env, @__obj);
                ((global::DallaNix.Adapter.IListenerBase)@__real).on_order_rejected(net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env , @alias), net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env , @oid), @isbuy, @price, @q);
            }
            catch (global::System.Exception __ex) {
                @__env.ThrowExisting(__ex);
            }
        }

        /// <summary>
        /// Three of the eight string handles are converted before the call: besides alias and oid,
        /// sOrderType and sOrderTraits. The four primitives pass straight through.
        /// </summary>
        private static void on_order_submitted10(global::System.IntPtr __envp, net.sf.jni4net.utils.JniLocalHandle @__obj, net.sf.jni4net.utils.JniLocalHandle @alias, net.sf.jni4net.utils.JniLocalHandle @oid, bool @isbuy, int @eOrderAction, int @wrkQty, double @price, net.sf.jni4net.utils.JniLocalHandle @sOrderType, net.sf.jni4net.utils.JniLocalHandle @sOrderTraits)
        {
            global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
            try {
                global::DallaNix.Adapter.Cqg.ICqgListener @__real = net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Cqg.ICqgListener>(@__env, @__obj);
                ((global::DallaNix.Adapter.IListenerBase)@__real).on_order_submitted(net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env , @alias), net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env , @oid), @isbuy, @eOrderAction, @wrkQty, @price, net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env , @sOrderType), net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env , @sOrderTraits));
            }
            catch (global::System.Exception __ex) {
                @__env.ThrowExisting(__ex);
            }
        }

        /// <summary>
        /// Nine parameters: four string conversions and five primitives, forwarded in the same
        /// order as the descriptor.
        /// </summary>
        private static void on_order_updated11(global::System.IntPtr __envp, net.sf.jni4net.utils.JniLocalHandle @__obj, net.sf.jni4net.utils.JniLocalHandle @alias, net.sf.jni4net.utils.JniLocalHandle @oid, int @enumOrderNotifyState, int @eOrderAction, int @filledQty, int @remainingQty, double @updPrice, net.sf.jni4net.utils.JniLocalHandle @sOrderType, net.sf.jni4net.utils.JniLocalHandle @sOrderTraits)
        {
            global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
            try {
                global::DallaNix.Adapter.Cqg.ICqgListener @__real = net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Cqg.ICqgListener>(@__env, @__obj);
                ((global::DallaNix.Adapter.IListenerBase)@__real).on_order_updated(net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env , @alias), net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env , @oid), @enumOrderNotifyState, @eOrderAction, @filledQty, @remainingQty, @updPrice, net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env , @sOrderType), net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env , @sOrderTraits));
            }
            catch (global::System.Exception __ex) {
                @__env.ThrowExisting(__ex);
            }
        }

        /// <summary>
        /// Two string conversions, then three ints forwarded in descriptor order.
        /// </summary>
        private static void on_order_filled12(global::System.IntPtr __envp, net.sf.jni4net.utils.JniLocalHandle @__obj, net.sf.jni4net.utils.JniLocalHandle @alias, net.sf.jni4net.utils.JniLocalHandle @oid, int @enumOrderNotifyState, int @fillQty, int @remainedQty)
        {
            global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
            try {
                global::DallaNix.Adapter.Cqg.ICqgListener @__real = net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Cqg.ICqgListener>(@__env, @__obj);
                ((global::DallaNix.Adapter.IListenerBase)@__real).on_order_filled(net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env , @alias), net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env , @oid), @enumOrderNotifyState, @fillQty, @remainedQty);
            }
            catch (global::System.Exception __ex) {
                @__env.ThrowExisting(__ex);
            }
        }

        /// <summary>
        /// fillTime is a string handle like alias and oid, so three conversions run before the
        /// call. fillQty, fillPrice and is_buy pass through.
        /// </summary>
        private static void on_execution13(global::System.IntPtr __envp, net.sf.jni4net.utils.JniLocalHandle @__obj, net.sf.jni4net.utils.JniLocalHandle @alias, net.sf.jni4net.utils.JniLocalHandle @oid, net.sf.jni4net.utils.JniLocalHandle @fillTime, int @fillQty, double @fillPrice, bool @is_buy)
        {
            global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
            try {
                global::DallaNix.Adapter.Cqg.ICqgListener @__real = net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Cqg.ICqgListener>(@__env, @__obj);
                ((global::DallaNix.Adapter.IListenerBase)@__real).on_execution(net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env , @alias), net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env , @oid), net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env , @fillTime), @fillQty, @fillPrice, @is_buy);
            }
            catch (global::System.Exception __ex) {
                @__env.ThrowExisting(__ex);
            }
        }

        /// <summary>
        /// Same structure as the five-parameter fill callback, forwarded through IListenerBase.
        /// </summary>
        private static void on_order_deleted14(global::System.IntPtr __envp, net.sf.jni4net.utils.JniLocalHandle @__obj, net.sf.jni4net.utils.JniLocalHandle @alias, net.sf.jni4net.utils.JniLocalHandle @oid, int @enumOrderNotifyState, int @eOrderAction, int @delQty)
        {
            global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
            try {
                global::DallaNix.Adapter.Cqg.ICqgListener @__real = net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Cqg.ICqgListener>(@__env, @__obj);
                ((global::DallaNix.Adapter.IListenerBase)@__real).on_order_deleted(net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env , @alias), net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env , @oid), @enumOrderNotifyState, @eOrderAction, @delQty);
            }
            catch (global::System.Exception __ex) {
                @__env.ThrowExisting(__ex);
            }
        }

        /// <summary>
        /// From this entry on, there is no IListenerBase cast: the call goes to ICqgListener's own
        /// member. The provider handle is mapped with FullJ2C to an ICqgProvider.
        /// </summary>
        private static void add_listener15(global::System.IntPtr __envp, net.sf.jni4net.utils.JniLocalHandle @__obj, net.sf.jni4net.utils.JniLocalHandle @provider)
        {
            global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
            try {
                global::DallaNix.Adapter.Cqg.ICqgListener @__real = net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Cqg.ICqgListener>(@__env, @__obj);
                // Because the converted argument's static type is ICqgProvider, C# overload
                // resolution picks the ICqgProvider add_listener here.
                @__real.add_listener(net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Cqg.ICqgProvider>(@__env , @provider));
            }
            catch (global::System.Exception __ex) {
                @__env.ThrowExisting(__ex);
            }
        }

        /// <summary>
        /// Two string conversions, alias and requested, then the two doubles unchanged.
        /// </summary>
        private static void add_instrument16(global::System.IntPtr __envp, net.sf.jni4net.utils.JniLocalHandle @__obj, net.sf.jni4net.utils.JniLocalHandle @alias, net.sf.jni4net.utils.JniLocalHandle @requested, double @pips, double @multiplier)
        {
            global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
            try {
                global::DallaNix.Adapter.Cqg.ICqgListener @__real = net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Cqg.ICqgListener>(@__env, @__obj);
                @__real.add_instrument(net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env , @alias), net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env , @requested), @pips, @multiplier);
            }
            catch (global::System.Exception __ex) {
                @__env.ThrowExisting(__ex);
            }
        }

        /// <summary>
        /// Two string conversions, forwarded to the two-parameter instrument_not_found.
        /// </summary>
        private static void instrument_not_found17(global::System.IntPtr __envp, net.sf.jni4net.utils.JniLocalHandle @__obj, net.sf.jni4net.utils.JniLocalHandle @symbol, net.sf.jni4net.utils.JniLocalHandle @message)
        {
            global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
            try {
                global::DallaNix.Adapter.Cqg.ICqgListener @__real = net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Cqg.ICqgListener>(@__env, @__obj);
                @__real.instrument_not_found(net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env , @symbol), net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env , @message));
            }
            catch (global::System.Exception __ex) {
                @__env.ThrowExisting(__ex);
            }
        }

        /// <summary>
        /// Like on_order_rejected9 but with msg appended, which adds a third string conversion.
        /// </summary>
        private static void on_order_rejected18(global::System.IntPtr __envp, net.sf.jni4net.utils.JniLocalHandle @__obj, net.sf.jni4net.utils.JniLocalHandle @alias, net.sf.jni4net.utils.JniLocalHandle @oid, bool @isbuy, double @price, int @size, net.sf.jni4net.utils.JniLocalHandle @msg)
        {
            global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
            try {
                global::DallaNix.Adapter.Cqg.ICqgListener @__real = net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Cqg.ICqgListener>(@__env, @__obj);
                @__real.on_order_rejected(net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env , @alias), net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env , @oid), @isbuy, @price, @size, net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env , @msg));
            }
            catch (global::System.Exception __ex) {
                @__env.ThrowExisting(__ex);
            }
        }

        /// <summary>
        /// The short submission form: two strings, then a bool, a double and an int.
        /// </summary>
        private static void on_order_submitted19(global::System.IntPtr __envp, net.sf.jni4net.utils.JniLocalHandle @__obj, net.sf.jni4net.utils.JniLocalHandle @alias, net.sf.jni4net.utils.JniLocalHandle @oid, bool @isbuy, double @price, int @size)
        {
            global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
            try {
                global::DallaNix.Adapter.Cqg.ICqgListener @__real = net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Cqg.ICqgListener>(@__env, @__obj);
                @__real.on_order_submitted(net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env , @alias), net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env , @oid), @isbuy, @price, @size);
            }
            catch (global::System.Exception __ex) {
                @__env.ThrowExisting(__ex);
            }
        }

        /// <summary>
        /// One double and two ints after the two converted strings.
        /// </summary>
        private static void on_order_updated20(global::System.IntPtr __envp, net.sf.jni4net.utils.JniLocalHandle @__obj, net.sf.jni4net.utils.JniLocalHandle @alias, net.sf.jni4net.utils.JniLocalHandle @oid, double @price, int @filledSize, int @remainingSize)
        {
            global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
            try {
                global::DallaNix.Adapter.Cqg.ICqgListener @__real = net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Cqg.ICqgListener>(@__env, @__obj);
                @__real.on_order_updated(net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env , @alias), net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env , @oid), @price, @filledSize, @remainingSize);
            }
            catch (global::System.Exception __ex) {
                @__env.ThrowExisting(__ex);
            }
        }

        /// <summary>
        /// Four parameters, two of them converted strings, forwarded directly to ICqgListener.
        /// </summary>
        private static void on_execution21(global::System.IntPtr __envp, net.sf.jni4net.utils.JniLocalHandle @__obj, net.sf.jni4net.utils.JniLocalHandle @alias, net.sf.jni4net.utils.JniLocalHandle @oid, double @price, int @size)
        {
            global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
            try {
                global::DallaNix.Adapter.Cqg.ICqgListener @__real = net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Cqg.ICqgListener>(@__env, @__obj);
                @__real.on_execution(net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env , @alias), net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env , @oid), @price, @size);
            }
            catch (global::System.Exception __ex) {
                @__env.ThrowExisting(__ex);
            }
        }

        /// <summary>
        /// Both parameters are string handles. This entry's Java name has no counterpart with a
        /// lower suffix.
        /// </summary>
        private static void on_order_canceled22(global::System.IntPtr __envp, net.sf.jni4net.utils.JniLocalHandle @__obj, net.sf.jni4net.utils.JniLocalHandle @alias, net.sf.jni4net.utils.JniLocalHandle @oid)
        {
            global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
            try {
                global::DallaNix.Adapter.Cqg.ICqgListener @__real = net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Cqg.ICqgListener>(@__env, @__obj);
                @__real.on_order_canceled(net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env , @alias), net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env , @oid));
            }
            catch (global::System.Exception __ex) {
                @__env.ThrowExisting(__ex);
            }
        }

        /// <summary>
        /// Two-string fill notification, forwarded without the IListenerBase cast.
        /// </summary>
        private static void on_order_filled23(global::System.IntPtr __envp, net.sf.jni4net.utils.JniLocalHandle @__obj, net.sf.jni4net.utils.JniLocalHandle @alias, net.sf.jni4net.utils.JniLocalHandle @oid)
        {
            global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
            try {
                global::DallaNix.Adapter.Cqg.ICqgListener @__real = net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Cqg.ICqgListener>(@__env, @__obj);
                @__real.on_order_filled(net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env , @alias), net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env , @oid));
            }
            catch (global::System.Exception __ex) {
                @__env.ThrowExisting(__ex);
            }
        }

        /// <summary>
        /// The only entry point that returns a value, so the result of select_account has to make
        /// it back to Java as an int.
        /// </summary>
        private static int select_account24(global::System.IntPtr __envp, net.sf.jni4net.utils.JniLocalHandle @__obj, net.sf.jni4net.utils.JniLocalHandle @accounts)
        {
            global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
            // Starts at 0, so the method still returns a defined value if the try block fails.
            int @__ret = default(int);
            try {
                global::DallaNix.Adapter.Cqg.ICqgListener @__real = net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Cqg.ICqgListener>(@__env, @__obj);
                // The CLR implementation's result is stored and then returned after the try/catch.
                @__ret = @__real.select_account(net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env , @accounts));
            }
            catch (global::System.Exception __ex) {
                // After ThrowExisting, control falls through and returns 0. Under JNI, Java
                // ignores a native method's return value while an exception is pending, so the
                // caller sees the exception instead.
                @__env.ThrowExisting(__ex);
            }
            return @__ret;
        }

        /// <summary>
        /// Implements jni4net's IConstructionHelper for this proxy type; its only job is to build
        /// an instance around a given environment.
        /// </summary>
        internal sealed class ContructionHelper : global::net.sf.jni4net.utils.IConstructionHelper
        {
            public net.sf.jni4net.jni.IJvmProxy CreateProxy(net.sf.jni4net.jni.JNIEnv __env)
            {
                // Goes through the private constructor, which the helper can reach because it is
                // nested inside this class.
                return new __ICqgListener(__env);
            }
        }
    }
    #pragma warning restore 1591
}
