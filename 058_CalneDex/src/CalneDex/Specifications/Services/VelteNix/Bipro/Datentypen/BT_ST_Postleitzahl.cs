/*
 * Checks a postal-code string by length only. When the length falls outside the limits in the two
 * static fields, it returns false and puts a BT_Exception in the out parameter.
 */
using System;
using System.Runtime.Serialization;

using SYRIVO.Net.Global.Meldung;

namespace CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen
{
    /// <summary>
    /// # Gueltige Werte: kein ISO-Standard vorhanden
    /// </summary>
    [Serializable]
    [DataContract]
    [System.Xml.Serialization.XmlType(TypeName = "ST_Postleitzahl", Namespace = "http://www.bipro.net/namespace/datentypen")]
    public class BT_ST_Postleitzahl
    {
        
        public static bool IsValid(string _postleitzahl, out BT_Exception _e)
        {
            _e = null;
            // Example: "1234567" has length 7, which exceeds 6, so it fails with TextZuLang.
            // "12345" passes both checks and returns true with _e left null.
            if (_postleitzahl.Length > m_MaxLength)
            {
                IBT_Meldung m = BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, default(BT_ST_Meldung?), "TextZuLang");
                _e = new BT_Exception(m);
                return false;
            }

            // With m_MinLength at 0, no length can be below it, so this branch can fail only if
            // that field is raised.
            if (_postleitzahl.Length < m_MinLength)
            {
                IBT_Meldung m = BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, default(BT_ST_Meldung?), "TextZuKurz");
                _e = new BT_Exception(m);
                return false;
            }

            return true;
        }

        static int m_MaxLength = 6;
        static int m_MinLength = 0;
    }
}
