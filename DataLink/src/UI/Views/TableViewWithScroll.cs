using System;
using Xamarin.Forms;

namespace DataLink.UI.Views
{
    /// <summary>
    /// A TableView that can be asked to scroll back to its first row; the platform renderer
    /// listens to ScrollToTopRequested and moves its list there.
    /// </summary>
    public class TableViewWithScroll : TableView
    {
        public event EventHandler ScrollToTopRequested;

        public void ScrollToTop()
        {
            ScrollToTopRequested?.Invoke(this, EventArgs.Empty);
        }
    }
}
