/*
 * Bridges three CLR interfaces (account summary, currency rate and fill) to Java objects through
 * jni4net, in both directions. In one direction, each proxy class's properties call a Java getter
 * through a method ID cached in a static field. In the other, the private static callbacks are
 * what Java invokes: they turn the Java handle back into the CLR object implementing the interface
 * and return the property value converted for Java. InitJNI must fill the static class handle and
 * method IDs before any property is read, and __Init lists the callbacks to register with Java.
 * The companion classes ending in an underscore expose the cached class handles to other code.
 */
using System;
using System.Collections.Generic;
using net.sf.jni4net.attributes;
using net.sf.jni4net.jni;
using net.sf.jni4net.utils;
namespace DallaNix.Adapter{
	/// <summary>
	/// Lets CLR code read a Java account-summary object through IAccountSummary. It also holds the
	/// static callbacks Java calls when the implementation is a CLR object instead.
	/// </summary>
	[JavaProxy(typeof(global::DallaNix.Adapter.IAccountSummary), typeof(global::DallaNix.Adapter.IAccountSummary_))]
	[ClrWrapper(typeof(global::DallaNix.Adapter.IAccountSummary), typeof(global::DallaNix.Adapter.IAccountSummary_))]//interface
	internal sealed class __IAccountSummary
		: java.lang.Object, global::DallaNix.Adapter.IAccountSummary{
		/// <summary>
		/// Private, so new instances come only from ContructionHelper.CreateProxy. The environment
		/// is passed on to the java.lang.Object base, which supplies this.Env to the getters below.
		/// </summary>
		private __IAccountSummary(global::net.sf.jni4net.jni.JNIEnv @__env) : 
				base(@__env) { }
		/// <summary>
		/// Null until InitJNI stores the Java class here, and every method ID below is looked up
		/// against it.
		/// </summary>
		internal static global::java.lang.Class staticClass;
		/// <summary>
		/// Assigned once in InitJNI and shared by all instances. A property read before InitJNI has
		/// run would pass an unset ID to the JNI call.
		/// </summary>
		internal static global::net.sf.jni4net.jni.MethodId j4n_Currency0;
		public global::System.String Currency{
			get{
				global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
				// Every getter in this document opens a local frame sized for 10 references.
				// Disposing the frame releases the local reference the Java call returns, after
				// its value has been copied out.
				using(new net.sf.jni4net.jni.LocalFrame(@__env, 10)) {
					// CallObjectMethodPtr yields a raw Java String reference, and StrongJ2CString
					// copies it into a System.String while the frame still keeps the reference
					// valid.
					return global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, @__env.CallObjectMethodPtr(this, j4n_Currency0));
				}
			}
		}
		internal static global::net.sf.jni4net.jni.MethodId j4n_PreviousDayBalance1;
		public global::System.Double PreviousDayBalance{
			get{
				global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
				using(new net.sf.jni4net.jni.LocalFrame(@__env, 10)) {
					// The Java method has signature ()D, so the JNI call already returns a double
					// and the cast changes nothing.
					return (global::System.Double)@__env.CallDoubleMethod(this, j4n_PreviousDayBalance1);
				}
			}
		}
		internal static global::net.sf.jni4net.jni.MethodId j4n_RealizedProfitLoss2;
		public global::System.Double RealizedProfitLoss{
			get{
				global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
				using(new net.sf.jni4net.jni.LocalFrame(@__env, 10)) {
					return (global::System.Double)@__env.CallDoubleMethod(this, j4n_RealizedProfitLoss2);
				}
			}
		}
		internal static global::net.sf.jni4net.jni.MethodId j4n_UnrealizedProfitLoss3;
		public global::System.Double UnrealizedProfitLoss{
			get{
				global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
				using(new net.sf.jni4net.jni.LocalFrame(@__env, 10)) {
					return (global::System.Double)@__env.CallDoubleMethod(this, j4n_UnrealizedProfitLoss3);
				}
			}
		}
		internal static global::net.sf.jni4net.jni.MethodId j4n_CollateralOnDeposit4;
		public global::System.Double CollateralOnDeposit{
			get{
				global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
				using(new net.sf.jni4net.jni.LocalFrame(@__env, 10)) {
					return (global::System.Double)@__env.CallDoubleMethod(this, j4n_CollateralOnDeposit4);
				}
			}
		}
		internal static global::net.sf.jni4net.jni.MethodId j4n_CashExcess5;
		public global::System.Double CashExcess{
			get{
				global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
				using(new net.sf.jni4net.jni.LocalFrame(@__env, 10)) {
					return (global::System.Double)@__env.CallDoubleMethod(this, j4n_CashExcess5);
				}
			}
		}
		/// <summary>
		/// Stores the class before the lookups because each GetMethodID call resolves against
		/// staticClass. The JNI signatures encode the return types: ()Ljava/lang/String; returns a
		/// String, and ()D returns a double, matching the System.Double properties.
		/// </summary>
		private static void InitJNI(global::net.sf.jni4net.jni.JNIEnv @__env, java.lang.Class @__class){
			staticClass = @__class;
			j4n_Currency0 = @__env.GetMethodID(staticClass, "getCurrency", "()Ljava/lang/String;");
			j4n_PreviousDayBalance1 = @__env.GetMethodID(staticClass, "getPreviousDayBalance", "()D");
			j4n_RealizedProfitLoss2 = @__env.GetMethodID(staticClass, "getRealizedProfitLoss", "()D");
			j4n_UnrealizedProfitLoss3 = @__env.GetMethodID(staticClass, "getUnrealizedProfitLoss", "()D");
			j4n_CollateralOnDeposit4 = @__env.GetMethodID(staticClass, "getCollateralOnDeposit", "()D");
			j4n_CashExcess5 = @__env.GetMethodID(staticClass, "getCashExcess", "()D");
		}
		/// <summary>
		/// Builds the registration list that pairs each Java getter with a static callback in this
		/// type. The first argument names the Java method, the second names the C# method, and the
		/// third gives the shared JNI signature. There are six entries, one for each property.
		/// </summary>
		private static global::System.Collections.Generic.List<global::net.sf.jni4net.jni.JNINativeMethod> @__Init(global::net.sf.jni4net.jni.JNIEnv @__env, java.lang.Class @__class){
			global::System.Type @__type = typeof(global::DallaNix.Adapter.__IAccountSummary);
			global::System.Collections.Generic.List<global::net.sf.jni4net.jni.JNINativeMethod> @__result = new global::System.Collections.Generic.List<global::net.sf.jni4net.jni.JNINativeMethod>();
			// For example, Java's getCurrency with signature ()Ljava/lang/String; is bound to the
			// static Currency0 below, which returns a JniHandle to a Java string.
			@__result.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "getCurrency", "Currency0", "()Ljava/lang/String;"));
			@__result.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "getPreviousDayBalance", "PreviousDayBalance1", "()D"));
			@__result.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "getRealizedProfitLoss", "RealizedProfitLoss2", "()D"));
			@__result.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "getUnrealizedProfitLoss", "UnrealizedProfitLoss3", "()D"));
			@__result.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "getCollateralOnDeposit", "CollateralOnDeposit4", "()D"));
			@__result.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "getCashExcess", "CashExcess5", "()D"));
			return @__result;
		}
		private static global::net.sf.jni4net.utils.JniHandle Currency0(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj){
			global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
			// Stays at the default handle if resolution or the property getter throws, so Java
			// gets an empty handle along with the exception.
			global::net.sf.jni4net.utils.JniHandle __return = default(global::net.sf.jni4net.utils.JniHandle);
			try{
				global::DallaNix.Adapter.IAccountSummary @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.IAccountSummary >(@__env, @__obj);
				__return = global::net.sf.jni4net.utils.Convertor.StrongC2JString(@__env, @__real.Currency);
			}catch(global::System.Exception __ex){
				// The caught exception is handed to ThrowExisting instead of being rethrown, so it
				// does not unwind through the native frame that Java called into.
				@__env.ThrowExisting(__ex);
			}
			return __return;
		}
		/// <summary>
		/// Same callback shape as Currency0, but for a double. If the getter throws, Java receives
		/// 0.0 together with the exception raised by ThrowExisting.
		/// </summary>
		private static global::System.Double PreviousDayBalance1(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj){
			global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
			global::System.Double __return = 0.0;
			try{
				global::DallaNix.Adapter.IAccountSummary @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.IAccountSummary >(@__env, @__obj);
				__return = (global::System.Double)@__real.PreviousDayBalance;
			}catch(global::System.Exception __ex){
				@__env.ThrowExisting(__ex);
			}
			return __return;
		}
		/// <summary>
		/// Callback for getRealizedProfitLoss. It reads RealizedProfitLoss from the resolved CLR
		/// object and falls back to 0.0 on failure.
		/// </summary>
		private static global::System.Double RealizedProfitLoss2(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj){
			global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
			global::System.Double __return = 0.0;
			try{
				global::DallaNix.Adapter.IAccountSummary @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.IAccountSummary >(@__env, @__obj);
				__return = (global::System.Double)@__real.RealizedProfitLoss;
			}catch(global::System.Exception __ex){
				@__env.ThrowExisting(__ex);
			}
			return __return;
		}
		/// <summary>
		/// Callback for getUnrealizedProfitLoss, following the same resolve-read-return steps as
		/// the other double callbacks.
		/// </summary>
		private static global::System.Double UnrealizedProfitLoss3(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj){
			global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
			global::System.Double __return = 0.0;
			try{
				global::DallaNix.Adapter.IAccountSummary @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.IAccountSummary >(@__env, @__obj);
				__return = (global::System.Double)@__real.UnrealizedProfitLoss;
			}catch(global::System.Exception __ex){
				@__env.ThrowExisting(__ex);
			}
			return __return;
		}
		/// <summary>
		/// Callback for getCollateralOnDeposit. It returns 0.0 if FullJ2C or the getter throws.
		/// </summary>
		private static global::System.Double CollateralOnDeposit4(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj){
			global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
			global::System.Double __return = 0.0;
			try{
				global::DallaNix.Adapter.IAccountSummary @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.IAccountSummary >(@__env, @__obj);
				__return = (global::System.Double)@__real.CollateralOnDeposit;
			}catch(global::System.Exception __ex){
				@__env.ThrowExisting(__ex);
			}
			return __return;
		}
		/// <summary>
		/// Callback for getCashExcess, the last of the six entries registered by __Init.
		/// </summary>
		private static global::System.Double CashExcess5(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj){
			global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
			global::System.Double __return = 0.0;
			try{
				global::DallaNix.Adapter.IAccountSummary @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.IAccountSummary >(@__env, @__obj);
				__return = (global::System.Double)@__real.CashExcess;
			}catch(global::System.Exception __ex){
				@__env.ThrowExisting(__ex);
			}
			return __return;
		}
		/// <summary>
		/// jni4net uses this helper through IConstructionHelper to create a proxy for a Java
		/// object, since the proxy's constructor is private.
		/// </summary>
		internal sealed class ContructionHelper : global::net.sf.jni4net.utils.IConstructionHelper{
			public global::net.sf.jni4net.jni.IJvmProxy CreateProxy(global::net.sf.jni4net.jni.JNIEnv @__env){
				return new global::DallaNix.Adapter.__IAccountSummary(@__env);
			}
		}
	}//class
}//namespace
namespace DallaNix.Adapter{
	/// <summary>
	/// Exposes the Java class handle cached by __ICurrencyRate. It is null until that class's
	/// InitJNI has run.
	/// </summary>
	public class ICurrencyRate_
	{
		public static global::java.lang.Class _class { 
			get { return global::DallaNix.Adapter.__ICurrencyRate.staticClass; }
		}
	}//class
	/// <summary>
	/// Currency-rate proxy with the same layout as __IAccountSummary: two string getters and one
	/// double getter, each with a matching static callback.
	/// </summary>
	[JavaProxy(typeof(global::DallaNix.Adapter.ICurrencyRate), typeof(global::DallaNix.Adapter.ICurrencyRate_))]
	[ClrWrapper(typeof(global::DallaNix.Adapter.ICurrencyRate), typeof(global::DallaNix.Adapter.ICurrencyRate_))]//interface
	internal sealed class __ICurrencyRate
		: java.lang.Object, global::DallaNix.Adapter.ICurrencyRate{
		private __ICurrencyRate(global::net.sf.jni4net.jni.JNIEnv @__env) : 
				base(@__env) { }
		internal static global::java.lang.Class staticClass;
		internal static global::net.sf.jni4net.jni.MethodId j4n_MasterCurrency0;
		/// <summary>
		/// Reads getMasterCurrency from the Java object and copies the returned Java String into a
		/// CLR string inside a 10-reference local frame.
		/// </summary>
		public global::System.String MasterCurrency{
			get{
				global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
				using(new net.sf.jni4net.jni.LocalFrame(@__env, 10)) {
					return global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, @__env.CallObjectMethodPtr(this, j4n_MasterCurrency0));
				}
			}
		}
		internal static global::net.sf.jni4net.jni.MethodId j4n_TargetCurrency1;
		/// <summary>
		/// Same as MasterCurrency, but through the method ID for getTargetCurrency.
		/// </summary>
		public global::System.String TargetCurrency{
			get{
				global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
				using(new net.sf.jni4net.jni.LocalFrame(@__env, 10)) {
					return global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, @__env.CallObjectMethodPtr(this, j4n_TargetCurrency1));
				}
			}
		}
		internal static global::net.sf.jni4net.jni.MethodId j4n_CurrentRate2;
		/// <summary>
		/// Returns the Java double from getCurrentRate unchanged.
		/// </summary>
		public global::System.Double CurrentRate{
			get{
				global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
				using(new net.sf.jni4net.jni.LocalFrame(@__env, 10)) {
					return (global::System.Double)@__env.CallDoubleMethod(this, j4n_CurrentRate2);
				}
			}
		}
		/// <summary>
		/// The lookups depend on staticClass being set first. Two getters use the String signature
		/// and one uses ()D.
		/// </summary>
		private static void InitJNI(global::net.sf.jni4net.jni.JNIEnv @__env, java.lang.Class @__class){
			staticClass = @__class;
			j4n_MasterCurrency0 = @__env.GetMethodID(staticClass, "getMasterCurrency", "()Ljava/lang/String;");
			j4n_TargetCurrency1 = @__env.GetMethodID(staticClass, "getTargetCurrency", "()Ljava/lang/String;");
			j4n_CurrentRate2 = @__env.GetMethodID(staticClass, "getCurrentRate", "()D");
		}
		/// <summary>
		/// Registers three callbacks. The names MasterCurrency0, TargetCurrency1 and CurrentRate2
		/// must match the static methods below, because Create refers to them by name.
		/// </summary>
		private static global::System.Collections.Generic.List<global::net.sf.jni4net.jni.JNINativeMethod> @__Init(global::net.sf.jni4net.jni.JNIEnv @__env, java.lang.Class @__class){
			global::System.Type @__type = typeof(global::DallaNix.Adapter.__ICurrencyRate);
			global::System.Collections.Generic.List<global::net.sf.jni4net.jni.JNINativeMethod> @__result = new global::System.Collections.Generic.List<global::net.sf.jni4net.jni.JNINativeMethod>();
			@__result.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "getMasterCurrency", "MasterCurrency0", "()Ljava/lang/String;"));
			@__result.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "getTargetCurrency", "TargetCurrency1", "()Ljava/lang/String;"));
			@__result.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "getCurrentRate", "CurrentRate2", "()D"));
			return @__result;
		}
		/// <summary>
		/// Called by Java for getMasterCurrency on a CLR-backed object. It converts the CLR string
		/// back into a Java string handle.
		/// </summary>
		private static global::net.sf.jni4net.utils.JniHandle MasterCurrency0(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj){
			global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
			global::net.sf.jni4net.utils.JniHandle __return = default(global::net.sf.jni4net.utils.JniHandle);
			try{
				global::DallaNix.Adapter.ICurrencyRate @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.ICurrencyRate >(@__env, @__obj);
				__return = global::net.sf.jni4net.utils.Convertor.StrongC2JString(@__env, @__real.MasterCurrency);
			}catch(global::System.Exception __ex){
				@__env.ThrowExisting(__ex);
			}
			return __return;
		}
		/// <summary>
		/// Called by Java for getTargetCurrency. It returns the default handle if the lookup or
		/// getter throws.
		/// </summary>
		private static global::net.sf.jni4net.utils.JniHandle TargetCurrency1(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj){
			global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
			global::net.sf.jni4net.utils.JniHandle __return = default(global::net.sf.jni4net.utils.JniHandle);
			try{
				global::DallaNix.Adapter.ICurrencyRate @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.ICurrencyRate >(@__env, @__obj);
				__return = global::net.sf.jni4net.utils.Convertor.StrongC2JString(@__env, @__real.TargetCurrency);
			}catch(global::System.Exception __ex){
				@__env.ThrowExisting(__ex);
			}
			return __return;
		}
		/// <summary>
		/// Called by Java for getCurrentRate. It returns 0.0 if an exception is passed to
		/// ThrowExisting.
		/// </summary>
		private static global::System.Double CurrentRate2(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj){
			global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
			global::System.Double __return = 0.0;
			try{
				global::DallaNix.Adapter.ICurrencyRate @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.ICurrencyRate >(@__env, @__obj);
				__return = (global::System.Double)@__real.CurrentRate;
			}catch(global::System.Exception __ex){
				@__env.ThrowExisting(__ex);
			}
			return __return;
		}
		/// <summary>
		/// Creates __ICurrencyRate proxies for jni4net, which cannot call the private constructor
		/// itself.
		/// </summary>
		internal sealed class ContructionHelper : global::net.sf.jni4net.utils.IConstructionHelper{
			public global::net.sf.jni4net.jni.IJvmProxy CreateProxy(global::net.sf.jni4net.jni.JNIEnv @__env){
				return new global::DallaNix.Adapter.__ICurrencyRate(@__env);
			}
		}
	}//class
}//namespace
namespace DallaNix.Adapter{
	/// <summary>
	/// Exposes the Java class handle cached by __IFill after its InitJNI has run.
	/// </summary>
	public class IFill_
	{
		public static global::java.lang.Class _class { 
			get { return global::DallaNix.Adapter.__IFill.staticClass; }
		}
	}//class
	/// <summary>
	/// Fill proxy. It mixes return types: two strings, an int, a double and a long, each mapped to
	/// the JNI call that matches its signature.
	/// </summary>
	[JavaProxy(typeof(global::DallaNix.Adapter.IFill), typeof(global::DallaNix.Adapter.IFill_))]
	[ClrWrapper(typeof(global::DallaNix.Adapter.IFill), typeof(global::DallaNix.Adapter.IFill_))]//interface
	internal sealed class __IFill
		: java.lang.Object, global::DallaNix.Adapter.IFill{
		private __IFill(global::net.sf.jni4net.jni.JNIEnv @__env) : 
				base(@__env) { }
		internal static global::java.lang.Class staticClass;
		internal static global::net.sf.jni4net.jni.MethodId j4n_Id0;
		public global::System.String Id{
			get{
				global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
				using(new net.sf.jni4net.jni.LocalFrame(@__env, 10)) {
					return global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, @__env.CallObjectMethodPtr(this, j4n_Id0));
				}
			}
		}
		internal static global::net.sf.jni4net.jni.MethodId j4n_OrderId1;
		public global::System.String OrderId{
			get{
				global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
				using(new net.sf.jni4net.jni.LocalFrame(@__env, 10)) {
					return global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, @__env.CallObjectMethodPtr(this, j4n_OrderId1));
				}
			}
		}
		internal static global::net.sf.jni4net.jni.MethodId j4n_Quantity2;
		public global::System.Int32 Quantity{
			get{
				global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
				using(new net.sf.jni4net.jni.LocalFrame(@__env, 10)) {
					return @__env.CallIntMethod(this, j4n_Quantity2);
				}
			}
		}
		internal static global::net.sf.jni4net.jni.MethodId j4n_AveragePrice3;
		public global::System.Double AveragePrice{
			get{
				global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
				using(new net.sf.jni4net.jni.LocalFrame(@__env, 10)) {
					return (global::System.Double)@__env.CallDoubleMethod(this, j4n_AveragePrice3);
				}
			}
		}
		internal static global::net.sf.jni4net.jni.MethodId j4n_Timestamp4;
		/// <summary>
		/// The ()J signature is a Java long, so CallLongMethod returns a System.Int64 with no
		/// conversion.
		/// </summary>
		public global::System.Int64 Timestamp{
			get{
				global::net.sf.jni4net.jni.JNIEnv @__env = this.Env;
				using(new net.sf.jni4net.jni.LocalFrame(@__env, 10)) {
					return @__env.CallLongMethod(this, j4n_Timestamp4);
				}
			}
		}
		/// <summary>
		/// Stores the class, then looks up five getters. The signature letters I, D and J must
		/// match the int, double and long return types, or GetMethodID resolves against a different
		/// signature.
		/// </summary>
		private static void InitJNI(global::net.sf.jni4net.jni.JNIEnv @__env, java.lang.Class @__class){
			staticClass = @__class;
			j4n_Id0 = @__env.GetMethodID(staticClass, "getId", "()Ljava/lang/String;");
			j4n_OrderId1 = @__env.GetMethodID(staticClass, "getOrderId", "()Ljava/lang/String;");
			j4n_Quantity2 = @__env.GetMethodID(staticClass, "getQuantity", "()I");
			j4n_AveragePrice3 = @__env.GetMethodID(staticClass, "getAveragePrice", "()D");
			j4n_Timestamp4 = @__env.GetMethodID(staticClass, "getTimestamp", "()J");
		}
		/// <summary>
		/// Builds five registrations in the same order as InitJNI. Each callback name, from Id0 to
		/// Timestamp4, matches a static method in this class.
		/// </summary>
		private static global::System.Collections.Generic.List<global::net.sf.jni4net.jni.JNINativeMethod> @__Init(global::net.sf.jni4net.jni.JNIEnv @__env, java.lang.Class @__class){
			global::System.Type @__type = typeof(global::DallaNix.Adapter.__IFill);
			global::System.Collections.Generic.List<global::net.sf.jni4net.jni.JNINativeMethod> @__result = new global::System.Collections.Generic.List<global::net.sf.jni4net.jni.JNINativeMethod>();
			@__result.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "getId", "Id0", "()Ljava/lang/String;"));
			@__result.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "getOrderId", "OrderId1", "()Ljava/lang/String;"));
			@__result.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "getQuantity", "Quantity2", "()I"));
			@__result.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "getAveragePrice", "AveragePrice3", "()D"));
			@__result.Add(global::net.sf.jni4net.jni.JNINativeMethod.Create(@__type, "getTimestamp", "Timestamp4", "()J"));
			return @__result;
		}
		/// <summary>
		/// Called by Java for getId. It resolves the CLR fill object and returns its Id as a Java
		/// string handle.
		/// </summary>
		private static global::net.sf.jni4net.utils.JniHandle Id0(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj){
			global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
			global::net.sf.jni4net.utils.JniHandle __return = default(global::net.sf.jni4net.utils.JniHandle);
			try{
				global::DallaNix.Adapter.IFill @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.IFill >(@__env, @__obj);
				__return = global::net.sf.jni4net.utils.Convertor.StrongC2JString(@__env, @__real.Id);
			}catch(global::System.Exception __ex){
				@__env.ThrowExisting(__ex);
			}
			return __return;
		}
		/// <summary>
		/// Called by Java for getOrderId, following the same steps as Id0 but reading OrderId.
		/// </summary>
		private static global::net.sf.jni4net.utils.JniHandle OrderId1(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj){
			global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
			global::net.sf.jni4net.utils.JniHandle __return = default(global::net.sf.jni4net.utils.JniHandle);
			try{
				global::DallaNix.Adapter.IFill @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.IFill >(@__env, @__obj);
				__return = global::net.sf.jni4net.utils.Convertor.StrongC2JString(@__env, @__real.OrderId);
			}catch(global::System.Exception __ex){
				@__env.ThrowExisting(__ex);
			}
			return __return;
		}
		/// <summary>
		/// Called by Java for getQuantity. The int result starts at 0, which is what Java receives
		/// if the getter throws.
		/// </summary>
		private static global::System.Int32 Quantity2(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj){
			global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
			global::System.Int32 __return = 0;
			try{
				global::DallaNix.Adapter.IFill @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.IFill >(@__env, @__obj);
				__return = (global::System.Int32)@__real.Quantity;
			}catch(global::System.Exception __ex){
				@__env.ThrowExisting(__ex);
			}
			return __return;
		}
		/// <summary>
		/// Called by Java for getAveragePrice. It returns 0.0 on failure.
		/// </summary>
		private static global::System.Double AveragePrice3(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj){
			global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
			global::System.Double __return = 0.0;
			try{
				global::DallaNix.Adapter.IFill @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.IFill >(@__env, @__obj);
				__return = (global::System.Double)@__real.AveragePrice;
			}catch(global::System.Exception __ex){
				@__env.ThrowExisting(__ex);
			}
			return __return;
		}
		/// <summary>
		/// Called by Java for getTimestamp. The long result starts at 0 and is returned as is when
		/// an exception goes to ThrowExisting.
		/// </summary>
		private static global::System.Int64 Timestamp4(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj){
			global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
			global::System.Int64 __return = 0;
			try{
				global::DallaNix.Adapter.IFill @__real = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::DallaNix.Adapter.IFill >(@__env, @__obj);
				__return = (global::System.Int64)@__real.Timestamp;
			}catch(global::System.Exception __ex){
				@__env.ThrowExisting(__ex);
			}
			return __return;
		}
		/// <summary>
		/// Creates __IFill proxies on request from jni4net.
		/// </summary>
		internal sealed class ContructionHelper : global::net.sf.jni4net.utils.IConstructionHelper{
			public global::net.sf.jni4net.jni.IJvmProxy CreateProxy(global::net.sf.jni4net.jni.JNIEnv @__env){
				return new global::DallaNix.Adapter.__IFill(@__env);
			}
		}
	}//class
}//namespace
namespace DallaNix.Adapter{
	/// <summary>
	/// Returns __IListenerBase.staticClass, following the same pattern as the other companion
	/// classes.
	/// </summary>
	public class IListenerBase_
	{
		public static global::java.lang.Class _class { 
			get { return global::DallaNix.Adapter.__IListenerBase.staticClass; }
		}
	}//class
}//namespace
