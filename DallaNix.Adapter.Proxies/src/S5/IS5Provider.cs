/*
 * Bridges an S5 provider interface between the CLR and a Java VM through jni4net, in both
 * directions. When CLR code holds a Java object, __IS5Provider is the proxy: each public method
 * turns its arguments into JNI values and calls the Java method through a method ID that InitJNI
 * cached. InitJNI therefore has to run against the Java class before any of those calls. When Java
 * code calls into a CLR implementation, the static callbacks listed by __Init take over. They
 * receive raw JNI handles, recover the CLR IS5Provider object, convert the strings and forward the
 * call, and they turn any CLR exception into a pending Java exception. IS5Provider_ exposes the
 * Java class that InitJNI stored.
 */
namespace DallaNix.Adapter.S5 {
    using System;
    using java = global::java;

    /// <summary>
    /// These two attributes register this class with jni4net as both the Java proxy and the CLR
    /// wrapper for IS5Provider. They pair it with IS5Provider_ so the library can match the
    /// interface to this type when it converts objects across the bridge.
    /// </summary>
    [global::net.sf.jni4net.attributes.JavaProxyAttribute(typeof(global::DallaNix.Adapter.S5.IS5Provider), typeof(global::DallaNix.Adapter.S5.IS5Provider_))]
    [global::net.sf.jni4net.attributes.ClrWrapperAttribute(typeof(global::DallaNix.Adapter.S5.IS5Provider), typeof(global::DallaNix.Adapter.S5.IS5Provider_))]
    internal sealed class __IS5Provider : java.lang.Object, global::DallaNix.Adapter.S5.IS5Provider, global::DallaNix.Adapter.IProviderBase {
        
        /// <summary>
        /// This is the Java class handle that InitJNI sets. IS5Provider_._class returns it, and it
        /// stays null until InitJNI has run.
        /// </summary>
        internal static global::java.lang.Class staticClass;
        /// <summary>
        /// These are the cached JNI method IDs, one per Java interface method, and InitJNI fills
        /// all of them. Each numeric suffix matches the suffix of the same-named callback listed in
        /// __Init: j4n_send_order5 pairs with send_order5, and j4n_Connect11 pairs with Connect11.
        /// A proxy method called before InitJNI finds its ID unset.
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
        /// Instances come only from ContructionHelper.CreateProxy, which passes the current JNI
        /// environment to the base java.lang.Object.
        /// </summary>
        private __IS5Provider(global::net.sf.jni4net.jni.JNIEnv @__env) : 
                base(@__env) {
        }
        
        /// <summary>
        /// Looks up each Java method on the given class by name and JNI descriptor, and stores the
        /// resulting IDs in the static fields. A descriptor lists the parameter types in
        /// parentheses and then the return type. For example,
        /// (Ljava/lang/String;D)Ljava/lang/String; takes a String and a double and returns a
        /// String, and a trailing V means void. Each name and descriptor here must match the Java
        /// interface, or that method's ID cannot be found.
        /// </summary>
        private static void InitJNI(global::net.sf.jni4net.jni.JNIEnv @__env, java.lang.Class @__class) {
            global::DallaNix.Adapter.S5.__IS5Provider.staticClass = @__class;
            global::DallaNix.Adapter.S5.__IS5Provider.j4n_subscribe0 = @__env.GetMethodID(global::DallaNix.Adapter.S5.__IS5Provider.staticClass, "subscribe", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V");
            global::DallaNix.Adapter.S5.__IS5Provider.j4n_unsubscribe1 = @__env.GetMethodID(global::DallaNix.Adapter.S5.__IS5Provider.staticClass, "unsubscribe", "(Ljava/lang/String;)V");
            global::DallaNix.Adapter.S5.__IS5Provider.j4n_format_price2 = @__env.GetMethodID(global::DallaNix.Adapter.S5.__IS5Provider.staticClass, "format_price", "(Ljava/lang/String;D)Ljava/lang/String;");
            global::DallaNix.Adapter.S5.__IS5Provider.j4n_fini3 = @__env.GetMethodID(global::DallaNix.Adapter.S5.__IS5Provider.staticClass, "fini", "()V");
            global::DallaNix.Adapter.S5.__IS5Provider.j4n_shut_down4 = @__env.GetMethodID(global::DallaNix.Adapter.S5.__IS5Provider.staticClass, "shut_down", "()V");
            global::DallaNix.Adapter.S5.__IS5Provider.j4n_send_order5 = @__env.GetMethodID(global::DallaNix.Adapter.S5.__IS5Provider.staticClass, "send_order", "(Ljava/lang/String;ZDDILjava/lang/String;)V");
            global::DallaNix.Adapter.S5.__IS5Provider.j4n_ModifyOrderPrice6 = @__env.GetMethodID(global::DallaNix.Adapter.S5.__IS5Provider.staticClass, "ModifyOrderPrice", "(Ljava/lang/String;Ljava/lang/String;D)V");
            global::DallaNix.Adapter.S5.__IS5Provider.j4n_ModifyOrderSize7 = @__env.GetMethodID(global::DallaNix.Adapter.S5.__IS5Provider.staticClass, "ModifyOrderSize", "(Ljava/lang/String;Ljava/lang/String;I)V");
            global::DallaNix.Adapter.S5.__IS5Provider.j4n_cancel_order8 = @__env.GetMethodID(global::DallaNix.Adapter.S5.__IS5Provider.staticClass, "cancel_order", "(Ljava/lang/String;Ljava/lang/String;)V");
            global::DallaNix.Adapter.S5.__IS5Provider.j4n_cancel_all9 = @__env.GetMethodID(global::DallaNix.Adapter.S5.__IS5Provider.staticClass, "cancel_all", "(Ljava/lang/String;)V");
            global::DallaNix.Adapter.S5.__IS5Provider.j4n_close_positions10 = @__env.GetMethodID(global::DallaNix.Adapter.S5.__IS5Provider.staticClass, "close_positions", "(Ljava/lang/String;)V");
            global::DallaNix.Adapter.S5.__IS5Provider.j4n_Connect11 = @__env.GetMethodID(global::DallaNix.Adapter.S5.__IS5Provider.staticClass, "Connect", "(Ljava/lang/String;Ljava/lang/String;Z)V");
        }
        
        /// <summary>
        /// Calls the Java subscribe on the wrapped object. The three strings are converted to Java
        /// strings and passed in the order the descriptor expects.
        /// </summary>
        public void subscribe(string symbol, string exchange, string type) {
            global::net.sf.jni4net.jni.JNIEnv @__jenv0 = this.Env;
            // The frame capacity follows one rule in every proxy method here: 10 plus 2 per
            // argument, so three strings give 16. Disposing the frame when the using block ends
            // releases the local references made for the converted arguments.
            using (global::net.sf.jni4net.jni.LocalFrame @__frame1 = new global::net.sf.jni4net.jni.LocalFrame(@__jenv0, 16)) {
                @__jenv0.CallVoidMethod(this, global::DallaNix.Adapter.S5.__IS5Provider.j4n_subscribe0, new global::net.sf.jni4net.jni.Value[] {
                            global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__jenv0, symbol), 
                            global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__jenv0, exchange), 
                            global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__jenv0, type)});
            }
        }
        
        /// <summary>
        /// A single string argument gives a frame of 10 + 2 = 12.
        /// </summary>
        public void unsubscribe(string alias) {
            global::net.sf.jni4net.jni.JNIEnv @__jenv2 = this.Env;
            using (global::net.sf.jni4net.jni.LocalFrame @__frame3 = new global::net.sf.jni4net.jni.LocalFrame(@__jenv2, 12)) {
                @__jenv2.CallVoidMethod(this, global::DallaNix.Adapter.S5.__IS5Provider.j4n_unsubscribe1, new global::net.sf.jni4net.jni.Value[] {
                            global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__jenv2, alias)});
            }
        }
        
        /// <summary>
        /// Calls through CallObjectMethodPtr because the Java result is an object handle rather
        /// than a primitive. StrongJ2CString turns that handle back into a CLR string inside the
        /// using block, before the frame is popped and the handle released.
        /// </summary>
        public string format_price(string alias, double price) {
            global::net.sf.jni4net.jni.JNIEnv @__jenv4 = this.Env;
            using (global::net.sf.jni4net.jni.LocalFrame @__frame5 = new global::net.sf.jni4net.jni.LocalFrame(@__jenv4, 14)) {
                return global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__jenv4, @__jenv4.CallObjectMethodPtr(this, global::DallaNix.Adapter.S5.__IS5Provider.j4n_format_price2, new global::net.sf.jni4net.jni.Value[] {
                                    global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__jenv4, alias), 
                                    global::net.sf.jni4net.utils.Convertor.ParPrimC2J(price)}));
            }
        }
        
        /// <summary>
        /// With no arguments, this passes an empty value array and the minimum frame of 10.
        /// shut_down below has the same shape.
        /// </summary>
        public void fini() {
            global::net.sf.jni4net.jni.JNIEnv @__jenv6 = this.Env;
            using (global::net.sf.jni4net.jni.LocalFrame @__frame7 = new global::net.sf.jni4net.jni.LocalFrame(@__jenv6, 10)) {
                @__jenv6.CallVoidMethod(this, global::DallaNix.Adapter.S5.__IS5Provider.j4n_fini3, new global::net.sf.jni4net.jni.Value[] {});
            }
        }
        
        public void shut_down() {
            global::net.sf.jni4net.jni.JNIEnv @__jenv8 = this.Env;
            using (global::net.sf.jni4net.jni.LocalFrame @__frame9 = new global::net.sf.jni4net.jni.LocalFrame(@__jenv8, 10)) {
                @__jenv8.CallVoidMethod(this, global::DallaNix.Adapter.S5.__IS5Provider.j4n_shut_down4, new global::net.sf.jni4net.jni.Value[] {});
            }
        }
        
        /// <summary>
        /// Forwards an order to the Java side. limitPrice, stopPrice and qty go across as
        /// primitives unchanged, and only alias and duration are converted to Java strings. Six
        /// arguments give a frame of 10 + 2 × 6 = 22.
        /// </summary>
        public void send_order(string alias, bool isBuy, double limitPrice, double stopPrice, int qty, string duration) {
            global::net.sf.jni4net.jni.JNIEnv @__jenv10 = this.Env;
            using (global::net.sf.jni4net.jni.LocalFrame @__frame11 = new global::net.sf.jni4net.jni.LocalFrame(@__jenv10, 22)) {
                @__jenv10.CallVoidMethod(this, global::DallaNix.Adapter.S5.__IS5Provider.j4n_send_order5, new global::net.sf.jni4net.jni.Value[] {
                            global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__jenv10, alias), 
                            global::net.sf.jni4net.utils.Convertor.ParPrimC2J(isBuy), 
                            global::net.sf.jni4net.utils.Convertor.ParPrimC2J(limitPrice), 
                            global::net.sf.jni4net.utils.Convertor.ParPrimC2J(stopPrice), 
                            global::net.sf.jni4net.utils.Convertor.ParPrimC2J(qty), 
                            global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__jenv10, duration)});
            }
        }
        
        /// <summary>
        /// Sends the alias and order ID as Java strings and the price as a double. This matches the
        /// (String, String, double) descriptor cached in j4n_ModifyOrderPrice6.
        /// </summary>
        public void ModifyOrderPrice(string alias, string orderId, double price) {
            global::net.sf.jni4net.jni.JNIEnv @__jenv12 = this.Env;
            using (global::net.sf.jni4net.jni.LocalFrame @__frame13 = new global::net.sf.jni4net.jni.LocalFrame(@__jenv12, 16)) {
                @__jenv12.CallVoidMethod(this, global::DallaNix.Adapter.S5.__IS5Provider.j4n_ModifyOrderPrice6, new global::net.sf.jni4net.jni.Value[] {
                            global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__jenv12, alias), 
                            global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__jenv12, orderId), 
                            global::net.sf.jni4net.utils.Convertor.ParPrimC2J(price)});
            }
        }
        
        public void ModifyOrderSize(string alias, string orderId, int quantity) {
            global::net.sf.jni4net.jni.JNIEnv @__jenv14 = this.Env;
            using (global::net.sf.jni4net.jni.LocalFrame @__frame15 = new global::net.sf.jni4net.jni.LocalFrame(@__jenv14, 16)) {
                @__jenv14.CallVoidMethod(this, global::DallaNix.Adapter.S5.__IS5Provider.j4n_ModifyOrderSize7, new global::net.sf.jni4net.jni.Value[] {
                            global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__jenv14, alias), 
                            global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__jenv14, orderId), 
                            global::net.sf.jni4net.utils.Convertor.ParPrimC2J(quantity)});
            }
        }
        
        /// <summary>
        /// Two string arguments give a frame of 14.
        /// </summary>
        public void cancel_order(string alias, string oid) {
            global::net.sf.jni4net.jni.JNIEnv @__jenv16 = this.Env;
            using (global::net.sf.jni4net.jni.LocalFrame @__frame17 = new global::net.sf.jni4net.jni.LocalFrame(@__jenv16, 14)) {
                @__jenv16.CallVoidMethod(this, global::DallaNix.Adapter.S5.__IS5Provider.j4n_cancel_order8, new global::net.sf.jni4net.jni.Value[] {
                            global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__jenv16, alias), 
                            global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__jenv16, oid)});
            }
        }
        
        /// <summary>
        /// cancel_all and close_positions each pass only the alias, so they use the same 12-slot
        /// frame as unsubscribe.
        /// </summary>
        public void cancel_all(string alias) {
            global::net.sf.jni4net.jni.JNIEnv @__jenv18 = this.Env;
            using (global::net.sf.jni4net.jni.LocalFrame @__frame19 = new global::net.sf.jni4net.jni.LocalFrame(@__jenv18, 12)) {
                @__jenv18.CallVoidMethod(this, global::DallaNix.Adapter.S5.__IS5Provider.j4n_cancel_all9, new global::net.sf.jni4net.jni.Value[] {
                            global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__jenv18, alias)});
            }
        }
        
        public void close_positions(string alias) {
            global::net.sf.jni4net.jni.JNIEnv @__jenv20 = this.Env;
            using (global::net.sf.jni4net.jni.LocalFrame @__frame21 = new global::net.sf.jni4net.jni.LocalFrame(@__jenv20, 12)) {
                @__jenv20.CallVoidMethod(this, global::DallaNix.Adapter.S5.__IS5Provider.j4n_close_positions10, new global::net.sf.jni4net.jni.Value[] {
                            global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__jenv20, alias)});
            }
        }
        
        /// <summary>
        /// Sends the user name and password as Java strings and isDemo as a Java boolean. The order
        /// must match the (String, String, boolean) descriptor cached in j4n_Connect11.
        /// </summary>
        public void Connect(string aUserName, string aPassword, bool isDemo) {
            global::net.sf.jni4net.jni.JNIEnv @__jenv22 = this.Env;
            using (global::net.sf.jni4net.jni.LocalFrame @__frame23 = new global::net.sf.jni4net.jni.LocalFrame(@__jenv22, 16)) {
                @__jenv22.CallVoidMethod(this, global::DallaNix.Adapter.S5.__IS5Provider.j4n_Connect11, new global::net.sf.jni4net.jni.Value[] {
                            global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__jenv22, aUserName), 
                            global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__jenv22, aPassword), 
                            global::net.sf.jni4net.utils.Convertor.ParPrimC2J(isDemo)});
            }
        }
        
        /// <summary>
        /// Builds the table of native methods through which Java code calls into this class. Each
        /// entry pairs the Java method name with the static callback on this type that handles it,
        /// plus the JNI descriptor. Each descriptor must agree with its callback's parameter list
        /// after the environment and object handles: same types, same order. It also repeats the
        /// descriptor InitJNI uses for the same name.
        /// </summary>
        private static global::System.Collections.Generic.List<global::net.sf.jni4net.jni.JNINativeMethod> @__Init(global::net.sf.jni4net.jni.JNIEnv @__env, java.lang.Class @__class) {
            global::System.Type @__type24 = typeof(global::DallaNix.Adapter.S5.__IS5Provider);
            global::System.Collections.Generic.List<global::net.sf.jni4net.jni.JNINativeMethod> @__methods26 = new global::System.Collections.Generic.List<global::net.sf.jni4net.jni.JNINativeMethod>();
            @__methods26.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type24, "subscribe", "subscribe0", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V"));
            @__methods26.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type24, "unsubscribe", "unsubscribe1", "(Ljava/lang/String;)V"));
            @__methods26.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type24, "format_price", "format_price2", "(Ljava/lang/String;D)Ljava/lang/String;"));
            @__methods26.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type24, "fini", "fini3", "()V"));
            @__methods26.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type24, "shut_down", "shut_down4", "()V"));
            @__methods26.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type24, "send_order", "send_order5", "(Ljava/lang/String;ZDDILjava/lang/String;)V"));
            @__methods26.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type24, "ModifyOrderPrice", "ModifyOrderPrice6", "(Ljava/lang/String;Ljava/lang/String;D)V"));
            @__methods26.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type24, "ModifyOrderSize", "ModifyOrderSize7", "(Ljava/lang/String;Ljava/lang/String;I)V"));
            @__methods26.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type24, "cancel_order", "cancel_order8", "(Ljava/lang/String;Ljava/lang/String;)V"));
            @__methods26.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type24, "cancel_all", "cancel_all9", "(Ljava/lang/String;)V"));
            @__methods26.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type24, "close_positions", "close_positions10", "(Ljava/lang/String;)V"));
            @__methods26.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type24, "Connect", "Connect11", "(Ljava/lang/String;Ljava/lang/String;Z)V"));
            return @__methods26;
        }
        
        /// <summary>
        /// This is the entry point when Java calls subscribe on an object backed by CLR code. It
        /// wraps the raw environment pointer, recovers the CLR IS5Provider from the Java object
        /// handle with FullJ2C, converts the three string handles to CLR strings and forwards the
        /// call.
        /// </summary>
        private static void subscribe0(global::System.IntPtr @__envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj, global::net.sf.jni4net.utils.JniLocalHandle symbol, global::net.sf.jni4net.utils.JniLocalHandle exchange, global::net.sf.jni4net.utils.JniLocalHandle type) {
            global::net.sf.jni4net.jni.JNIEnv @__jenv29 = global::net.sf.jni4net.jni.JNIEnv.Wrap(@__envp);
            try {
                global::DallaNix.Adapter.S5.IS5Provider @__real30 = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.S5.IS5Provider>(@__jenv29, @__obj);
                @__real30.subscribe(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__jenv29, symbol), global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__jenv29, exchange), global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__jenv29, type));
            }
            catch (global::System.Exception @__ex31) {
                @__jenv29.ThrowExisting(@__ex31);
            }
        }
        
        /// <summary>
        /// Converts the single alias handle and forwards it to the CLR unsubscribe.
        /// </summary>
        private static void unsubscribe1(global::System.IntPtr @__envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj, global::net.sf.jni4net.utils.JniLocalHandle alias) {
            global::net.sf.jni4net.jni.JNIEnv @__jenv32 = global::net.sf.jni4net.jni.JNIEnv.Wrap(@__envp);
            try {
                global::DallaNix.Adapter.S5.IS5Provider @__real33 = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.S5.IS5Provider>(@__jenv32, @__obj);
                @__real33.unsubscribe(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__jenv32, alias));
            }
            catch (global::System.Exception @__ex34) {
                @__jenv32.ThrowExisting(@__ex34);
            }
        }
        
        /// <summary>
        /// Unlike the void callbacks, this one returns a value. The CLR string from format_price is
        /// converted to a Java string handle and handed back to Java.
        /// </summary>
        private static global::net.sf.jni4net.utils.JniHandle format_price2(global::System.IntPtr @__envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj, global::net.sf.jni4net.utils.JniLocalHandle alias, double price) {
            global::net.sf.jni4net.jni.JNIEnv @__jenv35 = global::net.sf.jni4net.jni.JNIEnv.Wrap(@__envp);
            // The result starts as the default handle, so if the call throws, Java receives an
            // empty handle alongside the pending exception.
            global::net.sf.jni4net.utils.JniHandle @__return36 = default(global::net.sf.jni4net.utils.JniHandle);
            try {
                global::DallaNix.Adapter.S5.IS5Provider @__real37 = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.S5.IS5Provider>(@__jenv35, @__obj);
                @__return36 = global::net.sf.jni4net.utils.Convertor.StrongC2JString(@__jenv35, @__real37.format_price(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__jenv35, alias), price));
            }
            catch (global::System.Exception @__ex38) {
                @__jenv35.ThrowExisting(@__ex38);
            }
            return @__return36;
        }
        
        /// <summary>
        /// Takes only the environment and object handles, since fini has no arguments. The callback
        /// then just resolves the CLR object and calls it.
        /// </summary>
        private static void fini3(global::System.IntPtr @__envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj) {
            global::net.sf.jni4net.jni.JNIEnv @__jenv39 = global::net.sf.jni4net.jni.JNIEnv.Wrap(@__envp);
            try {
                global::DallaNix.Adapter.S5.IS5Provider @__real40 = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.S5.IS5Provider>(@__jenv39, @__obj);
                @__real40.fini();
            }
            catch (global::System.Exception @__ex41) {
                @__jenv39.ThrowExisting(@__ex41);
            }
        }
        
        /// <summary>
        /// Has the same shape as fini3, but calls shut_down.
        /// </summary>
        private static void shut_down4(global::System.IntPtr @__envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj) {
            global::net.sf.jni4net.jni.JNIEnv @__jenv42 = global::net.sf.jni4net.jni.JNIEnv.Wrap(@__envp);
            try {
                global::DallaNix.Adapter.S5.IS5Provider @__real43 = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.S5.IS5Provider>(@__jenv42, @__obj);
                @__real43.shut_down();
            }
            catch (global::System.Exception @__ex44) {
                @__jenv42.ThrowExisting(@__ex44);
            }
        }
        
        /// <summary>
        /// The bool, double and int arguments arrive as plain values and pass straight through.
        /// Only the alias and duration handles need converting to CLR strings.
        /// </summary>
        private static void send_order5(global::System.IntPtr @__envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj, global::net.sf.jni4net.utils.JniLocalHandle alias, bool isBuy, double limitPrice, double stopPrice, int qty, global::net.sf.jni4net.utils.JniLocalHandle duration) {
            global::net.sf.jni4net.jni.JNIEnv @__jenv45 = global::net.sf.jni4net.jni.JNIEnv.Wrap(@__envp);
            try {
                global::DallaNix.Adapter.S5.IS5Provider @__real46 = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.S5.IS5Provider>(@__jenv45, @__obj);
                @__real46.send_order(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__jenv45, alias), isBuy, limitPrice, stopPrice, qty, global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__jenv45, duration));
            }
            catch (global::System.Exception @__ex47) {
                @__jenv45.ThrowExisting(@__ex47);
            }
        }
        
        /// <summary>
        /// The price arrives as a double and passes unchanged, while alias and orderId are
        /// converted from Java string handles.
        /// </summary>
        private static void ModifyOrderPrice6(global::System.IntPtr @__envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj, global::net.sf.jni4net.utils.JniLocalHandle alias, global::net.sf.jni4net.utils.JniLocalHandle orderId, double price) {
            global::net.sf.jni4net.jni.JNIEnv @__jenv48 = global::net.sf.jni4net.jni.JNIEnv.Wrap(@__envp);
            try {
                global::DallaNix.Adapter.S5.IS5Provider @__real49 = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.S5.IS5Provider>(@__jenv48, @__obj);
                @__real49.ModifyOrderPrice(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__jenv48, alias), global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__jenv48, orderId), price);
            }
            catch (global::System.Exception @__ex50) {
                @__jenv48.ThrowExisting(@__ex50);
            }
        }
        
        /// <summary>
        /// Matches ModifyOrderPrice6, except the quantity arrives as an int.
        /// </summary>
        private static void ModifyOrderSize7(global::System.IntPtr @__envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj, global::net.sf.jni4net.utils.JniLocalHandle alias, global::net.sf.jni4net.utils.JniLocalHandle orderId, int quantity) {
            global::net.sf.jni4net.jni.JNIEnv @__jenv51 = global::net.sf.jni4net.jni.JNIEnv.Wrap(@__envp);
            try {
                global::DallaNix.Adapter.S5.IS5Provider @__real52 = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.S5.IS5Provider>(@__jenv51, @__obj);
                @__real52.ModifyOrderSize(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__jenv51, alias), global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__jenv51, orderId), quantity);
            }
            catch (global::System.Exception @__ex53) {
                @__jenv51.ThrowExisting(@__ex53);
            }
        }
        
        /// <summary>
        /// Converts both the alias and the order ID handles before forwarding to the CLR
        /// cancel_order.
        /// </summary>
        private static void cancel_order8(global::System.IntPtr @__envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj, global::net.sf.jni4net.utils.JniLocalHandle alias, global::net.sf.jni4net.utils.JniLocalHandle oid) {
            global::net.sf.jni4net.jni.JNIEnv @__jenv54 = global::net.sf.jni4net.jni.JNIEnv.Wrap(@__envp);
            try {
                global::DallaNix.Adapter.S5.IS5Provider @__real55 = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.S5.IS5Provider>(@__jenv54, @__obj);
                @__real55.cancel_order(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__jenv54, alias), global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__jenv54, oid));
            }
            catch (global::System.Exception @__ex56) {
                @__jenv54.ThrowExisting(@__ex56);
            }
        }
        
        /// <summary>
        /// Forwards only the converted alias to the CLR cancel_all.
        /// </summary>
        private static void cancel_all9(global::System.IntPtr @__envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj, global::net.sf.jni4net.utils.JniLocalHandle alias) {
            global::net.sf.jni4net.jni.JNIEnv @__jenv57 = global::net.sf.jni4net.jni.JNIEnv.Wrap(@__envp);
            try {
                global::DallaNix.Adapter.S5.IS5Provider @__real58 = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.S5.IS5Provider>(@__jenv57, @__obj);
                @__real58.cancel_all(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__jenv57, alias));
            }
            catch (global::System.Exception @__ex59) {
                @__jenv57.ThrowExisting(@__ex59);
            }
        }
        
        /// <summary>
        /// Forwards only the converted alias to the CLR close_positions.
        /// </summary>
        private static void close_positions10(global::System.IntPtr @__envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj, global::net.sf.jni4net.utils.JniLocalHandle alias) {
            global::net.sf.jni4net.jni.JNIEnv @__jenv60 = global::net.sf.jni4net.jni.JNIEnv.Wrap(@__envp);
            try {
                global::DallaNix.Adapter.S5.IS5Provider @__real61 = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.S5.IS5Provider>(@__jenv60, @__obj);
                @__real61.close_positions(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__jenv60, alias));
            }
            catch (global::System.Exception @__ex62) {
                @__jenv60.ThrowExisting(@__ex62);
            }
        }
        
        /// <summary>
        /// Converts the user name and password handles to CLR strings, and passes isDemo through as
        /// a plain bool.
        /// </summary>
        private static void Connect11(global::System.IntPtr @__envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj, global::net.sf.jni4net.utils.JniLocalHandle aUserName, global::net.sf.jni4net.utils.JniLocalHandle aPassword, bool isDemo) {
            global::net.sf.jni4net.jni.JNIEnv @__jenv63 = global::net.sf.jni4net.jni.JNIEnv.Wrap(@__envp);
            try {
                global::DallaNix.Adapter.S5.IS5Provider @__real64 = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.S5.IS5Provider>(@__jenv63, @__obj);
                @__real64.Connect(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__jenv63, aUserName), global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__jenv63, aPassword), isDemo);
            }
            catch (global::System.Exception @__ex65) {
                @__jenv63.ThrowExisting(@__ex65);
            }
        }
        
        /// <summary>
        /// Implements jni4net's IConstructionHelper for this interface. CreateProxy builds a new
        /// __IS5Provider bound to the given environment, and it is the only path to the private
        /// constructor.
        /// </summary>
        internal sealed class ContructionHelper : global::net.sf.jni4net.utils.IConstructionHelper {
            
            public global::net.sf.jni4net.jni.IJvmProxy CreateProxy(global::net.sf.jni4net.jni.JNIEnv @__env) {
                return new global::DallaNix.Adapter.S5.__IS5Provider(@__env);
            }
        }
    }
    
    /// <summary>
    /// This is the public access point for the interface's Java class, read from
    /// __IS5Provider.staticClass. It returns null until InitJNI has run.
    /// </summary>
    public class IS5Provider_ {
        
        public static java.lang.Class _class {
            get {
                return global::DallaNix.Adapter.S5.__IS5Provider.staticClass;
            }
        }
    }
}
