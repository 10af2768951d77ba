// Stand-in for the Android types that the Intercom binding code only passes by handle (Mono.Android):
// parcels, text watching, shared preferences, animator listeners, message digests and JSON objects.
using System;
using Android.Runtime;

namespace Android.OS
{
    [Flags]
    public enum ParcelableWriteFlags
    {
        None = 0,
        ReturnValue = 1,
    }

    /// <summary>
    /// This Parcel has no read or write methods, unlike Android's.
    /// </summary>
    [Register("android/os/Parcel", DoNotGenerateAcw = true)]
    public sealed class Parcel : Java.Lang.Object
    {
    }

    [Register("android/os/Parcelable", "", "Android.OS.IParcelableInvoker")]
    public interface IParcelable : IJavaObject
    {
        int DescribeContents();

        void WriteToParcel(Parcel dest, [GeneratedEnum] ParcelableWriteFlags flags);
    }

    [Register("android/os/Parcelable$Creator", "", "Android.OS.IParcelableCreatorInvoker")]
    public interface IParcelableCreator : IJavaObject
    {
    }
}

namespace Android.Text
{
    [Register("android/text/Editable", "", "Android.Text.IEditableInvoker")]
    public interface IEditable : Java.Lang.ICharSequence
    {
    }

    [Register("android/text/TextWatcher", "", "Android.Text.ITextWatcherInvoker")]
    public interface ITextWatcher : IJavaObject
    {
        void AfterTextChanged(IEditable s);

        void BeforeTextChanged(Java.Lang.ICharSequence s, int start, int count, int after);

        void OnTextChanged(Java.Lang.ICharSequence s, int start, int before, int count);
    }
}

namespace Android.Text.Method
{
    [Register("android/text/method/LinkMovementMethod", DoNotGenerateAcw = true)]
    public class LinkMovementMethod : Java.Lang.Object
    {
        public LinkMovementMethod()
        {
        }

        protected LinkMovementMethod(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }
    }
}

namespace Android.Content
{
    [Register("android/content/SharedPreferences", "", "Android.Content.ISharedPreferencesInvoker")]
    public interface ISharedPreferences : IJavaObject
    {
    }
}

namespace Android.Animation
{
    [Register("android/animation/Animator", DoNotGenerateAcw = true)]
    public abstract class Animator : Java.Lang.Object
    {
        [Register("android/animation/Animator$AnimatorListener", "", "Android.Animation.Animator/IAnimatorListenerInvoker")]
        public interface IAnimatorListener : IJavaObject
        {
            void OnAnimationCancel(Animator animation);

            void OnAnimationEnd(Animator animation);

            void OnAnimationRepeat(Animator animation);

            void OnAnimationStart(Animator animation);
        }
    }
}

namespace Android.Media
{
    [Register("android/media/MediaPlayer", DoNotGenerateAcw = true)]
    public class MediaPlayer : Java.Lang.Object
    {
    }
}

namespace Android.Database
{
    [Register("android/database/Cursor", "", "Android.Database.ICursorInvoker")]
    public interface ICursor : IJavaObject
    {
    }
}

namespace Android.Views.Animations
{
    [Register("android/view/animation/Animation", DoNotGenerateAcw = true)]
    public abstract class Animation : Java.Lang.Object
    {
    }
}

namespace Java.Security
{
    [Register("java/security/MessageDigest", DoNotGenerateAcw = true)]
    public abstract class MessageDigest : Java.Lang.Object
    {
        protected MessageDigest(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }
    }
}

namespace Org.Json
{
    /// <summary>
    /// This JSONObject cannot hold or read any values, unlike Android's.
    /// </summary>
    [Register("org/json/JSONObject", DoNotGenerateAcw = true)]
    public class JSONObject : Java.Lang.Object
    {
        public JSONObject()
        {
        }
    }
}
