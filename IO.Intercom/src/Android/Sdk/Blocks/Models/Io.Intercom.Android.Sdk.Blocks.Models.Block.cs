/*
 * Lets managed code read and build a Java block model object through JNI. Each Block property
 * getter calls the matching Java getter by a "name.signature" key and turns the result into a
 * managed string, int, list, dictionary or wrapper object. Static n_* callbacks, created lazily by
 * the Get*Handler methods named in the Register attributes, run the other way: when Java calls a
 * getter on a managed subclass, they find the managed peer and convert its override's result back
 * into a JNI value. The nested Builder wraps the Java builder: construct it, chain With* calls,
 * each returning the builder reference Java hands back, then call Build to get a Block; ToBuilder
 * goes from a Block to a builder. Parcel support runs through the Creator field, the Parcel
 * constructor, DescribeContents and WriteToParcel. Each class resolves its Java class and method
 * IDs through its own static _members table.
 */
using Android.Runtime;
using Java.Interop;
using global::System;
using System.Collections.Generic;
using global::Android;
using global::Android.Graphics;
using global::Android.OS;
using global::Android.Text;
using global::Android.Views;
using global::Android.Media;
using global::Android.Views.Animations;
using global::Android.Database;

namespace IO.Intercom.Android.Sdk.Blocks.Models
{
    /// <summary>
    /// Register ties this managed type to the Java class by its JNI name. DoNotGenerateAcw stops
    /// the build from emitting a Java callable wrapper, because the Java class already exists.
    /// Implementing IParcelable lets a Block go anywhere Android expects a Parcelable.
    /// </summary>
    [global::Android.Runtime.Register("io/intercom/android/sdk/blocks/models/Block", DoNotGenerateAcw = true)]
    public class Block : global::Java.Lang.Object, global::Android.OS.IParcelable
    {
        /// <summary>
        /// Exposes the static CREATOR field that Android's Parcelable machinery uses to rebuild
        /// objects from a Parcel; the value is looked up by field name and type signature rather
        /// than by a managed field.
        /// </summary>
        [global::Android.Runtime.Register("CREATOR")]
        public static global::Android.OS.IParcelableCreator Creator
        {
            get
            {
                // Every read goes through JNI again and nothing is cached. The field value arrives
                // as a local reference, and TransferLocalRef hands that reference to the wrapper,
                // which releases it instead of leaving it in the current JNI frame.
                return global::Java.Lang.Object.GetObject<global::Android.OS.IParcelableCreator>(_members.StaticFields.GetObjectValue("CREATOR.Landroid/os/Parcelable$Creator;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// The JNI class reference resolved by the peer members table. The new modifier hides the
        /// member of the same name inherited from Java.Lang.Object, so code in this type gets the
        /// Block class and not java.lang.Object.
        /// </summary>
        internal static new IntPtr class_ref
        {
            get
            {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        /// <summary>
        /// The base Java.Lang.Object sends every instance call and field access through this table.
        /// Overriding it is what points the getters below at the Block class's method IDs instead
        /// of the base class's.
        /// </summary>
        public override global::Java.Interop.JniPeerMembers JniPeerMembers
        {
            get
            {
                return _members;
            }
        }

        /// <summary>
        /// ThresholdClass and ThresholdType mark where this binding sits in the hierarchy. The base
        /// wrapper compares an instance's runtime type against them to tell a plain Block from a
        /// managed subclass whose overrides must be reached through virtual dispatch.
        /// </summary>
        protected override IntPtr ThresholdClass
        {
            get
            {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        protected override global::System.Type ThresholdType
        {
            get
            {
                // This is typeof(Block), as recorded when _members was built, so any managed
                // subclass instance compares as derived.
                return _members.ManagedPeerType;
            }
        }

        /// <summary>
        /// Wraps a Java object that already exists. The runtime calls this when GetObject needs a
        /// managed peer for a handle, and transfer says whether the wrapper takes ownership of the
        /// reference it is given.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", Justification = "Disposed in OnDispose override.")]
        protected Block(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        /// <summary>
        /// Binds to the Java constructor with signature (Landroid/os/Parcel;)V, which rebuilds a
        /// Block from parcel data. It is protected, so managed code reaches it only from
        /// subclasses.
        /// </summary>
        [global::Android.Runtime.RegisterAttribute(".ctor", "(Landroid/os/Parcel;)V", "")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", Justification = "Disposed in OnDispose override.")]
        protected unsafe Block(global::Android.OS.Parcel @in) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A non-zero handle means the Java object already exists, because it was created on
            // the Java side and the runtime is only attaching this managed peer. Running the
            // creation steps again would make a second Java object.
            if (Handle != global::System.IntPtr.Zero)
                return;

            // The one argument slot lives on the stack and is valid only while this constructor
            // runs.
            JniArgumentValue* __args = stackalloc JniArgumentValue[1];
            // A null Parcel reaches Java as a null reference (IntPtr.Zero) and is not rejected
            // here. The cast to Java.Lang.Object is only there to read the JNI handle.
            __args[0] = new JniArgumentValue((@in == null) ? IntPtr.Zero : ((global::Java.Lang.Object)@in).Handle);
            // Passing this.GetType() lets a managed subclass be created as its own Java class
            // instead of as a plain Block. The signature string selects the Parcel overload, and
            // the same string has to be passed to FinishCreateInstance.
            var __r = _members.InstanceMethods.StartCreateInstance("(Landroid/os/Parcel;)V", this.GetType(), __args);
            // Takes the new local reference as this wrapper's handle before the finishing step, so
            // the peer is registered by the time FinishCreateInstance uses it. The wrapper takes
            // ownership of the reference.
            SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
            // Completes construction with the same signature and argument block as the start call.
            // If the two disagree, different constructors are used for the two steps.
            _members.InstanceMethods.FinishCreateInstance("(Landroid/os/Parcel;)V", this, __args);
        }

        /// <summary>
        /// Caches the delegate Java calls when a managed subclass overrides Align. It stays null
        /// until the runtime first asks for it and is then reused for every later registration.
        /// </summary>
        static global::System.Delegate? cb_getAlign;
        /// <summary>
        /// The runtime finds this method by the name given in the Register attribute on the Align
        /// getter, and calls it when it registers native methods for a managed subclass.
        /// </summary>
        static global::System.Delegate GetGetAlignHandler()
        {
            if (cb_getAlign == null)
                cb_getAlign = JNINativeWrapper.CreateDelegate(new global::System.Func<IntPtr, IntPtr, IntPtr>(n_GetAlign));
            return cb_getAlign;
        }

        /// <summary>
        /// Runs when Java code calls getAlign on an object whose managed peer is a subclass of
        /// Block. jnienv is the calling thread's JNI environment and native__this is the Java
        /// object being asked.
        /// </summary>
        static IntPtr n_GetAlign(IntPtr jnienv, IntPtr native__this)
        {
            // DoNotTransfer is used because native__this belongs to the JNI call frame. Adopting
            // it would make the wrapper delete a reference Java still owns.
            var __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Blocks.Models.Block>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Reads the managed Align, which may be an override, and returns it to Java as a new
            // local reference. A null result becomes a null Java reference.
            return JNIEnv.ToLocalJniHandle(__this.Align);
        }

        /// <summary>
        /// Holds no managed field. Each read asks the Java object, so the value tracks whatever the
        /// Java side currently holds.
        /// </summary>
        public virtual unsafe global::IO.Intercom.Android.Sdk.Blocks.BlockAlignment Align
        {
            // Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.blocks.models']/class[@name='Block']/method[@name='getAlign' and count(parameter)=0]"
            [global::Android.Runtime.Register("getAlign", "()Lio/intercom/android/sdk/blocks/BlockAlignment;", "GetGetAlignHandler")]
            get
            {
                // The key joins the Java method name and its JNI signature. The peer members table
                // turns it into a method ID on first use, so changing either half breaks the
                // lookup at run time, not at build time.
                const string __id = "getAlign.()Lio/intercom/android/sdk/blocks/BlockAlignment;";

                // Passing null means the Java method takes no arguments. The virtual variant
                // chooses between virtual and non-virtual JNI dispatch, based on whether this
                // instance is exactly a Block or a managed subclass.
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, null);
                // Adopts the returned local reference. If a managed wrapper for that Java object
                // already exists, GetObject can hand back that same wrapper instead of creating a
                // new one.
                return Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Blocks.BlockAlignment>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Caches the callback delegate for a managed override of ArticleId; it follows the same
        /// lazy one-time pattern as the Align callback.
        /// </summary>
        static global::System.Delegate? cb_getArticleId;
        static global::System.Delegate GetGetArticleIdHandler()
        {
            if (cb_getArticleId == null)
                cb_getArticleId = JNINativeWrapper.CreateDelegate(new global::System.Func<IntPtr, IntPtr, IntPtr>(n_GetArticleId));
            return cb_getArticleId;
        }

        /// <summary>
        /// The Func shape (IntPtr, IntPtr) -&gt; IntPtr matches a Java method with no arguments
        /// that returns an object, here a java.lang.String.
        /// </summary>
        static IntPtr n_GetArticleId(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Blocks.Models.Block>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // JNIEnv.NewString builds a new Java string local reference from the managed value,
            // and that reference becomes the return value Java receives. A null ArticleId turns
            // into a null Java reference.
            return JNIEnv.NewString(__this.ArticleId);
        }

        /// <summary>
        /// A string property needs no wrapper type. The Java string is read and turned into a
        /// managed string on every access.
        /// </summary>
        public virtual unsafe string ArticleId
        {
            // Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.blocks.models']/class[@name='Block']/method[@name='getArticleId' and count(parameter)=0]"
            [global::Android.Runtime.Register("getArticleId", "()Ljava/lang/String;", "GetGetArticleIdHandler")]
            get
            {
                const string __id = "getArticleId.()Ljava/lang/String;";

                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, null);
                // GetString builds a managed string from the returned Java string. With
                // TransferLocalRef it also deletes the local reference, so repeated reads in a
                // loop do not fill the JNI local reference table.
                return JNIEnv.GetString(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Caches the callback delegate for a managed override of Attachments, created on first
        /// request.
        /// </summary>
        static global::System.Delegate? cb_getAttachments;
        static global::System.Delegate GetGetAttachmentsHandler()
        {
            if (cb_getAttachments == null)
                cb_getAttachments = JNINativeWrapper.CreateDelegate(new global::System.Func<IntPtr, IntPtr, IntPtr>(n_GetAttachments));
            return cb_getAttachments;
        }

        static IntPtr n_GetAttachments(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Blocks.Models.Block>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // JavaList<BlockAttachment>.ToLocalJniHandle turns the managed list from the override
            // into a java.util.List reference, so the Java caller receives an ordinary List.
            return global::Android.Runtime.JavaList<global::IO.Intercom.Android.Sdk.Blocks.Models.BlockAttachment>.ToLocalJniHandle(__this.Attachments);
        }

        /// <summary>
        /// The JNI signature only says java/util/List. The BlockAttachment element type is what
        /// this binding assumes, and it is applied when elements are read through the managed list.
        /// </summary>
        public virtual unsafe global::System.Collections.Generic.IList<global::IO.Intercom.Android.Sdk.Blocks.Models.BlockAttachment> Attachments
        {
            // Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.blocks.models']/class[@name='Block']/method[@name='getAttachments' and count(parameter)=0]"
            [global::Android.Runtime.Register("getAttachments", "()Ljava/util/List;", "GetGetAttachmentsHandler")]
            get
            {
                const string __id = "getAttachments.()Ljava/util/List;";

                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, null);
                // FromJniHandle wraps the returned java.util.List as a managed IList. Reads and
                // writes through it become JNI calls on the Java list, and with TransferLocalRef
                // the wrapper owns the reference.
                return global::Android.Runtime.JavaList<global::IO.Intercom.Android.Sdk.Blocks.Models.BlockAttachment>.FromJniHandle(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Caches the callback delegate for a managed override of Attribution.
        /// </summary>
        static global::System.Delegate? cb_getAttribution;
        static global::System.Delegate GetGetAttributionHandler()
        {
            if (cb_getAttribution == null)
                cb_getAttribution = JNINativeWrapper.CreateDelegate(new global::System.Func<IntPtr, IntPtr, IntPtr>(n_GetAttribution));
            return cb_getAttribution;
        }

        static IntPtr n_GetAttribution(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Blocks.Models.Block>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Attribution goes back to Java as a fresh Java string local reference created from
            // the override's value.
            return JNIEnv.NewString(__this.Attribution);
        }

        public virtual unsafe string Attribution
        {
            // Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.blocks.models']/class[@name='Block']/method[@name='getAttribution' and count(parameter)=0]"
            [global::Android.Runtime.Register("getAttribution", "()Ljava/lang/String;", "GetGetAttributionHandler")]
            get
            {
                const string __id = "getAttribution.()Ljava/lang/String;";

                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, null);
                // The local reference to the Java string is released as part of the conversion, so
                // nothing from this call stays in the JNI frame.
                return JNIEnv.GetString(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Caches the callback delegate for a managed override of Author.
        /// </summary>
        static global::System.Delegate? cb_getAuthor;
        static global::System.Delegate GetGetAuthorHandler()
        {
            if (cb_getAuthor == null)
                cb_getAuthor = JNINativeWrapper.CreateDelegate(new global::System.Func<IntPtr, IntPtr, IntPtr>(n_GetAuthor));
            return cb_getAuthor;
        }

        static IntPtr n_GetAuthor(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Blocks.Models.Block>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The Author wrapper already has a Java object behind it. ToLocalJniHandle hands Java
            // a new local reference to that object instead of converting any data.
            return JNIEnv.ToLocalJniHandle(__this.Author);
        }

        /// <summary>
        /// Returns a wrapper around the Java Author object, or null when the Java getter returns
        /// null. Changes made through the wrapper affect the Java object the block refers to.
        /// </summary>
        public virtual unsafe global::IO.Intercom.Android.Sdk.Blocks.Models.Author Author
        {
            // Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.blocks.models']/class[@name='Block']/method[@name='getAuthor' and count(parameter)=0]"
            [global::Android.Runtime.Register("getAuthor", "()Lio/intercom/android/sdk/blocks/models/Author;", "GetGetAuthorHandler")]
            get
            {
                const string __id = "getAuthor.()Lio/intercom/android/sdk/blocks/models/Author;";

                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, null);
                // Adopts the returned reference into an Author wrapper, reusing an existing
                // wrapper for the same Java object where the runtime already has one.
                return Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Blocks.Models.Author>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Caches the callback delegate for a managed override of Channels.
        /// </summary>
        static global::System.Delegate? cb_getChannels;
        static global::System.Delegate GetGetChannelsHandler()
        {
            if (cb_getChannels == null)
                cb_getChannels = JNINativeWrapper.CreateDelegate(new global::System.Func<IntPtr, IntPtr, IntPtr>(n_GetChannels));
            return cb_getChannels;
        }

        static IntPtr n_GetChannels(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Blocks.Models.Block>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Turns the managed Channel list from the override into a java.util.List reference for
            // the Java caller.
            return global::Android.Runtime.JavaList<global::IO.Intercom.Android.Sdk.Blocks.Models.Channel>.ToLocalJniHandle(__this.Channels);
        }

        public virtual unsafe global::System.Collections.Generic.IList<global::IO.Intercom.Android.Sdk.Blocks.Models.Channel> Channels
        {
            // Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.blocks.models']/class[@name='Block']/method[@name='getChannels' and count(parameter)=0]"
            [global::Android.Runtime.Register("getChannels", "()Ljava/util/List;", "GetGetChannelsHandler")]
            get
            {
                const string __id = "getChannels.()Ljava/util/List;";

                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, null);
                // Wraps the Java list of Channel objects; elements become Channel wrappers as they
                // are read.
                return global::Android.Runtime.JavaList<global::IO.Intercom.Android.Sdk.Blocks.Models.Channel>.FromJniHandle(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Caches the callback delegate for a managed override of Data.
        /// </summary>
        static global::System.Delegate? cb_getData;
        static global::System.Delegate GetGetDataHandler()
        {
            if (cb_getData == null)
                cb_getData = JNINativeWrapper.CreateDelegate(new global::System.Func<IntPtr, IntPtr, IntPtr>(n_GetData));
            return cb_getData;
        }

        static IntPtr n_GetData(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Blocks.Models.Block>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // JavaDictionary<string, string>.ToLocalJniHandle gives Java a java.util.Map reference
            // built from the managed dictionary the override returns.
            return global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle(__this.Data);
        }

        /// <summary>
        /// The JNI signature is only java/util/Map. This binding treats both keys and values as
        /// strings, so a Java map holding other value types fails when such an entry is read.
        /// </summary>
        public virtual unsafe global::System.Collections.Generic.IDictionary<string, string> Data
        {
            // Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.blocks.models']/class[@name='Block']/method[@name='getData' and count(parameter)=0]"
            [global::Android.Runtime.Register("getData", "()Ljava/util/Map;", "GetGetDataHandler")]
            get
            {
                const string __id = "getData.()Ljava/util/Map;";

                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, null);
                // Wraps the returned Java map as a managed IDictionary. Each lookup or enumeration
                // calls back into Java through JNI.
                return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Caches the callback delegate for a managed override of Description.
        /// </summary>
        static global::System.Delegate? cb_getDescription;
        static global::System.Delegate GetGetDescriptionHandler()
        {
            if (cb_getDescription == null)
                cb_getDescription = JNINativeWrapper.CreateDelegate(new global::System.Func<IntPtr, IntPtr, IntPtr>(n_GetDescription));
            return cb_getDescription;
        }

        static IntPtr n_GetDescription(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Blocks.Models.Block>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Description goes to Java as a new string local reference, or as a null reference
            // when the override returns null.
            return JNIEnv.NewString(__this.Description);
        }

        public virtual unsafe string Description
        {
            // Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.blocks.models']/class[@name='Block']/method[@name='getDescription' and count(parameter)=0]"
            [global::Android.Runtime.Register("getDescription", "()Ljava/lang/String;", "GetGetDescriptionHandler")]
            get
            {
                // This key selects getDescription with no parameters returning a Java String;
                // Register and the key must carry the same signature.
                const string __id = "getDescription.()Ljava/lang/String;";

                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, null);
                return JNIEnv.GetString(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Caches the callback delegate for a managed override of EmbedUrl.
        /// </summary>
        static global::System.Delegate? cb_getEmbedUrl;
        static global::System.Delegate GetGetEmbedUrlHandler()
        {
            if (cb_getEmbedUrl == null)
                cb_getEmbedUrl = JNINativeWrapper.CreateDelegate(new global::System.Func<IntPtr, IntPtr, IntPtr>(n_GetEmbedUrl));
            return cb_getEmbedUrl;
        }

        static IntPtr n_GetEmbedUrl(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Blocks.Models.Block>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The URL is passed back as a plain Java string; nothing here parses or checks it.
            return JNIEnv.NewString(__this.EmbedUrl);
        }

        public virtual unsafe string EmbedUrl
        {
            // Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.blocks.models']/class[@name='Block']/method[@name='getEmbedUrl' and count(parameter)=0]"
            [global::Android.Runtime.Register("getEmbedUrl", "()Ljava/lang/String;", "GetGetEmbedUrlHandler")]
            get
            {
                const string __id = "getEmbedUrl.()Ljava/lang/String;";

                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, null);
                // The managed result is whatever text the Java getter returns, with no URI
                // validation on this side.
                return JNIEnv.GetString(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Caches the callback delegate for a managed override of FallbackUrl.
        /// </summary>
        static global::System.Delegate? cb_getFallbackUrl;
        static global::System.Delegate GetGetFallbackUrlHandler()
        {
            if (cb_getFallbackUrl == null)
                cb_getFallbackUrl = JNINativeWrapper.CreateDelegate(new global::System.Func<IntPtr, IntPtr, IntPtr>(n_GetFallbackUrl));
            return cb_getFallbackUrl;
        }

        static IntPtr n_GetFallbackUrl(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Blocks.Models.Block>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Returns the override's FallbackUrl to Java as a new string local reference.
            return JNIEnv.NewString(__this.FallbackUrl);
        }

        public virtual unsafe string FallbackUrl
        {
            // Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.blocks.models']/class[@name='Block']/method[@name='getFallbackUrl' and count(parameter)=0]"
            [global::Android.Runtime.Register("getFallbackUrl", "()Ljava/lang/String;", "GetGetFallbackUrlHandler")]
            get
            {
                const string __id = "getFallbackUrl.()Ljava/lang/String;";

                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, null);
                // Turns the Java string into a managed string and releases the temporary reference
                // in the same step.
                return JNIEnv.GetString(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Caches the callback delegate for a managed override of FooterLink.
        /// </summary>
        static global::System.Delegate? cb_getFooterLink;
        static global::System.Delegate GetGetFooterLinkHandler()
        {
            if (cb_getFooterLink == null)
                cb_getFooterLink = JNINativeWrapper.CreateDelegate(new global::System.Func<IntPtr, IntPtr, IntPtr>(n_GetFooterLink));
            return cb_getFooterLink;
        }

        static IntPtr n_GetFooterLink(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Blocks.Models.Block>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Hands Java a local reference to the Java Link object behind the managed wrapper, or
            // a null reference when there is none.
            return JNIEnv.ToLocalJniHandle(__this.FooterLink);
        }

        /// <summary>
        /// Returns a single Link wrapper. The Links property further down returns a list of the
        /// same type.
        /// </summary>
        public virtual unsafe global::IO.Intercom.Android.Sdk.Blocks.Models.Link FooterLink
        {
            // Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.blocks.models']/class[@name='Block']/method[@name='getFooterLink' and count(parameter)=0]"
            [global::Android.Runtime.Register("getFooterLink", "()Lio/intercom/android/sdk/blocks/models/Link;", "GetGetFooterLinkHandler")]
            get
            {
                const string __id = "getFooterLink.()Lio/intercom/android/sdk/blocks/models/Link;";

                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, null);
                return Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Blocks.Models.Link>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Caches the callback delegate for a managed override of Height. Its Func returns int, not
        /// IntPtr, because the Java method returns a primitive.
        /// </summary>
        static global::System.Delegate? cb_getHeight;
        static global::System.Delegate GetGetHeightHandler()
        {
            if (cb_getHeight == null)
                cb_getHeight = JNINativeWrapper.CreateDelegate(new global::System.Func<IntPtr, IntPtr, int>(n_GetHeight));
            return cb_getHeight;
        }

        /// <summary>
        /// The int goes straight back as a Java int. No reference is created, so this callback has
        /// nothing to release.
        /// </summary>
        static int n_GetHeight(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Blocks.Models.Block>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.Height;
        }

        public virtual unsafe int Height
        {
            // Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.blocks.models']/class[@name='Block']/method[@name='getHeight' and count(parameter)=0]"
            [global::Android.Runtime.Register("getHeight", "()I", "GetGetHeightHandler")]
            get
            {
                const string __id = "getHeight.()I";

                // InvokeVirtualInt32Method returns the Java int directly, so there is no handle to
                // adopt or delete, unlike the object getters.
                var __rm = _members.InstanceMethods.InvokeVirtualInt32Method(__id, this, null);
                return __rm;
            }
        }

        /// <summary>
        /// Caches the callback delegate for a managed override of Id.
        /// </summary>
        static global::System.Delegate? cb_getId;
        static global::System.Delegate GetGetIdHandler()
        {
            if (cb_getId == null)
                cb_getId = JNINativeWrapper.CreateDelegate(new global::System.Func<IntPtr, IntPtr, IntPtr>(n_GetId));
            return cb_getId;
        }

        static IntPtr n_GetId(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Blocks.Models.Block>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Id is returned to Java as a new Java string local reference.
            return JNIEnv.NewString(__this.Id);
        }

        public virtual unsafe string Id
        {
            // Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.blocks.models']/class[@name='Block']/method[@name='getId' and count(parameter)=0]"
            [global::Android.Runtime.Register("getId", "()Ljava/lang/String;", "GetGetIdHandler")]
            get
            {
                const string __id = "getId.()Ljava/lang/String;";

                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, null);
                // Each read makes a new managed string, so two reads give equal but possibly
                // distinct string instances.
                return JNIEnv.GetString(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Caches the callback delegate for a managed override of Image.
        /// </summary>
        static global::System.Delegate? cb_getImage;
        static global::System.Delegate GetGetImageHandler()
        {
            if (cb_getImage == null)
                cb_getImage = JNINativeWrapper.CreateDelegate(new global::System.Func<IntPtr, IntPtr, IntPtr>(n_GetImage));
            return cb_getImage;
        }

        static IntPtr n_GetImage(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Blocks.Models.Block>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Returns a local reference to the Java Image object behind the override's wrapper; a
            // null Image becomes a null reference.
            return JNIEnv.ToLocalJniHandle(__this.Image);
        }

        public virtual unsafe global::IO.Intercom.Android.Sdk.Blocks.Models.Image Image
        {
            // Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.blocks.models']/class[@name='Block']/method[@name='getImage' and count(parameter)=0]"
            [global::Android.Runtime.Register("getImage", "()Lio/intercom/android/sdk/blocks/models/Image;", "GetGetImageHandler")]
            get
            {
                const string __id = "getImage.()Lio/intercom/android/sdk/blocks/models/Image;";

                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, null);
                // Adopts the returned reference into an Image wrapper; GetObject returns null for
                // a null reference.
                return Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Blocks.Models.Image>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Caches the callback delegate for a managed override of Items.
        /// </summary>
        static global::System.Delegate? cb_getItems;
        static global::System.Delegate GetGetItemsHandler()
        {
            if (cb_getItems == null)
                cb_getItems = JNINativeWrapper.CreateDelegate(new global::System.Func<IntPtr, IntPtr, IntPtr>(n_GetItems));
            return cb_getItems;
        }

        static IntPtr n_GetItems(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Blocks.Models.Block>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // JavaList<string>.ToLocalJniHandle gives Java a java.util.List reference for the
            // managed string list; its elements have to be representable as Java strings.
            return global::Android.Runtime.JavaList<string>.ToLocalJniHandle(__this.Items);
        }

        /// <summary>
        /// The list elements are treated as strings. The Java signature is only java/util/List, so
        /// the element type comes from this binding.
        /// </summary>
        public virtual unsafe global::System.Collections.Generic.IList<string> Items
        {
            // Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.blocks.models']/class[@name='Block']/method[@name='getItems' and count(parameter)=0]"
            [global::Android.Runtime.Register("getItems", "()Ljava/util/List;", "GetGetItemsHandler")]
            get
            {
                const string __id = "getItems.()Ljava/util/List;";

                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, null);
                // Wraps the Java list; each element read is turned into a managed string through
                // JNI.
                return global::Android.Runtime.JavaList<string>.FromJniHandle(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Caches the callback delegate for a managed override of Language.
        /// </summary>
        static global::System.Delegate? cb_getLanguage;
        static global::System.Delegate GetGetLanguageHandler()
        {
            if (cb_getLanguage == null)
                cb_getLanguage = JNINativeWrapper.CreateDelegate(new global::System.Func<IntPtr, IntPtr, IntPtr>(n_GetLanguage));
            return cb_getLanguage;
        }

        static IntPtr n_GetLanguage(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Blocks.Models.Block>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Language goes back to Java as a new string local reference.
            return JNIEnv.NewString(__this.Language);
        }

        public virtual unsafe string Language
        {
            // Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.blocks.models']/class[@name='Block']/method[@name='getLanguage' and count(parameter)=0]"
            [global::Android.Runtime.Register("getLanguage", "()Ljava/lang/String;", "GetGetLanguageHandler")]
            get
            {
                const string __id = "getLanguage.()Ljava/lang/String;";

                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, null);
                // The local reference to the returned Java string is consumed and deleted during
                // the conversion.
                return JNIEnv.GetString(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Caches the callback delegate for a managed override of LinkType.
        /// </summary>
        static global::System.Delegate? cb_getLinkType;
        static global::System.Delegate GetGetLinkTypeHandler()
        {
            if (cb_getLinkType == null)
                cb_getLinkType = JNINativeWrapper.CreateDelegate(new global::System.Func<IntPtr, IntPtr, IntPtr>(n_GetLinkType));
            return cb_getLinkType;
        }

        static IntPtr n_GetLinkType(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Blocks.Models.Block>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Returns the override's LinkType to Java as a Java string. LinkType is a string here,
            // not a wrapper object like Type.
            return JNIEnv.NewString(__this.LinkType);
        }

        /// <summary>
        /// A plain string. Nothing in this class checks it against a fixed set of values.
        /// </summary>
        public virtual unsafe string LinkType
        {
            // Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.blocks.models']/class[@name='Block']/method[@name='getLinkType' and count(parameter)=0]"
            [global::Android.Runtime.Register("getLinkType", "()Ljava/lang/String;", "GetGetLinkTypeHandler")]
            get
            {
                const string __id = "getLinkType.()Ljava/lang/String;";

                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, null);
                return JNIEnv.GetString(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Caches the callback delegate for a managed override of LinkUrl.
        /// </summary>
        static global::System.Delegate? cb_getLinkUrl;
        static global::System.Delegate GetGetLinkUrlHandler()
        {
            if (cb_getLinkUrl == null)
                cb_getLinkUrl = JNINativeWrapper.CreateDelegate(new global::System.Func<IntPtr, IntPtr, IntPtr>(n_GetLinkUrl));
            return cb_getLinkUrl;
        }

        static IntPtr n_GetLinkUrl(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Blocks.Models.Block>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // LinkUrl is returned to Java as a new string local reference.
            return JNIEnv.NewString(__this.LinkUrl);
        }

        public virtual unsafe string LinkUrl
        {
            // Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.blocks.models']/class[@name='Block']/method[@name='getLinkUrl' and count(parameter)=0]"
            [global::Android.Runtime.Register("getLinkUrl", "()Ljava/lang/String;", "GetGetLinkUrlHandler")]
            get
            {
                const string __id = "getLinkUrl.()Ljava/lang/String;";

                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, null);
                // Builds the managed string from the Java result and releases the reference.
                return JNIEnv.GetString(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Caches the callback delegate for a managed override of Links.
        /// </summary>
        static global::System.Delegate? cb_getLinks;
        static global::System.Delegate GetGetLinksHandler()
        {
            if (cb_getLinks == null)
                cb_getLinks = JNINativeWrapper.CreateDelegate(new global::System.Func<IntPtr, IntPtr, IntPtr>(n_GetLinks));
            return cb_getLinks;
        }

        static IntPtr n_GetLinks(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Blocks.Models.Block>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Turns the managed Link list into a java.util.List reference for the Java caller.
            return global::Android.Runtime.JavaList<global::IO.Intercom.Android.Sdk.Blocks.Models.Link>.ToLocalJniHandle(__this.Links);
        }

        public virtual unsafe global::System.Collections.Generic.IList<global::IO.Intercom.Android.Sdk.Blocks.Models.Link> Links
        {
            // Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.blocks.models']/class[@name='Block']/method[@name='getLinks' and count(parameter)=0]"
            [global::Android.Runtime.Register("getLinks", "()Ljava/util/List;", "GetGetLinksHandler")]
            get
            {
                const string __id = "getLinks.()Ljava/util/List;";

                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, null);
                // Wraps the Java list of Link objects; each element read becomes a Link wrapper.
                return global::Android.Runtime.JavaList<global::IO.Intercom.Android.Sdk.Blocks.Models.Link>.FromJniHandle(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Caches the callback delegate for a managed override of Options.
        /// </summary>
        static global::System.Delegate? cb_getOptions;
        static global::System.Delegate GetGetOptionsHandler()
        {
            if (cb_getOptions == null)
                cb_getOptions = JNINativeWrapper.CreateDelegate(new global::System.Func<IntPtr, IntPtr, IntPtr>(n_GetOptions));
            return cb_getOptions;
        }

        static IntPtr n_GetOptions(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Blocks.Models.Block>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Hands Java a java.util.List reference built from the managed
            // ConversationRatingOption list the override returns.
            return global::Android.Runtime.JavaList<global::IO.Intercom.Android.Sdk.Blocks.Models.ConversationRatingOption>.ToLocalJniHandle(__this.Options);
        }

        /// <summary>
        /// Returns built ConversationRatingOption objects, whereas the builder's WithOptions takes
        /// ConversationRatingOption.Builder instances.
        /// </summary>
        public virtual unsafe global::System.Collections.Generic.IList<global::IO.Intercom.Android.Sdk.Blocks.Models.ConversationRatingOption> Options
        {
            // Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.blocks.models']/class[@name='Block']/method[@name='getOptions' and count(parameter)=0]"
            [global::Android.Runtime.Register("getOptions", "()Ljava/util/List;", "GetGetOptionsHandler")]
            get
            {
                const string __id = "getOptions.()Ljava/util/List;";

                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, null);
                // Wraps the Java list; elements are treated as ConversationRatingOption wrappers
                // when read.
                return global::Android.Runtime.JavaList<global::IO.Intercom.Android.Sdk.Blocks.Models.ConversationRatingOption>.FromJniHandle(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Caches the callback delegate for a managed override of PreviewUrl.
        /// </summary>
        static global::System.Delegate? cb_getPreviewUrl;
        static global::System.Delegate GetGetPreviewUrlHandler()
        {
            if (cb_getPreviewUrl == null)
                cb_getPreviewUrl = JNINativeWrapper.CreateDelegate(new global::System.Func<IntPtr, IntPtr, IntPtr>(n_GetPreviewUrl));
            return cb_getPreviewUrl;
        }

        static IntPtr n_GetPreviewUrl(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Blocks.Models.Block>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // PreviewUrl is sent back to Java as a new string local reference.
            return JNIEnv.NewString(__this.PreviewUrl);
        }

        public virtual unsafe string PreviewUrl
        {
            // Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.blocks.models']/class[@name='Block']/method[@name='getPreviewUrl' and count(parameter)=0]"
            [global::Android.Runtime.Register("getPreviewUrl", "()Ljava/lang/String;", "GetGetPreviewUrlHandler")]
            get
            {
                const string __id = "getPreviewUrl.()Ljava/lang/String;";

                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, null);
                // Turns the returned Java string into a managed one and frees its local reference.
                return JNIEnv.GetString(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Caches the callback delegate for a managed override of Provider.
        /// </summary>
        static global::System.Delegate? cb_getProvider;
        static global::System.Delegate GetGetProviderHandler()
        {
            if (cb_getProvider == null)
                cb_getProvider = JNINativeWrapper.CreateDelegate(new global::System.Func<IntPtr, IntPtr, IntPtr>(n_GetProvider));
            return cb_getProvider;
        }

        static IntPtr n_GetProvider(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Blocks.Models.Block>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Provider is returned to Java as a Java string, or as a null reference for null.
            return JNIEnv.NewString(__this.Provider);
        }

        public virtual unsafe string Provider
        {
            // Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.blocks.models']/class[@name='Block']/method[@name='getProvider' and count(parameter)=0]"
            [global::Android.Runtime.Register("getProvider", "()Ljava/lang/String;", "GetGetProviderHandler")]
            get
            {
                const string __id = "getProvider.()Ljava/lang/String;";

                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, null);
                // The Java getter's string result is converted and its local reference deleted in
                // one call.
                return JNIEnv.GetString(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Caches the callback delegate for a managed override of RatingIndex. It returns a
        /// primitive int, like Height and Width.
        /// </summary>
        static global::System.Delegate? cb_getRatingIndex;
        static global::System.Delegate GetGetRatingIndexHandler()
        {
            if (cb_getRatingIndex == null)
                cb_getRatingIndex = JNINativeWrapper.CreateDelegate(new global::System.Func<IntPtr, IntPtr, int>(n_GetRatingIndex));
            return cb_getRatingIndex;
        }

        static int n_GetRatingIndex(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Blocks.Models.Block>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The int override value is passed to Java unchanged, with no reference handling.
            return __this.RatingIndex;
        }

        /// <summary>
        /// The getter's signature is ()I, a primitive that cannot be null, while the builder's
        /// WithRatingIndex takes a boxed java.lang.Integer that can be null.
        /// </summary>
        public virtual unsafe int RatingIndex
        {
            // Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.blocks.models']/class[@name='Block']/method[@name='getRatingIndex' and count(parameter)=0]"
            [global::Android.Runtime.Register("getRatingIndex", "()I", "GetGetRatingIndexHandler")]
            get
            {
                const string __id = "getRatingIndex.()I";

                // Returns the Java int directly; no object reference is involved.
                var __rm = _members.InstanceMethods.InvokeVirtualInt32Method(__id, this, null);
                return __rm;
            }
        }

        /// <summary>
        /// Caches the callback delegate for a managed override of Remark.
        /// </summary>
        static global::System.Delegate? cb_getRemark;
        static global::System.Delegate GetGetRemarkHandler()
        {
            if (cb_getRemark == null)
                cb_getRemark = JNINativeWrapper.CreateDelegate(new global::System.Func<IntPtr, IntPtr, IntPtr>(n_GetRemark));
            return cb_getRemark;
        }

        static IntPtr n_GetRemark(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Blocks.Models.Block>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Remark goes back to Java as a new string local reference.
            return JNIEnv.NewString(__this.Remark);
        }

        public virtual unsafe string Remark
        {
            // Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.blocks.models']/class[@name='Block']/method[@name='getRemark' and count(parameter)=0]"
            [global::Android.Runtime.Register("getRemark", "()Ljava/lang/String;", "GetGetRemarkHandler")]
            get
            {
                const string __id = "getRemark.()Ljava/lang/String;";

                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, null);
                // Builds a managed string from the Java result and releases the temporary
                // reference.
                return JNIEnv.GetString(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Caches the callback delegate for a managed override of SiteName.
        /// </summary>
        static global::System.Delegate? cb_getSiteName;
        static global::System.Delegate GetGetSiteNameHandler()
        {
            if (cb_getSiteName == null)
                cb_getSiteName = JNINativeWrapper.CreateDelegate(new global::System.Func<IntPtr, IntPtr, IntPtr>(n_GetSiteName));
            return cb_getSiteName;
        }

        static IntPtr n_GetSiteName(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Blocks.Models.Block>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // SiteName is returned to Java as a new Java string.
            return JNIEnv.NewString(__this.SiteName);
        }

        public virtual unsafe string SiteName
        {
            // Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.blocks.models']/class[@name='Block']/method[@name='getSiteName' and count(parameter)=0]"
            [global::Android.Runtime.Register("getSiteName", "()Ljava/lang/String;", "GetGetSiteNameHandler")]
            get
            {
                const string __id = "getSiteName.()Ljava/lang/String;";

                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, null);
                // The Java string comes back as a managed string; its local reference is deleted
                // during the conversion.
                return JNIEnv.GetString(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Caches the callback delegate for a managed override of Text.
        /// </summary>
        static global::System.Delegate? cb_getText;
        static global::System.Delegate GetGetTextHandler()
        {
            if (cb_getText == null)
                cb_getText = JNINativeWrapper.CreateDelegate(new global::System.Func<IntPtr, IntPtr, IntPtr>(n_GetText));
            return cb_getText;
        }

        static IntPtr n_GetText(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Blocks.Models.Block>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Text is sent back to Java as a new string local reference.
            return JNIEnv.NewString(__this.Text);
        }

        public virtual unsafe string Text
        {
            // Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.blocks.models']/class[@name='Block']/method[@name='getText' and count(parameter)=0]"
            [global::Android.Runtime.Register("getText", "()Ljava/lang/String;", "GetGetTextHandler")]
            get
            {
                const string __id = "getText.()Ljava/lang/String;";

                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, null);
                // Converts the Java result into a managed string. Long text still takes a single
                // JNI call.
                return JNIEnv.GetString(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Caches the callback delegate for a managed override of Title.
        /// </summary>
        static global::System.Delegate? cb_getTitle;
        static global::System.Delegate GetGetTitleHandler()
        {
            if (cb_getTitle == null)
                cb_getTitle = JNINativeWrapper.CreateDelegate(new global::System.Func<IntPtr, IntPtr, IntPtr>(n_GetTitle));
            return cb_getTitle;
        }

        static IntPtr n_GetTitle(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Blocks.Models.Block>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Title is returned to Java as a new string local reference.
            return JNIEnv.NewString(__this.Title);
        }

        public virtual unsafe string Title
        {
            // Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.blocks.models']/class[@name='Block']/method[@name='getTitle' and count(parameter)=0]"
            [global::Android.Runtime.Register("getTitle", "()Ljava/lang/String;", "GetGetTitleHandler")]
            get
            {
                const string __id = "getTitle.()Ljava/lang/String;";

                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, null);
                // Turns the returned Java string into a managed string and frees the reference.
                return JNIEnv.GetString(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Caches the callback delegate for a managed override of TrackingUrl.
        /// </summary>
        static global::System.Delegate? cb_getTrackingUrl;
        static global::System.Delegate GetGetTrackingUrlHandler()
        {
            if (cb_getTrackingUrl == null)
                cb_getTrackingUrl = JNINativeWrapper.CreateDelegate(new global::System.Func<IntPtr, IntPtr, IntPtr>(n_GetTrackingUrl));
            return cb_getTrackingUrl;
        }

        static IntPtr n_GetTrackingUrl(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Blocks.Models.Block>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // TrackingUrl goes to Java as a plain Java string; this class does not parse or
            // validate it.
            return JNIEnv.NewString(__this.TrackingUrl);
        }

        public virtual unsafe string TrackingUrl
        {
            // Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.blocks.models']/class[@name='Block']/method[@name='getTrackingUrl' and count(parameter)=0]"
            [global::Android.Runtime.Register("getTrackingUrl", "()Ljava/lang/String;", "GetGetTrackingUrlHandler")]
            get
            {
                const string __id = "getTrackingUrl.()Ljava/lang/String;";

                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, null);
                // Converts the Java result and releases its local reference.
                return JNIEnv.GetString(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Caches the callback delegate for a managed override of Type. The name n_GetType belongs
        /// to the callback only and does not hide object.GetType.
        /// </summary>
        static global::System.Delegate? cb_getType;
        static global::System.Delegate GetGetTypeHandler()
        {
            if (cb_getType == null)
                cb_getType = JNINativeWrapper.CreateDelegate(new global::System.Func<IntPtr, IntPtr, IntPtr>(n_GetType));
            return cb_getType;
        }

        static IntPtr n_GetType(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Blocks.Models.Block>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Returns a local reference to the Java BlockType object behind the override's
            // wrapper.
            return JNIEnv.ToLocalJniHandle(__this.Type);
        }

        /// <summary>
        /// Returns a BlockType wrapper, while the builder's WithType takes a string. Reading Type
        /// and writing it back therefore needs a conversion somewhere outside this class.
        /// </summary>
        public virtual unsafe global::IO.Intercom.Android.Sdk.Blocks.BlockType Type
        {
            // Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.blocks.models']/class[@name='Block']/method[@name='getType' and count(parameter)=0]"
            [global::Android.Runtime.Register("getType", "()Lio/intercom/android/sdk/blocks/BlockType;", "GetGetTypeHandler")]
            get
            {
                const string __id = "getType.()Lio/intercom/android/sdk/blocks/BlockType;";

                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, null);
                // Adopts the returned reference into a BlockType wrapper.
                return Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Blocks.BlockType>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Caches the callback delegate for a managed override of Url.
        /// </summary>
        static global::System.Delegate? cb_getUrl;
        static global::System.Delegate GetGetUrlHandler()
        {
            if (cb_getUrl == null)
                cb_getUrl = JNINativeWrapper.CreateDelegate(new global::System.Func<IntPtr, IntPtr, IntPtr>(n_GetUrl));
            return cb_getUrl;
        }

        static IntPtr n_GetUrl(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Blocks.Models.Block>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Url is returned to Java as a new string local reference.
            return JNIEnv.NewString(__this.Url);
        }

        public virtual unsafe string Url
        {
            // Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.blocks.models']/class[@name='Block']/method[@name='getUrl' and count(parameter)=0]"
            [global::Android.Runtime.Register("getUrl", "()Ljava/lang/String;", "GetGetUrlHandler")]
            get
            {
                const string __id = "getUrl.()Ljava/lang/String;";

                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, null);
                // Builds the managed string from the Java result and deletes the reference.
                return JNIEnv.GetString(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Caches the callback delegate for a managed override of Username.
        /// </summary>
        static global::System.Delegate? cb_getUsername;
        static global::System.Delegate GetGetUsernameHandler()
        {
            if (cb_getUsername == null)
                cb_getUsername = JNINativeWrapper.CreateDelegate(new global::System.Func<IntPtr, IntPtr, IntPtr>(n_GetUsername));
            return cb_getUsername;
        }

        static IntPtr n_GetUsername(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Blocks.Models.Block>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Username goes back to Java as a new Java string.
            return JNIEnv.NewString(__this.Username);
        }

        public virtual unsafe string Username
        {
            // Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.blocks.models']/class[@name='Block']/method[@name='getUsername' and count(parameter)=0]"
            [global::Android.Runtime.Register("getUsername", "()Ljava/lang/String;", "GetGetUsernameHandler")]
            get
            {
                const string __id = "getUsername.()Ljava/lang/String;";

                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, null);
                // Converts the Java string and frees its local reference.
                return JNIEnv.GetString(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Caches the callback delegate for a managed override of Width, shaped for an int return.
        /// </summary>
        static global::System.Delegate? cb_getWidth;
        static global::System.Delegate GetGetWidthHandler()
        {
            if (cb_getWidth == null)
                cb_getWidth = JNINativeWrapper.CreateDelegate(new global::System.Func<IntPtr, IntPtr, int>(n_GetWidth));
            return cb_getWidth;
        }

        static int n_GetWidth(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Blocks.Models.Block>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The override's int is returned as is.
            return __this.Width;
        }

        public virtual unsafe int Width
        {
            // Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.blocks.models']/class[@name='Block']/method[@name='getWidth' and count(parameter)=0]"
            [global::Android.Runtime.Register("getWidth", "()I", "GetGetWidthHandler")]
            get
            {
                const string __id = "getWidth.()I";

                // Reads the primitive width straight from Java; there is no reference to manage.
                var __rm = _members.InstanceMethods.InvokeVirtualInt32Method(__id, this, null);
                return __rm;
            }
        }

        /// <summary>
        /// Caches the callback delegate for a managed override of DescribeContents, part of the
        /// Parcelable contract.
        /// </summary>
        static global::System.Delegate? cb_describeContents;
        static global::System.Delegate GetDescribeContentsHandler()
        {
            if (cb_describeContents == null)
                cb_describeContents = JNINativeWrapper.CreateDelegate(new global::System.Func<IntPtr, IntPtr, int>(n_DescribeContents));
            return cb_describeContents;
        }

        static int n_DescribeContents(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Blocks.Models.Block>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Unlike the property callbacks, this one invokes a method override, and its int
            // result goes back to Java unchanged.
            return __this.DescribeContents();
        }

        /// <summary>
        /// Binds Parcelable.describeContents, which Android reads when handling parcel contents.
        /// The value comes from the Java implementation unless a managed subclass overrides it.
        /// </summary>
        [global::Android.Runtime.Register("describeContents", "()I", "GetDescribeContentsHandler")]
        public virtual unsafe int DescribeContents()
        {
            const string __id = "describeContents.()I";

            // Returns the Java int directly through the virtual dispatch used for the getters.
            var __rm = _members.InstanceMethods.InvokeVirtualInt32Method(__id, this, null);
            return __rm;
        }

        /// <summary>
        /// Caches the callback delegate for a managed override of ToBuilder.
        /// </summary>
        static global::System.Delegate? cb_toBuilder;
        static global::System.Delegate GetToBuilderHandler()
        {
            if (cb_toBuilder == null)
                cb_toBuilder = JNINativeWrapper.CreateDelegate(new global::System.Func<IntPtr, IntPtr, IntPtr>(n_ToBuilder));
            return cb_toBuilder;
        }

        static IntPtr n_ToBuilder(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Blocks.Models.Block>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Passes the builder returned by the override back to Java as a local reference to its
            // Java object.
            return JNIEnv.ToLocalJniHandle(__this.ToBuilder());
        }

        /// <summary>
        /// Asks the Java block for a Builder and wraps it, giving the path from an existing Block
        /// back to the With* methods and Build.
        /// </summary>
        [global::Android.Runtime.Register("toBuilder", "()Lio/intercom/android/sdk/blocks/models/Block$Builder;", "GetToBuilderHandler")]
        public virtual unsafe global::IO.Intercom.Android.Sdk.Blocks.Models.Block.Builder ToBuilder()
        {
            const string __id = "toBuilder.()Lio/intercom/android/sdk/blocks/models/Block$Builder;";

            var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, null);
            // Adopts the returned builder reference. Builder has an internal handle constructor,
            // which GetObject can use to make the wrapper.
            return Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Blocks.Models.Block.Builder>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
        }

        /// <summary>
        /// Caches the callback delegate for a managed override of WriteToParcel. It is an Action
        /// because the Java method returns void.
        /// </summary>
        static global::System.Delegate? cb_writeToParcel_Landroid_os_Parcel_I;
        static global::System.Delegate GetWriteToParcel_Landroid_os_Parcel_IHandler()
        {
            if (cb_writeToParcel_Landroid_os_Parcel_I == null)
                cb_writeToParcel_Landroid_os_Parcel_I = JNINativeWrapper.CreateDelegate(new global::System.Action<IntPtr, IntPtr, IntPtr, int>(n_WriteToParcel_Landroid_os_Parcel_I));
            return cb_writeToParcel_Landroid_os_Parcel_I;
        }

        static void n_WriteToParcel_Landroid_os_Parcel_I(IntPtr jnienv, IntPtr native__this, IntPtr native_dest, int native_flags)
        {
            // Finds the managed Block peer for the Java object that received the call.
            var __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Blocks.Models.Block>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Wraps the destination Parcel without taking ownership, because its reference belongs
            // to the Java caller's frame.
            var dest = global::Java.Lang.Object.GetObject<global::Android.OS.Parcel>(native_dest, JniHandleOwnership.DoNotTransfer);
            // Java passes the flags as a plain int, which is cast to ParcelableWriteFlags; bits
            // the enum does not name are kept in the value.
            var flags = (global::Android.OS.ParcelableWriteFlags)native_flags;
            // Calls the managed WriteToParcel, which may be a subclass override, with the wrapped
            // Parcel and flags.
            __this.WriteToParcel(dest, flags);
        }

        /// <summary>
        /// Binds Parcelable.writeToParcel; the third Register value names the handler method above,
        /// so managed subclasses can override it.
        /// </summary>
        [global::Android.Runtime.Register("writeToParcel", "(Landroid/os/Parcel;I)V", "GetWriteToParcel_Landroid_os_Parcel_IHandler")]
        public virtual unsafe void WriteToParcel(global::Android.OS.Parcel dest, [global::Android.Runtime.GeneratedEnum] global::Android.OS.ParcelableWriteFlags flags)
        {
            const string __id = "writeToParcel.(Landroid/os/Parcel;I)V";

            // Two argument slots on the stack, in the order of the Java signature: the Parcel
            // first, then the int flags.
            JniArgumentValue* __args = stackalloc JniArgumentValue[2];
            // A null dest is sent as a null reference; how the Java method reacts to that is
            // decided on the Java side.
            __args[0] = new JniArgumentValue((dest == null) ? IntPtr.Zero : ((global::Java.Lang.Object)dest).Handle);
            __args[1] = new JniArgumentValue((int)flags);
            // Void call with virtual or non-virtual dispatch chosen as for the getters. Any Java
            // exception it raises comes back through the JNI layer.
            _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, __args);
        }

        /// <summary>
        /// The per-class JNI table. It binds the Java class name to typeof(Block) and resolves the
        /// "name.signature" keys used by every call in Block. Builder has its own table for its own
        /// Java class.
        /// </summary>
        internal static new readonly JniPeerMembers _members = new XAPeerMembers("io/intercom/android/sdk/blocks/models/Block", typeof(Block));

        // Metadata.xml XPath class reference: path="/api/package[@name='io.intercom.android.sdk.blocks.models']/class[@name='Block.Builder']"
        [global::Android.Runtime.Register("io/intercom/android/sdk/blocks/models/Block$Builder", DoNotGenerateAcw = true)]
        public sealed class Builder : global::Java.Lang.Object
        {
            /// <summary>
            /// Builder's own JNI class handle. It hides the inherited member so Builder code refers
            /// to the Java builder class rather than java.lang.Object.
            /// </summary>
            internal static new IntPtr class_ref
            {
                get
                {
                    return _members.JniPeerType.PeerReference.Handle;
                }
            }

            /// <summary>
            /// Sends Builder's instance calls through its own peer table, so method keys resolve
            /// against the Java builder class and not against Block.
            /// </summary>
            public override global::Java.Interop.JniPeerMembers JniPeerMembers
            {
                get
                {
                    return _members;
                }
            }

            /// <summary>
            /// Marks Builder as the threshold for dispatch decisions. Since the class is sealed,
            /// instances are always exactly this type.
            /// </summary>
            protected override IntPtr ThresholdClass
            {
                get
                {
                    return _members.JniPeerType.PeerReference.Handle;
                }
            }

            protected override global::System.Type ThresholdType
            {
                get
                {
                    return _members.ManagedPeerType;
                }
            }

            /// <summary>
            /// Wraps an existing Java builder; GetObject uses it for the references returned by
            /// ToBuilder and the With* methods. It is internal, so outside code creates builders
            /// only through the public constructor.
            /// </summary>
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", Justification = "Disposed in OnDispose override.")]
            internal Builder(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

            // Metadata.xml XPath constructor reference: path="/api/package[@name='io.intercom.android.sdk.blocks.models']/class[@name='Block.Builder']/constructor[@name='Block.Builder' and count(parameter)=0]"
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", Justification = "Disposed in OnDispose override.")]
            [global::Android.Runtime.Register(".ctor", "()V", "")]
            public unsafe Builder() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
            {
                // A non-zero handle means the Java builder already exists and only the managed
                // peer is being attached, so no second Java object is created.
                if (Handle != global::System.IntPtr.Zero)
                    return;
                // Null arguments match the no-argument constructor signature ()V; passing
                // GetType() keeps creation tied to this type.
                var __r = _members.InstanceMethods.StartCreateInstance("()V", this.GetType(), null);
                // Adopts the new local reference as this builder's handle before construction is
                // completed.
                SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
                // Finishes construction with the same ()V signature as the start call.
                _members.InstanceMethods.FinishCreateInstance("()V", this, null);
            }

            /// <summary>
            /// The empty third Register value means no override hook is registered, which fits a
            /// sealed class with non-virtual methods.
            /// </summary>
            [global::Android.Runtime.Register("build", "()Lio/intercom/android/sdk/blocks/models/Block;", "")]
            public unsafe global::IO.Intercom.Android.Sdk.Blocks.Models.Block Build()
            {
                // Key for build() with no parameters returning a Block; it is resolved against the
                // builder's Java class.
                const string __id = "build.()Lio/intercom/android/sdk/blocks/models/Block;";

                // InvokeAbstractObjectMethod always dispatches through the Java object's own
                // method table and skips the non-virtual path that Block's getters can take.
                var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod(__id, this, null);
                // Adopts the returned Block reference into a Block wrapper, or an existing one for
                // the same Java object.
                return Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Blocks.Models.Block>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }

            /// <summary>
            /// Takes alignment as a string, while Block.Align returns a BlockAlignment wrapper.
            /// </summary>
            [global::Android.Runtime.Register("withAlign", "(Ljava/lang/String;)Lio/intercom/android/sdk/blocks/models/Block$Builder;", "")]
            public unsafe global::IO.Intercom.Android.Sdk.Blocks.Models.Block.Builder WithAlign(string align)
            {
                const string __id = "withAlign.(Ljava/lang/String;)Lio/intercom/android/sdk/blocks/models/Block$Builder;";

                // Makes a Java string local reference for the argument; a null align is sent to
                // Java as a null reference.
                IntPtr native_align = JNIEnv.NewString(align);
                try
                {
                    // One stack slot holds the string reference for the duration of the call.
                    JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                    __args[0] = new JniArgumentValue(native_align);
                    var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod(__id, this, __args);
                    // Wraps the builder reference Java returns, so calls can be chained on the
                    // result.
                    return Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Blocks.Models.Block.Builder>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                    // Deletes the argument's local reference even if the Java call throws, so
                    // repeated builder calls do not leak JNI local references.
                    JNIEnv.DeleteLocalRef(native_align);
                }
            }

            [global::Android.Runtime.Register("withArticleId", "(Ljava/lang/String;)Lio/intercom/android/sdk/blocks/models/Block$Builder;", "")]
            public unsafe global::IO.Intercom.Android.Sdk.Blocks.Models.Block.Builder WithArticleId(string articleId)
            {
                const string __id = "withArticleId.(Ljava/lang/String;)Lio/intercom/android/sdk/blocks/models/Block$Builder;";

                // A Java string local reference is made for articleId and released in the finally
                // block below.
                IntPtr native_articleId = JNIEnv.NewString(articleId);
                try
                {
                    JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                    __args[0] = new JniArgumentValue(native_articleId);
                    // Calls withArticleId on the Java builder with the one string argument.
                    var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod(__id, this, __args);
                    return Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Blocks.Models.Block.Builder>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                    // Frees the temporary Java string whether or not the call succeeded.
                    JNIEnv.DeleteLocalRef(native_articleId);
                }
            }

            [global::Android.Runtime.Register("withAttachments", "(Ljava/util/List;)Lio/intercom/android/sdk/blocks/models/Block$Builder;", "")]
            public unsafe global::IO.Intercom.Android.Sdk.Blocks.Models.Block.Builder WithAttachments(global::System.Collections.Generic.IList<global::IO.Intercom.Android.Sdk.Blocks.Models.BlockAttachment> attachments)
            {
                const string __id = "withAttachments.(Ljava/util/List;)Lio/intercom/android/sdk/blocks/models/Block$Builder;";

                // Turns the managed attachments list into a java.util.List local reference for the
                // call; the reference is deleted afterwards in the finally block.
                IntPtr native_attachments = global::Android.Runtime.JavaList<global::IO.Intercom.Android.Sdk.Blocks.Models.BlockAttachment>.ToLocalJniHandle(attachments);
                try
                {
                    JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                    __args[0] = new JniArgumentValue(native_attachments);
                    // Calls withAttachments on the Java builder, passing that list reference.
                    var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod(__id, this, __args);
                    return Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Blocks.Models.Block.Builder>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                    // Releasing the list's local reference does not remove the list from the
                    // builder if Java kept it; only this frame's reference goes away.
                    JNIEnv.DeleteLocalRef(native_attachments);
                }
            }

            [global::Android.Runtime.Register("withAttribution", "(Ljava/lang/String;)Lio/intercom/android/sdk/blocks/models/Block$Builder;", "")]
            public unsafe global::IO.Intercom.Android.Sdk.Blocks.Models.Block.Builder WithAttribution(string attribution)
            {
                const string __id = "withAttribution.(Ljava/lang/String;)Lio/intercom/android/sdk/blocks/models/Block$Builder;";

                // Makes a Java string for attribution; the finally block deletes it after the
                // call.
                IntPtr native_attribution = JNIEnv.NewString(attribution);
                try
                {
                    JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                    __args[0] = new JniArgumentValue(native_attribution);
                    var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod(__id, this, __args);
                    // Wraps the builder reference returned by withAttribution.
                    return Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Blocks.Models.Block.Builder>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                    JNIEnv.DeleteLocalRef(native_attribution);
                }
            }

            /// <summary>
            /// Takes an existing Author wrapper. No new local reference is made, so there is no
            /// try/finally here.
            /// </summary>
            [global::Android.Runtime.Register("withAuthor", "(Lio/intercom/android/sdk/blocks/models/Author;)Lio/intercom/android/sdk/blocks/models/Block$Builder;", "")]
            public unsafe global::IO.Intercom.Android.Sdk.Blocks.Models.Block.Builder WithAuthor(global::IO.Intercom.Android.Sdk.Blocks.Models.Author author)
            {
                const string __id = "withAuthor.(Lio/intercom/android/sdk/blocks/models/Author;)Lio/intercom/android/sdk/blocks/models/Block$Builder;";

                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                // Passes the Author's own handle, or a null reference when author is null. The
                // wrapper keeps ownership of its handle.
                __args[0] = new JniArgumentValue((author == null) ? IntPtr.Zero : ((global::Java.Lang.Object)author).Handle);
                var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod(__id, this, __args);
                // Adopts the builder reference Java returns.
                return Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Blocks.Models.Block.Builder>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }

            [global::Android.Runtime.Register("withChannels", "(Ljava/util/List;)Lio/intercom/android/sdk/blocks/models/Block$Builder;", "")]
            public unsafe global::IO.Intercom.Android.Sdk.Blocks.Models.Block.Builder WithChannels(global::System.Collections.Generic.IList<global::IO.Intercom.Android.Sdk.Blocks.Models.Channel> channels)
            {
                const string __id = "withChannels.(Ljava/util/List;)Lio/intercom/android/sdk/blocks/models/Block$Builder;";

                // Turns the managed channel list into a java.util.List local reference, released
                // after the call.
                IntPtr native_channels = global::Android.Runtime.JavaList<global::IO.Intercom.Android.Sdk.Blocks.Models.Channel>.ToLocalJniHandle(channels);
                try
                {
                    JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                    __args[0] = new JniArgumentValue(native_channels);
                    // Calls withChannels on the Java builder with that list reference.
                    var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod(__id, this, __args);
                    return Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Blocks.Models.Block.Builder>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                    JNIEnv.DeleteLocalRef(native_channels);
                }
            }

            [global::Android.Runtime.Register("withData", "(Ljava/util/Map;)Lio/intercom/android/sdk/blocks/models/Block$Builder;", "")]
            public unsafe global::IO.Intercom.Android.Sdk.Blocks.Models.Block.Builder WithData(global::System.Collections.Generic.IDictionary<string, string> data)
            {
                const string __id = "withData.(Ljava/util/Map;)Lio/intercom/android/sdk/blocks/models/Block$Builder;";

                // Turns the managed string dictionary into a java.util.Map local reference for
                // this call.
                IntPtr native_data = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle(data);
                try
                {
                    JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                    __args[0] = new JniArgumentValue(native_data);
                    // Calls withData with the map reference.
                    var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod(__id, this, __args);
                    return Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Blocks.Models.Block.Builder>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                    // Deletes the map's local reference after the call, including when the call
                    // throws.
                    JNIEnv.DeleteLocalRef(native_data);
                }
            }

            [global::Android.Runtime.Register("withDescription", "(Ljava/lang/String;)Lio/intercom/android/sdk/blocks/models/Block$Builder;", "")]
            public unsafe global::IO.Intercom.Android.Sdk.Blocks.Models.Block.Builder WithDescription(string description)
            {
                const string __id = "withDescription.(Ljava/lang/String;)Lio/intercom/android/sdk/blocks/models/Block$Builder;";

                // Makes a Java string for description, freed in the finally block.
                IntPtr native_description = JNIEnv.NewString(description);
                try
                {
                    JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                    __args[0] = new JniArgumentValue(native_description);
                    // Calls withDescription with the one string argument.
                    var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod(__id, this, __args);
                    return Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Blocks.Models.Block.Builder>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                    JNIEnv.DeleteLocalRef(native_description);
                }
            }

            /// <summary>
            /// Takes a primitive int that goes straight into the argument slot, so nothing needs
            /// releasing.
            /// </summary>
            [global::Android.Runtime.Register("withHeight", "(I)Lio/intercom/android/sdk/blocks/models/Block$Builder;", "")]
            public unsafe global::IO.Intercom.Android.Sdk.Blocks.Models.Block.Builder WithHeight(int height)
            {
                const string __id = "withHeight.(I)Lio/intercom/android/sdk/blocks/models/Block$Builder;";

                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(height);
                var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod(__id, this, __args);
                return Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Blocks.Models.Block.Builder>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }

            /// <summary>
            /// Passes an existing Image wrapper by its handle, with no new reference to manage.
            /// </summary>
            [global::Android.Runtime.Register("withImage", "(Lio/intercom/android/sdk/blocks/models/Image;)Lio/intercom/android/sdk/blocks/models/Block$Builder;", "")]
            public unsafe global::IO.Intercom.Android.Sdk.Blocks.Models.Block.Builder WithImage(global::IO.Intercom.Android.Sdk.Blocks.Models.Image image)
            {
                const string __id = "withImage.(Lio/intercom/android/sdk/blocks/models/Image;)Lio/intercom/android/sdk/blocks/models/Block$Builder;";

                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                // A null image is sent to Java as a null reference.
                __args[0] = new JniArgumentValue((image == null) ? IntPtr.Zero : ((global::Java.Lang.Object)image).Handle);
                var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod(__id, this, __args);
                return Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Blocks.Models.Block.Builder>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }

            [global::Android.Runtime.Register("withItems", "(Ljava/util/List;)Lio/intercom/android/sdk/blocks/models/Block$Builder;", "")]
            public unsafe global::IO.Intercom.Android.Sdk.Blocks.Models.Block.Builder WithItems(global::System.Collections.Generic.IList<string> items)
            {
                const string __id = "withItems.(Ljava/util/List;)Lio/intercom/android/sdk/blocks/models/Block$Builder;";

                // Turns the managed string list into a java.util.List local reference; each
                // element must be representable as a Java string.
                IntPtr native_items = global::Android.Runtime.JavaList<string>.ToLocalJniHandle(items);
                try
                {
                    JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                    __args[0] = new JniArgumentValue(native_items);
                    // Calls withItems with that list reference.
                    var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod(__id, this, __args);
                    return Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Blocks.Models.Block.Builder>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                    JNIEnv.DeleteLocalRef(native_items);
                }
            }

            [global::Android.Runtime.Register("withLinkType", "(Ljava/lang/String;)Lio/intercom/android/sdk/blocks/models/Block$Builder;", "")]
            public unsafe global::IO.Intercom.Android.Sdk.Blocks.Models.Block.Builder WithLinkType(string linkType)
            {
                const string __id = "withLinkType.(Ljava/lang/String;)Lio/intercom/android/sdk/blocks/models/Block$Builder;";

                // Makes a Java string for linkType, released in the finally block.
                IntPtr native_linkType = JNIEnv.NewString(linkType);
                try
                {
                    JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                    __args[0] = new JniArgumentValue(native_linkType);
                    // Calls withLinkType with the string argument.
                    var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod(__id, this, __args);
                    return Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Blocks.Models.Block.Builder>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                    JNIEnv.DeleteLocalRef(native_linkType);
                }
            }

            /// <summary>
            /// Takes a list of ConversationRatingOption.Builder objects, not built options; the
            /// Java signature shows only java/util/List.
            /// </summary>
            [global::Android.Runtime.Register("withOptions", "(Ljava/util/List;)Lio/intercom/android/sdk/blocks/models/Block$Builder;", "")]
            public unsafe global::IO.Intercom.Android.Sdk.Blocks.Models.Block.Builder WithOptions(global::System.Collections.Generic.IList<global::IO.Intercom.Android.Sdk.Blocks.Models.ConversationRatingOption.Builder> options)
            {
                const string __id = "withOptions.(Ljava/util/List;)Lio/intercom/android/sdk/blocks/models/Block$Builder;";

                // Turns the managed list of option builders into a java.util.List local reference
                // for the call.
                IntPtr native_options = global::Android.Runtime.JavaList<global::IO.Intercom.Android.Sdk.Blocks.Models.ConversationRatingOption.Builder>.ToLocalJniHandle(options);
                try
                {
                    JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                    __args[0] = new JniArgumentValue(native_options);
                    // Calls withOptions with that list reference.
                    var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod(__id, this, __args);
                    return Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Blocks.Models.Block.Builder>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                    // Releases the temporary list reference after the call.
                    JNIEnv.DeleteLocalRef(native_options);
                }
            }

            [global::Android.Runtime.Register("withPreviewUrl", "(Ljava/lang/String;)Lio/intercom/android/sdk/blocks/models/Block$Builder;", "")]
            public unsafe global::IO.Intercom.Android.Sdk.Blocks.Models.Block.Builder WithPreviewUrl(string previewUrl)
            {
                const string __id = "withPreviewUrl.(Ljava/lang/String;)Lio/intercom/android/sdk/blocks/models/Block$Builder;";

                // Makes a Java string for previewUrl, deleted in the finally block.
                IntPtr native_previewUrl = JNIEnv.NewString(previewUrl);
                try
                {
                    JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                    __args[0] = new JniArgumentValue(native_previewUrl);
                    // Calls withPreviewUrl with the string argument.
                    var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod(__id, this, __args);
                    return Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Blocks.Models.Block.Builder>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                    JNIEnv.DeleteLocalRef(native_previewUrl);
                }
            }

            /// <summary>
            /// Takes a boxed java.lang.Integer, so a caller can pass null, even though
            /// Block.RatingIndex reads back a primitive int.
            /// </summary>
            [global::Android.Runtime.Register("withRatingIndex", "(Ljava/lang/Integer;)Lio/intercom/android/sdk/blocks/models/Block$Builder;", "")]
            public unsafe global::IO.Intercom.Android.Sdk.Blocks.Models.Block.Builder WithRatingIndex(global::Java.Lang.Integer ratingIndex)
            {
                const string __id = "withRatingIndex.(Ljava/lang/Integer;)Lio/intercom/android/sdk/blocks/models/Block$Builder;";

                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                // Passes the Integer's handle, or a null reference for null; the Integer wrapper
                // keeps ownership of its handle.
                __args[0] = new JniArgumentValue((ratingIndex == null) ? IntPtr.Zero : ((global::Java.Lang.Object)ratingIndex).Handle);
                // Calls withRatingIndex with the boxed value.
                var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod(__id, this, __args);
                return Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Blocks.Models.Block.Builder>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }

            [global::Android.Runtime.Register("withRemark", "(Ljava/lang/String;)Lio/intercom/android/sdk/blocks/models/Block$Builder;", "")]
            public unsafe global::IO.Intercom.Android.Sdk.Blocks.Models.Block.Builder WithRemark(string remark)
            {
                const string __id = "withRemark.(Ljava/lang/String;)Lio/intercom/android/sdk/blocks/models/Block$Builder;";

                // Makes a Java string for remark, freed after the call.
                IntPtr native_remark = JNIEnv.NewString(remark);
                try
                {
                    JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                    __args[0] = new JniArgumentValue(native_remark);
                    // Calls withRemark with the string argument.
                    var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod(__id, this, __args);
                    return Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Blocks.Models.Block.Builder>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                    JNIEnv.DeleteLocalRef(native_remark);
                }
            }

            [global::Android.Runtime.Register("withSiteName", "(Ljava/lang/String;)Lio/intercom/android/sdk/blocks/models/Block$Builder;", "")]
            public unsafe global::IO.Intercom.Android.Sdk.Blocks.Models.Block.Builder WithSiteName(string siteName)
            {
                const string __id = "withSiteName.(Ljava/lang/String;)Lio/intercom/android/sdk/blocks/models/Block$Builder;";

                // Makes a Java string for siteName, released in the finally block.
                IntPtr native_siteName = JNIEnv.NewString(siteName);
                try
                {
                    JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                    __args[0] = new JniArgumentValue(native_siteName);
                    // Calls withSiteName with the string argument.
                    var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod(__id, this, __args);
                    return Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Blocks.Models.Block.Builder>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                    JNIEnv.DeleteLocalRef(native_siteName);
                }
            }

            [global::Android.Runtime.Register("withText", "(Ljava/lang/String;)Lio/intercom/android/sdk/blocks/models/Block$Builder;", "")]
            public unsafe global::IO.Intercom.Android.Sdk.Blocks.Models.Block.Builder WithText(string text)
            {
                const string __id = "withText.(Ljava/lang/String;)Lio/intercom/android/sdk/blocks/models/Block$Builder;";

                // Makes a Java string for text, released in the finally block.
                IntPtr native_text = JNIEnv.NewString(text);
                try
                {
                    JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                    __args[0] = new JniArgumentValue(native_text);
                    // Calls withText with the string argument.
                    var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod(__id, this, __args);
                    return Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Blocks.Models.Block.Builder>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                    JNIEnv.DeleteLocalRef(native_text);
                }
            }

            [global::Android.Runtime.Register("withTitle", "(Ljava/lang/String;)Lio/intercom/android/sdk/blocks/models/Block$Builder;", "")]
            public unsafe global::IO.Intercom.Android.Sdk.Blocks.Models.Block.Builder WithTitle(string title)
            {
                const string __id = "withTitle.(Ljava/lang/String;)Lio/intercom/android/sdk/blocks/models/Block$Builder;";

                // Makes a Java string for title, released in the finally block.
                IntPtr native_title = JNIEnv.NewString(title);
                try
                {
                    JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                    __args[0] = new JniArgumentValue(native_title);
                    // Calls withTitle with the string argument.
                    var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod(__id, this, __args);
                    return Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Blocks.Models.Block.Builder>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                    JNIEnv.DeleteLocalRef(native_title);
                }
            }

            /// <summary>
            /// Takes the type as a string, while Block.Type returns a BlockType wrapper.
            /// </summary>
            [global::Android.Runtime.Register("withType", "(Ljava/lang/String;)Lio/intercom/android/sdk/blocks/models/Block$Builder;", "")]
            public unsafe global::IO.Intercom.Android.Sdk.Blocks.Models.Block.Builder WithType(string type)
            {
                const string __id = "withType.(Ljava/lang/String;)Lio/intercom/android/sdk/blocks/models/Block$Builder;";

                // Makes a Java string for type, released in the finally block.
                IntPtr native_type = JNIEnv.NewString(type);
                try
                {
                    JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                    __args[0] = new JniArgumentValue(native_type);
                    // Calls withType with the string argument.
                    var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod(__id, this, __args);
                    return Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Blocks.Models.Block.Builder>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                    JNIEnv.DeleteLocalRef(native_type);
                }
            }

            [global::Android.Runtime.Register("withUrl", "(Ljava/lang/String;)Lio/intercom/android/sdk/blocks/models/Block$Builder;", "")]
            public unsafe global::IO.Intercom.Android.Sdk.Blocks.Models.Block.Builder WithUrl(string url)
            {
                const string __id = "withUrl.(Ljava/lang/String;)Lio/intercom/android/sdk/blocks/models/Block$Builder;";

                // Makes a Java string for url, released in the finally block.
                IntPtr native_url = JNIEnv.NewString(url);
                try
                {
                    JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                    __args[0] = new JniArgumentValue(native_url);
                    // Calls withUrl with the string argument.
                    var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod(__id, this, __args);
                    return Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Blocks.Models.Block.Builder>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                    JNIEnv.DeleteLocalRef(native_url);
                }
            }

            /// <summary>
            /// Takes a primitive int for width; like WithHeight it creates no reference and needs
            /// no cleanup.
            /// </summary>
            [global::Android.Runtime.Register("withWidth", "(I)Lio/intercom/android/sdk/blocks/models/Block$Builder;", "")]
            public unsafe global::IO.Intercom.Android.Sdk.Blocks.Models.Block.Builder WithWidth(int width)
            {
                const string __id = "withWidth.(I)Lio/intercom/android/sdk/blocks/models/Block$Builder;";

                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(width);
                // Calls withWidth and returns the builder Java hands back.
                var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod(__id, this, __args);
                return Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Blocks.Models.Block.Builder>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }

            /// <summary>
            /// Builder's own JNI table, bound to the nested Java class name and typeof(Builder).
            /// All the With* keys and build() resolve through it, never through Block's table.
            /// </summary>
            internal static new readonly JniPeerMembers _members = new XAPeerMembers("io/intercom/android/sdk/blocks/models/Block$Builder", typeof(Builder));
        }
    }
}
