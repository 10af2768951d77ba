/*
 * Pairs a file name with a DataTable in one mutable object; both are stored as given.
 */
using System.Data;

namespace DataLink
{
    public class SaveInfo
    {
        public SaveInfo(string name, DataTable table) 
        {
            FileName = name;
            SaveTable = table;
        }

        public string FileName { get; set; }

        public DataTable SaveTable { get; set; }
    }
}
