/*
 * Bridges the INtProvider interface between .NET and Java through jni4net, in both directions. The
 * __INtProvider instance methods let .NET code call a Java object: each pushes a JNI local frame,
 * converts its arguments and invokes a Java method through a MethodId cached by InitJNI. The
 * static methods with numeric suffixes are the reverse path: __Init lists them as native methods,
 * and when Java calls one it finds the .NET object behind the handle and calls that object's
 * implementation. InitJNI must run before any proxy call, because every MethodId field stays null
 * until then.
 */
namespace DallaNix.Adapter.Nt
{
    using System;
    using System.Collections.Generic;
    using net.sf.jni4net.attributes;
    using net.sf.jni4net.jni;
    using net.sf.jni4net.utils;
    using DallaNix.Adapter;

    
    /// <summary>
    /// Public companion of the proxy that exposes the Java class object bound to INtProvider
    /// without making the internal proxy type visible.
    /// </summary>
    public class INtProvider_
    {
        /// <summary>
        /// Reads the static field that InitJNI fills, so this returns null until InitJNI has run.
        /// </summary>
        public static java.lang.Class _class
        {
            get
            {
                return __INtProvider.staticClass;
            }
        }
        public INtProvider_() : 
                base()
        {
        }
    }

    /// <summary>
    /// Both attributes pair the INtProvider interface with its companion type, and they sit on the
    /// class that carries the proxy and native-method code.
    /// </summary>
    [JavaProxy(typeof(DallaNix.Adapter.Nt.INtProvider), typeof(DallaNix.Adapter.Nt.INtProvider_))]
    [ClrWrapper(typeof(DallaNix.Adapter.Nt.INtProvider), typeof(DallaNix.Adapter.Nt.INtProvider_))]
    internal sealed class __INtProvider : java.lang.Object, INtProvider, IProviderBase
    {
        /// <summary>
        /// Java class handle passed to InitJNI; all MethodId lookups below resolve against it.
        /// </summary>
        internal static java.lang.Class staticClass;
        
        /// <summary>
        /// Each MethodId is resolved once in InitJNI and then shared by every proxy instance. The
        /// numeric suffix matches the suffix of the native entry point with the same Java name in
        /// __Init, for example j4n_subscribe0 and subscribe0.
        /// </summary>
        internal static MethodId j4n_subscribe0;
        
        internal static MethodId j4n_unsubscribe1;
        
        internal static MethodId j4n_format_price2;
        
        internal static MethodId j4n_fini3;
        
        internal static MethodId j4n_shut_down4;
        
        internal static MethodId j4n_send_order5;
        
        internal static MethodId j4n_ModifyOrderPrice6;
        
        internal static MethodId j4n_ModifyOrderSize7;
        
        internal static MethodId j4n_cancel_order8;
        
        internal static MethodId j4n_cancel_all9;
        
        internal static MethodId j4n_close_positions10;
        
        /// <summary>
        /// Private, so instances come only from ContructionHelper.CreateProxy, which wraps an
        /// existing Java object for the given environment.
        /// </summary>
        private __INtProvider(JNIEnv @__env) : 
                base(@__env)
        {
        }
        
        /// <summary>
        /// Stores the class and looks up one instance MethodId per interface method. A wrong name
        /// or signature string here makes the lookup for that method fail, and then any call
        /// through that field fails.
        /// </summary>
        private static void InitJNI(JNIEnv @__env, java.lang.Class @__class)
        {
            global::DallaNix.Adapter.Nt.__INtProvider.staticClass = @__class;
            // Signature three java.lang.String parameters with void return, matching
            // subscribe(string, string, string).
            global::DallaNix.Adapter.Nt.__INtProvider.j4n_subscribe0 = @__env.GetMethodID(global::DallaNix.Adapter.Nt.__INtProvider.staticClass, "subscribe", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V");
            global::DallaNix.Adapter.Nt.__INtProvider.j4n_unsubscribe1 = @__env.GetMethodID(global::DallaNix.Adapter.Nt.__INtProvider.staticClass, "unsubscribe", "(Ljava/lang/String;)V");
            global::DallaNix.Adapter.Nt.__INtProvider.j4n_format_price2 = @__env.GetMethodID(global::DallaNix.Adapter.Nt.__INtProvider.staticClass, "format_price", "(Ljava/lang/String;D)Ljava/lang/String;");
            global::DallaNix.Adapter.Nt.__INtProvider.j4n_fini3 = @__env.GetMethodID(global::DallaNix.Adapter.Nt.__INtProvider.staticClass, "fini", "()V");
            global::DallaNix.Adapter.Nt.__INtProvider.j4n_shut_down4 = @__env.GetMethodID(global::DallaNix.Adapter.Nt.__INtProvider.staticClass, "shut_down", "()V");
            global::DallaNix.Adapter.Nt.__INtProvider.j4n_send_order5 = @__env.GetMethodID(global::DallaNix.Adapter.Nt.__INtProvider.staticClass, "send_order", "(Ljava/lang/String;ZDDILjava/lang/String;)V");
            global::DallaNix.Adapter.Nt.__INtProvider.j4n_ModifyOrderPrice6 = @__env.GetMethodID(global::DallaNix.Adapter.Nt.__INtProvider.staticClass, "ModifyOrderPrice", "(Ljava/lang/String;Ljava/lang/String;D)V");
            global::DallaNix.Adapter.Nt.__INtProvider.j4n_ModifyOrderSize7 = @__env.GetMethodID(global::DallaNix.Adapter.Nt.__INtProvider.staticClass, "ModifyOrderSize", "(Ljava/lang/String;Ljava/lang/String;I)V");
            global::DallaNix.Adapter.Nt.__INtProvider.j4n_cancel_order8 = @__env.GetMethodID(global::DallaNix.Adapter.Nt.__INtProvider.staticClass, "cancel_order", "(Ljava/lang/String;Ljava/lang/String;)V");
            global::DallaNix.Adapter.Nt.__INtProvider.j4n_cancel_all9 = @__env.GetMethodID(global::DallaNix.Adapter.Nt.__INtProvider.staticClass, "cancel_all", "(Ljava/lang/String;)V");
            global::DallaNix.Adapter.Nt.__INtProvider.j4n_close_positions10 = @__env.GetMethodID(global::DallaNix.Adapter.Nt.__INtProvider.staticClass, "close_positions", "(Ljava/lang/String;)V");
        }
        
        [global::net.sf.jni4net.attributes.JavaMethodAttribute("(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V")]
        public void subscribe(string symbol, string exchange, string type)
        {
            JNIEnv __jni_env = this.Env;
            // Capacity follows 10 plus 2 per parameter: three parameters give 16. Disposing the
            // frame releases the Java strings created for the arguments.
            using (LocalFrame __frame = new LocalFrame(__jni_env, 16))
            {
                // Each .NET string becomes a new Java string inside the frame, so those references
                // are freed when the using block ends.
                __jni_env.CallVoidMethod(this, global::DallaNix.Adapter.Nt.__INtProvider.j4n_subscribe0, Convertor.ParStrongC2JString(__jni_env, symbol), Convertor.ParStrongC2JString(__jni_env, exchange), Convertor.ParStrongC2JString(__jni_env, type));
            }
        }
        
        [global::net.sf.jni4net.attributes.JavaMethodAttribute("(Ljava/lang/String;)V")]
        public void unsubscribe(string @alias)
        {
            JNIEnv __jni_env = this.Env;
            // One parameter, so capacity 12 (10 + 2).
            using (LocalFrame __frame = new LocalFrame(__jni_env, 12))
            {
                __jni_env.CallVoidMethod(this, global::DallaNix.Adapter.Nt.__INtProvider.j4n_unsubscribe1, Convertor.ParStrongC2JString(__jni_env, @alias));
            }
        }
        
        [global::net.sf.jni4net.attributes.JavaMethodAttribute("(Ljava/lang/String;D)Ljava/lang/String;")]
        public string format_price(string @alias, double price)
        {
            JNIEnv __jni_env = this.Env;
            using (LocalFrame __frame = new LocalFrame(__jni_env, 14))
            {
                // The Java result is turned into a .NET string inside the using block, which must
                // happen before the frame is popped and its local reference becomes invalid.
                return Convertor.StrongJ2CString(__jni_env, __jni_env.CallObjectMethodPtr(this, global::DallaNix.Adapter.Nt.__INtProvider.j4n_format_price2, Convertor.ParStrongC2JString(__jni_env, @alias), Convertor.ParPrimC2J(price)));
            }
        }
        
        [global::net.sf.jni4net.attributes.JavaMethodAttribute("()V")]
        public void fini()
        {
            JNIEnv __jni_env = this.Env;
            // No parameters, so capacity is the base value 10.
            using (LocalFrame __frame = new LocalFrame(__jni_env, 10))
            {
                __jni_env.CallVoidMethod(this, global::DallaNix.Adapter.Nt.__INtProvider.j4n_fini3);
            }
        }
        
        [global::net.sf.jni4net.attributes.JavaMethodAttribute("()V")]
        public void shut_down()
        {
            JNIEnv __jni_env = this.Env;
            using (LocalFrame __frame = new LocalFrame(__jni_env, 10))
            {
                // Same shape as fini: a call with no arguments and no return value, differing only
                // in the MethodId used.
                __jni_env.CallVoidMethod(this, global::DallaNix.Adapter.Nt.__INtProvider.j4n_shut_down4);
            }
        }
        
        [global::net.sf.jni4net.attributes.JavaMethodAttribute("(Ljava/lang/String;ZDDILjava/lang/String;)V")]
        public void send_order(string @alias, bool isBuy, double limitPrice, double stopPrice, int qty, string duration)
        {
            JNIEnv __jni_env = this.Env;
            // Six parameters give capacity 22 (10 + 2 × 6), although only the two strings create
            // references.
            using (LocalFrame __frame = new LocalFrame(__jni_env, 22))
            {
                // The bool, both doubles and the int are passed as Java primitives. Only alias and
                // duration are converted to Java strings.
                __jni_env.CallVoidMethod(this, global::DallaNix.Adapter.Nt.__INtProvider.j4n_send_order5, Convertor.ParStrongC2JString(__jni_env, @alias), Convertor.ParPrimC2J(isBuy), Convertor.ParPrimC2J(limitPrice), Convertor.ParPrimC2J(stopPrice), Convertor.ParPrimC2J(qty), Convertor.ParStrongC2JString(__jni_env, duration));
            }
        }
        
        [global::net.sf.jni4net.attributes.JavaMethodAttribute("(Ljava/lang/String;Ljava/lang/String;D)V")]
        public void ModifyOrderPrice(string @alias, string orderId, double price)
        {
            JNIEnv __jni_env = this.Env;
            using (LocalFrame __frame = new LocalFrame(__jni_env, 16))
            {
                // Three parameters give 16. The price passes as a Java double matching the D in
                // the signature.
                __jni_env.CallVoidMethod(this, global::DallaNix.Adapter.Nt.__INtProvider.j4n_ModifyOrderPrice6, Convertor.ParStrongC2JString(__jni_env, @alias), Convertor.ParStrongC2JString(__jni_env, orderId), Convertor.ParPrimC2J(price));
            }
        }
        
        [global::net.sf.jni4net.attributes.JavaMethodAttribute("(Ljava/lang/String;Ljava/lang/String;I)V")]
        public void ModifyOrderSize(string @alias, string orderId, int quantity)
        {
            JNIEnv __jni_env = this.Env;
            using (LocalFrame __frame = new LocalFrame(__jni_env, 16))
            {
                // Same call shape as ModifyOrderPrice, but quantity is sent as a Java int (I)
                // rather than a double.
                __jni_env.CallVoidMethod(this, global::DallaNix.Adapter.Nt.__INtProvider.j4n_ModifyOrderSize7, Convertor.ParStrongC2JString(__jni_env, @alias), Convertor.ParStrongC2JString(__jni_env, orderId), Convertor.ParPrimC2J(quantity));
            }
        }
        
        [global::net.sf.jni4net.attributes.JavaMethodAttribute("(Ljava/lang/String;Ljava/lang/String;)V")]
        public void cancel_order(string @alias, string oid)
        {
            JNIEnv __jni_env = this.Env;
            // Two string parameters give capacity 14.
            using (LocalFrame __frame = new LocalFrame(__jni_env, 14))
            {
                __jni_env.CallVoidMethod(this, global::DallaNix.Adapter.Nt.__INtProvider.j4n_cancel_order8, Convertor.ParStrongC2JString(__jni_env, @alias), Convertor.ParStrongC2JString(__jni_env, oid));
            }
        }
        
        [global::net.sf.jni4net.attributes.JavaMethodAttribute("(Ljava/lang/String;)V")]
        public void cancel_all(string @alias)
        {
            JNIEnv __jni_env = this.Env;
            using (LocalFrame __frame = new LocalFrame(__jni_env, 12))
            {
                // Only the alias string is converted, matching the one-String signature.
                __jni_env.CallVoidMethod(this, global::DallaNix.Adapter.Nt.__INtProvider.j4n_cancel_all9, Convertor.ParStrongC2JString(__jni_env, @alias));
            }
        }
        
        [global::net.sf.jni4net.attributes.JavaMethodAttribute("(Ljava/lang/String;)V")]
        public void close_positions(string @alias)
        {
            JNIEnv __jni_env = this.Env;
            using (LocalFrame __frame = new LocalFrame(__jni_env, 12))
            {
                // Same call shape as cancel_all, routed through the close_positions MethodId.
                __jni_env.CallVoidMethod(this, global::DallaNix.Adapter.Nt.__INtProvider.j4n_close_positions10, Convertor.ParStrongC2JString(__jni_env, @alias));
            }
        }
        
        /// <summary>
        /// Builds the native-method table Java needs to route calls into the static handlers below.
        /// Each entry binds a Java method name and signature to a CLR static method name on this
        /// type.
        /// </summary>
        private static System.Collections.Generic.List<JNINativeMethod> __Init(JNIEnv @__env, java.lang.Class @__class)
        {
            global::System.Type @__type = typeof(__INtProvider);
            System.Collections.Generic.List<JNINativeMethod> list = new System.Collections.Generic.List<JNINativeMethod>();
            // Example: Java subscribe with three Strings maps to the static subscribe0, whose
            // three JniLocalHandle parameters line up with those Strings.
            list.Add(JNINativeMethod.Create(@__type, "subscribe", "subscribe0", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V"));
            list.Add(JNINativeMethod.Create(@__type, "unsubscribe", "unsubscribe1", "(Ljava/lang/String;)V"));
            list.Add(JNINativeMethod.Create(@__type, "format_price", "format_price2", "(Ljava/lang/String;D)Ljava/lang/String;"));
            list.Add(JNINativeMethod.Create(@__type, "fini", "fini3", "()V"));
            list.Add(JNINativeMethod.Create(@__type, "shut_down", "shut_down4", "()V"));
            list.Add(JNINativeMethod.Create(@__type, "send_order", "send_order5", "(Ljava/lang/String;ZDDILjava/lang/String;)V"));
            list.Add(JNINativeMethod.Create(@__type, "ModifyOrderPrice", "ModifyOrderPrice6", "(Ljava/lang/String;Ljava/lang/String;D)V"));
            list.Add(JNINativeMethod.Create(@__type, "ModifyOrderSize", "ModifyOrderSize7", "(Ljava/lang/String;Ljava/lang/String;I)V"));
            list.Add(JNINativeMethod.Create(@__type, "cancel_order", "cancel_order8", "(Ljava/lang/String;Ljava/lang/String;)V"));
            list.Add(JNINativeMethod.Create(@__type, "cancel_all", "cancel_all9", "(Ljava/lang/String;)V"));
            list.Add(JNINativeMethod.Create(@__type, "close_positions", "close_positions10", "(Ljava/lang/String;)V"));
            return list;
        }
        
        /// <summary>
        /// Entry point for Java calling subscribe on an object backed by .NET code. It converts the
        /// three Java strings and forwards them to the .NET implementation.
        /// </summary>
        private static void subscribe0(System.IntPtr @__envp, JniLocalHandle @__obj, JniLocalHandle @symbol, JniLocalHandle @exchange, JniLocalHandle @type)
        {
            // Wraps the raw environment pointer from the JNI call so conversions and exception
            // reporting use the calling thread's environment.
            JNIEnv @__env = JNIEnv.Wrap(@__envp);
            try
            {
                // Resolves the Java object handle to the .NET object it represents. Any exception
                // raised here or in the call below reaches the catch block.
                INtProvider @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<DallaNix.Adapter.Nt.INtProvider>(@__env, @__obj);
                @__real.subscribe(Convertor.StrongJ2CString(@__env, @symbol), Convertor.StrongJ2CString(@__env, @exchange), Convertor.StrongJ2CString(@__env, @type));
            }
            catch (System.Exception @__ex)
            {
                // Hands the .NET exception to Java instead of letting it cross the native
                // boundary, so Java sees an exception when the native call returns.
                @__env.ThrowExisting(@__ex);
            }
        }
        
        /// <summary>
        /// Same pattern as subscribe0, with a single string argument.
        /// </summary>
        private static void unsubscribe1(System.IntPtr @__envp, JniLocalHandle @__obj, JniLocalHandle @alias)
        {
            JNIEnv @__env = JNIEnv.Wrap(@__envp);
            try
            {
                INtProvider @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<DallaNix.Adapter.Nt.INtProvider>(@__env, @__obj);
                @__real.unsubscribe(Convertor.StrongJ2CString(@__env, @alias));
            }
            catch (System.Exception @__ex)
            {
                @__env.ThrowExisting(@__ex);
            }
        }
        
        /// <summary>
        /// Handles the one method that returns a value, sending the .NET string back as a Java
        /// string handle.
        /// </summary>
        private static JniHandle format_price2(System.IntPtr @__envp, JniLocalHandle @__obj, JniLocalHandle @alias, double price)
        {
            JNIEnv @__env = JNIEnv.Wrap(@__envp);
            // Starts as a default handle, so when the catch branch runs the method still returns
            // this value while the Java exception is pending.
            JniHandle @__return = new JniHandle();
            try
            {
                INtProvider @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<DallaNix.Adapter.Nt.INtProvider>(@__env, @__obj);
                // The price double arrives as a primitive and is passed through unchanged. Only
                // alias and the result need string conversion.
                @__return = Convertor.StrongC2JString(@__env, @__real.format_price(Convertor.StrongJ2CString(@__env, @alias), price));
            }
            catch (System.Exception @__ex)
            {
                @__env.ThrowExisting(@__ex);
            }
            return @__return;
        }
        
        /// <summary>
        /// Forwards a call with no arguments. Only the target object is resolved.
        /// </summary>
        private static void fini3(System.IntPtr @__envp, JniLocalHandle @__obj)
        {
            JNIEnv @__env = JNIEnv.Wrap(@__envp);
            try
            {
                INtProvider @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<DallaNix.Adapter.Nt.INtProvider>(@__env, @__obj);
                @__real.fini();
            }
            catch (System.Exception @__ex)
            {
                @__env.ThrowExisting(@__ex);
            }
        }
        
        /// <summary>
        /// Same as fini3, but invokes shut_down on the resolved object.
        /// </summary>
        private static void shut_down4(System.IntPtr @__envp, JniLocalHandle @__obj)
        {
            JNIEnv @__env = JNIEnv.Wrap(@__envp);
            try
            {
                INtProvider @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<DallaNix.Adapter.Nt.INtProvider>(@__env, @__obj);
                @__real.shut_down();
            }
            catch (System.Exception @__ex)
            {
                @__env.ThrowExisting(@__ex);
            }
        }
        
        /// <summary>
        /// JNI delivers the primitives as bool, double and int values, so they go straight to
        /// send_order. Only the two string handles are converted.
        /// </summary>
        private static void send_order5(System.IntPtr @__envp, JniLocalHandle @__obj, JniLocalHandle @alias, bool @isBuy, double @limitPrice, double @stopPrice, int @qty, JniLocalHandle @duration)
        {
            JNIEnv @__env = JNIEnv.Wrap(@__envp);
            try
            {
                INtProvider @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<DallaNix.Adapter.Nt.INtProvider>(@__env, @__obj);
                @__real.send_order(Convertor.StrongJ2CString(@__env, @alias), isBuy, limitPrice, stopPrice, qty, Convertor.StrongJ2CString(@__env, @duration));
            }
            catch (System.Exception @__ex)
            {
                @__env.ThrowExisting(@__ex);
            }
        }
        
        /// <summary>
        /// Converts alias and orderId from Java strings and passes price through as a double.
        /// </summary>
        private static void ModifyOrderPrice6(System.IntPtr @__envp, JniLocalHandle @__obj, JniLocalHandle @alias, JniLocalHandle @orderId, double @price)
        {
            JNIEnv @__env = JNIEnv.Wrap(@__envp);
            try
            {
                INtProvider @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<DallaNix.Adapter.Nt.INtProvider>(@__env, @__obj);
                @__real.ModifyOrderPrice(Convertor.StrongJ2CString(@__env, @alias), Convertor.StrongJ2CString(@__env, @orderId), price);
            }
            catch (System.Exception @__ex)
            {
                @__env.ThrowExisting(@__ex);
            }
        }
        
        /// <summary>
        /// Like ModifyOrderPrice6, except the last argument is an int quantity.
        /// </summary>
        private static void ModifyOrderSize7(System.IntPtr @__envp, JniLocalHandle @__obj, JniLocalHandle @alias, JniLocalHandle @orderId, int @quantity)
        {
            JNIEnv @__env = JNIEnv.Wrap(@__envp);
            try
            {
                INtProvider @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<DallaNix.Adapter.Nt.INtProvider>(@__env, @__obj);
                @__real.ModifyOrderSize(Convertor.StrongJ2CString(@__env, @alias), Convertor.StrongJ2CString(@__env, @orderId), quantity);
            }
            catch (System.Exception @__ex)
            {
                @__env.ThrowExisting(@__ex);
            }
        }
        
        /// <summary>
        /// Converts both Java string handles, alias and oid, before forwarding.
        /// </summary>
        private static void cancel_order8(System.IntPtr @__envp, JniLocalHandle @__obj, JniLocalHandle @alias, JniLocalHandle @oid)
        {
            JNIEnv @__env = JNIEnv.Wrap(@__envp);
            try
            {
                INtProvider @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<DallaNix.Adapter.Nt.INtProvider>(@__env, @__obj);
                @__real.cancel_order(Convertor.StrongJ2CString(@__env, @alias), Convertor.StrongJ2CString(@__env, @oid));
            }
            catch (System.Exception @__ex)
            {
                @__env.ThrowExisting(@__ex);
            }
        }
        
        /// <summary>
        /// Single-string forwarder for cancel_all.
        /// </summary>
        private static void cancel_all9(System.IntPtr @__envp, JniLocalHandle @__obj, JniLocalHandle @alias)
        {
            JNIEnv @__env = JNIEnv.Wrap(@__envp);
            try
            {
                INtProvider @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<DallaNix.Adapter.Nt.INtProvider>(@__env, @__obj);
                @__real.cancel_all(Convertor.StrongJ2CString(@__env, @alias));
            }
            catch (System.Exception @__ex)
            {
                @__env.ThrowExisting(@__ex);
            }
        }
        
        /// <summary>
        /// Single-string forwarder for close_positions. Errors follow the same catch-and-throw path
        /// as the other handlers.
        /// </summary>
        private static void close_positions10(System.IntPtr @__envp, JniLocalHandle @__obj, JniLocalHandle @alias)
        {
            JNIEnv @__env = JNIEnv.Wrap(@__envp);
            try
            {
                INtProvider @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<DallaNix.Adapter.Nt.INtProvider>(@__env, @__obj);
                @__real.close_positions(Convertor.StrongJ2CString(@__env, @alias));
            }
            catch (System.Exception @__ex)
            {
                @__env.ThrowExisting(@__ex);
            }
        }

        /// <summary>
        /// Factory that the jni4net bridge can use to build a proxy around an existing Java object.
        /// Being nested lets it reach the private constructor.
        /// </summary>
        internal sealed class ContructionHelper : IConstructionHelper
        {
            
            /// <summary>
            /// Returns a new proxy bound to the given environment.
            /// </summary>
            public IJvmProxy CreateProxy(JNIEnv @__env)
            {
                return new global::DallaNix.Adapter.Nt.__INtProvider(@__env);
            }
        }
    }
}
namespace DallaNix.Adapter.S5
{
    using System;
    using System.Collections.Generic;
    using net.sf.jni4net.attributes;
    using net.sf.jni4net.jni;
    using net.sf.jni4net.utils;
    using DallaNix.Adapter;

    
    /// <summary>
    /// Companion type for IS5Listener, exposing the Java class object bound to that interface.
    /// </summary>
    public class IS5Listener_
    {
        /// <summary>
        /// Returns the class handle held by the listener proxy type, so it is null until that
        /// type's class has been stored.
        /// </summary>
        public static java.lang.Class _class
        {
            get
            {
                return __IS5Listener.staticClass;
            }
        }
        public IS5Listener_() : 
                base()
        {
        }
    }
}
