/*
 * Bridges one listener interface between .NET and Java through jni4net, in both directions. Calls
 * made on a .NET proxy of a Java object go out through the instance methods, which convert each
 * argument to its JNI form and invoke the Java method whose MethodId InitJNI cached. Calls from
 * Java into a .NET implementation come in through the static native methods that __Init registers;
 * each one unwraps the target object and the arguments and forwards them to the real INtListener.
 * All cached ids live in static fields, so InitJNI must have run before any proxy method is used.
 * Overloaded Java methods share a name, and a numeric suffix keeps the matching field, static
 * method and registration entry together.
 */
using System;
using System.Collections.Generic;
using net.sf.jni4net.jni;
using net.sf.jni4net.utils;

namespace DallaNix.Adapter.Nt
{
	/// <summary>
	/// These attributes tie this class to the INtListener interface and to INtListener_, so the
	/// bridge can find a proxy type when a Java listener has to be seen from .NET.
	/// </summary>
	[global::net.sf.jni4net.attributes.ClrWrapperAttribute(typeof(global::DallaNix.Adapter.Nt.INtListener), typeof(global::DallaNix.Adapter.Nt.INtListener_))]
	[global::net.sf.jni4net.attributes.JavaProxyAttribute(typeof(global::DallaNix.Adapter.Nt.INtListener), typeof(global::DallaNix.Adapter.Nt.INtListener_))]
	internal sealed class __INtListener : java.lang.Object, global::DallaNix.Adapter.Nt.INtListener, global::DallaNix.Adapter.IListenerBase
	{
		/// <summary>
		/// The `new` modifier hides the base class's field of the same name. InitJNI fills it, and
		/// it is the class every MethodId below is looked up against.
		/// </summary>
		new internal static global::java.lang.Class staticClass;
		/// <summary>
		/// Suffixes 0 and 15 separate the two add_listener overloads. This one is bound to the
		/// IProviderBase descriptor and the other to INtProvider, so using the wrong field would
		/// call the other Java overload.
		/// </summary>
		internal static global::net.sf.jni4net.jni.MethodId j4n_add_listener0;
		/// <summary>
		/// Suffixes 1 and 16 separate the five-argument add_instrument from the overload with a
		/// trailing alias string.
		/// </summary>
		internal static global::net.sf.jni4net.jni.MethodId j4n_add_instrument1;
		internal static global::net.sf.jni4net.jni.MethodId j4n_instrument_not_found2;
		/// <summary>
		/// Bound to a descriptor that takes two int arrays, so the proxy method must pass its
		/// prices and sizes as Java int arrays and not as boxed objects.
		/// </summary>
		internal static global::net.sf.jni4net.jni.MethodId j4n_on_depth_incr3;
		internal static global::net.sf.jni4net.jni.MethodId j4n_on_snapshot4;
		internal static global::net.sf.jni4net.jni.MethodId j4n_on_trade5;
		internal static global::net.sf.jni4net.jni.MethodId j4n_on_aux6;
		internal static global::net.sf.jni4net.jni.MethodId j4n_on_warn7;
		internal static global::net.sf.jni4net.jni.MethodId j4n_on_status8;
		internal static global::net.sf.jni4net.jni.MethodId j4n_on_order_rejected9;
		internal static global::net.sf.jni4net.jni.MethodId j4n_on_order_submitted10;
		/// <summary>
		/// Suffixes 11 and 22 separate the nine-argument on_order_updated from the four-argument
		/// form (alias, order id, price, size).
		/// </summary>
		internal static global::net.sf.jni4net.jni.MethodId j4n_on_order_updated11;
		internal static global::net.sf.jni4net.jni.MethodId j4n_on_order_filled12;
		/// <summary>
		/// Suffixes 13 and 24 separate two on_execution overloads that take the same six types in a
		/// different order: the fill quantity and buy flag come last here, and the filled flag
		/// comes fourth in the other.
		/// </summary>
		internal static global::net.sf.jni4net.jni.MethodId j4n_on_execution13;
		internal static global::net.sf.jni4net.jni.MethodId j4n_on_order_deleted14;
		internal static global::net.sf.jni4net.jni.MethodId j4n_add_listener15;
		internal static global::net.sf.jni4net.jni.MethodId j4n_add_instrument16;
		internal static global::net.sf.jni4net.jni.MethodId j4n_remove_instrument17;
		internal static global::net.sf.jni4net.jni.MethodId j4n_on_depth_data18;
		internal static global::net.sf.jni4net.jni.MethodId j4n_on_data19;
		/// <summary>
		/// The only cached id whose Java method returns a value (an int), so it is used with
		/// CallIntMethod and not CallVoidMethod.
		/// </summary>
		internal static global::net.sf.jni4net.jni.MethodId j4n_select_account20;
		internal static global::net.sf.jni4net.jni.MethodId j4n_on_new_order21;
		internal static global::net.sf.jni4net.jni.MethodId j4n_on_order_updated22;
		internal static global::net.sf.jni4net.jni.MethodId j4n_on_order_cancelled23;
		internal static global::net.sf.jni4net.jni.MethodId j4n_on_execution24;
		
		/// <summary>
		/// Private, so instances come only from ContructionHelper when the bridge needs a .NET
		/// wrapper around a Java object.
		/// </summary>
		private __INtListener(global::net.sf.jni4net.jni.JNIEnv __env): base(__env)
		{
		}
		
		/// <summary>
		/// Stores the Java class and resolves every MethodId by name plus JNI descriptor. Until
		/// this runs each id is null, and every proxy call would pass a null id to the JNI call.
		/// </summary>
		private static void InitJNI(global::net.sf.jni4net.jni.JNIEnv __env, java.lang.Class __class)
		{
			// Set first because every lookup that follows reads it.
			global::DallaNix.Adapter.Nt.__INtListener.staticClass = __class;
			// In the descriptor, L...; marks an object type and the trailing V a void return. This
			// lookup therefore finds the add_listener that takes one IProviderBase and returns
			// nothing.
			global::DallaNix.Adapter.Nt.__INtListener.j4n_add_listener0 = @__env.GetMethodID(global::DallaNix.Adapter.Nt.__INtListener.staticClass, "add_listener", "(Ldallanix/adapter/IProviderBase;)V");
			// D stands for double, so
			// "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;DD)V" means three strings
			// followed by two doubles: symbol, exchange, type, pips and multiplier, in that order.
			global::DallaNix.Adapter.Nt.__INtListener.j4n_add_instrument1 = @__env.GetMethodID(global::DallaNix.Adapter.Nt.__INtListener.staticClass, "add_instrument", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;DD)V");
			global::DallaNix.Adapter.Nt.__INtListener.j4n_instrument_not_found2 = @__env.GetMethodID(global::DallaNix.Adapter.Nt.__INtListener.staticClass, "instrument_not_found", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V");
			global::DallaNix.Adapter.Nt.__INtListener.j4n_on_depth_incr3 = @__env.GetMethodID(global::DallaNix.Adapter.Nt.__INtListener.staticClass, "on_depth_incr", "(Ljava/lang/String;Z[I[I)V");
			global::DallaNix.Adapter.Nt.__INtListener.j4n_on_snapshot4 = @__env.GetMethodID(global::DallaNix.Adapter.Nt.__INtListener.staticClass, "on_snapshot", "(Ljava/lang/String;DIDI)V");
			global::DallaNix.Adapter.Nt.__INtListener.j4n_on_trade5 = @__env.GetMethodID(global::DallaNix.Adapter.Nt.__INtListener.staticClass, "on_trade", "(Ljava/lang/String;DIII)V");
			global::DallaNix.Adapter.Nt.__INtListener.j4n_on_aux6 = @__env.GetMethodID(global::DallaNix.Adapter.Nt.__INtListener.staticClass, "on_aux", "(Ljava/lang/String;)V");
			global::DallaNix.Adapter.Nt.__INtListener.j4n_on_warn7 = @__env.GetMethodID(global::DallaNix.Adapter.Nt.__INtListener.staticClass, "on_warn", "(Ljava/lang/String;Z)V");
			// Read left to right: String alias, double pnl, int position, String avg_price, and
			// three ints for working_long, working_short and volume. The avg_price travels as a
			// string, not a number.
			global::DallaNix.Adapter.Nt.__INtListener.j4n_on_status8 = @__env.GetMethodID(global::DallaNix.Adapter.Nt.__INtListener.staticClass, "on_status", "(Ljava/lang/String;DILjava/lang/String;III)V");
			global::DallaNix.Adapter.Nt.__INtListener.j4n_on_order_rejected9 = @__env.GetMethodID(global::DallaNix.Adapter.Nt.__INtListener.staticClass, "on_order_rejected", "(Ljava/lang/String;Ljava/lang/String;ZDI)V");
			global::DallaNix.Adapter.Nt.__INtListener.j4n_on_order_submitted10 = @__env.GetMethodID(global::DallaNix.Adapter.Nt.__INtListener.staticClass, "on_order_submitted", "(Ljava/lang/String;Ljava/lang/String;ZIIDLjava/lang/String;Ljava/lang/String;)V");
			global::DallaNix.Adapter.Nt.__INtListener.j4n_on_order_updated11 = @__env.GetMethodID(global::DallaNix.Adapter.Nt.__INtListener.staticClass, "on_order_updated", "(Ljava/lang/String;Ljava/lang/String;IIIIDLjava/lang/String;Ljava/lang/String;)V");
			global::DallaNix.Adapter.Nt.__INtListener.j4n_on_order_filled12 = @__env.GetMethodID(global::DallaNix.Adapter.Nt.__INtListener.staticClass, "on_order_filled", "(Ljava/lang/String;Ljava/lang/String;III)V");
			global::DallaNix.Adapter.Nt.__INtListener.j4n_on_execution13 = @__env.GetMethodID(global::DallaNix.Adapter.Nt.__INtListener.staticClass, "on_execution", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;IDZ)V");
			global::DallaNix.Adapter.Nt.__INtListener.j4n_on_order_deleted14 = @__env.GetMethodID(global::DallaNix.Adapter.Nt.__INtListener.staticClass, "on_order_deleted", "(Ljava/lang/String;Ljava/lang/String;III)V");
			// Same Java name as the lookup for j4n_add_listener0. Only the parameter type in the
			// descriptor (INtProvider rather than IProviderBase) picks which overload this id
			// points to.
			global::DallaNix.Adapter.Nt.__INtListener.j4n_add_listener15 = @__env.GetMethodID(global::DallaNix.Adapter.Nt.__INtListener.staticClass, "add_listener", "(Ldallanix/adapter/nt/INtProvider;)V");
			global::DallaNix.Adapter.Nt.__INtListener.j4n_add_instrument16 = @__env.GetMethodID(global::DallaNix.Adapter.Nt.__INtListener.staticClass, "add_instrument", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;DDLjava/lang/String;)V");
			global::DallaNix.Adapter.Nt.__INtListener.j4n_remove_instrument17 = @__env.GetMethodID(global::DallaNix.Adapter.Nt.__INtListener.staticClass, "remove_instrument", "(Ljava/lang/String;Ljava/lang/String;)V");
			// J stands for long, so the volume passed here must be a 64-bit value. The int-based
			// on_trade volume would not match.
			global::DallaNix.Adapter.Nt.__INtListener.j4n_on_depth_data18 = @__env.GetMethodID(global::DallaNix.Adapter.Nt.__INtListener.staticClass, "on_depth_data", "(Ljava/lang/String;ILjava/lang/String;IIDJ)V");
			global::DallaNix.Adapter.Nt.__INtListener.j4n_on_data19 = @__env.GetMethodID(global::DallaNix.Adapter.Nt.__INtListener.staticClass, "on_data", "(Ljava/lang/String;ZDJ)V");
			global::DallaNix.Adapter.Nt.__INtListener.j4n_select_account20 = @__env.GetMethodID(global::DallaNix.Adapter.Nt.__INtListener.staticClass, "select_account", "([Ljava/lang/String;)I");
			global::DallaNix.Adapter.Nt.__INtListener.j4n_on_new_order21 = @__env.GetMethodID(global::DallaNix.Adapter.Nt.__INtListener.staticClass, "on_new_order", "(Ljava/lang/String;Ljava/lang/String;ZDI)V");
			global::DallaNix.Adapter.Nt.__INtListener.j4n_on_order_updated22 = @__env.GetMethodID(global::DallaNix.Adapter.Nt.__INtListener.staticClass, "on_order_updated", "(Ljava/lang/String;Ljava/lang/String;DI)V");
			global::DallaNix.Adapter.Nt.__INtListener.j4n_on_order_cancelled23 = @__env.GetMethodID(global::DallaNix.Adapter.Nt.__INtListener.staticClass, "on_order_cancelled", "(Ljava/lang/String;Ljava/lang/String;)V");
			global::DallaNix.Adapter.Nt.__INtListener.j4n_on_execution24 = @__env.GetMethodID(global::DallaNix.Adapter.Nt.__INtListener.staticClass, "on_execution", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;ZDI)V");
		}
		
		
		/// <summary>
		/// Forwards to the Java IProviderBase overload. A C# caller holding an object that
		/// implements both provider interfaces picks the overload by the static type of the
		/// argument.
		/// </summary>
		public void add_listener(global::DallaNix.Adapter.IProviderBase provider)
		{
			// Env is the JNI environment of the current thread, taken from the base proxy object.
			global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
			// Disposing the frame frees every local reference created while converting the
			// arguments, so repeated calls do not build up local references in the JVM.
			using (global::net.sf.jni4net.jni.LocalFrame @__frame = new global::net.sf.jni4net.jni.LocalFrame(@__env, 12))
			{
				// ParFullC2J turns the .NET provider into a Java reference: either the Java object
				// it already wraps, or a new Java-side wrapper around a .NET implementation.
				@__env.CallVoidMethod(this, j4n_add_listener0, global::net.sf.jni4net.utils.Convertor.ParFullC2J<global::DallaNix.Adapter.IProviderBase>(@__env, provider));
			}
		}
		
		
		/// <summary>
		/// Arguments are passed by position, so their order must match the descriptor cached in
		/// j4n_add_instrument1. Swapping pips and multiplier would still compile and would silently
		/// reach Java swapped.
		/// </summary>
		public void add_instrument(string symbol, string exchange, string type, double pips, double multiplier)
		{
			global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
			using (global::net.sf.jni4net.jni.LocalFrame @__frame = new global::net.sf.jni4net.jni.LocalFrame(@__env, 20))
			{
				// Strings go through ParStrongC2JString and become Java String references; the
				// doubles go through ParPrimC2J and are passed by value.
				@__env.CallVoidMethod(this, j4n_add_instrument1, global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, symbol), global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, exchange), global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, type), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(pips), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(multiplier));
			}
		}
		
		
		/// <summary>
		/// All four arguments are strings, so each becomes a Java String local reference inside the
		/// frame before the void call.
		/// </summary>
		public void instrument_not_found(string symbol, string exchange, string type, string msg)
		{
			global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
			using (global::net.sf.jni4net.jni.LocalFrame @__frame = new global::net.sf.jni4net.jni.LocalFrame(@__env, 18))
			{
				@__env.CallVoidMethod(this, j4n_instrument_not_found2, global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, symbol), global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, exchange), global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, type), global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, msg));
			}
		}
		
		
		public void on_depth_incr(string alias, bool is_bid, int[] prices, int[] sizes)
		{
			global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
			using (global::net.sf.jni4net.jni.LocalFrame @__frame = new global::net.sf.jni4net.jni.LocalFrame(@__env, 18))
			{
				// The order alias, is_bid, prices, sizes must follow "(Ljava/lang/String;Z[I[I)V".
				// Passing sizes before prices would compile and still reach Java reversed.
				@__env.CallVoidMethod(this, j4n_on_depth_incr3, global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, alias), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(is_bid), global::net.sf.jni4net.utils.Convertor.ParArrayPrimC2J(@__env, prices), global::net.sf.jni4net.utils.Convertor.ParArrayPrimC2J(@__env, sizes));
			}
		}
		
		
		public void on_snapshot(string alias, double bid, int bid_size, double ask, int ask_size)
		{
			global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
			using (global::net.sf.jni4net.jni.LocalFrame @__frame = new global::net.sf.jni4net.jni.LocalFrame(@__env, 20))
			{
				@__env.CallVoidMethod(this, j4n_on_snapshot4, global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, alias), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(bid), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(bid_size), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(ask), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(ask_size));
			}
		}
		
		
		/// <summary>
		/// Price goes as a double and the three following ints (size, aggr, volume) go in that
		/// order, matching "DIII".
		/// </summary>
		public void on_trade(string alias, double price, int size, int aggr, int volume)
		{
			global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
			using (global::net.sf.jni4net.jni.LocalFrame @__frame = new global::net.sf.jni4net.jni.LocalFrame(@__env, 20))
			{
				@__env.CallVoidMethod(this, j4n_on_trade5, global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, alias), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(price), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(size), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(aggr), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(volume));
			}
		}
		
		
		/// <summary>
		/// One string argument, converted to a Java String and passed to on_aux.
		/// </summary>
		public void on_aux(string aux)
		{
			global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
			using (global::net.sf.jni4net.jni.LocalFrame @__frame = new global::net.sf.jni4net.jni.LocalFrame(@__env, 12))
			{
				@__env.CallVoidMethod(this, j4n_on_aux6, global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, aux));
			}
		}
		
		
		/// <summary>
		/// The boolean is passed through ParPrimC2J to fill the Z slot that follows the message
		/// string.
		/// </summary>
		public void on_warn(string msg, bool show_popup)
		{
			global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
			using (global::net.sf.jni4net.jni.LocalFrame @__frame = new global::net.sf.jni4net.jni.LocalFrame(@__env, 14))
			{
				@__env.CallVoidMethod(this, j4n_on_warn7, global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, msg), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(show_popup));
			}
		}
		
		
		/// <summary>
		/// Seven arguments: avg_price is converted as a string between the int position and the
		/// three trailing ints, as the descriptor requires.
		/// </summary>
		public void on_status(string alias, double pnl, int position, string avg_price, int working_long, int working_short, int volume)
		{
			global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
			using (global::net.sf.jni4net.jni.LocalFrame @__frame = new global::net.sf.jni4net.jni.LocalFrame(@__env, 24))
			{
				// A string in an int slot, or an int in a string slot, would misplace every later
				// value, because JNI reads the arguments by descriptor position.
				@__env.CallVoidMethod(this, j4n_on_status8, global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, alias), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(pnl), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(position), global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, avg_price), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(working_long), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(working_short), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(volume));
			}
		}
		
		
		/// <summary>
		/// Two string ids, then side, price and quantity, matching "ZDI".
		/// </summary>
		public void on_order_rejected(string alias, string oid, bool isbuy, double price, int q)
		{
			global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
			using (global::net.sf.jni4net.jni.LocalFrame @__frame = new global::net.sf.jni4net.jni.LocalFrame(@__env, 20))
			{
				@__env.CallVoidMethod(this, j4n_on_order_rejected9, global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, alias), global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, oid), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(isbuy), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(price), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(q));
			}
		}
		
		
		/// <summary>
		/// Eight arguments. The two ints eOrderAction and wrkQty sit between the buy flag and the
		/// price, and the order type and traits strings come last.
		/// </summary>
		public void on_order_submitted(string alias, string oid, bool isbuy, int eOrderAction, int wrkQty, double price, string sOrderType, string sOrderTraits)
		{
			global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
			using (global::net.sf.jni4net.jni.LocalFrame @__frame = new global::net.sf.jni4net.jni.LocalFrame(@__env, 26))
			{
				@__env.CallVoidMethod(this, j4n_on_order_submitted10, global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, alias), global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, oid), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(isbuy), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(eOrderAction), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(wrkQty), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(price), global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, sOrderType), global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, sOrderTraits));
			}
		}
		
		
		/// <summary>
		/// The nine-argument overload, bound through j4n_on_order_updated11. Four ints come before
		/// the double price, so the int arguments must keep their exact order to land in the
		/// intended Java parameters.
		/// </summary>
		public void on_order_updated(string alias, string oid, int enumOrderNotifyState, int eOrderAction, int filledQty, int remainingQty, double updPrice, string sOrderType, string sOrderTraits)
		{
			global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
			using (global::net.sf.jni4net.jni.LocalFrame @__frame = new global::net.sf.jni4net.jni.LocalFrame(@__env, 28))
			{
				@__env.CallVoidMethod(this, j4n_on_order_updated11, global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, alias), global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, oid), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(enumOrderNotifyState), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(eOrderAction), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(filledQty), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(remainingQty), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(updPrice), global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, sOrderType), global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, sOrderTraits));
			}
		}
		
		
		/// <summary>
		/// Passes the notify state, the fill quantity and the remaining quantity as three ints
		/// after the two string ids.
		/// </summary>
		public void on_order_filled(string alias, string oid, int enumOrderNotifyState, int fillQty, int remainedQty)
		{
			global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
			using (global::net.sf.jni4net.jni.LocalFrame @__frame = new global::net.sf.jni4net.jni.LocalFrame(@__env, 20))
			{
				@__env.CallVoidMethod(this, j4n_on_order_filled12, global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, alias), global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, oid), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(enumOrderNotifyState), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(fillQty), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(remainedQty));
			}
		}
		
		
		/// <summary>
		/// This overload ends with int quantity, double price and boolean side ("IDZ") and uses
		/// j4n_on_execution13. Its fillTime is passed as a string.
		/// </summary>
		public void on_execution(string alias, string oid, string fillTime, int fillQty, double fillPrice, bool is_buy)
		{
			global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
			using (global::net.sf.jni4net.jni.LocalFrame @__frame = new global::net.sf.jni4net.jni.LocalFrame(@__env, 22))
			{
				@__env.CallVoidMethod(this, j4n_on_execution13, global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, alias), global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, oid), global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, fillTime), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(fillQty), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(fillPrice), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(is_buy));
			}
		}
		
		
		/// <summary>
		/// Same shape as on_order_filled (two strings, three ints) but bound to
		/// j4n_on_order_deleted14, so the two must not share an id.
		/// </summary>
		public void on_order_deleted(string alias, string oid, int enumOrderNotifyState, int eOrderAction, int delQty)
		{
			global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
			using (global::net.sf.jni4net.jni.LocalFrame @__frame = new global::net.sf.jni4net.jni.LocalFrame(@__env, 20))
			{
				@__env.CallVoidMethod(this, j4n_on_order_deleted14, global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, alias), global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, oid), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(enumOrderNotifyState), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(eOrderAction), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(delQty));
			}
		}
		
		
		/// <summary>
		/// The INtProvider overload of add_listener. Compare it with the IProviderBase one: only
		/// the cached id and the generic type given to ParFullC2J differ.
		/// </summary>
		public void add_listener(global::DallaNix.Adapter.Nt.INtProvider provider)
		{
			global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
			using (global::net.sf.jni4net.jni.LocalFrame @__frame = new global::net.sf.jni4net.jni.LocalFrame(@__env, 12))
			{
				@__env.CallVoidMethod(this, j4n_add_listener15, global::net.sf.jni4net.utils.Convertor.ParFullC2J<global::DallaNix.Adapter.Nt.INtProvider>(@__env, provider));
			}
		}
		
		
		/// <summary>
		/// The six-argument add_instrument adds a trailing alias string, and it uses
		/// j4n_add_instrument16, which was looked up with the matching descriptor.
		/// </summary>
		public void add_instrument(string symbol, string exchange, string type, double pips, double multiplier, string alias)
		{
			global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
			using (global::net.sf.jni4net.jni.LocalFrame @__frame = new global::net.sf.jni4net.jni.LocalFrame(@__env, 22))
			{
				@__env.CallVoidMethod(this, j4n_add_instrument16, global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, symbol), global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, exchange), global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, type), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(pips), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(multiplier), global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, alias));
			}
		}
		
		
		/// <summary>
		/// Two strings, alias then message, for remove_instrument.
		/// </summary>
		public void remove_instrument(string alias, string message)
		{
			global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
			using (global::net.sf.jni4net.jni.LocalFrame @__frame = new global::net.sf.jni4net.jni.LocalFrame(@__env, 14))
			{
				@__env.CallVoidMethod(this, j4n_remove_instrument17, global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, alias), global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, message));
			}
		}
		
		
		/// <summary>
		/// Volume is a long here and fills the J slot. Price stays a double and the three ints come
		/// between the two strings and the price.
		/// </summary>
		public void on_depth_data(string alias, int market_data_type, string market_maker, int position, int operation, double price, long volume)
		{
			global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
			using (global::net.sf.jni4net.jni.LocalFrame @__frame = new global::net.sf.jni4net.jni.LocalFrame(@__env, 24))
			{
				@__env.CallVoidMethod(this, j4n_on_depth_data18, global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, alias), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(market_data_type), global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, market_maker), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(position), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(operation), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(price), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(volume));
			}
		}
		
		
		/// <summary>
		/// A four-value form that sends side, price and a long volume after the alias.
		/// </summary>
		public void on_data(string alias, bool is_bid, double price, long volume)
		{
			global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
			using (global::net.sf.jni4net.jni.LocalFrame @__frame = new global::net.sf.jni4net.jni.LocalFrame(@__env, 18))
			{
				@__env.CallVoidMethod(this, j4n_on_data19, global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, alias), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(is_bid), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(price), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(volume));
			}
		}
		
		
		/// <summary>
		/// The only proxy method that returns a value. The string array is converted to a Java
		/// String[], and the int result from Java is returned as it is.
		/// </summary>
		public int select_account(string[] accounts)
		{
			global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
			using (global::net.sf.jni4net.jni.LocalFrame @__frame = new global::net.sf.jni4net.jni.LocalFrame(@__env, 12))
			{
				// Returning from inside the using block still disposes the frame, because the int
				// result is read before the local references are freed.
				return @__env.CallIntMethod(this, j4n_select_account20, global::net.sf.jni4net.utils.Convertor.ParArrayStrongC2JString(@__env, accounts));
			}
		}
		
		
		/// <summary>
		/// Sends a new order as alias, order id, side, price and size, matching "ZDI" after the two
		/// strings.
		/// </summary>
		public void on_new_order(string alias, string order_id, bool is_buy, double price, int size)
		{
			global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
			using (global::net.sf.jni4net.jni.LocalFrame @__frame = new global::net.sf.jni4net.jni.LocalFrame(@__env, 20))
			{
				@__env.CallVoidMethod(this, j4n_on_new_order21, global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, alias), global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, order_id), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(is_buy), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(price), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(size));
			}
		}
		
		
		/// <summary>
		/// The four-argument on_order_updated, bound through j4n_on_order_updated22 and not through
		/// the nine-argument id.
		/// </summary>
		public void on_order_updated(string alias, string order_id, double new_price, int new_size)
		{
			global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
			using (global::net.sf.jni4net.jni.LocalFrame @__frame = new global::net.sf.jni4net.jni.LocalFrame(@__env, 18))
			{
				@__env.CallVoidMethod(this, j4n_on_order_updated22, global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, alias), global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, order_id), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(new_price), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(new_size));
			}
		}
		
		
		/// <summary>
		/// Two strings only; bound through j4n_on_order_cancelled23.
		/// </summary>
		public void on_order_cancelled(string alias, string order_id)
		{
			global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
			using (global::net.sf.jni4net.jni.LocalFrame @__frame = new global::net.sf.jni4net.jni.LocalFrame(@__env, 14))
			{
				@__env.CallVoidMethod(this, j4n_on_order_cancelled23, global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, alias), global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, order_id));
			}
		}
		
		
		/// <summary>
		/// This on_execution overload puts the filled flag before price and size ("ZDI") and uses
		/// j4n_on_execution24. Mixing it up with the other overload's id would misread every
		/// argument.
		/// </summary>
		public void on_execution(string alias, string order_id, string executionId, bool isOrderFilled, double price, int size)
		{
			global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
			using (global::net.sf.jni4net.jni.LocalFrame @__frame = new global::net.sf.jni4net.jni.LocalFrame(@__env, 22))
			{
				@__env.CallVoidMethod(this, j4n_on_execution24, global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, alias), global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, order_id), global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, executionId), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(isOrderFilled), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(price), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(size));
			}
		}
		
		
		/// <summary>
		/// The bridge uses this helper to make a .NET proxy for a Java object; it is the only code
		/// shown that reaches the private constructor.
		/// </summary>
		internal sealed class ContructionHelper : global::net.sf.jni4net.utils.IConstructionHelper
		{
			
			/// <summary>
			/// Returns a fresh proxy bound to the given environment. Which Java object it stands
			/// for is set by the bridge after creation.
			/// </summary>
			public global::net.sf.jni4net.jni.IJvmProxy CreateProxy(global::net.sf.jni4net.jni.JNIEnv @__env)
			{
				return new global::DallaNix.Adapter.Nt.__INtListener(@__env);
			}
		}
		
		/// <summary>
		/// Builds the table that binds Java native methods to the static handlers below. Each entry
		/// holds the Java name, the name of the C# static method and the JNI descriptor, and all
		/// three must agree or the incoming call reaches the wrong handler.
		/// </summary>
		private static global::System.Collections.Generic.List<global::net.sf.jni4net.jni.JNINativeMethod> @__Init(global::net.sf.jni4net.jni.JNIEnv @__env, global::java.lang.Class @__class)
		{
			// The handlers are looked up on this type by the second name in each entry.
			global::System.Type @__type = typeof(global::DallaNix.Adapter.Nt.__INtListener);
			// One entry per Java method; the list is returned to the caller, which performs the
			// registration.
			global::System.Collections.Generic.List<global::net.sf.jni4net.jni.JNINativeMethod> @__natives = new global::System.Collections.Generic.List<global::net.sf.jni4net.jni.JNINativeMethod>();
			// The Java add_listener with the IProviderBase descriptor is routed to add_listener0.
			// The add_listener15 entry routes the INtProvider one, so a single Java name resolves
			// by descriptor.
			@__natives.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "add_listener", "add_listener0", "(Ldallanix/adapter/IProviderBase;)V"));
			@__natives.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "add_instrument", "add_instrument1", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;DD)V"));
			@__natives.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "instrument_not_found", "instrument_not_found2", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V"));
			@__natives.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "on_depth_incr", "on_depth_incr3", "(Ljava/lang/String;Z[I[I)V"));
			@__natives.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "on_snapshot", "on_snapshot4", "(Ljava/lang/String;DIDI)V"));
			@__natives.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "on_trade", "on_trade5", "(Ljava/lang/String;DIII)V"));
			@__natives.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "on_aux", "on_aux6", "(Ljava/lang/String;)V"));
			@__natives.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "on_warn", "on_warn7", "(Ljava/lang/String;Z)V"));
			@__natives.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "on_status", "on_status8", "(Ljava/lang/String;DILjava/lang/String;III)V"));
			@__natives.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "on_order_rejected", "on_order_rejected9", "(Ljava/lang/String;Ljava/lang/String;ZDI)V"));
			@__natives.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "on_order_submitted", "on_order_submitted10", "(Ljava/lang/String;Ljava/lang/String;ZIIDLjava/lang/String;Ljava/lang/String;)V"));
			// The nine-argument on_order_updated is routed to on_order_updated11; the
			// four-argument one is routed to on_order_updated22 further down.
			@__natives.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "on_order_updated", "on_order_updated11", "(Ljava/lang/String;Ljava/lang/String;IIIIDLjava/lang/String;Ljava/lang/String;)V"));
			@__natives.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "on_order_filled", "on_order_filled12", "(Ljava/lang/String;Ljava/lang/String;III)V"));
			@__natives.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "on_execution", "on_execution13", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;IDZ)V"));
			@__natives.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "on_order_deleted", "on_order_deleted14", "(Ljava/lang/String;Ljava/lang/String;III)V"));
			// add_listener15 has the same C# parameter list as add_listener0 (IntPtr and two
			// JniLocalHandle), so the two handlers can only be told apart by their names.
			@__natives.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "add_listener", "add_listener15", "(Ldallanix/adapter/nt/INtProvider;)V"));
			@__natives.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "add_instrument", "add_instrument16", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;DDLjava/lang/String;)V"));
			@__natives.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "remove_instrument", "remove_instrument17", "(Ljava/lang/String;Ljava/lang/String;)V"));
			@__natives.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "on_depth_data", "on_depth_data18", "(Ljava/lang/String;ILjava/lang/String;IIDJ)V"));
			@__natives.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "on_data", "on_data19", "(Ljava/lang/String;ZDJ)V"));
			// The one entry with a non-void return ("I"), which pairs with select_account20
			// returning int.
			@__natives.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "select_account", "select_account20", "([Ljava/lang/String;)I"));
			@__natives.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "on_new_order", "on_new_order21", "(Ljava/lang/String;Ljava/lang/String;ZDI)V"));
			@__natives.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "on_order_updated", "on_order_updated22", "(Ljava/lang/String;Ljava/lang/String;DI)V"));
			@__natives.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "on_order_cancelled", "on_order_cancelled23", "(Ljava/lang/String;Ljava/lang/String;)V"));
			@__natives.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "on_execution", "on_execution24", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;ZDI)V"));
			// Holds all twenty-five entries, in the same order as the cached MethodId fields.
			return @__natives;
		}
		
		/// <summary>
		/// Java calls this handler for the IProviderBase add_listener. __obj is the Java object the
		/// call was made on, and provider arrives as a local handle that still has to be unwrapped.
		/// </summary>
		private static void add_listener0(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle __obj, global::net.sf.jni4net.utils.JniLocalHandle provider)
		{
			// Wraps the raw JNIEnv pointer that Java passed in, so the conversion helpers can use
			// it on this thread.
			global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
			try
			{
				// FullJ2C maps the Java object back to the .NET INtListener it represents. The
				// cast to IListenerBase binds the call to that interface's add_listener, which is
				// the one taking an IProviderBase.
				global::DallaNix.Adapter.Nt.INtListener @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Nt.INtListener>(@__env, __obj);
				((global::DallaNix.Adapter.IListenerBase)@__real).add_listener(global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.IProviderBase>(@__env, provider));
			}
			catch (global::System.Exception __ex)
			{
				// A .NET exception cannot cross into Java, so ThrowExisting raises it as a pending
				// Java exception. The Java caller sees it when the native method returns.
				@__env.ThrowExisting(__ex);
			}
		}
		
		/// <summary>
		/// Object parameters arrive as JniLocalHandle and primitives arrive as plain values. Here
		/// that gives three handles for the strings and two doubles, the same order as the
		/// descriptor.
		/// </summary>
		private static void add_instrument1(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle __obj, global::net.sf.jni4net.utils.JniLocalHandle symbol, global::net.sf.jni4net.utils.JniLocalHandle exchange, global::net.sf.jni4net.utils.JniLocalHandle type, double pips, double multiplier)
		{
			global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
			try
			{
				global::DallaNix.Adapter.Nt.INtListener @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Nt.INtListener>(@__env, __obj);
				// Each string handle is converted to a .NET string. The doubles are forwarded
				// unchanged to the five-argument add_instrument.
				@__real.add_instrument(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, symbol), global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, exchange), global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, type), pips, multiplier);
			}
			catch (global::System.Exception __ex)
			{
				@__env.ThrowExisting(__ex);
			}
		}
		
		/// <summary>
		/// Four string handles, each converted with StrongJ2CString before instrument_not_found is
		/// called on the real listener.
		/// </summary>
		private static void instrument_not_found2(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle __obj, global::net.sf.jni4net.utils.JniLocalHandle symbol, global::net.sf.jni4net.utils.JniLocalHandle exchange, global::net.sf.jni4net.utils.JniLocalHandle type, global::net.sf.jni4net.utils.JniLocalHandle msg)
		{
			global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
			try
			{
				global::DallaNix.Adapter.Nt.INtListener @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Nt.INtListener>(@__env, __obj);
				@__real.instrument_not_found(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, symbol), global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, exchange), global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, type), global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, msg));
			}
			catch (global::System.Exception __ex)
			{
				@__env.ThrowExisting(__ex);
			}
		}
		
		/// <summary>
		/// The two int-array parameters arrive as handles and the boolean as a plain bool,
		/// following "(Ljava/lang/String;Z[I[I)V".
		/// </summary>
		private static void on_depth_incr3(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle __obj, global::net.sf.jni4net.utils.JniLocalHandle alias, bool is_bid, global::net.sf.jni4net.utils.JniLocalHandle prices, global::net.sf.jni4net.utils.JniLocalHandle sizes)
		{
			global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
			try
			{
				global::DallaNix.Adapter.Nt.INtListener @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Nt.INtListener>(@__env, __obj);
				// ArrayPrimJ2Cint turns each Java int array into an int[] before on_depth_incr is
				// called, so the .NET listener receives ordinary arrays.
				@__real.on_depth_incr(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, alias), is_bid, global::net.sf.jni4net.utils.Convertor.ArrayPrimJ2Cint(@__env, prices), global::net.sf.jni4net.utils.Convertor.ArrayPrimJ2Cint(@__env, sizes));
			}
			catch (global::System.Exception __ex)
			{
				@__env.ThrowExisting(__ex);
			}
		}
		
		/// <summary>
		/// Only alias needs converting; bid, bid_size, ask and ask_size arrive as primitives and
		/// are passed straight through.
		/// </summary>
		private static void on_snapshot4(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle __obj, global::net.sf.jni4net.utils.JniLocalHandle alias, double bid, int bid_size, double ask, int ask_size)
		{
			global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
			try
			{
				global::DallaNix.Adapter.Nt.INtListener @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Nt.INtListener>(@__env, __obj);
				@__real.on_snapshot(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, alias), bid, bid_size, ask, ask_size);
			}
			catch (global::System.Exception __ex)
			{
				@__env.ThrowExisting(__ex);
			}
		}
		
		/// <summary>
		/// Forwards the alias, the double price and the three int values to on_trade in their
		/// declared order.
		/// </summary>
		private static void on_trade5(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle __obj, global::net.sf.jni4net.utils.JniLocalHandle alias, double price, int size, int aggr, int volume)
		{
			global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
			try
			{
				global::DallaNix.Adapter.Nt.INtListener @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Nt.INtListener>(@__env, __obj);
				@__real.on_trade(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, alias), price, size, aggr, volume);
			}
			catch (global::System.Exception __ex)
			{
				@__env.ThrowExisting(__ex);
			}
		}
		
		/// <summary>
		/// One string handle is converted and passed to on_aux.
		/// </summary>
		private static void on_aux6(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle __obj, global::net.sf.jni4net.utils.JniLocalHandle aux)
		{
			global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
			try
			{
				global::DallaNix.Adapter.Nt.INtListener @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Nt.INtListener>(@__env, __obj);
				@__real.on_aux(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, aux));
			}
			catch (global::System.Exception __ex)
			{
				@__env.ThrowExisting(__ex);
			}
		}
		
		/// <summary>
		/// The message handle is converted; show_popup arrives as a bool and is passed straight
		/// through.
		/// </summary>
		private static void on_warn7(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle __obj, global::net.sf.jni4net.utils.JniLocalHandle msg, bool show_popup)
		{
			global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
			try
			{
				global::DallaNix.Adapter.Nt.INtListener @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Nt.INtListener>(@__env, __obj);
				@__real.on_warn(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, msg), show_popup);
			}
			catch (global::System.Exception __ex)
			{
				@__env.ThrowExisting(__ex);
			}
		}
		
		/// <summary>
		/// Two of the seven values, alias and avg_price, arrive as handles and are converted. The
		/// other five primitives pass through unchanged.
		/// </summary>
		private static void on_status8(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle __obj, global::net.sf.jni4net.utils.JniLocalHandle alias, double pnl, int position, global::net.sf.jni4net.utils.JniLocalHandle avg_price, int working_long, int working_short, int volume)
		{
			global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
			try
			{
				global::DallaNix.Adapter.Nt.INtListener @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Nt.INtListener>(@__env, __obj);
				@__real.on_status(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, alias), pnl, position, global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, avg_price), working_long, working_short, volume);
			}
			catch (global::System.Exception __ex)
			{
				@__env.ThrowExisting(__ex);
			}
		}
		
		/// <summary>
		/// Converts the alias and order id handles and passes side, price and quantity through.
		/// </summary>
		private static void on_order_rejected9(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle __obj, global::net.sf.jni4net.utils.JniLocalHandle alias, global::net.sf.jni4net.utils.JniLocalHandle oid, bool isbuy, double price, int q)
		{
			global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
			try
			{
				global::DallaNix.Adapter.Nt.INtListener @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Nt.INtListener>(@__env, __obj);
				@__real.on_order_rejected(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, alias), global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, oid), isbuy, price, q);
			}
			catch (global::System.Exception __ex)
			{
				@__env.ThrowExisting(__ex);
			}
		}
		
		/// <summary>
		/// Eight parameters after the env and object. The two string ids and the two trailing
		/// strings are converted, and the four primitives in between pass through.
		/// </summary>
		private static void on_order_submitted10(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle __obj, global::net.sf.jni4net.utils.JniLocalHandle alias, global::net.sf.jni4net.utils.JniLocalHandle oid, bool isbuy, int eOrderAction, int wrkQty, double price, global::net.sf.jni4net.utils.JniLocalHandle sOrderType, global::net.sf.jni4net.utils.JniLocalHandle sOrderTraits)
		{
			global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
			try
			{
				global::DallaNix.Adapter.Nt.INtListener @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Nt.INtListener>(@__env, __obj);
				@__real.on_order_submitted(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, alias), global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, oid), isbuy, eOrderAction, wrkQty, price, global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, sOrderType), global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, sOrderTraits));
			}
			catch (global::System.Exception __ex)
			{
				@__env.ThrowExisting(__ex);
			}
		}
		
		/// <summary>
		/// Handler for the nine-argument on_order_updated. Its four int parameters must stay in the
		/// order given by "IIIID" or the quantities would be swapped.
		/// </summary>
		private static void on_order_updated11(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle __obj, global::net.sf.jni4net.utils.JniLocalHandle alias, global::net.sf.jni4net.utils.JniLocalHandle oid, int enumOrderNotifyState, int eOrderAction, int filledQty, int remainingQty, double updPrice, global::net.sf.jni4net.utils.JniLocalHandle sOrderType, global::net.sf.jni4net.utils.JniLocalHandle sOrderTraits)
		{
			global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
			try
			{
				global::DallaNix.Adapter.Nt.INtListener @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Nt.INtListener>(@__env, __obj);
				@__real.on_order_updated(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, alias), global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, oid), enumOrderNotifyState, eOrderAction, filledQty, remainingQty, updPrice, global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, sOrderType), global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, sOrderTraits));
			}
			catch (global::System.Exception __ex)
			{
				@__env.ThrowExisting(__ex);
			}
		}
		
		/// <summary>
		/// Converts the two string ids and forwards the notify state, fill quantity and remaining
		/// quantity.
		/// </summary>
		private static void on_order_filled12(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle __obj, global::net.sf.jni4net.utils.JniLocalHandle alias, global::net.sf.jni4net.utils.JniLocalHandle oid, int enumOrderNotifyState, int fillQty, int remainedQty)
		{
			global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
			try
			{
				global::DallaNix.Adapter.Nt.INtListener @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Nt.INtListener>(@__env, __obj);
				@__real.on_order_filled(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, alias), global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, oid), enumOrderNotifyState, fillQty, remainedQty);
			}
			catch (global::System.Exception __ex)
			{
				@__env.ThrowExisting(__ex);
			}
		}
		
		/// <summary>
		/// Handler for the on_execution overload ending in "IDZ". It converts three string handles:
		/// alias, order id and fill time.
		/// </summary>
		private static void on_execution13(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle __obj, global::net.sf.jni4net.utils.JniLocalHandle alias, global::net.sf.jni4net.utils.JniLocalHandle oid, global::net.sf.jni4net.utils.JniLocalHandle fillTime, int fillQty, double fillPrice, bool is_buy)
		{
			global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
			try
			{
				global::DallaNix.Adapter.Nt.INtListener @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Nt.INtListener>(@__env, __obj);
				@__real.on_execution(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, alias), global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, oid), global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, fillTime), fillQty, fillPrice, is_buy);
			}
			catch (global::System.Exception __ex)
			{
				@__env.ThrowExisting(__ex);
			}
		}
		
		/// <summary>
		/// Same parameter shape as on_order_filled12 but bound to the on_order_deleted
		/// registration, forwarding the action and the deleted quantity.
		/// </summary>
		private static void on_order_deleted14(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle __obj, global::net.sf.jni4net.utils.JniLocalHandle alias, global::net.sf.jni4net.utils.JniLocalHandle oid, int enumOrderNotifyState, int eOrderAction, int delQty)
		{
			global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
			try
			{
				global::DallaNix.Adapter.Nt.INtListener @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Nt.INtListener>(@__env, __obj);
				@__real.on_order_deleted(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, alias), global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, oid), enumOrderNotifyState, eOrderAction, delQty);
			}
			catch (global::System.Exception __ex)
			{
				@__env.ThrowExisting(__ex);
			}
		}
		
		/// <summary>
		/// Handler for the INtProvider overload. Unlike add_listener0, it calls through INtListener
		/// directly.
		/// </summary>
		private static void add_listener15(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle __obj, global::net.sf.jni4net.utils.JniLocalHandle provider)
		{
			global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
			try
			{
				global::DallaNix.Adapter.Nt.INtListener @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Nt.INtListener>(@__env, __obj);
				// FullJ2C converts the provider handle to an INtProvider, which selects the
				// INtProvider overload of add_listener.
				@__real.add_listener(global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Nt.INtProvider>(@__env, provider));
			}
			catch (global::System.Exception __ex)
			{
				@__env.ThrowExisting(__ex);
			}
		}
		
		/// <summary>
		/// Handler for the six-argument add_instrument; the trailing alias handle is converted
		/// along with the first three strings.
		/// </summary>
		private static void add_instrument16(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle __obj, global::net.sf.jni4net.utils.JniLocalHandle symbol, global::net.sf.jni4net.utils.JniLocalHandle exchange, global::net.sf.jni4net.utils.JniLocalHandle type, double pips, double multiplier, global::net.sf.jni4net.utils.JniLocalHandle alias)
		{
			global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
			try
			{
				global::DallaNix.Adapter.Nt.INtListener @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Nt.INtListener>(@__env, __obj);
				@__real.add_instrument(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, symbol), global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, exchange), global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, type), pips, multiplier, global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, alias));
			}
			catch (global::System.Exception __ex)
			{
				@__env.ThrowExisting(__ex);
			}
		}
		
		/// <summary>
		/// Converts both string handles and forwards them to remove_instrument.
		/// </summary>
		private static void remove_instrument17(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle __obj, global::net.sf.jni4net.utils.JniLocalHandle alias, global::net.sf.jni4net.utils.JniLocalHandle message)
		{
			global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
			try
			{
				global::DallaNix.Adapter.Nt.INtListener @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Nt.INtListener>(@__env, __obj);
				@__real.remove_instrument(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, alias), global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, message));
			}
			catch (global::System.Exception __ex)
			{
				@__env.ThrowExisting(__ex);
			}
		}
		
		/// <summary>
		/// volume arrives as a long, matching J in the descriptor. The two string handles, alias
		/// and market_maker, are converted and the ints and the double pass through.
		/// </summary>
		private static void on_depth_data18(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle __obj, global::net.sf.jni4net.utils.JniLocalHandle alias, int market_data_type, global::net.sf.jni4net.utils.JniLocalHandle market_maker, int position, int operation, double price, long volume)
		{
			global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
			try
			{
				global::DallaNix.Adapter.Nt.INtListener @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Nt.INtListener>(@__env, __obj);
				@__real.on_depth_data(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, alias), market_data_type, global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, market_maker), position, operation, price, volume);
			}
			catch (global::System.Exception __ex)
			{
				@__env.ThrowExisting(__ex);
			}
		}
		
		/// <summary>
		/// Converts the alias; is_bid, the double price and the long volume pass through.
		/// </summary>
		private static void on_data19(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle __obj, global::net.sf.jni4net.utils.JniLocalHandle alias, bool is_bid, double price, long volume)
		{
			global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
			try
			{
				global::DallaNix.Adapter.Nt.INtListener @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Nt.INtListener>(@__env, __obj);
				@__real.on_data(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, alias), is_bid, price, volume);
			}
			catch (global::System.Exception __ex)
			{
				@__env.ThrowExisting(__ex);
			}
		}
		
		/// <summary>
		/// The only handler that returns a value, so it keeps the result in a local that the try
		/// block sets.
		/// </summary>
		private static int select_account20(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle __obj, global::net.sf.jni4net.utils.JniLocalHandle accounts)
		{
			global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
			// Starts at 0 so that a value is still returned when the listener throws. Java ignores
			// that value because an exception is pending.
			int __ret = default(int);
			try
			{
				global::DallaNix.Adapter.Nt.INtListener @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Nt.INtListener>(@__env, __obj);
				// ArrayStrongJ2CString converts the Java String[] handle to a string[] before the
				// listener chooses an index.
				__ret = @__real.select_account(global::net.sf.jni4net.utils.Convertor.ArrayStrongJ2CString(@__env, accounts));
			}
			catch (global::System.Exception __ex)
			{
				// After ThrowExisting, control leaves the catch and returns the default 0 set
				// earlier.
				@__env.ThrowExisting(__ex);
			}
			// Returns the listener's int on success, or 0 when an exception was raised on the Java
			// side.
			return __ret;
		}
		
		/// <summary>
		/// Converts the alias and order id handles; side, price and size are forwarded as they are.
		/// </summary>
		private static void on_new_order21(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle __obj, global::net.sf.jni4net.utils.JniLocalHandle alias, global::net.sf.jni4net.utils.JniLocalHandle order_id, bool is_buy, double price, int size)
		{
			global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
			try
			{
				global::DallaNix.Adapter.Nt.INtListener @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Nt.INtListener>(@__env, __obj);
				@__real.on_new_order(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, alias), global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, order_id), is_buy, price, size);
			}
			catch (global::System.Exception __ex)
			{
				@__env.ThrowExisting(__ex);
			}
		}
		
		/// <summary>
		/// Handler for the four-argument on_order_updated; it forwards the new price and size after
		/// the two converted ids.
		/// </summary>
		private static void on_order_updated22(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle __obj, global::net.sf.jni4net.utils.JniLocalHandle alias, global::net.sf.jni4net.utils.JniLocalHandle order_id, double new_price, int new_size)
		{
			global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
			try
			{
				global::DallaNix.Adapter.Nt.INtListener @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Nt.INtListener>(@__env, __obj);
				@__real.on_order_updated(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, alias), global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, order_id), new_price, new_size);
			}
			catch (global::System.Exception __ex)
			{
				@__env.ThrowExisting(__ex);
			}
		}
		
		/// <summary>
		/// Converts the two string handles and calls on_order_cancelled.
		/// </summary>
		private static void on_order_cancelled23(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle __obj, global::net.sf.jni4net.utils.JniLocalHandle alias, global::net.sf.jni4net.utils.JniLocalHandle order_id)
		{
			global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
			try
			{
				global::DallaNix.Adapter.Nt.INtListener @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Nt.INtListener>(@__env, __obj);
				@__real.on_order_cancelled(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, alias), global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, order_id));
			}
			catch (global::System.Exception __ex)
			{
				@__env.ThrowExisting(__ex);
			}
		}
		
		/// <summary>
		/// Handler for the on_execution overload ending in "ZDI". The filled flag comes before
		/// price and size, unlike on_execution13.
		/// </summary>
		private static void on_execution24(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle __obj, global::net.sf.jni4net.utils.JniLocalHandle alias, global::net.sf.jni4net.utils.JniLocalHandle order_id, global::net.sf.jni4net.utils.JniLocalHandle executionId, bool isOrderFilled, double price, int size)
		{
			global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
			try
			{
				global::DallaNix.Adapter.Nt.INtListener @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Nt.INtListener>(@__env, __obj);
				@__real.on_execution(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, alias), global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, order_id), global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, executionId), isOrderFilled, price, size);
			}
			catch (global::System.Exception __ex)
			{
				// As in every handler, the exception is passed to Java rather than let out of the
				// native call.
				@__env.ThrowExisting(__ex);
			}
		}
	}
}
