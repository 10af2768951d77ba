// Stand-in for the Intercom Android SDK types that the binding code in IO.Intercom refers to and no file
// defines: Java peers that carry only their handle (with no Java VM here nothing can be called on them).
using System;
using Android.Runtime;

namespace IO.Intercom.Android.Sdk
{
    [Register("io/intercom/android/sdk/Intercom", DoNotGenerateAcw = true)]
    public partial class Intercom : Java.Lang.Object
    {
        /// <summary>
        /// Each type in this file has only its JNI handle constructor. The binding of the Java
        /// class also has methods, fields and constructors, and none of them exist here, so code
        /// that calls them will not compile against these types.
        /// </summary>
        protected Intercom(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        [Register("io/intercom/android/sdk/Intercom$Visibility", DoNotGenerateAcw = true)]
        public partial class Visibility : Java.Lang.Object
        {
            protected Visibility(IntPtr javaReference, JniHandleOwnership transfer)
                : base(javaReference, transfer)
            {
            }
        }
    }

    [Register("io/intercom/android/sdk/Provider", "", "")]
    public partial interface IProvider : IJavaObject
    {
    }
}

namespace IO.Intercom.Android.Sdk.Api
{
    [Register("io/intercom/android/sdk/api/Api", DoNotGenerateAcw = true)]
    public partial class Api : Java.Lang.Object
    {
        protected Api(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }
    }
}

namespace IO.Intercom.Android.Sdk.Blocks
{
    [Register("io/intercom/android/sdk/blocks/BlockAlignment", DoNotGenerateAcw = true)]
    public partial class BlockAlignment : Java.Lang.Object
    {
        protected BlockAlignment(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }
    }

    [Register("io/intercom/android/sdk/blocks/BlockType", DoNotGenerateAcw = true)]
    public partial class BlockType : Java.Lang.Object
    {
        protected BlockType(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }
    }

    [Register("io/intercom/android/sdk/blocks/ButtonClickListener", "", "")]
    public partial interface IButtonClickListener : IJavaObject
    {
    }
}

namespace IO.Intercom.Android.Sdk.Blocks.Models
{
    [Register("io/intercom/android/sdk/blocks/models/Author", DoNotGenerateAcw = true)]
    public partial class Author : Java.Lang.Object
    {
        protected Author(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }
    }

    [Register("io/intercom/android/sdk/blocks/models/BlockAttachment", DoNotGenerateAcw = true)]
    public partial class BlockAttachment : Java.Lang.Object
    {
        protected BlockAttachment(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }
    }

    [Register("io/intercom/android/sdk/blocks/models/Channel", DoNotGenerateAcw = true)]
    public partial class Channel : Java.Lang.Object
    {
        protected Channel(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }
    }

    [Register("io/intercom/android/sdk/blocks/models/ConversationRatingOption", DoNotGenerateAcw = true)]
    public partial class ConversationRatingOption : Java.Lang.Object
    {
        protected ConversationRatingOption(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        [Register("io/intercom/android/sdk/blocks/models/ConversationRatingOption$Builder", DoNotGenerateAcw = true)]
        public partial class Builder : Java.Lang.Object
        {
            protected Builder(IntPtr javaReference, JniHandleOwnership transfer)
                : base(javaReference, transfer)
            {
            }
        }
    }

    [Register("io/intercom/android/sdk/blocks/models/Image", DoNotGenerateAcw = true)]
    public partial class Image : Java.Lang.Object
    {
        protected Image(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }
    }

    [Register("io/intercom/android/sdk/blocks/models/Link", DoNotGenerateAcw = true)]
    public partial class Link : Java.Lang.Object
    {
        protected Link(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }
    }
}

namespace IO.Intercom.Android.Sdk.Commons.Utilities
{
    [Register("io/intercom/android/sdk/commons/utilities/TimeProvider", "", "")]
    public partial interface ITimeProvider : IJavaObject
    {
    }
}

namespace IO.Intercom.Android.Sdk.Identity
{
    [Register("io/intercom/android/sdk/identity/AppConfig", DoNotGenerateAcw = true)]
    public partial class AppConfig : Java.Lang.Object
    {
        protected AppConfig(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }
    }

    [Register("io/intercom/android/sdk/identity/AppIdentity", DoNotGenerateAcw = true)]
    public partial class AppIdentity : Java.Lang.Object
    {
        protected AppIdentity(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }
    }

    [Register("io/intercom/android/sdk/identity/Registration", DoNotGenerateAcw = true)]
    public partial class Registration : Java.Lang.Object
    {
        protected Registration(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }
    }
}

namespace IO.Intercom.Android.Sdk.Metrics
{
    [Register("io/intercom/android/sdk/metrics/MetricsStore", DoNotGenerateAcw = true)]
    public partial class MetricsStore : Java.Lang.Object
    {
        protected MetricsStore(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }
    }
}

namespace IO.Intercom.Android.Sdk.Models
{
    [Register("io/intercom/android/sdk/models/Attachments", DoNotGenerateAcw = true)]
    public partial class Attachments : Java.Lang.Object
    {
        protected Attachments(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }
    }

    [Register("io/intercom/android/sdk/models/EventData", DoNotGenerateAcw = true)]
    public partial class EventData : Java.Lang.Object
    {
        protected EventData(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }
    }

    [Register("io/intercom/android/sdk/models/LastParticipatingAdmin", DoNotGenerateAcw = true)]
    public partial class LastParticipatingAdmin : Java.Lang.Object
    {
        protected LastParticipatingAdmin(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }
    }

    [Register("io/intercom/android/sdk/models/OperatorClientCondition", DoNotGenerateAcw = true)]
    public partial class OperatorClientCondition : Java.Lang.Object
    {
        protected OperatorClientCondition(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }
    }

    [Register("io/intercom/android/sdk/models/Participant", DoNotGenerateAcw = true)]
    public partial class Participant : Java.Lang.Object
    {
        protected Participant(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        [Register("io/intercom/android/sdk/models/Participant$Builder", DoNotGenerateAcw = true)]
        public partial class Builder : Java.Lang.Object
        {
            protected Builder(IntPtr javaReference, JniHandleOwnership transfer)
                : base(javaReference, transfer)
            {
            }
        }
    }

    [Register("io/intercom/android/sdk/models/ReactionReply", DoNotGenerateAcw = true)]
    public partial class ReactionReply : Java.Lang.Object
    {
        protected ReactionReply(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }
    }

    [Register("io/intercom/android/sdk/models/TeamPresence", DoNotGenerateAcw = true)]
    public partial class TeamPresence : Java.Lang.Object
    {
        protected TeamPresence(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }
    }

    [Register("io/intercom/android/sdk/models/User", DoNotGenerateAcw = true)]
    public partial class User : Java.Lang.Object
    {
        protected User(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }
    }
}

namespace IO.Intercom.Android.Sdk.Nexus
{
    [Register("io/intercom/android/sdk/nexus/EventData", DoNotGenerateAcw = true)]
    public partial class EventData : Java.Lang.Object
    {
        protected EventData(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }
    }

    [Register("io/intercom/android/sdk/nexus/NexusEventType", DoNotGenerateAcw = true)]
    public partial class NexusEventType : Java.Lang.Object
    {
        protected NexusEventType(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }
    }
}

namespace IO.Intercom.Android.Sdk.Overlay
{
    [Register("io/intercom/android/sdk/overlay/LauncherOpenBehaviour", DoNotGenerateAcw = true)]
    public partial class LauncherOpenBehaviour : Java.Lang.Object
    {
        protected LauncherOpenBehaviour(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        [Register("io/intercom/android/sdk/overlay/LauncherOpenBehaviour$LauncherType", DoNotGenerateAcw = true)]
        public partial class LauncherType : Java.Lang.Object
        {
            protected LauncherType(IntPtr javaReference, JniHandleOwnership transfer)
                : base(javaReference, transfer)
            {
            }
        }
    }
}

namespace IO.Intercom.Android.Sdk.Profile
{
    [Register("io/intercom/android/sdk/profile/ProfilePresenter", DoNotGenerateAcw = true)]
    public partial class ProfilePresenter : Java.Lang.Object
    {
        protected ProfilePresenter(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        [Register("io/intercom/android/sdk/profile/ProfilePresenter$ProfileType", DoNotGenerateAcw = true)]
        public partial class ProfileType : Java.Lang.Object
        {
            protected ProfileType(IntPtr javaReference, JniHandleOwnership transfer)
                : base(javaReference, transfer)
            {
            }
        }
    }
}

namespace IO.Intercom.Android.Sdk.State
{
    [Register("io/intercom/android/sdk/state/ActiveConversationState", DoNotGenerateAcw = true)]
    public partial class ActiveConversationState : Java.Lang.Object
    {
        protected ActiveConversationState(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }
    }

    [Register("io/intercom/android/sdk/state/HostAppState", DoNotGenerateAcw = true)]
    public partial class HostAppState : Java.Lang.Object
    {
        protected HostAppState(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }
    }

    [Register("io/intercom/android/sdk/state/InboxState", DoNotGenerateAcw = true)]
    public partial class InboxState : Java.Lang.Object
    {
        protected InboxState(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }
    }

    [Register("io/intercom/android/sdk/state/UiState", DoNotGenerateAcw = true)]
    public partial class UiState : Java.Lang.Object
    {
        protected UiState(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }
    }
}

namespace IO.Intercom.Android.Sdk.Views
{
    [Register("io/intercom/android/sdk/views/AvatarInitialsDrawable", DoNotGenerateAcw = true)]
    public partial class AvatarInitialsDrawable : global::Android.Graphics.Drawables.Drawable
    {
        protected AvatarInitialsDrawable(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }
    }

    [Register("io/intercom/android/sdk/views/AvatarDefaultDrawable", DoNotGenerateAcw = true)]
    public partial class AvatarDefaultDrawable : global::Android.Graphics.Drawables.Drawable
    {
        protected AvatarDefaultDrawable(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }
    }

    [Register("io/intercom/android/sdk/views/ClientConditionListener", "", "")]
    public partial interface IClientConditionListener : IJavaObject
    {
    }
}

namespace IO.Intercom.Okhttp3
{
    [Register("io/intercom/okhttp3/Interceptor", "", "")]
    public partial interface IInterceptor : IJavaObject
    {
    }

    [Register("io/intercom/okhttp3/Interceptor$Chain", "", "")]
    public partial interface IInterceptorChain : IJavaObject
    {
    }

    [Register("io/intercom/okhttp3/Response", DoNotGenerateAcw = true)]
    public partial class Response : Java.Lang.Object
    {
        protected Response(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }
    }

    [Register("io/intercom/okhttp3/OkHttpClient", DoNotGenerateAcw = true)]
    public partial class OkHttpClient : Java.Lang.Object
    {
        protected OkHttpClient(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        [Register("io/intercom/okhttp3/OkHttpClient$Builder", DoNotGenerateAcw = true)]
        public partial class Builder : Java.Lang.Object
        {
            protected Builder(IntPtr javaReference, JniHandleOwnership transfer)
                : base(javaReference, transfer)
            {
            }
        }
    }
}

namespace IO.Intercom.Retrofit2
{
    [Register("io/intercom/retrofit2/Call", "", "")]
    public partial interface ICall : IJavaObject
    {
    }

    [Register("io/intercom/retrofit2/Callback", "", "")]
    public partial interface ICallback : IJavaObject
    {
    }

    [Register("io/intercom/retrofit2/Response", DoNotGenerateAcw = true)]
    public partial class Response : Java.Lang.Object
    {
        protected Response(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }
    }
}

namespace IO.Intercom.Com.Bumptech.Glide.Gifdecoder
{
    [Register("io/intercom/com/bumptech/glide/gifdecoder/GifDecoder", DoNotGenerateAcw = true)]
    public abstract partial class GifDecoder : Java.Lang.Object
    {
        protected GifDecoder()
        {
        }

        protected GifDecoder(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }
    }
}

namespace IO.Intercom.Com.Bumptech.Glide.Load
{
    [Register("io/intercom/com/bumptech/glide/load/DecodeFormat", DoNotGenerateAcw = true)]
    public partial class DecodeFormat : Java.Lang.Object
    {
        protected DecodeFormat(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }
    }

    [Register("io/intercom/com/bumptech/glide/load/Key", "", "")]
    public partial interface IKey : IJavaObject
    {
    }

    [Register("io/intercom/com/bumptech/glide/load/Option", DoNotGenerateAcw = true)]
    public partial class Option : Java.Lang.Object
    {
        protected Option(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }
    }

    [Register("io/intercom/com/bumptech/glide/load/Options", DoNotGenerateAcw = true)]
    public partial class Options : Java.Lang.Object
    {
        protected Options(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }
    }
}

namespace IO.Intercom.Com.Bumptech.Glide.Load.Resource.Bitmap
{
    [Register("io/intercom/com/bumptech/glide/load/resource/bitmap/BitmapTransformation", DoNotGenerateAcw = true)]
    public abstract partial class BitmapTransformation : Java.Lang.Object
    {
        protected BitmapTransformation(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }
    }

    [Register("io/intercom/com/bumptech/glide/load/resource/bitmap/DownsampleStrategy", DoNotGenerateAcw = true)]
    public partial class DownsampleStrategy : Java.Lang.Object
    {
        protected DownsampleStrategy(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }
    }
}
