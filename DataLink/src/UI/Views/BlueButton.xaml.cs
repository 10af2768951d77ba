/*
 * A button view with bindable title, spinner flag and command, whose click handler runs the bound
 * command and then raises a parameterless Clicked event. A companion converter turns an enabled
 * flag into a float, 1 when true and 0.65 when false.
 */
using DataLink.UI.Converters;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DataLink.UI.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BlueButton : ContentView
    {
        public BlueButton()
        {
            // Builds the children declared in the XAML, so it must run before anything touches
            // them.
            InitializeComponent();
        }

        /// <summary>
        /// Defaults to false, so no spinner is requested unless a caller sets or binds it.
        /// </summary>
        public static readonly BindableProperty ShowsSpinnerProperty =
            BindableProperty.Create(
                nameof(ShowsSpinner),
                typeof(bool),
                typeof(BlueButton),
                false);

        public bool ShowsSpinner
        {
            get { return (bool)GetValue(ShowsSpinnerProperty); }
            set { SetValue(ShowsSpinnerProperty, value); }
        }

        public static readonly BindableProperty TitleProperty =
            BindableProperty.Create(
                nameof(Title), 
                typeof(string), 
                typeof(BlueButton), 
                null);

        /// <summary>
        /// Defaults to null when no title is set.
        /// </summary>
        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        public static readonly BindableProperty ClickedCommandProperty =
            BindableProperty.Create(
                nameof(ClickedCommand), 
                typeof(ICommand), 
                typeof(BlueButton), 
                default(ICommand));

        public ICommand ClickedCommand
        {
            get => (ICommand)GetValue(ClickedCommandProperty);
            set => SetValue(ClickedCommandProperty, value);
        }

        public static readonly BindableProperty ClickedProperty = BindableProperty.Create(
        nameof(Clicked),
        typeof(CallbackEventHandler),
        typeof(BlueButton),
        default(CallbackEventHandler));

        public event CallbackEventHandler Clicked;
        public delegate void CallbackEventHandler();

        /// <summary>
        /// The command runs before the event, with this view as its parameter, and its CanExecute
        /// is not consulted here.
        /// </summary>
        private void Button_Clicked(object o, EventArgs e)
        {
            // The command is skipped when none is bound, and Clicked handlers still fire.
            if (ClickedCommand is object)
                ClickedCommand.Execute(this);

            Clicked?.Invoke();
        }
    }

    internal class BlueButton_IsEnabledConverter : IValueConverter
    {
        public object Convert(object isEnabled, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The input must be a boxed bool, so a null or other type throws during unboxing.
            return (bool)isEnabled ? 1f : 0.65f;
        }

        public object ConvertBack(object colour, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Only one-way binding is supported, and converting back always throws.
            throw new NotImplementedException();
        }
    }
}
