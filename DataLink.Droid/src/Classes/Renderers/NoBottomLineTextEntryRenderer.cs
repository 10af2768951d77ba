using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Text;
using System;
using System.ComponentModel;
using System.Linq;
using Android.Widget;
using DataLink.Droid.Classes.Renderers;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(Entry), typeof(NoBottomLineTextEntryRenderer))]
namespace DataLink.Droid.Classes.Renderers;

public class NoBottomLineTextEntryRenderer : EntryRenderer
{
    public NoBottomLineTextEntryRenderer(Context context) : base(context)
    {

    }

    protected override void OnElementChanged(ElementChangedEventArgs<Entry> e)
    {
        base.OnElementChanged(e);

        if (Control == null || e.NewElement == null)
        {
            return;
        }

        if (IsNoSuggestionsKeyboard(Element.Keyboard))
        {
            // The visible-password variation is added because some keyboards ignore the
            // no-suggestions flag alone.
            Control.InputType = InputTypes.ClassText | InputTypes.TextFlagNoSuggestions | InputTypes.TextVariationVisiblePassword;
        }

        Control.Background = new ColorDrawable(Android.Graphics.Color.Transparent);
        // Keeps the top and bottom padding from the base renderer and zeroes only the sides.
        Control.SetPadding(0, Control.PaddingTop, 0, Control.PaddingBottom);
        Control.TextAlignment = Android.Views.TextAlignment.Center;
    }

    protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        base.OnElementPropertyChanged(sender, e);

        // Changing the keyboard after creation reapplies the input type; switching back to another
        // keyboard leaves this one in place.
        if (e.PropertyName == InputView.KeyboardProperty.PropertyName && Control != null)
        {
            if (IsNoSuggestionsKeyboard(Element.Keyboard))
            {
                Control.InputType = InputTypes.ClassText | InputTypes.TextFlagNoSuggestions | InputTypes.TextVariationVisiblePassword;
            }
        }
    }

    /// <summary>
    /// Checks if the specified keyboard has no suggestions flag
    /// </summary>
    /// <remarks>
    /// This was added because of how the Xamarin team has made
    /// that `No Suggestions` keyboard flag `internal`...so no one outside their project can use it...so here's these
    /// hackerish ways of getting around that.
    /// </remarks>
    private bool IsNoSuggestionsKeyboard(Keyboard kb)
    {
        // Reads the Flags property by reflection because its type is not public; if the keyboard
        // has no such property the result is null and the method returns false.
        object? Flags = kb.GetType().GetProperties().FirstOrDefault(p => p.Name == "Flags")?.GetValue(kb, null);

        // Only a keyboard whose flags equal None counts, so a keyboard with any suggestion or
        // capitalisation flag keeps its default input type.
        return Flags != null && Flags is KeyboardFlags flags && flags == KeyboardFlags.None;
    }
}
