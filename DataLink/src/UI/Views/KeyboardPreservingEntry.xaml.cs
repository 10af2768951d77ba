/*
 * Extends the Xamarin.Forms Entry with one bindable boolean, KeepsKeyboard, which can be set from
 * XAML or bound like any other bindable property; the constructor loads the compiled XAML part.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DataLink.UI.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class KeyboardPreservingEntry : Entry
    {
        /// <summary>
        /// Defaults to false, so an entry that never sets it reports false; no change callback,
        /// validation or coercion is attached.
        /// </summary>
        public static readonly BindableProperty KeepsKeyboardProperty =
            BindableProperty.Create(
                propertyName: nameof(KeepsKeyboard),
                returnType: typeof(bool),
                declaringType: typeof(KeyboardPreservingEntry),
                defaultValue: false,
                propertyChanged: null,
                validateValue: null,
                coerceValue: null);

        public bool KeepsKeyboard
        {
            get => (bool)GetValue(KeepsKeyboardProperty);
            set => SetValue(KeepsKeyboardProperty, value);
        }

        public KeyboardPreservingEntry()
        {
            InitializeComponent();
        }
    }
}
