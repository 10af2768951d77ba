// Stand-in for SkiaSharp.Views.Forms: SKCanvasView and SKPaintSurfaceEventArgs. InvalidateSurface
// paints the view at its laid-out size on a raster SkiaSharp surface, which Snapshot returns.
using System;
using Xamarin.Forms;

namespace SkiaSharp.Views.Forms
{
    public class SKPaintSurfaceEventArgs : EventArgs
    {
        public SKPaintSurfaceEventArgs(SKSurface surface, SKImageInfo info)
        {
            Surface = surface;
            Info = info;
        }

        public SKSurface Surface { get; }

        public SKImageInfo Info { get; }
    }

    public class SKCanvasView : View
    {
        public event EventHandler<SKPaintSurfaceEventArgs> PaintSurface;

        /// <summary>
        /// The size painted, in pixels: the laid-out size, or the requested size before layout.
        /// </summary>
        public SKSize CanvasSize => new SKSize(
            (float)Math.Max(0, Width > 0 ? Width : WidthRequest),
            (float)Math.Max(0, Height > 0 ? Height : HeightRequest));

        /// <summary>
        /// The last painted picture, or null before the first paint.
        /// </summary>
        public SKImage Snapshot { get; private set; }

        public void InvalidateSurface()
        {
            var size = CanvasSize;
            if (size.Width < 1 || size.Height < 1)
                return;

            var info = new SKImageInfo((int)size.Width, (int)size.Height);
            using (var surface = SKSurface.Create(info))
            {
                OnPaintSurface(new SKPaintSurfaceEventArgs(surface, info));
                surface.Canvas.Flush();
                Snapshot?.Dispose();
                Snapshot = surface.Snapshot();
            }
        }

        protected virtual void OnPaintSurface(SKPaintSurfaceEventArgs e)
        {
            PaintSurface?.Invoke(this, e);
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);
            InvalidateSurface();
        }
    }
}
