/*
 * Shows a list alert whose items are (string, int) pairs added through AddItem. Selection and
 * dismissal go to the async callbacks handed to ShowAlert.
 */
using System;
using System.Threading.Tasks;
using ValueTuple_String_Int = System.ValueTuple<string, int>;

namespace DataLink.Services
{
    public interface IListSelectionController
    {
        Task ShowAlert(string title, string cancel, Func<Task> dismiss, Func<ValueTuple_String_Int, Task> itemSelected);
        void AddItem(ValueTuple_String_Int item);
        Task Dismiss();
    }
}
