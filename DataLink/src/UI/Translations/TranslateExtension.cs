using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DataLink.UI.Translations
{
    /// <summary>
    /// XAML markup extension: <c>{t:Translate Key}</c> or <c>{t:Translate Text=Key}</c> gives the
    /// translated text of Key in the culture the app has set; an unknown key shows as itself.
    /// </summary>
    [ContentProperty("Text")]
    public class TranslateExtension : IMarkupExtension
    {
        public string Text { get; set; }

        public object ProvideValue(IServiceProvider serviceProvider)
        {
            if (Text == null)
                return "";

            return Translations.ResourceManager.GetString(Text, Translations.Culture) ?? Text;
        }
    }
}
