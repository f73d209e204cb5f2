using System;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Bipro.Komposit
{
    /// <summary>
    /// Provisional cover. Beginn and Ablauf are plain strings, so their date format is not checked
    /// by this type; Ablaufart says how the cover ends, and Sparte limits it to one line of
    /// business.
    /// </summary>
    public  interface IBT_VorlaeufigeDeckung
    {
        /// <summary>
        /// Art der vorläufigen Deckung (z. B. VU, VN).
        /// </summary>
        Nullable<BT_ST_VorlaeufigeDeckung> ArtID { get; set; }
        /// <summary>
        /// Versicherungsbeginn
        /// </summary>
        string Beginn { get; set; }
        /// <summary>
        /// Art des Ablaufs der vorläufigen Deckung.
        /// </summary>
        Nullable<BT_ST_ArtDerVorlaeufigenDeckung> Ablaufart { get; set; }
        /// <summary>
        /// Angabe des Ablaufdatums.
        /// </summary>
        string Ablauf { get; set; }
        /// <summary>
        /// Art der Sparte, für die die vorläufige Deckung gilt.
        /// </summary>
        Nullable<BT_ST_Sparte> Sparte { get; set; }

    }
}
