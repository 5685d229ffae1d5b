/*
 * Bridges the ICqgProvider interface between the CLR and a JVM through jni4net, in both
 * directions. Outbound, __ICqgProvider wraps a Java object: each interface method opens a local
 * reference frame, converts its .NET arguments to JNI values, and invokes the matching Java method
 * through a MethodId that InitJNI cached. Inbound, __Init lists static callbacks that Java can
 * invoke as native methods; each one unwraps the Java-side object to a CLR ICqgProvider, converts
 * the arguments back and forwards the call. InitJNI must store staticClass and the twelve method
 * IDs before any outbound call, and ContructionHelper is the only way new proxies are built.
 * ICqgProvider_ and INtListener_ expose the Java class objects held by the proxy types.
 */
namespace DallaNix.Adapter.Cqg {
    /// <summary>
    /// Gives .NET code a handle to the Java class behind the ICqgProvider proxy without exposing
    /// the internal proxy type.
    /// </summary>
    public class ICqgProvider_ {
        /// <summary>
        /// Returns __ICqgProvider.staticClass as it stands when read, so it is null until InitJNI
        /// has run.
        /// </summary>
        public static global::java.lang.Class _class {
            get {
                return __ICqgProvider.staticClass;
            }
        }
    }
    
    /// <summary>
    /// The two attributes tie ICqgProvider to this proxy and to ICqgProvider_, letting jni4net find
    /// the proxy both when a Java object must be wrapped for .NET and when a CLR object is passed
    /// to Java. The class inherits java.lang.Object for its JVM reference and implements both
    /// interfaces, so one instance serves every call in either direction.
    /// </summary>
    [global::net.sf.jni4net.attributes.JavaProxyAttribute(typeof(global::DallaNix.Adapter.Cqg.ICqgProvider), typeof(global::DallaNix.Adapter.Cqg.ICqgProvider_))]
    [global::net.sf.jni4net.attributes.ClrWrapperAttribute(typeof(global::DallaNix.Adapter.Cqg.ICqgProvider), typeof(global::DallaNix.Adapter.Cqg.ICqgProvider_))]
    internal sealed class __ICqgProvider : global::java.lang.Object, global::DallaNix.Adapter.Cqg.ICqgProvider, global::DallaNix.Adapter.IProviderBase {
 
        /// <summary>
        /// The Java class whose method IDs are looked up below; shared by all instances and left
        /// null until InitJNI sets it.
        /// </summary>
        internal static global::java.lang.Class staticClass;
        /// <summary>
        /// Each MethodId field caches one Java method lookup, and its numeric suffix matches the
        /// suffix on the native callback of the same name in __Init. All of them stay at their
        /// default value until InitJNI fills them, so an outbound call made before that has no
        /// valid method to invoke.
        /// </summary>
        internal static global::net.sf.jni4net.jni.MethodId j4n_subscribe0;
        internal static global::net.sf.jni4net.jni.MethodId j4n_unsubscribe1;
        internal static global::net.sf.jni4net.jni.MethodId j4n_format_price2;
        internal static global::net.sf.jni4net.jni.MethodId j4n_fini3;
        internal static global::net.sf.jni4net.jni.MethodId j4n_shut_down4;
        internal static global::net.sf.jni4net.jni.MethodId j4n_send_order5;
        internal static global::net.sf.jni4net.jni.MethodId j4n_ModifyOrderPrice6;
        internal static global::net.sf.jni4net.jni.MethodId j4n_ModifyOrderSize7;
        internal static global::net.sf.jni4net.jni.MethodId j4n_cancel_order8;
        internal static global::net.sf.jni4net.jni.MethodId j4n_cancel_all9;
        internal static global::net.sf.jni4net.jni.MethodId j4n_close_positions10;
        internal static global::net.sf.jni4net.jni.MethodId j4n_Connect11;
 
        /// <summary>
        /// Private, so proxies are only made through ContructionHelper; the base constructor binds
        /// the instance to the given JNI environment, which every outbound method reads back
        /// through base.Env.
        /// </summary>
        private __ICqgProvider(global::net.sf.jni4net.jni.JNIEnv __env) : 
                base(__env) {
        }
 
        /// <summary>
        /// Runs once per class binding and fills every static field from the same class object.
        /// Each lookup pairs a Java method name with a standard JNI type descriptor, and a
        /// descriptor that does not match the Java declaration exactly makes the lookup fail, so a
        /// signature change on the Java side must be copied here and into __Init.
        /// </summary>
        private static void InitJNI(global::net.sf.jni4net.jni.JNIEnv __env, java.lang.Class __class) {
            global::DallaNix.Adapter.Cqg.__ICqgProvider.staticClass = __class;
            // The descriptor reads as three java.lang.String parameters and a void return; L...;
            // marks an object type and V marks void.
            global::DallaNix.Adapter.Cqg.__ICqgProvider.j4n_subscribe0 = @__env.GetMethodID(global::DallaNix.Adapter.Cqg.__ICqgProvider.staticClass, "subscribe", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V");
            global::DallaNix.Adapter.Cqg.__ICqgProvider.j4n_unsubscribe1 = @__env.GetMethodID(global::DallaNix.Adapter.Cqg.__ICqgProvider.staticClass, "unsubscribe", "(Ljava/lang/String;)V");
            // D is a double parameter, and the part after the closing parenthesis says the method
            // returns a java.lang.String.
            global::DallaNix.Adapter.Cqg.__ICqgProvider.j4n_format_price2 = @__env.GetMethodID(global::DallaNix.Adapter.Cqg.__ICqgProvider.staticClass, "format_price", "(Ljava/lang/String;D)Ljava/lang/String;");
            global::DallaNix.Adapter.Cqg.__ICqgProvider.j4n_fini3 = @__env.GetMethodID(global::DallaNix.Adapter.Cqg.__ICqgProvider.staticClass, "fini", "()V");
            global::DallaNix.Adapter.Cqg.__ICqgProvider.j4n_shut_down4 = @__env.GetMethodID(global::DallaNix.Adapter.Cqg.__ICqgProvider.staticClass, "shut_down", "()V");
            global::DallaNix.Adapter.Cqg.__ICqgProvider.j4n_send_order5 = @__env.GetMethodID(global::DallaNix.Adapter.Cqg.__ICqgProvider.staticClass, "send_order", "(Ljava/lang/String;ZDDILjava/lang/String;)V");
            global::DallaNix.Adapter.Cqg.__ICqgProvider.j4n_ModifyOrderPrice6 = @__env.GetMethodID(global::DallaNix.Adapter.Cqg.__ICqgProvider.staticClass, "ModifyOrderPrice", "(Ljava/lang/String;Ljava/lang/String;D)V");
            global::DallaNix.Adapter.Cqg.__ICqgProvider.j4n_ModifyOrderSize7 = @__env.GetMethodID(global::DallaNix.Adapter.Cqg.__ICqgProvider.staticClass, "ModifyOrderSize", "(Ljava/lang/String;Ljava/lang/String;I)V");
            global::DallaNix.Adapter.Cqg.__ICqgProvider.j4n_cancel_order8 = @__env.GetMethodID(global::DallaNix.Adapter.Cqg.__ICqgProvider.staticClass, "cancel_order", "(Ljava/lang/String;Ljava/lang/String;)V");
            global::DallaNix.Adapter.Cqg.__ICqgProvider.j4n_cancel_all9 = @__env.GetMethodID(global::DallaNix.Adapter.Cqg.__ICqgProvider.staticClass, "cancel_all", "(Ljava/lang/String;)V");
            global::DallaNix.Adapter.Cqg.__ICqgProvider.j4n_close_positions10 = @__env.GetMethodID(global::DallaNix.Adapter.Cqg.__ICqgProvider.staticClass, "close_positions", "(Ljava/lang/String;)V");
            // Z here is the boolean isDemo, so Connect takes two strings and a flag and returns
            // nothing.
            global::DallaNix.Adapter.Cqg.__ICqgProvider.j4n_Connect11 = @__env.GetMethodID(global::DallaNix.Adapter.Cqg.__ICqgProvider.staticClass, "Connect", "(Ljava/lang/String;Ljava/lang/String;Z)V");
        }
 
        /// <summary>
        /// Forwards to the Java subscribe method. The three strings are converted to Java strings
        /// inside the local frame, so those references are released when the frame is disposed.
        /// </summary>
        public void subscribe(string symbol, string exchange, string type) {
            global::net.sf.jni4net.jni.JNIEnv __env = base.Env;
            // The frame capacity follows the same rule in every method here: 10 plus 2 per
            // parameter. subscribe has three parameters, so 10 + 3 × 2 = 16.
            using (new global::net.sf.jni4net.jni.LocalFrame(__env, 16)) {
                __env.CallVoidMethod(((global::net.sf.jni4net.jni.IJvmProxy)(this)), global::DallaNix.Adapter.Cqg.__ICqgProvider.j4n_subscribe0, global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(__env, symbol), global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(__env, exchange), global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(__env, type));
            }
        }
 
        /// <summary>
        /// One string argument gives a frame of 10 + 2 = 12; the alias is converted to a Java
        /// string and passed to the cached unsubscribe ID.
        /// </summary>
        public void unsubscribe(string alias) {
            global::net.sf.jni4net.jni.JNIEnv __env = base.Env;
            using (new global::net.sf.jni4net.jni.LocalFrame(__env, 12)) {
                __env.CallVoidMethod(((global::net.sf.jni4net.jni.IJvmProxy)(this)), global::DallaNix.Adapter.Cqg.__ICqgProvider.j4n_unsubscribe1, global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(__env, alias));
            }
        }
 
        /// <summary>
        /// The only outbound method with a result. The Java string that comes back is converted to
        /// a .NET string before the frame is disposed, since the frame releases the local reference
        /// the result arrives in.
        /// </summary>
        public string format_price(string alias, double price) {
            global::net.sf.jni4net.jni.JNIEnv __env = base.Env;
            using (new global::net.sf.jni4net.jni.LocalFrame(__env, 14)) {
                // The double goes across as a JNI primitive through ParPrimC2J, while alias is
                // converted to a Java string; frame capacity 14 = 10 + 2 × 2.
                return global::net.sf.jni4net.utils.Convertor.StrongJ2CString(__env, __env.CallObjectMethodPtr(((global::net.sf.jni4net.jni.IJvmProxy)(this)), global::DallaNix.Adapter.Cqg.__ICqgProvider.j4n_format_price2, global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(__env, alias), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(price)));
            }
        }
 
        /// <summary>
        /// Takes no arguments, so the frame keeps the base capacity of 10 and the call passes only
        /// the target object and the method ID.
        /// </summary>
        public void fini() {
            global::net.sf.jni4net.jni.JNIEnv __env = base.Env;
            using (new global::net.sf.jni4net.jni.LocalFrame(__env, 10)) {
                __env.CallVoidMethod(((global::net.sf.jni4net.jni.IJvmProxy)(this)), global::DallaNix.Adapter.Cqg.__ICqgProvider.j4n_fini3);
            }
        }
 
        /// <summary>
        /// Same shape as fini, but it calls the separately cached shut_down ID; the two map to
        /// different Java methods.
        /// </summary>
        public void shut_down() {
            global::net.sf.jni4net.jni.JNIEnv __env = base.Env;
            using (new global::net.sf.jni4net.jni.LocalFrame(__env, 10)) {
                __env.CallVoidMethod(((global::net.sf.jni4net.jni.IJvmProxy)(this)), global::DallaNix.Adapter.Cqg.__ICqgProvider.j4n_shut_down4);
            }
        }
 
        /// <summary>
        /// Sends the six values across in declaration order. The argument order must match the
        /// descriptor (String, boolean, double, double, int, String) because JNI passes them by
        /// position.
        /// </summary>
        public void send_order(string alias, bool isBuy, double limitPrice, double stopPrice, int qty, string duration) {
            global::net.sf.jni4net.jni.JNIEnv __env = base.Env;
            // Six parameters give 10 + 6 × 2 = 22, the largest frame in this class.
            using (new global::net.sf.jni4net.jni.LocalFrame(__env, 22)) {
                // Only alias and duration need conversion to Java objects; isBuy, both prices and
                // qty pass as primitives.
                __env.CallVoidMethod(((global::net.sf.jni4net.jni.IJvmProxy)(this)), global::DallaNix.Adapter.Cqg.__ICqgProvider.j4n_send_order5, global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(__env, alias), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(isBuy), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(limitPrice), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(stopPrice), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(qty), global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(__env, duration));
            }
        }
 
        /// <summary>
        /// Two strings and a double give a frame of 10 + 3 × 2 = 16; the call uses the
        /// ModifyOrderPrice ID, whose descriptor ends in D before the void return.
        /// </summary>
        public void ModifyOrderPrice(string alias, string orderId, double price) {
            global::net.sf.jni4net.jni.JNIEnv __env = base.Env;
            using (new global::net.sf.jni4net.jni.LocalFrame(__env, 16)) {
                __env.CallVoidMethod(((global::net.sf.jni4net.jni.IJvmProxy)(this)), global::DallaNix.Adapter.Cqg.__ICqgProvider.j4n_ModifyOrderPrice6, global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(__env, alias), global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(__env, orderId), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(price));
            }
        }
 
        public void ModifyOrderSize(string alias, string orderId, int quantity) {
            global::net.sf.jni4net.jni.JNIEnv __env = base.Env;
            using (new global::net.sf.jni4net.jni.LocalFrame(__env, 16)) {
                __env.CallVoidMethod(((global::net.sf.jni4net.jni.IJvmProxy)(this)), global::DallaNix.Adapter.Cqg.__ICqgProvider.j4n_ModifyOrderSize7, global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(__env, alias), global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(__env, orderId), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(quantity));
            }
        }
 
        /// <summary>
        /// Both the alias and the order id are converted to Java strings; two parameters give a
        /// frame of 14.
        /// </summary>
        public void cancel_order(string alias, string oid) {
            global::net.sf.jni4net.jni.JNIEnv __env = base.Env;
            using (new global::net.sf.jni4net.jni.LocalFrame(__env, 14)) {
                __env.CallVoidMethod(((global::net.sf.jni4net.jni.IJvmProxy)(this)), global::DallaNix.Adapter.Cqg.__ICqgProvider.j4n_cancel_order8, global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(__env, alias), global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(__env, oid));
            }
        }
 
        /// <summary>
        /// One string parameter, frame 12, sent to the cached cancel_all ID.
        /// </summary>
        public void cancel_all(string alias) {
            global::net.sf.jni4net.jni.JNIEnv __env = base.Env;
            using (new global::net.sf.jni4net.jni.LocalFrame(__env, 12)) {
                __env.CallVoidMethod(((global::net.sf.jni4net.jni.IJvmProxy)(this)), global::DallaNix.Adapter.Cqg.__ICqgProvider.j4n_cancel_all9, global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(__env, alias));
            }
        }
 
        /// <summary>
        /// Same shape as cancel_all but bound to the close_positions ID.
        /// </summary>
        public void close_positions(string alias) {
            global::net.sf.jni4net.jni.JNIEnv __env = base.Env;
            using (new global::net.sf.jni4net.jni.LocalFrame(__env, 12)) {
                __env.CallVoidMethod(((global::net.sf.jni4net.jni.IJvmProxy)(this)), global::DallaNix.Adapter.Cqg.__ICqgProvider.j4n_close_positions10, global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(__env, alias));
            }
        }
 
        /// <summary>
        /// Converts the user name and password to Java strings and passes isDemo as a JNI boolean;
        /// three parameters give a frame of 16.
        /// </summary>
        public void Connect(string aUserName, string aPassword, bool isDemo) {
            global::net.sf.jni4net.jni.JNIEnv __env = base.Env;
            using (new global::net.sf.jni4net.jni.LocalFrame(__env, 16)) {
                __env.CallVoidMethod(((global::net.sf.jni4net.jni.IJvmProxy)(this)), global::DallaNix.Adapter.Cqg.__ICqgProvider.j4n_Connect11, global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(__env, aUserName), global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(__env, aPassword), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(isDemo));
            }
        }
 
        /// <summary>
        /// Builds the list of native methods that the Java class delegates to this CLR type. Each
        /// entry names the Java method, the private static callback below that handles it, and the
        /// JNI descriptor, which must equal the one InitJNI uses for that method.
        /// </summary>
        private static global::System.Collections.Generic.List<global::net.sf.jni4net.jni.JNINativeMethod> __Init(global::net.sf.jni4net.jni.JNIEnv __env, global::java.lang.Class __class) {
            // Callbacks are looked up on this type by the string name in each entry, so renaming
            // one of the static methods below without updating its entry leaves that Java method
            // without a handler.
            global::System.Type __type = typeof(global::DallaNix.Adapter.Cqg.__ICqgProvider);
            global::System.Collections.Generic.List<global::net.sf.jni4net.jni.JNINativeMethod> __methods = new global::System.Collections.Generic.List<global::net.sf.jni4net.jni.JNINativeMethod>();
            // The Java method subscribe is served by subscribe0; the number suffix matches the
            // MethodId field j4n_subscribe0.
            __methods.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(__type, "subscribe", "subscribe0", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V"));
            __methods.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(__type, "unsubscribe", "unsubscribe1", "(Ljava/lang/String;)V"));
            __methods.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(__type, "format_price", "format_price2", "(Ljava/lang/String;D)Ljava/lang/String;"));
            __methods.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(__type, "fini", "fini3", "()V"));
            __methods.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(__type, "shut_down", "shut_down4", "()V"));
            // The descriptor here repeats the one in InitJNI character for character, so the
            // callback send_order5 receives the same six values in the same order.
            __methods.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(__type, "send_order", "send_order5", "(Ljava/lang/String;ZDDILjava/lang/String;)V"));
            __methods.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(__type, "ModifyOrderPrice", "ModifyOrderPrice6", "(Ljava/lang/String;Ljava/lang/String;D)V"));
            __methods.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(__type, "ModifyOrderSize", "ModifyOrderSize7", "(Ljava/lang/String;Ljava/lang/String;I)V"));
            __methods.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(__type, "cancel_order", "cancel_order8", "(Ljava/lang/String;Ljava/lang/String;)V"));
            __methods.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(__type, "cancel_all", "cancel_all9", "(Ljava/lang/String;)V"));
            __methods.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(__type, "close_positions", "close_positions10", "(Ljava/lang/String;)V"));
            __methods.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(__type, "Connect", "Connect11", "(Ljava/lang/String;Ljava/lang/String;Z)V"));
            // Returns a fresh list on each call; nothing here keeps it.
            return __methods;
        }
 
        /// <summary>
        /// Native callback for Java's subscribe. It wraps the raw environment pointer, turns the
        /// Java receiver into its CLR ICqgProvider, converts the three string handles to .NET
        /// strings and calls subscribe through IProviderBase.
        /// </summary>
        private static void subscribe0(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle __obj, global::net.sf.jni4net.utils.JniLocalHandle symbol, global::net.sf.jni4net.utils.JniLocalHandle exchange, global::net.sf.jni4net.utils.JniLocalHandle type) {
            // The environment arrives as a raw pointer on each native call, so it is wrapped here
            // rather than taken from an instance.
            global::net.sf.jni4net.jni.JNIEnv __env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
            try {
                // FullJ2C resolves the Java receiver to the CLR object it stands for; the later
                // cast to IProviderBase selects the base-interface subscribe.
                global::DallaNix.Adapter.Cqg.ICqgProvider dummy = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Cqg.ICqgProvider>(__env, __obj);
                ((global::DallaNix.Adapter.IProviderBase)(dummy)).subscribe(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(__env, symbol), global::net.sf.jni4net.utils.Convertor.StrongJ2CString(__env, exchange), global::net.sf.jni4net.utils.Convertor.StrongJ2CString(__env, type));
            }
            catch (global::System.Exception __ex) {
                // Any .NET exception is handed to ThrowExisting on the environment, so the failure
                // is reported to the Java caller instead of escaping the native callback.
                @__env.ThrowExisting(__ex);
            }
        }
 
        /// <summary>
        /// Same pattern as subscribe0 with one string: the receiver is resolved, alias is
        /// converted, and unsubscribe is called through IProviderBase.
        /// </summary>
        private static void unsubscribe1(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle __obj, global::net.sf.jni4net.utils.JniLocalHandle alias) {
            global::net.sf.jni4net.jni.JNIEnv __env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
            try {
                global::DallaNix.Adapter.Cqg.ICqgProvider dummy = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Cqg.ICqgProvider>(__env, __obj);
                ((global::DallaNix.Adapter.IProviderBase)(dummy)).unsubscribe(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(__env, alias));
            }
            catch (global::System.Exception __ex) {
                @__env.ThrowExisting(__ex);
            }
        }
 
        /// <summary>
        /// The only callback with a result. It returns a JNI handle to the Java string built from
        /// the CLR format_price result, and price is used as is because a double needs no
        /// conversion.
        /// </summary>
        private static global::net.sf.jni4net.utils.JniHandle format_price2(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle __obj, global::net.sf.jni4net.utils.JniLocalHandle alias, double price) {
            global::net.sf.jni4net.jni.JNIEnv __env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
            // Starts as the default handle, so if the conversion or the call throws, that default
            // is what Java receives along with the exception set by ThrowExisting.
            global::net.sf.jni4net.utils.JniHandle __return = default(global::net.sf.jni4net.utils.JniHandle);
            try {
                global::DallaNix.Adapter.Cqg.ICqgProvider dummy = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Cqg.ICqgProvider>(__env, __obj);
                // Conversion runs in both directions here: alias goes from a Java to a .NET
                // string, and the returned .NET string goes back to a Java string handle.
                __return = global::net.sf.jni4net.utils.Convertor.StrongC2JString(__env, ((global::DallaNix.Adapter.IProviderBase)(dummy)).format_price(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(__env, alias), price));
            }
            catch (global::System.Exception __ex) {
                @__env.ThrowExisting(__ex);
            }
            // Reached on both success and failure, because the catch block does not return early.
            return __return;
        }
 
        /// <summary>
        /// Takes only the receiver; after resolving it, fini is called through IProviderBase, and
        /// any exception is passed to ThrowExisting.
        /// </summary>
        private static void fini3(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle __obj) {
            global::net.sf.jni4net.jni.JNIEnv __env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
            try {
                global::DallaNix.Adapter.Cqg.ICqgProvider dummy = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Cqg.ICqgProvider>(__env, __obj);
                ((global::DallaNix.Adapter.IProviderBase)(dummy)).fini();
            }
            catch (global::System.Exception __ex) {
                @__env.ThrowExisting(__ex);
            }
        }
 
        /// <summary>
        /// Same shape as fini3, but it forwards to shut_down.
        /// </summary>
        private static void shut_down4(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle __obj) {
            global::net.sf.jni4net.jni.JNIEnv __env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
            try {
                global::DallaNix.Adapter.Cqg.ICqgProvider dummy = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Cqg.ICqgProvider>(__env, __obj);
                ((global::DallaNix.Adapter.IProviderBase)(dummy)).shut_down();
            }
            catch (global::System.Exception __ex) {
                @__env.ThrowExisting(__ex);
            }
        }
 
        /// <summary>
        /// The four primitive arguments arrive already as .NET bool, double and int values and are
        /// passed straight on; only alias and duration are converted from Java string handles.
        /// </summary>
        private static void send_order5(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle __obj, global::net.sf.jni4net.utils.JniLocalHandle alias, bool isBuy, double limitPrice, double stopPrice, int qty, global::net.sf.jni4net.utils.JniLocalHandle duration) {
            global::net.sf.jni4net.jni.JNIEnv __env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
            try {
                global::DallaNix.Adapter.Cqg.ICqgProvider dummy = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Cqg.ICqgProvider>(__env, __obj);
                ((global::DallaNix.Adapter.IProviderBase)(dummy)).send_order(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(__env, alias), isBuy, limitPrice, stopPrice, qty, global::net.sf.jni4net.utils.Convertor.StrongJ2CString(__env, duration));
            }
            catch (global::System.Exception __ex) {
                @__env.ThrowExisting(__ex);
            }
        }
 
        /// <summary>
        /// Converts alias and orderId from Java strings, passes price unchanged, and calls
        /// ModifyOrderPrice through IProviderBase.
        /// </summary>
        private static void ModifyOrderPrice6(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle __obj, global::net.sf.jni4net.utils.JniLocalHandle alias, global::net.sf.jni4net.utils.JniLocalHandle orderId, double price) {
            global::net.sf.jni4net.jni.JNIEnv __env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
            try {
                global::DallaNix.Adapter.Cqg.ICqgProvider dummy = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Cqg.ICqgProvider>(__env, __obj);
                ((global::DallaNix.Adapter.IProviderBase)(dummy)).ModifyOrderPrice(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(__env, alias), global::net.sf.jni4net.utils.Convertor.StrongJ2CString(__env, orderId), price);
            }
            catch (global::System.Exception __ex) {
                @__env.ThrowExisting(__ex);
            }
        }
 
        /// <summary>
        /// Differs from ModifyOrderPrice6 only in its int quantity, which is passed unchanged to
        /// ModifyOrderSize.
        /// </summary>
        private static void ModifyOrderSize7(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle __obj, global::net.sf.jni4net.utils.JniLocalHandle alias, global::net.sf.jni4net.utils.JniLocalHandle orderId, int quantity) {
            global::net.sf.jni4net.jni.JNIEnv __env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
            try {
                global::DallaNix.Adapter.Cqg.ICqgProvider dummy = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Cqg.ICqgProvider>(__env, __obj);
                ((global::DallaNix.Adapter.IProviderBase)(dummy)).ModifyOrderSize(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(__env, alias), global::net.sf.jni4net.utils.Convertor.StrongJ2CString(__env, orderId), quantity);
            }
            catch (global::System.Exception __ex) {
                @__env.ThrowExisting(__ex);
            }
        }
 
        /// <summary>
        /// Both string handles are converted before cancel_order is called on the resolved object.
        /// </summary>
        private static void cancel_order8(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle __obj, global::net.sf.jni4net.utils.JniLocalHandle alias, global::net.sf.jni4net.utils.JniLocalHandle oid) {
            global::net.sf.jni4net.jni.JNIEnv __env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
            try {
                global::DallaNix.Adapter.Cqg.ICqgProvider dummy = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Cqg.ICqgProvider>(__env, __obj);
                ((global::DallaNix.Adapter.IProviderBase)(dummy)).cancel_order(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(__env, alias), global::net.sf.jni4net.utils.Convertor.StrongJ2CString(__env, oid));
            }
            catch (global::System.Exception __ex) {
                @__env.ThrowExisting(__ex);
            }
        }
 
        /// <summary>
        /// One string handle is converted and cancel_all is called through IProviderBase.
        /// </summary>
        private static void cancel_all9(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle __obj, global::net.sf.jni4net.utils.JniLocalHandle alias) {
            global::net.sf.jni4net.jni.JNIEnv __env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
            try {
                global::DallaNix.Adapter.Cqg.ICqgProvider dummy = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Cqg.ICqgProvider>(__env, __obj);
                ((global::DallaNix.Adapter.IProviderBase)(dummy)).cancel_all(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(__env, alias));
            }
            catch (global::System.Exception __ex) {
                @__env.ThrowExisting(__ex);
            }
        }
 
        /// <summary>
        /// Same shape as cancel_all9, bound to close_positions.
        /// </summary>
        private static void close_positions10(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle __obj, global::net.sf.jni4net.utils.JniLocalHandle alias) {
            global::net.sf.jni4net.jni.JNIEnv __env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
            try {
                global::DallaNix.Adapter.Cqg.ICqgProvider dummy = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Cqg.ICqgProvider>(__env, __obj);
                ((global::DallaNix.Adapter.IProviderBase)(dummy)).close_positions(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(__env, alias));
            }
            catch (global::System.Exception __ex) {
                @__env.ThrowExisting(__ex);
            }
        }
 
        /// <summary>
        /// Native callback for Connect. Unlike the others, it does not cast to IProviderBase and
        /// calls Connect directly on the ICqgProvider reference.
        /// </summary>
        private static void Connect11(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle __obj, global::net.sf.jni4net.utils.JniLocalHandle aUserName, global::net.sf.jni4net.utils.JniLocalHandle aPassword, bool isDemo) {
            global::net.sf.jni4net.jni.JNIEnv __env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
            try {
                global::DallaNix.Adapter.Cqg.ICqgProvider dummy = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Cqg.ICqgProvider>(__env, __obj);
                // isDemo arrives as a .NET bool and is passed through; the two string handles are
                // converted first.
                dummy.Connect(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(__env, aUserName), global::net.sf.jni4net.utils.Convertor.StrongJ2CString(__env, aPassword), isDemo);
            }
            catch (global::System.Exception __ex) {
                @__env.ThrowExisting(__ex);
            }
        }
 
        /// <summary>
        /// The factory jni4net uses to build a CLR proxy around a Java object, which is the only
        /// path to the private constructor.
        /// </summary>
        internal sealed class ContructionHelper : global::net.sf.jni4net.utils.IConstructionHelper {
 
            /// <summary>
            /// Each call makes a new proxy bound to the given environment; nothing is cached here.
            /// </summary>
            public global::net.sf.jni4net.jni.IJvmProxy CreateProxy(global::net.sf.jni4net.jni.JNIEnv __env) {
                return new global::DallaNix.Adapter.Cqg.__ICqgProvider(__env);
            }
        }
    }
}
 
 
namespace DallaNix.Adapter.Nt {
    /// <summary>
    /// Gives .NET code a handle to the Java class behind __INtListener, in the same way
    /// ICqgProvider_ does for the CQG proxy.
    /// </summary>
    public class INtListener_ {
        /// <summary>
        /// Returns whatever __INtListener.staticClass holds when it is read.
        /// </summary>
        public static global::java.lang.Class _class {
            get {
                return __INtListener.staticClass;
            }
        }
    }
}
