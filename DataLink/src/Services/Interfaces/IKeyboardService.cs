/*
 * Hides the on-screen keyboard through a single dismiss call.
 */
namespace DataLink.Services.Interfaces
{
    public interface IKeyboardService
    {
        void DismissKeyboard();
    }
}
