/*
 * Bridges the ITtProvider interface between .NET and Java through jni4net, in both directions.
 * Outbound, each public method on __ITtProvider opens a local reference frame, converts its
 * arguments to JNI values and invokes the matching Java method through a MethodId that InitJNI
 * caches, so InitJNI has to run before any proxy call. Inbound, __Init lists thirteen native
 * entries that bind Java method names to the numbered static methods. Each of those unwraps the
 * Java object into its CLR ITtProvider, converts the arguments back, calls it and forwards any
 * exception to Java. ContructionHelper gives the library a way to create new proxy instances.
 */
namespace DallaNix.Adapter.Tt
{
    using System;
    using net.sf.jni4net.attributes;
    
    
    /// <summary>
    /// Companion type that exposes the Java class object of ITtProvider; it returns whatever
    /// InitJNI stored in __ITtProvider.staticClass, so before that call it yields the field's
    /// default null.
    /// </summary>
    public class ITtProvider_ {
        
        public static global::java.lang.Class _class {
            get {
                return global::DallaNix.Adapter.Tt.__ITtProvider.staticClass;
            }
        }
    }
    /// <summary>
    /// These two attributes pair the ITtProvider interface with its companion type ITtProvider_,
    /// marking this class for jni4net as both the CLR wrapper and the Java proxy for that
    /// interface.
    /// </summary>
    [global::net.sf.jni4net.attributes.ClrWrapperAttribute(typeof(global::DallaNix.Adapter.Tt.ITtProvider), typeof(global::DallaNix.Adapter.Tt.ITtProvider_))]
    [global::net.sf.jni4net.attributes.JavaProxyAttribute(typeof(global::DallaNix.Adapter.Tt.ITtProvider), typeof(global::DallaNix.Adapter.Tt.ITtProvider_))]
    internal sealed class __ITtProvider : global::java.lang.Object, global::DallaNix.Adapter.Tt.ITtProvider, global::DallaNix.Adapter.IProviderBase {
        
        /// <summary>
        /// Java class object for the interface; InitJNI assigns it first because every GetMethodID
        /// lookup there reads it.
        /// </summary>
        internal static global::java.lang.Class staticClass;
        
        /// <summary>
        /// One cached method ID per Java method, numbered 0 to 12 in the same order as the entries
        /// in __Init; each keeps its default until InitJNI fills it, so the proxy calls rely on
        /// InitJNI having run.
        /// </summary>
        internal static global::net.sf.jni4net.jni.MethodId j4n_subscribe0;
        
        internal static global::net.sf.jni4net.jni.MethodId j4n_unsubscribe1;
        
        internal static global::net.sf.jni4net.jni.MethodId j4n_format_price2;
        
        internal static global::net.sf.jni4net.jni.MethodId j4n_fini3;
        
        internal static global::net.sf.jni4net.jni.MethodId j4n_shut_down4;
        
        /// <summary>
        /// Bound to the descriptor (String, boolean, double, double, int, String) returning void,
        /// so the Value array in send_order has to list its arguments in exactly that order.
        /// </summary>
        internal static global::net.sf.jni4net.jni.MethodId j4n_send_order5;
        
        internal static global::net.sf.jni4net.jni.MethodId j4n_ModifyOrderPrice6;
        
        internal static global::net.sf.jni4net.jni.MethodId j4n_ModifyOrderSize7;
        
        internal static global::net.sf.jni4net.jni.MethodId j4n_cancel_order8;
        
        internal static global::net.sf.jni4net.jni.MethodId j4n_cancel_all9;
        
        internal static global::net.sf.jni4net.jni.MethodId j4n_close_positions10;
        
        internal static global::net.sf.jni4net.jni.MethodId j4n_Connect11;
        
        internal static global::net.sf.jni4net.jni.MethodId j4n_drag_and_drop12;
        
        /// <summary>
        /// Private constructor: instances come from ContructionHelper.CreateProxy, which hands the
        /// JNI environment to the java.lang.Object base.
        /// </summary>
        private __ITtProvider(global::net.sf.jni4net.jni.JNIEnv @__env) : 
                base(@__env) {
        }
        
        /// <summary>
        /// Caches the Java class and looks up each method ID by name and JNI descriptor. The
        /// descriptors use the standard JNI form; for example
        /// "(Ljava/lang/String;D)Ljava/lang/String;" takes a String and a double and returns a
        /// String. A lookup finds a method only when both the name and the descriptor match the
        /// Java method exactly.
        /// </summary>
        private static void InitJNI(global::net.sf.jni4net.jni.JNIEnv @__env, global::java.lang.Class @__class) {
            // Has to come first, because each GetMethodID call below passes staticClass.
            global::DallaNix.Adapter.Tt.__ITtProvider.staticClass = @__class;
            global::DallaNix.Adapter.Tt.__ITtProvider.j4n_subscribe0 = @__env.GetMethodID(global::DallaNix.Adapter.Tt.__ITtProvider.staticClass, "subscribe", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V");
            global::DallaNix.Adapter.Tt.__ITtProvider.j4n_unsubscribe1 = @__env.GetMethodID(global::DallaNix.Adapter.Tt.__ITtProvider.staticClass, "unsubscribe", "(Ljava/lang/String;)V");
            global::DallaNix.Adapter.Tt.__ITtProvider.j4n_format_price2 = @__env.GetMethodID(global::DallaNix.Adapter.Tt.__ITtProvider.staticClass, "format_price", "(Ljava/lang/String;D)Ljava/lang/String;");
            global::DallaNix.Adapter.Tt.__ITtProvider.j4n_fini3 = @__env.GetMethodID(global::DallaNix.Adapter.Tt.__ITtProvider.staticClass, "fini", "()V");
            global::DallaNix.Adapter.Tt.__ITtProvider.j4n_shut_down4 = @__env.GetMethodID(global::DallaNix.Adapter.Tt.__ITtProvider.staticClass, "shut_down", "()V");
            global::DallaNix.Adapter.Tt.__ITtProvider.j4n_send_order5 = @__env.GetMethodID(global::DallaNix.Adapter.Tt.__ITtProvider.staticClass, "send_order", "(Ljava/lang/String;ZDDILjava/lang/String;)V");
            global::DallaNix.Adapter.Tt.__ITtProvider.j4n_ModifyOrderPrice6 = @__env.GetMethodID(global::DallaNix.Adapter.Tt.__ITtProvider.staticClass, "ModifyOrderPrice", "(Ljava/lang/String;Ljava/lang/String;D)V");
            global::DallaNix.Adapter.Tt.__ITtProvider.j4n_ModifyOrderSize7 = @__env.GetMethodID(global::DallaNix.Adapter.Tt.__ITtProvider.staticClass, "ModifyOrderSize", "(Ljava/lang/String;Ljava/lang/String;I)V");
            global::DallaNix.Adapter.Tt.__ITtProvider.j4n_cancel_order8 = @__env.GetMethodID(global::DallaNix.Adapter.Tt.__ITtProvider.staticClass, "cancel_order", "(Ljava/lang/String;Ljava/lang/String;)V");
            global::DallaNix.Adapter.Tt.__ITtProvider.j4n_cancel_all9 = @__env.GetMethodID(global::DallaNix.Adapter.Tt.__ITtProvider.staticClass, "cancel_all", "(Ljava/lang/String;)V");
            global::DallaNix.Adapter.Tt.__ITtProvider.j4n_close_positions10 = @__env.GetMethodID(global::DallaNix.Adapter.Tt.__ITtProvider.staticClass, "close_positions", "(Ljava/lang/String;)V");
            // Connect is looked up with two strings and a boolean (Z); drag_and_drop is looked up
            // with a single Java int (I).
            global::DallaNix.Adapter.Tt.__ITtProvider.j4n_Connect11 = @__env.GetMethodID(global::DallaNix.Adapter.Tt.__ITtProvider.staticClass, "Connect", "(Ljava/lang/String;Ljava/lang/String;Z)V");
            global::DallaNix.Adapter.Tt.__ITtProvider.j4n_drag_and_drop12 = @__env.GetMethodID(global::DallaNix.Adapter.Tt.__ITtProvider.staticClass, "drag_and_drop", "(I)V");
        }
        
        /// <summary>
        /// Forwards to the Java subscribe method. The LocalFrame scopes the local references
        /// created while converting the three strings, and disposing it at the end of the using
        /// block releases them. In every method here the frame size is 10 plus two per parameter,
        /// which gives 16 for three parameters.
        /// </summary>
        public void subscribe(string symbol, string exchange, string type) {
            global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
            using (new global::net.sf.jni4net.jni.LocalFrame(@__env, 16)) {
                @__env.CallVoidMethod(this, global::DallaNix.Adapter.Tt.__ITtProvider.j4n_subscribe0, new global::net.sf.jni4net.jni.Value[] {
                            global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, symbol),
                            global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, exchange),
                            global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, type)});
            }
        }
        
        /// <summary>
        /// Same forwarding pattern with one string parameter, so the frame is 12.
        /// </summary>
        public void unsubscribe(string @alias) {
            global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
            using (new global::net.sf.jni4net.jni.LocalFrame(@__env, 12)) {
                @__env.CallVoidMethod(this, global::DallaNix.Adapter.Tt.__ITtProvider.j4n_unsubscribe1, new global::net.sf.jni4net.jni.Value[] {
                            global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, @alias)});
            }
        }
        
        /// <summary>
        /// Only forwarder with a result. The Java return value arrives as a raw object pointer from
        /// CallObjectMethodPtr and is turned into a CLR string by StrongJ2CString inside the using
        /// block, before the frame is popped. This order matters because the returned local
        /// reference belongs to the frame.
        /// </summary>
        public string format_price(string @alias, double price) {
            global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
            using (new global::net.sf.jni4net.jni.LocalFrame(@__env, 14)) {
                // price goes through ParPrimC2J as a JNI double, matching the D in the descriptor;
                // only alias needs string conversion.
                return global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, @__env.CallObjectMethodPtr(this, global::DallaNix.Adapter.Tt.__ITtProvider.j4n_format_price2, new global::net.sf.jni4net.jni.Value[] {
                                global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, @alias),
                                global::net.sf.jni4net.utils.Convertor.ParPrimC2J(price)}));
            }
        }
        
        /// <summary>
        /// Call with no arguments: an empty Value array is still passed, and the frame takes the
        /// smallest size in this file, 10.
        /// </summary>
        public void fini() {
            global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
            using (new global::net.sf.jni4net.jni.LocalFrame(@__env, 10)) {
                @__env.CallVoidMethod(this, global::DallaNix.Adapter.Tt.__ITtProvider.j4n_fini3, new global::net.sf.jni4net.jni.Value[] {
                        });
            }
        }
        
        /// <summary>
        /// Same no-argument shape as fini, bound to the shut_down method ID.
        /// </summary>
        public void shut_down() {
            global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
            using (new global::net.sf.jni4net.jni.LocalFrame(@__env, 10)) {
                @__env.CallVoidMethod(this, global::DallaNix.Adapter.Tt.__ITtProvider.j4n_shut_down4, new global::net.sf.jni4net.jni.Value[] {
                        });
            }
        }
        
        /// <summary>
        /// Largest call in the file: six parameters give a frame of 22. The Value array order
        /// (alias, isBuy, limitPrice, stopPrice, qty, duration) has to stay aligned with the
        /// descriptor (String, Z, D, D, I, String), because JNI matches arguments by position, not
        /// by name.
        /// </summary>
        public void send_order(string @alias, bool isBuy, double limitPrice, double stopPrice, int qty, string duration) {
            global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
            using (new global::net.sf.jni4net.jni.LocalFrame(@__env, 22)) {
                @__env.CallVoidMethod(this, global::DallaNix.Adapter.Tt.__ITtProvider.j4n_send_order5, new global::net.sf.jni4net.jni.Value[] {
                            global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, @alias),
                            global::net.sf.jni4net.utils.Convertor.ParPrimC2J(isBuy),
                            global::net.sf.jni4net.utils.Convertor.ParPrimC2J(limitPrice),
                            global::net.sf.jni4net.utils.Convertor.ParPrimC2J(stopPrice),
                            global::net.sf.jni4net.utils.Convertor.ParPrimC2J(qty),
                            global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, duration)});
            }
        }
        
        /// <summary>
        /// Sends alias and orderId as Java strings and price as a double, matching the (String,
        /// String, double) descriptor cached in j4n_ModifyOrderPrice6.
        /// </summary>
        public void ModifyOrderPrice(string @alias, string orderId, double price) {
            global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
            using (new global::net.sf.jni4net.jni.LocalFrame(@__env, 16)) {
                @__env.CallVoidMethod(this, global::DallaNix.Adapter.Tt.__ITtProvider.j4n_ModifyOrderPrice6, new global::net.sf.jni4net.jni.Value[] {
                            global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, @alias),
                            global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, orderId),
                            global::net.sf.jni4net.utils.Convertor.ParPrimC2J(price)});
            }
        }
        
        /// <summary>
        /// Same as ModifyOrderPrice except for the last slot, which holds an int quantity sent as a
        /// Java int (I) rather than a double.
        /// </summary>
        public void ModifyOrderSize(string @alias, string orderId, int quantity) {
            global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
            using (new global::net.sf.jni4net.jni.LocalFrame(@__env, 16)) {
                @__env.CallVoidMethod(this, global::DallaNix.Adapter.Tt.__ITtProvider.j4n_ModifyOrderSize7, new global::net.sf.jni4net.jni.Value[] {
                            global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, @alias),
                            global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, orderId),
                            global::net.sf.jni4net.utils.Convertor.ParPrimC2J(quantity)});
            }
        }
        
        /// <summary>
        /// Two string parameters, so the frame is 14.
        /// </summary>
        public void cancel_order(string @alias, string oid) {
            global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
            using (new global::net.sf.jni4net.jni.LocalFrame(@__env, 14)) {
                @__env.CallVoidMethod(this, global::DallaNix.Adapter.Tt.__ITtProvider.j4n_cancel_order8, new global::net.sf.jni4net.jni.Value[] {
                            global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, @alias),
                            global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, oid)});
            }
        }
        
        /// <summary>
        /// One-string shape like unsubscribe, calling the Java cancel_all.
        /// </summary>
        public void cancel_all(string @alias) {
            global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
            using (new global::net.sf.jni4net.jni.LocalFrame(@__env, 12)) {
                @__env.CallVoidMethod(this, global::DallaNix.Adapter.Tt.__ITtProvider.j4n_cancel_all9, new global::net.sf.jni4net.jni.Value[] {
                            global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, @alias)});
            }
        }
        
        /// <summary>
        /// One-string shape again, calling the Java close_positions through its own cached ID.
        /// </summary>
        public void close_positions(string @alias) {
            global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
            using (new global::net.sf.jni4net.jni.LocalFrame(@__env, 12)) {
                @__env.CallVoidMethod(this, global::DallaNix.Adapter.Tt.__ITtProvider.j4n_close_positions10, new global::net.sf.jni4net.jni.Value[] {
                            global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, @alias)});
            }
        }
        
        /// <summary>
        /// Forwards the user name and password as Java strings and isDemo as a JNI boolean; the
        /// values are passed on as given, with no checks in this method.
        /// </summary>
        public void Connect(string aUserName, string aPassword, bool isDemo) {
            global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
            using (new global::net.sf.jni4net.jni.LocalFrame(@__env, 16)) {
                @__env.CallVoidMethod(this, global::DallaNix.Adapter.Tt.__ITtProvider.j4n_Connect11, new global::net.sf.jni4net.jni.Value[] {
                            global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, aUserName),
                            global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, aPassword),
                            global::net.sf.jni4net.utils.Convertor.ParPrimC2J(isDemo)});
            }
        }
        
        /// <summary>
        /// hWnd is the only argument and is passed as a plain int (I), so no string conversion
        /// happens here.
        /// </summary>
        public void drag_and_drop(int hWnd) {
            global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
            using (new global::net.sf.jni4net.jni.LocalFrame(@__env, 12)) {
                @__env.CallVoidMethod(this, global::DallaNix.Adapter.Tt.__ITtProvider.j4n_drag_and_drop12, new global::net.sf.jni4net.jni.Value[] {
                            global::net.sf.jni4net.utils.Convertor.ParPrimC2J(hWnd)});
            }
        }
        
        /// <summary>
        /// Builds the list that registers the thirteen static entry points as Java native methods.
        /// Each entry pairs the Java method name, the CLR static method that serves it and the JNI
        /// descriptor. The descriptor has to match the static method's parameters after the env
        /// pointer and object handle; for example, send_order5 takes handle, bool, double, double,
        /// int, handle for "(Ljava/lang/String;ZDDILjava/lang/String;)V".
        /// </summary>
        private static global::System.Collections.Generic.List<global::net.sf.jni4net.jni.JNINativeMethod> @__Init(global::net.sf.jni4net.jni.JNIEnv @__env, global::java.lang.Class @__class) {
            // The method names given in the entries below are resolved against this type, so they
            // have to match the private static methods declared in it.
            global::System.Type @__type = typeof(global::DallaNix.Adapter.Tt.__ITtProvider);
            global::System.Collections.Generic.List<global::net.sf.jni4net.jni.JNINativeMethod> @__methods = new global::System.Collections.Generic.List<global::net.sf.jni4net.jni.JNINativeMethod>();
            // The numeric suffix matches the one on the cached method ID field for the same Java
            // method, keeping both lists in one order.
            @__methods.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "subscribe", "subscribe0", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V"));
            @__methods.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "unsubscribe", "unsubscribe1", "(Ljava/lang/String;)V"));
            @__methods.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "format_price", "format_price2", "(Ljava/lang/String;D)Ljava/lang/String;"));
            @__methods.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "fini", "fini3", "()V"));
            @__methods.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "shut_down", "shut_down4", "()V"));
            @__methods.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "send_order", "send_order5", "(Ljava/lang/String;ZDDILjava/lang/String;)V"));
            @__methods.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "ModifyOrderPrice", "ModifyOrderPrice6", "(Ljava/lang/String;Ljava/lang/String;D)V"));
            @__methods.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "ModifyOrderSize", "ModifyOrderSize7", "(Ljava/lang/String;Ljava/lang/String;I)V"));
            @__methods.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "cancel_order", "cancel_order8", "(Ljava/lang/String;Ljava/lang/String;)V"));
            @__methods.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "cancel_all", "cancel_all9", "(Ljava/lang/String;)V"));
            @__methods.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "close_positions", "close_positions10", "(Ljava/lang/String;)V"));
            @__methods.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "Connect", "Connect11", "(Ljava/lang/String;Ljava/lang/String;Z)V"));
            @__methods.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "drag_and_drop", "drag_and_drop12", "(I)V"));
            return @__methods;
        }
        
        private static void subscribe0(global::System.IntPtr @__envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj, global::net.sf.jni4net.utils.JniLocalHandle symbol, global::net.sf.jni4net.utils.JniLocalHandle exchange, global::net.sf.jni4net.utils.JniLocalHandle type) {
            global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(@__envp);
            try {
                // FullJ2C maps the Java object handle back to the CLR object that implements the
                // interface; the call is made on that object, not on a proxy.
                global::DallaNix.Adapter.Tt.ITtProvider @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Tt.ITtProvider>(@__env, @__obj);
                @__real.subscribe(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, symbol), global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, exchange), global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, type));
            }
            catch (global::System.Exception __ex) {
                // Every CLR exception is caught here so that it does not unwind through the native
                // JNI frame. ThrowExisting hands it to the JNI environment, so Java sees it as a
                // thrown exception once this method returns.
                __env.ThrowExisting(__ex);
            }
        }

        /// <summary>
        /// Same unwrap, convert and call pattern with the single alias string, ending in the same
        /// exception hand-off.
        /// </summary>
        private static void unsubscribe1(global::System.IntPtr @__envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj, global::net.sf.jni4net.utils.JniLocalHandle @alias) {
            global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(@__envp);
            try {
                global::DallaNix.Adapter.Tt.ITtProvider @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Tt.ITtProvider>(@__env, @__obj);
                @__real.unsubscribe(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, @alias));
            }
            catch (global::System.Exception __ex) {
                __env.ThrowExisting(__ex);
            }
        }

        /// <summary>
        /// Returns a JNI handle rather than a CLR string, because the value goes back to Java.
        /// </summary>
        private static global::net.sf.jni4net.utils.JniHandle format_price2(global::System.IntPtr @__envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj, global::net.sf.jni4net.utils.JniLocalHandle @alias, double price) {
            global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(@__envp);
            // Starts as the default handle, so the method still has a value to return when the
            // call throws and the exception set by ThrowExisting is pending on the Java side.
            global::net.sf.jni4net.utils.JniHandle @__return = default(global::net.sf.jni4net.utils.JniHandle);
            try {
                global::DallaNix.Adapter.Tt.ITtProvider @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Tt.ITtProvider>(@__env, @__obj);
                // Converts alias into a CLR string, passes price straight through, then converts
                // the CLR result back with StrongC2JString.
                @__return = global::net.sf.jni4net.utils.Convertor.StrongC2JString(@__env, @__real.format_price(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, @alias), price));
            }
            catch (global::System.Exception __ex) {
                __env.ThrowExisting(__ex);
            }
            // Reached on both paths: it returns the converted string on success and the default
            // handle after an exception.
            return @__return;
        }

        /// <summary>
        /// Takes only the env pointer and the object handle because fini has no parameters; the
        /// call goes straight to the resolved implementation.
        /// </summary>
        private static void fini3(global::System.IntPtr @__envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj) {
            global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(@__envp);
            try {
                global::DallaNix.Adapter.Tt.ITtProvider @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Tt.ITtProvider>(@__env, @__obj);
                @__real.fini();
            }
            catch (global::System.Exception __ex) {
                __env.ThrowExisting(__ex);
            }
        }

        /// <summary>
        /// Same shape as fini3, calling shut_down on the resolved implementation.
        /// </summary>
        private static void shut_down4(global::System.IntPtr @__envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj) {
            global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(@__envp);
            try {
                global::DallaNix.Adapter.Tt.ITtProvider @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Tt.ITtProvider>(@__env, @__obj);
                @__real.shut_down();
            }
            catch (global::System.Exception __ex) {
                __env.ThrowExisting(__ex);
            }
        }

        /// <summary>
        /// The primitive arguments (isBuy, limitPrice, stopPrice, qty) arrive as plain C# values
        /// and pass through unchanged; only the alias and duration handles need StrongJ2CString.
        /// </summary>
        private static void send_order5(global::System.IntPtr @__envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj, global::net.sf.jni4net.utils.JniLocalHandle @alias, bool isBuy, double limitPrice, double stopPrice, int qty, global::net.sf.jni4net.utils.JniLocalHandle duration) {
            global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(@__envp);
            try {
                global::DallaNix.Adapter.Tt.ITtProvider @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Tt.ITtProvider>(@__env, @__obj);
                // Arguments are passed in the same positional order as the JNI descriptor
                // registered for send_order5.
                @__real.send_order(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, @alias), isBuy, limitPrice, stopPrice, qty, global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, duration));
            }
            catch (global::System.Exception __ex) {
                __env.ThrowExisting(__ex);
            }
        }

        /// <summary>
        /// orderId arrives as a handle and is converted like alias; price arrives as a double and
        /// is passed through as is.
        /// </summary>
        private static void ModifyOrderPrice6(global::System.IntPtr @__envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj, global::net.sf.jni4net.utils.JniLocalHandle @alias, global::net.sf.jni4net.utils.JniLocalHandle orderId, double price) {
            global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(@__envp);
            try {
                global::DallaNix.Adapter.Tt.ITtProvider @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Tt.ITtProvider>(@__env, @__obj);
                @__real.ModifyOrderPrice(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, @alias), global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, orderId), price);
            }
            catch (global::System.Exception __ex) {
                __env.ThrowExisting(__ex);
            }
        }

        /// <summary>
        /// Counterpart of ModifyOrderPrice6 with an int quantity in the last slot.
        /// </summary>
        private static void ModifyOrderSize7(global::System.IntPtr @__envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj, global::net.sf.jni4net.utils.JniLocalHandle @alias, global::net.sf.jni4net.utils.JniLocalHandle orderId, int quantity) {
            global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(@__envp);
            try {
                global::DallaNix.Adapter.Tt.ITtProvider @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Tt.ITtProvider>(@__env, @__obj);
                @__real.ModifyOrderSize(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, @alias), global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, orderId), quantity);
            }
            catch (global::System.Exception __ex) {
                __env.ThrowExisting(__ex);
            }
        }

        /// <summary>
        /// Converts both alias and oid to CLR strings before calling cancel_order.
        /// </summary>
        private static void cancel_order8(global::System.IntPtr @__envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj, global::net.sf.jni4net.utils.JniLocalHandle @alias, global::net.sf.jni4net.utils.JniLocalHandle oid) {
            global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(@__envp);
            try {
                global::DallaNix.Adapter.Tt.ITtProvider @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Tt.ITtProvider>(@__env, @__obj);
                @__real.cancel_order(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, @alias), global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, oid));
            }
            catch (global::System.Exception __ex) {
                __env.ThrowExisting(__ex);
            }
        }

        /// <summary>
        /// One string handle is converted, then cancel_all is called on the resolved
        /// implementation.
        /// </summary>
        private static void cancel_all9(global::System.IntPtr @__envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj, global::net.sf.jni4net.utils.JniLocalHandle @alias) {
            global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(@__envp);
            try {
                global::DallaNix.Adapter.Tt.ITtProvider @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Tt.ITtProvider>(@__env, @__obj);
                @__real.cancel_all(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, @alias));
            }
            catch (global::System.Exception __ex) {
                __env.ThrowExisting(__ex);
            }
        }

        /// <summary>
        /// Same one-string pattern as cancel_all9, calling close_positions.
        /// </summary>
        private static void close_positions10(global::System.IntPtr @__envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj, global::net.sf.jni4net.utils.JniLocalHandle @alias) {
            global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(@__envp);
            try {
                global::DallaNix.Adapter.Tt.ITtProvider @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Tt.ITtProvider>(@__env, @__obj);
                @__real.close_positions(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, @alias));
            }
            catch (global::System.Exception __ex) {
                __env.ThrowExisting(__ex);
            }
        }

        /// <summary>
        /// Converts both credential handles to CLR strings and passes isDemo through as a bool.
        /// </summary>
        private static void Connect11(global::System.IntPtr @__envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj, global::net.sf.jni4net.utils.JniLocalHandle aUserName, global::net.sf.jni4net.utils.JniLocalHandle aPassword, bool isDemo) {
            global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(@__envp);
            try {
                global::DallaNix.Adapter.Tt.ITtProvider @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Tt.ITtProvider>(@__env, @__obj);
                @__real.Connect(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, aUserName), global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, aPassword), isDemo);
            }
            catch (global::System.Exception __ex) {
                __env.ThrowExisting(__ex);
            }
        }

        /// <summary>
        /// The int hWnd needs no conversion; only the object handle is resolved before the call.
        /// </summary>
        private static void drag_and_drop12(global::System.IntPtr @__envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj, int hWnd) {
            global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(@__envp);
            try {
                global::DallaNix.Adapter.Tt.ITtProvider @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Tt.ITtProvider>(@__env, @__obj);
                @__real.drag_and_drop(hWnd);
            }
            catch (global::System.Exception __ex) {
                __env.ThrowExisting(__ex);
            }
        }
        
        /// <summary>
        /// Factory that jni4net uses to build an __ITtProvider proxy for a given environment.
        /// Because it is nested in the class, it can reach the private constructor.
        /// </summary>
        internal sealed class ContructionHelper : global::net.sf.jni4net.utils.IConstructionHelper {
            
            /// <summary>
            /// Returns a new proxy on each call; nothing is cached here.
            /// </summary>
            public global::net.sf.jni4net.jni.IJvmProxy CreateProxy(global::net.sf.jni4net.jni.JNIEnv @__env) {
                return new global::DallaNix.Adapter.Tt.__ITtProvider(@__env);
            }
        }
    }
}
