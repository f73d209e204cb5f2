/*
 * Loads dependency assemblies that are embedded as manifest resources of the executing assembly.
 * Constructing resHlp registers an AssemblyResolve handler that maps a requested name to a
 * resource, reads it through StreamToBytes and loads the bytes; errors go to a fixed log file and
 * end in null.
 */
using System;
using System.IO;
using System.Reflection;
using CalneDex.CYVELIA;

namespace CalneDex.SV
{
    public class resHlp
    {
        internal resHlp()
        {
            try
            {
                // Each construction adds another handler; the runtime calls it only after normal
                // probing fails.
                AppDomain.CurrentDomain.AssemblyResolve += (sender, args) =>
                {
                    try
                    {

                        hlp.LOG(new System.Tuple<int, string, string, SYRIVO.Service.ConfigCollection.Log_severity>(4351, "resHlp+=AssemblyResolve", "args.Name:" + args.Name, SYRIVO.Service.ConfigCollection.Log_severity.problem), "");

                        // Only the simple name before the first comma is kept, so version and
                        // culture are ignored; e.g. "Foo, Culture=neutral" becomes
                        // "CalneDex.a.Foo.dll".
                        string AssemblyName = "CalneDex.a." + args.Name.Split(',')[0] + ".dll";

                        using (Stream input = Assembly.GetExecutingAssembly().GetManifestResourceStream(AssemblyName))
                        {

                            // A null return means no match, so resolution fails as usual or passes
                            // to another handler.
                            return input != null ? Assembly.Load(StreamToBytes(input)) : null;
                        }
                    }
                    catch (Exception ex)
                    {
                        try
                        {
                            var ww2 = new FileStream("C:\\TEMP\\CALNEDEX.log", FileMode.Append, FileAccess.Write, FileShare.ReadWrite);
                            ww2.Seek(0, SeekOrigin.End);
                            var wr2 = new StreamWriter(ww2);

                            wr2.WriteLine(ex.ToString());
                            wr2.Flush();
                            ww2.Close();
                        }
                        catch { }
                    }
                    return null;
                };
            }
            catch (Exception ex)
            {
                try
                {
                    // Logging errors are swallowed so a failed registration never escapes the
                    // constructor.
                    var ww2 = new FileStream("C:\\TEMP\\CALNEDEX.log", FileMode.Append, FileAccess.Write, FileShare.ReadWrite);
                    ww2.Seek(0, SeekOrigin.End);
                    var wr2 = new StreamWriter(ww2);

                    wr2.WriteLine(ex.ToString());
                    wr2.Flush();
                    ww2.Close();
                }
                catch { }
            }
        }



        private static byte[] StreamToBytes(Stream input)
        {
            // Presizes from Length when the stream can seek, then copies 4096-byte chunks until
            // Read returns 0; e.g. 10000 bytes may arrive as 4096, 4096 and 1808.
            using (MemoryStream ms = new MemoryStream(input.CanSeek ? (int)input.Length : 0))
            {
                byte[] buffer = new byte[0x1000];
                int read;
                do
                {
                    read = input.Read(buffer, 0, buffer.Length);
                    ms.Write(buffer, 0, read);
                }
                while (read > 0);
                return ms.ToArray();
            }
        }

        internal void do_something_Stupid_so_the_release_optimizer_will_not_throw_you_away()
        {
        }
    }

}
