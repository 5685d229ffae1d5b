/*
 * Bridges an account between the JVM and .NET in both directions. A __IAccount wraps a Java
 * object: each property or method takes its cached method ID and calls into Java through the
 * proxy's JNIEnv, converting strings and listeners on the way. In the other direction, __Init
 * lists native bindings that tie the Java methods to the static methods Id0 to ConvertToMarket7.
 * Each of those finds the .NET IAccount behind the Java receiver and calls it. InitJNI must fill
 * staticClass and the method IDs before any proxy member runs, and the numeric suffix ties each ID
 * field, native entry and static method together.
 */
namespace DallaNix.Adapter{
	[global::net.sf.jni4net.attributes.JavaProxy(typeof(global::DallaNix.Adapter.IAccount), typeof(global::DallaNix.Adapter.IAccount_))]
	[global::net.sf.jni4net.attributes.ClrWrapper(typeof(global::DallaNix.Adapter.IAccount), typeof(global::DallaNix.Adapter.IAccount_))]//interface
	internal sealed class __IAccount
		: java.lang.Object, global::DallaNix.Adapter.IAccount{
		/// <summary>
		/// Private, so within this file new instances come only from ContructionHelper.CreateProxy;
		/// the environment goes to java.lang.Object, whose Env the members read back on every call.
		/// </summary>
		private __IAccount(global::net.sf.jni4net.jni.JNIEnv @__env) : 
				base(@__env) { }
		/// <summary>
		/// The Java class the IDs are resolved against; it stays null until InitJNI stores it.
		/// </summary>
		internal static global::java.lang.Class staticClass;
		/// <summary>
		/// Set once by InitJNI and passed unchanged to every JNI call for Id, so the getter cannot
		/// work before InitJNI has run.
		/// </summary>
		internal static global::net.sf.jni4net.jni.MethodId j4n_Id0;
		public global::System.String Id{
			get{
				global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
				// Disposing the local frame at the end of the block releases the Java local
				// references made inside it, including the returned string reference.
				using(new net.sf.jni4net.jni.LocalFrame(@__env, 10)) {
					// CallObjectMethodPtr yields the raw Java string reference, and
					// StrongJ2CString copies it into a System.String while the frame is still
					// open.
					return global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, @__env.CallObjectMethodPtr(this, j4n_Id0));
				}
			}
		}
		internal static global::net.sf.jni4net.jni.MethodId j4n_Name1;
		/// <summary>
		/// Name, Number and Provider follow the same path as Id, each with its own getter ID.
		/// </summary>
		public global::System.String Name{
			get{
				global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
				using(new net.sf.jni4net.jni.LocalFrame(@__env, 10)) {
					return global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, @__env.CallObjectMethodPtr(this, j4n_Name1));
				}
			}
		}
		internal static global::net.sf.jni4net.jni.MethodId j4n_Number2;
		public global::System.String Number{
			get{
				global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
				using(new net.sf.jni4net.jni.LocalFrame(@__env, 10)) {
					return global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, @__env.CallObjectMethodPtr(this, j4n_Number2));
				}
			}
		}
		internal static global::net.sf.jni4net.jni.MethodId j4n_Provider3;
		public global::System.String Provider{
			get{
				global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
				using(new net.sf.jni4net.jni.LocalFrame(@__env, 10)) {
					return global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, @__env.CallObjectMethodPtr(this, j4n_Provider3));
				}
			}
		}
		internal static global::net.sf.jni4net.jni.MethodId j4n_AddListener4;
		/// <summary>
		/// ParFullC2J turns the .NET listener into a Java-side reference for the call, so the Java
		/// account receives an object it can call back into.
		/// </summary>
		public void AddListener(global::DallaNix.Adapter.Common.IAccountListener aListener){
			global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
			using(new net.sf.jni4net.jni.LocalFrame(@__env, 12)) {
				@__env.CallVoidMethod(this, j4n_AddListener4, global::net.sf.jni4net.utils.Convertor.ParFullC2J<global::DallaNix.Adapter.Common.IAccountListener>(@__env, aListener));
			}
		}
		internal static global::net.sf.jni4net.jni.MethodId j4n_RemoveListener5;
		/// <summary>
		/// Mirrors AddListener, with the same listener conversion and the RemoveListener ID.
		/// </summary>
		public void RemoveListener(global::DallaNix.Adapter.Common.IAccountListener aListener){
			global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
			using(new net.sf.jni4net.jni.LocalFrame(@__env, 12)) {
				@__env.CallVoidMethod(this, j4n_RemoveListener5, global::net.sf.jni4net.utils.Convertor.ParFullC2J<global::DallaNix.Adapter.Common.IAccountListener>(@__env, aListener));
			}
		}
		internal static global::net.sf.jni4net.jni.MethodId j4n_CancelOrder6;
		/// <summary>
		/// ParStrongC2JString converts the .NET order ID into a Java string for the single String
		/// parameter.
		/// </summary>
		public void CancelOrder(global::System.String anOrderId){
			global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
			using(new net.sf.jni4net.jni.LocalFrame(@__env, 12)) {
				@__env.CallVoidMethod(this, j4n_CancelOrder6, global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, anOrderId));
			}
		}
		internal static global::net.sf.jni4net.jni.MethodId j4n_ConvertToMarket7;
		/// <summary>
		/// Same conversion as CancelOrder, sent to the ConvertToMarket ID.
		/// </summary>
		public void ConvertToMarket(global::System.String anOrderId){
			global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
			using(new net.sf.jni4net.jni.LocalFrame(@__env, 12)) {
				@__env.CallVoidMethod(this, j4n_ConvertToMarket7, global::net.sf.jni4net.utils.Convertor.ParStrongC2JString(@__env, anOrderId));
			}
		}
		/// <summary>
		/// Stores the class and resolves all eight method IDs against it. Every proxy member
		/// depends on these fields, so this must run before any of them.
		/// </summary>
		private static void InitJNI(global::net.sf.jni4net.jni.JNIEnv @__env, java.lang.Class @__class){
			staticClass = @__class;
			// The JNI descriptor ()Ljava/lang/String; means no arguments and a String result.
			// Properties map to Java getters, so Id becomes getId. Each name and descriptor must
			// match the Java method exactly, or the lookup fails.
			j4n_Id0 = @__env.GetMethodID(staticClass, "getId", "()Ljava/lang/String;");
			j4n_Name1 = @__env.GetMethodID(staticClass, "getName", "()Ljava/lang/String;");
			j4n_Number2 = @__env.GetMethodID(staticClass, "getNumber", "()Ljava/lang/String;");
			j4n_Provider3 = @__env.GetMethodID(staticClass, "getProvider", "()Ljava/lang/String;");
			// (Ldallanix/adapter/common/IAccountListener;)V takes one listener and returns void.
			// The Java method name keeps the capital A, unlike the getters.
			j4n_AddListener4 = @__env.GetMethodID(staticClass, "AddListener", "(Ldallanix/adapter/common/IAccountListener;)V");
			j4n_RemoveListener5 = @__env.GetMethodID(staticClass, "RemoveListener", "(Ldallanix/adapter/common/IAccountListener;)V");
			// (Ljava/lang/String;)V takes one String and returns void.
			j4n_CancelOrder6 = @__env.GetMethodID(staticClass, "CancelOrder", "(Ljava/lang/String;)V");
			j4n_ConvertToMarket7 = @__env.GetMethodID(staticClass, "ConvertToMarket", "(Ljava/lang/String;)V");
		}
		/// <summary>
		/// Builds the bindings for calls from Java into .NET. Each entry pairs a Java method name
		/// and descriptor with the name of the static method of __type that serves it. Renaming Id0
		/// or any of its siblings therefore means changing the matching string here too.
		/// </summary>
		private static global::System.Collections.Generic.List<global::net.sf.jni4net.jni.JNINativeMethod> @__Init(global::net.sf.jni4net.jni.JNIEnv @__env, java.lang.Class @__class){
			global::System.Type @__type = typeof(global::DallaNix.Adapter.__IAccount);
			global::System.Collections.Generic.List<global::net.sf.jni4net.jni.JNINativeMethod> @__result = new global::System.Collections.Generic.List<global::net.sf.jni4net.jni.JNINativeMethod>();
			// The descriptors repeat those in InitJNI and must match the Java declarations for the
			// binding to apply.
			@__result.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "getId", "Id0", "()Ljava/lang/String;"));
			@__result.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "getName", "Name1", "()Ljava/lang/String;"));
			@__result.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "getNumber", "Number2", "()Ljava/lang/String;"));
			@__result.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "getProvider", "Provider3", "()Ljava/lang/String;"));
			@__result.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "AddListener", "AddListener4", "(Ldallanix/adapter/common/IAccountListener;)V"));
			@__result.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "RemoveListener", "RemoveListener5", "(Ldallanix/adapter/common/IAccountListener;)V"));
			@__result.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "CancelOrder", "CancelOrder6", "(Ljava/lang/String;)V"));
			@__result.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "ConvertToMarket", "ConvertToMarket7", "(Ljava/lang/String;)V"));
			return @__result;
		}
		/// <summary>
		/// Java calls this with a raw environment pointer and the receiver. FullJ2C finds the .NET
		/// IAccount behind that receiver, and its Id goes back as a Java string handle.
		/// </summary>
		private static global::net.sf.jni4net.utils.JniHandle Id0(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj){
			global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
			// If anything below throws, this keeps its default handle, and that default is what
			// Java receives.
			global::net.sf.jni4net.utils.JniHandle __return = default(global::net.sf.jni4net.utils.JniHandle);
			try{
				global::DallaNix.Adapter.IAccount @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.IAccount >(@__env, @__obj);
				__return = global::net.sf.jni4net.utils.Convertor.StrongC2JString(@__env, @__real.Id);
			}catch(global::System.Exception __ex){
				// The .NET exception is handed to ThrowExisting rather than leaving the native
				// call, and execution then reaches the return below.
				@__env.ThrowExisting(__ex);
			}
			return __return;
		}
		/// <summary>
		/// Name1, Number2 and Provider3 repeat Id0 exactly, each reading its own property.
		/// </summary>
		private static global::net.sf.jni4net.utils.JniHandle Name1(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj){
			global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
			global::net.sf.jni4net.utils.JniHandle __return = default(global::net.sf.jni4net.utils.JniHandle);
			try{
				global::DallaNix.Adapter.IAccount @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.IAccount >(@__env, @__obj);
				__return = global::net.sf.jni4net.utils.Convertor.StrongC2JString(@__env, @__real.Name);
			}catch(global::System.Exception __ex){
				@__env.ThrowExisting(__ex);
			}
			return __return;
		}
		private static global::net.sf.jni4net.utils.JniHandle Number2(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj){
			global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
			global::net.sf.jni4net.utils.JniHandle __return = default(global::net.sf.jni4net.utils.JniHandle);
			try{
				global::DallaNix.Adapter.IAccount @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.IAccount >(@__env, @__obj);
				__return = global::net.sf.jni4net.utils.Convertor.StrongC2JString(@__env, @__real.Number);
			}catch(global::System.Exception __ex){
				@__env.ThrowExisting(__ex);
			}
			return __return;
		}
		private static global::net.sf.jni4net.utils.JniHandle Provider3(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj){
			global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
			global::net.sf.jni4net.utils.JniHandle __return = default(global::net.sf.jni4net.utils.JniHandle);
			try{
				global::DallaNix.Adapter.IAccount @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.IAccount >(@__env, @__obj);
				__return = global::net.sf.jni4net.utils.Convertor.StrongC2JString(@__env, @__real.Provider);
			}catch(global::System.Exception __ex){
				@__env.ThrowExisting(__ex);
			}
			return __return;
		}
		/// <summary>
		/// Both the receiver and the listener handle go back to .NET through FullJ2C before the
		/// real AddListener runs. There is no return value, so a failure reaches Java only through
		/// ThrowExisting.
		/// </summary>
		private static void AddListener4(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj, global::net.sf.jni4net.utils.JniLocalHandle @aListener){
			global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
			try{
				global::DallaNix.Adapter.IAccount @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.IAccount >(@__env, @__obj);
				@__real.AddListener(global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Common.IAccountListener>(@__env, @aListener));
			}catch(global::System.Exception __ex){
				@__env.ThrowExisting(__ex);
			}
		}
		/// <summary>
		/// Same as AddListener4, calling RemoveListener on the real account.
		/// </summary>
		private static void RemoveListener5(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj, global::net.sf.jni4net.utils.JniLocalHandle @aListener){
			global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
			try{
				global::DallaNix.Adapter.IAccount @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.IAccount >(@__env, @__obj);
				@__real.RemoveListener(global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.Common.IAccountListener>(@__env, @aListener));
			}catch(global::System.Exception __ex){
				@__env.ThrowExisting(__ex);
			}
		}
		/// <summary>
		/// The order ID arrives as a Java string handle, and StrongJ2CString converts it before
		/// CancelOrder runs.
		/// </summary>
		private static void CancelOrder6(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj, global::net.sf.jni4net.utils.JniLocalHandle @anOrderId){
			global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
			try{
				global::DallaNix.Adapter.IAccount @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.IAccount >(@__env, @__obj);
				@__real.CancelOrder(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, @anOrderId));
			}catch(global::System.Exception __ex){
				@__env.ThrowExisting(__ex);
			}
		}
		/// <summary>
		/// Same conversion as CancelOrder6, then ConvertToMarket on the real account.
		/// </summary>
		private static void ConvertToMarket7(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj, global::net.sf.jni4net.utils.JniLocalHandle @anOrderId){
			global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
			try{
				global::DallaNix.Adapter.IAccount @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.IAccount >(@__env, @__obj);
				@__real.ConvertToMarket(global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, @anOrderId));
			}catch(global::System.Exception __ex){
				@__env.ThrowExisting(__ex);
			}
		}
		/// <summary>
		/// The only code in this file that creates a __IAccount, through the private constructor
		/// and the given environment.
		/// </summary>
		internal sealed class ContructionHelper : global::net.sf.jni4net.utils.IConstructionHelper{
			public global::net.sf.jni4net.jni.IJvmProxy CreateProxy(global::net.sf.jni4net.jni.JNIEnv @__env){
				return new global::DallaNix.Adapter.__IAccount(@__env);
			}
		}
	}//class
}//namespace
