/*
 * Radio-button group control that turns a bindable list of strings into a list of checkable models
 * for the view to bind to. Assigning ItemSource subscribes to that collection's change events and
 * rebuilds the models. After that, adds insert models at their source index, removes rebuild the
 * whole list, and a reset clears it. Tapping a model unchecks all the others, checks the tapped
 * one and passes its text to SelectionChangedCommand. When the list holds exactly one item, that
 * item is selected automatically. This selection is retried after construction, after measuring,
 * when ItemSource is set and when the command is rebound, so a command that is bound late still
 * receives it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using DataLink.Services.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace DataLink.UI.Views
{
    /// <summary>
    /// Represents a radio group. 
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RadioButtonGroup : ContentView
    {
        /// <summary>
        /// These are the source strings for the options. The change callback moves the
        /// collection-changed subscription from the old collection to the new one and rebuilds
        /// RadioItemSource.
        /// </summary>
        public static readonly BindableProperty ItemSourceProperty =
            BindableProperty.Create(propertyName: "ItemSource",
                                    returnType: typeof(ObservableCollection<string>),
                                    declaringType: typeof(RadioButtonGroup),
                                    defaultValue: default(ObservableCollection<string>),
                                    defaultBindingMode: BindingMode.TwoWay,
                                    propertyChanged: OnItemSourcePropertyChanged);

        /// <summary>
        /// Receives the selected model's Text as its parameter. Setting this property also reruns
        /// the single-item auto-selection through OnPropertyChanged.
        /// </summary>
        public static readonly BindableProperty SelectionChangedCommandProperty =
            BindableProperty.Create(propertyName: "SelectionChangedCommand", 
                                    returnType: typeof(ICommand), 
                                    declaringType: typeof(RadioButtonGroup), 
                                    defaultValue: default(ICommand), 
                                    defaultBindingMode: BindingMode.TwoWay);

        public static readonly BindableProperty LabelTextProperty =
            BindableProperty.Create(propertyName: "LabelText",
                                    returnType: typeof(string),
                                    declaringType: typeof(RadioButtonGroup),
                                    defaultValue: default(string),
                                    defaultBindingMode: BindingMode.TwoWay);

        public static readonly BindableProperty RadioGroupPaddingProperty =
            BindableProperty.Create(propertyName: "RadioGroupPadding",
                                    returnType: typeof(Thickness),
                                    declaringType: typeof(RadioButtonGroup),
                                    defaultValue: default(Thickness),
                                    defaultBindingMode: BindingMode.TwoWay);

        /// <summary>
        /// The change callback copies the new value onto RadioGroupLayout's Orientation.
        /// </summary>
        public static readonly BindableProperty RadioGroupOrientationProperty =
            BindableProperty.Create(propertyName: "RadioGroupOrientation",
                                    returnType: typeof(StackOrientation),
                                    declaringType: typeof(RadioButtonGroup),
                                    defaultValue: default(StackOrientation),
                                    defaultBindingMode: BindingMode.TwoWay,
                                    propertyChanged: OnRadioGroupOrientationPropertyChanged);

        /// <summary>
        /// One model per distinct source string, holding the checked state. The methods below
        /// rebuild or edit this list whenever ItemSource changes.
        /// </summary>
        public static readonly BindableProperty RadioItemSourceProperty = 
            BindableProperty.Create(propertyName: "RadioItemSource", 
                                    returnType: typeof(ObservableCollection<RadioButtonGroupModel>),
                                    declaringType: typeof(RadioButtonGroup),
                                    defaultValue: default(ObservableCollection<RadioButtonGroupModel>),
                                    defaultBindingMode: BindingMode.TwoWay);

        public ObservableCollection<string> ItemSource
        {
            get
            {
                return (ObservableCollection<string>)GetValue(ItemSourceProperty);
            }
            set
            {
                SetValue(ItemSourceProperty, value);
            }
        }

        public ICommand SelectionChangedCommand
        {
            get
            {
                return (ICommand)GetValue(SelectionChangedCommandProperty);
            }
            set
            {
                SetValue(SelectionChangedCommandProperty, value);
            }
        }

        public string LabelText
        {
            get
            {
                return (string)GetValue(LabelTextProperty);
            }
            set
            {
                SetValue(LabelTextProperty, value);
            }
        }

        public Thickness RadioGroupPadding
        {
            get
            {
                return (Thickness)GetValue(RadioGroupPaddingProperty);
            }
            set
            {
                SetValue(RadioGroupPaddingProperty, value);
            }
        }

        public StackOrientation RadioGroupOrientation
        {
            get
            {
                return (StackOrientation)GetValue(RadioGroupOrientationProperty);
            }
            set
            {
                SetValue(RadioGroupOrientationProperty, value);
            }
        }

        public ObservableCollection<RadioButtonGroupModel> RadioItemSource
        {
            get
            {
                return (ObservableCollection<RadioButtonGroupModel>)GetValue(RadioItemSourceProperty);
            }
            set
            {
                SetValue(RadioItemSourceProperty, value);
            }
        }

        /// <summary>
        /// Selects the model passed as the command parameter; RadioLabelTapped ignores any other
        /// kind of parameter.
        /// </summary>
        protected ICommand RadioButtonTappedCommand { get; set; }

        // Create the Radio Button Control. 
        public RadioButtonGroup()
        {
            RadioButtonTappedCommand = new Command(RadioLabelTapped);

            // RadioItemSource must exist before ItemSource is assigned, because the ItemSource
            // callback clears it and adds to it.
            RadioItemSource = new ObservableCollection<RadioButtonGroupModel>();
            // Setting the collection raises the property-changed callback, which subscribes it.
            ItemSource = new ObservableCollection<string>();
            RadioGroupPadding = new Thickness(0);

            // At this point both collections are empty, so the single-item condition in
            // InitializeControl is false.
            InitializeComponent();
            InitializeControl();           
        }

        /// <summary>
        /// Perform any post initialisation work
        /// </summary>
        private void InitializeControl()
        {
            // Auto-selects only when exactly one model exists and ItemSource also has one string;
            // for example, ItemSource ["Yes"] gives one model. The item is unchecked first so
            // RadioLabelTapped does not return early, so the command runs again with its text each
            // time this condition passes.
            if (RadioItemSource?.Count == 1 && RadioItemSource?.Count == ItemSource?.Count)
            {
                var item = RadioItemSource.First();
                item.IsChecked = false;
                RadioLabelTapped(item);
            }
        }

        private void ItemSourceOnCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Remove rebuilds every model from ItemSource, Add inserts models only for the new
            // strings, and Reset drops all models.
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Remove)
                RemoveItems(e.OldItems.Cast<string>());

            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
                AddItems(e.NewItems.Cast<string>());

            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Reset)
                RadioItemSource.Clear();
        }

        private void AddItems(IEnumerable<string> items)
        {
            if (RadioItemSource == null)
                RadioItemSource = new ObservableCollection<RadioButtonGroupModel>();

            // Adding an item clears any current selection without executing
            // SelectionChangedCommand.
            RadioItemSource?.ForEach(item => item.IsChecked = false);

            // Except skips strings that already have a model and yields distinct values, so
            // duplicate strings share a single model.
            var newItems = items?.Except(RadioItemSource.Select(item => item.Text));
            // IndexOf gives the position of the first occurrence of the string in ItemSource.
            var indexedItems = newItems.Select(item => new { Value = item, Index = ItemSource.IndexOf(item) });
            // Math.Min keeps the Insert index in range. For example, ItemSource [A,B,C] with
            // models [A,C] and new string B gives index 1, so B goes between A and C. An index of
            // 5 with only 2 models is clamped to 2, so the model is appended.
            indexedItems.ForEach(item => RadioItemSource.Insert(Math.Min(item.Index, RadioItemSource.Count), CreateRadioButtonGroupModel(item.Value)));
        }

        private void RemoveItems(IEnumerable<string> items)
        {            
            if (RadioItemSource == null) return;

            // Rebuilding from ItemSource keeps the models in source order. Every model is new, so
            // the selection is lost.
            RadioItemSource.Clear();
            ItemSource.ForEach(item => RadioItemSource.Add(CreateRadioButtonGroupModel(item)));
        }

        private RadioButtonGroupModel CreateRadioButtonGroupModel(string text)
        {
            var radioButton = new RadioButtonGroupModel { Text = text };
            // The lambda captures this model, so each model's command selects that same model.
            radioButton.ChangedCommand = new Command(() => RadioLabelTapped(radioButton));

            return radioButton;
        }

        /// <summary>
        /// Fires when one of the Labels is tapped, then goes and updates the INotifyPropertyChanged model. 
        /// </summary>
        /// <param name="item">The item that was tapped</param>
        private void RadioLabelTapped(object item)
        {
            var model = item as RadioButtonGroupModel;

            if (model == null) return;

            // Tapping the item that is already checked does nothing, so the command does not run
            // twice for the same selection.
            if(model.IsChecked) return;

            // Unchecking every model before checking this one keeps at most one model checked.
            RadioItemSource.ForEach(b => b.IsChecked = false);
            model.IsChecked = true;

            SelectionChangedCommand?.Execute(model.Text);
        }

        protected override SizeRequest OnMeasure(double widthConstraint, double heightConstraint)
        {
            var sizeRequest = base.OnMeasure(widthConstraint, heightConstraint);

            // Measuring runs the single-item auto-selection again, because layout can happen after
            // the bindings have filled the list. Once that item is ticked, later runs skip it.
            if (RadioItemSource?.FirstOrDefault()?.IsChecked != true)
                InitializeControl();

            return sizeRequest;
        }

        private static void OnItemSourcePropertyChanged(BindableObject sender, object oldValue, object newValue)
        {
            sender.OnBindablePropertyChanged<RadioButtonGroup, ObservableCollection<string>>(oldValue,
                                                                                                   newValue,
                                                                                                   (control, collection) =>
                                                                                                   {
                                                                                                       // Unsubscribing stops the old collection's later
                                                                                                       // changes from altering this control's models.
                                                                                                       if (oldValue is ObservableCollection<string> oldValues)
                                                                                                           oldValues.CollectionChanged -= control.ItemSourceOnCollectionChanged;

                                                                                                       collection.CollectionChanged += control.ItemSourceOnCollectionChanged;

                                                                                                       // The models are rebuilt from scratch for the new
                                                                                                       // collection before the auto-selection check runs.
                                                                                                       control.RadioItemSource.Clear();
                                                                                                       control.AddItems(collection);
                                                                                                       control.InitializeControl();
                                                                                                   });
        }

        private static void OnRadioGroupOrientationPropertyChanged(BindableObject sender, object oldValue, object newValue)
        {
            sender.OnBindablePropertyChanged<RadioButtonGroup, StackOrientation>(oldValue,
                                                                                    newValue,
                                                                                   (control, value) => control.RadioGroupLayout.Orientation = value);
        }

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);

            // A command that is set after the list was filled still receives the auto-selected
            // single item.
            if(propertyName == nameof(SelectionChangedCommand))
                InitializeControl();
        }
    }
}
