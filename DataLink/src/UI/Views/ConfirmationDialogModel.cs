namespace DataLink.UI.Views
{
    /// <summary>
    /// What <see cref="ConfirmationDialog"/> shows.
    /// </summary>
    public class ConfirmationDialogModel
    {
        public string Title { get; set; }
        public string Text { get; set; }
    }
}
