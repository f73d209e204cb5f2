/*
 * Each static property builds and returns a new field description for one input field of the
 * accident insurance, keyed by a constant from BT_UnfallErfassungsfeldSchluessel. No state is held
 * between calls, so a caller may change the returned object without affecting later callers. The
 * selection fields for duration, dynamics and disability base sum take their options from the
 * matching Liste() call and use the first option as their default. Risk group and Aktiv-Schaden
 * Hilfe read their values from BT_Unfall on every access.
 */
using System.Collections.Generic;
using SYRIVO.Net.DM.Schnittstelle;

namespace Unfall
{
    /// <summary>
    /// Factory für die Erfassungsfelder der Unfallversicherung
    /// </summary>
    public class BT_UnfallEFIFactory
    {
        #region Handwerkerschutz
        /// <summary>
        /// Schutz für Handwerkerschutz
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> HandwerkerSchutzEFI
        {
            get
            {
                // Built directly rather than through BT_ErfassungsfeldFabrik: an optional nullable
                // yes/no field that starts as false.
                var erfInfo = new BT_ErfassungsfeldInfo<bool?>();
                erfInfo.Schluessel = BT_UnfallErfassungsfeldSchluessel.Handwerkerschutz;
                erfInfo.AnzeigeText = "Versichern";
                erfInfo.StandardWert = false;
                erfInfo.PflichtFeld = false;
                // Set on this field and on the duration, dynamics and base-sum fields, but not on
                // the risk group, Aktiv-Schaden or maximum-sum fields.
                erfInfo.UpdateNoetig = true;
                return erfInfo;
            }
        }
        #endregion
        #region DauerHandwerkerSchutz
        /// <summary>
        /// Versicherungsdauer in Jahren
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> DauerHandwerkerEfi
        {
            get
            {
                // The description passed here is replaced as display text right after, with
                // "Dauer" shown next to the unit "Jahren".
                var erfInfo = BT_ErfassungsfeldFabrik.InfoComboBoxPflicht(BT_UnfallErfassungsfeldSchluessel.Dauer, "Versicherungsdauer in Jahren", BT_DauerHandwerkerschutzInfo.Liste());
                erfInfo.AnzeigeText = "Dauer";
                erfInfo.Einheit = "Jahren";
                erfInfo.UpdateNoetig = true;
                // Takes the first option as the default, so BT_DauerHandwerkerschutzInfo.Liste()
                // must return at least one entry.
                erfInfo.StandardWert = erfInfo.AuswahlListe[0].Wert;
                return erfInfo;
            }
        }
        #endregion

        #region Risikogruppe
        /// <summary>
        /// Risikogruppe
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> RisikogruppeEFI
        {
            get
            {
                // The list holds only the current risk group, so the selection offers that single
                // value and the default equals it.
                string risikogruppe = BT_Unfall.GetRisikogruppe();
                List<string> auswahlListe = new List<string>();
                auswahlListe.Add(risikogruppe);
                BT_ErfassungsfeldInfo<string> erfInfo = BT_ErfassungsfeldFabrik.InfoComboBoxPflicht(
                    BT_UnfallErfassungsfeldSchluessel.Risikogruppe, "Risikogruppe", auswahlListe);
                erfInfo.StandardWert = risikogruppe;
                return erfInfo;
            }
        }

        #endregion
        #region Aktiv-Schaden Hilfe
        /// <summary>
        /// Aktiv-Schaden Hilfe
        /// </summary>
        public static BT_ErfassungsfeldInfo<decimal?> AktivSchadenEFI
        {
            get
            {
                var erfInfo = BT_ErfassungsfeldFabrik
                    .InfoDecimal(BT_UnfallErfassungsfeldSchluessel.Aktivschaden,
                                     "Aktiv-Schaden Hilfe");
                // The default is fetched from BT_Unfall each time the getter runs, not cached.
                erfInfo.SetStandardWert(BT_Unfall.GetAktivschadenHilfe());
                // Kennzeichen setzen auf länger bearbeiten
                erfInfo.Kennzeichen = BT_Kennzeichen.UeberDieGanzeBreite;
                // The format "###0" shows whole numbers without grouping, so 12500.6 is displayed
                // as 12501.
                erfInfo.AnzeigeFormat = "###0";
                return erfInfo;
            }
        }
        #endregion

        #region DynamikHandwerkerSchutz
        public static BT_ErfassungsfeldInfo<string> DynamikHandwerkerschutzEfi
        {
            get
            {
                // An empty description is passed, and the visible text is set on the next line.
                var erfInfo = BT_ErfassungsfeldFabrik.InfoComboBoxPflicht(BT_UnfallErfassungsfeldSchluessel.DynamikHandwerkerschutz, ""
                    , BT_DynamikHandwerkerInfo.Liste());
                erfInfo.AnzeigeText = "Dynamikvariante";
                erfInfo.UpdateNoetig = true;
                // As with the duration field, the first option becomes the default, so the list
                // must not be empty.
                erfInfo.StandardWert = erfInfo.AuswahlListe[0].Wert;
                return erfInfo;
            }
        }
        #endregion
        #region InvaliditaetGrundsumme
        /// <summary>
        /// Invaliditaet-Grundsumme in EUR
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> InvaliditaetGrundsummeEfi
        {
            get
            {
                var erfInfo = BT_ErfassungsfeldFabrik.InfoComboBoxPflicht(BT_UnfallErfassungsfeldSchluessel.InvaliditaetGrundsumme, ""
                    , BT_InvaliditaetInfo.Liste());
                erfInfo.AnzeigeText = "Invalidität Grundsumme";
                erfInfo.Einheit = "EUR";
                erfInfo.UpdateNoetig = true;
                erfInfo.StandardWert = erfInfo.AuswahlListe[0].Wert;
                return erfInfo;
            }
        }
        #endregion
        #region InvaliditaetHoechstsumme
        /// <summary>
        /// Invaliditaet-Höchstsumme
        /// </summary>
        public static BT_ErfassungsfeldInfo<decimal?> InvaliditaetHoechstsummeEfi
        {
            get
            {
                // Unlike the base sum, this amount field gets no default value and no update flag.
                var erfInfo = BT_ErfassungsfeldFabrik.InfoDecimal(BT_UnfallErfassungsfeldSchluessel.InvaliditaetHoechstsumme
                                     , "Höchstsumme");
                erfInfo.Kennzeichen = BT_Kennzeichen.UeberDieGanzeBreite;
                erfInfo.AnzeigeFormat = "###0";
                return erfInfo;
            }
        }
        #endregion
    }
}
