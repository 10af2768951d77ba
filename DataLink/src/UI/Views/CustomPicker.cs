/*
 * Wraps the Xamarin.Forms Picker so a view model can bind a plain sequence and a string. ItemList
 * becomes ItemsSource. Picking an item writes its ToString into Text, and setting Text selects the
 * first item whose ToString matches. Placeholder fills Title only when Title is empty at the
 * moment Placeholder changes.
 */
using System.Collections;
using System.Linq;
using Xamarin.Forms;

namespace DataLink.UI.Views
{
    /// <summary>
    /// A picker filled from ItemList whose Text follows the selected item (and selects the item
    /// whose text is set). Placeholder is shown as the title while no title is given.
    /// </summary>
    public class CustomPicker : Picker
    {
        /// <summary>
        /// An IList is used as ItemsSource directly; any other sequence is copied into a list
        /// first, and null clears the items.
        /// </summary>
        public static readonly BindableProperty ItemListProperty =
            BindableProperty.Create(nameof(ItemList), typeof(IEnumerable), typeof(CustomPicker), defaultValue: null,
                propertyChanged: (b, o, n) => ((CustomPicker)b).ItemsSource = n as IList ?? (n as IEnumerable)?.Cast<object>().ToList());

        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(nameof(Text), typeof(string), typeof(CustomPicker), defaultValue: null,
                propertyChanged: (b, o, n) => ((CustomPicker)b).SelectText((string)n));

        public static readonly BindableProperty PlaceholderProperty =
            BindableProperty.Create(nameof(Placeholder), typeof(string), typeof(CustomPicker), defaultValue: null,
                propertyChanged: (b, o, n) => { var picker = (CustomPicker)b; if (string.IsNullOrEmpty(picker.Title)) picker.Title = (string)n; });

        public IEnumerable ItemList
        {
            get { return (IEnumerable)GetValue(ItemListProperty); }
            set { SetValue(ItemListProperty, value); }
        }

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public string Placeholder
        {
            get { return (string)GetValue(PlaceholderProperty); }
            set { SetValue(PlaceholderProperty, value); }
        }

        public CustomPicker()
        {
            SelectedIndexChanged += (s, e) =>
            {
                if (SelectedItem != null)
                {
                    Text = SelectedItem.ToString();
                }
            };
        }

        void SelectText(string text)
        {
            // Returns early when the text already matches the selection, which ends the loop of
            // SelectedIndexChanged writing Text and Text selecting again.
            if (text == null || ItemsSource == null || SelectedItem?.ToString() == text)
            {
                return;
            }
            // Compares by ToString, so with duplicate texts the first matching item wins; no match
            // leaves the current selection unchanged.
            var item = ItemsSource.Cast<object>().FirstOrDefault(i => i?.ToString() == text);
            if (item != null)
            {
                SelectedItem = item;
            }
        }
    }
}
