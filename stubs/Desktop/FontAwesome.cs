// Stand-in for FontAwesome.Sharp: a button and a picture box that show an icon. The icon font is not
// available here, so the icons the desktop tool uses (Expand, Sun) are drawn as simple shapes in the
// icon colour and size, rotated and flipped as asked.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace FontAwesome.Sharp
{
    /// <summary>
    /// Only the icons the desktop tool uses exist here, numbered 0, 1 and 2 in order, whereas in
    /// FontAwesome.Sharp each IconChar member's value is its font code point, so an IconChar cast
    /// to or from an int stands for a different icon there.
    /// </summary>
    public enum IconChar { None, Expand, Sun }

    public enum FlipOrientation { Normal, Horizontal, Vertical }

    internal static class IconDrawing
    {
        /// <summary>Draws the icon into a new square bitmap of the given size.</summary>
        internal static Bitmap Render(IconChar icon, Color color, int size, double rotation, FlipOrientation flip)
        {
            size = Math.Max(1, size);
            var bmp = new Bitmap(size, size);
            using (Graphics g = Graphics.FromImage(bmp))
            using (var pen = new Pen(color, Math.Max(1, size / 10f)) { StartCap = LineCap.Round, EndCap = LineCap.Round })
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                float c = size / 2f, r = size * 0.42f;
                g.TranslateTransform(c, c);
                g.RotateTransform((float)rotation);
                g.ScaleTransform(flip == FlipOrientation.Horizontal ? -1 : 1, flip == FlipOrientation.Vertical ? -1 : 1);
                switch (icon)
                {
                    case IconChar.Expand:
                        // Four corner brackets pointing outwards.
                        float a = r, b = r * 0.45f;
                        foreach (var s in new[] { new PointF(-1, -1), new PointF(1, -1), new PointF(1, 1), new PointF(-1, 1) })
                        {
                            g.DrawLines(pen, new[] { new PointF(s.X * a, s.Y * b), new PointF(s.X * a, s.Y * a), new PointF(s.X * b, s.Y * a) });
                        }
                        break;
                    case IconChar.Sun:
                        using (var brush = new SolidBrush(color))
                        {
                            g.FillEllipse(brush, -r * 0.45f, -r * 0.45f, r * 0.9f, r * 0.9f);
                        }
                        for (int i = 0; i < 8; i++)
                        {
                            double t = i * Math.PI / 4;
                            g.DrawLine(pen, (float)(Math.Cos(t) * r * 0.65), (float)(Math.Sin(t) * r * 0.65), (float)(Math.Cos(t) * r), (float)(Math.Sin(t) * r));
                        }
                        break;
                }
            }
            return bmp;
        }
    }

    public class IconButton : Button
    {
        private IconChar iconChar;
        private Color iconColor = Color.Black;
        private int iconSize = 48;
        private double rotation;
        private FlipOrientation flip;

        public IconButton()
        {
            ImageAlign = ContentAlignment.MiddleCenter;
            UpdateIcon();
        }

        public IconChar IconChar { get { return iconChar; } set { iconChar = value; UpdateIcon(); } }
        public Color IconColor { get { return iconColor; } set { iconColor = value; UpdateIcon(); } }
        public int IconSize { get { return iconSize; } set { iconSize = value; UpdateIcon(); } }
        public double Rotation { get { return rotation; } set { rotation = value; UpdateIcon(); } }
        public FlipOrientation Flip { get { return flip; } set { flip = value; UpdateIcon(); } }

        private void UpdateIcon()
        {
            Image old = Image;
            Image = IconDrawing.Render(iconChar, iconColor, iconSize, rotation, flip);
            old?.Dispose();
        }
    }

    public class IconPictureBox : PictureBox
    {
        private IconChar iconChar;
        private Color iconColor = Color.Black;
        private int iconSize = 32;
        private double rotation;

        public IconPictureBox()
        {
            SizeMode = PictureBoxSizeMode.CenterImage;
            UpdateIcon();
        }

        public IconChar IconChar { get { return iconChar; } set { iconChar = value; UpdateIcon(); } }
        public Color IconColor { get { return iconColor; } set { iconColor = value; UpdateIcon(); } }
        public int IconSize { get { return iconSize; } set { iconSize = value; UpdateIcon(); } }
        public double Rotation { get { return rotation; } set { rotation = value; UpdateIcon(); } }

        private void UpdateIcon()
        {
            Image old = Image;
            Image = IconDrawing.Render(iconChar, iconColor, iconSize, rotation, FlipOrientation.Normal);
            old?.Dispose();
        }
    }
}
