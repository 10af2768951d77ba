/*
 * Pairs a fixed-width label with an entry in a horizontal stack and copies bindable properties
 * onto those inner controls through their change callbacks. Text flows both ways: the entry's
 * TextChanged writes Text, and a new Text writes the entry, so a two-way binding sees every
 * keystroke. Password masking, the eye button and the keyboard are each recomputed from several
 * properties in one update method, so each reflects the current value of all its inputs, not just
 * the one that changed. Completing the entry hands focus to NextElement.
 */
using Xamarin.Forms;

namespace DataLink.UI.Views
{
    /// <summary>
    /// One line of a settings form: a label on the left and an entry filling the rest. Invalid
    /// text shows red; a password entry may offer an eye button that shows the text. Completing
    /// the entry moves the focus to NextElement.
    /// </summary>
    public class FormEntryView : ContentView
    {
        public static readonly BindableProperty LabelProperty =
            BindableProperty.Create(nameof(Label), typeof(string), typeof(FormEntryView), null,
                propertyChanged: (b, o, n) => ((FormEntryView)b)._label.Text = (string)n);

        /// <summary>
        /// Two-way by default, so typed text reaches the view model without a mode on the binding;
        /// the round trip ends because a BindableProperty raises no change when set to the value it
        /// already holds.
        /// </summary>
        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(nameof(Text), typeof(string), typeof(FormEntryView), null, BindingMode.TwoWay,
                propertyChanged: (b, o, n) => ((FormEntryView)b)._entry.Text = (string)n);

        public static readonly BindableProperty PlaceholderProperty =
            BindableProperty.Create(nameof(Placeholder), typeof(string), typeof(FormEntryView), null,
                propertyChanged: (b, o, n) => ((FormEntryView)b)._entry.Placeholder = (string)n);

        public static readonly BindableProperty IsValidProperty =
            BindableProperty.Create(nameof(IsValid), typeof(bool), typeof(FormEntryView), true,
                propertyChanged: (b, o, n) => ((FormEntryView)b).UpdateTextColor());

        public static readonly BindableProperty CapitalizeProperty =
            BindableProperty.Create(nameof(Capitalize), typeof(bool), typeof(FormEntryView), false,
                propertyChanged: (b, o, n) => ((FormEntryView)b).UpdateKeyboard());

        public static readonly BindableProperty IsPasswordProperty =
            BindableProperty.Create(nameof(IsPassword), typeof(bool), typeof(FormEntryView), false,
                propertyChanged: (b, o, n) => ((FormEntryView)b).UpdatePassword());

        /// <summary>
        /// Defaults to true, so a password line offers the eye unless ShowEye is switched off.
        /// </summary>
        public static readonly BindableProperty ShowEyeProperty =
            BindableProperty.Create(nameof(ShowEye), typeof(bool), typeof(FormEntryView), true,
                propertyChanged: (b, o, n) => ((FormEntryView)b).UpdatePassword());

        public static readonly BindableProperty KeyboardProperty =
            BindableProperty.Create(nameof(Keyboard), typeof(Keyboard), typeof(FormEntryView), Keyboard.Default,
                propertyChanged: (b, o, n) => ((FormEntryView)b).UpdateKeyboard());

        public static readonly BindableProperty NextElementProperty =
            BindableProperty.Create(nameof(NextElement), typeof(View), typeof(FormEntryView), null);

        private readonly Label _label = new Label { FontSize = 14, TextColor = Color.FromHex("#5C5C5C"), WidthRequest = 100, VerticalOptions = LayoutOptions.Center };
        private readonly Entry _entry = new Entry { FontSize = 14, HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.Center };
        /// <summary>
        /// Hidden until UpdatePassword finds IsPassword and ShowEye both true.
        /// </summary>
        private readonly Button _eye = new Button { Text = "\U0001F441", IsVisible = false, VerticalOptions = LayoutOptions.Center };
        /// <summary>
        /// Toggled only by the eye button and kept across IsPassword changes, so switching
        /// IsPassword off and on again keeps the last shown or hidden choice.
        /// </summary>
        private bool _showingPassword;

        public FormEntryView()
        {
            _entry.TextChanged += (s, e) => Text = e.NewTextValue;
            _entry.Completed += (s, e) => FocusNext();
            _eye.Clicked += (s, e) =>
            {
                _showingPassword = !_showingPassword;
                UpdatePassword();
            };
            Content = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Padding = new Thickness(20, 0),
                Children = { _label, _entry, _eye }
            };
            // Applies the default IsValid of true once here, because a default value raises no
            // change callback.
            UpdateTextColor();
        }

        public string Label
        {
            get => (string)GetValue(LabelProperty);
            set => SetValue(LabelProperty, value);
        }

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public string Placeholder
        {
            get => (string)GetValue(PlaceholderProperty);
            set => SetValue(PlaceholderProperty, value);
        }

        public bool IsValid
        {
            get => (bool)GetValue(IsValidProperty);
            set => SetValue(IsValidProperty, value);
        }

        /// <summary>
        /// Capital letters as typed, for identifiers such as property codes.
        /// </summary>
        public bool Capitalize
        {
            get => (bool)GetValue(CapitalizeProperty);
            set => SetValue(CapitalizeProperty, value);
        }

        public bool IsPassword
        {
            get => (bool)GetValue(IsPasswordProperty);
            set => SetValue(IsPasswordProperty, value);
        }

        public bool ShowEye
        {
            get => (bool)GetValue(ShowEyeProperty);
            set => SetValue(ShowEyeProperty, value);
        }

        public Keyboard Keyboard
        {
            get => (Keyboard)GetValue(KeyboardProperty);
            set => SetValue(KeyboardProperty, value);
        }

        public View NextElement
        {
            get => (View)GetValue(NextElementProperty);
            set => SetValue(NextElementProperty, value);
        }

        /// <summary>
        /// Write-only; FormEntryViewList uses it to recolour the label without a bindable property.
        /// </summary>
        internal Color LabelColor
        {
            set => _label.TextColor = value;
        }

        /// <summary>
        /// Puts the cursor into this line's entry.
        /// </summary>
        public bool FocusEntry() => _entry.Focus();

        private void FocusNext()
        {
            // A FormEntryViewList gets its first line focused; any other view gets a plain Focus
            // call, and a null NextElement does nothing.
            if (NextElement is FormEntryView next)
            {
                next.FocusEntry();
            }
            else if (NextElement is FormEntryViewList list)
            {
                list.FocusFirstEntry();
            }
            else
            {
                NextElement?.Focus();
            }
        }

        private void UpdateTextColor()
        {
            _entry.TextColor = IsValid ? Color.Black : Color.Red;
        }

        private void UpdateKeyboard()
        {
            // Capitalize only replaces the default keyboard, and a specific keyboard wins over it:
            // Capitalize true with Keyboard.Default gives a CapitalizeCharacter keyboard, while
            // with Keyboard.Numeric the keyboard stays numeric.
            _entry.Keyboard = Capitalize && Keyboard == Keyboard.Default ? Keyboard.Create(KeyboardFlags.CapitalizeCharacter) : Keyboard;
        }

        private void UpdatePassword()
        {
            // The text is masked only while IsPassword is on and the eye has not switched it to
            // showing; with IsPassword off, the eye is hidden and the text is plain.
            _entry.IsPassword = IsPassword && !_showingPassword;
            _eye.IsVisible = IsPassword && ShowEye;
        }
    }
}
