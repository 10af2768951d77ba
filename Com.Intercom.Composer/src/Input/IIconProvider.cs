/*
 * Declares a Java-backed contract that returns an Android Drawable for a string and a Context.
 * Register binds the method to Java's getIconDrawable signature and names the invoker handler that
 * routes Java calls to a managed implementation.
 */
using System;
using Android.Runtime;

namespace Com.Intercom.Composer.Input
{
    // Metadata.xml XPath interface reference: path="/api/package[@name='com.intercom.composer.input']/interface[@name='IconProvider']"
    [Register("com/intercom/composer/input/IconProvider", "", "Com.Intercom.Composer.Input.IIconProviderInvoker")]
    public interface IIconProvider : IJavaObject, IDisposable
    {
        [Register("getIconDrawable", "(Ljava/lang/String;Landroid/content/Context;)Landroid/graphics/drawable/Drawable;", "GetGetIconDrawable_Ljava_lang_String_Landroid_content_Context_Handler:Com.Intercom.Composer.Input.IIconProviderInvoker, GarvoBex")]
        global::Android.Graphics.Drawables.Drawable GetIconDrawable(string p0, global::Android.Content.Context p1);
    }
}
