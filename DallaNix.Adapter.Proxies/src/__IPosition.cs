/*
 * Exposes a Java position object to .NET, and a .NET IPosition to Java. Proxy properties call the
 * Java getters through method IDs that InitJNI caches against staticClass. The static methods
 * Size0 to UnrealizedProfitLoss7, bound by the list __Init builds, find the .NET IPosition behind
 * a Java receiver and return its property. Most values are primitives: int, long and double pass
 * through JNI directly, and only Symbol, Currency and Description need string conversion. InitJNI
 * must run before any proxy property is read.
 */
namespace DallaNix.Adapter{
	[global::net.sf.jni4net.attributes.JavaProxy(typeof(global::DallaNix.Adapter.IPosition), typeof(global::DallaNix.Adapter.IPosition_))]
	[global::net.sf.jni4net.attributes.ClrWrapper(typeof(global::DallaNix.Adapter.IPosition), typeof(global::DallaNix.Adapter.IPosition_))]//interface
	internal sealed class __IPosition
		: java.lang.Object, global::DallaNix.Adapter.IPosition{
		/// <summary>
		/// Private, so within this file instances come only from ContructionHelper.CreateProxy.
		/// </summary>
		private __IPosition(global::net.sf.jni4net.jni.JNIEnv @__env) : 
				base(@__env) { }
		/// <summary>
		/// Null until InitJNI stores the class, which also resolves every ID below.
		/// </summary>
		internal static global::java.lang.Class staticClass;
		internal static global::net.sf.jni4net.jni.MethodId j4n_Size0;
		public global::System.Int32 Size{
			get{
				global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
				// The frame wraps primitive calls as well, even though they return no Java
				// reference.
				using(new net.sf.jni4net.jni.LocalFrame(@__env, 10)) {
					// The int from JNI is cast to the same 32-bit type, so the value does not
					// change.
					return (global::System.Int32)@__env.CallIntMethod(this, j4n_Size0);
				}
			}
		}
		internal static global::net.sf.jni4net.jni.MethodId j4n_Id1;
		/// <summary>
		/// Here Id is an int read through getId with descriptor ()I, whereas the account's Id is a
		/// String.
		/// </summary>
		public global::System.Int32 Id{
			get{
				global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
				using(new net.sf.jni4net.jni.LocalFrame(@__env, 10)) {
					return (global::System.Int32)@__env.CallIntMethod(this, j4n_Id1);
				}
			}
		}
		internal static global::net.sf.jni4net.jni.MethodId j4n_Symbol2;
		public global::System.String Symbol{
			get{
				global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
				using(new net.sf.jni4net.jni.LocalFrame(@__env, 10)) {
					// Symbol, Currency and Description are the only string reads: the Java
					// reference is copied into a .NET string before the frame closes.
					return global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, @__env.CallObjectMethodPtr(this, j4n_Symbol2));
				}
			}
		}
		internal static global::net.sf.jni4net.jni.MethodId j4n_Date3;
		public global::System.Int64 Date{
			get{
				global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
				using(new net.sf.jni4net.jni.LocalFrame(@__env, 10)) {
					// getDate returns a Java long, read into Int64 unchanged; this code applies no
					// unit or epoch to it.
					return (global::System.Int64)@__env.CallLongMethod(this, j4n_Date3);
				}
			}
		}
		internal static global::net.sf.jni4net.jni.MethodId j4n_Price4;
		public global::System.Double Price{
			get{
				global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
				using(new net.sf.jni4net.jni.LocalFrame(@__env, 10)) {
					// Price and UnrealizedProfitLoss come back as Java doubles through
					// CallDoubleMethod.
					return (global::System.Double)@__env.CallDoubleMethod(this, j4n_Price4);
				}
			}
		}
		internal static global::net.sf.jni4net.jni.MethodId j4n_Currency5;
		public global::System.String Currency{
			get{
				global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
				using(new net.sf.jni4net.jni.LocalFrame(@__env, 10)) {
					return global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, @__env.CallObjectMethodPtr(this, j4n_Currency5));
				}
			}
		}
		internal static global::net.sf.jni4net.jni.MethodId j4n_Description6;
		public global::System.String Description{
			get{
				global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
				using(new net.sf.jni4net.jni.LocalFrame(@__env, 10)) {
					return global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, @__env.CallObjectMethodPtr(this, j4n_Description6));
				}
			}
		}
		internal static global::net.sf.jni4net.jni.MethodId j4n_UnrealizedProfitLoss7;
		public global::System.Double UnrealizedProfitLoss{
			get{
				global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
				using(new net.sf.jni4net.jni.LocalFrame(@__env, 10)) {
					return (global::System.Double)@__env.CallDoubleMethod(this, j4n_UnrealizedProfitLoss7);
				}
			}
		}
		/// <summary>
		/// Resolves the eight getter IDs. The descriptors ()I, ()J and ()D mean int, long and
		/// double results, and each must match its Java getter exactly or the lookup fails.
		/// </summary>
		private static void InitJNI(global::net.sf.jni4net.jni.JNIEnv @__env, java.lang.Class @__class){
			staticClass = @__class;
			j4n_Size0 = @__env.GetMethodID(staticClass, "getSize", "()I");
			j4n_Id1 = @__env.GetMethodID(staticClass, "getId", "()I");
			j4n_Symbol2 = @__env.GetMethodID(staticClass, "getSymbol", "()Ljava/lang/String;");
			j4n_Date3 = @__env.GetMethodID(staticClass, "getDate", "()J");
			j4n_Price4 = @__env.GetMethodID(staticClass, "getPrice", "()D");
			j4n_Currency5 = @__env.GetMethodID(staticClass, "getCurrency", "()Ljava/lang/String;");
			j4n_Description6 = @__env.GetMethodID(staticClass, "getDescription", "()Ljava/lang/String;");
			j4n_UnrealizedProfitLoss7 = @__env.GetMethodID(staticClass, "getUnrealizedProfitLoss", "()D");
		}
		/// <summary>
		/// Builds the bindings for calls from Java. Each third argument names the static method of
		/// __type that serves the Java getter, so renaming Size0 or any of its siblings needs the
		/// string changed here too.
		/// </summary>
		private static global::System.Collections.Generic.List<global::net.sf.jni4net.jni.JNINativeMethod> @__Init(global::net.sf.jni4net.jni.JNIEnv @__env, java.lang.Class @__class){
			global::System.Type @__type = typeof(global::DallaNix.Adapter.__IPosition);
			global::System.Collections.Generic.List<global::net.sf.jni4net.jni.JNINativeMethod> @__result = new global::System.Collections.Generic.List<global::net.sf.jni4net.jni.JNINativeMethod>();
			// The descriptors must equal those in InitJNI; the primitive ones bind to methods that
			// return the plain value instead of a handle.
			@__result.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "getSize", "Size0", "()I"));
			@__result.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "getId", "Id1", "()I"));
			@__result.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "getSymbol", "Symbol2", "()Ljava/lang/String;"));
			@__result.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "getDate", "Date3", "()J"));
			@__result.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "getPrice", "Price4", "()D"));
			@__result.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "getCurrency", "Currency5", "()Ljava/lang/String;"));
			@__result.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "getDescription", "Description6", "()Ljava/lang/String;"));
			@__result.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "getUnrealizedProfitLoss", "UnrealizedProfitLoss7", "()D"));
			return @__result;
		}
		/// <summary>
		/// A primitive result needs no handle: the int goes straight back to Java. It stays 0 if
		/// FullJ2C or the getter throws.
		/// </summary>
		private static global::System.Int32 Size0(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj){
			global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
			global::System.Int32 __return = 0;
			try{
				global::DallaNix.Adapter.IPosition @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.IPosition >(@__env, @__obj);
				__return = (global::System.Int32)@__real.Size;
			}catch(global::System.Exception __ex){
				// The exception goes to ThrowExisting, so Java receives 0 together with that
				// exception.
				@__env.ThrowExisting(__ex);
			}
			return __return;
		}
		/// <summary>
		/// Same as Size0 for Id.
		/// </summary>
		private static global::System.Int32 Id1(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj){
			global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
			global::System.Int32 __return = 0;
			try{
				global::DallaNix.Adapter.IPosition @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.IPosition >(@__env, @__obj);
				__return = (global::System.Int32)@__real.Id;
			}catch(global::System.Exception __ex){
				@__env.ThrowExisting(__ex);
			}
			return __return;
		}
		/// <summary>
		/// String results go back as a handle from StrongC2JString; the handle keeps its default if
		/// anything throws.
		/// </summary>
		private static global::net.sf.jni4net.utils.JniHandle Symbol2(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj){
			global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
			global::net.sf.jni4net.utils.JniHandle __return = default(global::net.sf.jni4net.utils.JniHandle);
			try{
				global::DallaNix.Adapter.IPosition @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.IPosition >(@__env, @__obj);
				__return = global::net.sf.jni4net.utils.Convertor.StrongC2JString(@__env, @__real.Symbol);
			}catch(global::System.Exception __ex){
				@__env.ThrowExisting(__ex);
			}
			return __return;
		}
		/// <summary>
		/// The long is returned directly, and it is 0 after a failure.
		/// </summary>
		private static global::System.Int64 Date3(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj){
			global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
			global::System.Int64 __return = 0;
			try{
				global::DallaNix.Adapter.IPosition @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.IPosition >(@__env, @__obj);
				__return = (global::System.Int64)@__real.Date;
			}catch(global::System.Exception __ex){
				@__env.ThrowExisting(__ex);
			}
			return __return;
		}
		/// <summary>
		/// Returns 0.0 after a failure, which Java can tell from a real zero price only by the
		/// exception raised with it.
		/// </summary>
		private static global::System.Double Price4(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj){
			global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
			global::System.Double __return = 0.0;
			try{
				global::DallaNix.Adapter.IPosition @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.IPosition >(@__env, @__obj);
				__return = (global::System.Double)@__real.Price;
			}catch(global::System.Exception __ex){
				@__env.ThrowExisting(__ex);
			}
			return __return;
		}
		/// <summary>
		/// Currency5 and Description6 follow Symbol2, each reading its own string property.
		/// </summary>
		private static global::net.sf.jni4net.utils.JniHandle Currency5(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj){
			global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
			global::net.sf.jni4net.utils.JniHandle __return = default(global::net.sf.jni4net.utils.JniHandle);
			try{
				global::DallaNix.Adapter.IPosition @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.IPosition >(@__env, @__obj);
				__return = global::net.sf.jni4net.utils.Convertor.StrongC2JString(@__env, @__real.Currency);
			}catch(global::System.Exception __ex){
				@__env.ThrowExisting(__ex);
			}
			return __return;
		}
		private static global::net.sf.jni4net.utils.JniHandle Description6(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj){
			global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
			global::net.sf.jni4net.utils.JniHandle __return = default(global::net.sf.jni4net.utils.JniHandle);
			try{
				global::DallaNix.Adapter.IPosition @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.IPosition >(@__env, @__obj);
				__return = global::net.sf.jni4net.utils.Convertor.StrongC2JString(@__env, @__real.Description);
			}catch(global::System.Exception __ex){
				@__env.ThrowExisting(__ex);
			}
			return __return;
		}
		/// <summary>
		/// Same as Price4, with UnrealizedProfitLoss as the source and 0.0 on failure.
		/// </summary>
		private static global::System.Double UnrealizedProfitLoss7(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj){
			global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
			global::System.Double __return = 0.0;
			try{
				global::DallaNix.Adapter.IPosition @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.IPosition >(@__env, @__obj);
				__return = (global::System.Double)@__real.UnrealizedProfitLoss;
			}catch(global::System.Exception __ex){
				@__env.ThrowExisting(__ex);
			}
			return __return;
		}
		/// <summary>
		/// The only code in this file that creates a __IPosition, through the private constructor.
		/// </summary>
		internal sealed class ContructionHelper : global::net.sf.jni4net.utils.IConstructionHelper{
			public global::net.sf.jni4net.jni.IJvmProxy CreateProxy(global::net.sf.jni4net.jni.JNIEnv @__env){
				return new global::DallaNix.Adapter.__IPosition(@__env);
			}
		}
	}//class
}//namespace
