/*
 * Lets .NET code and the JVM reach the same order through jni4net. IOrder_ hands out the Java
 * class object that __IOrder stores once InitJNI has run. __IOrder works in two directions. Its
 * fifteen getters call the matching Java methods through method IDs cached by InitJNI. Its static
 * callbacks, listed by __Init, let Java read a .NET IOrder, converting strings each way. InitJNI
 * must have run before any getter or _class is read, because they all depend on the static fields
 * it fills.
 */
namespace DallaNix.Adapter
{
    using System;
    using net.sf.jni4net.attributes;
    
    
    /// <summary>
    /// Public holder with no state of its own; every read forwards to the class object stored in
    /// __IOrder.
    /// </summary>
    public class IOrder_
    {
        
        /// <summary>
        /// Returns null until InitJNI has stored the class, because staticClass is a static
        /// reference field with no initializer.
        /// </summary>
        public static global::java.lang.Class _class
        {
            get
            {
                return global::DallaNix.Adapter.__IOrder.staticClass;
            }
        }
    }
}
namespace DallaNix.Adapter
{
    using DallaNix.Adapter;
    using System;
    using net.sf.jni4net.jni;
    
    
    /// <summary>
    /// Ties IOrder to this proxy type and to IOrder_ for jni4net, in both the Java-proxy and
    /// CLR-wrapper directions.
    /// </summary>
    [global::net.sf.jni4net.attributes.JavaProxyAttribute(typeof(global::DallaNix.Adapter.IOrder), typeof(global::DallaNix.Adapter.IOrder_))]
    [global::net.sf.jni4net.attributes.ClrWrapperAttribute(typeof(global::DallaNix.Adapter.IOrder), typeof(global::DallaNix.Adapter.IOrder_))]
    internal sealed class __IOrder : global::java.lang.Object, IOrder
    {
        
        /// <summary>
        /// Java class this proxy binds to, set once by InitJNI and read by IOrder_._class and by
        /// every method-ID lookup. The new modifier hides the inherited static of the same name, so
        /// this type keeps its own class.
        /// </summary>
        internal new static global::java.lang.Class staticClass;
        
        /// <summary>
        /// Method IDs for the Java getters, one per property, filled by InitJNI. Until then each
        /// holds its default value, and a getter called that early has no valid method to invoke.
        /// </summary>
        internal static MethodId j4n_Id0;
        
        internal static MethodId j4n_Contract1;
        
        internal static MethodId j4n_IsWorking2;
        
        internal static MethodId j4n_IsCancelled3;
        
        internal static MethodId j4n_IsFilled4;
        
        internal static MethodId j4n_IsBuySide5;
        
        internal static MethodId j4n_LimitPrice6;
        
        internal static MethodId j4n_StopPrice7;
        
        internal static MethodId j4n_TotalQuantity8;
        
        internal static MethodId j4n_RemainingQuantity9;
        
        internal static MethodId j4n_OrderType10;
        
        internal static MethodId j4n_Duration11;
        
        internal static MethodId j4n_Status12;
        
        internal static MethodId j4n_CreationTime13;
        
        internal static MethodId j4n_LastUpdateTime14;
        
        /// <summary>
        /// Private, so instances come only through ContructionHelper below; the base constructor
        /// binds the proxy to the given JNI environment, which the getters later read back as Env.
        /// </summary>
        private __IOrder(global::net.sf.jni4net.jni.JNIEnv @__env) : 
                base(@__env)
        {
        }

        /// <summary>
        /// Reads the id from the Java object: look up the environment, open a local frame, call
        /// Java getId, then copy the resulting Java string into a .NET string.
        /// </summary>
        public string Id
        {
            get
            {
                // Env is the environment this proxy was created with; every call in this getter
                // goes through it.
                global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
                // Opens a local reference frame with room for 10 references. The Java string
                // returned below is a local reference that is released when the frame is disposed,
                // so it has to be converted before the using block ends.
                using (new global::net.sf.jni4net.jni.LocalFrame(@__env, 10))
                {
                    // Calls getId on the wrapped Java object through the cached ID and gets back a
                    // raw handle to a java.lang.String.
                    global::net.sf.jni4net.utils.JniLocalHandle @__return = @__env.CallObjectMethodPtr(this, global::DallaNix.Adapter.__IOrder.j4n_Id0);
                    // Copies the Java string into a .NET string while the handle is still valid
                    // inside the frame; after disposal only the .NET copy remains usable.
                    string @__unboxedReturn = global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, @__return);
                    return @__unboxedReturn;
                }
            }
        }
        
        /// <summary>
        /// Same path as Id, but calls Java getContract; the .NET string is copied out before the
        /// frame releases the Java reference.
        /// </summary>
        public string Contract
        {
            get
            {
                global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
                using (new global::net.sf.jni4net.jni.LocalFrame(@__env, 10))
                {
                    global::net.sf.jni4net.utils.JniLocalHandle @__return = @__env.CallObjectMethodPtr(this, global::DallaNix.Adapter.__IOrder.j4n_Contract1);
                    string @__unboxedReturn = global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, @__return);
                    return @__unboxedReturn;
                }
            }
        }
        
        /// <summary>
        /// Boolean getters need no conversion, because CallBooleanMethod already yields a .NET bool
        /// and the cast below leaves it unchanged. The frame is still opened, so any local
        /// references made during the call are freed.
        /// </summary>
        public bool IsWorking
        {
            get
            {
                global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
                using (new global::net.sf.jni4net.jni.LocalFrame(@__env, 10))
                {
                    bool @__return = @__env.CallBooleanMethod(this, global::DallaNix.Adapter.__IOrder.j4n_IsWorking2);
                    bool @__unboxedReturn = ((bool)(@__return));
                    return @__unboxedReturn;
                }
            }
        }
        
        /// <summary>
        /// Calls Java isCancelled (signature ()Z), following the IsWorking pattern.
        /// </summary>
        public bool IsCancelled
        {
            get
            {
                global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
                using (new global::net.sf.jni4net.jni.LocalFrame(@__env, 10))
                {
                    bool @__return = @__env.CallBooleanMethod(this, global::DallaNix.Adapter.__IOrder.j4n_IsCancelled3);
                    bool @__unboxedReturn = ((bool)(@__return));
                    return @__unboxedReturn;
                }
            }
        }
        
        /// <summary>
        /// Calls Java isFilled (signature ()Z), following the IsWorking pattern.
        /// </summary>
        public bool IsFilled
        {
            get
            {
                global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
                using (new global::net.sf.jni4net.jni.LocalFrame(@__env, 10))
                {
                    bool @__return = @__env.CallBooleanMethod(this, global::DallaNix.Adapter.__IOrder.j4n_IsFilled4);
                    bool @__unboxedReturn = ((bool)(@__return));
                    return @__unboxedReturn;
                }
            }
        }
        
        /// <summary>
        /// Calls Java isBuySide (signature ()Z), following the IsWorking pattern.
        /// </summary>
        public bool IsBuySide
        {
            get
            {
                global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
                using (new global::net.sf.jni4net.jni.LocalFrame(@__env, 10))
                {
                    bool @__return = @__env.CallBooleanMethod(this, global::DallaNix.Adapter.__IOrder.j4n_IsBuySide5);
                    bool @__unboxedReturn = ((bool)(@__return));
                    return @__unboxedReturn;
                }
            }
        }
        
        /// <summary>
        /// Calls Java getLimitPrice (signature ()D). The result arrives as a primitive double, so
        /// nothing is converted or released; a Java 101.25 comes back as 101.25.
        /// </summary>
        public double LimitPrice
        {
            get
            {
                global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
                using (new global::net.sf.jni4net.jni.LocalFrame(@__env, 10))
                {
                    double @__return = @__env.CallDoubleMethod(this, global::DallaNix.Adapter.__IOrder.j4n_LimitPrice6);
                    double @__unboxedReturn = ((double)(@__return));
                    return @__unboxedReturn;
                }
            }
        }
        
        /// <summary>
        /// Calls Java getStopPrice (signature ()D), following the LimitPrice pattern.
        /// </summary>
        public double StopPrice
        {
            get
            {
                global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
                using (new global::net.sf.jni4net.jni.LocalFrame(@__env, 10))
                {
                    double @__return = @__env.CallDoubleMethod(this, global::DallaNix.Adapter.__IOrder.j4n_StopPrice7);
                    double @__unboxedReturn = ((double)(@__return));
                    return @__unboxedReturn;
                }
            }
        }
        
        /// <summary>
        /// Calls Java getTotalQuantity (signature ()I). Java int and .NET int are both 32-bit
        /// signed, so the value is returned as is; 500 stays 500.
        /// </summary>
        public int TotalQuantity
        {
            get
            {
                global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
                using (new global::net.sf.jni4net.jni.LocalFrame(@__env, 10))
                {
                    int @__return = @__env.CallIntMethod(this, global::DallaNix.Adapter.__IOrder.j4n_TotalQuantity8);
                    return @__return;
                }
            }
        }
        
        /// <summary>
        /// Calls Java getRemainingQuantity (signature ()I), following the TotalQuantity pattern.
        /// </summary>
        public int RemainingQuantity
        {
            get
            {
                global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
                using (new global::net.sf.jni4net.jni.LocalFrame(@__env, 10))
                {
                    int @__return = @__env.CallIntMethod(this, global::DallaNix.Adapter.__IOrder.j4n_RemainingQuantity9);
                    return @__return;
                }
            }
        }
        
        /// <summary>
        /// Calls Java getOrderType and converts the String handle inside the frame, following the
        /// Id pattern.
        /// </summary>
        public string OrderType
        {
            get
            {
                global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
                using (new global::net.sf.jni4net.jni.LocalFrame(@__env, 10))
                {
                    global::net.sf.jni4net.utils.JniLocalHandle @__return = @__env.CallObjectMethodPtr(this, global::DallaNix.Adapter.__IOrder.j4n_OrderType10);
                    string @__unboxedReturn = global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, @__return);
                    return @__unboxedReturn;
                }
            }
        }
        
        /// <summary>
        /// Calls Java getDuration and converts the String handle inside the frame, following the Id
        /// pattern.
        /// </summary>
        public string Duration
        {
            get
            {
                global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
                using (new global::net.sf.jni4net.jni.LocalFrame(@__env, 10))
                {
                    global::net.sf.jni4net.utils.JniLocalHandle @__return = @__env.CallObjectMethodPtr(this, global::DallaNix.Adapter.__IOrder.j4n_Duration11);
                    string @__unboxedReturn = global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, @__return);
                    return @__unboxedReturn;
                }
            }
        }
        
        /// <summary>
        /// Calls Java getStatus and converts the String handle inside the frame, following the Id
        /// pattern.
        /// </summary>
        public string Status
        {
            get
            {
                global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
                using (new global::net.sf.jni4net.jni.LocalFrame(@__env, 10))
                {
                    global::net.sf.jni4net.utils.JniLocalHandle @__return = @__env.CallObjectMethodPtr(this, global::DallaNix.Adapter.__IOrder.j4n_Status12);
                    string @__unboxedReturn = global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, @__return);
                    return @__unboxedReturn;
                }
            }
        }
        
        /// <summary>
        /// Calls Java getCreationTime (signature ()J). Both sides use a 64-bit signed value, which
        /// is returned unchanged; no unit conversion happens here.
        /// </summary>
        public long CreationTime
        {
            get
            {
                global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
                using (new global::net.sf.jni4net.jni.LocalFrame(@__env, 10))
                {
                    long @__return = @__env.CallLongMethod(this, global::DallaNix.Adapter.__IOrder.j4n_CreationTime13);
                    return @__return;
                }
            }
        }
        
        /// <summary>
        /// Calls Java getLastUpdateTime (signature ()J), following the CreationTime pattern.
        /// </summary>
        public long LastUpdateTime
        {
            get
            {
                global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
                using (new global::net.sf.jni4net.jni.LocalFrame(@__env, 10))
                {
                    long @__return = @__env.CallLongMethod(this, global::DallaNix.Adapter.__IOrder.j4n_LastUpdateTime14);
                    return @__return;
                }
            }
        }

        private static void InitJNI(global::net.sf.jni4net.jni.JNIEnv @__env, global::java.lang.Class @__class)
        {
            // Assigned first because every GetMethodID call below reads staticClass.
            global::DallaNix.Adapter.__IOrder.staticClass = @__class;
            global::DallaNix.Adapter.__IOrder.j4n_Id0 = @__env.GetMethodID(global::DallaNix.Adapter.__IOrder.staticClass, "getId", "()Ljava/lang/String;");
            global::DallaNix.Adapter.__IOrder.j4n_Contract1 = @__env.GetMethodID(global::DallaNix.Adapter.__IOrder.staticClass, "getContract", "()Ljava/lang/String;");
            global::DallaNix.Adapter.__IOrder.j4n_IsWorking2 = @__env.GetMethodID(global::DallaNix.Adapter.__IOrder.staticClass, "isWorking", "()Z");
            global::DallaNix.Adapter.__IOrder.j4n_IsCancelled3 = @__env.GetMethodID(global::DallaNix.Adapter.__IOrder.staticClass, "isCancelled", "()Z");
            global::DallaNix.Adapter.__IOrder.j4n_IsFilled4 = @__env.GetMethodID(global::DallaNix.Adapter.__IOrder.staticClass, "isFilled", "()Z");
            global::DallaNix.Adapter.__IOrder.j4n_IsBuySide5 = @__env.GetMethodID(global::DallaNix.Adapter.__IOrder.staticClass, "isBuySide", "()Z");
            global::DallaNix.Adapter.__IOrder.j4n_LimitPrice6 = @__env.GetMethodID(global::DallaNix.Adapter.__IOrder.staticClass, "getLimitPrice", "()D");
            global::DallaNix.Adapter.__IOrder.j4n_StopPrice7 = @__env.GetMethodID(global::DallaNix.Adapter.__IOrder.staticClass, "getStopPrice", "()D");
            global::DallaNix.Adapter.__IOrder.j4n_TotalQuantity8 = @__env.GetMethodID(global::DallaNix.Adapter.__IOrder.staticClass, "getTotalQuantity", "()I");
            global::DallaNix.Adapter.__IOrder.j4n_RemainingQuantity9 = @__env.GetMethodID(global::DallaNix.Adapter.__IOrder.staticClass, "getRemainingQuantity", "()I");
            global::DallaNix.Adapter.__IOrder.j4n_OrderType10 = @__env.GetMethodID(global::DallaNix.Adapter.__IOrder.staticClass, "getOrderType", "()Ljava/lang/String;");
            global::DallaNix.Adapter.__IOrder.j4n_Duration11 = @__env.GetMethodID(global::DallaNix.Adapter.__IOrder.staticClass, "getDuration", "()Ljava/lang/String;");
            global::DallaNix.Adapter.__IOrder.j4n_Status12 = @__env.GetMethodID(global::DallaNix.Adapter.__IOrder.staticClass, "getStatus", "()Ljava/lang/String;");
            global::DallaNix.Adapter.__IOrder.j4n_CreationTime13 = @__env.GetMethodID(global::DallaNix.Adapter.__IOrder.staticClass, "getCreationTime", "()J");
            global::DallaNix.Adapter.__IOrder.j4n_LastUpdateTime14 = @__env.GetMethodID(global::DallaNix.Adapter.__IOrder.staticClass, "getLastUpdateTime", "()J");
        }
        
        /// <summary>
        /// Builds the table that routes Java calls back into .NET. Each entry pairs a Java method
        /// name and signature with the name of a static callback on __IOrder. The second string,
        /// such as "Id0", has to name a method declared below, and that method's return type has to
        /// fit the signature.
        /// </summary>
        private static global::System.Collections.Generic.List<global::net.sf.jni4net.jni.JNINativeMethod> @__Init(global::net.sf.jni4net.jni.JNIEnv @__env, global::java.lang.Class @__class)
        {
            // Callback names are resolved against this type, so each callback must be a member of
            // __IOrder.
            global::System.Type @__type = typeof(__IOrder);
            global::System.Collections.Generic.List<global::net.sf.jni4net.jni.JNINativeMethod> @__methods = new global::System.Collections.Generic.List<global::net.sf.jni4net.jni.JNINativeMethod>();
            // For example, Java getId with signature ()Ljava/lang/String; is served by Id0, which
            // returns a JniHandle to a Java string.
            @__methods.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "getId", "Id0", "()Ljava/lang/String;"));
            @__methods.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "getContract", "Contract1", "()Ljava/lang/String;"));
            @__methods.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "isWorking", "IsWorking2", "()Z"));
            @__methods.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "isCancelled", "IsCancelled3", "()Z"));
            @__methods.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "isFilled", "IsFilled4", "()Z"));
            @__methods.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "isBuySide", "IsBuySide5", "()Z"));
            @__methods.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "getLimitPrice", "LimitPrice6", "()D"));
            @__methods.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "getStopPrice", "StopPrice7", "()D"));
            @__methods.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "getTotalQuantity", "TotalQuantity8", "()I"));
            @__methods.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "getRemainingQuantity", "RemainingQuantity9", "()I"));
            @__methods.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "getOrderType", "OrderType10", "()Ljava/lang/String;"));
            @__methods.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "getDuration", "Duration11", "()Ljava/lang/String;"));
            @__methods.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "getStatus", "Status12", "()Ljava/lang/String;"));
            @__methods.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "getCreationTime", "CreationTime13", "()J"));
            @__methods.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "getLastUpdateTime", "LastUpdateTime14", "()J"));
            // Returns fifteen entries, one for each Java getter looked up in InitJNI.
            return @__methods;
        }
        
        /// <summary>
        /// Runs when Java calls getId on an object backed by a .NET IOrder. It wraps the raw
        /// environment pointer, resolves the Java object handle to that IOrder, reads Id and
        /// returns it as a Java string handle.
        /// </summary>
        private static global::net.sf.jni4net.utils.JniHandle Id0(global::System.IntPtr @__envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj)
        {
            // The callback receives a raw pointer rather than a JNIEnv, so it is wrapped before
            // any conversion can run.
            global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(@__envp);
            // Starts as the default handle, which is what goes back to Java if the try block
            // throws.
            global::net.sf.jni4net.utils.JniHandle @__return = default(global::net.sf.jni4net.utils.JniHandle);
            try
            {
                // Resolves the Java-side object to its .NET IOrder; a failure here lands in the
                // catch below, just like a failure in the property itself.
                global::DallaNix.Adapter.IOrder @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.IOrder>(@__env, @__obj);
                // Converts the .NET string to a Java string handle for the JVM to receive.
                @__return = ((global::net.sf.jni4net.utils.JniHandle)(global::net.sf.jni4net.utils.Convertor.StrongC2JString(@__env, @__real.Id)));
            }
            catch (global::System.Exception __dotNetException)
            {
                // Hands the .NET exception to the JVM as a pending exception instead of letting it
                // unwind through the native call. The default handle set above is returned
                // alongside it.
                @__env.ThrowExisting(__dotNetException);
            }
            
            return @__return;
        }
        
        /// <summary>
        /// Callback for Java getContract, with the same steps and failure handling as Id0.
        /// </summary>
        private static global::net.sf.jni4net.utils.JniHandle Contract1(global::System.IntPtr @__envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj)
        {
            global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(@__envp);
            global::net.sf.jni4net.utils.JniHandle @__return = default(global::net.sf.jni4net.utils.JniHandle);
            try
            {
                global::DallaNix.Adapter.IOrder @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.IOrder>(@__env, @__obj);
                @__return = ((global::net.sf.jni4net.utils.JniHandle)(global::net.sf.jni4net.utils.Convertor.StrongC2JString(@__env, @__real.Contract)));
            }
            catch (global::System.Exception __dotNetException)
            {
                @__env.ThrowExisting(__dotNetException);
            }
            
            return @__return;
        }
        
        /// <summary>
        /// Callback for Java isWorking. It returns false when resolving the object or reading the
        /// property throws, and the exception is left pending for Java to see.
        /// </summary>
        private static bool IsWorking2(global::System.IntPtr @__envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj)
        {
            global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(@__envp);
            bool @__return = false;
            try
            {
                global::DallaNix.Adapter.IOrder @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.IOrder>(@__env, @__obj);
                @__return = @__real.IsWorking;
            }
            catch (global::System.Exception __dotNetException)
            {
                @__env.ThrowExisting(__dotNetException);
            }
            
            return @__return;
        }
        
        /// <summary>
        /// Callback for Java isCancelled, with the same steps and false-on-failure handling as
        /// IsWorking2.
        /// </summary>
        private static bool IsCancelled3(global::System.IntPtr @__envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj)
        {
            global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(@__envp);
            bool @__return = false;
            try
            {
                global::DallaNix.Adapter.IOrder @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.IOrder>(@__env, @__obj);
                @__return = @__real.IsCancelled;
            }
            catch (global::System.Exception __dotNetException)
            {
                @__env.ThrowExisting(__dotNetException);
            }
            
            return @__return;
        }
        
        /// <summary>
        /// Callback for Java isFilled, with the same steps and false-on-failure handling as
        /// IsWorking2.
        /// </summary>
        private static bool IsFilled4(global::System.IntPtr @__envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj)
        {
            global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(@__envp);
            bool @__return = false;
            try
            {
                global::DallaNix.Adapter.IOrder @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.IOrder>(@__env, @__obj);
                @__return = @__real.IsFilled;
            }
            catch (global::System.Exception __dotNetException)
            {
                @__env.ThrowExisting(__dotNetException);
            }
            
            return @__return;
        }
        
        /// <summary>
        /// Callback for Java isBuySide, with the same steps and false-on-failure handling as
        /// IsWorking2.
        /// </summary>
        private static bool IsBuySide5(global::System.IntPtr @__envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj)
        {
            global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(@__envp);
            bool @__return = false;
            try
            {
                global::DallaNix.Adapter.IOrder @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.IOrder>(@__env, @__obj);
                @__return = @__real.IsBuySide;
            }
            catch (global::System.Exception __dotNetException)
            {
                @__env.ThrowExisting(__dotNetException);
            }
            
            return @__return;
        }
        
        /// <summary>
        /// Callback for Java getLimitPrice. The double cast keeps the value as is, and 0.0 is
        /// returned with a pending exception if the property throws.
        /// </summary>
        private static double LimitPrice6(global::System.IntPtr @__envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj)
        {
            global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(@__envp);
            double @__return = default(double);
            try
            {
                global::DallaNix.Adapter.IOrder @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.IOrder>(@__env, @__obj);
                @__return = ((double)(@__real.LimitPrice));
            }
            catch (global::System.Exception __dotNetException)
            {
                @__env.ThrowExisting(__dotNetException);
            }
            
            return @__return;
        }
        
        /// <summary>
        /// Callback for Java getStopPrice, following LimitPrice6.
        /// </summary>
        private static double StopPrice7(global::System.IntPtr @__envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj)
        {
            global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(@__envp);
            double @__return = default(double);
            try
            {
                global::DallaNix.Adapter.IOrder @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.IOrder>(@__env, @__obj);
                @__return = ((double)(@__real.StopPrice));
            }
            catch (global::System.Exception __dotNetException)
            {
                @__env.ThrowExisting(__dotNetException);
            }
            
            return @__return;
        }
        
        /// <summary>
        /// Callback for Java getTotalQuantity. If the .NET property throws, __return stays 0, and
        /// Java sees the pending exception rather than using that 0.
        /// </summary>
        private static int TotalQuantity8(global::System.IntPtr @__envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj)
        {
            global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(@__envp);
            int @__return = default(int);
            try
            {
                global::DallaNix.Adapter.IOrder @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.IOrder>(@__env, @__obj);
                @__return = @__real.TotalQuantity;
            }
            catch (global::System.Exception __dotNetException)
            {
                @__env.ThrowExisting(__dotNetException);
            }
            
            return @__return;
        }
        
        /// <summary>
        /// Callback for Java getRemainingQuantity, following TotalQuantity8.
        /// </summary>
        private static int RemainingQuantity9(global::System.IntPtr @__envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj)
        {
            global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(@__envp);
            int @__return = default(int);
            try
            {
                global::DallaNix.Adapter.IOrder @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.IOrder>(@__env, @__obj);
                @__return = @__real.RemainingQuantity;
            }
            catch (global::System.Exception __dotNetException)
            {
                @__env.ThrowExisting(__dotNetException);
            }
            
            return @__return;
        }
        
        /// <summary>
        /// Callback for Java getOrderType, converting the .NET string to a Java string as Id0 does.
        /// </summary>
        private static global::net.sf.jni4net.utils.JniHandle OrderType10(global::System.IntPtr @__envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj)
        {
            global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(@__envp);
            global::net.sf.jni4net.utils.JniHandle @__return = default(global::net.sf.jni4net.utils.JniHandle);
            try
            {
                global::DallaNix.Adapter.IOrder @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.IOrder>(@__env, @__obj);
                @__return = ((global::net.sf.jni4net.utils.JniHandle)(global::net.sf.jni4net.utils.Convertor.StrongC2JString(@__env, @__real.OrderType)));
            }
            catch (global::System.Exception __dotNetException)
            {
                @__env.ThrowExisting(__dotNetException);
            }
            
            return @__return;
        }
        
        /// <summary>
        /// Callback for Java getDuration, converting the .NET string to a Java string as Id0 does.
        /// </summary>
        private static global::net.sf.jni4net.utils.JniHandle Duration11(global::System.IntPtr @__envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj)
        {
            global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(@__envp);
            global::net.sf.jni4net.utils.JniHandle @__return = default(global::net.sf.jni4net.utils.JniHandle);
            try
            {
                global::DallaNix.Adapter.IOrder @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.IOrder>(@__env, @__obj);
                @__return = ((global::net.sf.jni4net.utils.JniHandle)(global::net.sf.jni4net.utils.Convertor.StrongC2JString(@__env, @__real.Duration)));
            }
            catch (global::System.Exception __dotNetException)
            {
                @__env.ThrowExisting(__dotNetException);
            }
            
            return @__return;
        }
        
        /// <summary>
        /// Callback for Java getStatus, converting the .NET string to a Java string as Id0 does.
        /// </summary>
        private static global::net.sf.jni4net.utils.JniHandle Status12(global::System.IntPtr @__envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj)
        {
            global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(@__envp);
            global::net.sf.jni4net.utils.JniHandle @__return = default(global::net.sf.jni4net.utils.JniHandle);
            try
            {
                global::DallaNix.Adapter.IOrder @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.IOrder>(@__env, @__obj);
                @__return = ((global::net.sf.jni4net.utils.JniHandle)(global::net.sf.jni4net.utils.Convertor.StrongC2JString(@__env, @__real.Status)));
            }
            catch (global::System.Exception __dotNetException)
            {
                @__env.ThrowExisting(__dotNetException);
            }
            
            return @__return;
        }
        
        /// <summary>
        /// Callback for Java getCreationTime. It passes the 64-bit value through unchanged, or
        /// returns 0 with a pending exception if the property throws.
        /// </summary>
        private static long CreationTime13(global::System.IntPtr @__envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj)
        {
            global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(@__envp);
            long @__return = default(long);
            try
            {
                global::DallaNix.Adapter.IOrder @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.IOrder>(@__env, @__obj);
                @__return = @__real.CreationTime;
            }
            catch (global::System.Exception __dotNetException)
            {
                @__env.ThrowExisting(__dotNetException);
            }
            
            return @__return;
        }
        
        /// <summary>
        /// Callback for Java getLastUpdateTime, following CreationTime13.
        /// </summary>
        private static long LastUpdateTime14(global::System.IntPtr @__envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj)
        {
            global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(@__envp);
            long @__return = default(long);
            try
            {
                global::DallaNix.Adapter.IOrder @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.IOrder>(@__env, @__obj);
                @__return = @__real.LastUpdateTime;
            }
            catch (global::System.Exception __dotNetException)
            {
                @__env.ThrowExisting(__dotNetException);
            }
            
            return @__return;
        }
        
        /// <summary>
        /// Implements IConstructionHelper so proxies can be created from outside the class. It is
        /// the only shown code that calls the private constructor.
        /// </summary>
        internal sealed class ContructionHelper : global::net.sf.jni4net.utils.IConstructionHelper
        {
            /// <summary>
            /// Gives the new proxy the JNIEnv it will use for every later Java call.
            /// </summary>
            public global::net.sf.jni4net.jni.IJvmProxy CreateProxy(global::net.sf.jni4net.jni.JNIEnv @__env)
            {
                return new global::DallaNix.Adapter.__IOrder(@__env);
            }
        }
    }
}
