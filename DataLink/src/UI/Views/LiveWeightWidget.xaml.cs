/*
 * Draws a live weight readout on two SkiaSharp layers, with bindable properties feeding the
 * drawing. The primary layer holds the ring, an optional tab below it and the centred text. The
 * animation layer holds a moving arc. Any property change invalidates both layers. A background
 * loop ticks about every 16 ms and asks for an animation redraw while IsAnimating is true and the
 * last animation paint has finished. The primary paint sets _bounds, which the animation paint and
 * DrawText both read, so no arc is drawn before the first primary paint.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DataLink.Model;
using DataLink.CrossCutting;
using SkiaSharp.Views.Forms;
using SkiaSharp;
using System.Linq;
using System.ComponentModel;

namespace DataLink.UI.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LiveWeightWidget : ContentView
    {
        /// <summary>
        /// Ring rectangle in canvas pixels, rebuilt on each primary paint by DrawCircle; while it
        /// is still null the animation layer stays clear.
        /// </summary>
        SKRect? _bounds = null;
        /// <summary>
        /// Holds the weight as display text, drawn exactly as given; the default is "0.0".
        /// </summary>
        public static readonly BindableProperty WeightProperty = BindableProperty.Create(
            nameof(Weight),
            typeof(string),
            typeof(LiveWeightWidget),
            "0.0",
            BindingMode.TwoWay,
            propertyChanged: null);

        /// <summary>
        /// The property is binable and indicates
        /// wether the weight has become stable.
        /// </summary>
        public static readonly BindableProperty StableProperty = BindableProperty.Create(
            nameof(Stable),
            typeof(bool),
            typeof(LiveWeightWidget),
            false,
            BindingMode.TwoWay,
            propertyChanged: null);

        /// <summary>
        /// The property is binable and indicates when
        /// there is a loss of weight communication. 
        /// <c>LinkLost</c> overrides the <c>IsAnimating</c>
        /// and <c>Stable</c> properties.
        /// </summary>
        public static readonly BindableProperty LinkLostProperty = BindableProperty.Create(
            nameof(LinkLost),
            typeof(bool),
            typeof(LiveWeightWidget),
            false,
            BindingMode.TwoWay,
            propertyChanged: null);

        /// <summary>
        /// Indicates whether the displayed weight value
        /// is in Kilograms. <c>IsKgs</c> is true if the value is
        /// kilogram. If the value is in pounds, <c>false</c> 
        /// is passed to <c>IsKgs</c>.
        /// </summary>
        public static readonly BindableProperty IsKgsProperty = BindableProperty.Create(
            nameof(IsKgs),
            typeof(bool?),
            typeof(LiveWeightWidget),
            null,
            BindingMode.TwoWay,
            propertyChanged: null);

        /// <summary>
        /// This property make the composit widket to
        /// display the widget and hide it.
        /// </summary>
        public static readonly BindableProperty ShowsEntryBoxProperty = BindableProperty.Create(
            nameof(ShowsEntryBox),
            typeof(bool),
            typeof(LiveWeightWidget),
            false,
            BindingMode.TwoWay,
            propertyChanged: null);
        /// <summary>
        /// Written by DrawEntry, not read by this class: the tab's inner area converted from canvas
        /// pixels by dividing by UIScale, for whatever is bound to it.
        /// </summary>
        public static readonly BindableProperty EntryBoxPositionProperty = BindableProperty.Create(
            nameof(EntryBoxPosition),
            typeof(Rectangle),
            typeof(LiveWeightWidget),
            default(Rectangle),
            BindingMode.TwoWay,
            propertyChanged: null);
        public Rectangle EntryBoxPosition
        {
            get => (Rectangle)GetValue(EntryBoxPositionProperty);
            set => SetValue(EntryBoxPositionProperty, value);
        }

        public bool ShowsEntryBox
        {
            get => (bool)GetValue(ShowsEntryBoxProperty);
            set => SetValue(ShowsEntryBoxProperty, value);
        }

        public string Weight
        {
            get => (string)GetValue(WeightProperty);
            set => SetValue(WeightProperty, value);
        }

        /// <summary>
        /// Access only property that retunes true when
        /// the <c>Stable</c> property and <c>LinkLost</c> 
        /// are false.
        /// </summary>
        public bool IsAnimating => !Stable && !LinkLost;

        public bool Stable
        {
            get => (bool)GetValue(StableProperty);
            set => SetValue(StableProperty, value);
        }

        public bool LinkLost
        {
            get => (bool)GetValue(LinkLostProperty);
            set => SetValue(LinkLostProperty, value);
        }

        public bool? IsKgs
        {
            get => (bool?)GetValue(IsKgsProperty);
            set => SetValue(IsKgsProperty, value);
        }

        /// <summary>
        /// The paint handlers are attached before the loop starts, so the first tick can already
        /// invalidate a wired layer.
        /// </summary>
        public LiveWeightWidget()
        {
            InitializeComponent();
            this.PrimaryLayer.PaintSurface += Canvas_PaintSurface;
            this.AnimationLayer.PaintSurface += Animation_PaintSurface;

            PropertyChanged += LiveWeightWidget_PropertyChanged;
            RunCanvasLoop();
        }

        private bool animationLayerNeedsCleanup = false;

        /// <summary>
        /// Fires for every property, including the base view's own, so each change repaints both
        /// layers.
        /// </summary>
        private void LiveWeightWidget_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            animationLayerNeedsCleanup = true;
            PrimaryLayer.InvalidateSurface();
            AnimationLayer.InvalidateSurface();
        }

        private bool canvasDone = true;
        SkiaPalette palette = new SkiaPalette();
        /// <summary>
        /// Generation counter for the background loop; each start takes a new id, and a loop whose
        /// id no longer matches exits. Volatile so the worker thread sees increments made on the UI
        /// thread.
        /// </summary>
        private volatile int canvasLoopId = 0;

        /// <summary>
        /// Detaching bumps the id to stop the running loop; attaching starts a fresh one, which
        /// also retires the loop started by the constructor.
        /// </summary>
        protected override void OnParentSet()
        {
            base.OnParentSet();
            if (Parent != null) RunCanvasLoop();
            else canvasLoopId++;
        }

        private void RunCanvasLoop()
        {
            // Example: the constructor starts loop 1 and OnParentSet then starts loop 2; loop 1
            // sees 1 != 2 after its current delay and ends.
            var loopId = ++canvasLoopId;
            Task.Run(async () =>
            {
                try
                {
                    // The loop also ends once IsVisible is false, and only OnParentSet restarts it
                    // here.
                    while (AnimationLayer != null && this != null && IsVisible && loopId == canvasLoopId)
                    {
                        // About 60 ticks a second; the invalidate is posted to the main thread
                        // because the tick runs on a pool thread.
                        await Task.Delay(16)
                        .ContinueWith(a =>
                        {
                            // canvasDone is false while Animation_PaintSurface runs, so a tick
                            // does not queue another redraw in the middle of a paint.
                            if (canvasDone && IsAnimating)
                            {
                                Device.BeginInvokeOnMainThread(() =>
                                {
                                    AnimationLayer.InvalidateSurface();
                                });
                            }
                        });
                    }
                }
                catch { }
            });
        }

        /// <summary>
        /// DrawCircle must run before DrawText, since DrawText reads _bounds.Value, which
        /// DrawCircle sets.
        /// </summary>
        private void Canvas_PaintSurface(object sender, SKPaintSurfaceEventArgs e)
        {
            var canvas = e.Surface.Canvas;
            canvas.Clear();
            DrawCircle(canvas, e.Info);
            DrawText(canvas, e.Info);
        }

        /// <summary>
        /// Start angle of the arc in degrees, carried from frame to frame.
        /// </summary>
        float _animationAngle;

        /// <summary>
        /// While the weight settles, a short green arc runs round the ring, a step per frame;
        /// otherwise the layer is left clear.
        /// </summary>
        private void Animation_PaintSurface(object sender, SKPaintSurfaceEventArgs e)
        {
            canvasDone = false;
            var canvas = e.Surface.Canvas;
            canvas.Clear();
            animationLayerNeedsCleanup = false;
            if (IsAnimating && _bounds != null)
            {
                // Six degrees per frame gives a full turn in 60 frames, roughly one second at the
                // loop's pace; for example 354 wraps to 0.
                _animationAngle = (_animationAngle + 6) % 360;
                // The 45 degree arc uses the ring's own rectangle and green paint, so it runs over
                // the ring.
                canvas.DrawArc(_bounds.Value, _animationAngle, 45, false, palette.OuterCircleColorGreen);
            }
            canvasDone = true;
        }

        /// <summary>
        /// Angle is in radians from the downward vertical: 0 gives the bottom of the circle, and
        /// positive angles move right because Y grows downward.
        /// </summary>
        private SKPoint PointFromCentre(SKPoint centre, float radius, float angle)
        {
            return new SKPoint(centre.X + radius * (float)Math.Sin(angle), centre.Y + radius * (float)Math.Cos(angle));
        }

        /// <summary>
        /// Builds a gray tab hanging from the bottom of the ring. It runs from a circle point left
        /// of the bottom straight down, rounds two corners, and goes back up to the mirrored point
        /// on the right.
        /// </summary>
        private void DrawEntry(SKCanvas canvas, SKImageInfo info, SKRect oval, float radius)
        {
            SKPoint centre = new SKPoint(oval.MidX, oval.MidY);
            var scale = BasicDependencyService.Get<IVersionCheck>().UIScale;
            var localScale = scale / 2;
            // The tab's half width is 180 * localScale, so sin(angle) = half width / radius;
            // capping at 0.99 keeps Asin defined on small rings. Example: scale 2, radius 300
            // gives sin 0.6, angle about 0.644, points 180 px either side of centre.
            var angle = (float)(Math.Asin(Math.Min(180f * localScale / radius, 0.99)));  // The argument cannot be greater than 1
            // radius * (1 - cos(angle)) is the drop from the chord points to the circle's bottom,
            // so the straight edges always end 84 * localScale below the ring. In the example: 141
            // + 60 - 57 = 144.
            var height = 141 * localScale + (radius * (1 - Math.Cos(angle)) - 57 * localScale);
            float radiusCorner = 26 * localScale;
            var entryPath = new SKPath() { Convexity = SKPathConvexity.Concave };
            var leftAnglePoint = PointFromCentre(centre, radius, -angle);
            var rightAnglePoint = PointFromCentre(centre, radius, angle);
            entryPath.MoveTo(leftAnglePoint);
            var topLeftCorner = new SKPoint(leftAnglePoint.X, (float)(leftAnglePoint.Y + height));
            var bottomLeftCornerStart = new SKPoint(topLeftCorner.X, (float)(topLeftCorner.Y + radiusCorner));
            var bottomLeftCornerEnd = new SKPoint((topLeftCorner.X + radiusCorner), bottomLeftCornerStart.Y);
            entryPath.LineTo(topLeftCorner);
            // This ArcTo overload draws an arc of the given radius tangent to the lines into and
            // out of the first point, rounding the corner there.
            entryPath.ArcTo(bottomLeftCornerStart, bottomLeftCornerEnd, radiusCorner);

            var bottomRightCornerStart = new SKPoint(rightAnglePoint.X - radiusCorner, bottomLeftCornerEnd.Y);
            var bottomRightCornerEnd = new SKPoint(rightAnglePoint.X, bottomLeftCornerEnd.Y);
            var topRightCorner = new SKPoint(rightAnglePoint.X, topLeftCorner.Y);
            entryPath.LineTo(bottomRightCornerStart);
            entryPath.ArcTo(bottomRightCornerEnd, topRightCorner, radiusCorner);
            entryPath.LineTo(rightAnglePoint);
            // The tab is drawn before the ring in DrawCircle, so the ring's stroke lies over the
            // tab's top.
            canvas.DrawPath(entryPath, palette.EntryColourGray);

            if (ShowsEntryBox)
            {
                var topMargin = 6;
                var sideMargin = 2;
                var curveStroke = palette.OuterCircleColorGreen.StrokeWidth / 2d;
                var boxX = (float)(leftAnglePoint.X + sideMargin);
                // The box starts below the ring's bottom plus half its stroke, so it clears the
                // stroke; the margins are raw pixels, not scaled.
                var boxY = (double)(centre.Y + radius + topMargin + curveStroke);
                var width = rightAnglePoint.X - leftAnglePoint.X - 2 * sideMargin;
                // Height runs from the box top to the tab's bottom edge, less two top margins.
                var height1 = bottomLeftCornerEnd.Y - boxY - 2 * topMargin;

                EntryBoxPosition = new Rectangle((boxX) / scale, (boxY) / scale, (width) / scale, (height1) / scale);
            }
        }

        /// <summary>
        /// The ring fits the smaller side less stroke and padding on each side. Example: 400 by 500
        /// pixels with a stroke of 8 gives radius (400 - 24) / 2 = 188, centred.
        /// </summary>
        private void DrawCircle(SKCanvas canvas, SKImageInfo info)
        {
            var width = info.Height > info.Width ? info.Width : info.Height;
            var padding = 4;
            var radius = (width - 2 * (palette.OuterCircleColorGreen.StrokeWidth + padding)) / 2;
            _bounds = new SKRect(info.Width / 2 - (float)radius,
                                 info.Height / 2 - (float)radius,
                                 info.Width / 2 + (float)radius,
                                 info.Height / 2 + (float)radius);

            if (ShowsEntryBox) DrawEntry(canvas, info, _bounds.Value, (float)radius);
            // The condition equals Stable && !LinkLost: green only when stable with a live link,
            // gray otherwise, so LinkLost overrides Stable.
            canvas.DrawOval(_bounds.Value, !(!Stable || LinkLost) ? palette.OuterCircleColorGreen : palette.OuterCircleColorGray);
        }

        // Draw the DrawTextInTextCentreCoordinates using skia canvas
        private SKRect DrawTextInTextCentreCoordinates(SKCanvas canvas, string text, float xc, float yc, SKPaint paint)
        {
            // MeasureText gives the glyph box relative to the baseline origin; subtracting Top and
            // half the height centres the text vertically on yc.
            var bounds = new SKRect();
            paint.MeasureText(text, ref bounds);
            var x = -bounds.Left + xc;
            var y = -bounds.Top + yc - bounds.Height / 2;
            canvas.DrawText(text, x, y, paint);
            return bounds;
        }

        /// <summary>
        /// Shrinks the weight text one scaled step at a time until it fits the view width less a 40
        /// * scale margin on each side. Example: width 400 and scale 2 leave 240 px.
        /// </summary>
        private void DrawText(SKCanvas canvas, SKImageInfo info)
        {
            var scale = BasicDependencyService.Get<IVersionCheck>().UIScale;
            var paint = palette.GrayPaintMiddle;
            var width = 40 * scale; // width is the margin.
            var bounds = new SKRect();
            // Read only after DrawCircle has set _bounds in the same paint.
            var circleRadius =  _bounds.Value.Width / 2;
            paint.TextSize = paint.TextSize + 1 ; // These two lines force the renderer to adjust the textsize.
            do
            {
                paint.TextSize -= 1 * scale; // Reduce the textsize by 1
                paint.MeasureText(Weight, ref bounds); // Measure the space taken by the text
            } while (bounds.Width > info.Width - 2 * width); // Repeat if the textsize is greater that two times the width
            paint.TextSize = paint.TextSize + 1 * scale; // Increase the font back by 1.

            var paint1 = palette.GrayPaintBottom;
            // The unit label scales with the ring: a radius of 115 halves the palette's size, and
            // 230 leaves it unchanged.
            paint1.TextSize = paint1.TextSize * circleRadius / 230;
            DrawTextInTextCentreCoordinates(canvas, Weight, info.Width / 2, info.Height / 2 - info.Width / 32, paint);
            // With IsKgs null no unit is shown; otherwise the label sits a quarter of the width
            // below the middle.
            if (IsKgs != null)
            {
                DrawTextInTextCentreCoordinates(canvas, IsKgs.Value ? Translations.Translations.LiveWeightPageKgs : Translations.Translations.LiveWeightPagePounds, info.Width / 2, info.Height / 2 + info.Width / 4, paint1);
            }
        }
    }
    /// <summary>
    /// Adds no behaviour of its own here and acts as a plain Entry.
    /// </summary>
    public class NoBottomLineTextEntry : Entry
    {
        public NoBottomLineTextEntry()
        {

        }
    }
}
