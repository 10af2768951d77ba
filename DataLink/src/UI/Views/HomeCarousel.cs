using System.Collections.Generic;
using DataLink.UI.Translations;
using Xamarin.Forms;

namespace DataLink.UI.Views
{
    /// <summary>
    /// The welcome page's slides: each item is a ready-made view, shown through
    /// <see cref="CarouselTemplateSelector"/>.
    /// </summary>
    public class HomeCarousel : StackLayout
    {
        public CarouselView Carousel { get; }

        public HomeCarousel()
        {
            var slides = new List<View>
            {
                Slide(Translations.Translations.HomeCarouselSlideOne),
                Slide(Translations.Translations.HomeCarouselSlideTwo),
                Slide(Translations.Translations.HomeCarouselSlideThree),
            };

            var indicators = new IndicatorView
            {
                IndicatorColor = Color.LightGray,
                SelectedIndicatorColor = Color.FromHex("#001E60"),
                HorizontalOptions = LayoutOptions.Center
            };

            Carousel = new CarouselView
            {
                ItemsSource = slides,
                ItemTemplate = new CarouselTemplateSelector(),
                IndicatorView = indicators,
                HeightRequest = 160
            };

            Children.Add(Carousel);
            Children.Add(indicators);
        }

        private static View Slide(string text)
        {
            return new Label
            {
                Text = text,
                FontSize = 22,
                TextColor = Color.FromHex("#001E60"),
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center,
                Margin = new Thickness(25, 0)
            };
        }
    }
}
