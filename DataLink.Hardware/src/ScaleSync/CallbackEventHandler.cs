using System.Collections.Generic;
using System.Threading.Tasks;
using DataLink.Hardware.Scales.DataModel;

namespace DataLink.Hardware.ScaleSync
{
    /// <summary>
    /// TaskCompletionSource allows the calling task to wait until all new data
    /// has been stored.
    /// </summary>
    public delegate void CallbackEventHandler(IEnumerable<SessionMeta> metas, TaskCompletionSource<bool> tcs);
}
