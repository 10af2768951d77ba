/*
 * Keeps a column of FormEntryView lines in step with a bound list of strings. Every list change,
 * and every change of a layout property, throws all lines away and builds them again from
 * ItemSource, while typing in a line writes only that one item back. Lines are inserted above the
 * single add button, which stays the last child. After each build the lines are chained, so
 * completing one focuses the next and the last hands on to NextElement. Adding and removing are
 * left to the bound commands, and a notifying list's change report then triggers the rebuild.
 */
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Input;
using Xamarin.Forms;

namespace DataLink.UI.Views
{
    /// <summary>
    /// A form line per text of ItemSource (a list of strings), each with a remove button, and an
    /// add button below them. What the user types is written back into the list at the line's
    /// index; AddItemCommand runs without a parameter and RemoveItemCommand with the line's index.
    /// </summary>
    public class FormEntryViewList : StackLayout
    {
        /// <summary>
        /// Receives the old list as well, so the change handler can be moved from the old list to
        /// the new one.
        /// </summary>
        public static readonly BindableProperty ItemSourceProperty =
            BindableProperty.Create(nameof(ItemSource), typeof(IList), typeof(FormEntryViewList), null,
                propertyChanged: (b, o, n) => ((FormEntryViewList)b).ItemSourceChanged(o as IList, n as IList));

        public static readonly BindableProperty AddItemCommandProperty =
            BindableProperty.Create(nameof(AddItemCommand), typeof(ICommand), typeof(FormEntryViewList), null);

        public static readonly BindableProperty RemoveItemCommandProperty =
            BindableProperty.Create(nameof(RemoveItemCommand), typeof(ICommand), typeof(FormEntryViewList), null);

        /// <summary>
        /// -1 means no height is set on the lines; only values of 0 or more are applied.
        /// </summary>
        public static readonly BindableProperty EntryHeightRequestProperty =
            BindableProperty.Create(nameof(EntryHeightRequest), typeof(double), typeof(FormEntryViewList), -1d,
                propertyChanged: (b, o, n) => ((FormEntryViewList)b).Rebuild());

        public static readonly BindableProperty KeyboardProperty =
            BindableProperty.Create(nameof(Keyboard), typeof(Keyboard), typeof(FormEntryViewList), Keyboard.Default,
                propertyChanged: (b, o, n) => ((FormEntryViewList)b).Rebuild());

        public static readonly BindableProperty NextElementProperty =
            BindableProperty.Create(nameof(NextElement), typeof(View), typeof(FormEntryViewList), null,
                propertyChanged: (b, o, n) => ((FormEntryViewList)b).Rebuild());

        public static readonly BindableProperty TextColorProperty =
            BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(FormEntryViewList), Color.Default,
                propertyChanged: (b, o, n) => ((FormEntryViewList)b).Rebuild());

        /// <summary>
        /// The entries in ItemSource order; each one sits in its own row stack beside its remove
        /// button, so the entry's Parent is that row.
        /// </summary>
        private readonly List<FormEntryView> _lines = new List<FormEntryView>();
        private readonly Button _addButton = new Button { Text = "+", HorizontalOptions = LayoutOptions.End };

        public FormEntryViewList()
        {
            Spacing = 0;
            _addButton.Clicked += (s, e) =>
            {
                if (AddItemCommand?.CanExecute(null) == true)
                    AddItemCommand.Execute(null);
            };
            // Added once here and never removed, so rows inserted at indexes 0 to n-1 always land
            // above it.
            Children.Add(_addButton);
        }

        public IList ItemSource
        {
            get => (IList)GetValue(ItemSourceProperty);
            set => SetValue(ItemSourceProperty, value);
        }

        public ICommand AddItemCommand
        {
            get => (ICommand)GetValue(AddItemCommandProperty);
            set => SetValue(AddItemCommandProperty, value);
        }

        public ICommand RemoveItemCommand
        {
            get => (ICommand)GetValue(RemoveItemCommandProperty);
            set => SetValue(RemoveItemCommandProperty, value);
        }

        public double EntryHeightRequest
        {
            get => (double)GetValue(EntryHeightRequestProperty);
            set => SetValue(EntryHeightRequestProperty, value);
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

        public Color TextColor
        {
            get => (Color)GetValue(TextColorProperty);
            set => SetValue(TextColorProperty, value);
        }

        /// <summary>
        /// The lines, in the order of ItemSource.
        /// </summary>
        public IReadOnlyList<FormEntryView> Lines => _lines;

        internal bool FocusFirstEntry() => _lines.FirstOrDefault()?.FocusEntry() ?? false;

        private void ItemSourceChanged(IList oldList, IList newList)
        {
            if (oldList is INotifyCollectionChanged oldNotifier)
                oldNotifier.CollectionChanged -= ItemSource_CollectionChanged;
            if (newList is INotifyCollectionChanged newNotifier)
                newNotifier.CollectionChanged += ItemSource_CollectionChanged;
            Rebuild();
        }

        private void ItemSource_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // A line's own typing comes back as a Replace of the text it already shows; rebuilding
            // then would take the focus away from it.
            if (e.Action == NotifyCollectionChangedAction.Replace && e.NewStartingIndex < _lines.Count
                && _lines[e.NewStartingIndex].Text == e.NewItems[0] as string)
            {
                return;
            }
            // Any other change (an add, remove, move or reset, or an outside Replace with
            // different text) rebuilds every line from scratch.
            Rebuild();
        }

        private void Rebuild()
        {
            // Removes each line's row stack rather than the line itself, since the line's Parent
            // is the row and the add button must stay.
            foreach (var line in _lines)
                Children.Remove(line.Parent as View);
            _lines.Clear();

            var items = ItemSource?.Cast<object>().ToList() ?? new List<object>();
            for (int i = 0; i < items.Count; i++)
            {
                // Copied per iteration so each line's handlers keep their own index; the index
                // stays valid because every list change rebuilds the lines.
                int index = i;
                var line = new FormEntryView
                {
                    Text = items[i] as string,
                    Placeholder = Translations.Translations.NaitSettingsRequired,
                    Keyboard = Keyboard,
                    Capitalize = true,
                    HorizontalOptions = LayoutOptions.FillAndExpand
                };
                if (EntryHeightRequest >= 0)
                    line.HeightRequest = EntryHeightRequest;
                if (TextColor != Color.Default)
                    line.LabelColor = TextColor;
                // Writes the line's text back into the list at its index only when it differs,
                // which avoids a needless Replace; a Replace that does happen is the case the
                // collection handler skips, so focus stays in the line.
                line.PropertyChanged += (s, e) =>
                {
                    if (e.PropertyName == nameof(FormEntryView.Text) && ItemSource != null && index < ItemSource.Count
                        && (ItemSource[index] as string) != line.Text)
                    {
                        ItemSource[index] = line.Text;
                    }
                };
                var remove = new Button { Text = "-", VerticalOptions = LayoutOptions.Center };
                remove.Clicked += (s, e) =>
                {
                    // Passes the row's index, so the third line's minus sends 2; the command
                    // decides what removing means.
                    if (RemoveItemCommand?.CanExecute(index) == true)
                        RemoveItemCommand.Execute(index);
                };
                _lines.Add(line);
                // Inserting at i places row i directly above the add button: with two items the
                // rows go to 0 and 1 and the button ends up at index 2.
                Children.Insert(i, new StackLayout { Orientation = StackOrientation.Horizontal, Children = { line, remove } });
            }

            for (int i = 0; i < _lines.Count; i++)
                _lines[i].NextElement = i + 1 < _lines.Count ? _lines[i + 1] : NextElement;
        }
    }
}
