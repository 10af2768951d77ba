/*
 * Paints a symmetric blue figure with SkiaSharp: two solid end blocks joined by a thin bar, a
 * triangle on each block pointing toward the centre, and a dot in the middle. It then writes the
 * LightestCount and HeaviestCount strings over the left and right blocks. Every property change on
 * the view invalidates the canvas, so the next PaintSurface redraws everything from the current
 * values. Only the dot's radius depends on the UI scale from the dependency service; all other
 * sizes come from the surface's pixel width and height.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using DataLink.CrossCutting;
using DataLink.Model;

using SkiaSharp;
using SkiaSharp.Views.Forms;

namespace DataLink.UI.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LightestHeaviestWidget : ContentView
    {
        /// <summary>
        /// The property is string-typed with a default of "0", so the widget shows 0 until a value
        /// is bound or set.
        /// </summary>
        public static readonly BindableProperty LightestCountProperty =
            BindableProperty.Create(
                propertyName: nameof(LightestCount),
                returnType: typeof(string),
                declaringType: typeof(LightestHeaviestWidget),
                defaultValue: "0",
                propertyChanged: null,
                validateValue: null,
                coerceValue: null);

        public string LightestCount
        {
            get => (string)GetValue(LightestCountProperty);
            set => SetValue(LightestCountProperty, value);
        }

        public static readonly BindableProperty HeaviestCountProperty =
            BindableProperty.Create(
                propertyName: nameof(HeaviestCount),
                returnType: typeof(string),
                declaringType: typeof(LightestHeaviestWidget),
                defaultValue: "0",
                propertyChanged: null,
                validateValue: null,
                coerceValue: null);

        public string HeaviestCount
        {
            get => (string)GetValue(HeaviestCountProperty);
            set => SetValue(HeaviestCountProperty, value);
        }

        /// <summary>
        /// Holds the fill and text paints that every draw call in Canvas_PaintSurface uses.
        /// </summary>
        SkiaPalette palette = new SkiaPalette();

        public LightestHeaviestWidget()
        {
            InitializeComponent();

            // The handler subscribes to every property of the view, not just the two counts, so
            // any change triggers a repaint.
            PropertyChanged += (s, e) => Canvas.InvalidateSurface();
            Canvas.PaintSurface += Canvas_PaintSurface;
        }

        private void Canvas_PaintSurface(object sender, SKPaintSurfaceEventArgs e)
        {
            var scale = BasicDependencyService.Get<IVersionCheck>().UIScale;

            SKCanvas canvas = e.Surface.Canvas;
            int height = e.Info.Height;
            int width = e.Info.Width;

            // Clearing first keeps earlier frames from showing through when the counts or the size
            // change.
            canvas.Clear();
            // The layout relies on integer division. For example, with width 300 and height 60,
            // the blocks cover 0–100 and 200–300, and the bar spans 100–200 at y 27–33, a fixed 6
            // pixels regardless of scale.
            canvas.DrawRect(new SKRect(0, 0, width / 3, height), palette.DefaultBlueFillMiddle);
            canvas.DrawRect(new SKRect((width / 3) * 2, 0, width, height), palette.DefaultBlueFillMiddle);
            canvas.DrawRect(new SKRect(width / 3, height / 2 - 3, (width / 3 * 2), height / 2 + 3), palette.DefaultBlueFillMiddle);

            var leftTriangle = new SKPath
            {
                FillType = SKPathFillType.EvenOdd,
            };
            // The apex sits at width/3 + width/9 at mid-height, which is 133 for width 300, so the
            // triangle points right from the left block toward the centre.
            leftTriangle.MoveTo(width / 3, 0);
            leftTriangle.LineTo(width / 3, height);
            leftTriangle.LineTo(width / 3 + width / 9, height / 2);
            leftTriangle.LineTo(width / 3, 0);

            canvas.DrawPath(leftTriangle, palette.DefaultBlueFillMiddle);

            var rightTriangle = new SKPath
            {
                FillType = SKPathFillType.EvenOdd,
            };
            // This mirrors the left triangle, with its apex at 200 − 33 = 167 for width 300.
            rightTriangle.MoveTo(width / 3 * 2, 0);
            rightTriangle.LineTo(width / 3 * 2, height);
            rightTriangle.LineTo(width / 3 * 2 - width / 9, height / 2);
            rightTriangle.LineTo(width / 3 * 2, 0);

            canvas.DrawPath(rightTriangle, palette.DefaultBlueFillMiddle);

            // The radius scales with the UI scale, so a scale of 2 gives a 10-pixel dot.
            canvas.DrawCircle(width / 2, height / 2, 5 * scale, palette.DefaultBlueFillMiddle);

            SKRect lTextBounds = new SKRect();
            // Only the lightest text is measured, and its height sets the baseline for both
            // labels, so the two always share one line. A null value is measured and drawn as
            // "NaN".
            palette.WhiteMediumTextPaint.MeasureText(LightestCount ?? "NaN", ref lTextBounds);

            // x is the midpoint of the left block, 50 for width 300. Adding half the text height
            // to the middle puts the measured glyphs roughly centred vertically.
            canvas.DrawText(LightestCount ?? "NaN", width / 3 / 2, (height / 2 + lTextBounds.Height / 2), palette.WhiteMediumTextPaint);
            // x is the midpoint of the right block, 250 for width 300, and it uses the same
            // baseline as the lightest label.
            canvas.DrawText(HeaviestCount ?? "NaN", width - width / 3 / 2, (height / 2 + lTextBounds.Height / 2), palette.WhiteMediumTextPaint);
        }
    }
}
