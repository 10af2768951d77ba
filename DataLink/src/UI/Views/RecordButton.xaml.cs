/*
 * Draws a round record button with SkiaSharp and turns taps into a command call and an event. The
 * constructor hooks the canvas paint handler and a property watcher, so a change to IsEnabled or
 * IsGreen invalidates the surface and triggers a redraw. The paint handler fills a circle that is
 * red, green or gray depending on those two properties and adds an inner white ring. It then draws
 * either a scaled check mark, when green and enabled, or the translated record label. The tap
 * handler does nothing while the control is disabled.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SkiaSharp.Views.Forms;
using SkiaSharp;
using DataLink.Model;

namespace DataLink.UI.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RecordButton : ContentView
    {
        public RecordButton()
        {
            InitializeComponent();

            Canvas.PaintSurface += Canvas_PaintSurface;
            this.PropertyChanged += RecordButton_PropertyChanged;
        }

        private void RecordButton_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only these two properties change the drawing, so other property changes skip the
            // repaint.
            if(e.PropertyName == "IsEnabled" || e.PropertyName == "IsGreen")
                Canvas.InvalidateSurface();
        }

        public delegate void CallbackEventHandler();
        public event CallbackEventHandler Clicked;
        public static readonly BindableProperty ClickedProperty = BindableProperty.Create("Clicked", typeof(CallbackEventHandler), typeof(RecordButton), default(CallbackEventHandler), BindingMode.OneWay);

        public static readonly BindableProperty ClickedCommandProperty = BindableProperty.Create("ClickedCommand", typeof(System.Windows.Input.ICommand), typeof(BlueButton), default(System.Windows.Input.ICommand));
        public System.Windows.Input.ICommand ClickedCommand
        {
            get { return (System.Windows.Input.ICommand)GetValue(ClickedCommandProperty); }
            set { SetValue(ClickedCommandProperty, value); }
        }

        public static readonly BindableProperty IsGreenProperty = BindableProperty.Create("IsGreen", typeof(bool), typeof(RecordButton), false);
        public bool IsGreen
        {
            get { return (bool)GetValue(IsGreenProperty); }
            set { SetValue(IsGreenProperty, value); }
        }

        private DataLink.Model.SkiaPalette palette = new DataLink.Model.SkiaPalette();

        /// <summary>
        /// A disabled button fires neither the command nor the event. When enabled, the command
        /// runs first with this control as its parameter, and then the Clicked event is raised.
        /// </summary>
        private void TapGestureRecognizer_RecTapped(object sender, EventArgs e)
        {
            if (!this.IsEnabled)
            {
                return;
            }
            if (ClickedCommand != null)
            {
                ClickedCommand.Execute(this);
            }
            Clicked?.Invoke();
        }

        private void Canvas_PaintSurface(object sender, SKPaintSurfaceEventArgs e)
        {
            SKCanvas canvas = e.Surface.Canvas;
            // These are the surface's pixel dimensions, which all the geometry below is based on.
            int iHeight = e.Info.Height;
            int iWidth = e.Info.Width;

            // Clear Canvas
            canvas.Clear();

            // Draw Circle
            canvas.DrawCircle(
                new SKPoint(e.Info.Width / 2, e.Info.Height / 2),
                (e.Info.Height / 2),
                this.IsEnabled ?
                    (IsGreen ? palette.GreenFillPaint : palette.RedFillPaint) :
                    palette.GrayPaintTop);

            // Integer division truncates the inner radius: for a height of 100, 100/2=50, 50/4=12
            // and 12*3=36, not 37.5.
            canvas.DrawCircle(
                new SKPoint(e.Info.Width / 2, e.Info.Height / 2),
                e.Info.Height / 2 / 4 * 3,
                palette.WhiteStrokePaint);

            // A green but disabled button falls through to the text branch and shows the label
            // over gray.
            if (IsGreen && this.IsEnabled)
            {
                int iHeightBox = e.Info.Height;
                int iWidthBox = e.Info.Width;

                // Caculate Square size
                float fSquareSize = (iHeightBox * 1.0f / 3.0f);

                // Caculate Multiplier
                float fCheckSquareSize = 120; // Check Mark is created in an 120x92 Square
                float fCheckSquareHeight = 92; // Check Mark is created in an 120x92 Square
                // The mark is designed in 120x92 units and scaled into a square one third of the
                // height. For a height of 90, the square is 30, the multiplier 0.25 and the mark
                // height 23.
                float fMultiplier = fSquareSize / fCheckSquareSize;

                // Calculate new Height with multiplier
                float fCheckMarkHeight = fCheckSquareHeight * fMultiplier;

                // Calculate Start Point
                float fStartX = (iWidthBox - fSquareSize) / 2;
                // Centers the scaled mark. For a 90x90 surface, this gives a start of (30, 33.5).
                float fStartY = (iHeightBox - fCheckMarkHeight) / 2;

                // The design points (8,50), (40,78) and (112,8) form a short stroke down and then
                // a long stroke up.
                float fX1 = fStartX + (8 * fMultiplier);
                float fY1 = fStartY + (50 * fMultiplier);

                float fX2 = fStartX + (40 * fMultiplier);
                float fY2 = fStartY + (78 * fMultiplier);

                float fX3 = fStartX + (112 * fMultiplier);
                float fY3 = fStartY + (8 * fMultiplier);

                var strokePaint = palette.WhiteStrokePaint;
                // The 20-unit design stroke scales with the mark, so a multiplier of 0.25 gives a
                // 5-pixel line.
                strokePaint.StrokeWidth = 20 * fMultiplier;
                strokePaint.StrokeCap = SKStrokeCap.Square;

                // Draw Check Mark
                var path = new SKPath();
                path.MoveTo(fX1, fY1);
                path.LineTo(fX2, fY2);
                path.LineTo(fX3, fY3);
                canvas.DrawPath(path, strokePaint);
            }
            else
            {
                var textBounds = new SKRect();
                // The measured text height is used to move the baseline down by half of it, so the
                // label sits vertically centered on the circle.
                palette.WhiteSmallTextPaint.MeasureText(Translations.Translations.SessionRecordingPageRecordButtonText, ref textBounds);
                canvas.DrawText(
                    Translations.Translations.SessionRecordingPageRecordButtonText,
                    e.Info.Width / 2,
                    e.Info.Height / 2 + textBounds.Height / 2,
                    palette.WhiteSmallTextPaint);
            }
        }
    }
}
