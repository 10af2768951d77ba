// Namespaces that callers import without using anything from them.
namespace DataLink.Hardware.Scales.Utilities { }
namespace DataLink.Hardware.Scales.Extensions { }
namespace DataLink.Hardware.Scp.Extensions { }
namespace DataLink.Hardware.Scales.ScpHelpers { }
namespace DataLink.Hardware.Scales.DataModel.SessionDataLayout { }
namespace DataLink.Hardware.Scales.Settings { }
namespace DataLink.Hardware.Scales.Entities { }
namespace DataLink.Hardware.Scales.Interfaces.Model { }
namespace DataLink.Hardware.Helpers.Extensions { }
namespace DataLink.Hardware.Services.Interfaces { }
