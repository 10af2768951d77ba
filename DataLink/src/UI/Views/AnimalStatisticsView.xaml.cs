/*
 * Keeps the view's binding context in step with its AnimalStatistics bindable property, so that
 * the XAML bindings resolve against the statistics view model instead of a context inherited from
 * a parent.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using DataLink.Services.Extensions;
using DataLink.UI.Converters;
using DataLink.UI.ViewModels.SessionList;

namespace DataLink.UI.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AnimalStatisticsView : ContentView
    {
        #region Properties

        /// <summary>
        /// Defaults to null and binds one-way. OnAnimalStatisticsPropertyChanged runs on each
        /// change to forward the new value into BindingContext.
        /// </summary>
        public static readonly BindableProperty AnimalStatisticsProperty = BindableProperty.Create(
            "AnimalStatistics",
            typeof(AnimalStatisticsViewModel),
            typeof(AnimalStatisticsView), 
            null,
            BindingMode.OneWay, 
            null, 
            OnAnimalStatisticsPropertyChanged);

        public AnimalStatisticsViewModel AnimalStatistics
        {
            get { return (AnimalStatisticsViewModel) GetValue(AnimalStatisticsProperty); }
            set { SetValue(AnimalStatisticsProperty, value); }
        }

        #endregion

        #region Constructor

        public AnimalStatisticsView()
        {
            InitializeComponent();
        }
        #endregion

        #region Events

        protected override void OnBindingContextChanged()
        {
            // Any inherited context of another type is replaced with AnimalStatistics. When that
            // assignment changes the context, it re-enters this override, so base runs only while
            // the context is the view model.
            if (!(BindingContext is AnimalStatisticsViewModel))
                BindingContext = AnimalStatistics;
            else
                base.OnBindingContextChanged();
        }

        private static void OnAnimalStatisticsPropertyChanged(BindableObject sender, object oldValue, object newValue)
        {
            // The extension receives the old and new values along with a callback that makes the
            // new view model this view's BindingContext.
            sender.OnBindablePropertyChanged<AnimalStatisticsView, AnimalStatisticsViewModel>(oldValue, newValue, (view, value) =>
            {
                view.BindingContext = value;
            });
        }
        #endregion
    }
}
