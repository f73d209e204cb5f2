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
                // Reads the whole stream in one call from its current position; the byte count
                // read is not checked, so unread bytes stay zero in the result.
                _datei.Read(bytes, 0, (int)_datei.Length);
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
                // GetTempFileName creates an empty file, and swapping its extension for .pdf
                // leaves that file behind.
                _dateiname = Path.GetTempFileName();
                pos = _dateiname.LastIndexOf(".");
                if (pos > 0)
                {
                    _dateiname = _dateiname.Substring(0, pos) + ".pdf";
                }
            }

            // FileMode.Create truncates an existing file, so the target is emptied even when the
            // Base64 text turns out invalid.
            FileStream fstr = new FileStream(_dateiname, FileMode.Create);
            BinaryWriter br = new BinaryWriter(fstr);
            try
            {
                Convert.FromBase64CharArray(_base64.ToCharArray(), 0, _base64.Length);
                br.Write(Convert.FromBase64String(_base64));
                br.Close();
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
            // The name is returned even if decoding failed, leaving an empty or partial file.
            return _dateiname;
        }
    }
}
