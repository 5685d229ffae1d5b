/*
 * Bridges the S5 listener interface between .NET and a Java virtual machine through jni4net, in
 * both directions. A call made on the proxy from .NET becomes a Java call: each public method
 * converts its arguments and invokes the Java method whose ID InitJNI cached in the static fields.
 * A call from Java arrives at a native method that __Init binds to a static handler here. The
 * handler converts the Java arguments, finds the .NET IS5Listener behind the Java object and
 * forwards the call, passing any .NET exception back to Java. The cached class and method IDs are
 * the only shared state, so InitJNI must run before any outgoing call.
 */
namespace DallaNix.Adapter.S5{

/// <summary>
/// Both attributes name the same pair of types, the IS5Listener interface and its companion type
/// IS5Listener_, which lets jni4net map this class to that interface. The class derives from
/// java.lang.Object, so each instance stands for a Java object. It implements both IS5Listener and
/// IListenerBase, so .NET code can call every listener method on it directly.
/// </summary>
[global::net.sf.jni4net.attributes.JavaProxyAttribute(typeof(global::DallaNix.Adapter.S5.IS5Listener), typeof(global::DallaNix.Adapter.S5.IS5Listener_))]
[global::net.sf.jni4net.attributes.ClrWrapperAttribute(typeof(global::DallaNix.Adapter.S5.IS5Listener), typeof(global::DallaNix.Adapter.S5.IS5Listener_))]
internal sealed class __IS5Listener : global::java.lang.Object, global::DallaNix.Adapter.S5.IS5Listener, global::DallaNix.Adapter.IListenerBase {
/// <summary>
/// InitJNI sets this to the Java class that the method IDs below were resolved against. Within this
/// class only InitJNI assigns it.
/// </summary>
internal static global::java.lang.Class staticClass;
/// <summary>
/// These are the method IDs for outgoing calls, one per Java method signature. InitJNI fills each
/// one, and the matching public method reads it. The numeric suffix keeps overloads apart:
/// add_listener, add_instrument and instrument_not_found each appear twice with different
/// signatures. JNI resolves a method by name plus signature, so each overload needs its own ID. The
/// same suffixes end the names of the static handlers further down.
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
/// IDs 15 to 18 serve the add_listener taking an IS5Provider, the four-argument add_instrument, the
/// two-argument instrument_not_found and AccountSelected. The handlers for IDs 0 to 14 call their
/// members through IListenerBase, while those for 15 to 18 call through IS5Listener.
/// </summary>
internal static global::net.sf.jni4net.jni.MethodId j4n_add_listener15;
internal static global::net.sf.jni4net.jni.MethodId j4n_add_instrument16;
internal static global::net.sf.jni4net.jni.MethodId j4n_instrument_not_found17;
internal static global::net.sf.jni4net.jni.MethodId j4n_AccountSelected18;


    /// <summary>
    /// Implements jni4net's IConstructionHelper so that proxies of this type can be created for a
    /// given environment. Within this class it is the only caller of the private constructor.
    /// </summary>
    internal sealed class ContructionHelper : global::net.sf.jni4net.utils.IConstructionHelper{
        /// <summary>
        /// Each call returns a new proxy bound to the environment passed in. Nothing here reuses or
        /// caches an earlier instance.
        /// </summary>
        public global::net.sf.jni4net.jni.IJvmProxy CreateProxy(global::net.sf.jni4net.jni.JNIEnv @__env) => new __IS5Listener(@__env);
    }
    private static void InitJNI(global::net.sf.jni4net.jni.JNIEnv @__env, global::java.lang.Class @__class) {
        global::DallaNix.Adapter.S5.__IS5Listener.staticClass = @__class;
        // An object parameter names its class by its package path with slashes, here the provider
        // type in dallanix/adapter.
        global::DallaNix.Adapter.S5.__IS5Listener.j4n_add_listener0 = @__env.GetMethodID(@__class, "add_listener", "(Ldallanix/adapter/IProviderBase;)V");
        // Decoded, this is three Strings followed by two doubles, returning void. That matches
        // add_instrument(symbol, exchange, type, pips, multiplier) in order.
        global::DallaNix.Adapter.S5.__IS5Listener.j4n_add_instrument1 = @__env.GetMethodID(@__class, "add_instrument", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;DD)V");
        // Four Strings, matching the four-string instrument_not_found overload: symbol, exchange,
        // type and msg.
        global::DallaNix.Adapter.S5.__IS5Listener.j4n_instrument_not_found2 = @__env.GetMethodID(@__class, "instrument_not_found", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V");
        global::DallaNix.Adapter.S5.__IS5Listener.j4n_on_depth_incr3 = @__env.GetMethodID(@__class, "on_depth_incr", "(Ljava/lang/String;Z[I[I)V");
        // DIDI alternates double and int: bid, bid_size, ask, ask_size. A mismatch between this
        // string and the C# arguments is not caught by the C# compiler, because the arguments
        // travel as an untyped Value list.
        global::DallaNix.Adapter.S5.__IS5Listener.j4n_on_snapshot4 = @__env.GetMethodID(@__class, "on_snapshot", "(Ljava/lang/String;DIDI)V");
        // After the String come one double and three ints, for price, size, aggr and volume.
        global::DallaNix.Adapter.S5.__IS5Listener.j4n_on_trade5 = @__env.GetMethodID(@__class, "on_trade", "(Ljava/lang/String;DIII)V");
        global::DallaNix.Adapter.S5.__IS5Listener.j4n_on_aux6 = @__env.GetMethodID(@__class, "on_aux", "(Ljava/lang/String;)V");
        // The trailing Z is the show_popup flag that follows the message String.
        global::DallaNix.Adapter.S5.__IS5Listener.j4n_on_warn7 = @__env.GetMethodID(@__class, "on_warn", "(Ljava/lang/String;Z)V");
        // avg_price is passed as a String (the second Ljava/lang/String;), not a double. It sits
        // between the int position and the three trailing ints.
        global::DallaNix.Adapter.S5.__IS5Listener.j4n_on_status8 = @__env.GetMethodID(@__class, "on_status", "(Ljava/lang/String;DILjava/lang/String;III)V");
        // After the two Strings, ZDI gives isbuy, price and q.
        global::DallaNix.Adapter.S5.__IS5Listener.j4n_on_order_rejected9 = @__env.GetMethodID(@__class, "on_order_rejected", "(Ljava/lang/String;Ljava/lang/String;ZDI)V");
        // ZIID after the two Strings gives isbuy, eOrderAction, wrkQty and price, and two more
        // Strings close the list.
        global::DallaNix.Adapter.S5.__IS5Listener.j4n_on_order_submitted10 = @__env.GetMethodID(@__class, "on_order_submitted", "(Ljava/lang/String;Ljava/lang/String;ZIIDLjava/lang/String;Ljava/lang/String;)V");
        // IIIID after the two Strings is four ints and then updPrice, followed by the order type
        // and traits Strings.
        global::DallaNix.Adapter.S5.__IS5Listener.j4n_on_order_updated11 = @__env.GetMethodID(@__class, "on_order_updated", "(Ljava/lang/String;Ljava/lang/String;IIIIDLjava/lang/String;Ljava/lang/String;)V");
        global::DallaNix.Adapter.S5.__IS5Listener.j4n_on_order_filled12 = @__env.GetMethodID(@__class, "on_order_filled", "(Ljava/lang/String;Ljava/lang/String;III)V");
        // This is three Strings, then I, D and Z: fillQty, fillPrice and is_buy.
        global::DallaNix.Adapter.S5.__IS5Listener.j4n_on_execution13 = @__env.GetMethodID(@__class, "on_execution", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;IDZ)V");
        global::DallaNix.Adapter.S5.__IS5Listener.j4n_on_order_deleted14 = @__env.GetMethodID(@__class, "on_order_deleted", "(Ljava/lang/String;Ljava/lang/String;III)V");
        // Java package path is lower-case dallanix/adapter/s5; it must match the Java package, not
        // the .NET namespace casing.
        global::DallaNix.Adapter.S5.__IS5Listener.j4n_add_listener15 = @__env.GetMethodID(@__class, "add_listener", "(Ldallanix/adapter/s5/IS5Provider;)V");
        // The four-argument add_instrument drops the exchange and type strings of the
        // five-argument form. It takes two Strings, then two doubles.
        global::DallaNix.Adapter.S5.__IS5Listener.j4n_add_instrument16 = @__env.GetMethodID(@__class, "add_instrument", "(Ljava/lang/String;Ljava/lang/String;DD)V");
        // The two-String instrument_not_found overload, told apart from the four-String one only
        // by this signature.
        global::DallaNix.Adapter.S5.__IS5Listener.j4n_instrument_not_found17 = @__env.GetMethodID(@__class, "instrument_not_found", "(Ljava/lang/String;Ljava/lang/String;)V");
        // AccountSelected takes an IAccount from dallanix/adapter, not from the s5 package.
        global::DallaNix.Adapter.S5.__IS5Listener.j4n_AccountSelected18 = @__env.GetMethodID(@__class, "AccountSelected", "(Ldallanix/adapter/IAccount;)V");
    }
    /// <summary>
    /// Forwards to the Java add_listener that takes the base provider type. ParFullC2J converts the
    /// .NET provider into a Java reference before the call.
    /// </summary>
    public void add_listener(global::DallaNix.Adapter.IProviderBase provider) {
        // Env comes from the proxy's base class. It is passed to every conversion and to the call
        // itself.
        global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
        // The local frame releases the local references made while converting arguments once the
        // using block ends, even if the call throws. Its size follows one pattern across the
        // class: 10 plus 2 per argument. One argument gives 12, and the nine-argument
        // on_order_updated gives 28.
        using(new global::net.sf.jni4net.jni.LocalFrame(@__env,12)){
            @__env.CallVoidMethod(this, global::DallaNix.Adapter.S5.__IS5Listener.j4n_add_listener0, (global::net.sf.jni4net.jni.Value)global::net.sf.jni4net.utils.Convertor.ParFullC2J<global::DallaNix.Adapter.IProviderBase>(@__env, provider));
        }
    }

    /// <summary>
    /// The five-argument add_instrument. Three strings become Java Strings, and the two doubles
    /// pass as primitives, in the order the signature of j4n_add_instrument1 expects.
    /// </summary>
    public void add_instrument(string symbol, string exchange, string type, double pips, double multiplier) {
        global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
        using(new global::net.sf.jni4net.jni.LocalFrame(@__env,20)){
            // Argument order must match the signature looked up in InitJNI. The Value list is
            // positional, and nothing checks it against the signature here.
            @__env.CallVoidMethod(this, global::DallaNix.Adapter.S5.__IS5Listener.j4n_add_instrument1, (global::net.sf.jni4net.jni.Value)global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, symbol), (global::net.sf.jni4net.jni.Value)global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, exchange), (global::net.sf.jni4net.jni.Value)global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, type), (global::net.sf.jni4net.jni.Value)global::net.sf.jni4net.utils.Convertor.ParPrimC2J(pips), (global::net.sf.jni4net.jni.Value)global::net.sf.jni4net.utils.Convertor.ParPrimC2J(multiplier));
        }
    }

    /// <summary>
    /// All four values go through ParStrongC2JString, matching the four Ljava/lang/String; entries
    /// of the signature.
    /// </summary>
    public void instrument_not_found(string symbol, string exchange, string type, string msg) {
        global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
        using(new global::net.sf.jni4net.jni.LocalFrame(@__env,18)){
            @__env.CallVoidMethod(this, global::DallaNix.Adapter.S5.__IS5Listener.j4n_instrument_not_found2, (global::net.sf.jni4net.jni.Value)global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, symbol), (global::net.sf.jni4net.jni.Value)global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, exchange), (global::net.sf.jni4net.jni.Value)global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, type), (global::net.sf.jni4net.jni.Value)global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, msg));
        }
    }

    /// <summary>
    /// ParArrayPrimC2J converts both int arrays into Java int arrays; these are the only array
    /// arguments in this class. Each array becomes its own Java reference inside the local frame.
    /// </summary>
    public void on_depth_incr(string alias, bool is_bid, int[] prices, int[] sizes) {
        global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
        using(new global::net.sf.jni4net.jni.LocalFrame(@__env,18)){
            @__env.CallVoidMethod(this, global::DallaNix.Adapter.S5.__IS5Listener.j4n_on_depth_incr3, (global::net.sf.jni4net.jni.Value)global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, alias), (global::net.sf.jni4net.jni.Value)global::net.sf.jni4net.utils.Convertor.ParPrimC2J(is_bid), (global::net.sf.jni4net.jni.Value)global::net.sf.jni4net.utils.Convertor.ParArrayPrimC2J(@__env, prices), (global::net.sf.jni4net.jni.Value)global::net.sf.jni4net.utils.Convertor.ParArrayPrimC2J(@__env, sizes));
        }
    }

    /// <summary>
    /// The arguments follow the DIDI pattern after the alias: double, int, double, int.
    /// </summary>
    public void on_snapshot(string alias, double bid, int bid_size, double ask, int ask_size) {
        global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
        using(new global::net.sf.jni4net.jni.LocalFrame(@__env,20)){
            @__env.CallVoidMethod(this, global::DallaNix.Adapter.S5.__IS5Listener.j4n_on_snapshot4, (global::net.sf.jni4net.jni.Value)global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, alias), (global::net.sf.jni4net.jni.Value)global::net.sf.jni4net.utils.Convertor.ParPrimC2J(bid), (global::net.sf.jni4net.jni.Value)global::net.sf.jni4net.utils.Convertor.ParPrimC2J(bid_size), (global::net.sf.jni4net.jni.Value)global::net.sf.jni4net.utils.Convertor.ParPrimC2J(ask), (global::net.sf.jni4net.jni.Value)global::net.sf.jni4net.utils.Convertor.ParPrimC2J(ask_size));
        }
    }

    /// <summary>
    /// One double, then three ints. aggr and volume travel as plain ints, with no conversion beyond
    /// ParPrimC2J.
    /// </summary>
    public void on_trade(string alias, double price, int size, int aggr, int volume) {
        global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
        using(new global::net.sf.jni4net.jni.LocalFrame(@__env,20)){
            @__env.CallVoidMethod(this, global::DallaNix.Adapter.S5.__IS5Listener.j4n_on_trade5, (global::net.sf.jni4net.jni.Value)global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, alias), (global::net.sf.jni4net.jni.Value)global::net.sf.jni4net.utils.Convertor.ParPrimC2J(price), (global::net.sf.jni4net.jni.Value)global::net.sf.jni4net.utils.Convertor.ParPrimC2J(size), (global::net.sf.jni4net.jni.Value)global::net.sf.jni4net.utils.Convertor.ParPrimC2J(aggr), (global::net.sf.jni4net.jni.Value)global::net.sf.jni4net.utils.Convertor.ParPrimC2J(volume));
        }
    }

    /// <summary>
    /// This single-string call uses the smallest frame, 12, which it shares with the other
    /// one-argument methods.
    /// </summary>
    public void on_aux(string aux) {
        global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
        using(new global::net.sf.jni4net.jni.LocalFrame(@__env,12)){
            @__env.CallVoidMethod(this, global::DallaNix.Adapter.S5.__IS5Listener.j4n_on_aux6, (global::net.sf.jni4net.jni.Value)global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, aux));
        }
    }

    /// <summary>
    /// show_popup goes across as a JNI boolean (Z) after the message string.
    /// </summary>
    public void on_warn(string msg, bool show_popup) {
        global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
        using(new global::net.sf.jni4net.jni.LocalFrame(@__env,14)){
            @__env.CallVoidMethod(this, global::DallaNix.Adapter.S5.__IS5Listener.j4n_on_warn7, (global::net.sf.jni4net.jni.Value)global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, msg), (global::net.sf.jni4net.jni.Value)global::net.sf.jni4net.utils.Convertor.ParPrimC2J(show_popup));
        }
    }

    /// <summary>
    /// The seven arguments go in the order String, double, int, String, int, int, int. avg_price
    /// must stay in fourth place to match the signature.
    /// </summary>
    public void on_status(string alias, double pnl, int position, string avg_price, int working_long, int working_short, int volume) {
        global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
        using(new global::net.sf.jni4net.jni.LocalFrame(@__env,24)){
            @__env.CallVoidMethod(this, global::DallaNix.Adapter.S5.__IS5Listener.j4n_on_status8, (global::net.sf.jni4net.jni.Value)global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, alias), (global::net.sf.jni4net.jni.Value)global::net.sf.jni4net.utils.Convertor.ParPrimC2J(pnl), (global::net.sf.jni4net.jni.Value)global::net.sf.jni4net.utils.Convertor.ParPrimC2J(position), (global::net.sf.jni4net.jni.Value)global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, avg_price), (global::net.sf.jni4net.jni.Value)global::net.sf.jni4net.utils.Convertor.ParPrimC2J(working_long), (global::net.sf.jni4net.jni.Value)global::net.sf.jni4net.utils.Convertor.ParPrimC2J(working_short), (global::net.sf.jni4net.jni.Value)global::net.sf.jni4net.utils.Convertor.ParPrimC2J(volume));
        }
    }

    /// <summary>
    /// Two strings, then a boolean, a double price and an int quantity, matching ZDI after the
    /// strings.
    /// </summary>
    public void on_order_rejected(string alias, string oid, bool isbuy, double price, int q) {
        global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
        using(new global::net.sf.jni4net.jni.LocalFrame(@__env,20)){
            @__env.CallVoidMethod(this, global::DallaNix.Adapter.S5.__IS5Listener.j4n_on_order_rejected9, (global::net.sf.jni4net.jni.Value)global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, alias), (global::net.sf.jni4net.jni.Value)global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, oid), (global::net.sf.jni4net.jni.Value)global::net.sf.jni4net.utils.Convertor.ParPrimC2J(isbuy), (global::net.sf.jni4net.jni.Value)global::net.sf.jni4net.utils.Convertor.ParPrimC2J(price), (global::net.sf.jni4net.jni.Value)global::net.sf.jni4net.utils.Convertor.ParPrimC2J(q));
        }
    }

    /// <summary>
    /// Eight arguments, so the frame size is 26. The order-type and traits strings come last, after
    /// the double price.
    /// </summary>
    public void on_order_submitted(string alias, string oid, bool isbuy, int eOrderAction, int wrkQty, double price, string sOrderType, string sOrderTraits) {
        global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
        using(new global::net.sf.jni4net.jni.LocalFrame(@__env,26)){
            @__env.CallVoidMethod(this, global::DallaNix.Adapter.S5.__IS5Listener.j4n_on_order_submitted10, (global::net.sf.jni4net.jni.Value)global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, alias), (global::net.sf.jni4net.jni.Value)global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, oid), (global::net.sf.jni4net.jni.Value)global::net.sf.jni4net.utils.Convertor.ParPrimC2J(isbuy), (global::net.sf.jni4net.jni.Value)global::net.sf.jni4net.utils.Convertor.ParPrimC2J(eOrderAction), (global::net.sf.jni4net.jni.Value)global::net.sf.jni4net.utils.Convertor.ParPrimC2J(wrkQty), (global::net.sf.jni4net.jni.Value)global::net.sf.jni4net.utils.Convertor.ParPrimC2J(price), (global::net.sf.jni4net.jni.Value)global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, sOrderType), (global::net.sf.jni4net.jni.Value)global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, sOrderTraits));
        }
    }

    /// <summary>
    /// The widest call in the class, with nine arguments and a frame of 28. Four ints sit between
    /// oid and updPrice, and only their position ties each one to its Java parameter.
    /// </summary>
    public void on_order_updated(string alias, string oid, int enumOrderNotifyState, int eOrderAction, int filledQty, int remainingQty, double updPrice, string sOrderType, string sOrderTraits) {
        global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
        using(new global::net.sf.jni4net.jni.LocalFrame(@__env,28)){
            @__env.CallVoidMethod(this, global::DallaNix.Adapter.S5.__IS5Listener.j4n_on_order_updated11, (global::net.sf.jni4net.jni.Value)global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, alias), (global::net.sf.jni4net.jni.Value)global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, oid), (global::net.sf.jni4net.jni.Value)global::net.sf.jni4net.utils.Convertor.ParPrimC2J(enumOrderNotifyState), (global::net.sf.jni4net.jni.Value)global::net.sf.jni4net.utils.Convertor.ParPrimC2J(eOrderAction), (global::net.sf.jni4net.jni.Value)global::net.sf.jni4net.utils.Convertor.ParPrimC2J(filledQty), (global::net.sf.jni4net.jni.Value)global::net.sf.jni4net.utils.Convertor.ParPrimC2J(remainingQty), (global::net.sf.jni4net.jni.Value)global::net.sf.jni4net.utils.Convertor.ParPrimC2J(updPrice), (global::net.sf.jni4net.jni.Value)global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, sOrderType), (global::net.sf.jni4net.jni.Value)global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, sOrderTraits));
        }
    }

    /// <summary>
    /// Three ints follow the two strings: enumOrderNotifyState, fillQty and remainedQty.
    /// </summary>
    public void on_order_filled(string alias, string oid, int enumOrderNotifyState, int fillQty, int remainedQty) {
        global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
        using(new global::net.sf.jni4net.jni.LocalFrame(@__env,20)){
            @__env.CallVoidMethod(this, global::DallaNix.Adapter.S5.__IS5Listener.j4n_on_order_filled12, (global::net.sf.jni4net.jni.Value)global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, alias), (global::net.sf.jni4net.jni.Value)global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, oid), (global::net.sf.jni4net.jni.Value)global::net.sf.jni4net.utils.Convertor.ParPrimC2J(enumOrderNotifyState), (global::net.sf.jni4net.jni.Value)global::net.sf.jni4net.utils.Convertor.ParPrimC2J(fillQty), (global::net.sf.jni4net.jni.Value)global::net.sf.jni4net.utils.Convertor.ParPrimC2J(remainedQty));
        }
    }

    /// <summary>
    /// fillTime travels as a String, not a numeric time. is_buy comes last, matching the trailing Z
    /// in the signature.
    /// </summary>
    public void on_execution(string alias, string oid, string fillTime, int fillQty, double fillPrice, bool is_buy) {
        global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
        using(new global::net.sf.jni4net.jni.LocalFrame(@__env,22)){
            @__env.CallVoidMethod(this, global::DallaNix.Adapter.S5.__IS5Listener.j4n_on_execution13, (global::net.sf.jni4net.jni.Value)global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, alias), (global::net.sf.jni4net.jni.Value)global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, oid), (global::net.sf.jni4net.jni.Value)global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, fillTime), (global::net.sf.jni4net.jni.Value)global::net.sf.jni4net.utils.Convertor.ParPrimC2J(fillQty), (global::net.sf.jni4net.jni.Value)global::net.sf.jni4net.utils.Convertor.ParPrimC2J(fillPrice), (global::net.sf.jni4net.jni.Value)global::net.sf.jni4net.utils.Convertor.ParPrimC2J(is_buy));
        }
    }

    /// <summary>
    /// Same shape as on_order_filled, two strings then three ints. It uses its own method ID
    /// because the Java method differs.
    /// </summary>
    public void on_order_deleted(string alias, string oid, int enumOrderNotifyState, int eOrderAction, int delQty) {
        global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
        using(new global::net.sf.jni4net.jni.LocalFrame(@__env,20)){
            @__env.CallVoidMethod(this, global::DallaNix.Adapter.S5.__IS5Listener.j4n_on_order_deleted14, (global::net.sf.jni4net.jni.Value)global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, alias), (global::net.sf.jni4net.jni.Value)global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, oid), (global::net.sf.jni4net.jni.Value)global::net.sf.jni4net.utils.Convertor.ParPrimC2J(enumOrderNotifyState), (global::net.sf.jni4net.jni.Value)global::net.sf.jni4net.utils.Convertor.ParPrimC2J(eOrderAction), (global::net.sf.jni4net.jni.Value)global::net.sf.jni4net.utils.Convertor.ParPrimC2J(delQty));
        }
    }

    /// <summary>
    /// C# chooses between the two add_listener overloads by the argument's static type. This one
    /// uses j4n_add_listener15, so it reaches the Java method that takes IS5Provider.
    /// </summary>
    public void add_listener(global::DallaNix.Adapter.S5.IS5Provider provider) {
        global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
        using(new global::net.sf.jni4net.jni.LocalFrame(@__env,12)){
            @__env.CallVoidMethod(this, global::DallaNix.Adapter.S5.__IS5Listener.j4n_add_listener15, (global::net.sf.jni4net.jni.Value)global::net.sf.jni4net.utils.Convertor.ParFullC2J<global::DallaNix.Adapter.S5.IS5Provider>(@__env, provider));
        }
    }

    /// <summary>
    /// The four-argument add_instrument, with alias and requested strings. Parameter count
    /// distinguishes it from the five-argument overload.
    /// </summary>
    public void add_instrument(string alias, string requested, double pips, double multiplier) {
        global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
        using(new global::net.sf.jni4net.jni.LocalFrame(@__env,18)){
            @__env.CallVoidMethod(this, global::DallaNix.Adapter.S5.__IS5Listener.j4n_add_instrument16, (global::net.sf.jni4net.jni.Value)global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, alias), (global::net.sf.jni4net.jni.Value)global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, requested), (global::net.sf.jni4net.jni.Value)global::net.sf.jni4net.utils.Convertor.ParPrimC2J(pips), (global::net.sf.jni4net.jni.Value)global::net.sf.jni4net.utils.Convertor.ParPrimC2J(multiplier));
        }
    }

    /// <summary>
    /// The two-string instrument_not_found, which uses ID 17 rather than the four-string form's ID
    /// 2.
    /// </summary>
    public void instrument_not_found(string symbol, string message) {
        global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
        using(new global::net.sf.jni4net.jni.LocalFrame(@__env,14)){
            @__env.CallVoidMethod(this, global::DallaNix.Adapter.S5.__IS5Listener.j4n_instrument_not_found17, (global::net.sf.jni4net.jni.Value)global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, symbol), (global::net.sf.jni4net.jni.Value)global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, message));
        }
    }

    /// <summary>
    /// The account is converted with ParFullC2J, as providers are, because IAccount is an object
    /// type and not a string or primitive.
    /// </summary>
    public void AccountSelected(global::DallaNix.Adapter.IAccount anAccount) {
        global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
        using(new global::net.sf.jni4net.jni.LocalFrame(@__env,12)){
            @__env.CallVoidMethod(this, global::DallaNix.Adapter.S5.__IS5Listener.j4n_AccountSelected18, (global::net.sf.jni4net.jni.Value)global::net.sf.jni4net.utils.Convertor.ParFullC2J<global::DallaNix.Adapter.IAccount>(@__env, anAccount));
        }
    }

    /// <summary>
    /// Returns the native method bindings for the Java class, which route Java calls on these
    /// methods to the static handlers below. Each entry pairs a Java method name and signature with
    /// the name of a static handler of this type. Handler names and signatures must line up with
    /// the declarations further down.
    /// </summary>
    private static global::System.Collections.Generic.List<global::net.sf.jni4net.jni.JNINativeMethod> @__Init(global::net.sf.jni4net.jni.JNIEnv @__env, global::java.lang.Class @__class) {
        global::System.Type @__type = typeof(global::DallaNix.Adapter.S5.__IS5Listener);
        global::System.Collections.Generic.List<global::net.sf.jni4net.jni.JNINativeMethod> @__methods = new global::System.Collections.Generic.List<global::net.sf.jni4net.jni.JNINativeMethod>();
        // The third argument is the C# handler's name and must match a static method here exactly,
        // numeric suffix included. The signature repeats the one InitJNI uses for the same Java
        // method.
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
        // Entries 15 to 18 bind the second set of overloads. add_listener, add_instrument and
        // instrument_not_found each appear twice in this list, told apart only by signature.
        @__methods.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "add_listener", "add_listener15", "(Ldallanix/adapter/s5/IS5Provider;)V"));
        @__methods.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "add_instrument", "add_instrument16", "(Ljava/lang/String;Ljava/lang/String;DD)V"));
        @__methods.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "instrument_not_found", "instrument_not_found17", "(Ljava/lang/String;Ljava/lang/String;)V"));
        @__methods.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "AccountSelected", "AccountSelected18", "(Ldallanix/adapter/IAccount;)V"));
        return @__methods;
    }
    /// <summary>
    /// Handler for Java calls to add_listener with the base provider type. FullJ2C recovers the
    /// .NET listener behind the Java object in __obj. The cast to IListenerBase makes the call go
    /// to the member declared on that interface.
    /// </summary>
    private static void add_listener0(global::System.IntPtr @__envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj, global::net.sf.jni4net.utils.JniLocalHandle @provider) {
        // Wrap runs before the try, so only failures in argument conversion or in the listener
        // itself reach the catch.
        global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(@__envp);
        try {
            ((global::DallaNix.Adapter.IListenerBase)global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.S5.IS5Listener>(@__env, @__obj)).add_listener(global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.IProviderBase>(@__env, @provider));
        }
        catch (global::System.Exception __ex) {
            // ThrowExisting hands the .NET exception to the Java side, so the failure reaches the
            // Java caller rather than escaping this callback.
            @__env.ThrowExisting(__ex);
        }
    }

    /// <summary>
    /// Three Java String handles arrive with two raw doubles. StrongJ2CString turns each handle
    /// into a .NET string, while the doubles need no conversion.
    /// </summary>
    private static void add_instrument1(global::System.IntPtr @__envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj, global::net.sf.jni4net.utils.JniLocalHandle @symbol, global::net.sf.jni4net.utils.JniLocalHandle @exchange, global::net.sf.jni4net.utils.JniLocalHandle @type, double @pips, double @multiplier) {
        global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(@__envp);
        try {
            ((global::DallaNix.Adapter.IListenerBase)global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.S5.IS5Listener>(@__env, @__obj)).add_instrument(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, @symbol), global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, @exchange), global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, @type), @pips, @multiplier);
        }
        catch (global::System.Exception __ex) {
            @__env.ThrowExisting(__ex);
        }
    }

    /// <summary>
    /// All four string handles are converted before the listener runs. A failure in any conversion
    /// is caught by the same catch as a failure in the listener.
    /// </summary>
    private static void instrument_not_found2(global::System.IntPtr @__envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj, global::net.sf.jni4net.utils.JniLocalHandle @symbol, global::net.sf.jni4net.utils.JniLocalHandle @exchange, global::net.sf.jni4net.utils.JniLocalHandle @type, global::net.sf.jni4net.utils.JniLocalHandle @msg) {
        global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(@__envp);
        try {
            ((global::DallaNix.Adapter.IListenerBase)global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.S5.IS5Listener>(@__env, @__obj)).instrument_not_found(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, @symbol), global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, @exchange), global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, @type), global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, @msg));
        }
        catch (global::System.Exception __ex) {
            @__env.ThrowExisting(__ex);
        }
    }

    /// <summary>
    /// The arrays arrive as Java handles, and ArrayPrimJ2Cint converts each into a .NET int[].
    /// is_bid is already a bool.
    /// </summary>
    private static void on_depth_incr3(global::System.IntPtr @__envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj, global::net.sf.jni4net.utils.JniLocalHandle @alias, bool @is_bid, global::net.sf.jni4net.utils.JniLocalHandle @prices, global::net.sf.jni4net.utils.JniLocalHandle @sizes) {
        global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(@__envp);
        try {
            ((global::DallaNix.Adapter.IListenerBase)global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.S5.IS5Listener>(@__env, @__obj)).on_depth_incr(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, @alias), @is_bid, global::net.sf.jni4net.utils.Convertor.ArrayPrimJ2Cint(@__env, @prices), global::net.sf.jni4net.utils.Convertor.ArrayPrimJ2Cint(@__env, @sizes));
        }
        catch (global::System.Exception __ex) {
            @__env.ThrowExisting(__ex);
        }
    }

    /// <summary>
    /// Only alias needs conversion; the four numeric values are passed straight through.
    /// </summary>
    private static void on_snapshot4(global::System.IntPtr @__envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj, global::net.sf.jni4net.utils.JniLocalHandle @alias, double @bid, int @bid_size, double @ask, int @ask_size) {
        global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(@__envp);
        try {
            ((global::DallaNix.Adapter.IListenerBase)global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.S5.IS5Listener>(@__env, @__obj)).on_snapshot(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, @alias), @bid, @bid_size, @ask, @ask_size);
        }
        catch (global::System.Exception __ex) {
            @__env.ThrowExisting(__ex);
        }
    }

    /// <summary>
    /// As in on_snapshot4, alias is converted and price plus the three ints are passed through.
    /// </summary>
    private static void on_trade5(global::System.IntPtr @__envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj, global::net.sf.jni4net.utils.JniLocalHandle @alias, double @price, int @size, int @aggr, int @volume) {
        global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(@__envp);
        try {
            ((global::DallaNix.Adapter.IListenerBase)global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.S5.IS5Listener>(@__env, @__obj)).on_trade(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, @alias), @price, @size, @aggr, @volume);
        }
        catch (global::System.Exception __ex) {
            @__env.ThrowExisting(__ex);
        }
    }

    /// <summary>
    /// A single-string handler; the listener receives the converted aux text.
    /// </summary>
    private static void on_aux6(global::System.IntPtr @__envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj, global::net.sf.jni4net.utils.JniLocalHandle @aux) {
        global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(@__envp);
        try {
            ((global::DallaNix.Adapter.IListenerBase)global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.S5.IS5Listener>(@__env, @__obj)).on_aux(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, @aux));
        }
        catch (global::System.Exception __ex) {
            @__env.ThrowExisting(__ex);
        }
    }

    /// <summary>
    /// The message is converted, and show_popup is passed as received.
    /// </summary>
    private static void on_warn7(global::System.IntPtr @__envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj, global::net.sf.jni4net.utils.JniLocalHandle @msg, bool @show_popup) {
        global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(@__envp);
        try {
            ((global::DallaNix.Adapter.IListenerBase)global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.S5.IS5Listener>(@__env, @__obj)).on_warn(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, @msg), @show_popup);
        }
        catch (global::System.Exception __ex) {
            @__env.ThrowExisting(__ex);
        }
    }

    /// <summary>
    /// Two of the seven arguments, alias and avg_price, are handles and need StrongJ2CString. The
    /// rest are primitives.
    /// </summary>
    private static void on_status8(global::System.IntPtr @__envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj, global::net.sf.jni4net.utils.JniLocalHandle @alias, double @pnl, int @position, global::net.sf.jni4net.utils.JniLocalHandle @avg_price, int @working_long, int @working_short, int @volume) {
        global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(@__envp);
        try {
            ((global::DallaNix.Adapter.IListenerBase)global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.S5.IS5Listener>(@__env, @__obj)).on_status(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, @alias), @pnl, @position, global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, @avg_price), @working_long, @working_short, @volume);
        }
        catch (global::System.Exception __ex) {
            @__env.ThrowExisting(__ex);
        }
    }

    /// <summary>
    /// alias and oid are converted; isbuy, price and q pass through unchanged.
    /// </summary>
    private static void on_order_rejected9(global::System.IntPtr @__envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj, global::net.sf.jni4net.utils.JniLocalHandle @alias, global::net.sf.jni4net.utils.JniLocalHandle @oid, bool @isbuy, double @price, int @q) {
        global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(@__envp);
        try {
            ((global::DallaNix.Adapter.IListenerBase)global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.S5.IS5Listener>(@__env, @__obj)).on_order_rejected(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, @alias), global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, @oid), @isbuy, @price, @q);
        }
        catch (global::System.Exception __ex) {
            @__env.ThrowExisting(__ex);
        }
    }

    /// <summary>
    /// Four string handles here (alias, oid, sOrderType and sOrderTraits), with the bool, two ints
    /// and double between them.
    /// </summary>
    private static void on_order_submitted10(global::System.IntPtr @__envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj, global::net.sf.jni4net.utils.JniLocalHandle @alias, global::net.sf.jni4net.utils.JniLocalHandle @oid, bool @isbuy, int @eOrderAction, int @wrkQty, double @price, global::net.sf.jni4net.utils.JniLocalHandle @sOrderType, global::net.sf.jni4net.utils.JniLocalHandle @sOrderTraits) {
        global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(@__envp);
        try {
            ((global::DallaNix.Adapter.IListenerBase)global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.S5.IS5Listener>(@__env, @__obj)).on_order_submitted(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, @alias), global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, @oid), @isbuy, @eOrderAction, @wrkQty, @price, global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, @sOrderType), global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, @sOrderTraits));
        }
        catch (global::System.Exception __ex) {
            @__env.ThrowExisting(__ex);
        }
    }

    /// <summary>
    /// The four ints and updPrice are forwarded in the same positions the Java signature gives
    /// them.
    /// </summary>
    private static void on_order_updated11(global::System.IntPtr @__envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj, global::net.sf.jni4net.utils.JniLocalHandle @alias, global::net.sf.jni4net.utils.JniLocalHandle @oid, int @enumOrderNotifyState, int @eOrderAction, int @filledQty, int @remainingQty, double @updPrice, global::net.sf.jni4net.utils.JniLocalHandle @sOrderType, global::net.sf.jni4net.utils.JniLocalHandle @sOrderTraits) {
        global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(@__envp);
        try {
            ((global::DallaNix.Adapter.IListenerBase)global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.S5.IS5Listener>(@__env, @__obj)).on_order_updated(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, @alias), global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, @oid), @enumOrderNotifyState, @eOrderAction, @filledQty, @remainingQty, @updPrice, global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, @sOrderType), global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, @sOrderTraits));
        }
        catch (global::System.Exception __ex) {
            @__env.ThrowExisting(__ex);
        }
    }

    private static void on_order_filled12(global::System.IntPtr @__envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj, global::net.sf.jni4net.utils.JniLocalHandle @alias, global::net.sf.jni4net.utils.JniLocalHandle @oid, int @enumOrderNotifyState, int @fillQty, int @remainedQty) {
        global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(@__envp);
        try {
            ((global::DallaNix.Adapter.IListenerBase)global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.S5.IS5Listener>(@__env, @__obj)).on_order_filled(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, @alias), global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, @oid), @enumOrderNotifyState, @fillQty, @remainedQty);
        }
        catch (global::System.Exception __ex) {
            @__env.ThrowExisting(__ex);
        }
    }

    /// <summary>
    /// fillTime is converted like the other strings and reaches the listener as text.
    /// </summary>
    private static void on_execution13(global::System.IntPtr @__envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj, global::net.sf.jni4net.utils.JniLocalHandle @alias, global::net.sf.jni4net.utils.JniLocalHandle @oid, global::net.sf.jni4net.utils.JniLocalHandle @fillTime, int @fillQty, double @fillPrice, bool @is_buy) {
        global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(@__envp);
        try {
            ((global::DallaNix.Adapter.IListenerBase)global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.S5.IS5Listener>(@__env, @__obj)).on_execution(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, @alias), global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, @oid), global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, @fillTime), @fillQty, @fillPrice, @is_buy);
        }
        catch (global::System.Exception __ex) {
            @__env.ThrowExisting(__ex);
        }
    }

    /// <summary>
    /// Forwards through IListenerBase, like the other handlers numbered 0 to 14.
    /// </summary>
    private static void on_order_deleted14(global::System.IntPtr @__envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj, global::net.sf.jni4net.utils.JniLocalHandle @alias, global::net.sf.jni4net.utils.JniLocalHandle @oid, int @enumOrderNotifyState, int @eOrderAction, int @delQty) {
        global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(@__envp);
        try {
            ((global::DallaNix.Adapter.IListenerBase)global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.S5.IS5Listener>(@__env, @__obj)).on_order_deleted(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, @alias), global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, @oid), @enumOrderNotifyState, @eOrderAction, @delQty);
        }
        catch (global::System.Exception __ex) {
            @__env.ThrowExisting(__ex);
        }
    }

    /// <summary>
    /// Handlers 15 to 18 call the converted listener through its IS5Listener type without a cast.
    /// Here the IS5Provider argument selects the matching add_listener overload.
    /// </summary>
    private static void add_listener15(global::System.IntPtr @__envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj, global::net.sf.jni4net.utils.JniLocalHandle @provider) {
        global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(@__envp);
        try {
            global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.S5.IS5Listener>(@__env, @__obj).add_listener(global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.S5.IS5Provider>(@__env, @provider));
        }
        catch (global::System.Exception __ex) {
            @__env.ThrowExisting(__ex);
        }
    }

    /// <summary>
    /// alias and requested are converted, and the four-argument add_instrument is called on
    /// IS5Listener.
    /// </summary>
    private static void add_instrument16(global::System.IntPtr @__envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj, global::net.sf.jni4net.utils.JniLocalHandle @alias, global::net.sf.jni4net.utils.JniLocalHandle @requested, double @pips, double @multiplier) {
        global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(@__envp);
        try {
            global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.S5.IS5Listener>(@__env, @__obj).add_instrument(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, @alias), global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, @requested), @pips, @multiplier);
        }
        catch (global::System.Exception __ex) {
            @__env.ThrowExisting(__ex);
        }
    }

    /// <summary>
    /// The two-string form: symbol and message are converted before the call.
    /// </summary>
    private static void instrument_not_found17(global::System.IntPtr @__envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj, global::net.sf.jni4net.utils.JniLocalHandle @symbol, global::net.sf.jni4net.utils.JniLocalHandle @message) {
        global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(@__envp);
        try {
            global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.S5.IS5Listener>(@__env, @__obj).instrument_not_found(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, @symbol), global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, @message));
        }
        catch (global::System.Exception __ex) {
            @__env.ThrowExisting(__ex);
        }
    }

    /// <summary>
    /// The account handle is converted with FullJ2C for IAccount, the same routine used for the
    /// listener object itself.
    /// </summary>
    private static void AccountSelected18(global::System.IntPtr @__envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj, global::net.sf.jni4net.utils.JniLocalHandle @anAccount) {
        global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(@__envp);
        try {
            global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.S5.IS5Listener>(@__env, @__obj).AccountSelected(global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.IAccount>(@__env, @anAccount));
        }
        catch (global::System.Exception __ex) {
            @__env.ThrowExisting(__ex);
        }
    }

    /// <summary>
    /// The constructor is private, so outside code cannot create proxies directly; within the class
    /// only ContructionHelper calls it. The environment goes to the java.lang.Object base.
    /// </summary>
    private __IS5Listener(global::net.sf.jni4net.jni.JNIEnv @__env) : 
            base(@__env) {
    }
}

}
