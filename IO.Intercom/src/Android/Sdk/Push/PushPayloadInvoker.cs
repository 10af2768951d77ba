/*
 * Wraps a Java object of the abstract push-payload class so managed code can read the fields of an
 * incoming push notification when the concrete Java subclass has no managed counterpart of its
 * own. Every property getter forwards to the matching Java getter through the shared _members
 * table. Each getter looks the method up by a name-plus-JNI-signature key and invokes it virtually
 * on this instance's handle. String getters turn the returned local reference into a .NET string
 * and hand that reference over to be released, while Priority reads a primitive int that needs no
 * conversion.
 */
namespace IO.Intercom.Android.Sdk.Push {
    /// <summary>
    /// <para>A object that encapsulates the data received from Intercom in a push notification</para>
    /// </summary>
    /// <java-name>io/intercom/android/sdk/push/PushPayload</java-name>
    [global::Android.Runtime.RegisterAttribute("io/intercom/android/sdk/push/PushPayload", DoNotGenerateAcw = true)]
    internal class PushPayloadInvoker : global::IO.Intercom.Android.Sdk.Push.PushPayload {
        /// <summary>
        /// The binding runtime calls this when a Java instance has to be surfaced as this abstract
        /// type. The transfer argument tells the base class whether to take over, copy or leave
        /// alone the given JNI reference, so it must describe the ownership the caller actually
        /// holds.
        /// </summary>
        public PushPayloadInvoker (global::System.IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (handle, transfer)
        {
        }
        /// <summary>
        /// One table for the whole class, keyed by the Java class path, resolves and caches the
        /// method IDs that every getter below looks up. The path must match the Java class exactly,
        /// or each lookup fails at run time.
        /// </summary>
        internal static readonly global::Java.Interop.JniPeerMembers _members =  new global::Java.Interop.JniPeerMembers ("io/intercom/android/sdk/push/PushPayload", typeof (PushPayloadInvoker));

        /// <summary>
        /// Returning the static table lets every instance share the same cached method IDs instead
        /// of resolving them per object.
        /// </summary>
        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        /// <summary>
        /// Reports this invoker as the managed peer type that the base class's binding helpers
        /// compare against when choosing how to dispatch calls.
        /// </summary>
        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        public override unsafe string AppName {
        	// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.push']/class[@name='PushPayload']/method[@name='getAppName' and count(parameter)=0]"
        	[global::Android.Runtime.Register ("getAppName", "()Ljava/lang/String;", "GetGetAppNameHandler")]
        	get {
        		// The key joins the Java method name and its JNI signature with a dot;
        		// ()Ljava/lang/String; means no arguments and a String result, so null is passed
        		// as the argument list. The abstract-method call dispatches virtually and so
        		// reaches the concrete Java subclass's override. TransferLocalRef lets GetString
        		// free the returned local reference after copying the text, so that handle must
        		// not be used afterwards.
        		return global::Android.Runtime.JNIEnv.GetString (_members.InstanceMethods.InvokeAbstractObjectMethod ("getAppName.()Ljava/lang/String;", this, null).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
        	}
        }
        public override unsafe string AuthorName {
        	// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.push']/class[@name='PushPayload']/method[@name='getAuthorName' and count(parameter)=0]"
        	[global::Android.Runtime.Register ("getAuthorName", "()Ljava/lang/String;", "GetGetAuthorNameHandler")]
        	get {
        		return global::Android.Runtime.JNIEnv.GetString (_members.InstanceMethods.InvokeAbstractObjectMethod ("getAuthorName.()Ljava/lang/String;", this, null).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
        	}
        }
        public override unsafe string Body {
        	// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.push']/class[@name='PushPayload']/method[@name='getBody' and count(parameter)=0]"
        	[global::Android.Runtime.Register ("getBody", "()Ljava/lang/String;", "GetGetBodyHandler")]
        	get {
        		return global::Android.Runtime.JNIEnv.GetString (_members.InstanceMethods.InvokeAbstractObjectMethod ("getBody.()Ljava/lang/String;", this, null).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
        	}
        }
        public override unsafe string ConversationId {
        	// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.push']/class[@name='PushPayload']/method[@name='getConversationId' and count(parameter)=0]"
        	[global::Android.Runtime.Register ("getConversationId", "()Ljava/lang/String;", "GetGetConversationIdHandler")]
        	get {
        		// Each read crosses JNI and builds a new managed string, so a caller that needs
        		// the value several times can keep the result rather than read the property again.
        		return global::Android.Runtime.JNIEnv.GetString (_members.InstanceMethods.InvokeAbstractObjectMethod ("getConversationId.()Ljava/lang/String;", this, null).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
        	}
        }
        public override unsafe string ConversationPartType {
        	// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.push']/class[@name='PushPayload']/method[@name='getConversationPartType' and count(parameter)=0]"
        	[global::Android.Runtime.Register ("getConversationPartType", "()Ljava/lang/String;", "GetGetConversationPartTypeHandler")]
        	get {
        		return global::Android.Runtime.JNIEnv.GetString (_members.InstanceMethods.InvokeAbstractObjectMethod ("getConversationPartType.()Ljava/lang/String;", this, null).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
        	}
        }
        public override unsafe string ImageUrl {
        	// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.push']/class[@name='PushPayload']/method[@name='getImageUrl' and count(parameter)=0]"
        	[global::Android.Runtime.Register ("getImageUrl", "()Ljava/lang/String;", "GetGetImageUrlHandler")]
        	get {
        		return global::Android.Runtime.JNIEnv.GetString (_members.InstanceMethods.InvokeAbstractObjectMethod ("getImageUrl.()Ljava/lang/String;", this, null).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
        	}
        }
        public override unsafe string IntercomPushType {
        	// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.push']/class[@name='PushPayload']/method[@name='getIntercomPushType' and count(parameter)=0]"
        	[global::Android.Runtime.Register ("getIntercomPushType", "()Ljava/lang/String;", "GetGetIntercomPushTypeHandler")]
        	get {
        		return global::Android.Runtime.JNIEnv.GetString (_members.InstanceMethods.InvokeAbstractObjectMethod ("getIntercomPushType.()Ljava/lang/String;", this, null).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
        	}
        }
        public override unsafe string Message {
        	// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.push']/class[@name='PushPayload']/method[@name='getMessage' and count(parameter)=0]"
        	[global::Android.Runtime.Register ("getMessage", "()Ljava/lang/String;", "GetGetMessageHandler")]
        	get {
        		return global::Android.Runtime.JNIEnv.GetString (_members.InstanceMethods.InvokeAbstractObjectMethod ("getMessage.()Ljava/lang/String;", this, null).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
        	}
        }
        public override unsafe int Priority {
        	// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.push']/class[@name='PushPayload']/method[@name='getPriority' and count(parameter)=0]"
        	[global::Android.Runtime.Register ("getPriority", "()I", "GetGetPriorityHandler")]
        	get {
        		int __ret = _members.InstanceMethods.InvokeAbstractInt32Method ("getPriority.()I", this, null);
        		return __ret;
        	}
        }
        public override unsafe string PushOnlyConversationId {
        	// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.push']/class[@name='PushPayload']/method[@name='getPushOnlyConversationId' and count(parameter)=0]"
        	[global::Android.Runtime.Register ("getPushOnlyConversationId", "()Ljava/lang/String;", "GetGetPushOnlyConversationIdHandler")]
        	get {
        		// Same pattern as the other string getters. The key must match the Java getter
        		// name and signature character for character, because a mismatch surfaces only
        		// when this property is first read and the lookup runs.
        		return global::Android.Runtime.JNIEnv.GetString (_members.InstanceMethods.InvokeAbstractObjectMethod ("getPushOnlyConversationId.()Ljava/lang/String;", this, null).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
        	}
        }
        public override unsafe string Receiver {
        	// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.push']/class[@name='PushPayload']/method[@name='getReceiver' and count(parameter)=0]"
        	[global::Android.Runtime.Register ("getReceiver", "()Ljava/lang/String;", "GetGetReceiverHandler")]
        	get {
        		return global::Android.Runtime.JNIEnv.GetString (_members.InstanceMethods.InvokeAbstractObjectMethod ("getReceiver.()Ljava/lang/String;", this, null).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
        	}
        }
        public override unsafe string Title {
        	// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.push']/class[@name='PushPayload']/method[@name='getTitle' and count(parameter)=0]"
        	[global::Android.Runtime.Register ("getTitle", "()Ljava/lang/String;", "GetGetTitleHandler")]
        	get {
        		return global::Android.Runtime.JNIEnv.GetString (_members.InstanceMethods.InvokeAbstractObjectMethod ("getTitle.()Ljava/lang/String;", this, null).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
        	}
        }
        public override unsafe string Uri {
        	// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.push']/class[@name='PushPayload']/method[@name='getUri' and count(parameter)=0]"
        	[global::Android.Runtime.Register ("getUri", "()Ljava/lang/String;", "GetGetUriHandler")]
        	get {
        		// The value comes back as a plain string, not a parsed Android or .NET Uri object,
        		// so a caller that needs one must parse it itself.
        		return global::Android.Runtime.JNIEnv.GetString (_members.InstanceMethods.InvokeAbstractObjectMethod ("getUri.()Ljava/lang/String;", this, null).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
        	}
        }
    }
}
