/*
 * Shows a popup with a title and text bound through a ConfirmationDialogModel. Tapping cancel or
 * OK closes the top popup, and OK also raises ConfirmationClicked so the caller can act on the
 * confirmation.
 */
using System;
using Rg.Plugins.Popup.Services;
using System.Linq;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Enums;
using DataLink.UI.Translations;
using Rg.Plugins.Popup.Pages;

namespace DataLink.UI.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ConfirmationDialog : PopupPage
    {
        public delegate void CallbackEventHandler();
        public event CallbackEventHandler ConfirmationClicked;

        public ConfirmationDialog(string title, string text)
        {
            // The model is assigned before InitializeComponent, so the XAML bindings find Title
            // and Text when they are created.
            BindingContext = new ConfirmationDialogModel() { Title = title, Text = text };
            InitializeComponent();
        }

        void TapGestureRecognizer_CancelClicked(object sender, EventArgs e)
        {
            if (PopupNavigation.Instance.PopupStack.Any())
            {
                PopupNavigation.Instance.PopAsync();
            }
        }

        void TapGestureRecognizer_OkClicked(object sender, EventArgs e)
        {
            // If the popup stack is empty, nothing is closed and ConfirmationClicked is not
            // raised.
            if (PopupNavigation.Instance.PopupStack.Any())
            {
                PopupNavigation.Instance.PopAsync();
                // PopAsync is not awaited, so subscribers may run before the close animation
                // finishes.
                ConfirmationClicked?.Invoke();
            }
        }
    }
}
