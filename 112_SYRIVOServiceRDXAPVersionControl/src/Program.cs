/*
 * Builds an XML list of version numbers for the .xap archives in one directory. The sole argument
 * is the output XML path, and its parent directory is the folder that gets scanned. For each
 * archive, the .dll with the same base name is unzipped beside it, its file version is read, a
 * name/version record is added to an XAPFiles list, and the extracted DLL is deleted. The list is
 * then serialized as XML to the output path. Any exception is caught and only written to debug
 * output.
 */
using System;
using System.Linq;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using SYRIVO.Service.RD.XAPLoader;
using System.Xml.Serialization;
using System.Diagnostics;

namespace SYRIVO.Service.RD.XAPVersionControl
{
    class Program
    {

        static void Main(string[] args)
        {
            try
            {
                // default
                string xapVersionsGenerateFile = "";

                // The output path is set only when exactly one argument is given; otherwise it
                // stays empty.
                if (args.Count() == 1)
                {
                    xapVersionsGenerateFile = args[0];
                }

                // Fix FileSystem Entry input parameter
                DirectoryInfo dirInfo =  new DirectoryInfo( Path.GetDirectoryName( xapVersionsGenerateFile ) );
                // Only the parent directory must exist, not the XML file itself; the .xap files
                // are searched for in this same directory.
                if (!dirInfo.Exists) return;

                XAPFiles xapFiles = new XAPFiles();

                // Step 1: căutăm fișierele .xap în directorul path-ului

                dirInfo.GetFiles().Where(item => item.Extension.ToLower() == ".xap").ToList().ForEach( (fileItem) =>
                {
                    // For example, "Shell.xap" yields "Shell.dll" extracted next to it, and that
                    // DLL's file version resource supplies the recorded version.
                    string fileDLLTemp = UnZipFiles(fileItem.FullName);

                    FileVersionInfo versionInfo = FileVersionInfo.GetVersionInfo( fileDLLTemp );

                    XAPFiles.XAPFile newXAPFileRecord = new XAPFiles.XAPFile();
                    newXAPFileRecord.Name = fileItem.Name;
                    newXAPFileRecord.Version = versionInfo.FileVersion;

                    xapFiles.XAPFilesList.Add(newXAPFileRecord);

                    // The extracted DLL is temporary and is removed once its version has been
                    // read.
                    File.Delete(fileDLLTemp);
                });

                // Step 2: Scriem în fieșierul de output

                SaveXAPFilesXML(xapFiles, xapVersionsGenerateFile);
            }
            catch ( Exception e )
            {
                System.Diagnostics.Debug.WriteLine( e.Message );
            }
        }

        /// <summary>
        /// Walks the zip entries in order until one is named exactly "&lt;archive base
        /// name&gt;.dll", since a nested path will not match. It returns the extracted file's path,
        /// or an empty string if no entry matches.
        /// </summary>
        static string UnZipFiles(string zipPathAndFile)
        {
            // Uncompressing the zip and extracting files.
            ZipInputStream s = new ZipInputStream(File.OpenRead(zipPathAndFile));

            ZipEntry theEntry;
            string dllFile = System.IO.Path.GetFileNameWithoutExtension(zipPathAndFile);
            dllFile += ".dll";

            string actualXAPVersionContent = string.Empty;

            while ((theEntry = s.GetNextEntry()) != null)
            {
                if (theEntry.Name == dllFile)
                {
                    //get the actual file
                    string fileDLLTemp = System.IO.Path.GetDirectoryName(zipPathAndFile) + "\\" + dllFile;

                    FileInfo fDLL = new FileInfo(fileDLLTemp);
                    if (fDLL.Exists)
                    {
                        // Any existing file is deleted first because FileMode.CreateNew throws if
                        // the file already exists.
                        fDLL.Delete();
                    }

                    FileStream unzippedFiles = new FileStream(fileDLLTemp, FileMode.CreateNew);

                    int size = 2048;
                    byte[] zippedFilesData = new byte[2048];
                    while (true)
                    {
                        // Read returns only the current entry's decompressed bytes, and a result
                        // of 0 marks the end of the entry.
                        size = s.Read(zippedFilesData, 0, zippedFilesData.Length);
                        if (size > 0)
                        {
                            unzippedFiles.Write(zippedFilesData, 0, size);
                        }
                        else
                        {
                            break;
                        }
                    }

                    unzippedFiles.Close();
                    s.Close();

                    return fileDLLTemp;
                }
            }
            return "";
        }

        /// <summary>
        /// Deserializes the same XAPFiles XML format that SaveXAPFilesXML writes.
        /// </summary>
        static XAPFiles ReadXAPFilesXML(FileInfo XMLFile)
        {
            XmlSerializer serialazer = new XmlSerializer(typeof(XAPFiles));
            StreamReader TR = new StreamReader(XMLFile.FullName);
            XAPFiles xapFiles = (XAPFiles)serialazer.Deserialize(TR);
            TR.Close();

            return xapFiles;
        }

        static void SaveXAPFilesXML(XAPFiles xapFiles, string FullName)
        {
            DirectoryInfo dirInfo = new DirectoryInfo(Path.GetDirectoryName(FullName));
            // If the directory no longer exists, nothing is written; otherwise StreamWriter
            // replaces any existing file.
            if (dirInfo.Exists)
            {
                XmlSerializer serialazer = new XmlSerializer(typeof(XAPFiles));
                StreamWriter SW = new StreamWriter(FullName);
                serialazer.Serialize(SW, xapFiles);
                SW.Close();
            }
        }
    }
}
