/*
 * Exposes a string-keyed dictionary of settings and an asynchronous call that saves them.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DataLink.UI.Helpers
{
    public interface IPersistableSettingService
    {
        IDictionary<String, Object> Properties { get; }
        Task SavePropertiesAsync();
    }
}
