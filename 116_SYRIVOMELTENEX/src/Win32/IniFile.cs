using System;
using System.IO;

namespace SYRIVO.MELTENEX.Win32
{
    /// <summary>
    /// Reads a key=value file such as DOPE's dope.properties (lines starting with # or ! are comments,
    /// [Section] lines are skipped). The file is read when the object is created.
    /// </summary>
    public class IniFile
    {
        private readonly string[] m_zeilen;

        public IniFile(string _pfad)
        {
            m_zeilen = File.ReadAllLines(_pfad);
        }

        /// <summary>
        /// Value of the first entry named _schluessel, trimmed; null when the file has no such entry.
        /// </summary>
        public string GetValueFromIni(string _schluessel)
        {
            foreach (string zeile in m_zeilen)
            {
                string eintrag = zeile.Trim();
                if (eintrag.Length == 0 || eintrag[0] == '#' || eintrag[0] == '!' || eintrag[0] == '[')
                    continue;
                int trenner = eintrag.IndexOfAny(new char[] { '=', ':' });
                if (trenner > 0 && eintrag.Substring(0, trenner).Trim() == _schluessel)
                    return eintrag.Substring(trenner + 1).Trim();
            }
            return null;
        }
    }
}
