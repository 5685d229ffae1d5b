/*
 * Connects a trading-provider interface and a provider factory between the CLR and a JVM through
 * jni4net. __IProviderBase works in both directions. Its instance methods forward CLR calls to a
 * Java object through cached JNI method IDs. Its private static methods are registered as Java
 * native methods that convert arguments and call the CLR object behind a Java handle.
 * __ProvidersFactory only receives calls from Java: static entry points take a Java listener and
 * return a provider as a Java handle. Both classes rely on InitJNI having stored the Java class,
 * and for the provider its method IDs, in static fields shared by every instance, and every native
 * entry point turns a CLR exception into a pending Java exception instead of letting it escape.
 */
using System;
using net.sf.jni4net.attributes;
using net.sf.jni4net.jni;
using net.sf.jni4net.utils;
using System.Collections.Generic;
using java.lang;

namespace DallaNix.Adapter
{
    /// <summary>
    /// Registers this class with jni4net as both the Java proxy and the CLR wrapper for
    /// IProviderBase, with IProviderBase_ as the companion type named alongside it.
    /// </summary>
    [ClrWrapperAttribute(typeof(IProviderBase), typeof(IProviderBase_))]
    [JavaProxyAttribute(typeof(IProviderBase), typeof(IProviderBase_))]
    sealed class __IProviderBase : java.lang.Object, DallaNix.Adapter.IProviderBase
    {
        /// <summary>
        /// Java class object stored once by InitJNI and shared by every proxy instance. GetMethodID
        /// needs it, and the new modifier hides the base class field of the same name.
        /// </summary>
        internal static new global::java.lang.Class staticClass;
        /// <summary>
        /// Method IDs cached by InitJNI, one per Java method. The numeric suffix matches the
        /// entry's position in __Init and the suffix of the native callback for the same Java name.
        /// Until InitJNI runs, these hold their default value, so no forwarding method below can be
        /// used before initialisation.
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

        /// <summary>
        /// Private constructor: instances are made only through ContructionHelper.CreateProxy,
        /// which passes in the environment supplied by jni4net.
        /// </summary>
        private __IProviderBase(global::net.sf.jni4net.jni.JNIEnv @__env)
                : 
                base(@__env)
        {
        }

        private static void InitJNI(global::net.sf.jni4net.jni.JNIEnv @__env, java.lang.Class @__class)
        {
            DallaNix.Adapter.__IProviderBase.staticClass = @__class;
            global::DallaNix.Adapter.__IProviderBase.j4n_subscribe0 = @__env.GetMethodID(DallaNix.Adapter.__IProviderBase.staticClass, "subscribe", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V");
            global::DallaNix.Adapter.__IProviderBase.j4n_unsubscribe1 = @__env.GetMethodID(DallaNix.Adapter.__IProviderBase.staticClass, "unsubscribe", "(Ljava/lang/String;)V");
            global::DallaNix.Adapter.__IProviderBase.j4n_format_price2 = @__env.GetMethodID(DallaNix.Adapter.__IProviderBase.staticClass, "format_price", "(Ljava/lang/String;D)Ljava/lang/String;");
            global::DallaNix.Adapter.__IProviderBase.j4n_fini3 = @__env.GetMethodID(DallaNix.Adapter.__IProviderBase.staticClass, "fini", "()V");
            global::DallaNix.Adapter.__IProviderBase.j4n_shut_down4 = @__env.GetMethodID(DallaNix.Adapter.__IProviderBase.staticClass, "shut_down", "()V");
            // Worked example: this descriptor reads as String, boolean, double, double, int,
            // String returning void, which is the same order as the send_order parameters below.
            global::DallaNix.Adapter.__IProviderBase.j4n_send_order5 = @__env.GetMethodID(DallaNix.Adapter.__IProviderBase.staticClass, "send_order", "(Ljava/lang/String;ZDDILjava/lang/String;)V");
            global::DallaNix.Adapter.__IProviderBase.j4n_ModifyOrderPrice6 = @__env.GetMethodID(DallaNix.Adapter.__IProviderBase.staticClass, "ModifyOrderPrice", "(Ljava/lang/String;Ljava/lang/String;D)V");
            global::DallaNix.Adapter.__IProviderBase.j4n_ModifyOrderSize7 = @__env.GetMethodID(DallaNix.Adapter.__IProviderBase.staticClass, "ModifyOrderSize", "(Ljava/lang/String;Ljava/lang/String;I)V");
            global::DallaNix.Adapter.__IProviderBase.j4n_cancel_order8 = @__env.GetMethodID(DallaNix.Adapter.__IProviderBase.staticClass, "cancel_order", "(Ljava/lang/String;Ljava/lang/String;)V");
            global::DallaNix.Adapter.__IProviderBase.j4n_cancel_all9 = @__env.GetMethodID(DallaNix.Adapter.__IProviderBase.staticClass, "cancel_all", "(Ljava/lang/String;)V");
            global::DallaNix.Adapter.__IProviderBase.j4n_close_positions10 = @__env.GetMethodID(DallaNix.Adapter.__IProviderBase.staticClass, "close_positions", "(Ljava/lang/String;)V");
        }

        /// <summary>
        /// CLR-to-Java direction: forwards the call to the Java object this proxy wraps. Each CLR
        /// string becomes a Java string local reference inside the LocalFrame. Leaving the using
        /// block releases those references after CallVoidMethod has returned.
        /// </summary>
        public void subscribe(string symbol, string exchange, string type)
        {
            net.sf.jni4net.jni.JNIEnv __env = this.Env;
            using (new LocalFrame(__env,16)) {
                __env.CallVoidMethod(this, global::DallaNix.Adapter.__IProviderBase.j4n_subscribe0, global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(__env, symbol), global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(__env, exchange), global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(__env, type));
            }
        }

        /// <summary>
        /// Same forwarding pattern as subscribe, with a single string argument.
        /// </summary>
        public void unsubscribe(string @alias)
        {
            net.sf.jni4net.jni.JNIEnv __env = this.Env;
            using (new LocalFrame(__env,12)) {
                __env.CallVoidMethod(this, global::DallaNix.Adapter.__IProviderBase.j4n_unsubscribe1, global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(__env, @alias));
            }
        }

        /// <summary>
        /// The only forwarding method with a result. CallObjectMethodPtr returns the Java string as
        /// a raw handle, and StrongJ2CString turns it into a CLR string while still inside the
        /// using block. The return sits inside the block because disposing the frame releases that
        /// handle.
        /// </summary>
        public string format_price(string @alias, double price)
        {
            net.sf.jni4net.jni.JNIEnv __env = this.Env;
            using (new LocalFrame(__env,14)) {
                // The price crosses as a primitive double through ParPrimC2J, so it creates no
                // local reference.
                return global::net.sf.jni4net.utils.Convertor.StrongJ2CString(__env, __env.CallObjectMethodPtr(this, global::DallaNix.Adapter.__IProviderBase.j4n_format_price2, global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(__env, @alias), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(price)));
            }
        }

        /// <summary>
        /// Nothing is converted here; only this object and the cached method ID go to
        /// CallVoidMethod.
        /// </summary>
        public void fini()
        {
            net.sf.jni4net.jni.JNIEnv __env = this.Env;
            using (new LocalFrame(__env,10)) {
                __env.CallVoidMethod(this, global::DallaNix.Adapter.__IProviderBase.j4n_fini3);
            }
        }

        /// <summary>
        /// Same argument-free shape as fini, targeting the shut_down method ID.
        /// </summary>
        public void shut_down()
        {
            net.sf.jni4net.jni.JNIEnv __env = this.Env;
            using (new LocalFrame(__env,10)) {
                __env.CallVoidMethod(this, global::DallaNix.Adapter.__IProviderBase.j4n_shut_down4);
            }
        }

        /// <summary>
        /// Mixes both conversion kinds: alias and duration become Java strings, while isBuy, both
        /// prices and qty pass as primitives through ParPrimC2J. Arguments travel positionally, so
        /// their order must match the send_order descriptor. A swapped double and int would reach
        /// the Java side as the wrong types.
        /// </summary>
        public void send_order(string @alias, bool isBuy, double limitPrice, double stopPrice, int qty, string duration)
        {
            net.sf.jni4net.jni.JNIEnv __env = this.Env;
            using (new LocalFrame(__env,22)) {
                __env.CallVoidMethod(this, global::DallaNix.Adapter.__IProviderBase.j4n_send_order5, global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(__env, @alias), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(isBuy), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(limitPrice), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(stopPrice), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(qty), global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(__env, duration));
            }
        }

        /// <summary>
        /// Both identifiers go as strings and the new price as a double, matching
        /// (String;String;D)V.
        /// </summary>
        public void ModifyOrderPrice(string @alias, string orderId, double price)
        {
            net.sf.jni4net.jni.JNIEnv __env = this.Env;
            using (new LocalFrame(__env,16)) {
                __env.CallVoidMethod(this, global::DallaNix.Adapter.__IProviderBase.j4n_ModifyOrderPrice6, global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(__env, @alias), global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(__env, orderId), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(price));
            }
        }

        public void ModifyOrderSize(string @alias, string orderId, int quantity)
        {
            net.sf.jni4net.jni.JNIEnv __env = this.Env;
            using (new LocalFrame(__env,16)) {
                __env.CallVoidMethod(this, global::DallaNix.Adapter.__IProviderBase.j4n_ModifyOrderSize7, global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(__env, @alias), global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(__env, orderId), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(quantity));
            }
        }

        /// <summary>
        /// Two string arguments, passed in the Java parameter order: alias, then oid.
        /// </summary>
        public void cancel_order(string @alias, string oid)
        {
            net.sf.jni4net.jni.JNIEnv __env = this.Env;
            using (new LocalFrame(__env,14)) {
                __env.CallVoidMethod(this, global::DallaNix.Adapter.__IProviderBase.j4n_cancel_order8, global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(__env, @alias), global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(__env, oid));
            }
        }

        /// <summary>
        /// Single-string forwarding like unsubscribe; only the method ID differs.
        /// </summary>
        public void cancel_all(string @alias)
        {
            net.sf.jni4net.jni.JNIEnv __env = this.Env;
            using (new LocalFrame(__env,12)) {
                __env.CallVoidMethod(this, global::DallaNix.Adapter.__IProviderBase.j4n_cancel_all9, global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(__env, @alias));
            }
        }

        /// <summary>
        /// Single-string forwarding again, using the close_positions method ID.
        /// </summary>
        public void close_positions(string @alias)
        {
            net.sf.jni4net.jni.JNIEnv __env = this.Env;
            using (new LocalFrame(__env,12)) {
                __env.CallVoidMethod(this, global::DallaNix.Adapter.__IProviderBase.j4n_close_positions10, global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(__env, @alias));
            }
        }

        /// <summary>
        /// Builds the table jni4net uses to register Java native methods. Each entry pairs a Java
        /// method name with the name of the private static CLR callback to run and the JNI
        /// descriptor both must share. If a callback below is renamed or its parameters change, its
        /// entry here must change too. Otherwise the registration no longer points at a matching
        /// method.
        /// </summary>
        private static global::System.Collections.Generic.List<global::net.sf.jni4net.jni.JNINativeMethod> __Init(global::net.sf.jni4net.jni.JNIEnv @__env, java.lang.Class @__class)
        {
            System.Type __type = typeof(__IProviderBase);
            global::System.Collections.Generic.List<global::net.sf.jni4net.jni.JNINativeMethod> list = new global::System.Collections.Generic.List<global::net.sf.jni4net.jni.JNINativeMethod>();
            list.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(__type, "subscribe", "subscribe0", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V"));
            list.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(__type, "unsubscribe", "unsubscribe1", "(Ljava/lang/String;)V"));
            list.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(__type, "format_price", "format_price2", "(Ljava/lang/String;D)Ljava/lang/String;"));
            list.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(__type, "fini", "fini3", "()V"));
            list.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(__type, "shut_down", "shut_down4", "()V"));
            list.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(__type, "send_order", "send_order5", "(Ljava/lang/String;ZDDILjava/lang/String;)V"));
            list.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(__type, "ModifyOrderPrice", "ModifyOrderPrice6", "(Ljava/lang/String;Ljava/lang/String;D)V"));
            list.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(__type, "ModifyOrderSize", "ModifyOrderSize7", "(Ljava/lang/String;Ljava/lang/String;I)V"));
            list.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(__type, "cancel_order", "cancel_order8", "(Ljava/lang/String;Ljava/lang/String;)V"));
            list.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(__type, "cancel_all", "cancel_all9", "(Ljava/lang/String;)V"));
            list.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(__type, "close_positions", "close_positions10", "(Ljava/lang/String;)V"));
            return list;
        }

        /// <summary>
        /// Java-to-CLR direction: runs when Java calls the native subscribe. The JVM passes a raw
        /// environment pointer, which Wrap turns into a JNIEnv, and the receiving object as a
        /// handle. FullJ2C resolves that handle to the CLR IProviderBase it stands for, and each
        /// string handle is converted before the real call.
        /// </summary>
        private static void subscribe0(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle __obj, global::net.sf.jni4net.utils.JniLocalHandle symbol, global::net.sf.jni4net.utils.JniLocalHandle exchange, global::net.sf.jni4net.utils.JniLocalHandle type)
        {
            global::net.sf.jni4net.jni.JNIEnv __env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
            try {
                global::DallaNix.Adapter.IProviderBase @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.IProviderBase>(__env, __obj);
                @__real.subscribe(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(__env, symbol), global::net.sf.jni4net.utils.Convertor.StrongJ2CString(__env, exchange), global::net.sf.jni4net.utils.Convertor.StrongJ2CString(__env, type));
            }
            catch (global::System.Exception __ex) {
                // A CLR exception must not unwind through the native call, so ThrowExisting hands
                // it to the Java side as the exception the Java caller sees, and this method then
                // returns normally.
                __env.ThrowExisting(__ex);
            }
        }

        /// <summary>
        /// Same resolve, convert and call steps as subscribe0, for one string argument.
        /// </summary>
        private static void unsubscribe1(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle __obj, global::net.sf.jni4net.utils.JniLocalHandle @alias)
        {
            global::net.sf.jni4net.jni.JNIEnv __env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
            try {
                global::DallaNix.Adapter.IProviderBase @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.IProviderBase>(__env, __obj);
                @__real.unsubscribe(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(__env, @alias));
            }
            catch (global::System.Exception __ex) {
                __env.ThrowExisting(__ex);
            }
        }

        /// <summary>
        /// Callback with a result. __ret starts as the default handle, so if the real call throws,
        /// the method still has a value to return while Java sees the exception instead. On
        /// success, StrongC2JString turns the CLR string result into a Java string handle.
        /// </summary>
        private static global::net.sf.jni4net.utils.JniHandle format_price2(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle __obj, global::net.sf.jni4net.utils.JniLocalHandle @alias, double price)
        {
            global::net.sf.jni4net.jni.JNIEnv __env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
            global::net.sf.jni4net.utils.JniHandle __ret = default(global::net.sf.jni4net.utils.JniHandle);
            try {
                global::DallaNix.Adapter.IProviderBase @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.IProviderBase>(__env, __obj);
                // The price arrives as a primitive double and goes to format_price unchanged; only
                // the alias needs conversion.
                __ret = global::net.sf.jni4net.utils.Convertor.StrongC2JString(__env, @__real.format_price(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(__env, @alias), price));
            }
            catch (global::System.Exception __ex) {
                __env.ThrowExisting(__ex);
            }
            return __ret;
        }

        /// <summary>
        /// Resolves the target object and calls through; there are no arguments to convert.
        /// </summary>
        private static void fini3(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle __obj)
        {
            global::net.sf.jni4net.jni.JNIEnv __env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
            try {
                global::DallaNix.Adapter.IProviderBase @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.IProviderBase>(__env, __obj);
                @__real.fini();
            }
            catch (global::System.Exception __ex) {
                __env.ThrowExisting(__ex);
            }
        }

        /// <summary>
        /// Same argument-free shape as fini3, calling shut_down on the resolved object.
        /// </summary>
        private static void shut_down4(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle __obj)
        {
            global::net.sf.jni4net.jni.JNIEnv __env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
            try {
                global::DallaNix.Adapter.IProviderBase @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.IProviderBase>(__env, __obj);
                @__real.shut_down();
            }
            catch (global::System.Exception __ex) {
                __env.ThrowExisting(__ex);
            }
        }

        /// <summary>
        /// Primitive arguments arrive already as CLR bool, double and int and pass straight
        /// through. Only alias and duration need string conversion, and the parameter order follows
        /// the send_order descriptor in __Init.
        /// </summary>
        private static void send_order5(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle __obj, global::net.sf.jni4net.utils.JniLocalHandle @alias, bool isBuy, double limitPrice, double stopPrice, int qty, global::net.sf.jni4net.utils.JniLocalHandle duration)
        {
            global::net.sf.jni4net.jni.JNIEnv __env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
            try {
                global::DallaNix.Adapter.IProviderBase @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.IProviderBase>(__env, __obj);
                @__real.send_order(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(__env, @alias), isBuy, limitPrice, stopPrice, qty, global::net.sf.jni4net.utils.Convertor.StrongJ2CString(__env, duration));
            }
            catch (global::System.Exception __ex) {
                __env.ThrowExisting(__ex);
            }
        }

        /// <summary>
        /// Both identifier handles are converted to strings, while the price is a primitive passed
        /// as is.
        /// </summary>
        private static void ModifyOrderPrice6(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle __obj, global::net.sf.jni4net.utils.JniLocalHandle @alias, global::net.sf.jni4net.utils.JniLocalHandle orderId, double price)
        {
            global::net.sf.jni4net.jni.JNIEnv __env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
            try {
                global::DallaNix.Adapter.IProviderBase @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.IProviderBase>(__env, __obj);
                @__real.ModifyOrderPrice(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(__env, @alias), global::net.sf.jni4net.utils.Convertor.StrongJ2CString(__env, orderId), price);
            }
            catch (global::System.Exception __ex) {
                __env.ThrowExisting(__ex);
            }
        }

        /// <summary>
        /// Same as ModifyOrderPrice6, but with an int quantity in place of the double price.
        /// </summary>
        private static void ModifyOrderSize7(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle __obj, global::net.sf.jni4net.utils.JniLocalHandle @alias, global::net.sf.jni4net.utils.JniLocalHandle orderId, int quantity)
        {
            global::net.sf.jni4net.jni.JNIEnv __env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
            try {
                global::DallaNix.Adapter.IProviderBase @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.IProviderBase>(__env, __obj);
                @__real.ModifyOrderSize(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(__env, @alias), global::net.sf.jni4net.utils.Convertor.StrongJ2CString(__env, orderId), quantity);
            }
            catch (global::System.Exception __ex) {
                __env.ThrowExisting(__ex);
            }
        }

        /// <summary>
        /// The two string handles are converted and passed in the Java parameter order: alias, then
        /// oid.
        /// </summary>
        private static void cancel_order8(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle __obj, global::net.sf.jni4net.utils.JniLocalHandle @alias, global::net.sf.jni4net.utils.JniLocalHandle oid)
        {
            global::net.sf.jni4net.jni.JNIEnv __env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
            try {
                global::DallaNix.Adapter.IProviderBase @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.IProviderBase>(__env, __obj);
                @__real.cancel_order(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(__env, @alias), global::net.sf.jni4net.utils.Convertor.StrongJ2CString(__env, oid));
            }
            catch (global::System.Exception __ex) {
                __env.ThrowExisting(__ex);
            }
        }

        /// <summary>
        /// Single-string callback with the same shape as unsubscribe1, aimed at cancel_all.
        /// </summary>
        private static void cancel_all9(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle __obj, global::net.sf.jni4net.utils.JniLocalHandle @alias)
        {
            global::net.sf.jni4net.jni.JNIEnv __env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
            try {
                global::DallaNix.Adapter.IProviderBase @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.IProviderBase>(__env, __obj);
                @__real.cancel_all(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(__env, @alias));
            }
            catch (global::System.Exception __ex) {
                __env.ThrowExisting(__ex);
            }
        }

        /// <summary>
        /// Single-string callback with the same shape as unsubscribe1, aimed at close_positions.
        /// </summary>
        private static void close_positions10(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle __obj, global::net.sf.jni4net.utils.JniLocalHandle @alias)
        {
            global::net.sf.jni4net.jni.JNIEnv __env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
            try {
                global::DallaNix.Adapter.IProviderBase @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.IProviderBase>(__env, __obj);
                @__real.close_positions(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(__env, @alias));
            }
            catch (global::System.Exception __ex) {
                __env.ThrowExisting(__ex);
            }
        }

        /// <summary>
        /// Gives jni4net a way to build a __IProviderBase proxy around a Java object. It is the
        /// only route to the private constructor, and it passes the environment straight through.
        /// </summary>
        internal sealed class ContructionHelper : global::net.sf.jni4net.utils.IConstructionHelper
        {
            public global::net.sf.jni4net.jni.IJvmProxy CreateProxy(global::net.sf.jni4net.jni.JNIEnv @__env)
            {
                return new DallaNix.Adapter.__IProviderBase(__env);
            }
        }
    }


    /// <summary>
    /// Companion type named in the attributes on __ProvidersFactory. _class exposes that class's
    /// Java class object, which stays null until __ProvidersFactory.InitJNI has run.
    /// </summary>
    public class ProvidersFactory_
    {
        public static global::java.lang.Class _class
        {
            get { return global::DallaNix.Adapter.__ProvidersFactory.staticClass; }
        }
    }

    /// <summary>
    /// Registers __ProvidersFactory with jni4net for the CLR ProvidersFactory type. Unlike
    /// __IProviderBase, it has no methods that call into Java; every callback below is invoked by
    /// Java and delegates to a static method of ProvidersFactory.
    /// </summary>
    [JavaProxyAttribute(typeof(DallaNix.Adapter.ProvidersFactory), typeof(global::DallaNix.Adapter.ProvidersFactory_))]
    [ClrWrapperAttribute(typeof(DallaNix.Adapter.ProvidersFactory), typeof(global::DallaNix.Adapter.ProvidersFactory_))]
    sealed class __ProvidersFactory : global::java.lang.Object
    {
        /// <summary>
        /// Set by InitJNI and read through ProvidersFactory_._class.
        /// </summary>
        internal static new global::java.lang.Class staticClass;

        /// <summary>
        /// Private constructor, reached only through ContructionHelper below.
        /// </summary>
        private __ProvidersFactory(global::net.sf.jni4net.jni.JNIEnv @__env)
                : 
                base(@__env)
        {
        }

        /// <summary>
        /// Only stores the Java class. No method IDs are looked up because this type never calls
        /// Java methods.
        /// </summary>
        private static void InitJNI(global::net.sf.jni4net.jni.JNIEnv @__env, java.lang.Class @__class)
        {
            global::DallaNix.Adapter.__ProvidersFactory.staticClass = @__class;
        }

        /// <summary>
        /// Registers six natives: SetApplicationFolder and five factory methods. Each factory
        /// descriptor takes a listener interface and returns a provider interface, and one of them
        /// also takes a String. The Java type names inside the descriptors must match the Java
        /// interfaces exactly for registration to line up.
        /// </summary>
        private static global::System.Collections.Generic.List<global::net.sf.jni4net.jni.JNINativeMethod> __Init(global::net.sf.jni4net.jni.JNIEnv @__env, java.lang.Class @__class)
        {
            System.Type __type = typeof(__ProvidersFactory);
            global::System.Collections.Generic.List<global::net.sf.jni4net.jni.JNINativeMethod> list = new global::System.Collections.Generic.List<global::net.sf.jni4net.jni.JNINativeMethod>();
            list.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(__type, "SetApplicationFolder", "SetApplicationFolder0", "(Ljava/lang/String;)V"));
            list.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(__type, "CreateCqgProvider", "CreateCqgProvider1", "(Ldallanix/adapter/cqg/ICqgListener;)Ldallanix/adapter/cqg/ICqgProvider;"));
            list.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(__type, "CreateNtProvider", "CreateNtProvider2", "(Ldallanix/adapter/nt/INtListener;Ljava/lang/String;)Ldallanix/adapter/nt/INtProvider;"));
            list.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(__type, "CreateS5Provider", "CreateS5Provider3", "(Ldallanix/adapter/s5/IS5Listener;)Ldallanix/adapter/s5/IS5Provider;"));
            list.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(__type, "CreateTtProvider", "CreateTtProvider4", "(Ldallanix/adapter/tt/ITtListener;)Ldallanix/adapter/tt/ITtProvider;"));
            list.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(__type, "CreateTaProvider", "CreateTaProvider5", "(Ldallanix/adapter/ta/ITaListener;)Ldallanix/adapter/ta/ITaProvider;"));
            return list;
        }

        /// <summary>
        /// These natives receive the calling class handle rather than an object, so there is no
        /// receiver to resolve. Only the folder string is converted before
        /// ProvidersFactory.SetApplicationFolder is called.
        /// </summary>
        private static void SetApplicationFolder0(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle __class, global::net.sf.jni4net.utils.JniLocalHandle applicationFolder)
        {
            global::net.sf.jni4net.jni.JNIEnv __env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
            try {
                DallaNix.Adapter.ProvidersFactory.SetApplicationFolder(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(__env, applicationFolder));
            }
            catch (global::System.Exception __ex) {
                __env.ThrowExisting(__ex);
            }
        }

        /// <summary>
        /// Factory callback pattern: FullJ2C turns the Java listener handle into the CLR listener
        /// interface, and the ProvidersFactory method builds the provider. FullC2J then turns that
        /// CLR provider into a Java handle for the caller. If any step throws, the default __ret is
        /// returned and the exception is raised on the Java side.
        /// </summary>
        private static global::net.sf.jni4net.utils.JniHandle CreateCqgProvider1(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle __class, global::net.sf.jni4net.utils.JniLocalHandle listener)
        {
            global::net.sf.jni4net.jni.JNIEnv __env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
            global::net.sf.jni4net.utils.JniHandle __ret = default(global::net.sf.jni4net.utils.JniHandle);
            try {
                __ret = global::net.sf.jni4net.utils.Convertor.FullC2J<global::DallaNix.Adapter.Cqg.ICqgProvider>(__env, global::DallaNix.Adapter.ProvidersFactory.CreateCqgProvider(global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Cqg.ICqgListener>(__env, listener)));
            }
            catch (global::System.Exception __ex) {
                __env.ThrowExisting(__ex);
            }
            return __ret;
        }

        /// <summary>
        /// Same pattern with a second argument: synchronizationObjectName is converted as a plain
        /// string and passed after the listener, matching the descriptor's parameter order.
        /// </summary>
        private static global::net.sf.jni4net.utils.JniHandle CreateNtProvider2(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle __class, global::net.sf.jni4net.utils.JniLocalHandle listener, global::net.sf.jni4net.utils.JniLocalHandle synchronizationObjectName)
        {
            global::net.sf.jni4net.jni.JNIEnv __env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
            global::net.sf.jni4net.utils.JniHandle __ret = default(global::net.sf.jni4net.utils.JniHandle);
            try {
                __ret = global::net.sf.jni4net.utils.Convertor.FullC2J<global::DallaNix.Adapter.Nt.INtProvider>(__env, global::DallaNix.Adapter.ProvidersFactory.CreateNtProvider(global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Nt.INtListener>(__env, listener), global::net.sf.jni4net.utils.Convertor.StrongJ2CString(__env, synchronizationObjectName)));
            }
            catch (global::System.Exception __ex) {
                __env.ThrowExisting(__ex);
            }
            return __ret;
        }

        /// <summary>
        /// Same listener-in, provider-out pattern as the first factory callback, using its own
        /// listener and provider interface types.
        /// </summary>
        private static global::net.sf.jni4net.utils.JniHandle CreateS5Provider3(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle __class, global::net.sf.jni4net.utils.JniLocalHandle listener)
        {
            global::net.sf.jni4net.jni.JNIEnv __env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
            global::net.sf.jni4net.utils.JniHandle __ret = default(global::net.sf.jni4net.utils.JniHandle);
            try {
                __ret = global::net.sf.jni4net.utils.Convertor.FullC2J<global::DallaNix.Adapter.S5.IS5Provider>(__env, global::DallaNix.Adapter.ProvidersFactory.CreateS5Provider(global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.S5.IS5Listener>(__env, listener)));
            }
            catch (global::System.Exception __ex) {
                __env.ThrowExisting(__ex);
            }
            return __ret;
        }

        /// <summary>
        /// Same pattern again; the generic arguments of FullJ2C and FullC2J must match the listener
        /// and provider types in this method's descriptor.
        /// </summary>
        private static global::net.sf.jni4net.utils.JniHandle CreateTtProvider4(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle __class, global::net.sf.jni4net.utils.JniLocalHandle listener)
        {
            global::net.sf.jni4net.jni.JNIEnv __env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
            global::net.sf.jni4net.utils.JniHandle __ret = default(global::net.sf.jni4net.utils.JniHandle);
            try {
                __ret = global::net.sf.jni4net.utils.Convertor.FullC2J<global::DallaNix.Adapter.Tt.ITtProvider>(__env, global::DallaNix.Adapter.ProvidersFactory.CreateTtProvider(global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Tt.ITtListener>(__env, listener)));
            }
            catch (global::System.Exception __ex) {
                __env.ThrowExisting(__ex);
            }
            return __ret;
        }

        /// <summary>
        /// Last factory callback, with the same shape as the others.
        /// </summary>
        private static global::net.sf.jni4net.utils.JniHandle CreateTaProvider5(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle __class, global::net.sf.jni4net.utils.JniLocalHandle listener)
        {
            global::net.sf.jni4net.jni.JNIEnv __env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
            global::net.sf.jni4net.utils.JniHandle __ret = default(global::net.sf.jni4net.utils.JniHandle);
            try {
                __ret = global::net.sf.jni4net.utils.Convertor.FullC2J<global::DallaNix.Adapter.Ta.ITaProvider>(__env, global::DallaNix.Adapter.ProvidersFactory.CreateTaProvider(global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Ta.ITaListener>(__env, listener)));
            }
            catch (global::System.Exception __ex) {
                __env.ThrowExisting(__ex);
            }
            return __ret;
        }

        /// <summary>
        /// Lets jni4net create __ProvidersFactory proxies through the private constructor, in the
        /// same way as the helper nested in __IProviderBase.
        /// </summary>
        internal sealed class ContructionHelper : global::net.sf.jni4net.utils.IConstructionHelper
        {
            public global::net.sf.jni4net.jni.IJvmProxy CreateProxy(global::net.sf.jni4net.jni.JNIEnv @__env)
            {
                return new DallaNix.Adapter.__ProvidersFactory(__env);
            }
        }
    }
}
