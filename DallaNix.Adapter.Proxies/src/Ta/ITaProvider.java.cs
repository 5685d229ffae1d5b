/*
 * Bridges a trading provider interface between .NET and Java in both directions through jni4net.
 * Calls made on a __ITaProvider instance go out to a Java object: each public method converts its
 * arguments to JNI values and invokes a Java method whose ID InitJNI cached, inside a local
 * reference frame. Calls from Java come in through static entry points that __Init lists for
 * native registration; each converts Java handles back to CLR values, finds the CLR object behind
 * the Java reference and calls into it. InitJNI must run before any outgoing call, since every
 * call reads those cached static IDs.
 */
#pragma warning disable 1591

namespace DallaNix.Adapter.Ta
{
    /// <summary>
    /// Registers this class with jni4net as both the CLR wrapper and the Java proxy for
    /// ITaProvider. ITaProvider_ is named as the companion type that exposes the Java class.
    /// </summary>
    [global::net.sf.jni4net.attributes.ClrWrapperAttribute(typeof(global::DallaNix.Adapter.Ta.ITaProvider), typeof(global::DallaNix.Adapter.Ta.ITaProvider_))]
    [global::net.sf.jni4net.attributes.JavaProxyAttribute(typeof(global::DallaNix.Adapter.Ta.ITaProvider), typeof(global::DallaNix.Adapter.Ta.ITaProvider_))]
    internal sealed class __ITaProvider : java.lang.Object, global::DallaNix.Adapter.Ta.ITaProvider
    {
        /// <summary>
        /// Java class handle stored by InitJNI. As a static reference field it stays null until
        /// then, and ITaProvider_._class returns whatever is held here.
        /// </summary>
        internal new static global::java.lang.Class staticClass;
        /// <summary>
        /// Method IDs resolved once by InitJNI and reused by every outgoing call. The trailing
        /// number in each name matches the suffix of the inbound entry point for the same Java
        /// method listed in __Init, for example j4n_send_order5 and send_order5.
        /// </summary>
        internal new static global::net.sf.jni4net.jni.MethodId j4n_subscribe0;
        internal new static global::net.sf.jni4net.jni.MethodId j4n_unsubscribe1;
        internal new static global::net.sf.jni4net.jni.MethodId j4n_format_price2;
        internal new static global::net.sf.jni4net.jni.MethodId j4n_fini3;
        internal new static global::net.sf.jni4net.jni.MethodId j4n_shut_down4;
        internal new static global::net.sf.jni4net.jni.MethodId j4n_send_order5;
        internal new static global::net.sf.jni4net.jni.MethodId j4n_ModifyOrderPrice6;
        internal new static global::net.sf.jni4net.jni.MethodId j4n_ModifyOrderSize7;
        internal new static global::net.sf.jni4net.jni.MethodId j4n_cancel_order8;
        internal new static global::net.sf.jni4net.jni.MethodId j4n_cancel_all9;
        internal new static global::net.sf.jni4net.jni.MethodId j4n_close_positions10;
        internal new static global::net.sf.jni4net.jni.MethodId j4n_Connect11;
        
        /// <summary>
        /// The constructor is private, and the only code here that creates instances is
        /// ContructionHelper.CreateProxy. Each instance is bound to the JNI environment it is
        /// given.
        /// </summary>
        private __ITaProvider(global::net.sf.jni4net.jni.JNIEnv @__env) : 
                base(@__env)
        {
        }
        
        /// <summary>
        /// Caches the Java class, then looks up every method ID by name and JNI descriptor. A
        /// descriptor that differs from the Java method's real signature makes the lookup fail for
        /// that method. For example, (Ljava/lang/String;D)Ljava/lang/String; reads as a String and
        /// a double in and a String out.
        /// </summary>
        private static void InitJNI(global::net.sf.jni4net.jni.JNIEnv @__env, java.lang.Class @__class)
        {
            // The class has to be stored first, because every GetMethodID below reads it from this
            // field.
            global::DallaNix.Adapter.Ta.__ITaProvider.staticClass = @__class;
            global::DallaNix.Adapter.Ta.__ITaProvider.j4n_subscribe0 = @__env.GetMethodID(global::DallaNix.Adapter.Ta.__ITaProvider.staticClass, "subscribe", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V");
            global::DallaNix.Adapter.Ta.__ITaProvider.j4n_unsubscribe1 = @__env.GetMethodID(global::DallaNix.Adapter.Ta.__ITaProvider.staticClass, "unsubscribe", "(Ljava/lang/String;)V");
            global::DallaNix.Adapter.Ta.__ITaProvider.j4n_format_price2 = @__env.GetMethodID(global::DallaNix.Adapter.Ta.__ITaProvider.staticClass, "format_price", "(Ljava/lang/String;D)Ljava/lang/String;");
            global::DallaNix.Adapter.Ta.__ITaProvider.j4n_fini3 = @__env.GetMethodID(global::DallaNix.Adapter.Ta.__ITaProvider.staticClass, "fini", "()V");
            global::DallaNix.Adapter.Ta.__ITaProvider.j4n_shut_down4 = @__env.GetMethodID(global::DallaNix.Adapter.Ta.__ITaProvider.staticClass, "shut_down", "()V");
            // The send_order descriptor reads as String, boolean (Z), double (D), double, int (I),
            // String, returning void (V). The argument array built in send_order must follow
            // exactly this order.
            global::DallaNix.Adapter.Ta.__ITaProvider.j4n_send_order5 = @__env.GetMethodID(global::DallaNix.Adapter.Ta.__ITaProvider.staticClass, "send_order", "(Ljava/lang/String;ZDDILjava/lang/String;)V");
            global::DallaNix.Adapter.Ta.__ITaProvider.j4n_ModifyOrderPrice6 = @__env.GetMethodID(global::DallaNix.Adapter.Ta.__ITaProvider.staticClass, "ModifyOrderPrice", "(Ljava/lang/String;Ljava/lang/String;D)V");
            global::DallaNix.Adapter.Ta.__ITaProvider.j4n_ModifyOrderSize7 = @__env.GetMethodID(global::DallaNix.Adapter.Ta.__ITaProvider.staticClass, "ModifyOrderSize", "(Ljava/lang/String;Ljava/lang/String;I)V");
            global::DallaNix.Adapter.Ta.__ITaProvider.j4n_cancel_order8 = @__env.GetMethodID(global::DallaNix.Adapter.Ta.__ITaProvider.staticClass, "cancel_order", "(Ljava/lang/String;Ljava/lang/String;)V");
            global::DallaNix.Adapter.Ta.__ITaProvider.j4n_cancel_all9 = @__env.GetMethodID(global::DallaNix.Adapter.Ta.__ITaProvider.staticClass, "cancel_all", "(Ljava/lang/String;)V");
            global::DallaNix.Adapter.Ta.__ITaProvider.j4n_close_positions10 = @__env.GetMethodID(global::DallaNix.Adapter.Ta.__ITaProvider.staticClass, "close_positions", "(Ljava/lang/String;)V");
            // Connect takes two Strings and a boolean (Z), matching the username, password and
            // demo flag of the public Connect.
            global::DallaNix.Adapter.Ta.__ITaProvider.j4n_Connect11 = @__env.GetMethodID(global::DallaNix.Adapter.Ta.__ITaProvider.staticClass, "Connect", "(Ljava/lang/String;Ljava/lang/String;Z)V");
        }
        
        /// <summary>
        /// Sends three CLR strings to the Java subscribe method. Each string is turned into a Java
        /// string reference inside the local frame, and those references are released when the
        /// frame is disposed after the call.
        /// </summary>
        public void subscribe(string symbol, string exchange, string type)
        {
            global::net.sf.jni4net.jni.JNIEnv __env = this.Env;
            // The LocalFrame reserves room for the JNI local references this call creates and
            // frees them on dispose. Without it, converted strings would keep accumulating on a
            // thread that calls repeatedly.
            using (global::net.sf.jni4net.jni.LocalFrame __local = new global::net.sf.jni4net.jni.LocalFrame(__env, 16))
            {
                __env.CallVoidMethod(this, global::DallaNix.Adapter.Ta.__ITaProvider.j4n_subscribe0, new global::net.sf.jni4net.jni.Value[] {global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(__env, symbol), global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(__env, exchange), global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(__env, type)});
            }
        }
        
        public void unsubscribe(string alias)
        {
            global::net.sf.jni4net.jni.JNIEnv __env = this.Env;
            using (global::net.sf.jni4net.jni.LocalFrame __local = new global::net.sf.jni4net.jni.LocalFrame(__env, 12))
            {
                __env.CallVoidMethod(this, global::DallaNix.Adapter.Ta.__ITaProvider.j4n_unsubscribe1, new global::net.sf.jni4net.jni.Value[] {global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(__env, alias)});
            }
        }
        
        /// <summary>
        /// Passes the alias as a Java string and the price as a primitive double. The returned Java
        /// string is converted back to a CLR string while still inside the using block. It cannot
        /// be converted after disposal, because the local reference it arrives in is freed when the
        /// frame is popped.
        /// </summary>
        public string format_price(string alias, double price)
        {
            global::net.sf.jni4net.jni.JNIEnv __env = this.Env;
            using (global::net.sf.jni4net.jni.LocalFrame __local = new global::net.sf.jni4net.jni.LocalFrame(__env, 14))
            {
                return global::net.sf.jni4net.utils.Convertor.StrongJ2CString(__env, __env.CallObjectMethodPtr(this, global::DallaNix.Adapter.Ta.__ITaProvider.j4n_format_price2, new global::net.sf.jni4net.jni.Value[] {global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(__env, alias), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(price)}));
            }
        }
        
        /// <summary>
        /// fini and shut_down both use the ()V descriptor, so only the target object and the cached
        /// method ID are passed and nothing needs converting.
        /// </summary>
        public void fini()
        {
            global::net.sf.jni4net.jni.JNIEnv __env = this.Env;
            using (global::net.sf.jni4net.jni.LocalFrame __local = new global::net.sf.jni4net.jni.LocalFrame(__env, 10))
            {
                __env.CallVoidMethod(this, global::DallaNix.Adapter.Ta.__ITaProvider.j4n_fini3);
            }
        }
        
        public void shut_down()
        {
            global::net.sf.jni4net.jni.JNIEnv __env = this.Env;
            using (global::net.sf.jni4net.jni.LocalFrame __local = new global::net.sf.jni4net.jni.LocalFrame(__env, 10))
            {
                __env.CallVoidMethod(this, global::DallaNix.Adapter.Ta.__ITaProvider.j4n_shut_down4);
            }
        }
        
        /// <summary>
        /// isBuy, both prices and qty go through ParPrimC2J as primitives, while alias and duration
        /// become Java string references. The array order must match the send_order descriptor
        /// cached in InitJNI, or values reach the wrong parameters.
        /// </summary>
        public void send_order(string alias, bool isBuy, double limitPrice, double stopPrice, int qty, string duration)
        {
            global::net.sf.jni4net.jni.JNIEnv __env = this.Env;
            using (global::net.sf.jni4net.jni.LocalFrame __local = new global::net.sf.jni4net.jni.LocalFrame(__env, 22))
            {
                __env.CallVoidMethod(this, global::DallaNix.Adapter.Ta.__ITaProvider.j4n_send_order5, new global::net.sf.jni4net.jni.Value[] {global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(__env, alias), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(isBuy), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(limitPrice), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(stopPrice), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(qty), global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(__env, duration)});
            }
        }
        
        public void ModifyOrderPrice(string alias, string orderId, double price)
        {
            global::net.sf.jni4net.jni.JNIEnv __env = this.Env;
            using (global::net.sf.jni4net.jni.LocalFrame __local = new global::net.sf.jni4net.jni.LocalFrame(__env, 16))
            {
                __env.CallVoidMethod(this, global::DallaNix.Adapter.Ta.__ITaProvider.j4n_ModifyOrderPrice6, new global::net.sf.jni4net.jni.Value[] {global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(__env, alias), global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(__env, orderId), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(price)});
            }
        }
        
        public void ModifyOrderSize(string alias, string orderId, int quantity)
        {
            global::net.sf.jni4net.jni.JNIEnv __env = this.Env;
            using (global::net.sf.jni4net.jni.LocalFrame __local = new global::net.sf.jni4net.jni.LocalFrame(__env, 16))
            {
                __env.CallVoidMethod(this, global::DallaNix.Adapter.Ta.__ITaProvider.j4n_ModifyOrderSize7, new global::net.sf.jni4net.jni.Value[] {global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(__env, alias), global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(__env, orderId), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(quantity)});
            }
        }
        
        /// <summary>
        /// alias is converted before oid to match the two-String descriptor order.
        /// </summary>
        public void cancel_order(string alias, string oid)
        {
            global::net.sf.jni4net.jni.JNIEnv __env = this.Env;
            using (global::net.sf.jni4net.jni.LocalFrame __local = new global::net.sf.jni4net.jni.LocalFrame(__env, 14))
            {
                __env.CallVoidMethod(this, global::DallaNix.Adapter.Ta.__ITaProvider.j4n_cancel_order8, new global::net.sf.jni4net.jni.Value[] {global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(__env, alias), global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(__env, oid)});
            }
        }
        
        /// <summary>
        /// cancel_all and close_positions share the single-String descriptor that unsubscribe also
        /// uses. Only the cached method ID tells these three calls apart.
        /// </summary>
        public void cancel_all(string alias)
        {
            global::net.sf.jni4net.jni.JNIEnv __env = this.Env;
            using (global::net.sf.jni4net.jni.LocalFrame __local = new global::net.sf.jni4net.jni.LocalFrame(__env, 12))
            {
                __env.CallVoidMethod(this, global::DallaNix.Adapter.Ta.__ITaProvider.j4n_cancel_all9, new global::net.sf.jni4net.jni.Value[] {global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(__env, alias)});
            }
        }
        
        public void close_positions(string alias)
        {
            global::net.sf.jni4net.jni.JNIEnv __env = this.Env;
            using (global::net.sf.jni4net.jni.LocalFrame __local = new global::net.sf.jni4net.jni.LocalFrame(__env, 12))
            {
                __env.CallVoidMethod(this, global::DallaNix.Adapter.Ta.__ITaProvider.j4n_close_positions10, new global::net.sf.jni4net.jni.Value[] {global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(__env, alias)});
            }
        }
        
        /// <summary>
        /// Forwards the credentials as two Java strings and the demo flag as a primitive boolean,
        /// in the order of the Connect descriptor.
        /// </summary>
        public void Connect(string aUserName, string aPassword, bool isDemo)
        {
            global::net.sf.jni4net.jni.JNIEnv __env = this.Env;
            using (global::net.sf.jni4net.jni.LocalFrame __local = new global::net.sf.jni4net.jni.LocalFrame(__env, 16))
            {
                __env.CallVoidMethod(this, global::DallaNix.Adapter.Ta.__ITaProvider.j4n_Connect11, new global::net.sf.jni4net.jni.Value[] {global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(__env, aUserName), global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(__env, aPassword), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(isDemo)});
            }
        }
        
        /// <summary>
        /// Builds the native method table that jni4net registers on the Java class. Each entry ties
        /// a Java method name and descriptor to a static method of this type named by string, for
        /// example Java send_order to send_order5. Renaming one of those static methods, or
        /// changing its parameters away from the descriptor, breaks the binding for that Java
        /// method.
        /// </summary>
        private static global::System.Collections.Generic.List<global::net.sf.jni4net.jni.JNINativeMethod> __Init(global::net.sf.jni4net.jni.JNIEnv @__env, java.lang.Class @__class)
        {
            global::System.Type __type = typeof(global::DallaNix.Adapter.Ta.__ITaProvider);
            global::System.Collections.Generic.List<global::net.sf.jni4net.jni.JNINativeMethod> __methods = new global::System.Collections.Generic.List<global::net.sf.jni4net.jni.JNINativeMethod>();
            __methods.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(__type, "subscribe", "subscribe0", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V"));
            __methods.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(__type, "unsubscribe", "unsubscribe1", "(Ljava/lang/String;)V"));
            __methods.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(__type, "format_price", "format_price2", "(Ljava/lang/String;D)Ljava/lang/String;"));
            __methods.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(__type, "fini", "fini3", "()V"));
            __methods.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(__type, "shut_down", "shut_down4", "()V"));
            __methods.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(__type, "send_order", "send_order5", "(Ljava/lang/String;ZDDILjava/lang/String;)V"));
            __methods.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(__type, "ModifyOrderPrice", "ModifyOrderPrice6", "(Ljava/lang/String;Ljava/lang/String;D)V"));
            __methods.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(__type, "ModifyOrderSize", "ModifyOrderSize7", "(Ljava/lang/String;Ljava/lang/String;I)V"));
            __methods.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(__type, "cancel_order", "cancel_order8", "(Ljava/lang/String;Ljava/lang/String;)V"));
            __methods.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(__type, "cancel_all", "cancel_all9", "(Ljava/lang/String;)V"));
            __methods.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(__type, "close_positions", "close_positions10", "(Ljava/lang/String;)V"));
            __methods.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(__type, "Connect", "Connect11", "(Ljava/lang/String;Ljava/lang/String;Z)V"));
            return __methods;
        }
        
        /// <summary>
        /// Entry point Java calls for subscribe. It wraps the raw environment pointer, converts the
        /// three Java string handles to CLR strings and forwards them to the CLR implementation
        /// behind __obj.
        /// </summary>
        private static void subscribe0(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle __obj, global::net.sf.jni4net.utils.JniLocalHandle symbol, global::net.sf.jni4net.utils.JniLocalHandle exchange, global::net.sf.jni4net.utils.JniLocalHandle type)
        {
            global::net.sf.jni4net.jni.JNIEnv __env = global::net.sf.jni4net.jni.JNIEnv.Wrap(@__envp);
            try
            {
                // FullJ2C resolves the Java reference to the CLR ITaProvider it stands for. The
                // call below is then made through the IProviderBase view of that object, as in
                // most entry points here.
                global::DallaNix.Adapter.Ta.ITaProvider __real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Ta.ITaProvider>(__env, @__obj);
                ((global::DallaNix.Adapter.IProviderBase)(__real)).subscribe(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(__env, symbol), global::net.sf.jni4net.utils.Convertor.StrongJ2CString(__env, exchange), global::net.sf.jni4net.utils.Convertor.StrongJ2CString(__env, type));
            }
            catch (global::System.Exception __ex)
            {
                // Any CLR exception, including one thrown during conversion, is handed to the JNI
                // environment to be raised on the Java side instead of unwinding through the
                // native call.
                __env.ThrowExisting(__ex);
            }
        }
        
        /// <summary>
        /// Same pattern as subscribe0, with a single alias handle to convert.
        /// </summary>
        private static void unsubscribe1(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle __obj, global::net.sf.jni4net.utils.JniLocalHandle alias)
        {
            global::net.sf.jni4net.jni.JNIEnv __env = global::net.sf.jni4net.jni.JNIEnv.Wrap(@__envp);
            try
            {
                global::DallaNix.Adapter.Ta.ITaProvider __real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Ta.ITaProvider>(__env, @__obj);
                ((global::DallaNix.Adapter.IProviderBase)(__real)).unsubscribe(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(__env, alias));
            }
            catch (global::System.Exception __ex)
            {
                __env.ThrowExisting(__ex);
            }
        }
        
        /// <summary>
        /// Returns a JNI handle rather than a CLR string, because the CLR result has to be
        /// converted into a Java string before control goes back to the JVM.
        /// </summary>
        private static global::net.sf.jni4net.utils.JniHandle format_price2(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle __obj, global::net.sf.jni4net.utils.JniLocalHandle alias, double price)
        {
            global::net.sf.jni4net.jni.JNIEnv __env = global::net.sf.jni4net.jni.JNIEnv.Wrap(@__envp);
            // Starts as the default handle. If an exception is passed to Java, this empty handle
            // is what gets returned alongside it.
            global::net.sf.jni4net.utils.JniHandle __return = default(global::net.sf.jni4net.utils.JniHandle);
            try
            {
                global::DallaNix.Adapter.Ta.ITaProvider __real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Ta.ITaProvider>(__env, @__obj);
                __return = global::net.sf.jni4net.utils.Convertor.StrongC2JString(__env, ((global::DallaNix.Adapter.IProviderBase)(__real)).format_price(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(__env, alias), price));
            }
            catch (global::System.Exception __ex)
            {
                __env.ThrowExisting(__ex);
            }
            return __return;
        }
        
        /// <summary>
        /// fini3 and shut_down4 receive only the target object, so the object lookup is the only
        /// conversion before the call.
        /// </summary>
        private static void fini3(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle __obj)
        {
            global::net.sf.jni4net.jni.JNIEnv __env = global::net.sf.jni4net.jni.JNIEnv.Wrap(@__envp);
            try
            {
                global::DallaNix.Adapter.Ta.ITaProvider __real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Ta.ITaProvider>(__env, @__obj);
                ((global::DallaNix.Adapter.IProviderBase)(__real)).fini();
            }
            catch (global::System.Exception __ex)
            {
                __env.ThrowExisting(__ex);
            }
        }
        
        private static void shut_down4(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle __obj)
        {
            global::net.sf.jni4net.jni.JNIEnv __env = global::net.sf.jni4net.jni.JNIEnv.Wrap(@__envp);
            try
            {
                global::DallaNix.Adapter.Ta.ITaProvider __real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Ta.ITaProvider>(__env, @__obj);
                ((global::DallaNix.Adapter.IProviderBase)(__real)).shut_down();
            }
            catch (global::System.Exception __ex)
            {
                __env.ThrowExisting(__ex);
            }
        }
        
        /// <summary>
        /// The bool, the two doubles and the int arrive as plain CLR values and pass straight
        /// through. Only alias and duration need converting from Java string handles.
        /// </summary>
        private static void send_order5(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle __obj, global::net.sf.jni4net.utils.JniLocalHandle alias, bool isBuy, double limitPrice, double stopPrice, int qty, global::net.sf.jni4net.utils.JniLocalHandle duration)
        {
            global::net.sf.jni4net.jni.JNIEnv __env = global::net.sf.jni4net.jni.JNIEnv.Wrap(@__envp);
            try
            {
                global::DallaNix.Adapter.Ta.ITaProvider __real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Ta.ITaProvider>(__env, @__obj);
                ((global::DallaNix.Adapter.IProviderBase)(__real)).send_order(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(__env, alias), isBuy, limitPrice, stopPrice, qty, global::net.sf.jni4net.utils.Convertor.StrongJ2CString(__env, duration));
            }
            catch (global::System.Exception __ex)
            {
                __env.ThrowExisting(__ex);
            }
        }
        
        /// <summary>
        /// orderId is converted the same way as alias, and price arrives as a CLR double.
        /// </summary>
        private static void ModifyOrderPrice6(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle __obj, global::net.sf.jni4net.utils.JniLocalHandle alias, global::net.sf.jni4net.utils.JniLocalHandle orderId, double price)
        {
            global::net.sf.jni4net.jni.JNIEnv __env = global::net.sf.jni4net.jni.JNIEnv.Wrap(@__envp);
            try
            {
                global::DallaNix.Adapter.Ta.ITaProvider __real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Ta.ITaProvider>(__env, @__obj);
                ((global::DallaNix.Adapter.IProviderBase)(__real)).ModifyOrderPrice(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(__env, alias), global::net.sf.jni4net.utils.Convertor.StrongJ2CString(__env, orderId), price);
            }
            catch (global::System.Exception __ex)
            {
                __env.ThrowExisting(__ex);
            }
        }
        
        /// <summary>
        /// Mirrors ModifyOrderPrice6, except that the last argument is an int quantity.
        /// </summary>
        private static void ModifyOrderSize7(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle __obj, global::net.sf.jni4net.utils.JniLocalHandle alias, global::net.sf.jni4net.utils.JniLocalHandle orderId, int quantity)
        {
            global::net.sf.jni4net.jni.JNIEnv __env = global::net.sf.jni4net.jni.JNIEnv.Wrap(@__envp);
            try
            {
                global::DallaNix.Adapter.Ta.ITaProvider __real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Ta.ITaProvider>(__env, @__obj);
                ((global::DallaNix.Adapter.IProviderBase)(__real)).ModifyOrderSize(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(__env, alias), global::net.sf.jni4net.utils.Convertor.StrongJ2CString(__env, orderId), quantity);
            }
            catch (global::System.Exception __ex)
            {
                __env.ThrowExisting(__ex);
            }
        }
        
        /// <summary>
        /// Same shape as cancel_all9 and close_positions10, but with a second string handle for the
        /// order id.
        /// </summary>
        private static void cancel_order8(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle __obj, global::net.sf.jni4net.utils.JniLocalHandle alias, global::net.sf.jni4net.utils.JniLocalHandle oid)
        {
            global::net.sf.jni4net.jni.JNIEnv __env = global::net.sf.jni4net.jni.JNIEnv.Wrap(@__envp);
            try
            {
                global::DallaNix.Adapter.Ta.ITaProvider __real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Ta.ITaProvider>(__env, @__obj);
                ((global::DallaNix.Adapter.IProviderBase)(__real)).cancel_order(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(__env, alias), global::net.sf.jni4net.utils.Convertor.StrongJ2CString(__env, oid));
            }
            catch (global::System.Exception __ex)
            {
                __env.ThrowExisting(__ex);
            }
        }
        
        private static void cancel_all9(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle __obj, global::net.sf.jni4net.utils.JniLocalHandle alias)
        {
            global::net.sf.jni4net.jni.JNIEnv __env = global::net.sf.jni4net.jni.JNIEnv.Wrap(@__envp);
            try
            {
                global::DallaNix.Adapter.Ta.ITaProvider __real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Ta.ITaProvider>(__env, @__obj);
                ((global::DallaNix.Adapter.IProviderBase)(__real)).cancel_all(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(__env, alias));
            }
            catch (global::System.Exception __ex)
            {
                __env.ThrowExisting(__ex);
            }
        }
        
        private static void close_positions10(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle __obj, global::net.sf.jni4net.utils.JniLocalHandle alias)
        {
            global::net.sf.jni4net.jni.JNIEnv __env = global::net.sf.jni4net.jni.JNIEnv.Wrap(@__envp);
            try
            {
                global::DallaNix.Adapter.Ta.ITaProvider __real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Ta.ITaProvider>(__env, @__obj);
                ((global::DallaNix.Adapter.IProviderBase)(__real)).close_positions(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(__env, alias));
            }
            catch (global::System.Exception __ex)
            {
                __env.ThrowExisting(__ex);
            }
        }
        
        /// <summary>
        /// Inbound Connect entry: converts both credential handles to CLR strings and passes the
        /// demo flag unchanged.
        /// </summary>
        private static void Connect11(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle __obj, global::net.sf.jni4net.utils.JniLocalHandle aUserName, global::net.sf.jni4net.utils.JniLocalHandle aPassword, bool isDemo)
        {
            global::net.sf.jni4net.jni.JNIEnv __env = global::net.sf.jni4net.jni.JNIEnv.Wrap(@__envp);
            try
            {
                global::DallaNix.Adapter.Ta.ITaProvider __real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Ta.ITaProvider>(__env, @__obj);
                // Connect is invoked on the ITaProvider reference itself, not through
                // IProviderBase as every other entry point here is.
                __real.Connect(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(__env, aUserName), global::net.sf.jni4net.utils.Convertor.StrongJ2CString(__env, aPassword), isDemo);
            }
            catch (global::System.Exception __ex)
            {
                __env.ThrowExisting(__ex);
            }
        }
        
        /// <summary>
        /// Factory that jni4net uses to build a __ITaProvider around a JNI environment.
        /// </summary>
        internal sealed class ContructionHelper : global::net.sf.jni4net.utils.IConstructionHelper
        {
            
            public global::net.sf.jni4net.jni.IJvmProxy CreateProxy(global::net.sf.jni4net.jni.JNIEnv @__env)
            {
                return new global::DallaNix.Adapter.Ta.__ITaProvider(@__env);
            }
        }
    }
    
    /// <summary>
    /// Public companion that hands out the Java class cached by InitJNI. It returns null until
    /// InitJNI has run.
    /// </summary>
    public class ITaProvider_
    {
        public static global::java.lang.Class _class
        {
            get
            {
                return global::DallaNix.Adapter.Ta.__ITaProvider.staticClass;
            }
        }
    }
}
#pragma warning restore 1591
