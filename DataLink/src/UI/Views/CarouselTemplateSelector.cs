/*
 * Chooses carousel templates: an item that is a View becomes its own content, and anything else
 * gets an empty template.
 */
using Xamarin.Forms;

namespace DataLink.UI.Views
{
    public class CarouselTemplateSelector : DataTemplateSelector
    {
        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            if (!(item is View templateItem))
                return new DataTemplate();

            // Every instantiation of this template returns the same captured View.
            return new DataTemplate(() => templateItem);
        }
    }
}
