/*
 * Wraps a button in a ContentView and exposes its title, spinner flag and click command as
 * bindable properties so a page can configure it from XAML. When Button_Clicked runs, it first
 * executes the bound ClickedCommand, if one is set, and then raises the plain C# Clicked event.
 * Callers can therefore react through the command, the event, or both. The bindable values are
 * only stored and returned here.
 */
using System;
using System.Windows.Input;

using Xamarin.Forms;

namespace DataLink.UI.Views
{
    public partial class KeyboardToggleButton : ContentView
    {
        /// <summary>
        /// Takes no parameters, so Clicked subscribers receive neither a sender nor event
        /// arguments.
        /// </summary>
        public delegate void CallbackEventHandler();

        public event CallbackEventHandler Clicked;

        /// <summary>
        /// Defaults to false; this class only stores the value and never reads it.
        /// </summary>
        public static readonly BindableProperty ShowsSpinnerProperty =
            BindableProperty.Create(
                propertyName: nameof(ShowsSpinner),
                returnType: typeof(bool),
                declaringType: typeof(BlueButton),
                defaultValue: false,
                propertyChanged: null,
                validateValue: null,
                coerceValue: null);

        public bool ShowsSpinner
        {
            get => (bool)GetValue(ShowsSpinnerProperty);
            set => SetValue(ShowsSpinnerProperty, value);
        }

        public static readonly BindableProperty TitleProperty =
            BindableProperty.Create(
                propertyName: nameof(Title),
                returnType: typeof(string),
                declaringType: typeof(BlueButton),
                defaultValue: null,
                propertyChanged: null,
                validateValue: null,
                coerceValue: null);

        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        /// <summary>
        /// Null by default, in which case Button_Clicked skips the command and only raises the
        /// event.
        /// </summary>
        public static readonly BindableProperty ClickedCommandProperty =
            BindableProperty.Create(
                propertyName: nameof(ClickedCommand),
                returnType: typeof(ICommand),
                declaringType: typeof(BlueButton),
                defaultValue: null,
                propertyChanged: null,
                validateValue: null,
                coerceValue: null);

        public ICommand ClickedCommand
        {
            get => (ICommand)GetValue(ClickedCommandProperty);
            set => SetValue(ClickedCommandProperty, value);
        }

        /// <summary>
        /// Stores a delegate as a bindable value registered under the name Clicked. It is separate
        /// from the Clicked event, and Button_Clicked never reads it.
        /// </summary>
        public static readonly BindableProperty ClickedProperty =
            BindableProperty.Create(
                propertyName: nameof(Clicked),
                returnType: typeof(CallbackEventHandler),
                declaringType: typeof(BlueButton),
                defaultValue: null,
                propertyChanged: null,
                validateValue: null,
                coerceValue: null);

        /// <summary>
        /// The command receives this control as its parameter and runs before the event
        /// subscribers. CanExecute is not consulted at this point.
        /// </summary>
        private void Button_Clicked(object o, EventArgs e)
        {
            if (ClickedCommand != null)
                ClickedCommand.Execute(this);

            // The null-conditional call makes a click with no subscribers a no-op rather than a
            // null reference failure.
            Clicked?.Invoke();
        }

        public KeyboardToggleButton()
        {
            InitializeComponent();
        }
    }
}
