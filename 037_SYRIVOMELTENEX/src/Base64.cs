using System;
using System.IO;

namespace SYRIVO.MELTENEX
{
    public class Base64
    {
        private const int BUFFER_SIZE = 4096;

        /// <summary>
        /// Diese Funktion erwartet einen geöffneten Dateistrom und liefert den Base64-codierten Content der Datei
        /// </summary>
        public static string Encode64(FileStream _datei)
        {
            Byte[] bytes = new Byte[_datei.Length];

            MemoryStream string_exist2 = new MemoryStream();
            BinaryReader br = new BinaryReader(_datei);

            // On any failure the empty string is returned, so callers cannot tell an empty file
            // from a failed read.
            string sRueck = "";
            try
            {
                // Reads the whole stream from its start, repeating until all bytes are read
                // or the stream ends.
                _datei.Position = 0;
                int gelesen = 0, n;
                while (gelesen < bytes.Length && (n = _datei.Read(bytes, gelesen, bytes.Length - gelesen)) > 0)
                {
                    gelesen += n;
                }
                sRueck = Convert.ToBase64String(bytes, 0, bytes.Length);
            }
            catch (Exception transmit_exception)
            {
                EndOfStreamException eos = new EndOfStreamException();
                // Equals on exceptions compares references, so this check only matches the
                // instance created on the line above; every caught exception is logged by its
                // message.
                if (eos.Equals(transmit_exception))
                {
                    if(INI.LogJN){
                        LogUtil.Log("Ende");
                    }
                }
                else
                {
                    if (INI.LogJN)
                    {
                        LogUtil.Log(transmit_exception.Message);
                    }
                }
            }
            return sRueck;

        }

        /// <summary>
        /// Diese Funktion erwartet einen Base64-codierten String und eine Zieldatei
        /// Der Rückgabewert ist der Name der geschriebenen Datei.
        /// _dateiname kann "" sein. Dann wird im temporären Ordner (s. System.IO.Path)
        /// ein Dateiname erzeugt und die Endung auf .pdf gesetzt.
        /// </summary>
        public static string Decode64(string _base64, string _dateiname)
        {
            int pos;

            if (_dateiname == "")
            {
                // GetTempFileName creates an empty file, which is removed when its extension
                // is swapped for .pdf.
                _dateiname = Path.GetTempFileName();
                pos = _dateiname.LastIndexOf(".");
                if (pos > 0)
                {
                    File.Delete(_dateiname);
                    _dateiname = _dateiname.Substring(0, pos) + ".pdf";
                }
            }

            // An existing file is truncated only after the Base64 text has been validated.
            bool neu = !File.Exists(_dateiname);
            bool ok = false;
            FileStream fstr = new FileStream(_dateiname, FileMode.OpenOrCreate);
            BinaryWriter br = new BinaryWriter(fstr);
            try
            {
                byte[] daten = Convert.FromBase64CharArray(_base64.ToCharArray(), 0, _base64.Length);
                fstr.SetLength(0);
                br.Write(daten);
                br.Close();
                ok = true;
            }
            catch (Exception transmit_exception)
            {
                EndOfStreamException eos = new EndOfStreamException();
                // Equals compares references, so this branch is reached only if the caught
                // exception is the instance just created; any caught exception falls to the else
                // branch.
                if (eos.Equals(transmit_exception))
                {
                    if (INI.LogJN)
                    {
                        LogUtil.Log("Ende");
                    }
                }
                else
                {
                    if (INI.LogJN)
                    {
                        LogUtil.Log(transmit_exception.Message);
                    }
                }

            }
            fstr.Close();
            // On failure the empty string is returned and a newly created file is removed.
            if (!ok)
            {
                if (neu)
                {
                    File.Delete(_dateiname);
                }
                return "";
            }
            return _dateiname;
        }
    }
}
