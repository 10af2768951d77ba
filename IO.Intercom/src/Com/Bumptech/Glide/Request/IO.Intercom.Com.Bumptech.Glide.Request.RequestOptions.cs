/*
 * Exposes a Java request-options class to managed code as a Java.Lang.Object peer, and every
 * member forwards to the Java object through the shared JNI member table `_members`. Getters read
 * values with non-virtual JNI calls and wrap any returned Java object as a managed peer. Fluent
 * instance methods use virtual calls, and each is paired with a cached delegate and an `n_`
 * callback so that Java code can reach a managed override. The static `...Of` and `...Transform`
 * factories call Java static methods and wrap the returned instance. Object arguments are passed
 * as borrowed handles, with null becoming a zero handle, except the generic `value` argument,
 * which gets its own local reference that is released afterwards.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace IO.Intercom.Com.Bumptech.Glide.Request
{
	/// <summary>
	/// Binds this managed type to the named Java class. DoNotGenerateAcw=true means no Java wrapper
	/// class is emitted for this type, because the Java class already exists and Java instances are
	/// wrapped rather than created from managed definitions.
	/// </summary>
	[Register ("io/intercom/com/bumptech/glide/request/RequestOptions", DoNotGenerateAcw=true)]
	public class RequestOptions : Java.Lang.Object, Java.Lang.ICloneable
	{
		/// <summary>
		/// Returns the JNI global handle of the Java class, looked up through `_members`, so other
		/// code in the assembly can use the class reference without resolving the class name again.
		/// </summary>
		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Exposes the shared static member table to the Java.Lang.Object base. The base uses it to
		/// resolve method IDs for this type, so every instance shares one cache of looked-up
		/// methods.
		/// </summary>
		public override Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Reports the Java class handle that the runtime compares against when it decides between
		/// virtual and non-virtual dispatch. It comes from the same `_members` entry as
		/// `class_ref`, so the two always agree.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Managed counterpart of ThresholdClass. A subclass instance whose runtime type differs
		/// from this value is treated as a managed extension of the Java class.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java instance that already exists, for example when GetObject builds a peer for
		/// a returned handle. `transfer` states whether this wrapper takes over the given reference
		/// or leaves it with the caller.
		/// </summary>
		protected RequestOptions (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Binds the parameterless constructor to the Java `()V` constructor. The empty connector
		/// is used because constructors are not overridden through callbacks.
		/// </summary>
		[Register (".ctor", "()V", "")]
		public unsafe RequestOptions ()  : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base call passes a zero handle, so Handle is normally zero here. If it is not, a
			// Java-side activation has already attached a Java object to this peer, and creating a
			// second one would orphan it, so the method returns early.
			if (Handle != IntPtr.Zero)
				return;

			// `()V` is the JNI signature of a constructor that takes no arguments and returns
			// void, which selects the parameterless Java constructor.
			const string __id = "()V";
			try {
				// Passes the runtime type rather than RequestOptions itself. For a managed
				// subclass, the Java object is then created from the subclass's own Java class, so
				// Java calls on it can reach the subclass's overrides.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
				// TransferLocalRef makes the peer take ownership of the local reference from
				// StartCreateInstance. The peer keeps a longer-lived reference and releases the
				// local one, so no reference leaks from this frame.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// Completes construction after SetHandle has given the peer its handle. Splitting
				// creation into start and finish lets the Java constructor run for subclass types
				// while the managed peer is already registered for that object.
				_members.InstanceMethods.FinishCreateInstance (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Non-virtual read-only property. With no managed setter, changing the value means calling
		/// a Java method such as Error(int) on the instance.
		/// </summary>
		public unsafe int ErrorId {
			[Register ("getErrorId", "()I", "GetGetErrorIdHandler")]
			get {
				// The id joins the Java method name and its JNI signature with a dot. For example
				// `getErrorId.()I` names method `getErrorId` taking no arguments and returning
				// `I`, a 32-bit int, and `_members` caches the resolved method ID under this
				// string.
				const string __id = "getErrorId.()I";
				try {
					// A non-virtual call always runs the Java class's own `getErrorId`, even on a
					// Java subclass that overrides it. This matches the property being non-virtual
					// on the managed side.
					int __rm = _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// The Java getter returns a Drawable object reference, which is wrapped as a managed
		/// Drawable peer before it is returned.
		/// </summary>
		public unsafe global::Android.Graphics.Drawables.Drawable ErrorPlaceholder {
			[Register ("getErrorPlaceholder", "()Landroid/graphics/drawable/Drawable;", "GetGetErrorPlaceholderHandler")]
			get {
				const string __id = "getErrorPlaceholder.()Landroid/graphics/drawable/Drawable;";
				try {
					// The call returns a fresh local reference, and TransferLocalRef hands it to
					// GetObject, which either reuses a peer already registered for that Java
					// object or creates a new one. A null Java result gives a zero handle, and
					// GetObject then returns null.
					return global::Java.Lang.Object.GetObject<global::Android.Graphics.Drawables.Drawable> (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Same shape as ErrorPlaceholder but bound to `getFallbackDrawable`. It can return null
		/// when Java returns null.
		/// </summary>
		public unsafe global::Android.Graphics.Drawables.Drawable FallbackDrawable {
			[Register ("getFallbackDrawable", "()Landroid/graphics/drawable/Drawable;", "GetGetFallbackDrawableHandler")]
			get {
				const string __id = "getFallbackDrawable.()Landroid/graphics/drawable/Drawable;";
				try {
					return global::Java.Lang.Object.GetObject<global::Android.Graphics.Drawables.Drawable> (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Returns the raw int from `getFallbackId` unchanged. No translation is applied to
		/// resource ids on the managed side.
		/// </summary>
		public unsafe int FallbackId {
			[Register ("getFallbackId", "()I", "GetGetFallbackIdHandler")]
			get {
				const string __id = "getFallbackId.()I";
				try {
					int __rm = _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Holds the delegate that the JNI registration code binds to Java `isAutoCloneEnabled` for
		/// managed subclasses. It stays null until GetIsAutoCloneEnabledHandler is first called.
		/// </summary>
		static Delegate cb_isAutoCloneEnabled;
#pragma warning restore 0169

		/// <summary>
		/// Named in the Register attribute of IsAutoCloneEnabled below. The runtime finds it by
		/// that name when it registers native methods for a Java class backing a managed subclass.
		/// </summary>
		static Delegate GetIsAutoCloneEnabledHandler ()
		{
			// Created on first request and reused afterwards. JNINativeWrapper.CreateDelegate
			// wraps the callback so that a managed exception thrown inside it is handled at the
			// JNI boundary instead of escaping into Java frames.
			if (cb_isAutoCloneEnabled == null)
				cb_isAutoCloneEnabled = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsAutoCloneEnabled);
			return cb_isAutoCloneEnabled;
		}

		/// <summary>
		/// Runs when Java calls `isAutoCloneEnabled` on an object whose peer is a managed subclass.
		/// `jnienv` is the calling thread's JNI environment and `native__this` is the Java
		/// receiver.
		/// </summary>
		static bool n_IsAutoCloneEnabled (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer is used because the receiver reference belongs to the JNI call frame,
			// which frees it itself. The peer found here is the managed object bound to that Java
			// instance.
			global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Goes through the C# virtual property, so a managed override is what answers the Java
			// caller. The bool is returned directly as a JNI boolean.
			return __this.IsAutoCloneEnabled;
		}

		/// <summary>
		/// The only virtual getter in this type, and protected. A managed subclass can override it,
		/// and Java calls to `isAutoCloneEnabled` then reach that override through the handler
		/// above.
		/// </summary>
		protected virtual unsafe bool IsAutoCloneEnabled {
			[Register ("isAutoCloneEnabled", "()Z", "GetIsAutoCloneEnabledHandler")]
			get {
				const string __id = "isAutoCloneEnabled.()Z";
				try {
					// Virtual dispatch lets a Java subclass's version answer. When the runtime
					// type is a managed subclass, Java.Interop calls the declaring class's method
					// non-virtually instead, so an override that calls base does not loop back
					// into itself.
					bool __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Non-virtual boolean getter with no managed setter. It has no callback pair, so a managed
		/// subclass cannot change what Java sees from `isDiskCacheStrategySet`.
		/// </summary>
		public unsafe bool IsDiskCacheStrategySet {
			[Register ("isDiskCacheStrategySet", "()Z", "GetIsDiskCacheStrategySetHandler")]
			get {
				const string __id = "isDiskCacheStrategySet.()Z";
				try {
					// `()Z` declares a Java boolean result, which InvokeNonvirtualBooleanMethod
					// converts from the JNI byte to a C# bool.
					bool __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Read through a non-virtual call. Lock() further down is the managed entry to the Java
		/// `lock` method on the same object.
		/// </summary>
		public unsafe bool IsLocked {
			[Register ("isLocked", "()Z", "GetIsLockedHandler")]
			get {
				const string __id = "isLocked.()Z";
				try {
					bool __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Reads Java `isMemoryCacheable` non-virtually. It is a separate Java method from
		/// `isSkipMemoryCacheSet` below, so the two values are fetched independently.
		/// </summary>
		public unsafe bool IsMemoryCacheable {
			[Register ("isMemoryCacheable", "()Z", "GetIsMemoryCacheableHandler")]
			get {
				const string __id = "isMemoryCacheable.()Z";
				try {
					bool __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Reads Java `isPrioritySet`. This type has no managed method bound to a Java `priority`
		/// setter, so only the query is available here.
		/// </summary>
		public unsafe bool IsPrioritySet {
			[Register ("isPrioritySet", "()Z", "GetIsPrioritySetHandler")]
			get {
				const string __id = "isPrioritySet.()Z";
				try {
					bool __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Bound to `isSkipMemoryCacheSet`. The fluent SkipMemoryCache(bool) and static
		/// SkipMemoryCacheOf(bool) further down call Java methods on the same class.
		/// </summary>
		public unsafe bool IsSkipMemoryCacheSet {
			[Register ("isSkipMemoryCacheSet", "()Z", "GetIsSkipMemoryCacheSetHandler")]
			get {
				const string __id = "isSkipMemoryCacheSet.()Z";
				try {
					bool __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Reads Java `isTransformationAllowed`. Like the other `Is...` properties it makes one JNI
		/// call on each read and caches nothing on the managed side.
		/// </summary>
		public unsafe bool IsTransformationAllowed {
			[Register ("isTransformationAllowed", "()Z", "GetIsTransformationAllowedHandler")]
			get {
				const string __id = "isTransformationAllowed.()Z";
				try {
					bool __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Bound to `isTransformationRequired`. Each access crosses JNI again, so code that checks
		/// this repeatedly may want to read it once into a local.
		/// </summary>
		public unsafe bool IsTransformationRequired {
			[Register ("isTransformationRequired", "()Z", "GetIsTransformationRequiredHandler")]
			get {
				const string __id = "isTransformationRequired.()Z";
				try {
					bool __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Bound to `isTransformationSet`. The value can change between reads because the Java
		/// object is mutable through the fluent methods below.
		/// </summary>
		public unsafe bool IsTransformationSet {
			[Register ("isTransformationSet", "()Z", "GetIsTransformationSetHandler")]
			get {
				const string __id = "isTransformationSet.()Z";
				try {
					bool __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Bound to `isValidOverride`. OverrideWidth and OverrideHeight below read the width and
		/// height values behind it through separate calls.
		/// </summary>
		public unsafe bool IsValidOverride {
			[Register ("isValidOverride", "()Z", "GetIsValidOverrideHandler")]
			get {
				const string __id = "isValidOverride.()Z";
				try {
					bool __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Bound to Java `getOnlyRetrieveFromCache`. Because this property takes the name
		/// OnlyRetrieveFromCache, the fluent Java `onlyRetrieveFromCache(boolean)` is exposed as
		/// InvokeOnlyRetrieveFromCache.
		/// </summary>
		public unsafe bool OnlyRetrieveFromCache {
			[Register ("getOnlyRetrieveFromCache", "()Z", "GetGetOnlyRetrieveFromCacheHandler")]
			get {
				const string __id = "getOnlyRetrieveFromCache.()Z";
				try {
					bool __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Returns the Java `Options` object from `getOptions` wrapped as a managed peer. Whether
		/// the object is shared with the Java side depends on the Java implementation.
		/// </summary>
		public unsafe global::IO.Intercom.Com.Bumptech.Glide.Load.Options Options {
			[Register ("getOptions", "()Lio/intercom/com/bumptech/glide/load/Options;", "GetGetOptionsHandler")]
			get {
				const string __id = "getOptions.()Lio/intercom/com/bumptech/glide/load/Options;";
				try {
					// The returned local reference is handed to GetObject. If a managed peer for
					// that Java object already exists, the same managed instance comes back
					// instead of a second wrapper.
					return global::Java.Lang.Object.GetObject<global::IO.Intercom.Com.Bumptech.Glide.Load.Options> (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Raw int from `getOverrideHeight`. Together with OverrideWidth it reads back what
		/// Override(int) or Override(int, int) configured on the Java side.
		/// </summary>
		public unsafe int OverrideHeight {
			[Register ("getOverrideHeight", "()I", "GetGetOverrideHeightHandler")]
			get {
				const string __id = "getOverrideHeight.()I";
				try {
					int __rm = _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Raw int from `getOverrideWidth`, fetched by its own JNI call. Reading it and
		/// OverrideHeight is therefore not atomic with respect to other threads changing the
		/// options.
		/// </summary>
		public unsafe int OverrideWidth {
			[Register ("getOverrideWidth", "()I", "GetGetOverrideWidthHandler")]
			get {
				const string __id = "getOverrideWidth.()I";
				try {
					int __rm = _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Wraps the Drawable from `getPlaceholderDrawable`. It can be null when Java returns null,
		/// as with the other Drawable getters here.
		/// </summary>
		public unsafe global::Android.Graphics.Drawables.Drawable PlaceholderDrawable {
			[Register ("getPlaceholderDrawable", "()Landroid/graphics/drawable/Drawable;", "GetGetPlaceholderDrawableHandler")]
			get {
				const string __id = "getPlaceholderDrawable.()Landroid/graphics/drawable/Drawable;";
				try {
					return global::Java.Lang.Object.GetObject<global::Android.Graphics.Drawables.Drawable> (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Raw int from `getPlaceholderId`. It is the counterpart of Placeholder(int) and
		/// PlaceholderOf(int) further down.
		/// </summary>
		public unsafe int PlaceholderId {
			[Register ("getPlaceholderId", "()I", "GetGetPlaceholderIdHandler")]
			get {
				const string __id = "getPlaceholderId.()I";
				try {
					int __rm = _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Wraps the `java.lang.Class` returned by `getResourceClass`. It is the Java class object,
		/// not a managed System.Type, so comparing it with typeof results needs a conversion.
		/// </summary>
		public unsafe global::Java.Lang.Class ResourceClass {
			[Register ("getResourceClass", "()Ljava/lang/Class;", "GetGetResourceClassHandler")]
			get {
				const string __id = "getResourceClass.()Ljava/lang/Class;";
				try {
					// `Ljava/lang/Class;` in the id is the JNI form of the reference type, with
					// slashes in place of dots and an `L...;` wrapper.
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Class> (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Typed as the IKey interface. The property holds the name Signature, so the fluent Java
		/// `signature(Key)` is exposed as InvokeSignature.
		/// </summary>
		public unsafe global::IO.Intercom.Com.Bumptech.Glide.Load.IKey Signature {
			[Register ("getSignature", "()Lio/intercom/com/bumptech/glide/load/Key;", "GetGetSignatureHandler")]
			get {
				const string __id = "getSignature.()Lio/intercom/com/bumptech/glide/load/Key;";
				try {
					// GetObject with an interface type returns the existing peer when one exists.
					// Otherwise it wraps the handle in the interface's invoker so that calls on
					// the result still reach Java.
					return global::Java.Lang.Object.GetObject<global::IO.Intercom.Com.Bumptech.Glide.Load.IKey> (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Returns the float from `getSizeMultiplier`. The property occupies the name, so the
		/// fluent Java `sizeMultiplier(float)` is exposed as InvokeSizeMultiplier.
		/// </summary>
		public unsafe float SizeMultiplier {
			[Register ("getSizeMultiplier", "()F", "GetGetSizeMultiplierHandler")]
			get {
				const string __id = "getSizeMultiplier.()F";
				try {
					// `()F` is a Java float, which maps directly to a C# float with no conversion.
					float __rm = _members.InstanceMethods.InvokeNonvirtualSingleMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// In the JNI name `Resources$Theme`, `$` marks Theme as a nested class of Resources, which
		/// matches the managed Resources.Theme type. The fluent setter is InvokeTheme because this
		/// property holds the name.
		/// </summary>
		public unsafe global::Android.Content.Res.Resources.Theme Theme {
			[Register ("getTheme", "()Landroid/content/res/Resources$Theme;", "GetGetThemeHandler")]
			get {
				const string __id = "getTheme.()Landroid/content/res/Resources$Theme;";
				try {
					return global::Java.Lang.Object.GetObject<global::Android.Content.Res.Resources.Theme> (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Reads `getUseAnimationPool`. Because this property holds the name, the fluent
		/// `useAnimationPool(boolean)` is exposed as InvokeUseAnimationPool.
		/// </summary>
		public unsafe bool UseAnimationPool {
			[Register ("getUseAnimationPool", "()Z", "GetGetUseAnimationPoolHandler")]
			get {
				const string __id = "getUseAnimationPool.()Z";
				try {
					bool __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Reads `getUseUnlimitedSourceGeneratorsPool`. The matching fluent Java method is reached
		/// through InvokeUseUnlimitedSourceGeneratorsPool for the same naming reason.
		/// </summary>
		public unsafe bool UseUnlimitedSourceGeneratorsPool {
			[Register ("getUseUnlimitedSourceGeneratorsPool", "()Z", "GetGetUseUnlimitedSourceGeneratorsPoolHandler")]
			get {
				const string __id = "getUseUnlimitedSourceGeneratorsPool.()Z";
				try {
					bool __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Cached delegate for Java `apply(RequestOptions)`. Its name repeats the JNI parameter
		/// type so that it stays distinct from any other `apply` overload.
		/// </summary>
		static Delegate cb_apply_Lio_intercom_com_bumptech_glide_request_RequestOptions_;
#pragma warning restore 0169

		/// <summary>
		/// Referenced by name in the Register attribute on Apply. It is resolved only when a Java
		/// class for a managed subclass registers its natives.
		/// </summary>
		static Delegate GetApply_Lio_intercom_com_bumptech_glide_request_RequestOptions_Handler ()
		{
			if (cb_apply_Lio_intercom_com_bumptech_glide_request_RequestOptions_ == null)
				cb_apply_Lio_intercom_com_bumptech_glide_request_RequestOptions_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Apply_Lio_intercom_com_bumptech_glide_request_RequestOptions_);
			return cb_apply_Lio_intercom_com_bumptech_glide_request_RequestOptions_;
		}

		/// <summary>
		/// Java enters here when `apply` is called on a managed-subclass instance. It receives the
		/// receiver and the argument as raw JNI references.
		/// </summary>
		static IntPtr n_Apply_Lio_intercom_com_bumptech_glide_request_RequestOptions_ (IntPtr jnienv, IntPtr native__this, IntPtr native_other)
		{
			global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The argument is wrapped without the JNI environment and with DoNotTransfer, because
			// the caller still owns that reference. A Java null arrives as a zero handle and
			// becomes a null `other`.
			global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions other = global::Java.Lang.Object.GetObject<global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions> (native_other, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle creates a new local reference to the managed result's Java object,
			// or returns zero for null. The Java caller owns that reference once this native
			// method returns.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Apply (other));
			return __ret;
		}

		/// <summary>
		/// Virtual so a managed subclass can override it. The connector named in the Register
		/// attribute routes Java calls to that override through n_Apply.
		/// </summary>
		[Register ("apply", "(Lio/intercom/com/bumptech/glide/request/RequestOptions;)Lio/intercom/com/bumptech/glide/request/RequestOptions;", "GetApply_Lio_intercom_com_bumptech_glide_request_RequestOptions_Handler")]
		public virtual unsafe global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions Apply (global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions other)
		{
			const string __id = "apply.(Lio/intercom/com/bumptech/glide/request/RequestOptions;)Lio/intercom/com/bumptech/glide/request/RequestOptions;";
			try {
				// One argument slot is allocated on the stack. It lives only until the method
				// returns, which is long enough because the JNI call completes synchronously.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The handle of `other` is borrowed, not copied, so `other` must stay alive for
				// the duration of the call. A null argument is sent to Java as a zero handle,
				// which Java sees as null.
				__args [0] = new JniArgumentValue (other == null ? IntPtr.Zero : ((global::Java.Lang.Object) other).Handle);
				// Virtual JNI call. The returned RequestOptions reference is wrapped with
				// TransferLocalRef, so the local reference is released once the peer holds its
				// own.
				return global::Java.Lang.Object.GetObject<global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate cache for `autoClone`. It is null until the first time Java needs to call a
		/// managed override of AutoClone.
		/// </summary>
		static Delegate cb_autoClone;
#pragma warning restore 0169

		/// <summary>
		/// Resolved by name from the Register attribute on AutoClone.
		/// </summary>
		static Delegate GetAutoCloneHandler ()
		{
			if (cb_autoClone == null)
				cb_autoClone = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_AutoClone);
			return cb_autoClone;
		}

		/// <summary>
		/// Callback for Java `autoClone()` on a managed subclass. There are no arguments beyond the
		/// receiver, so only one GetObject is needed.
		/// </summary>
		static IntPtr n_AutoClone (IntPtr jnienv, IntPtr native__this)
		{
			global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The managed result is turned into a new local reference for Java. A null result is
			// returned to Java as a zero handle.
			return JNIEnv.ToLocalJniHandle (__this.AutoClone ());
		}

		/// <summary>
		/// Java `autoClone()` takes no parameters, so null is passed as the argument pointer and no
		/// stack slots are allocated.
		/// </summary>
		[Register ("autoClone", "()Lio/intercom/com/bumptech/glide/request/RequestOptions;", "GetAutoCloneHandler")]
		public virtual unsafe global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions AutoClone ()
		{
			const string __id = "autoClone.()Lio/intercom/com/bumptech/glide/request/RequestOptions;";
			try {
				// Whether the returned wrapper is this same instance or a peer for a different
				// Java object depends on the object that Java returns.
				return global::Java.Lang.Object.GetObject<global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate cache for the no-argument `centerCrop` instance method.
		/// </summary>
		static Delegate cb_centerCrop;
#pragma warning restore 0169

		/// <summary>
		/// Resolved by the name given in CenterCrop's Register attribute.
		/// </summary>
		static Delegate GetCenterCropHandler ()
		{
			if (cb_centerCrop == null)
				cb_centerCrop = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_CenterCrop);
			return cb_centerCrop;
		}

		/// <summary>
		/// Bridges Java `centerCrop()` on a managed-subclass instance to the virtual CenterCrop
		/// below.
		/// </summary>
		static IntPtr n_CenterCrop (IntPtr jnienv, IntPtr native__this)
		{
			global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.CenterCrop ());
		}

		/// <summary>
		/// Instance form that calls `centerCrop` on this object. The static CenterCropTransform
		/// next to it calls a separate Java static method and needs no existing instance.
		/// </summary>
		[Register ("centerCrop", "()Lio/intercom/com/bumptech/glide/request/RequestOptions;", "GetCenterCropHandler")]
		public virtual unsafe global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions CenterCrop ()
		{
			const string __id = "centerCrop.()Lio/intercom/com/bumptech/glide/request/RequestOptions;";
			try {
				return global::Java.Lang.Object.GetObject<global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Static, so its connector is empty: there is nothing for a subclass to override and no
		/// callback delegate is needed.
		/// </summary>
		[Register ("centerCropTransform", "()Lio/intercom/com/bumptech/glide/request/RequestOptions;", "")]
		public static unsafe global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions CenterCropTransform ()
		{
			const string __id = "centerCropTransform.()Lio/intercom/com/bumptech/glide/request/RequestOptions;";
			try {
				// StaticMethods call the method on the Java class rather than on an object, with
				// no receiver argument. The resulting local reference is wrapped and released as
				// in the instance methods.
				return global::Java.Lang.Object.GetObject<global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions> (_members.StaticMethods.InvokeObjectMethod (__id, null).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate cache for `centerInside`, used only for managed overrides called from Java.
		/// </summary>
		static Delegate cb_centerInside;
#pragma warning restore 0169

		/// <summary>
		/// Resolved by the name in the Register attribute on CenterInside.
		/// </summary>
		static Delegate GetCenterInsideHandler ()
		{
			if (cb_centerInside == null)
				cb_centerInside = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_CenterInside);
			return cb_centerInside;
		}

		/// <summary>
		/// Java-to-managed bridge for `centerInside()`, following the same receiver-then-result
		/// steps as the other no-argument callbacks.
		/// </summary>
		static IntPtr n_CenterInside (IntPtr jnienv, IntPtr native__this)
		{
			global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.CenterInside ());
		}

		/// <summary>
		/// Instance counterpart of the static CenterInsideTransform. Both return a RequestOptions
		/// peer.
		/// </summary>
		[Register ("centerInside", "()Lio/intercom/com/bumptech/glide/request/RequestOptions;", "GetCenterInsideHandler")]
		public virtual unsafe global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions CenterInside ()
		{
			const string __id = "centerInside.()Lio/intercom/com/bumptech/glide/request/RequestOptions;";
			try {
				return global::Java.Lang.Object.GetObject<global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Static Java factory with an empty connector, so a managed subclass cannot intercept it.
		/// </summary>
		[Register ("centerInsideTransform", "()Lio/intercom/com/bumptech/glide/request/RequestOptions;", "")]
		public static unsafe global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions CenterInsideTransform ()
		{
			const string __id = "centerInsideTransform.()Lio/intercom/com/bumptech/glide/request/RequestOptions;";
			try {
				// The static call has no receiver and no arguments, so both the receiver and the
				// argument pointer are absent.
				return global::Java.Lang.Object.GetObject<global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions> (_members.StaticMethods.InvokeObjectMethod (__id, null).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate cache for `circleCrop`.
		/// </summary>
		static Delegate cb_circleCrop;
#pragma warning restore 0169

		/// <summary>
		/// Resolved by the name given in CircleCrop's Register attribute.
		/// </summary>
		static Delegate GetCircleCropHandler ()
		{
			if (cb_circleCrop == null)
				cb_circleCrop = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_CircleCrop);
			return cb_circleCrop;
		}

		/// <summary>
		/// Lets Java reach a managed override of CircleCrop when it calls `circleCrop()`.
		/// </summary>
		static IntPtr n_CircleCrop (IntPtr jnienv, IntPtr native__this)
		{
			global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.CircleCrop ());
		}

		/// <summary>
		/// Virtual instance method over Java `circleCrop()`. CircleCropTransform below is the
		/// static variant.
		/// </summary>
		[Register ("circleCrop", "()Lio/intercom/com/bumptech/glide/request/RequestOptions;", "GetCircleCropHandler")]
		public virtual unsafe global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions CircleCrop ()
		{
			const string __id = "circleCrop.()Lio/intercom/com/bumptech/glide/request/RequestOptions;";
			try {
				return global::Java.Lang.Object.GetObject<global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Static factory bound to `circleCropTransform`. It creates no managed subclass instance
		/// of its own; the result is whatever object Java returns, wrapped.
		/// </summary>
		[Register ("circleCropTransform", "()Lio/intercom/com/bumptech/glide/request/RequestOptions;", "")]
		public static unsafe global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions CircleCropTransform ()
		{
			const string __id = "circleCropTransform.()Lio/intercom/com/bumptech/glide/request/RequestOptions;";
			try {
				return global::Java.Lang.Object.GetObject<global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions> (_members.StaticMethods.InvokeObjectMethod (__id, null).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate cache for Java `clone()` with a RequestOptions return type.
		/// </summary>
		static Delegate cb_clone;
#pragma warning restore 0169

		/// <summary>
		/// Resolved by name from Clone's Register attribute.
		/// </summary>
		static Delegate GetCloneHandler ()
		{
			if (cb_clone == null)
				cb_clone = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Clone);
			return cb_clone;
		}

		/// <summary>
		/// Bridge for Java `clone()` on a managed subclass. The result is handed back to Java as a
		/// new local reference.
		/// </summary>
		static IntPtr n_Clone (IntPtr jnienv, IntPtr native__this)
		{
			global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Clone ());
		}

		/// <summary>
		/// The signature returns RequestOptions rather than java.lang.Object, so this binds the
		/// typed Java `clone` of this class. The Java.Lang.ICloneable interface on the class adds
		/// no managed members.
		/// </summary>
		[Register ("clone", "()Lio/intercom/com/bumptech/glide/request/RequestOptions;", "GetCloneHandler")]
		public virtual unsafe global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions Clone ()
		{
			const string __id = "clone.()Lio/intercom/com/bumptech/glide/request/RequestOptions;";
			try {
				// The cloned Java object is wrapped as a new peer when no managed peer yet exists
				// for it. The original and the clone are then separate managed objects.
				return global::Java.Lang.Object.GetObject<global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate cache for `decode(Class)`. The `_Ljava_lang_Class_` suffix mirrors the JNI
		/// parameter type.
		/// </summary>
		static Delegate cb_decode_Ljava_lang_Class_;
#pragma warning restore 0169

		/// <summary>
		/// Resolved by the name in Decode's Register attribute.
		/// </summary>
		static Delegate GetDecode_Ljava_lang_Class_Handler ()
		{
			if (cb_decode_Ljava_lang_Class_ == null)
				cb_decode_Ljava_lang_Class_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Decode_Ljava_lang_Class_);
			return cb_decode_Ljava_lang_Class_;
		}

		/// <summary>
		/// Bridge for Java `decode(Class)`. The Class argument is wrapped with DoNotTransfer
		/// because the Java caller keeps ownership.
		/// </summary>
		static IntPtr n_Decode_Ljava_lang_Class_ (IntPtr jnienv, IntPtr native__this, IntPtr native_resourceClass)
		{
			global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// A null class argument from Java arrives as a zero handle and is passed on as null.
			global::Java.Lang.Class resourceClass = global::Java.Lang.Object.GetObject<global::Java.Lang.Class> (native_resourceClass, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Decode (resourceClass));
			return __ret;
		}

		/// <summary>
		/// Takes a Java Class object, not a System.Type. Callers need the Java class of the
		/// resource type, for example obtained through Java.Lang.Class.FromType.
		/// </summary>
		[Register ("decode", "(Ljava/lang/Class;)Lio/intercom/com/bumptech/glide/request/RequestOptions;", "GetDecode_Ljava_lang_Class_Handler")]
		public virtual unsafe global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions Decode (global::Java.Lang.Class resourceClass)
		{
			const string __id = "decode.(Ljava/lang/Class;)Lio/intercom/com/bumptech/glide/request/RequestOptions;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null resourceClass is passed to Java as null, so Java decides how to handle
				// it.
				__args [0] = new JniArgumentValue (resourceClass == null ? IntPtr.Zero : ((global::Java.Lang.Object) resourceClass).Handle);
				return global::Java.Lang.Object.GetObject<global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Static form taking the same Class argument. Its empty connector means no override path
		/// exists.
		/// </summary>
		[Register ("decodeTypeOf", "(Ljava/lang/Class;)Lio/intercom/com/bumptech/glide/request/RequestOptions;", "")]
		public static unsafe global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions DecodeTypeOf (global::Java.Lang.Class resourceClass)
		{
			const string __id = "decodeTypeOf.(Ljava/lang/Class;)Lio/intercom/com/bumptech/glide/request/RequestOptions;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The argument handle is borrowed for the call only. The caller's Class wrapper
				// must not be disposed until the call returns.
				__args [0] = new JniArgumentValue (resourceClass == null ? IntPtr.Zero : ((global::Java.Lang.Object) resourceClass).Handle);
				return global::Java.Lang.Object.GetObject<global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions> (_members.StaticMethods.InvokeObjectMethod (__id, __args).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate cache for `disallowHardwareConfig`.
		/// </summary>
		static Delegate cb_disallowHardwareConfig;
#pragma warning restore 0169

		/// <summary>
		/// Resolved by name from DisallowHardwareConfig's Register attribute.
		/// </summary>
		static Delegate GetDisallowHardwareConfigHandler ()
		{
			if (cb_disallowHardwareConfig == null)
				cb_disallowHardwareConfig = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_DisallowHardwareConfig);
			return cb_disallowHardwareConfig;
		}

		/// <summary>
		/// Routes Java `disallowHardwareConfig()` to a managed override when one exists.
		/// </summary>
		static IntPtr n_DisallowHardwareConfig (IntPtr jnienv, IntPtr native__this)
		{
			global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.DisallowHardwareConfig ());
		}

		/// <summary>
		/// No-argument virtual method over Java `disallowHardwareConfig`, with no static
		/// counterpart in this type.
		/// </summary>
		[Register ("disallowHardwareConfig", "()Lio/intercom/com/bumptech/glide/request/RequestOptions;", "GetDisallowHardwareConfigHandler")]
		public virtual unsafe global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions DisallowHardwareConfig ()
		{
			const string __id = "disallowHardwareConfig.()Lio/intercom/com/bumptech/glide/request/RequestOptions;";
			try {
				return global::Java.Lang.Object.GetObject<global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate cache for `dontAnimate`.
		/// </summary>
		static Delegate cb_dontAnimate;
#pragma warning restore 0169

		/// <summary>
		/// Resolved by name from DontAnimate's Register attribute.
		/// </summary>
		static Delegate GetDontAnimateHandler ()
		{
			if (cb_dontAnimate == null)
				cb_dontAnimate = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_DontAnimate);
			return cb_dontAnimate;
		}

		/// <summary>
		/// Java-to-managed bridge for `dontAnimate()`.
		/// </summary>
		static IntPtr n_DontAnimate (IntPtr jnienv, IntPtr native__this)
		{
			global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.DontAnimate ());
		}

		/// <summary>
		/// Instance method over Java `dontAnimate`. The static NoAnimation further down calls a
		/// different Java method, `noAnimation`.
		/// </summary>
		[Register ("dontAnimate", "()Lio/intercom/com/bumptech/glide/request/RequestOptions;", "GetDontAnimateHandler")]
		public virtual unsafe global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions DontAnimate ()
		{
			const string __id = "dontAnimate.()Lio/intercom/com/bumptech/glide/request/RequestOptions;";
			try {
				return global::Java.Lang.Object.GetObject<global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate cache for `dontTransform`.
		/// </summary>
		static Delegate cb_dontTransform;
#pragma warning restore 0169

		/// <summary>
		/// Resolved by name from DontTransform's Register attribute.
		/// </summary>
		static Delegate GetDontTransformHandler ()
		{
			if (cb_dontTransform == null)
				cb_dontTransform = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_DontTransform);
			return cb_dontTransform;
		}

		/// <summary>
		/// Java-to-managed bridge for `dontTransform()`.
		/// </summary>
		static IntPtr n_DontTransform (IntPtr jnienv, IntPtr native__this)
		{
			global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.DontTransform ());
		}

		/// <summary>
		/// Instance method over Java `dontTransform`. The static NoTransformation below calls the
		/// separate Java `noTransformation`.
		/// </summary>
		[Register ("dontTransform", "()Lio/intercom/com/bumptech/glide/request/RequestOptions;", "GetDontTransformHandler")]
		public virtual unsafe global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions DontTransform ()
		{
			const string __id = "dontTransform.()Lio/intercom/com/bumptech/glide/request/RequestOptions;";
			try {
				return global::Java.Lang.Object.GetObject<global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate cache for `downsample(DownsampleStrategy)`. Its long name encodes the fully
		/// qualified JNI parameter class.
		/// </summary>
		static Delegate cb_downsample_Lio_intercom_com_bumptech_glide_load_resource_bitmap_DownsampleStrategy_;
#pragma warning restore 0169

		/// <summary>
		/// Resolved by name from Downsample's Register attribute.
		/// </summary>
		static Delegate GetDownsample_Lio_intercom_com_bumptech_glide_load_resource_bitmap_DownsampleStrategy_Handler ()
		{
			if (cb_downsample_Lio_intercom_com_bumptech_glide_load_resource_bitmap_DownsampleStrategy_ == null)
				cb_downsample_Lio_intercom_com_bumptech_glide_load_resource_bitmap_DownsampleStrategy_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Downsample_Lio_intercom_com_bumptech_glide_load_resource_bitmap_DownsampleStrategy_);
			return cb_downsample_Lio_intercom_com_bumptech_glide_load_resource_bitmap_DownsampleStrategy_;
		}

		/// <summary>
		/// Bridge for Java `downsample(...)`. The strategy argument arrives as a raw reference and
		/// is wrapped before the managed call.
		/// </summary>
		static IntPtr n_Downsample_Lio_intercom_com_bumptech_glide_load_resource_bitmap_DownsampleStrategy_ (IntPtr jnienv, IntPtr native__this, IntPtr native_strategy)
		{
			global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// DoNotTransfer leaves the strategy reference with the Java caller. The managed
			// wrapper only borrows it for the duration of the call.
			global::IO.Intercom.Com.Bumptech.Glide.Load.Resource.Bitmap.DownsampleStrategy strategy = global::Java.Lang.Object.GetObject<global::IO.Intercom.Com.Bumptech.Glide.Load.Resource.Bitmap.DownsampleStrategy> (native_strategy, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Downsample (strategy));
			return __ret;
		}

		/// <summary>
		/// Virtual method taking a DownsampleStrategy peer. A null strategy is forwarded to Java as
		/// null.
		/// </summary>
		[Register ("downsample", "(Lio/intercom/com/bumptech/glide/load/resource/bitmap/DownsampleStrategy;)Lio/intercom/com/bumptech/glide/request/RequestOptions;", "GetDownsample_Lio_intercom_com_bumptech_glide_load_resource_bitmap_DownsampleStrategy_Handler")]
		public virtual unsafe global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions Downsample (global::IO.Intercom.Com.Bumptech.Glide.Load.Resource.Bitmap.DownsampleStrategy strategy)
		{
			const string __id = "downsample.(Lio/intercom/com/bumptech/glide/load/resource/bitmap/DownsampleStrategy;)Lio/intercom/com/bumptech/glide/request/RequestOptions;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The strategy's existing handle goes into the single argument slot. No new
				// reference is created, so there is nothing to release afterwards.
				__args [0] = new JniArgumentValue (strategy == null ? IntPtr.Zero : ((global::Java.Lang.Object) strategy).Handle);
				return global::Java.Lang.Object.GetObject<global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Static factory over `downsampleOf`, taking the same strategy argument with an empty
		/// connector.
		/// </summary>
		[Register ("downsampleOf", "(Lio/intercom/com/bumptech/glide/load/resource/bitmap/DownsampleStrategy;)Lio/intercom/com/bumptech/glide/request/RequestOptions;", "")]
		public static unsafe global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions DownsampleOf (global::IO.Intercom.Com.Bumptech.Glide.Load.Resource.Bitmap.DownsampleStrategy strategy)
		{
			const string __id = "downsampleOf.(Lio/intercom/com/bumptech/glide/load/resource/bitmap/DownsampleStrategy;)Lio/intercom/com/bumptech/glide/request/RequestOptions;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (strategy == null ? IntPtr.Zero : ((global::Java.Lang.Object) strategy).Handle);
				return global::Java.Lang.Object.GetObject<global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions> (_members.StaticMethods.InvokeObjectMethod (__id, __args).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate cache for `encodeFormat(Bitmap.CompressFormat)`. In the JNI name, `$` marks
		/// CompressFormat as nested in Bitmap.
		/// </summary>
		static Delegate cb_encodeFormat_Landroid_graphics_Bitmap_CompressFormat_;
#pragma warning restore 0169

		/// <summary>
		/// Resolved by name from EncodeFormat's Register attribute.
		/// </summary>
		static Delegate GetEncodeFormat_Landroid_graphics_Bitmap_CompressFormat_Handler ()
		{
			if (cb_encodeFormat_Landroid_graphics_Bitmap_CompressFormat_ == null)
				cb_encodeFormat_Landroid_graphics_Bitmap_CompressFormat_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_EncodeFormat_Landroid_graphics_Bitmap_CompressFormat_);
			return cb_encodeFormat_Landroid_graphics_Bitmap_CompressFormat_;
		}

		/// <summary>
		/// Bridge for Java `encodeFormat`. The format value arrives as an object reference because
		/// CompressFormat is a Java enum class.
		/// </summary>
		static IntPtr n_EncodeFormat_Landroid_graphics_Bitmap_CompressFormat_ (IntPtr jnienv, IntPtr native__this, IntPtr native_format)
		{
			global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The enum constant is wrapped as a managed CompressFormat peer without taking
			// ownership of the caller's reference.
			global::Android.Graphics.Bitmap.CompressFormat format = global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap.CompressFormat> (native_format, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.EncodeFormat (format));
			return __ret;
		}

		/// <summary>
		/// CompressFormat is passed as a Java object handle, not as an integer. A null format
		/// becomes a Java null.
		/// </summary>
		[Register ("encodeFormat", "(Landroid/graphics/Bitmap$CompressFormat;)Lio/intercom/com/bumptech/glide/request/RequestOptions;", "GetEncodeFormat_Landroid_graphics_Bitmap_CompressFormat_Handler")]
		public virtual unsafe global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions EncodeFormat (global::Android.Graphics.Bitmap.CompressFormat format)
		{
			const string __id = "encodeFormat.(Landroid/graphics/Bitmap$CompressFormat;)Lio/intercom/com/bumptech/glide/request/RequestOptions;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (format == null ? IntPtr.Zero : ((global::Java.Lang.Object) format).Handle);
				return global::Java.Lang.Object.GetObject<global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Static factory bound to `encodeFormatOf`, with the same enum-object argument.
		/// </summary>
		[Register ("encodeFormatOf", "(Landroid/graphics/Bitmap$CompressFormat;)Lio/intercom/com/bumptech/glide/request/RequestOptions;", "")]
		public static unsafe global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions EncodeFormatOf (global::Android.Graphics.Bitmap.CompressFormat format)
		{
			const string __id = "encodeFormatOf.(Landroid/graphics/Bitmap$CompressFormat;)Lio/intercom/com/bumptech/glide/request/RequestOptions;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (format == null ? IntPtr.Zero : ((global::Java.Lang.Object) format).Handle);
				return global::Java.Lang.Object.GetObject<global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions> (_members.StaticMethods.InvokeObjectMethod (__id, __args).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate cache for `encodeQuality(int)`. The `_I` suffix is the JNI code for an int
		/// parameter.
		/// </summary>
		static Delegate cb_encodeQuality_I;
#pragma warning restore 0169

		/// <summary>
		/// Resolved by name from EncodeQuality's Register attribute.
		/// </summary>
		static Delegate GetEncodeQuality_IHandler ()
		{
			if (cb_encodeQuality_I == null)
				cb_encodeQuality_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_EncodeQuality_I);
			return cb_encodeQuality_I;
		}

		/// <summary>
		/// The int quality arrives as a plain value, so unlike object arguments no GetObject call
		/// is needed.
		/// </summary>
		static IntPtr n_EncodeQuality_I (IntPtr jnienv, IntPtr native__this, int quality)
		{
			global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.EncodeQuality (quality));
		}

		/// <summary>
		/// Takes a primitive int, which the JNI call passes by value. The managed side does no
		/// range check, so any limits are enforced only by the Java method.
		/// </summary>
		[Register ("encodeQuality", "(I)Lio/intercom/com/bumptech/glide/request/RequestOptions;", "GetEncodeQuality_IHandler")]
		public virtual unsafe global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions EncodeQuality (int quality)
		{
			const string __id = "encodeQuality.(I)Lio/intercom/com/bumptech/glide/request/RequestOptions;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// JniArgumentValue stores the int directly in the slot. For example
				// EncodeQuality(90) puts 90 in slot 0, matching the `(I)` signature.
				__args [0] = new JniArgumentValue (quality);
				return global::Java.Lang.Object.GetObject<global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Static factory over `encodeQualityOf`. It passes the int unchanged, exactly as the
		/// instance form does.
		/// </summary>
		[Register ("encodeQualityOf", "(I)Lio/intercom/com/bumptech/glide/request/RequestOptions;", "")]
		public static unsafe global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions EncodeQualityOf (int quality)
		{
			const string __id = "encodeQualityOf.(I)Lio/intercom/com/bumptech/glide/request/RequestOptions;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (quality);
				return global::Java.Lang.Object.GetObject<global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions> (_members.StaticMethods.InvokeObjectMethod (__id, __args).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate cache for the Drawable overload of Java `error`. It is kept apart from
		/// `cb_error_I` because the two overloads need different callbacks.
		/// </summary>
		static Delegate cb_error_Landroid_graphics_drawable_Drawable_;
#pragma warning restore 0169

		/// <summary>
		/// Resolved by name from the Drawable overload's Register attribute.
		/// </summary>
		static Delegate GetError_Landroid_graphics_drawable_Drawable_Handler ()
		{
			if (cb_error_Landroid_graphics_drawable_Drawable_ == null)
				cb_error_Landroid_graphics_drawable_Drawable_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Error_Landroid_graphics_drawable_Drawable_);
			return cb_error_Landroid_graphics_drawable_Drawable_;
		}

		/// <summary>
		/// Handles Java `error(Drawable)` on a managed subclass and calls the Drawable overload of
		/// Error, not the int one.
		/// </summary>
		static IntPtr n_Error_Landroid_graphics_drawable_Drawable_ (IntPtr jnienv, IntPtr native__this, IntPtr native_drawable)
		{
			global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Graphics.Drawables.Drawable drawable = global::Java.Lang.Object.GetObject<global::Android.Graphics.Drawables.Drawable> (native_drawable, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Error (drawable));
			return __ret;
		}

		/// <summary>
		/// Drawable overload of `error`. C# overload resolution picks this one, or Error(int), by
		/// argument type, and each is bound to its own JNI signature.
		/// </summary>
		[Register ("error", "(Landroid/graphics/drawable/Drawable;)Lio/intercom/com/bumptech/glide/request/RequestOptions;", "GetError_Landroid_graphics_drawable_Drawable_Handler")]
		public virtual unsafe global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions Error (global::Android.Graphics.Drawables.Drawable drawable)
		{
			const string __id = "error.(Landroid/graphics/drawable/Drawable;)Lio/intercom/com/bumptech/glide/request/RequestOptions;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (drawable == null ? IntPtr.Zero : ((global::Java.Lang.Object) drawable).Handle);
				return global::Java.Lang.Object.GetObject<global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate cache for the int overload `error(I)`.
		/// </summary>
		static Delegate cb_error_I;
#pragma warning restore 0169

		/// <summary>
		/// Resolved by name from Error(int)'s Register attribute.
		/// </summary>
		static Delegate GetError_IHandler ()
		{
			if (cb_error_I == null)
				cb_error_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_Error_I);
			return cb_error_I;
		}

		/// <summary>
		/// Bridge for Java `error(int)`. The resource id is forwarded as is to the managed
		/// Error(int).
		/// </summary>
		static IntPtr n_Error_I (IntPtr jnienv, IntPtr native__this, int resourceId)
		{
			global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Error (resourceId));
		}

		/// <summary>
		/// Int overload of `error`. The id is sent to Java unchanged, and ErrorId above reads the
		/// int back through `getErrorId`.
		/// </summary>
		[Register ("error", "(I)Lio/intercom/com/bumptech/glide/request/RequestOptions;", "GetError_IHandler")]
		public virtual unsafe global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions Error (int resourceId)
		{
			const string __id = "error.(I)Lio/intercom/com/bumptech/glide/request/RequestOptions;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (resourceId);
				return global::Java.Lang.Object.GetObject<global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Static Drawable overload of `errorOf`. The two static overloads differ only in JNI
		/// signature, `(Landroid/...Drawable;)` versus `(I)`.
		/// </summary>
		[Register ("errorOf", "(Landroid/graphics/drawable/Drawable;)Lio/intercom/com/bumptech/glide/request/RequestOptions;", "")]
		public static unsafe global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions ErrorOf (global::Android.Graphics.Drawables.Drawable errorDrawable)
		{
			const string __id = "errorOf.(Landroid/graphics/drawable/Drawable;)Lio/intercom/com/bumptech/glide/request/RequestOptions;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Passes the drawable's handle, or zero for null, with no extra reference to
				// release.
				__args [0] = new JniArgumentValue (errorDrawable == null ? IntPtr.Zero : ((global::Java.Lang.Object) errorDrawable).Handle);
				return global::Java.Lang.Object.GetObject<global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions> (_members.StaticMethods.InvokeObjectMethod (__id, __args).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Static int overload of `errorOf`. The parameter is named errorId here, but it is sent
		/// exactly like resourceId in the instance form.
		/// </summary>
		[Register ("errorOf", "(I)Lio/intercom/com/bumptech/glide/request/RequestOptions;", "")]
		public static unsafe global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions ErrorOf (int errorId)
		{
			const string __id = "errorOf.(I)Lio/intercom/com/bumptech/glide/request/RequestOptions;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (errorId);
				return global::Java.Lang.Object.GetObject<global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions> (_members.StaticMethods.InvokeObjectMethod (__id, __args).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate cache for `fallback(Drawable)`, separate from the int overload's cache below.
		/// </summary>
		static Delegate cb_fallback_Landroid_graphics_drawable_Drawable_;
#pragma warning restore 0169

		/// <summary>
		/// Resolved by name from the Drawable Fallback overload's Register attribute.
		/// </summary>
		static Delegate GetFallback_Landroid_graphics_drawable_Drawable_Handler ()
		{
			if (cb_fallback_Landroid_graphics_drawable_Drawable_ == null)
				cb_fallback_Landroid_graphics_drawable_Drawable_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Fallback_Landroid_graphics_drawable_Drawable_);
			return cb_fallback_Landroid_graphics_drawable_Drawable_;
		}

		/// <summary>
		/// Bridge for Java `fallback(Drawable)` on a managed subclass.
		/// </summary>
		static IntPtr n_Fallback_Landroid_graphics_drawable_Drawable_ (IntPtr jnienv, IntPtr native__this, IntPtr native_drawable)
		{
			global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Graphics.Drawables.Drawable drawable = global::Java.Lang.Object.GetObject<global::Android.Graphics.Drawables.Drawable> (native_drawable, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Fallback (drawable));
			return __ret;
		}

		/// <summary>
		/// Drawable overload of `fallback`. FallbackDrawable above reads the Drawable back through
		/// `getFallbackDrawable`.
		/// </summary>
		[Register ("fallback", "(Landroid/graphics/drawable/Drawable;)Lio/intercom/com/bumptech/glide/request/RequestOptions;", "GetFallback_Landroid_graphics_drawable_Drawable_Handler")]
		public virtual unsafe global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions Fallback (global::Android.Graphics.Drawables.Drawable drawable)
		{
			const string __id = "fallback.(Landroid/graphics/drawable/Drawable;)Lio/intercom/com/bumptech/glide/request/RequestOptions;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (drawable == null ? IntPtr.Zero : ((global::Java.Lang.Object) drawable).Handle);
				return global::Java.Lang.Object.GetObject<global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate cache for the int overload `fallback(I)`.
		/// </summary>
		static Delegate cb_fallback_I;
#pragma warning restore 0169

		/// <summary>
		/// Resolved by name from Fallback(int)'s Register attribute.
		/// </summary>
		static Delegate GetFallback_IHandler ()
		{
			if (cb_fallback_I == null)
				cb_fallback_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_Fallback_I);
			return cb_fallback_I;
		}

		/// <summary>
		/// Forwards Java's int argument to the managed Fallback(int).
		/// </summary>
		static IntPtr n_Fallback_I (IntPtr jnienv, IntPtr native__this, int resourceId)
		{
			global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Fallback (resourceId));
		}

		/// <summary>
		/// Int overload of `fallback`. FallbackId above reads the int back through `getFallbackId`.
		/// </summary>
		[Register ("fallback", "(I)Lio/intercom/com/bumptech/glide/request/RequestOptions;", "GetFallback_IHandler")]
		public virtual unsafe global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions Fallback (int resourceId)
		{
			const string __id = "fallback.(I)Lio/intercom/com/bumptech/glide/request/RequestOptions;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (resourceId);
				return global::Java.Lang.Object.GetObject<global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate cache for `fitCenter`.
		/// </summary>
		static Delegate cb_fitCenter;
#pragma warning restore 0169

		/// <summary>
		/// Resolved by name from FitCenter's Register attribute.
		/// </summary>
		static Delegate GetFitCenterHandler ()
		{
			if (cb_fitCenter == null)
				cb_fitCenter = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_FitCenter);
			return cb_fitCenter;
		}

		/// <summary>
		/// Java-to-managed bridge for `fitCenter()`.
		/// </summary>
		static IntPtr n_FitCenter (IntPtr jnienv, IntPtr native__this)
		{
			global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.FitCenter ());
		}

		/// <summary>
		/// Instance method over Java `fitCenter`. FitCenterTransform below is the static form.
		/// </summary>
		[Register ("fitCenter", "()Lio/intercom/com/bumptech/glide/request/RequestOptions;", "GetFitCenterHandler")]
		public virtual unsafe global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions FitCenter ()
		{
			const string __id = "fitCenter.()Lio/intercom/com/bumptech/glide/request/RequestOptions;";
			try {
				return global::Java.Lang.Object.GetObject<global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Static factory over `fitCenterTransform`, with an empty connector like the other static
		/// methods.
		/// </summary>
		[Register ("fitCenterTransform", "()Lio/intercom/com/bumptech/glide/request/RequestOptions;", "")]
		public static unsafe global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions FitCenterTransform ()
		{
			const string __id = "fitCenterTransform.()Lio/intercom/com/bumptech/glide/request/RequestOptions;";
			try {
				return global::Java.Lang.Object.GetObject<global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions> (_members.StaticMethods.InvokeObjectMethod (__id, null).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate cache for `format(DecodeFormat)`.
		/// </summary>
		static Delegate cb_format_Lio_intercom_com_bumptech_glide_load_DecodeFormat_;
#pragma warning restore 0169

		/// <summary>
		/// Resolved by name from Format's Register attribute.
		/// </summary>
		static Delegate GetFormat_Lio_intercom_com_bumptech_glide_load_DecodeFormat_Handler ()
		{
			if (cb_format_Lio_intercom_com_bumptech_glide_load_DecodeFormat_ == null)
				cb_format_Lio_intercom_com_bumptech_glide_load_DecodeFormat_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Format_Lio_intercom_com_bumptech_glide_load_DecodeFormat_);
			return cb_format_Lio_intercom_com_bumptech_glide_load_DecodeFormat_;
		}

		/// <summary>
		/// Bridge for Java `format(DecodeFormat)`. The DecodeFormat argument is wrapped with
		/// DoNotTransfer.
		/// </summary>
		static IntPtr n_Format_Lio_intercom_com_bumptech_glide_load_DecodeFormat_ (IntPtr jnienv, IntPtr native__this, IntPtr native_format)
		{
			global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::IO.Intercom.Com.Bumptech.Glide.Load.DecodeFormat format = global::Java.Lang.Object.GetObject<global::IO.Intercom.Com.Bumptech.Glide.Load.DecodeFormat> (native_format, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Format (format));
			return __ret;
		}

		/// <summary>
		/// Takes a DecodeFormat peer, passed to Java by its handle. Null becomes a Java null.
		/// </summary>
		[Register ("format", "(Lio/intercom/com/bumptech/glide/load/DecodeFormat;)Lio/intercom/com/bumptech/glide/request/RequestOptions;", "GetFormat_Lio_intercom_com_bumptech_glide_load_DecodeFormat_Handler")]
		public virtual unsafe global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions Format (global::IO.Intercom.Com.Bumptech.Glide.Load.DecodeFormat format)
		{
			const string __id = "format.(Lio/intercom/com/bumptech/glide/load/DecodeFormat;)Lio/intercom/com/bumptech/glide/request/RequestOptions;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (format == null ? IntPtr.Zero : ((global::Java.Lang.Object) format).Handle);
				return global::Java.Lang.Object.GetObject<global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Static factory over `formatOf` with the same argument handling.
		/// </summary>
		[Register ("formatOf", "(Lio/intercom/com/bumptech/glide/load/DecodeFormat;)Lio/intercom/com/bumptech/glide/request/RequestOptions;", "")]
		public static unsafe global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions FormatOf (global::IO.Intercom.Com.Bumptech.Glide.Load.DecodeFormat format)
		{
			const string __id = "formatOf.(Lio/intercom/com/bumptech/glide/load/DecodeFormat;)Lio/intercom/com/bumptech/glide/request/RequestOptions;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (format == null ? IntPtr.Zero : ((global::Java.Lang.Object) format).Handle);
				return global::Java.Lang.Object.GetObject<global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions> (_members.StaticMethods.InvokeObjectMethod (__id, __args).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate cache for `frame(long)`. The `_J` suffix is the JNI code for a 64-bit long.
		/// </summary>
		static Delegate cb_frame_J;
#pragma warning restore 0169

		/// <summary>
		/// Resolved by name from Frame's Register attribute.
		/// </summary>
		static Delegate GetFrame_JHandler ()
		{
			if (cb_frame_J == null)
				cb_frame_J = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long, IntPtr>) n_Frame_J);
			return cb_frame_J;
		}

		/// <summary>
		/// The long arrives by value from Java, so it needs no wrapping or reference handling.
		/// </summary>
		static IntPtr n_Frame_J (IntPtr jnienv, IntPtr native__this, long frameTimeMicros)
		{
			global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Frame (frameTimeMicros));
		}

		/// <summary>
		/// Takes a C# long, which matches the 64-bit Java `J`. The value is passed through
		/// unchanged, with no unit conversion on the managed side.
		/// </summary>
		[Register ("frame", "(J)Lio/intercom/com/bumptech/glide/request/RequestOptions;", "GetFrame_JHandler")]
		public virtual unsafe global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions Frame (long frameTimeMicros)
		{
			const string __id = "frame.(J)Lio/intercom/com/bumptech/glide/request/RequestOptions;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The full 64-bit value is stored in the slot. For example Frame(1500000) sends
				// 1500000 with no truncation to int.
				__args [0] = new JniArgumentValue (frameTimeMicros);
				return global::Java.Lang.Object.GetObject<global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Static factory over `frameOf`, passing the long in the same way.
		/// </summary>
		[Register ("frameOf", "(J)Lio/intercom/com/bumptech/glide/request/RequestOptions;", "")]
		public static unsafe global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions FrameOf (long frameTimeMicros)
		{
			const string __id = "frameOf.(J)Lio/intercom/com/bumptech/glide/request/RequestOptions;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (frameTimeMicros);
				return global::Java.Lang.Object.GetObject<global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions> (_members.StaticMethods.InvokeObjectMethod (__id, __args).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate cache for `lock()`.
		/// </summary>
		static Delegate cb_lock;
#pragma warning restore 0169

		/// <summary>
		/// Resolved by name from Lock's Register attribute.
		/// </summary>
		static Delegate GetLockHandler ()
		{
			if (cb_lock == null)
				cb_lock = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Lock);
			return cb_lock;
		}

		/// <summary>
		/// Bridge for Java `lock()` on a managed subclass. The receiver is resolved to its managed
		/// peer first.
		/// </summary>
		static IntPtr n_Lock (IntPtr jnienv, IntPtr native__this)
		{
			global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Lock ());
		}

		/// <summary>
		/// Virtual method over Java `lock`. IsLocked above reads the matching state through
		/// `isLocked`.
		/// </summary>
		[Register ("lock", "()Lio/intercom/com/bumptech/glide/request/RequestOptions;", "GetLockHandler")]
		public virtual unsafe global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions Lock ()
		{
			const string __id = "lock.()Lio/intercom/com/bumptech/glide/request/RequestOptions;";
			try {
				return global::Java.Lang.Object.GetObject<global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Static factory over `noAnimation`. It is distinct from the instance DontAnimate, which
		/// calls `dontAnimate`.
		/// </summary>
		[Register ("noAnimation", "()Lio/intercom/com/bumptech/glide/request/RequestOptions;", "")]
		public static unsafe global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions NoAnimation ()
		{
			const string __id = "noAnimation.()Lio/intercom/com/bumptech/glide/request/RequestOptions;";
			try {
				return global::Java.Lang.Object.GetObject<global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions> (_members.StaticMethods.InvokeObjectMethod (__id, null).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Static factory over `noTransformation`. It is distinct from the instance DontTransform,
		/// which calls `dontTransform`.
		/// </summary>
		[Register ("noTransformation", "()Lio/intercom/com/bumptech/glide/request/RequestOptions;", "")]
		public static unsafe global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions NoTransformation ()
		{
			const string __id = "noTransformation.()Lio/intercom/com/bumptech/glide/request/RequestOptions;";
			try {
				return global::Java.Lang.Object.GetObject<global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions> (_members.StaticMethods.InvokeObjectMethod (__id, null).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Field named after the Java method `onlyRetrieveFromCache`, while its handler and managed
		/// method carry an Invoke prefix because the property OnlyRetrieveFromCache already uses
		/// that name.
		/// </summary>
		static Delegate cb_onlyRetrieveFromCache_Z;
#pragma warning restore 0169

		/// <summary>
		/// The handler name must match the third argument of the Register attribute on
		/// InvokeOnlyRetrieveFromCache. Renaming one without the other breaks native registration
		/// for managed subclasses.
		/// </summary>
		static Delegate GetInvokeOnlyRetrieveFromCache_ZHandler ()
		{
			if (cb_onlyRetrieveFromCache_Z == null)
				cb_onlyRetrieveFromCache_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, IntPtr>) n_InvokeOnlyRetrieveFromCache_Z);
			return cb_onlyRetrieveFromCache_Z;
		}

		/// <summary>
		/// The Java boolean arrives already converted to a C# bool and is forwarded as is.
		/// </summary>
		static IntPtr n_InvokeOnlyRetrieveFromCache_Z (IntPtr jnienv, IntPtr native__this, bool flag)
		{
			global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.InvokeOnlyRetrieveFromCache (flag));
		}

		/// <summary>
		/// Register still binds this to Java `onlyRetrieveFromCache(Z)`. The managed name is the
		/// only thing that differs from the Java method.
		/// </summary>
		[Register ("onlyRetrieveFromCache", "(Z)Lio/intercom/com/bumptech/glide/request/RequestOptions;", "GetInvokeOnlyRetrieveFromCache_ZHandler")]
		public virtual unsafe global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions InvokeOnlyRetrieveFromCache (bool flag)
		{
			const string __id = "onlyRetrieveFromCache.(Z)Lio/intercom/com/bumptech/glide/request/RequestOptions;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A C# bool is stored as a JNI boolean, so true and false map to Java true and
				// false.
				__args [0] = new JniArgumentValue (flag);
				return global::Java.Lang.Object.GetObject<global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Static generic factory: the JavaTypeParameters attribute records that the Java method is
		/// generic in T. The managed side accepts any Java.Lang.Object for the value, so matching
		/// it to the option's type is left to Java.
		/// </summary>
		[Register ("option", "(Lio/intercom/com/bumptech/glide/load/Option;Ljava/lang/Object;)Lio/intercom/com/bumptech/glide/request/RequestOptions;", "")]
		[global::Java.Interop.JavaTypeParameters (new string [] {"T"})]
		public static unsafe global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions Option (global::IO.Intercom.Com.Bumptech.Glide.Load.Option option, global::Java.Lang.Object value)
		{
			const string __id = "option.(Lio/intercom/com/bumptech/glide/load/Option;Ljava/lang/Object;)Lio/intercom/com/bumptech/glide/request/RequestOptions;";
			// Unlike the other object arguments here, the value is converted with
			// ToLocalJniHandle. That creates a new local reference owned by this method, or zero
			// for null.
			IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// The option handle is borrowed from the managed peer, so only `native_value`
				// needs releasing afterwards.
				__args [0] = new JniArgumentValue (option == null ? IntPtr.Zero : ((global::Java.Lang.Object) option).Handle);
				__args [1] = new JniArgumentValue (native_value);
				// The result is kept in a local first so that the finally block can release
				// `native_value` after the call and wrapping have finished.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Releases the local reference made for `value`. Without this, each call would
				// hold one more local reference until the JNI frame ends.
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate cache for `optionalCenterCrop`.
		/// </summary>
		static Delegate cb_optionalCenterCrop;
#pragma warning restore 0169

		/// <summary>
		/// Resolved by name from OptionalCenterCrop's Register attribute.
		/// </summary>
		static Delegate GetOptionalCenterCropHandler ()
		{
			if (cb_optionalCenterCrop == null)
				cb_optionalCenterCrop = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_OptionalCenterCrop);
			return cb_optionalCenterCrop;
		}

		/// <summary>
		/// Java-to-managed bridge for `optionalCenterCrop()`.
		/// </summary>
		static IntPtr n_OptionalCenterCrop (IntPtr jnienv, IntPtr native__this)
		{
			global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.OptionalCenterCrop ());
		}

		/// <summary>
		/// Calls Java `optionalCenterCrop`, a separate Java method from `centerCrop`. It has no
		/// static factory in this type.
		/// </summary>
		[Register ("optionalCenterCrop", "()Lio/intercom/com/bumptech/glide/request/RequestOptions;", "GetOptionalCenterCropHandler")]
		public virtual unsafe global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions OptionalCenterCrop ()
		{
			const string __id = "optionalCenterCrop.()Lio/intercom/com/bumptech/glide/request/RequestOptions;";
			try {
				return global::Java.Lang.Object.GetObject<global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate cache for `optionalCenterInside`.
		/// </summary>
		static Delegate cb_optionalCenterInside;
#pragma warning restore 0169

		/// <summary>
		/// Resolved by name from OptionalCenterInside's Register attribute.
		/// </summary>
		static Delegate GetOptionalCenterInsideHandler ()
		{
			if (cb_optionalCenterInside == null)
				cb_optionalCenterInside = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_OptionalCenterInside);
			return cb_optionalCenterInside;
		}

		/// <summary>
		/// Java-to-managed bridge for `optionalCenterInside()`.
		/// </summary>
		static IntPtr n_OptionalCenterInside (IntPtr jnienv, IntPtr native__this)
		{
			global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.OptionalCenterInside ());
		}

		/// <summary>
		/// Calls Java `optionalCenterInside` through a virtual call. It is separate from
		/// CenterInside.
		/// </summary>
		[Register ("optionalCenterInside", "()Lio/intercom/com/bumptech/glide/request/RequestOptions;", "GetOptionalCenterInsideHandler")]
		public virtual unsafe global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions OptionalCenterInside ()
		{
			const string __id = "optionalCenterInside.()Lio/intercom/com/bumptech/glide/request/RequestOptions;";
			try {
				return global::Java.Lang.Object.GetObject<global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate cache for `optionalCircleCrop`.
		/// </summary>
		static Delegate cb_optionalCircleCrop;
#pragma warning restore 0169

		/// <summary>
		/// Resolved by name from OptionalCircleCrop's Register attribute.
		/// </summary>
		static Delegate GetOptionalCircleCropHandler ()
		{
			if (cb_optionalCircleCrop == null)
				cb_optionalCircleCrop = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_OptionalCircleCrop);
			return cb_optionalCircleCrop;
		}

		/// <summary>
		/// Java-to-managed bridge for `optionalCircleCrop()`.
		/// </summary>
		static IntPtr n_OptionalCircleCrop (IntPtr jnienv, IntPtr native__this)
		{
			global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.OptionalCircleCrop ());
		}

		/// <summary>
		/// Calls Java `optionalCircleCrop`. It is separate from CircleCrop.
		/// </summary>
		[Register ("optionalCircleCrop", "()Lio/intercom/com/bumptech/glide/request/RequestOptions;", "GetOptionalCircleCropHandler")]
		public virtual unsafe global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions OptionalCircleCrop ()
		{
			const string __id = "optionalCircleCrop.()Lio/intercom/com/bumptech/glide/request/RequestOptions;";
			try {
				return global::Java.Lang.Object.GetObject<global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate cache for `optionalFitCenter`.
		/// </summary>
		static Delegate cb_optionalFitCenter;
#pragma warning restore 0169

		/// <summary>
		/// Resolved by name from OptionalFitCenter's Register attribute.
		/// </summary>
		static Delegate GetOptionalFitCenterHandler ()
		{
			if (cb_optionalFitCenter == null)
				cb_optionalFitCenter = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_OptionalFitCenter);
			return cb_optionalFitCenter;
		}

		/// <summary>
		/// Java-to-managed bridge for `optionalFitCenter()`.
		/// </summary>
		static IntPtr n_OptionalFitCenter (IntPtr jnienv, IntPtr native__this)
		{
			global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.OptionalFitCenter ());
		}

		/// <summary>
		/// Calls Java `optionalFitCenter`. It is separate from FitCenter.
		/// </summary>
		[Register ("optionalFitCenter", "()Lio/intercom/com/bumptech/glide/request/RequestOptions;", "GetOptionalFitCenterHandler")]
		public virtual unsafe global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions OptionalFitCenter ()
		{
			const string __id = "optionalFitCenter.()Lio/intercom/com/bumptech/glide/request/RequestOptions;";
			try {
				return global::Java.Lang.Object.GetObject<global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate cache for the one-int `override(I)`. Both override callbacks are declared
		/// before the two Override methods they serve.
		/// </summary>
		static Delegate cb_override_I;
#pragma warning restore 0169

		/// <summary>
		/// Its Func type has a single int after the two pointers, which matches the one-parameter
		/// n_Override_I.
		/// </summary>
		static Delegate GetOverride_IHandler ()
		{
			if (cb_override_I == null)
				cb_override_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_Override_I);
			return cb_override_I;
		}

		/// <summary>
		/// Bridge for Java `override(int)`, forwarding `size` to the one-argument managed overload.
		/// </summary>
		static IntPtr n_Override_I (IntPtr jnienv, IntPtr native__this, int size)
		{
			global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Override (size));
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate cache for the two-int `override(II)`, kept apart from the one-int cache.
		/// </summary>
		static Delegate cb_override_II;
#pragma warning restore 0169

		/// <summary>
		/// Its Func type has two ints, which must line up with n_Override_II's parameters, or
		/// delegate creation fails.
		/// </summary>
		static Delegate GetOverride_IIHandler ()
		{
			if (cb_override_II == null)
				cb_override_II = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, int, IntPtr>) n_Override_II);
			return cb_override_II;
		}

		/// <summary>
		/// Bridge for Java `override(int, int)`. Width and height keep Java's argument order.
		/// </summary>
		static IntPtr n_Override_II (IntPtr jnienv, IntPtr native__this, int width, int height)
		{
			global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Override (width, height));
		}

		/// <summary>
		/// One-int overload bound to `override(I)`. The single value is sent unchanged, and how
		/// Java applies it to width and height is up to the Java method.
		/// </summary>
		[Register ("override", "(I)Lio/intercom/com/bumptech/glide/request/RequestOptions;", "GetOverride_IHandler")]
		public virtual unsafe global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions Override (int size)
		{
			const string __id = "override.(I)Lio/intercom/com/bumptech/glide/request/RequestOptions;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (size);
				return global::Java.Lang.Object.GetObject<global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Two-int overload bound to `override(II)`. OverrideWidth and OverrideHeight above read
		/// back the values Java stores.
		/// </summary>
		[Register ("override", "(II)Lio/intercom/com/bumptech/glide/request/RequestOptions;", "GetOverride_IIHandler")]
		public virtual unsafe global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions Override (int width, int height)
		{
			const string __id = "override.(II)Lio/intercom/com/bumptech/glide/request/RequestOptions;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// Slot order follows the JNI signature. For Override(200, 100), slot 0 holds width
				// 200 and slot 1 holds height 100, so swapping the arguments swaps the dimensions.
				__args [0] = new JniArgumentValue (width);
				__args [1] = new JniArgumentValue (height);
				return global::Java.Lang.Object.GetObject<global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Static one-int factory over `overrideOf(I)`.
		/// </summary>
		[Register ("overrideOf", "(I)Lio/intercom/com/bumptech/glide/request/RequestOptions;", "")]
		public static unsafe global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions OverrideOf (int size)
		{
			const string __id = "overrideOf.(I)Lio/intercom/com/bumptech/glide/request/RequestOptions;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (size);
				return global::Java.Lang.Object.GetObject<global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions> (_members.StaticMethods.InvokeObjectMethod (__id, __args).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Static two-int factory over `overrideOf(II)`, with width in slot 0 and height in slot 1
		/// as in the instance form.
		/// </summary>
		[Register ("overrideOf", "(II)Lio/intercom/com/bumptech/glide/request/RequestOptions;", "")]
		public static unsafe global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions OverrideOf (int width, int height)
		{
			const string __id = "overrideOf.(II)Lio/intercom/com/bumptech/glide/request/RequestOptions;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (width);
				__args [1] = new JniArgumentValue (height);
				return global::Java.Lang.Object.GetObject<global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions> (_members.StaticMethods.InvokeObjectMethod (__id, __args).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate cache for the Drawable overload of `placeholder`.
		/// </summary>
		static Delegate cb_placeholder_Landroid_graphics_drawable_Drawable_;
#pragma warning restore 0169

		/// <summary>
		/// Resolved by name from the Drawable Placeholder overload's Register attribute.
		/// </summary>
		static Delegate GetPlaceholder_Landroid_graphics_drawable_Drawable_Handler ()
		{
			if (cb_placeholder_Landroid_graphics_drawable_Drawable_ == null)
				cb_placeholder_Landroid_graphics_drawable_Drawable_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Placeholder_Landroid_graphics_drawable_Drawable_);
			return cb_placeholder_Landroid_graphics_drawable_Drawable_;
		}

		/// <summary>
		/// Bridge for Java `placeholder(Drawable)`, calling the managed Drawable overload.
		/// </summary>
		static IntPtr n_Placeholder_Landroid_graphics_drawable_Drawable_ (IntPtr jnienv, IntPtr native__this, IntPtr native_drawable)
		{
			global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Graphics.Drawables.Drawable drawable = global::Java.Lang.Object.GetObject<global::Android.Graphics.Drawables.Drawable> (native_drawable, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Placeholder (drawable));
			return __ret;
		}

		/// <summary>
		/// Drawable overload. PlaceholderDrawable above reads the value back through
		/// `getPlaceholderDrawable`.
		/// </summary>
		[Register ("placeholder", "(Landroid/graphics/drawable/Drawable;)Lio/intercom/com/bumptech/glide/request/RequestOptions;", "GetPlaceholder_Landroid_graphics_drawable_Drawable_Handler")]
		public virtual unsafe global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions Placeholder (global::Android.Graphics.Drawables.Drawable drawable)
		{
			const string __id = "placeholder.(Landroid/graphics/drawable/Drawable;)Lio/intercom/com/bumptech/glide/request/RequestOptions;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (drawable == null ? IntPtr.Zero : ((global::Java.Lang.Object) drawable).Handle);
				return global::Java.Lang.Object.GetObject<global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate cache for the int overload `placeholder(I)`.
		/// </summary>
		static Delegate cb_placeholder_I;
#pragma warning restore 0169

		/// <summary>
		/// Resolved by name from Placeholder(int)'s Register attribute.
		/// </summary>
		static Delegate GetPlaceholder_IHandler ()
		{
			if (cb_placeholder_I == null)
				cb_placeholder_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_Placeholder_I);
			return cb_placeholder_I;
		}

		/// <summary>
		/// Forwards Java's int resource id to the managed Placeholder(int).
		/// </summary>
		static IntPtr n_Placeholder_I (IntPtr jnienv, IntPtr native__this, int resourceId)
		{
			global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Placeholder (resourceId));
		}

		/// <summary>
		/// Int overload. PlaceholderId above reads the int back through `getPlaceholderId`.
		/// </summary>
		[Register ("placeholder", "(I)Lio/intercom/com/bumptech/glide/request/RequestOptions;", "GetPlaceholder_IHandler")]
		public virtual unsafe global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions Placeholder (int resourceId)
		{
			const string __id = "placeholder.(I)Lio/intercom/com/bumptech/glide/request/RequestOptions;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (resourceId);
				return global::Java.Lang.Object.GetObject<global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Static Drawable overload of `placeholderOf`. A null drawable is sent to Java as null.
		/// </summary>
		[Register ("placeholderOf", "(Landroid/graphics/drawable/Drawable;)Lio/intercom/com/bumptech/glide/request/RequestOptions;", "")]
		public static unsafe global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions PlaceholderOf (global::Android.Graphics.Drawables.Drawable placeholder)
		{
			const string __id = "placeholderOf.(Landroid/graphics/drawable/Drawable;)Lio/intercom/com/bumptech/glide/request/RequestOptions;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (placeholder == null ? IntPtr.Zero : ((global::Java.Lang.Object) placeholder).Handle);
				return global::Java.Lang.Object.GetObject<global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions> (_members.StaticMethods.InvokeObjectMethod (__id, __args).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Static int overload of `placeholderOf`. C# picks it over the Drawable overload whenever
		/// an int is passed.
		/// </summary>
		[Register ("placeholderOf", "(I)Lio/intercom/com/bumptech/glide/request/RequestOptions;", "")]
		public static unsafe global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions PlaceholderOf (int placeholderId)
		{
			const string __id = "placeholderOf.(I)Lio/intercom/com/bumptech/glide/request/RequestOptions;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (placeholderId);
				return global::Java.Lang.Object.GetObject<global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions> (_members.StaticMethods.InvokeObjectMethod (__id, __args).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate cache for the generic instance `set(Option, Object)`. Its Func type takes four
		/// pointers: environment, receiver, option and value.
		/// </summary>
		static Delegate cb_set_Lio_intercom_com_bumptech_glide_load_Option_Ljava_lang_Object_;
#pragma warning restore 0169

		/// <summary>
		/// Resolved by name from Set's Register attribute.
		/// </summary>
		static Delegate GetSet_Lio_intercom_com_bumptech_glide_load_Option_Ljava_lang_Object_Handler ()
		{
			if (cb_set_Lio_intercom_com_bumptech_glide_load_Option_Ljava_lang_Object_ == null)
				cb_set_Lio_intercom_com_bumptech_glide_load_Option_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_Set_Lio_intercom_com_bumptech_glide_load_Option_Ljava_lang_Object_);
			return cb_set_Lio_intercom_com_bumptech_glide_load_Option_Ljava_lang_Object_;
		}

		/// <summary>
		/// Bridge for Java `set(Option, Object)` on a managed subclass. Both arguments are raw
		/// references owned by the Java caller.
		/// </summary>
		static IntPtr n_Set_Lio_intercom_com_bumptech_glide_load_Option_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_option, IntPtr native_value)
		{
			global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::IO.Intercom.Com.Bumptech.Glide.Load.Option option = global::Java.Lang.Object.GetObject<global::IO.Intercom.Com.Bumptech.Glide.Load.Option> (native_option, JniHandleOwnership.DoNotTransfer);
			// The value is wrapped as a plain Java.Lang.Object, since the generic T is erased at
			// the JNI level. Null values arrive as null.
			global::Java.Lang.Object value = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_value, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Set (option, value));
			return __ret;
		}

		/// <summary>
		/// Instance form of the generic option setter. The value is typed as Java.Lang.Object, so
		/// the managed compiler does not check it against the option's type.
		/// </summary>
		[Register ("set", "(Lio/intercom/com/bumptech/glide/load/Option;Ljava/lang/Object;)Lio/intercom/com/bumptech/glide/request/RequestOptions;", "GetSet_Lio_intercom_com_bumptech_glide_load_Option_Ljava_lang_Object_Handler")]
		[global::Java.Interop.JavaTypeParameters (new string [] {"T"})]
		public virtual unsafe global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions Set (global::IO.Intercom.Com.Bumptech.Glide.Load.Option option, global::Java.Lang.Object value)
		{
			const string __id = "set.(Lio/intercom/com/bumptech/glide/load/Option;Ljava/lang/Object;)Lio/intercom/com/bumptech/glide/request/RequestOptions;";
			// As in the static Option factory, `value` gets its own local reference, which the
			// finally block must delete.
			IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (option == null ? IntPtr.Zero : ((global::Java.Lang.Object) option).Handle);
				__args [1] = new JniArgumentValue (native_value);
				// The result is held in `__rm` so that wrapping finishes before the finally block
				// deletes `native_value`.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Deletes only the reference this method created. The option handle and this
				// instance's handle stay valid.
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate cache for `signature(Key)`. The managed method is InvokeSignature because the
		/// property Signature already uses the name.
		/// </summary>
		static Delegate cb_signature_Lio_intercom_com_bumptech_glide_load_Key_;
#pragma warning restore 0169

		/// <summary>
		/// Must match the connector string on InvokeSignature exactly, including the Invoke prefix.
		/// </summary>
		static Delegate GetInvokeSignature_Lio_intercom_com_bumptech_glide_load_Key_Handler ()
		{
			if (cb_signature_Lio_intercom_com_bumptech_glide_load_Key_ == null)
				cb_signature_Lio_intercom_com_bumptech_glide_load_Key_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_InvokeSignature_Lio_intercom_com_bumptech_glide_load_Key_);
			return cb_signature_Lio_intercom_com_bumptech_glide_load_Key_;
		}

		/// <summary>
		/// Bridge for Java `signature(Key)`. The Key argument is wrapped as an IKey.
		/// </summary>
		static IntPtr n_InvokeSignature_Lio_intercom_com_bumptech_glide_load_Key_ (IntPtr jnienv, IntPtr native__this, IntPtr native_signature)
		{
			global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Wrapping as the interface type gives a usable IKey even when the Java object has no
			// managed peer yet.
			global::IO.Intercom.Com.Bumptech.Glide.Load.IKey signature = global::Java.Lang.Object.GetObject<global::IO.Intercom.Com.Bumptech.Glide.Load.IKey> (native_signature, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.InvokeSignature (signature));
			return __ret;
		}

		/// <summary>
		/// Bound to Java `signature(Key)`. The Signature property above reads it back through
		/// `getSignature`.
		/// </summary>
		[Register ("signature", "(Lio/intercom/com/bumptech/glide/load/Key;)Lio/intercom/com/bumptech/glide/request/RequestOptions;", "GetInvokeSignature_Lio_intercom_com_bumptech_glide_load_Key_Handler")]
		public virtual unsafe global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions InvokeSignature (global::IO.Intercom.Com.Bumptech.Glide.Load.IKey signature)
		{
			const string __id = "signature.(Lio/intercom/com/bumptech/glide/load/Key;)Lio/intercom/com/bumptech/glide/request/RequestOptions;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The IKey is cast to Java.Lang.Object to reach its Handle. Anything implementing
				// IKey here has to be a Java peer for this cast to succeed.
				__args [0] = new JniArgumentValue (signature == null ? IntPtr.Zero : ((global::Java.Lang.Object) signature).Handle);
				return global::Java.Lang.Object.GetObject<global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Static factory over `signatureOf`. It has the same cast requirement on the key argument.
		/// </summary>
		[Register ("signatureOf", "(Lio/intercom/com/bumptech/glide/load/Key;)Lio/intercom/com/bumptech/glide/request/RequestOptions;", "")]
		public static unsafe global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions SignatureOf (global::IO.Intercom.Com.Bumptech.Glide.Load.IKey signature)
		{
			const string __id = "signatureOf.(Lio/intercom/com/bumptech/glide/load/Key;)Lio/intercom/com/bumptech/glide/request/RequestOptions;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (signature == null ? IntPtr.Zero : ((global::Java.Lang.Object) signature).Handle);
				return global::Java.Lang.Object.GetObject<global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions> (_members.StaticMethods.InvokeObjectMethod (__id, __args).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate cache for `sizeMultiplier(F)`, where `F` is a Java float.
		/// </summary>
		static Delegate cb_sizeMultiplier_F;
#pragma warning restore 0169

		/// <summary>
		/// Resolved by name from InvokeSizeMultiplier's Register attribute.
		/// </summary>
		static Delegate GetInvokeSizeMultiplier_FHandler ()
		{
			if (cb_sizeMultiplier_F == null)
				cb_sizeMultiplier_F = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, float, IntPtr>) n_InvokeSizeMultiplier_F);
			return cb_sizeMultiplier_F;
		}

		/// <summary>
		/// The float arrives by value and is forwarded to the managed override.
		/// </summary>
		static IntPtr n_InvokeSizeMultiplier_F (IntPtr jnienv, IntPtr native__this, float sizeMultiplier)
		{
			global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.InvokeSizeMultiplier (sizeMultiplier));
		}

		/// <summary>
		/// Bound to Java `sizeMultiplier(float)`. The managed name carries Invoke because the
		/// SizeMultiplier property uses the plain name.
		/// </summary>
		[Register ("sizeMultiplier", "(F)Lio/intercom/com/bumptech/glide/request/RequestOptions;", "GetInvokeSizeMultiplier_FHandler")]
		public virtual unsafe global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions InvokeSizeMultiplier (float sizeMultiplier)
		{
			const string __id = "sizeMultiplier.(F)Lio/intercom/com/bumptech/glide/request/RequestOptions;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The float goes into the slot unchanged. For example 0.5f is sent as 0.5, and any
				// range limit is left to Java.
				__args [0] = new JniArgumentValue (sizeMultiplier);
				return global::Java.Lang.Object.GetObject<global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Static factory over `sizeMultiplierOf`, with the same float handling.
		/// </summary>
		[Register ("sizeMultiplierOf", "(F)Lio/intercom/com/bumptech/glide/request/RequestOptions;", "")]
		public static unsafe global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions SizeMultiplierOf (float sizeMultiplier)
		{
			const string __id = "sizeMultiplierOf.(F)Lio/intercom/com/bumptech/glide/request/RequestOptions;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (sizeMultiplier);
				return global::Java.Lang.Object.GetObject<global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions> (_members.StaticMethods.InvokeObjectMethod (__id, __args).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate cache for `skipMemoryCache(Z)`.
		/// </summary>
		static Delegate cb_skipMemoryCache_Z;
#pragma warning restore 0169

		/// <summary>
		/// Resolved by name from SkipMemoryCache's Register attribute.
		/// </summary>
		static Delegate GetSkipMemoryCache_ZHandler ()
		{
			if (cb_skipMemoryCache_Z == null)
				cb_skipMemoryCache_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, IntPtr>) n_SkipMemoryCache_Z);
			return cb_skipMemoryCache_Z;
		}

		/// <summary>
		/// Bridge for Java `skipMemoryCache(boolean)`, forwarding `skip` unchanged.
		/// </summary>
		static IntPtr n_SkipMemoryCache_Z (IntPtr jnienv, IntPtr native__this, bool skip)
		{
			global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SkipMemoryCache (skip));
		}

		/// <summary>
		/// This fluent method keeps its plain name because no property named SkipMemoryCache
		/// exists. The related property is IsSkipMemoryCacheSet.
		/// </summary>
		[Register ("skipMemoryCache", "(Z)Lio/intercom/com/bumptech/glide/request/RequestOptions;", "GetSkipMemoryCache_ZHandler")]
		public virtual unsafe global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions SkipMemoryCache (bool skip)
		{
			const string __id = "skipMemoryCache.(Z)Lio/intercom/com/bumptech/glide/request/RequestOptions;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (skip);
				return global::Java.Lang.Object.GetObject<global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Static factory over `skipMemoryCacheOf`. It passes the bool the same way the instance
		/// form does.
		/// </summary>
		[Register ("skipMemoryCacheOf", "(Z)Lio/intercom/com/bumptech/glide/request/RequestOptions;", "")]
		public static unsafe global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions SkipMemoryCacheOf (bool skipMemoryCache)
		{
			const string __id = "skipMemoryCacheOf.(Z)Lio/intercom/com/bumptech/glide/request/RequestOptions;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (skipMemoryCache);
				return global::Java.Lang.Object.GetObject<global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions> (_members.StaticMethods.InvokeObjectMethod (__id, __args).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate cache for `theme(Resources.Theme)`. The managed method is InvokeTheme because
		/// the Theme property holds the name.
		/// </summary>
		static Delegate cb_theme_Landroid_content_res_Resources_Theme_;
#pragma warning restore 0169

		/// <summary>
		/// Must match the connector on InvokeTheme for Java calls to reach a managed override.
		/// </summary>
		static Delegate GetInvokeTheme_Landroid_content_res_Resources_Theme_Handler ()
		{
			if (cb_theme_Landroid_content_res_Resources_Theme_ == null)
				cb_theme_Landroid_content_res_Resources_Theme_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_InvokeTheme_Landroid_content_res_Resources_Theme_);
			return cb_theme_Landroid_content_res_Resources_Theme_;
		}

		/// <summary>
		/// Bridge for Java `theme(...)`. The Theme argument is wrapped without taking ownership.
		/// </summary>
		static IntPtr n_InvokeTheme_Landroid_content_res_Resources_Theme_ (IntPtr jnienv, IntPtr native__this, IntPtr native_theme)
		{
			global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Res.Resources.Theme theme = global::Java.Lang.Object.GetObject<global::Android.Content.Res.Resources.Theme> (native_theme, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.InvokeTheme (theme));
			return __ret;
		}

		/// <summary>
		/// Bound to Java `theme`. The Theme property above reads the value back through `getTheme`.
		/// </summary>
		[Register ("theme", "(Landroid/content/res/Resources$Theme;)Lio/intercom/com/bumptech/glide/request/RequestOptions;", "GetInvokeTheme_Landroid_content_res_Resources_Theme_Handler")]
		public virtual unsafe global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions InvokeTheme (global::Android.Content.Res.Resources.Theme theme)
		{
			const string __id = "theme.(Landroid/content/res/Resources$Theme;)Lio/intercom/com/bumptech/glide/request/RequestOptions;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null theme is passed to Java as null. The managed side does not substitute a
				// default.
				__args [0] = new JniArgumentValue (theme == null ? IntPtr.Zero : ((global::Java.Lang.Object) theme).Handle);
				return global::Java.Lang.Object.GetObject<global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate cache for `timeout(I)`.
		/// </summary>
		static Delegate cb_timeout_I;
#pragma warning restore 0169

		/// <summary>
		/// Resolved by name from Timeout's Register attribute.
		/// </summary>
		static Delegate GetTimeout_IHandler ()
		{
			if (cb_timeout_I == null)
				cb_timeout_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_Timeout_I);
			return cb_timeout_I;
		}

		/// <summary>
		/// Bridge for Java `timeout(int)`, forwarding the int unchanged.
		/// </summary>
		static IntPtr n_Timeout_I (IntPtr jnienv, IntPtr native__this, int timeoutMs)
		{
			global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Timeout (timeoutMs));
		}

		/// <summary>
		/// Sends the int to Java as given. The managed side neither converts units nor checks for
		/// zero or negative values.
		/// </summary>
		[Register ("timeout", "(I)Lio/intercom/com/bumptech/glide/request/RequestOptions;", "GetTimeout_IHandler")]
		public virtual unsafe global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions Timeout (int timeoutMs)
		{
			const string __id = "timeout.(I)Lio/intercom/com/bumptech/glide/request/RequestOptions;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (timeoutMs);
				return global::Java.Lang.Object.GetObject<global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Static factory over `timeoutOf`. Its parameter is named `timeout` rather than
		/// `timeoutMs`, but it is sent identically.
		/// </summary>
		[Register ("timeoutOf", "(I)Lio/intercom/com/bumptech/glide/request/RequestOptions;", "")]
		public static unsafe global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions TimeoutOf (int timeout)
		{
			const string __id = "timeoutOf.(I)Lio/intercom/com/bumptech/glide/request/RequestOptions;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (timeout);
				return global::Java.Lang.Object.GetObject<global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions> (_members.StaticMethods.InvokeObjectMethod (__id, __args).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate cache for `useAnimationPool(Z)`. The managed method carries Invoke because the
		/// UseAnimationPool property holds the name.
		/// </summary>
		static Delegate cb_useAnimationPool_Z;
#pragma warning restore 0169

		/// <summary>
		/// Must match the connector on InvokeUseAnimationPool.
		/// </summary>
		static Delegate GetInvokeUseAnimationPool_ZHandler ()
		{
			if (cb_useAnimationPool_Z == null)
				cb_useAnimationPool_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, IntPtr>) n_InvokeUseAnimationPool_Z);
			return cb_useAnimationPool_Z;
		}

		/// <summary>
		/// Bridge for Java `useAnimationPool(boolean)`, forwarding the flag unchanged.
		/// </summary>
		static IntPtr n_InvokeUseAnimationPool_Z (IntPtr jnienv, IntPtr native__this, bool flag)
		{
			global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.InvokeUseAnimationPool (flag));
		}

		/// <summary>
		/// Bound to Java `useAnimationPool`. The UseAnimationPool property reads the state back
		/// through `getUseAnimationPool`.
		/// </summary>
		[Register ("useAnimationPool", "(Z)Lio/intercom/com/bumptech/glide/request/RequestOptions;", "GetInvokeUseAnimationPool_ZHandler")]
		public virtual unsafe global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions InvokeUseAnimationPool (bool flag)
		{
			const string __id = "useAnimationPool.(Z)Lio/intercom/com/bumptech/glide/request/RequestOptions;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (flag);
				return global::Java.Lang.Object.GetObject<global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate cache for `useUnlimitedSourceGeneratorsPool(Z)`.
		/// </summary>
		static Delegate cb_useUnlimitedSourceGeneratorsPool_Z;
#pragma warning restore 0169

		/// <summary>
		/// Must match the connector on InvokeUseUnlimitedSourceGeneratorsPool.
		/// </summary>
		static Delegate GetInvokeUseUnlimitedSourceGeneratorsPool_ZHandler ()
		{
			if (cb_useUnlimitedSourceGeneratorsPool_Z == null)
				cb_useUnlimitedSourceGeneratorsPool_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, IntPtr>) n_InvokeUseUnlimitedSourceGeneratorsPool_Z);
			return cb_useUnlimitedSourceGeneratorsPool_Z;
		}

		/// <summary>
		/// Bridge for Java `useUnlimitedSourceGeneratorsPool(boolean)`.
		/// </summary>
		static IntPtr n_InvokeUseUnlimitedSourceGeneratorsPool_Z (IntPtr jnienv, IntPtr native__this, bool flag)
		{
			global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.InvokeUseUnlimitedSourceGeneratorsPool (flag));
		}

		/// <summary>
		/// Bound to the Java setter whose getter is read by the UseUnlimitedSourceGeneratorsPool
		/// property. The Invoke prefix avoids a clash with that property's name.
		/// </summary>
		[Register ("useUnlimitedSourceGeneratorsPool", "(Z)Lio/intercom/com/bumptech/glide/request/RequestOptions;", "GetInvokeUseUnlimitedSourceGeneratorsPool_ZHandler")]
		public virtual unsafe global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions InvokeUseUnlimitedSourceGeneratorsPool (bool flag)
		{
			const string __id = "useUnlimitedSourceGeneratorsPool.(Z)Lio/intercom/com/bumptech/glide/request/RequestOptions;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (flag);
				return global::Java.Lang.Object.GetObject<global::IO.Intercom.Com.Bumptech.Glide.Request.RequestOptions> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// The one member table behind every call in this type. Its static initializer runs before
		/// any static member is first used. The JNI class name must match the Register attribute on
		/// the class, or method lookups resolve against the wrong Java class.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("io/intercom/com/bumptech/glide/request/RequestOptions", typeof (RequestOptions));
	}
}
