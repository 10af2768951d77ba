/*
 * Lists the net service aliases in the local Oracle client's tnsnames.ora, found through the
 * registry, and tests whether an object is an Oracle client connection, command or parameter. Any
 * failure is swallowed, so callers get the names read so far or an empty array.
 */
using System;
using System.Data;
using System.Data.OracleClient;
using System.IO;
using Microsoft.Win32;
using System.Collections.Generic;

namespace Daltalor.Settlement
{
    public class OracleHelper
    {
        public static string[] GetTnsNames()
        {
            List<string> l = new List<string>();
            try
            {
                // A missing key leaves r null, and the resulting exception is caught, giving an
                // empty array.
                RegistryKey r = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\ORACLE");
                string home = (string)r.GetValue("ORACLE_HOME", "");
                if (home == "")
                    home = (string)r.GetValue("ORA_CRS_HOME", "");
                string p = home + @"\NETWORK\ADMIN\tnsnames.ora";
                StreamReader f = new StreamReader(p);
                try
                {
                    string s;
                    while ((s = f.ReadLine()) != null)
                    {
                        s = s.Trim();
                        // Only lines starting with a letter count as aliases, so indented lines,
                        // parentheses and '#' comments are skipped; "ORCL = (DESCRIPTION" yields
                        // "ORCL".
                        if (s != "" && char.IsLetter(s[0]))
                        {
                            // Without '=', Remove(-1) throws and the scan stops, keeping earlier
                            // names.
                            int i = s.IndexOf('=');
                            s = s.Remove(i);
                            l.Add(s.Trim());
                        }
                    }
                }
                finally
                {
                    if (f != null) f.Dispose();
                }
            }
            catch (Exception) { }
            return l.ToArray();
        }

        public static bool IsOracleObject(object o)
        {
            return o is OracleConnection || o is OracleCommand || o is OracleParameter;
        }
    }
}
