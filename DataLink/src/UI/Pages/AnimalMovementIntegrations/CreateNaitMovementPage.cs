/*
 * Builds a modal form bound to a CreateNaitMovementViewModel, with one section for each kind of
 * movement. Each section's visibility is bound to one of the view model's flags, so only the
 * chosen movement's fields are shown. Most inputs use two-way bindings, but the NAIT number,
 * slaughtered and disposal pickers only send their choice to view model commands. The page
 * registers itself as the view model's close and settings delegates, and it reloads the NAIT
 * numbers each time it appears.
 */
using System.Threading.Tasks;
using DataLink.Services;
using DataLink.UI.Converters;
using DataLink.UI.Pages.Settings;
using DataLink.UI.ViewModels.AnimalMovementIntegrations;
using DataLink.UI.Views;
using Xamarin.Forms;

namespace DataLink.UI.Pages.AnimalMovementIntegrations
{
    /// <summary>
    /// A NAIT movement of a weigh session's animals (registration, sending, receiving or death),
    /// shown modally. Uploading queues it for the background sync and closes the page; without a
    /// NAIT login the NAIT settings open first.
    /// </summary>
    public class CreateNaitMovementPage : ContentPage, IModalClosingDelegate, IShowNaitSettingsDelegate
    {
        /// <summary>
        /// Kept as a field because the event handlers and OnAppearing call the view model directly
        /// rather than through bindings.
        /// </summary>
        private readonly CreateNaitMovementViewModel _viewModel;

        public CreateNaitMovementPage(CreateNaitMovementViewModel viewModel)
        {
            App.LatestPageConstructor = GetType().Name;
            Title = "NAIT movement";
            BindingContext = _viewModel = viewModel;
            // With the page registered for both delegates, the view model can close this page and
            // open the NAIT settings without referring to page types.
            viewModel.CloseModalDelegate = this;
            viewModel.ShowNaitSettingsDelegate = this;
            // The image-only close button pops the modal itself and does not go through the view
            // model.
            ToolbarItems.Add(new ToolbarItem("", "close_button.png", async () => await Navigation.PopModalAsync()));

            var naitNumber = Picker(nameof(CreateNaitMovementViewModel.NaitNumbers), null, "NAIT number");
            // This picker has no SelectedItem binding, so this command is the only way its choice
            // reaches the view model; when the index drops to -1, a null SelectedItem is passed
            // on.
            naitNumber.SelectedIndexChanged += (s, e) => _viewModel.SelectedNaitNumberCommand.Execute(naitNumber.SelectedItem);

            // Each Section is shown only while its flag is true, for example the registration
            // fields while IsRegistration is true.
            var registration = Section(nameof(CreateNaitMovementViewModel.IsRegistration),
                Picker(nameof(CreateNaitMovementViewModel.AnimalTypes), nameof(CreateNaitMovementViewModel.SelectedAnimalType), Translations.Translations.CreateNaitMovementPageAnimalType),
                Picker(nameof(CreateNaitMovementViewModel.ProductionTypes), nameof(CreateNaitMovementViewModel.SelectedProductionType), Translations.Translations.CreateNaitMovementPageProductionType),
                Picker(nameof(CreateNaitMovementViewModel.Species), nameof(CreateNaitMovementViewModel.SelectedSpecies), Translations.Translations.CreateNaitMovementPageSpecies),
                BirthDate(),
                BornOnProperty());
            var sending = Section(nameof(CreateNaitMovementViewModel.IsSending),
                NaitNumberEntry(nameof(CreateNaitMovementViewModel.ReceiversNaitNumber), nameof(CreateNaitMovementViewModel.ReceiversNaitNumberValid), "Receiver's NAIT number"),
                Date(nameof(CreateNaitMovementViewModel.SendingDate)));
            var receiving = Section(nameof(CreateNaitMovementViewModel.IsReceiving),
                NaitNumberEntry(nameof(CreateNaitMovementViewModel.SendersNaitNumber), nameof(CreateNaitMovementViewModel.SendersNaitNumberValid), "Sender's NAIT number"),
                Date(nameof(CreateNaitMovementViewModel.ReceivingDate)));
            // Both pickers follow the NAIT number pattern: no SelectedItem binding, and their
            // choice goes to a command.
            var slaughtered = Picker(nameof(CreateNaitMovementViewModel.SlaughteredOptions), null, "Slaughtered");
            slaughtered.SelectedIndexChanged += (s, e) => _viewModel.SlaughteredOptionChangedCommand.Execute(slaughtered.SelectedItem);
            var disposal = Picker(nameof(CreateNaitMovementViewModel.DisposalMethodOptions), null, "Disposal method");
            disposal.SelectedIndexChanged += (s, e) => _viewModel.DisposalMethodChangedCommand.Execute(disposal.SelectedItem);
            var dead = Section(nameof(CreateNaitMovementViewModel.IsUpdatingDead), slaughtered, disposal, Date(nameof(CreateNaitMovementViewModel.DateOfDeath)));

            // A red warning that is shown only while HasAnimalsWithoutEid is true.
            var withoutEid = new Label { FontSize = 14, TextColor = Color.Red };
            withoutEid.SetBinding(Label.TextProperty, nameof(CreateNaitMovementViewModel.AnimalsWithoutEid));
            withoutEid.SetBinding(IsVisibleProperty, nameof(CreateNaitMovementViewModel.HasAnimalsWithoutEid));
            var upload = new BlueButton { Title = Translations.Translations.UPLOAD };
            upload.SetBinding(BlueButton.ClickedCommandProperty, nameof(CreateNaitMovementViewModel.UploadToNaitCommand));
            // Upload stays disabled until the view model reports IsFormValid as true.
            upload.SetBinding(IsEnabledProperty, nameof(CreateNaitMovementViewModel.IsFormValid));

            // The ScrollView lets the form scroll when the visible sections are taller than the
            // screen.
            Content = new ScrollView
            {
                Content = new StackLayout
                {
                    Padding = new Thickness(20),
                    Children =
                    {
                        BoundLabel(nameof(CreateNaitMovementViewModel.SessionName), FontAttributes.Bold),
                        BoundLabel(nameof(CreateNaitMovementViewModel.StartDate), FontAttributes.None),
                        BoundLabel(nameof(CreateNaitMovementViewModel.AnimalsWithEid), FontAttributes.None),
                        withoutEid,
                        Picker(nameof(CreateNaitMovementViewModel.TransactionOptions), nameof(CreateNaitMovementViewModel.SelectedTransactionOption), "Movement"),
                        naitNumber,
                        registration,
                        sending,
                        receiving,
                        dead,
                        upload
                    }
                }
            };
        }

        protected override void OnAppearing()
        {
            App.CurrentPageDetails = "CreateNaitMovementPage sessioname=" + _viewModel.SessionName;
            base.OnAppearing();
            // Back from the NAIT settings, the numbers may have changed.
            _viewModel.PopulateNaitNumbers();
        }

        public void CloseModal()
        {
            // The pop is queued on the main thread, so the view model may call this from any
            // thread; the method returns before the pop finishes.
            Device.BeginInvokeOnMainThread(async () => await Navigation.PopModalAsync());
        }

        public Task ShowNaitSettingsAsync()
        {
            // The settings page is pushed onto this page's navigation stack, and the task ends
            // when the push does. OnAppearing runs again when the user comes back, which reloads
            // the NAIT numbers.
            return Navigation.PushAsync(new NaitSettingsPage(ApplicationHelper.GetApplicationState()));
        }

        private static Label BoundLabel(string path, FontAttributes attributes)
        {
            var label = new Label { FontSize = 16, FontAttributes = attributes };
            label.SetBinding(Label.TextProperty, path);
            return label;
        }

        /// <summary>
        /// A null selected path means no SelectedItem binding, and the caller wires
        /// SelectedIndexChanged instead. The type is written out in full because this method's name
        /// hides it.
        /// </summary>
        private static Picker Picker(string items, string selected, string title)
        {
            var picker = new Picker { Title = title };
            picker.SetBinding(Xamarin.Forms.Picker.ItemsSourceProperty, items);
            if (selected != null)
                picker.SetBinding(Xamarin.Forms.Picker.SelectedItemProperty, selected, BindingMode.TwoWay);
            return picker;
        }

        /// <summary>
        /// The views are added in the order given, and the whole group is hidden or shown by the
        /// boolean at visibleWhen.
        /// </summary>
        private static StackLayout Section(string visibleWhen, params View[] views)
        {
            var section = new StackLayout();
            foreach (var view in views)
                section.Children.Add(view);
            section.SetBinding(IsVisibleProperty, visibleWhen);
            return section;
        }

        /// <summary>
        /// The text colour follows the validity path through ValidationColorConverter, so an
        /// invalid number turns red as the user types.
        /// </summary>
        private static Entry NaitNumberEntry(string path, string validPath, string placeholder)
        {
            var entry = new Entry { Placeholder = placeholder, Keyboard = Keyboard.Numeric };
            entry.SetBinding(Entry.TextProperty, path, BindingMode.TwoWay);
            entry.SetBinding(Entry.TextColorProperty, validPath, converter: new ValidationColorConverter());
            return entry;
        }

        /// <summary>
        /// Two-way, so the view model's date both sets the picker's starting date and receives the
        /// user's choice.
        /// </summary>
        private static DatePicker Date(string path)
        {
            var picker = new DatePicker { Format = Constants.DateFormat };
            picker.SetBinding(DatePicker.DateProperty, path, BindingMode.TwoWay);
            return picker;
        }

        /// <summary>
        /// This date is not bound: only DateSelected writes AnimalsBirthDate, so the picker never
        /// shows the view model's value, and leaving the starting date unchanged writes nothing.
        /// </summary>
        private DatePicker BirthDate()
        {
            var picker = new DatePicker { Format = Constants.DateFormat };
            picker.DateSelected += (s, e) => _viewModel.AnimalsBirthDate = e.NewDate;
            return picker;
        }

        /// <summary>
        /// A horizontal row with a caption and a switch that is bound two-way to
        /// AnimalsBornOnProperty.
        /// </summary>
        private static StackLayout BornOnProperty()
        {
            var born = new Switch();
            born.SetBinding(Switch.IsToggledProperty, nameof(CreateNaitMovementViewModel.AnimalsBornOnProperty), BindingMode.TwoWay);
            return new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Children = { new Label { Text = "Born on this property", VerticalOptions = LayoutOptions.Center }, born }
            };
        }
    }
}
