using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Bipro.Allgemein
{
    /// <summary>
    /// Address contract. Land is nullable, and the comment below gives ZZ as the code for no entry.
    /// </summary>
    public interface IBT_Adresse
    {
        /// <summary>
        /// Der Name der Strasse muss gesetzt werden.
        /// - Wird ein Postfach verwendet, so kann hier auch „Postfach“ angegeben werden.
        /// - Nur bei BiPRO-Endproduktsparten einsetzbar.
        /// </summary>
        string  Strasse
        {
            get;
            set;
        }
        /// <summary>
        /// Kept as a string, so additions such as letters are allowed.
        /// </summary>
        string Hausnummer
        {
            get;
            set;
        }
        /// <summary>
        /// Kept as a string, so leading zeros are preserved.
        /// </summary>
        string Postleitzahl
        {
            get;
            set;
        }
        string Ort
        {
            get;
            set;
        }
        /// <summary>
        /// code nach iso3166 alpha-2 (ZZ – wenn keine Angabe)
        /// </summary>
        BT_ST_Laenderkennzeichen? Land
        {
            get;
            set;
        }
        string Landname
        {
            get;
            set;
        }
        string Ortsteil
        {
            get;
            set;
        }
        string Adressnummer
        {
            get;
            set;
        }
    }
}
