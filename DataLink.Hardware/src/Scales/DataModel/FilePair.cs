using PCLStorage;

namespace DataLink.Hardware.Scales.DataModel
{
    /// <summary>
    /// The two files of one stored object: its key (meta) and its value (data), and the
    /// serialisation revision they were written with.
    /// </summary>
    public class FilePair
    {
        public IFile MetaFile { get; set; }
        public IFile DataFile { get; set; }
        public int SynchronisationRevision { get; set; }
    }
}
