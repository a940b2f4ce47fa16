// Stand-in for ADOX (Microsoft ADO Extensions for DDL and Security, a Windows COM library that is
// not served and has no COM host under Mono). Only Catalog.Create, as UserDB calls it, is kept:
// it makes the empty database file that the connection string names.
using System;
using System.IO;

namespace ADOX
{
    public class Catalog
    {
        public object Create(string connectString)
        {
            foreach (string part in connectString.Split(';'))
            {
                int eq = part.IndexOf('=');
                if (eq > 0 && part.Substring(0, eq).Trim().Equals("Data Source", StringComparison.OrdinalIgnoreCase))
                {
                    string path = part.Substring(eq + 1).Trim();
                    File.Create(path).Dispose();
                    return path;
                }
            }
            throw new ArgumentException("no Data Source in " + connectString);
        }
    }
}
