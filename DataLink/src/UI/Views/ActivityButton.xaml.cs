/*
 * A reusable button view whose title, colours, spinner flag and click command are all bindable
 * properties, so a page can set or bind them from XAML or code. Each CLR property wraps
 * GetValue/SetValue on its static BindableProperty, so bindings and direct assignments share one
 * stored value. The click handler forwards each click to the bound command.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DataLink.UI.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ActivityButton : ContentView
    {
        /// <summary>
        /// Every property here defaults to TwoWay binding, so a change made on the view also flows
        /// back to a bound source property.
        /// </summary>
        public static readonly BindableProperty ShowsSpinnerProperty =
            BindableProperty.Create(nameof(ShowsSpinner), typeof(bool), typeof(ActivityButton), defaultValue: false, defaultBindingMode: BindingMode.TwoWay);

        public static readonly BindableProperty TitleProperty =
            BindableProperty.Create(nameof(Title), typeof(string), typeof(ActivityButton), defaultValue: null, defaultBindingMode: BindingMode.TwoWay);

        public static readonly BindableProperty ClickedCommandProperty =
           BindableProperty.Create(nameof(ClickedCommand), typeof(ICommand), typeof(ActivityButton), defaultValue: null, defaultBindingMode: BindingMode.TwoWay);

        /// <summary>
        /// The title text defaults to black when nothing is set or bound.
        /// </summary>
        public static readonly BindableProperty TitleColourProperty =
            BindableProperty.Create(nameof(TitleColour), typeof(Color), typeof(Color), defaultValue: Color.Black, defaultBindingMode: BindingMode.TwoWay);

        public static readonly BindableProperty ButtonColourProperty =
            BindableProperty.Create(nameof(ButtonColour), typeof(Color), typeof(Color), defaultValue: Color.FromHex("#ffc602"), defaultBindingMode: BindingMode.TwoWay);

        public bool ShowsSpinner
        {
            get { return (bool)GetValue(ShowsSpinnerProperty); }
            set { SetValue(ShowsSpinnerProperty, value); }
        }

        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        public ICommand ClickedCommand
        {
            get { return (ICommand)GetValue(ClickedCommandProperty); }
            set { SetValue(ClickedCommandProperty, value); }
        }

        public Color TitleColour
        {
            get { return (Color)GetValue(TitleColourProperty); }
            set { SetValue(TitleColourProperty, value); }
        }

        public Color ButtonColour
        {
            get { return (Color)GetValue(ButtonColourProperty); }
            set { SetValue(ButtonColourProperty, value); }
        }

        /// <summary>
        /// InitializeComponent loads the compiled XAML, so it must run before any child element
        /// defined there is used.
        /// </summary>
        public ActivityButton()
        {
            InitializeComponent();
        }

        private void Button_Clicked(object sender, EventArgs e)
        {
            // The view passes itself as the command parameter. When no command is bound the click
            // does nothing. CanExecute is not checked before Execute is called.
            this.ClickedCommand?.Execute(this);
        }
    }
}
