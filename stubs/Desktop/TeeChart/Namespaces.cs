// Stand-in for Steema TeeChart (WinForms): namespaces that the desktop tool's files import without
// using anything in them.
namespace Steema.TeeChart.Export
{
    /// <summary>Marks the namespace (imported but unused by the callers).</summary>
    internal static class NamespaceMarker
    {
    }
}

namespace Steema.TeeChart.Themes
{
    /// <summary>Marks the namespace (imported but unused by the callers).</summary>
    internal static class NamespaceMarker
    {
    }
}

namespace Steema.TeeChart.Tools.GalleryMath
{
    /// <summary>Marks the namespace (imported but unused by the callers).</summary>
    internal static class NamespaceMarker
    {
    }
}

namespace Steema.TeeChart.WinForms
{
    /// <summary>Marks the namespace (imported but unused by the callers).</summary>
    internal static class NamespaceMarker
    {
    }
}
