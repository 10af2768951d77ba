/*
 * A XAML-compiled cell view with three bindable properties: a visibility flag, a delete command
 * and that command's parameter. A tap routed to TapGestureRecognizerOnTapped runs the command with
 * the parameter.
 */
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DataLink.UI.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SessionDetailsCellTemplate
    {
        /// <summary>
        /// Defaults to false, and OneWay lets values flow only from the binding source into the
        /// cell.
        /// </summary>
        public static readonly BindableProperty IsDeleteButtonVisibleProperty =
          BindableProperty.Create("IsDeleteButtonVisible", typeof(bool), typeof(SessionDetailsCellTemplate), default(bool), BindingMode.OneWay);

        public bool IsDeleteButtonVisible
        {
            get => (bool)GetValue(IsDeleteButtonVisibleProperty);
            set => SetValue(IsDeleteButtonVisibleProperty, value);
        }
        public static readonly BindableProperty DeleteButtonCommandProperty =
          BindableProperty.Create("DeleteButtonCommand", typeof(ICommand), typeof(SessionDetailsCellTemplate), default(ICommand), BindingMode.OneWay);

        public ICommand DeleteButtonCommand
        {
            get => (ICommand)GetValue(DeleteButtonCommandProperty);
            set => SetValue(DeleteButtonCommandProperty, value);
        }

        /// <summary>
        /// Typed as object so any value can be passed, and null until bound.
        /// </summary>
        public static readonly BindableProperty DeleteButtonCommandParameterProperty =
          BindableProperty.Create("DeleteButtonCommandParameter", typeof(object), typeof(SessionDetailsCellTemplate), default(object), BindingMode.OneWay);

        public object DeleteButtonCommandParameter
        {
            get => GetValue(DeleteButtonCommandParameterProperty);
            set => SetValue(DeleteButtonCommandParameterProperty, value);
        }

        public SessionDetailsCellTemplate()
        {
            // Builds the elements declared in the compiled XAML for this class.
            InitializeComponent();
        }

        void TapGestureRecognizerOnTapped(object sender, System.EventArgs e)
        {
            // With no command bound, the null-conditional skips the call and the tap does nothing;
            // otherwise the parameter is read at tap time.
            DeleteButtonCommand?.Execute(DeleteButtonCommandParameter);
        }
    }
}
