using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

namespace DataLink.UI.Views
{
    /// <summary>
    /// A picker filled from ItemDictionary: it shows the values, and SelectedItem is the chosen
    /// key/value pair.
    /// </summary>
    public class CustomPickerKVP : Picker
    {
        public static readonly BindableProperty ItemDictionaryProperty =
            BindableProperty.Create(nameof(ItemDictionary), typeof(IDictionary<int, string>), typeof(CustomPickerKVP), defaultValue: null,
                propertyChanged: (b, o, n) => ((CustomPickerKVP)b).ItemsSource = ((IDictionary<int, string>)n)?.ToList());

        public IDictionary<int, string> ItemDictionary
        {
            get { return (IDictionary<int, string>)GetValue(ItemDictionaryProperty); }
            set { SetValue(ItemDictionaryProperty, value); }
        }

        public CustomPickerKVP()
        {
            ItemDisplayBinding = new Binding("Value");
        }
    }
}
