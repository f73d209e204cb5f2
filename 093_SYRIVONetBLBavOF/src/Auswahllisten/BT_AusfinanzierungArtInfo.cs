/*
 * Maps the kinds of buy-out (BT_ST_AusfinanzierungArt) to display presets for a selection list,
 * and maps them back again. GetAuswahlliste offers one preset chosen by the person's occupational
 * status. Create turns the value stored on a BT_TarifOptimierung back into a preset, using the
 * same status. FuelleBipro writes the key of a selected preset into that stored value. Each preset
 * property builds a new instance on every access, so presets are matched by key or by enum value,
 * never by reference.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio;

namespace SYRIVO.Net.BL.BavOF.Auswahllisten
{
    public class BT_AusfinanzierungArtInfo : BT_InfoMitSchluessel
    {
        #region public properties

        public BT_ST_AusfinanzierungArt AusfinanzierungArt { get; set; }

        #endregion // public properties

        private BT_AusfinanzierungArtInfo(String text, String schluessel, BT_ST_AusfinanzierungArt art)
            : base(text, schluessel)
        {
            AusfinanzierungArt = art;
        }

        #region puplic properties

        public static BT_AusfinanzierungArtInfo Witwenleistung
        {
            get { return new BT_AusfinanzierungArtInfo("Ausfinanzierung der Witwen-/Witwerleistung", "Witwenleistung", BT_ST_AusfinanzierungArt.Witwenleistung); }
        }

        public static BT_AusfinanzierungArtInfo Altersleistung
        {
            get { return new BT_AusfinanzierungArtInfo("Ausfinanzierung der Altersleistung", "Altersleistung", BT_ST_AusfinanzierungArt.Altersleistung); }
        }
        public static BT_AusfinanzierungArtInfo Invalidenleistung
        {
            // Invalidenleistung carries the Altersleistung value, so selecting it stores
            // Altersleistung, and Create tells the two apart only through the person's status.
            get { return new BT_AusfinanzierungArtInfo("Ausfinanzierung der Invalidenleistung", "Invalidenleistung", BT_ST_AusfinanzierungArt.Altersleistung); }
        }

        public static BT_AusfinanzierungArtInfo AlleLeistungenExakt
        {
            get { return new BT_AusfinanzierungArtInfo("Ausfinanzierung aller Leistungskomponenten (exakt)", "AlleLeistungenExakt", BT_ST_AusfinanzierungArt.AlleLeistungenExakt); }
        }

        public BT_AuswahlEintrag<string> Auswahleintrag
        {
            get { return new BT_AuswahlEintrag<string>(Schluessel, Text); }
        }

        #endregion // static properties

        #region static logic

        /// <summary>
        /// A null status or any unlisted status yields an empty list, and at most one entry is ever
        /// added; AlleLeistungenExakt is never offered here. Example: Altersrentner gives a single
        /// entry built from the Altersleistung preset.
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> GetAuswahlliste(BT_ST_Berufsstatus? status)
        {
            var result = new List<BT_AuswahlEintrag<string>>();

            if (status == BT_ST_Berufsstatus.Rentner_5
                || status == BT_ST_Berufsstatus.Rentenanwartschaft
                || status == BT_ST_Berufsstatus.Altersrentner)
                result.Add(Altersleistung.Auswahleintrag);
            else if (status == BT_ST_Berufsstatus.Invalidenrentner)
                result.Add(Invalidenleistung.Auswahleintrag);
            else if (status == BT_ST_Berufsstatus.Witwenrentner)
                result.Add(Witwenleistung.Auswahleintrag);

            return result;
        }

        /// <summary>
        /// Altersleistung is listed before Invalidenleistung, so a search by the Altersleistung
        /// enum value finds Altersleistung first.
        /// </summary>
        public static IEnumerable<BT_AusfinanzierungArtInfo> Alle()
        {
            yield return Altersleistung;
            yield return Invalidenleistung;
            yield return Witwenleistung;
            yield return AlleLeistungenExakt;
        }

        #endregion // static logic

        #region static access

        /// <summary>
        /// Returns null when there is no optimisation or no stored kind. Example: a stored
        /// Altersleistung with status Invalidenrentner gives Invalidenleistung. A stored
        /// Witwenleistung with status Altersrentner gives null, because that kind is only returned
        /// for widow pensioners.
        /// </summary>
        public static BT_AusfinanzierungArtInfo Create(BT_TarifOptimierung top, BT_ST_Berufsstatus? status)
        {
            if (top == null || !top.AusfinanzierungArt.HasValue)
                return null;

            if (top.AusfinanzierungArt == BT_ST_AusfinanzierungArt.Altersleistung)
            {
                if (status == BT_ST_Berufsstatus.Invalidenrentner)
                    return Invalidenleistung;
                return Altersleistung;
            }
            if (top.AusfinanzierungArt == BT_ST_AusfinanzierungArt.Witwenleistung)
            {
                if (status == BT_ST_Berufsstatus.Witwenrentner)
                    return Witwenleistung;
                return null;
            }

            // Reached for any other stored kind, such as AlleLeistungenExakt; a value that none of
            // the four presets carries gives null.
            return Alle().FirstOrDefault(x => x.AusfinanzierungArt == top.AusfinanzierungArt);
        }

        /// <summary>
        /// Looks presets up by key, the form in which FuelleBipro receives a selection; a null,
        /// empty, blank or unknown key gives null.
        /// </summary>
        private static BT_AusfinanzierungArtInfo Create(String schluessel)
        {
            if (String.IsNullOrWhiteSpace(schluessel))
                return null;

            return Alle().FirstOrDefault(x => x.Schluessel == schluessel);
        }

        #endregion // static access

        #region static BIPRO

        public static void FuelleBipro(String auswahl, BT_TarifOptimierung top)
        {
            if (top == null)
                return;
            // An empty or unrecognised selection clears the stored kind rather than keeping the
            // previous value.
            BT_AusfinanzierungArtInfo info = Create(auswahl);
            if (info == null)
                top.AusfinanzierungArt = null;
            else
                top.AusfinanzierungArt = info.AusfinanzierungArt;
        }

        #endregion // static BIPRO
    }
}
