/*
 * Android renderer registered through the assembly-level export. It shows each
 * KeyboardToggleButton as a MarkerAView, which CreateNativeControl builds and OnElementChanged
 * attaches.
 */
using Android.Content;
using DataLink.Droid.Classes.Renderers;
using DataLink.UI.Views;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Android.Widget;

[assembly: ExportRenderer(typeof(KeyboardToggleButton), typeof(CustomKeyboardToggleButton))]

namespace DataLink.Droid.Classes.Renderers;

public class CustomKeyboardToggleButton : Xamarin.Forms.Platform.Android.ViewRenderer<KeyboardToggleButton, Android.Views.View>
{
    public CustomKeyboardToggleButton(Context context) : base(context)
    {
    }

    protected override Android.Views.View CreateNativeControl()
    {
        return new MarkerAView(Context);
    }

    protected override void OnElementChanged(ElementChangedEventArgs<KeyboardToggleButton> e)
    {
        base.OnElementChanged(e);

        // The native view is created only on the first element change; later changes keep the
        // existing control.
        if (Control == null)
        {
            SetNativeControl(CreateNativeControl());
        }
    }

}
