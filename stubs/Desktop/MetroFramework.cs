// Stand-in for MetroFramework: the progress bar the desktop tool's progress dialog uses (a plain
// WinForms progress bar), and the namespaces that the tool's files import without using anything in them.
namespace MetroFramework.Controls
{
    public class MetroProgressBar : System.Windows.Forms.ProgressBar
    {
    }
}

namespace MetroFramework
{
    /// <summary>Marks the namespace (imported but unused by the callers).</summary>
    internal static class NamespaceMarker
    {
    }
}

namespace MetroFramework.Forms
{
    /// <summary>Marks the namespace (imported but unused by the callers).</summary>
    internal static class NamespaceMarker
    {
    }
}

namespace MetroFramework.Drawing.Html
{
    /// <summary>Marks the namespace (imported but unused by the callers).</summary>
    internal static class NamespaceMarker
    {
    }
}
