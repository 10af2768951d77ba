/*
 * Supplies the SkiaSharp paints used for drawing, each with a fixed colour. Text sizes and stroke
 * widths are multiplied by a UI scale. The scale is read once from the IVersionCheck service when
 * the palette is built, so an existing palette keeps the value it read. Every property is
 * expression-bodied and builds a new SKPaint on each read, so callers never share a paint and a
 * change to one paint does not affect the next read.
 */
using DataLink.CrossCutting;
using SkiaSharp;

namespace DataLink.Model
{
    internal class SkiaPalette
    {
        /// <summary>
        /// Multiplier for every text size and stroke width below. For example, with 1.5,
        /// GrayPaintMiddle's text size is 75 × 1.5 = 112.5.
        /// </summary>
        float scale = 0;

        public SkiaPalette()
        {
            scale = BasicDependencyService.Get<IVersionCheck>().UIScale;
        }

        /// <summary>
        /// Centred text paints like this one use TextAlign Center, so the x passed to DrawText
        /// marks the middle of the string.
        /// </summary>
        public SKPaint DefaultBlueFillMiddle => new SKPaint()
        {
            Color = new SKColor(0, 30, 96),
            TextSize = 15 * scale,
            TextAlign = SKTextAlign.Center,
            SubpixelText = true,
            Style = SKPaintStyle.Fill,
            LcdRenderText = true,
            IsLinearText = true,
            IsAntialias = true
        };

        public SKPaint YellowFill => new SKPaint()
        {
            Color = new SKColor(251, 202, 37),
            Style = SKPaintStyle.Fill,
            IsAntialias = true
        };

        /// <summary>
        /// The three grey text paints share colour and style and differ only in base size: 75 for
        /// middle, 35 for top and 31 for bottom.
        /// </summary>
        public SKPaint GrayPaintMiddle => new SKPaint()
        {
            Color = new SKColor(112, 112, 112),
            TextSize = 75 * scale,
            TextAlign = SKTextAlign.Center,
            SubpixelText = true,
            Style = SKPaintStyle.Fill,
            LcdRenderText = true,
            IsLinearText = true,
            IsAntialias = true
        };

        public SKPaint GrayPaintBottom => new SKPaint()
        {
            Color = new SKColor(112, 112, 112),
            TextSize = 31 * scale,
            TextAlign = SKTextAlign.Center,
            SubpixelText = true,
            Style = SKPaintStyle.Fill,
            LcdRenderText = true,
            IsLinearText = true,
            IsAntialias = true
        };

        public SKPaint GrayPaintTop => new SKPaint()
        {
            Color = new SKColor(112, 112, 112),
            TextSize = 35 * scale,
            TextAlign = SKTextAlign.Center,
            SubpixelText = true,
            Style = SKPaintStyle.Fill,
            LcdRenderText = true,
            IsLinearText = true,
            IsAntialias = true
        };

        /// <summary>
        /// The drop shadow is offset by 2 in x and y, with blur sigma 4 and black at alpha 70 of
        /// 255, and it is drawn beneath the stroke itself. The green ring uses the same shadow.
        /// </summary>
        public SKPaint OuterCircleColorGray => new SKPaint()
        {
            Color = new SKColor(208, 208, 208),
            StrokeWidth = 13 * scale,
            IsAntialias = true,
            Style = SKPaintStyle.Stroke,
            ImageFilter = SKImageFilter.CreateDropShadow(2, 2, 4, 4, new SKColor(0, 0, 0, 70), SKDropShadowImageFilterShadowMode.DrawShadowAndForeground, null)
        };

        public SKPaint EntryColourGray => new SKPaint()
        {
            Color = new SKColor(221, 221, 221),
            StrokeWidth = 1 * scale,
            IsAntialias = true,
            Style = SKPaintStyle.Stroke
        };

        public SKPaint OuterCircleColorGreen => new SKPaint()
        {
            Color = new SKColor(0, 200, 0),
            StrokeWidth = 13 * scale,
            IsAntialias = true,
            Style = SKPaintStyle.Stroke,
            ImageFilter = SKImageFilter.CreateDropShadow(2, 2, 4, 4, new SKColor(0, 0, 0, 70), SKDropShadowImageFilterShadowMode.DrawShadowAndForeground, null)
        };

        public SKPaint GreenFillPaint => new SKPaint
        {
            Color = new SKColor(0, 200, 0),
            IsAntialias = true
        };

        /// <summary>
        /// Round caps give the ends of an open arc rounded tips. The base width of 15 is wider than
        /// the 13 of the outer rings.
        /// </summary>
        public SKPaint SpinPaint => new SKPaint
        {
            Color = new SKColor(255, 205, 0),
            StrokeWidth = 15 * scale,
            Style = SKPaintStyle.Stroke,
            IsAntialias = true,
            StrokeCap = SKStrokeCap.Round
        };

        public SKPaint WhiteStrokePaint => new SKPaint
        {
            Color = new SKColor(255, 255, 255),
            StrokeWidth = 4 * scale,
            Style = SKPaintStyle.Stroke,
            IsAntialias = true,
            StrokeCap = SKStrokeCap.Round
        };

        /// <summary>
        /// No Style is set, so the paint fills; StrokeCap matters only for strokes.
        /// </summary>
        public SKPaint RedFillPaint => new SKPaint
        {
            Color = new SKColor(228, 35, 19),
            IsAntialias = true,
            StrokeCap = SKStrokeCap.Round
        };

        public SKPaint WhiteSmallTextPaint => new SKPaint
        {
            Color = new SKColor(255, 255, 255),
            TextSize = 19 * scale,
            TextAlign = SKTextAlign.Center,
            IsAntialias = true,
            StrokeCap = SKStrokeCap.Round
        };

        public SKPaint WhiteMediumTextPaint => new SKPaint
        {
            Color = new SKColor(255, 255, 255),
            TextSize = 25 * scale,
            TextAlign = SKTextAlign.Center,
            IsAntialias = true,
            StrokeCap = SKStrokeCap.Round
        };
    }
}
