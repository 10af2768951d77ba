/*
 * Exposes a Java event class and its nested Builder to managed code by forwarding each member over
 * JNI. Each call converts its arguments into JNI values, invokes the Java method through the
 * class's shared JniPeerMembers table, and turns the returned local reference back into a managed
 * wrapper, string or list. Temporary references it creates are deleted in finally blocks. Instance
 * properties read an existing event; static factory methods ask Java to build events from string
 * ids or topic lists. For each virtual member, a cached delegate and an n_ callback let Java reach
 * a managed override, and the handler named in the Register attribute supplies that delegate.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace IO.Intercom.Android.Sdk.Nexus
{
	// Metadata.xml XPath class reference: path="/api/package[@name='io.intercom.android.sdk.nexus']/class[@name='NexusEvent']"
	[global::Android.Runtime.Register("io/intercom/android/sdk/nexus/NexusEvent", DoNotGenerateAcw=true)]
	public class NexusEvent : global::Java.Lang.Object
	{
		/// <summary>
		/// One table per bound class, keyed by the JNI class name; every call below looks up its
		/// Java method by an __id string of the form name.descriptor, so each __id must match the
		/// Java signature exactly or the lookup fails at run time.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("io/intercom/android/sdk/nexus/NexusEvent", typeof (NexusEvent));

		/// <summary>
		/// Handle of the Java class object held by the members table; `new` hides the base class's
		/// member of the same name so code here resolves to this class.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Returning this class's table makes base-class helpers resolve methods against NexusEvent
		/// rather than against java.lang.Object.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Together with ThresholdType, tells the runtime which Java class and managed type mark
		/// the boundary of this binding when it checks an instance's actual type.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java reference; transfer says whether the wrapper takes over the
		/// reference or leaves it with the caller. GetObject uses this path when it turns returned
		/// handles into NexusEvent instances.
		/// </summary>
		protected NexusEvent (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='io.intercom.android.sdk.nexus']/class[@name='NexusEvent']/constructor[@name='NexusEvent' and count(parameter)=1 and parameter[1][@type='org.json.JSONObject']]"
		[Register (".ctor", "(Lorg/json/JSONObject;)V", "")]
		public unsafe NexusEvent (global::Org.Json.JSONObject jsonObject) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// JNI descriptor of the Java constructor: one JSONObject argument, returning void.
			const string __id = "(Lorg/json/JSONObject;)V";

			// A non-zero Handle means this peer is already bound to a Java object, so the
			// constructor returns rather than creating a second one.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// One argument slot on the stack; a null jsonObject is passed to Java as a null
				// reference (IntPtr.Zero).
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((jsonObject == null) ? IntPtr.Zero : ((global::Java.Lang.Object) jsonObject).Handle);
				// GetType() rather than typeof(NexusEvent) is passed so that a managed subclass
				// gets a Java instance matching its own type; the call returns a local reference
				// to the new object.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), __args);
				// TransferLocalRef hands the local reference to this wrapper, which keeps the Java
				// object for its own lifetime instead of for this call frame only.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// Second half of the two-step creation; it runs after SetHandle so the managed
				// instance is already bound when construction completes.
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// Keeps the jsonObject wrapper reachable until the JNI call has finished, so its
				// handle cannot be released while Java is still reading the argument.
				global::System.GC.KeepAlive (jsonObject);
			}
		}

		/// <summary>
		/// Cached delegate for the Java-to-managed getEventData callback; null until the handler
		/// below first runs.
		/// </summary>
		static Delegate cb_getEventData;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on EventData; the runtime calls it when wiring a managed
		/// subclass that overrides the getter, and it builds the delegate only on the first
		/// request.
		/// </summary>
		static Delegate GetGetEventDataHandler ()
		{
			if (cb_getEventData == null)
				cb_getEventData = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetEventData);
			return cb_getEventData;
		}

		/// <summary>
		/// Entry point when Java calls getEventData on a managed subclass: it finds the existing
		/// wrapper for the Java object without taking the reference, calls the managed property so
		/// an override runs, and returns a new local reference for Java to consume.
		/// </summary>
		static IntPtr n_GetEventData (IntPtr jnienv, IntPtr native__this)
		{
			NexusEvent __this = global::Java.Lang.Object.GetObject<NexusEvent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.EventData);
		}
#pragma warning restore 0169

		/// <summary>
		/// Calls Java getEventData through a virtual call; the returned local reference is
		/// transferred to GetObject, which yields the EventData wrapper, or null when Java returns
		/// null.
		/// </summary>
		public virtual unsafe global::IO.Intercom.Android.Sdk.Nexus.EventData EventData {
			// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.nexus']/class[@name='NexusEvent']/method[@name='getEventData' and count(parameter)=0]"
			[Register ("getEventData", "()Lio/intercom/android/sdk/nexus/EventData;", "GetGetEventDataHandler")]
			get {
				const string __id = "getEventData.()Lio/intercom/android/sdk/nexus/EventData;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Nexus.EventData> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached delegate for the getEventType callback, created lazily by the handler below.
		/// </summary>
		static Delegate cb_getEventType;
#pragma warning disable 0169
		/// <summary>
		/// Handler named in the EventType Register attribute; it follows the same lazy creation as
		/// the EventData handler.
		/// </summary>
		static Delegate GetGetEventTypeHandler ()
		{
			if (cb_getEventType == null)
				cb_getEventType = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetEventType);
			return cb_getEventType;
		}

		/// <summary>
		/// Java-to-managed path for getEventType: it resolves the wrapper without ownership, reads
		/// the possibly overridden EventType and returns a fresh local reference.
		/// </summary>
		static IntPtr n_GetEventType (IntPtr jnienv, IntPtr native__this)
		{
			NexusEvent __this = global::Java.Lang.Object.GetObject<NexusEvent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.EventType);
		}
#pragma warning restore 0169

		/// <summary>
		/// Reads the event type from Java; the local result reference is handed to GetObject, which
		/// returns the NexusEventType wrapper.
		/// </summary>
		public virtual unsafe global::IO.Intercom.Android.Sdk.Nexus.NexusEventType EventType {
			// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.nexus']/class[@name='NexusEvent']/method[@name='getEventType' and count(parameter)=0]"
			[Register ("getEventType", "()Lio/intercom/android/sdk/nexus/NexusEventType;", "GetGetEventTypeHandler")]
			get {
				const string __id = "getEventType.()Lio/intercom/android/sdk/nexus/NexusEventType;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Nexus.NexusEventType> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached delegate for the getGuid callback.
		/// </summary>
		static Delegate cb_getGuid;
#pragma warning disable 0169
		/// <summary>
		/// Handler named in the Guid Register attribute, created on first use.
		/// </summary>
		static Delegate GetGetGuidHandler ()
		{
			if (cb_getGuid == null)
				cb_getGuid = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetGuid);
			return cb_getGuid;
		}

		/// <summary>
		/// Java-to-managed path for getGuid; NewString copies the managed string into a new Java
		/// string, and Java receives that local reference.
		/// </summary>
		static IntPtr n_GetGuid (IntPtr jnienv, IntPtr native__this)
		{
			NexusEvent __this = global::Java.Lang.Object.GetObject<NexusEvent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Guid);
		}
#pragma warning restore 0169

		/// <summary>
		/// Calls Java getGuid; GetString copies the Java string into a managed string and, because
		/// of TransferLocalRef, releases the local reference afterwards.
		/// </summary>
		public virtual unsafe string Guid {
			// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.nexus']/class[@name='NexusEvent']/method[@name='getGuid' and count(parameter)=0]"
			[Register ("getGuid", "()Ljava/lang/String;", "GetGetGuidHandler")]
			get {
				const string __id = "getGuid.()Ljava/lang/String;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached delegate for the getTopics callback.
		/// </summary>
		static Delegate cb_getTopics;
#pragma warning disable 0169
		/// <summary>
		/// Handler named in the Topics Register attribute, created on first use.
		/// </summary>
		static Delegate GetGetTopicsHandler ()
		{
			if (cb_getTopics == null)
				cb_getTopics = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetTopics);
			return cb_getTopics;
		}

		/// <summary>
		/// Java-to-managed path for getTopics; ToLocalJniHandle turns the managed list returned by
		/// an override into a Java list reference for the caller.
		/// </summary>
		static IntPtr n_GetTopics (IntPtr jnienv, IntPtr native__this)
		{
			NexusEvent __this = global::Java.Lang.Object.GetObject<NexusEvent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JavaList<string>.ToLocalJniHandle (__this.Topics);
		}
#pragma warning restore 0169

		/// <summary>
		/// Calls Java getTopics and wraps the returned java.util.List as a JavaList&lt;string&gt;,
		/// which reads its items from the Java list through JNI.
		/// </summary>
		public virtual unsafe IList<string> Topics {
			// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.nexus']/class[@name='NexusEvent']/method[@name='getTopics' and count(parameter)=0]"
			[Register ("getTopics", "()Ljava/util/List;", "GetGetTopicsHandler")]
			get {
				const string __id = "getTopics.()Ljava/util/List;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return JavaList<string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached delegate for the getUserId callback.
		/// </summary>
		static Delegate cb_getUserId;
#pragma warning disable 0169
		/// <summary>
		/// Handler named in the UserId Register attribute, created on first use.
		/// </summary>
		static Delegate GetGetUserIdHandler ()
		{
			if (cb_getUserId == null)
				cb_getUserId = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetUserId);
			return cb_getUserId;
		}

		/// <summary>
		/// Java-to-managed path for getUserId; the managed string, or null, becomes a new Java
		/// string reference.
		/// </summary>
		static IntPtr n_GetUserId (IntPtr jnienv, IntPtr native__this)
		{
			NexusEvent __this = global::Java.Lang.Object.GetObject<NexusEvent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.UserId);
		}
#pragma warning restore 0169

		/// <summary>
		/// Calls Java getUserId and copies the result into a managed string, deleting the local
		/// reference.
		/// </summary>
		public virtual unsafe string UserId {
			// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.nexus']/class[@name='NexusEvent']/method[@name='getUserId' and count(parameter)=0]"
			[Register ("getUserId", "()Ljava/lang/String;", "GetGetUserIdHandler")]
			get {
				const string __id = "getUserId.()Ljava/lang/String;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Static property backed by a static Java method, so it dispatches through StaticMethods
		/// with no instance and no managed override; each read calls Java again.
		/// </summary>
		public static unsafe global::IO.Intercom.Android.Sdk.Nexus.NexusEvent UserPresenceEvent {
			// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.nexus']/class[@name='NexusEvent']/method[@name='getUserPresenceEvent' and count(parameter)=0]"
			[Register ("getUserPresenceEvent", "()Lio/intercom/android/sdk/nexus/NexusEvent;", "GetGetUserPresenceEventHandler")]
			get {
				const string __id = "getUserPresenceEvent.()Lio/intercom/android/sdk/nexus/NexusEvent;";
				try {
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
					return global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Nexus.NexusEvent> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.nexus']/class[@name='NexusEvent']/method[@name='getAdminIsTypingEvent' and count(parameter)=5 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String'] and parameter[5][@type='java.lang.String']]"
		[Register ("getAdminIsTypingEvent", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)Lio/intercom/android/sdk/nexus/NexusEvent;", "")]
		public static unsafe global::IO.Intercom.Android.Sdk.Nexus.NexusEvent GetAdminIsTypingEvent (string conversationId, string adminId, string adminName, string adminAvatarUrl, string userId)
		{
			// Descriptor for a static Java method taking five strings and returning a NexusEvent;
			// the argument order below must follow it.
			const string __id = "getAdminIsTypingEvent.(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)Lio/intercom/android/sdk/nexus/NexusEvent;";
			// Each managed string is copied into a new Java local reference before the call; a
			// null string becomes a null reference.
			IntPtr native_conversationId = JNIEnv.NewString (conversationId);
			IntPtr native_adminId = JNIEnv.NewString (adminId);
			IntPtr native_adminName = JNIEnv.NewString (adminName);
			IntPtr native_adminAvatarUrl = JNIEnv.NewString (adminAvatarUrl);
			IntPtr native_userId = JNIEnv.NewString (userId);
			try {
				// Slots 0 to 4 must hold conversationId, adminId, adminName, adminAvatarUrl and
				// userId in that order, because Java matches arguments by position, not by name.
				JniArgumentValue* __args = stackalloc JniArgumentValue [5];
				__args [0] = new JniArgumentValue (native_conversationId);
				__args [1] = new JniArgumentValue (native_adminId);
				__args [2] = new JniArgumentValue (native_adminName);
				__args [3] = new JniArgumentValue (native_adminAvatarUrl);
				__args [4] = new JniArgumentValue (native_userId);
				// Static invocation: there is no receiver, and the returned local reference holds
				// the new event.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// The result reference is transferred to GetObject, which returns a NexusEvent
				// wrapper or null.
				return global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Nexus.NexusEvent> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Each of the five local string references is deleted in finally, whether the Java
				// call returned or threw, so repeated calls do not build up local references.
				JNIEnv.DeleteLocalRef (native_conversationId);
				JNIEnv.DeleteLocalRef (native_adminId);
				JNIEnv.DeleteLocalRef (native_adminName);
				JNIEnv.DeleteLocalRef (native_adminAvatarUrl);
				JNIEnv.DeleteLocalRef (native_userId);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.nexus']/class[@name='NexusEvent']/method[@name='getAdminIsTypingNoteEvent' and count(parameter)=5 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String'] and parameter[5][@type='java.lang.String']]"
		[Register ("getAdminIsTypingNoteEvent", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)Lio/intercom/android/sdk/nexus/NexusEvent;", "")]
		public static unsafe global::IO.Intercom.Android.Sdk.Nexus.NexusEvent GetAdminIsTypingNoteEvent (string conversationId, string adminId, string adminName, string adminAvatarUrl, string userId)
		{
			// Same five-string shape and argument order as GetAdminIsTypingEvent; only the Java
			// method it calls differs.
			const string __id = "getAdminIsTypingNoteEvent.(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)Lio/intercom/android/sdk/nexus/NexusEvent;";
			// Strings are converted to Java locals before the try so the finally block can delete
			// every one.
			IntPtr native_conversationId = JNIEnv.NewString (conversationId);
			IntPtr native_adminId = JNIEnv.NewString (adminId);
			IntPtr native_adminName = JNIEnv.NewString (adminName);
			IntPtr native_adminAvatarUrl = JNIEnv.NewString (adminAvatarUrl);
			IntPtr native_userId = JNIEnv.NewString (userId);
			try {
				// Positions 0 to 4 follow the Java parameter order: conversation, admin id, admin
				// name, avatar URL, user.
				JniArgumentValue* __args = stackalloc JniArgumentValue [5];
				__args [0] = new JniArgumentValue (native_conversationId);
				__args [1] = new JniArgumentValue (native_adminId);
				__args [2] = new JniArgumentValue (native_adminName);
				__args [3] = new JniArgumentValue (native_adminAvatarUrl);
				__args [4] = new JniArgumentValue (native_userId);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Nexus.NexusEvent> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Releases all five local string references after the call.
				JNIEnv.DeleteLocalRef (native_conversationId);
				JNIEnv.DeleteLocalRef (native_adminId);
				JNIEnv.DeleteLocalRef (native_adminName);
				JNIEnv.DeleteLocalRef (native_adminAvatarUrl);
				JNIEnv.DeleteLocalRef (native_userId);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.nexus']/class[@name='NexusEvent']/method[@name='getConversationAssignedEvent' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String']]"
		[Register ("getConversationAssignedEvent", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)Lio/intercom/android/sdk/nexus/NexusEvent;", "")]
		public static unsafe global::IO.Intercom.Android.Sdk.Nexus.NexusEvent GetConversationAssignedEvent (string conversationId, string adminId, string assigneeId)
		{
			// Three-string factory: conversation, admin and assignee ids, passed in that order.
			const string __id = "getConversationAssignedEvent.(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)Lio/intercom/android/sdk/nexus/NexusEvent;";
			IntPtr native_conversationId = JNIEnv.NewString (conversationId);
			IntPtr native_adminId = JNIEnv.NewString (adminId);
			// The third argument is the assignee id; the parameter names here are only managed
			// names, and Java binds the values by position.
			IntPtr native_assigneeId = JNIEnv.NewString (assigneeId);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_conversationId);
				__args [1] = new JniArgumentValue (native_adminId);
				__args [2] = new JniArgumentValue (native_assigneeId);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Nexus.NexusEvent> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Deletes the three local string references whether or not the call throws.
				JNIEnv.DeleteLocalRef (native_conversationId);
				JNIEnv.DeleteLocalRef (native_adminId);
				JNIEnv.DeleteLocalRef (native_assigneeId);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.nexus']/class[@name='NexusEvent']/method[@name='getConversationClosedEvent' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[Register ("getConversationClosedEvent", "(Ljava/lang/String;Ljava/lang/String;)Lio/intercom/android/sdk/nexus/NexusEvent;", "")]
		public static unsafe global::IO.Intercom.Android.Sdk.Nexus.NexusEvent GetConversationClosedEvent (string conversationId, string adminId)
		{
			// Two-string factory taking a conversation id and an admin id.
			const string __id = "getConversationClosedEvent.(Ljava/lang/String;Ljava/lang/String;)Lio/intercom/android/sdk/nexus/NexusEvent;";
			IntPtr native_conversationId = JNIEnv.NewString (conversationId);
			IntPtr native_adminId = JNIEnv.NewString (adminId);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_conversationId);
				__args [1] = new JniArgumentValue (native_adminId);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Nexus.NexusEvent> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Releases both temporary Java strings.
				JNIEnv.DeleteLocalRef (native_conversationId);
				JNIEnv.DeleteLocalRef (native_adminId);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.nexus']/class[@name='NexusEvent']/method[@name='getConversationReopenedEvent' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[Register ("getConversationReopenedEvent", "(Ljava/lang/String;Ljava/lang/String;)Lio/intercom/android/sdk/nexus/NexusEvent;", "")]
		public static unsafe global::IO.Intercom.Android.Sdk.Nexus.NexusEvent GetConversationReopenedEvent (string conversationId, string adminId)
		{
			// Same shape as GetConversationClosedEvent, with a different Java method name.
			const string __id = "getConversationReopenedEvent.(Ljava/lang/String;Ljava/lang/String;)Lio/intercom/android/sdk/nexus/NexusEvent;";
			IntPtr native_conversationId = JNIEnv.NewString (conversationId);
			IntPtr native_adminId = JNIEnv.NewString (adminId);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_conversationId);
				__args [1] = new JniArgumentValue (native_adminId);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Nexus.NexusEvent> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Releases both temporary Java strings.
				JNIEnv.DeleteLocalRef (native_conversationId);
				JNIEnv.DeleteLocalRef (native_adminId);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.nexus']/class[@name='NexusEvent']/method[@name='getConversationSeenAdminEvent' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[Register ("getConversationSeenAdminEvent", "(Ljava/lang/String;Ljava/lang/String;)Lio/intercom/android/sdk/nexus/NexusEvent;", "")]
		public static unsafe global::IO.Intercom.Android.Sdk.Nexus.NexusEvent GetConversationSeenAdminEvent (string conversationId, string userId)
		{
			// Its second argument is a user id, whereas the closed and reopened factories take an
			// admin id there; Java sees only the position.
			const string __id = "getConversationSeenAdminEvent.(Ljava/lang/String;Ljava/lang/String;)Lio/intercom/android/sdk/nexus/NexusEvent;";
			IntPtr native_conversationId = JNIEnv.NewString (conversationId);
			IntPtr native_userId = JNIEnv.NewString (userId);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_conversationId);
				__args [1] = new JniArgumentValue (native_userId);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Nexus.NexusEvent> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Releases both temporary Java strings.
				JNIEnv.DeleteLocalRef (native_conversationId);
				JNIEnv.DeleteLocalRef (native_userId);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.nexus']/class[@name='NexusEvent']/method[@name='getConversationSeenEvent' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[Register ("getConversationSeenEvent", "(Ljava/lang/String;Ljava/lang/String;)Lio/intercom/android/sdk/nexus/NexusEvent;", "")]
		public static unsafe global::IO.Intercom.Android.Sdk.Nexus.NexusEvent GetConversationSeenEvent (string conversationId, string userId)
		{
			// Takes a conversation id and a user id; the calling pattern matches
			// GetConversationSeenAdminEvent.
			const string __id = "getConversationSeenEvent.(Ljava/lang/String;Ljava/lang/String;)Lio/intercom/android/sdk/nexus/NexusEvent;";
			IntPtr native_conversationId = JNIEnv.NewString (conversationId);
			IntPtr native_userId = JNIEnv.NewString (userId);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_conversationId);
				__args [1] = new JniArgumentValue (native_userId);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Nexus.NexusEvent> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Releases both temporary Java strings.
				JNIEnv.DeleteLocalRef (native_conversationId);
				JNIEnv.DeleteLocalRef (native_userId);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.nexus']/class[@name='NexusEvent']/method[@name='getNewCommentEvent' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[Register ("getNewCommentEvent", "(Ljava/lang/String;Ljava/lang/String;)Lio/intercom/android/sdk/nexus/NexusEvent;", "")]
		public static unsafe global::IO.Intercom.Android.Sdk.Nexus.NexusEvent GetNewCommentEvent (string conversationId, string userId)
		{
			// Two-string factory taking a conversation id and a user id.
			const string __id = "getNewCommentEvent.(Ljava/lang/String;Ljava/lang/String;)Lio/intercom/android/sdk/nexus/NexusEvent;";
			IntPtr native_conversationId = JNIEnv.NewString (conversationId);
			IntPtr native_userId = JNIEnv.NewString (userId);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_conversationId);
				__args [1] = new JniArgumentValue (native_userId);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Nexus.NexusEvent> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Releases both temporary Java strings.
				JNIEnv.DeleteLocalRef (native_conversationId);
				JNIEnv.DeleteLocalRef (native_userId);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.nexus']/class[@name='NexusEvent']/method[@name='getNewNoteEvent' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[Register ("getNewNoteEvent", "(Ljava/lang/String;Ljava/lang/String;)Lio/intercom/android/sdk/nexus/NexusEvent;", "")]
		public static unsafe global::IO.Intercom.Android.Sdk.Nexus.NexusEvent GetNewNoteEvent (string conversationId, string adminId)
		{
			// Two-string factory taking a conversation id and an admin id.
			const string __id = "getNewNoteEvent.(Ljava/lang/String;Ljava/lang/String;)Lio/intercom/android/sdk/nexus/NexusEvent;";
			IntPtr native_conversationId = JNIEnv.NewString (conversationId);
			IntPtr native_adminId = JNIEnv.NewString (adminId);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_conversationId);
				__args [1] = new JniArgumentValue (native_adminId);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Nexus.NexusEvent> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Releases both temporary Java strings.
				JNIEnv.DeleteLocalRef (native_conversationId);
				JNIEnv.DeleteLocalRef (native_adminId);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.nexus']/class[@name='NexusEvent']/method[@name='getSubscribeEvent' and count(parameter)=1 and parameter[1][@type='java.util.List']]"
		[Register ("getSubscribeEvent", "(Ljava/util/List;)Lio/intercom/android/sdk/nexus/NexusEvent;", "")]
		public static unsafe global::IO.Intercom.Android.Sdk.Nexus.NexusEvent GetSubscribeEvent (IList<string> topics)
		{
			// Descriptor takes a java.util.List, so the managed list has to be converted before
			// the call.
			const string __id = "getSubscribeEvent.(Ljava/util/List;)Lio/intercom/android/sdk/nexus/NexusEvent;";
			// Gets a local Java list reference for topics; the finally block deletes it after the
			// call.
			IntPtr native_topics = JavaList<string>.ToLocalJniHandle (topics);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_topics);
				// Static call with the topic list as its single argument; the new event returns as
				// a local reference.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Nexus.NexusEvent> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Deletes the list reference so it does not pile up across calls.
				JNIEnv.DeleteLocalRef (native_topics);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.nexus']/class[@name='NexusEvent']/method[@name='getUnsubscribeEvent' and count(parameter)=1 and parameter[1][@type='java.util.List']]"
		[Register ("getUnsubscribeEvent", "(Ljava/util/List;)Lio/intercom/android/sdk/nexus/NexusEvent;", "")]
		public static unsafe global::IO.Intercom.Android.Sdk.Nexus.NexusEvent GetUnsubscribeEvent (IList<string> topics)
		{
			// Mirrors GetSubscribeEvent, but targets the Java unsubscribe factory.
			const string __id = "getUnsubscribeEvent.(Ljava/util/List;)Lio/intercom/android/sdk/nexus/NexusEvent;";
			// Converts topics to a local Java list reference, which is deleted in the finally
			// block.
			IntPtr native_topics = JavaList<string>.ToLocalJniHandle (topics);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_topics);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Nexus.NexusEvent> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Releases the temporary list reference.
				JNIEnv.DeleteLocalRef (native_topics);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.nexus']/class[@name='NexusEvent']/method[@name='getUserIsTypingEvent' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[Register ("getUserIsTypingEvent", "(Ljava/lang/String;Ljava/lang/String;)Lio/intercom/android/sdk/nexus/NexusEvent;", "")]
		public static unsafe global::IO.Intercom.Android.Sdk.Nexus.NexusEvent GetUserIsTypingEvent (string conversationId, string userId)
		{
			// Two-string factory taking a conversation id and a user id.
			const string __id = "getUserIsTypingEvent.(Ljava/lang/String;Ljava/lang/String;)Lio/intercom/android/sdk/nexus/NexusEvent;";
			IntPtr native_conversationId = JNIEnv.NewString (conversationId);
			IntPtr native_userId = JNIEnv.NewString (userId);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_conversationId);
				__args [1] = new JniArgumentValue (native_userId);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Nexus.NexusEvent> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Releases both temporary Java strings.
				JNIEnv.DeleteLocalRef (native_conversationId);
				JNIEnv.DeleteLocalRef (native_userId);
			}
		}

		/// <summary>
		/// Cached delegate for the toStringEncodedJsonObject callback.
		/// </summary>
		static Delegate cb_toStringEncodedJsonObject;
#pragma warning disable 0169
		/// <summary>
		/// Handler named in the Register attribute on ToStringEncodedJsonObject, created on first
		/// use.
		/// </summary>
		static Delegate GetToStringEncodedJsonObjectHandler ()
		{
			if (cb_toStringEncodedJsonObject == null)
				cb_toStringEncodedJsonObject = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_ToStringEncodedJsonObject);
			return cb_toStringEncodedJsonObject;
		}

		/// <summary>
		/// Java-to-managed path: it calls the managed method so an override runs, then copies its
		/// string into a new Java string.
		/// </summary>
		static IntPtr n_ToStringEncodedJsonObject (IntPtr jnienv, IntPtr native__this)
		{
			NexusEvent __this = global::Java.Lang.Object.GetObject<NexusEvent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.ToStringEncodedJsonObject ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.nexus']/class[@name='NexusEvent']/method[@name='toStringEncodedJsonObject' and count(parameter)=0]"
		[Register ("toStringEncodedJsonObject", "()Ljava/lang/String;", "GetToStringEncodedJsonObjectHandler")]
		public virtual unsafe string ToStringEncodedJsonObject ()
		{
			// Virtual call to Java toStringEncodedJsonObject; the returned Java string is copied
			// into a managed string and its local reference released.
			const string __id = "toStringEncodedJsonObject.()Ljava/lang/String;";
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='io.intercom.android.sdk.nexus']/class[@name='NexusEvent.Builder']"
		[global::Android.Runtime.Register ("io/intercom/android/sdk/nexus/NexusEvent$Builder", DoNotGenerateAcw=true)]
		public class Builder : global::Java.Lang.Object
		{
			/// <summary>
			/// Separate members table for the nested Java class; the $ in the name is the JNI form
			/// of a nested class name, and a wrong name breaks every Builder call.
			/// </summary>
			internal static readonly JniPeerMembers _members = new XAPeerMembers ("io/intercom/android/sdk/nexus/NexusEvent$Builder", typeof (Builder));

			/// <summary>
			/// Handle of the Java Builder class, hiding the base member of the same name.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Lets base-class helpers resolve methods against the Builder class.
			/// </summary>
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Java class marking the Builder binding's boundary, paired with ThresholdType.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			/// <summary>
			/// Managed type paired with ThresholdClass.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// The only constructor shown takes an existing reference, so managed code obtains
			/// Builder instances as wrappers of Java objects rather than by creating them directly.
			/// </summary>
			protected Builder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// Cached delegate for the build callback.
			/// </summary>
			static Delegate cb_build;
#pragma warning disable 0169
			/// <summary>
			/// Handler named in the Build Register attribute, created on first use.
			/// </summary>
			static Delegate GetBuildHandler ()
			{
				if (cb_build == null)
					cb_build = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Build);
				return cb_build;
			}

			/// <summary>
			/// Java-to-managed path for build: it runs the managed Build, which may be overridden,
			/// and returns its NexusEvent as a new local reference.
			/// </summary>
			static IntPtr n_Build (IntPtr jnienv, IntPtr native__this)
			{
				Builder __this = global::Java.Lang.Object.GetObject<Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.Build ());
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.nexus']/class[@name='NexusEvent.Builder']/method[@name='build' and count(parameter)=0]"
			[Register ("build", "()Lio/intercom/android/sdk/nexus/NexusEvent;", "GetBuildHandler")]
			public virtual unsafe global::IO.Intercom.Android.Sdk.Nexus.NexusEvent Build ()
			{
				// Descriptor: no arguments, returns a NexusEvent.
				const string __id = "build.()Lio/intercom/android/sdk/nexus/NexusEvent;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// Wraps the event Java returns; a null result gives null.
					return global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Nexus.NexusEvent> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			/// <summary>
			/// Cached delegate for the withEventData callback.
			/// </summary>
			static Delegate cb_withEventData_Lio_intercom_android_sdk_nexus_EventData_;
#pragma warning disable 0169
			/// <summary>
			/// Handler named in the WithEventData Register attribute, created on first use.
			/// </summary>
			static Delegate GetWithEventData_Lio_intercom_android_sdk_nexus_EventData_Handler ()
			{
				if (cb_withEventData_Lio_intercom_android_sdk_nexus_EventData_ == null)
					cb_withEventData_Lio_intercom_android_sdk_nexus_EventData_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_WithEventData_Lio_intercom_android_sdk_nexus_EventData_);
				return cb_withEventData_Lio_intercom_android_sdk_nexus_EventData_;
			}

			/// <summary>
			/// Java-to-managed path: both incoming references stay owned by Java (DoNotTransfer),
			/// and the managed result is returned as a new local reference.
			/// </summary>
			static IntPtr n_WithEventData_Lio_intercom_android_sdk_nexus_EventData_ (IntPtr jnienv, IntPtr native__this, IntPtr native_eventData)
			{
				Builder __this = global::Java.Lang.Object.GetObject<Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::IO.Intercom.Android.Sdk.Nexus.EventData eventData = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Nexus.EventData> (native_eventData, JniHandleOwnership.DoNotTransfer);
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.WithEventData (eventData));
				return __ret;
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.nexus']/class[@name='NexusEvent.Builder']/method[@name='withEventData' and count(parameter)=1 and parameter[1][@type='io.intercom.android.sdk.nexus.EventData']]"
			[Register ("withEventData", "(Lio/intercom/android/sdk/nexus/EventData;)Ljava/lang/Object;", "GetWithEventData_Lio_intercom_android_sdk_nexus_EventData_Handler")]
			public virtual unsafe global::Java.Lang.Object WithEventData (global::IO.Intercom.Android.Sdk.Nexus.EventData eventData)
			{
				// The Java descriptor returns java.lang.Object rather than Builder, so the result
				// arrives as a plain Java.Lang.Object; to keep chaining, callers have to convert
				// it back, for example with JavaCast<Builder>().
				const string __id = "withEventData.(Lio/intercom/android/sdk/nexus/EventData;)Ljava/lang/Object;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// A null eventData is sent as a null reference; otherwise the wrapper's
					// existing handle is passed without copying.
					__args [0] = new JniArgumentValue ((eventData == null) ? IntPtr.Zero : ((global::Java.Lang.Object) eventData).Handle);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					// The result is wrapped only as Java.Lang.Object, matching the descriptor's
					// return type.
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			/// <summary>
			/// Cached delegate for the withTopics callback.
			/// </summary>
			static Delegate cb_withTopics_Ljava_util_List_;
#pragma warning disable 0169
			/// <summary>
			/// Handler named in the WithTopics Register attribute, created on first use.
			/// </summary>
			static Delegate GetWithTopics_Ljava_util_List_Handler ()
			{
				if (cb_withTopics_Ljava_util_List_ == null)
					cb_withTopics_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_WithTopics_Ljava_util_List_);
				return cb_withTopics_Ljava_util_List_;
			}

			/// <summary>
			/// Java-to-managed path for withTopics; the incoming list is wrapped without taking
			/// ownership, so Java keeps its argument reference.
			/// </summary>
			static IntPtr n_WithTopics_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_topics)
			{
				Builder __this = global::Java.Lang.Object.GetObject<Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// The DoNotTransfer wrap means the wrapper does not delete the reference that Java
				// passed in.
				IList<string> topics = JavaList<string>.FromJniHandle (native_topics, JniHandleOwnership.DoNotTransfer);
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.WithTopics (topics));
				return __ret;
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.nexus']/class[@name='NexusEvent.Builder']/method[@name='withTopics' and count(parameter)=1 and parameter[1][@type='java.util.List']]"
			[Register ("withTopics", "(Ljava/util/List;)Ljava/lang/Object;", "GetWithTopics_Ljava_util_List_Handler")]
			public virtual unsafe global::Java.Lang.Object WithTopics (IList<string> topics)
			{
				// Descriptor takes a java.util.List and returns java.lang.Object.
				const string __id = "withTopics.(Ljava/util/List;)Ljava/lang/Object;";
				// Converts topics to a local Java list reference, which the finally block deletes.
				IntPtr native_topics = JavaList<string>.ToLocalJniHandle (topics);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_topics);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					// The result is wrapped as Java.Lang.Object; converting it back to a Builder
					// is left to the caller.
					global::Java.Lang.Object __ret = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
					return __ret;
				} finally {
					// Deletes the temporary list reference after the call, even if Java throws.
					JNIEnv.DeleteLocalRef (native_topics);
				}
			}

			/// <summary>
			/// Cached delegate for the withUserId callback.
			/// </summary>
			static Delegate cb_withUserId_Ljava_lang_String_;
#pragma warning disable 0169
			/// <summary>
			/// Handler named in the WithUserId Register attribute, created on first use.
			/// </summary>
			static Delegate GetWithUserId_Ljava_lang_String_Handler ()
			{
				if (cb_withUserId_Ljava_lang_String_ == null)
					cb_withUserId_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_WithUserId_Ljava_lang_String_);
				return cb_withUserId_Ljava_lang_String_;
			}

			/// <summary>
			/// Java-to-managed path for withUserId; it copies the Java string argument, calls the
			/// managed method and returns a new local reference.
			/// </summary>
			static IntPtr n_WithUserId_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_userId)
			{
				Builder __this = global::Java.Lang.Object.GetObject<Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// DoNotTransfer copies the Java string without deleting the reference Java passed
				// in.
				string userId = JNIEnv.GetString (native_userId, JniHandleOwnership.DoNotTransfer);
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.WithUserId (userId));
				return __ret;
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.nexus']/class[@name='NexusEvent.Builder']/method[@name='withUserId' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("withUserId", "(Ljava/lang/String;)Ljava/lang/Object;", "GetWithUserId_Ljava_lang_String_Handler")]
			public virtual unsafe global::Java.Lang.Object WithUserId (string userId)
			{
				// Descriptor takes one String and returns java.lang.Object.
				const string __id = "withUserId.(Ljava/lang/String;)Ljava/lang/Object;";
				// Copies userId into a new Java string, or a null reference when userId is null.
				IntPtr native_userId = JNIEnv.NewString (userId);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_userId);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					// The result is wrapped as Java.Lang.Object; converting it back to a Builder
					// is left to the caller.
					global::Java.Lang.Object __ret = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
					return __ret;
				} finally {
					// Deletes the temporary Java string after the call.
					JNIEnv.DeleteLocalRef (native_userId);
				}
			}

		}
	}
}
