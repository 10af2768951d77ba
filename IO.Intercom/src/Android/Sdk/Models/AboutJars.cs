/*
 * Wraps a Java Conversation class and its nested Builder so that managed code can read a
 * conversation's id, read state, participants, parts and admin data through JNI. Each managed
 * property or method looks up its Java counterpart by a name-plus-signature string in a shared
 * peer-member table, calls it, and wraps the returned JNI handle as a managed object, string, list
 * or dictionary. Each static n_ callback goes the other way: Java calls it, and it forwards to the
 * managed member and converts the result back to a local JNI handle. Each Get...Handler method
 * creates that callback delegate on first use and caches it in a static field.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Java.Interop;

namespace IO.Intercom.Android.Sdk.Models
{
	// Metadata.xml XPath class reference: path="/api/package[@name='io.intercom.android.sdk.models']/class[@name='Conversation']"
	[global::Android.Runtime.Register("io/intercom/android/sdk/models/Conversation", DoNotGenerateAcw=true)]
	public class Conversation : global::Java.Lang.Object
	{
		/// <summary>
		/// Shared table that ties this managed type to the Java class name and caches the Java
		/// class and method IDs. Every Invoke... call below resolves its method through this table
		/// by the __id string, so the name and JNI signature in each __id must match the Java
		/// method exactly.
		/// </summary>
		internal static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("io/intercom/android/sdk/models/Conversation", typeof (Conversation));

		/// <summary>
		/// Raw JNI handle of the Java class, taken from the same peer-member table that every call
		/// in this class uses.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hands the base Java.Lang.Object this class's own member table, so the base class
		/// resolves members against the Conversation Java class and not a parent class.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Java class handle that the binding runtime compares against an instance's actual class
		/// when it decides how to dispatch a call.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Managed counterpart of ThresholdClass: the bound type itself, against which the runtime
		/// checks whether an instance is a managed subclass.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object reference; transfer says whether this wrapper takes over
		/// the reference or leaves it with the caller, so passing the wrong mode can leak or
		/// double-release the handle.
		/// </summary>
		protected Conversation (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='io.intercom.android.sdk.models']/class[@name='Conversation']/constructor[@name='Conversation' and count(parameter)=0]"
		[global::Android.Runtime.Register(".ctor", "()V", "")]
		public unsafe Conversation () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// JNI signature of the no-argument Java constructor; the same string is used to start
			// and to finish creating the instance.
			const string __id = "()V";

			// A nonzero Handle means a Java object is already attached, for example when a derived
			// constructor or the runtime has bound one, so returning here avoids creating a second
			// Java object for the same wrapper.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			try {
				// Creates the Java object using the runtime type, so a managed subclass gets its
				// own Java peer class and not the plain Conversation class.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
				// Binds the new Java object to this wrapper and takes over the local reference;
				// this has to happen before FinishCreateInstance, which runs the Java constructor
				// against this wrapper's handle.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// Runs the Java constructor for the object created above; without it the Java
				// object would be allocated but not initialized.
				_members.InstanceMethods.FinishCreateInstance (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Cached callback delegate for getGroupConversationParticipants; it stays null until the
		/// handler below is first asked for it.
		/// </summary>
		static Delegate cb_getGroupConversationParticipants;
		/// <summary>
		/// Named in the Register attribute on GroupConversationParticipants; the runtime calls it
		/// to get the native callback it hooks up when a managed subclass overrides that property.
		/// </summary>
		static Delegate GetGetGroupConversationParticipantsHandler ()
		{
			if (cb_getGroupConversationParticipants == null)
				cb_getGroupConversationParticipants = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetGroupConversationParticipants);
			return cb_getGroupConversationParticipants;
		}

		/// <summary>
		/// Runs when Java calls getGroupConversationParticipants on an object backed by a managed
		/// subclass: it finds the managed wrapper without taking over the reference, reads the
		/// managed property, and returns the list as a new local JNI reference for Java.
		/// </summary>
		static IntPtr n_GetGroupConversationParticipants (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Models.Conversation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JavaList<global::IO.Intercom.Android.Sdk.Models.Participant>.ToLocalJniHandle (__this.GroupConversationParticipants);
		}

		/// <summary>
		/// Calls the Java getter and wraps the returned java.util.List as a managed IList of
		/// Participant; the wrapper takes over the local reference returned by the call.
		/// </summary>
		public virtual unsafe global::System.Collections.Generic.IList<global::IO.Intercom.Android.Sdk.Models.Participant> GroupConversationParticipants {
			// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.models']/class[@name='Conversation']/method[@name='getGroupConversationParticipants' and count(parameter)=0]"
			[global::Android.Runtime.Register("getGroupConversationParticipants", "()Ljava/util/List;", "GetGetGroupConversationParticipantsHandler")]
			get {
				// Method name plus JNI signature, used as the lookup key into the peer-member
				// table; "()Ljava/util/List;" means no arguments and a List result.
				const string __id = "getGroupConversationParticipants.()Ljava/util/List;";
				
				try {
					// A null third argument means the Java method takes no arguments.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return global::Android.Runtime.JavaList<global::IO.Intercom.Android.Sdk.Models.Participant>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached delegate for the getId callback, filled on first request by GetGetIdHandler and
		/// reused afterwards.
		/// </summary>
		static Delegate cb_getId;
		static Delegate GetGetIdHandler ()
		{
			if (cb_getId == null)
				cb_getId = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetId);
			return cb_getId;
		}

		/// <summary>
		/// Java-to-managed callback for getId: it reads the managed Id and returns it as a new Java
		/// string reference, which Java then owns.
		/// </summary>
		static IntPtr n_GetId (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Models.Conversation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Id);
		}

		/// <summary>
		/// Calls the Java getId and turns the returned Java string into a managed string.
		/// </summary>
		public virtual unsafe string Id {
			// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.models']/class[@name='Conversation']/method[@name='getId' and count(parameter)=0]"
			[global::Android.Runtime.Register("getId", "()Ljava/lang/String;", "GetGetIdHandler")]
			get {
				const string __id = "getId.()Ljava/lang/String;";
				
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// TransferLocalRef lets the conversion release the Java string's local
					// reference once the managed string is built, so no local reference stays
					// behind.
					return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached delegate for the isAdminReply callback; boolean callbacks use Func&lt;IntPtr,
		/// IntPtr, bool&gt; because no object handle crosses the boundary.
		/// </summary>
		static Delegate cb_isAdminReply;
		static Delegate GetIsAdminReplyHandler ()
		{
			if (cb_isAdminReply == null)
				cb_isAdminReply = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsAdminReply);
			return cb_isAdminReply;
		}

		/// <summary>
		/// Java-to-managed callback for isAdminReply; the bool is returned as is, with no handle to
		/// create or release.
		/// </summary>
		static bool n_IsAdminReply (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Models.Conversation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsAdminReply;
		}

		/// <summary>
		/// Reads the Java isAdminReply flag; "()Z" is the JNI signature for a no-argument method
		/// returning boolean.
		/// </summary>
		public virtual unsafe bool IsAdminReply {
			// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.models']/class[@name='Conversation']/method[@name='isAdminReply' and count(parameter)=0]"
			[global::Android.Runtime.Register("isAdminReply", "()Z", "GetIsAdminReplyHandler")]
			get {
				const string __id = "isAdminReply.()Z";
				
				try {
					// The boolean invoke returns the primitive directly, so, unlike the object
					// getters, there is no reference to wrap or free.
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached delegate for the isRead callback, created once on first request.
		/// </summary>
		static Delegate cb_isRead;
		static Delegate GetIsReadHandler ()
		{
			if (cb_isRead == null)
				cb_isRead = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsRead);
			return cb_isRead;
		}

		static bool n_IsRead (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Models.Conversation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsRead;
		}

		/// <summary>
		/// Reads the Java isRead flag through a virtual boolean call; WithRead below is the way to
		/// get a conversation with a different flag.
		/// </summary>
		public virtual unsafe bool IsRead {
			// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.models']/class[@name='Conversation']/method[@name='isRead' and count(parameter)=0]"
			[global::Android.Runtime.Register("isRead", "()Z", "GetIsReadHandler")]
			get {
				const string __id = "isRead.()Z";
				
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached delegate for the isUserParticipated callback, created on first request.
		/// </summary>
		static Delegate cb_isUserParticipated;
		static Delegate GetIsUserParticipatedHandler ()
		{
			if (cb_isUserParticipated == null)
				cb_isUserParticipated = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsUserParticipated);
			return cb_isUserParticipated;
		}

		static bool n_IsUserParticipated (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Models.Conversation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsUserParticipated;
		}

		/// <summary>
		/// Reads the Java isUserParticipated flag; it follows the same boolean pattern as IsRead
		/// and IsAdminReply.
		/// </summary>
		public virtual unsafe bool IsUserParticipated {
			// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.models']/class[@name='Conversation']/method[@name='isUserParticipated' and count(parameter)=0]"
			[global::Android.Runtime.Register("isUserParticipated", "()Z", "GetIsUserParticipatedHandler")]
			get {
				const string __id = "isUserParticipated.()Z";
				
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached delegate for the getLastAdmin callback.
		/// </summary>
		static Delegate cb_getLastAdmin;
		static Delegate GetGetLastAdminHandler ()
		{
			if (cb_getLastAdmin == null)
				cb_getLastAdmin = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetLastAdmin);
			return cb_getLastAdmin;
		}

		/// <summary>
		/// Java-to-managed callback for getLastAdmin: it converts the managed Participant back into
		/// a local JNI reference for the Java caller.
		/// </summary>
		static IntPtr n_GetLastAdmin (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Models.Conversation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.LastAdmin);
		}

		/// <summary>
		/// Calls the Java getLastAdmin and returns a managed Participant for the returned object
		/// reference.
		/// </summary>
		public virtual unsafe global::IO.Intercom.Android.Sdk.Models.Participant LastAdmin {
			// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.models']/class[@name='Conversation']/method[@name='getLastAdmin' and count(parameter)=0]"
			[global::Android.Runtime.Register("getLastAdmin", "()Lio/intercom/android/sdk/models/Participant;", "GetGetLastAdminHandler")]
			get {
				const string __id = "getLastAdmin.()Lio/intercom/android/sdk/models/Participant;";
				
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// GetObject either reuses a managed wrapper already bound to that Java object
					// or creates a new one, taking over the local reference in both cases.
					return global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Models.Participant> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached delegate for the getLastAdminPart callback.
		/// </summary>
		static Delegate cb_getLastAdminPart;
		static Delegate GetGetLastAdminPartHandler ()
		{
			if (cb_getLastAdminPart == null)
				cb_getLastAdminPart = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetLastAdminPart);
			return cb_getLastAdminPart;
		}

		static IntPtr n_GetLastAdminPart (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Models.Conversation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.LastAdminPart);
		}

		/// <summary>
		/// Calls the Java getLastAdminPart and wraps the returned object as a managed Part, using
		/// the same object-return pattern as LastAdmin.
		/// </summary>
		public virtual unsafe global::IO.Intercom.Android.Sdk.Models.Part LastAdminPart {
			// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.models']/class[@name='Conversation']/method[@name='getLastAdminPart' and count(parameter)=0]"
			[global::Android.Runtime.Register("getLastAdminPart", "()Lio/intercom/android/sdk/models/Part;", "GetGetLastAdminPartHandler")]
			get {
				const string __id = "getLastAdminPart.()Lio/intercom/android/sdk/models/Part;";
				
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Models.Part> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached delegate for the getLastPart callback.
		/// </summary>
		static Delegate cb_getLastPart;
		static Delegate GetGetLastPartHandler ()
		{
			if (cb_getLastPart == null)
				cb_getLastPart = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetLastPart);
			return cb_getLastPart;
		}

		static IntPtr n_GetLastPart (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Models.Conversation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.LastPart);
		}

		/// <summary>
		/// Calls the Java getLastPart; it uses the same object-return pattern as LastAdminPart but
		/// a different Java method.
		/// </summary>
		public virtual unsafe global::IO.Intercom.Android.Sdk.Models.Part LastPart {
			// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.models']/class[@name='Conversation']/method[@name='getLastPart' and count(parameter)=0]"
			[global::Android.Runtime.Register("getLastPart", "()Lio/intercom/android/sdk/models/Part;", "GetGetLastPartHandler")]
			get {
				const string __id = "getLastPart.()Lio/intercom/android/sdk/models/Part;";
				
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Models.Part> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached delegate for the getLastParticipatingAdmin callback.
		/// </summary>
		static Delegate cb_getLastParticipatingAdmin;
		static Delegate GetGetLastParticipatingAdminHandler ()
		{
			if (cb_getLastParticipatingAdmin == null)
				cb_getLastParticipatingAdmin = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetLastParticipatingAdmin);
			return cb_getLastParticipatingAdmin;
		}

		static IntPtr n_GetLastParticipatingAdmin (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Models.Conversation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.LastParticipatingAdmin);
		}

		/// <summary>
		/// Calls the Java getLastParticipatingAdmin and returns a LastParticipatingAdmin wrapper, a
		/// separate type from the Participant that LastAdmin returns.
		/// </summary>
		public virtual unsafe global::IO.Intercom.Android.Sdk.Models.LastParticipatingAdmin LastParticipatingAdmin {
			// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.models']/class[@name='Conversation']/method[@name='getLastParticipatingAdmin' and count(parameter)=0]"
			[global::Android.Runtime.Register("getLastParticipatingAdmin", "()Lio/intercom/android/sdk/models/LastParticipatingAdmin;", "GetGetLastParticipatingAdminHandler")]
			get {
				const string __id = "getLastParticipatingAdmin.()Lio/intercom/android/sdk/models/LastParticipatingAdmin;";
				
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Models.LastParticipatingAdmin> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached delegate for the getLastUserVisiblePart callback.
		/// </summary>
		static Delegate cb_getLastUserVisiblePart;
		static Delegate GetGetLastUserVisiblePartHandler ()
		{
			if (cb_getLastUserVisiblePart == null)
				cb_getLastUserVisiblePart = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetLastUserVisiblePart);
			return cb_getLastUserVisiblePart;
		}

		static IntPtr n_GetLastUserVisiblePart (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Models.Conversation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.LastUserVisiblePart);
		}

		/// <summary>
		/// Calls the Java getLastUserVisiblePart and wraps the returned object as a managed Part.
		/// </summary>
		public virtual unsafe global::IO.Intercom.Android.Sdk.Models.Part LastUserVisiblePart {
			// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.models']/class[@name='Conversation']/method[@name='getLastUserVisiblePart' and count(parameter)=0]"
			[global::Android.Runtime.Register("getLastUserVisiblePart", "()Lio/intercom/android/sdk/models/Part;", "GetGetLastUserVisiblePartHandler")]
			get {
				const string __id = "getLastUserVisiblePart.()Lio/intercom/android/sdk/models/Part;";
				
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Models.Part> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached delegate for the getOperatorClientConditions callback.
		/// </summary>
		static Delegate cb_getOperatorClientConditions;
		static Delegate GetGetOperatorClientConditionsHandler ()
		{
			if (cb_getOperatorClientConditions == null)
				cb_getOperatorClientConditions = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetOperatorClientConditions);
			return cb_getOperatorClientConditions;
		}

		/// <summary>
		/// Java-to-managed callback that converts the managed list of OperatorClientCondition back
		/// into a Java list reference.
		/// </summary>
		static IntPtr n_GetOperatorClientConditions (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Models.Conversation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JavaList<global::IO.Intercom.Android.Sdk.Models.OperatorClientCondition>.ToLocalJniHandle (__this.OperatorClientConditions);
		}

		/// <summary>
		/// Calls the Java getOperatorClientConditions and wraps the returned java.util.List as a
		/// managed IList of OperatorClientCondition.
		/// </summary>
		public virtual unsafe global::System.Collections.Generic.IList<global::IO.Intercom.Android.Sdk.Models.OperatorClientCondition> OperatorClientConditions {
			// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.models']/class[@name='Conversation']/method[@name='getOperatorClientConditions' and count(parameter)=0]"
			[global::Android.Runtime.Register("getOperatorClientConditions", "()Ljava/util/List;", "GetGetOperatorClientConditionsHandler")]
			get {
				const string __id = "getOperatorClientConditions.()Ljava/util/List;";
				
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return global::Android.Runtime.JavaList<global::IO.Intercom.Android.Sdk.Models.OperatorClientCondition>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached delegate for the getParticipants callback.
		/// </summary>
		static Delegate cb_getParticipants;
		static Delegate GetGetParticipantsHandler ()
		{
			if (cb_getParticipants == null)
				cb_getParticipants = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetParticipants);
			return cb_getParticipants;
		}

		/// <summary>
		/// Java-to-managed callback that turns the managed dictionary into a Java Map reference
		/// returned to Java.
		/// </summary>
		static IntPtr n_GetParticipants (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Models.Conversation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JavaDictionary<string, global::IO.Intercom.Android.Sdk.Models.Participant>.ToLocalJniHandle (__this.Participants);
		}

		/// <summary>
		/// Calls the Java getParticipants, whose JNI signature returns java.util.Map, and exposes
		/// the result as a dictionary of Participant keyed by string; GetParticipant below looks up
		/// a single participant by id through a separate Java call.
		/// </summary>
		public virtual unsafe global::System.Collections.Generic.IDictionary<string, global::IO.Intercom.Android.Sdk.Models.Participant> Participants {
			// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.models']/class[@name='Conversation']/method[@name='getParticipants' and count(parameter)=0]"
			[global::Android.Runtime.Register("getParticipants", "()Ljava/util/Map;", "GetGetParticipantsHandler")]
			get {
				const string __id = "getParticipants.()Ljava/util/Map;";
				
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return global::Android.Runtime.JavaDictionary<string, global::IO.Intercom.Android.Sdk.Models.Participant>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached delegate for the getParts callback.
		/// </summary>
		static Delegate cb_getParts;
		static Delegate GetGetPartsHandler ()
		{
			if (cb_getParts == null)
				cb_getParts = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetParts);
			return cb_getParts;
		}

		/// <summary>
		/// Java-to-managed callback that converts the managed Parts list into a Java list
		/// reference.
		/// </summary>
		static IntPtr n_GetParts (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Models.Conversation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JavaList<global::IO.Intercom.Android.Sdk.Models.Part>.ToLocalJniHandle (__this.Parts);
		}

		/// <summary>
		/// Calls the Java getParts and wraps the returned java.util.List as a managed IList of
		/// Part.
		/// </summary>
		public virtual unsafe global::System.Collections.Generic.IList<global::IO.Intercom.Android.Sdk.Models.Part> Parts {
			// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.models']/class[@name='Conversation']/method[@name='getParts' and count(parameter)=0]"
			[global::Android.Runtime.Register("getParts", "()Ljava/util/List;", "GetGetPartsHandler")]
			get {
				const string __id = "getParts.()Ljava/util/List;";
				
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return global::Android.Runtime.JavaList<global::IO.Intercom.Android.Sdk.Models.Part>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached delegate for the one-argument getParticipant callback; the extra IntPtr in its
		/// Func type is the incoming Java string.
		/// </summary>
		static Delegate cb_getParticipant_Ljava_lang_String_;
		static Delegate GetGetParticipant_Ljava_lang_String_Handler ()
		{
			if (cb_getParticipant_Ljava_lang_String_ == null)
				cb_getParticipant_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetParticipant_Ljava_lang_String_);
			return cb_getParticipant_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed callback for getParticipant: it reads the Java string argument without
		/// taking it over, because Java still owns that reference, then returns the managed result
		/// as a local JNI reference.
		/// </summary>
		static IntPtr n_GetParticipant_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_id)
		{
			var __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Models.Conversation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var id = JNIEnv.GetString (native_id, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.GetParticipant (id));
			return __ret;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.models']/class[@name='Conversation']/method[@name='getParticipant' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register("getParticipant", "(Ljava/lang/String;)Lio/intercom/android/sdk/models/Participant;", "GetGetParticipant_Ljava_lang_String_Handler")]
		public virtual unsafe global::IO.Intercom.Android.Sdk.Models.Participant GetParticipant(string id)
		{
			// The JNI signature takes one String and returns a Participant.
			const string __id = "getParticipant.(Ljava/lang/String;)Lio/intercom/android/sdk/models/Participant;";
			// Creates a Java string for the argument; this local reference belongs to this method
			// and is released in the finally block.
			IntPtr native_id = global::Android.Runtime.JNIEnv.NewString (id);
			try {
				// A one-slot argument array on the stack carries the single string handle to the
				// Java call.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_id);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// Wraps the returned Java Participant and takes over its local reference.
				return global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Models.Participant> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Releases the argument string's local reference whether the Java call returns or
				// throws, so repeated calls do not pile up local references.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_id);
			}
		}

		/// <summary>
		/// Cached delegate for the withRead callback; its Func type carries the incoming boolean as
		/// a bool.
		/// </summary>
		static Delegate cb_withRead_Z;
		static Delegate GetWithRead_ZHandler ()
		{
			if (cb_withRead_Z == null)
				cb_withRead_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, IntPtr>) n_WithRead_Z);
			return cb_withRead_Z;
		}

		/// <summary>
		/// Java-to-managed callback for withRead: it passes the boolean straight through and
		/// returns the managed result as a local JNI reference.
		/// </summary>
		static IntPtr n_WithRead_Z (IntPtr jnienv, IntPtr native__this, bool read)
		{
			var __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Models.Conversation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.WithRead (read));
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.models']/class[@name='Conversation']/method[@name='withRead' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[global::Android.Runtime.Register("withRead", "(Z)Lio/intercom/android/sdk/models/Conversation;", "GetWithRead_ZHandler")]
		public virtual unsafe global::IO.Intercom.Android.Sdk.Models.Conversation WithRead(bool read)
		{
			// JNI signature "(Z)L...Conversation;": takes a boolean and returns a Conversation.
			const string __id = "withRead.(Z)Lio/intercom/android/sdk/models/Conversation;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The boolean goes by value, so unlike GetParticipant there is no argument
				// reference to release afterwards.
				__args [0] = new JniArgumentValue (read);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// Returns a wrapper for whatever Conversation object the Java withRead returns;
				// this code does not say whether that is this same object or a new one.
				return global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Models.Conversation> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='io.intercom.android.sdk.models']/class[@name='Conversation$Builder']"
		[global::Android.Runtime.Register("io/intercom/android/sdk/models/Conversation$Builder", DoNotGenerateAcw=true)]
		public sealed class Builder : global::Java.Lang.Object
		{
			/// <summary>
			/// The Builder's own peer-member table, bound to the nested Java class
			/// Conversation$Builder; it is separate from the outer class's table, so the Builder's
			/// method IDs resolve against that class.
			/// </summary>
			internal static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("io/intercom/android/sdk/models/Conversation$Builder", typeof (Builder));

			internal static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Wraps an existing Java Builder reference; it is internal, so outside code gets
			/// Builder instances only through the public constructor or the chaining methods.
			/// </summary>
			internal Builder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='io.intercom.android.sdk.models']/class[@name='Conversation$Builder']/constructor[@name='Conversation.Builder' and count(parameter)=0]"
			[global::Android.Runtime.Register(".ctor", "()V", "")]
			public unsafe Builder () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// The same no-argument constructor pattern as Conversation: skip creation if a
				// Java peer is already bound, otherwise create, bind and then initialize the Java
				// object.
				const string __id = "()V";

				if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
					return;

				try {
					var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
					SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance (__id, this, null);
				} finally {
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.models']/class[@name='Conversation$Builder']/method[@name='build' and count(parameter)=0]"
			[global::Android.Runtime.Register("build", "()Lio/intercom/android/sdk/models/Conversation;", "")]
			public unsafe global::IO.Intercom.Android.Sdk.Models.Conversation Build()
			{
				const string __id = "build.()Lio/intercom/android/sdk/models/Conversation;";
				try {
					// The abstract-style invoke is always a normal Java virtual call, which is
					// enough because the sealed Builder has no managed overrides to handle; its
					// Register attribute also names no connector, so Java never calls back into
					// managed code here.
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Models.Conversation> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.models']/class[@name='Conversation$Builder']/method[@name='withId' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[global::Android.Runtime.Register("withId", "(Ljava/lang/String;)Lio/intercom/android/sdk/models/Conversation$Builder;", "")]
			public unsafe global::IO.Intercom.Android.Sdk.Models.Conversation.Builder WithId(string id)
			{
				// JNI signature: takes a String id and returns the Builder, which lets calls be
				// chained.
				const string __id = "withId.(Ljava/lang/String;)Lio/intercom/android/sdk/models/Conversation$Builder;";
				// Local reference for the id string; the finally block releases it after the call.
				IntPtr native_id = global::Android.Runtime.JNIEnv.NewString (id);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_id);
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					// Wraps the Builder returned by Java so the next With... call can be chained
					// on it.
					return global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Models.Conversation.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Releases the id string's local reference even if the Java call throws.
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_id);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.models']/class[@name='Conversation$Builder']/method[@name='withParticipants' and count(parameter)=1 and parameter[1][@type='java.util.List&lt;io.intercom.android.sdk.models.Participant.Builder&gt;']]"
			[global::Android.Runtime.Register("withParticipants", "(Ljava/util/List;)Lio/intercom/android/sdk/models/Conversation$Builder;", "")]
			public unsafe global::IO.Intercom.Android.Sdk.Models.Conversation.Builder WithParticipants(global::System.Collections.Generic.IList<global::IO.Intercom.Android.Sdk.Models.Participant.Builder> participants)
			{
				// Takes a managed list of Participant.Builder and passes it as a java.util.List
				// argument.
				const string __id = "withParticipants.(Ljava/util/List;)Lio/intercom/android/sdk/models/Conversation$Builder;";
				// Converts the managed list into a Java list and gets a local reference that this
				// method owns until the finally block runs.
				IntPtr native_participants = global::Android.Runtime.JavaList<global::IO.Intercom.Android.Sdk.Models.Participant.Builder>.ToLocalJniHandle (participants);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_participants);
					// Calls withParticipants with the converted list and receives a Builder
					// reference back.
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Models.Conversation.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Releases the converted list's local reference once the call is done,
					// including when it throws.
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_participants);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.models']/class[@name='Conversation$Builder']/method[@name='withParts' and count(parameter)=1 and parameter[1][@type='java.util.List&lt;io.intercom.android.sdk.models.Part.Builder&gt;']]"
			[global::Android.Runtime.Register("withParts", "(Ljava/util/List;)Lio/intercom/android/sdk/models/Conversation$Builder;", "")]
			public unsafe global::IO.Intercom.Android.Sdk.Models.Conversation.Builder WithParts(global::System.Collections.Generic.IList<global::IO.Intercom.Android.Sdk.Models.Part.Builder> parts)
			{
				// Same pattern as WithParticipants, but the list holds Part.Builder items and the
				// Java method is withParts.
				const string __id = "withParts.(Ljava/util/List;)Lio/intercom/android/sdk/models/Conversation$Builder;";
				// Converts the managed parts list into a Java list local reference, which the
				// finally block releases.
				IntPtr native_parts = global::Android.Runtime.JavaList<global::IO.Intercom.Android.Sdk.Models.Part.Builder>.ToLocalJniHandle (parts);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_parts);
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Models.Conversation.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Releases the converted parts list's local reference after the call, whether
					// or not it succeeds.
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_parts);
				}
			}

		}
	}
}
