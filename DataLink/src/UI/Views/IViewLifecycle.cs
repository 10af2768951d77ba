/*
 * Declares two callbacks, one for when a view appears and one for when it disappears.
 */
namespace DataLink.UI.Views
{
    public interface IViewLifecycle
    {
        void OnAppearing();

        void OnDisappearing();
    }
}
