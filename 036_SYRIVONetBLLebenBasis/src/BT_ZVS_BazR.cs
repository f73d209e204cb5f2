using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.BL.LebenBasis.Properties;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Version;

namespace SYRIVO.Net.BL.LebenBasis
{
    /// <summary>
    /// Abdeckung der Beruflichen Unfähigkeit einer versicherten Person durch Rentenzahlung.
    /// </summary>
    public class BT_ZVS_BazR : BT_LebenPruefung
    {
        #region Konstante

        /// <summary>
        /// Technische Bezeichnung des Tarifs.
        /// </summary>
        public const string Tarifbezeichnung = "BAZ-R";

        /// <summary>
        /// Dies ist die Feldbezeichnung des Bausteins/der Bausteine.
        /// Der Wert wird in <see cref="BT_LebenPossibleBausteine"/> genutzt, um alle ZVs zu bestimmen.
        /// Der Tarifrechner (sofern das Attribut gesetzt ist) gibt Auswahllisten mit diesen Bezeichnungen zurück.
        /// </summary>
        public const string Feldtext = "Zusatzversicherung";

        #endregion

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="_lebenProdukt">BT_Net Produkt.</param>
        /// <param name="_tarifBegrenzungen">Begrenzungen für Prüfungen.</param>
        /// <param name="_aktuellerBenutzer">Angemeldeter Sachbearbeiter.</param>
        /// <param name="_partnerListe">Liste aller BT_Net Partner, die an diesem Geschäftsprozess beteiligt sind.</param>
        /// <param name="_modul">Version des aufgerufenen Moduls.</param>
        public BT_ZVS_BazR(BT_Produkt _lebenProdukt, BT_TarifBegrenzungen _tarifBegrenzungen, IBT_Benutzer _aktuellerBenutzer, BT_List<BT_Partner> _partnerListe, Modul _modul)
            : base(_lebenProdukt, _tarifBegrenzungen, _aktuellerBenutzer, _partnerListe, _modul)
        {
        }

        #region Pruefungen

        #region Tarifrechnung

        /// <summary>
        /// Prüft ob die Rente bei Beruflicher Unfähigkeit einer versicherten Person (BAZ-R) erlaubt ist.
        /// </summary>
        /// <param name="_produkt"> BT_Net Produkt. </param>
        /// <param name="_person"> BT_Net Person. </param>
        /// <param name="_zvsErlaubt">Liste mit allen gültigen Zusatzversicherungen für diesen Vertrag</param>
        /// <param name="_meldungsliste"> Eine Liste mit Meldungen. </param>
        /// <returns> true = Erlaubt.</returns>
        public static bool BazRErlaubt(BT_Produkt _produkt, BT_Person _person, List<BT_AuswahlEintrag<String>> _zvsErlaubt, List<IBT_Meldung> _meldungsliste = null)
        {
            // Null input returns false without adding a notice, so PruefeBaz finds no notice for
            // this add-on and goes on to the next one.
            if (_produkt == null) return false;
            if (_person == null) return false;
            if (_zvsErlaubt == null) return false;
            BT_MeldungsFactory meldungsFactory = BT_Singleton<BT_MeldungsFactory>.Instance;

            // Without a caller list, the notice is still built but is discarded, and only the
            // return value tells the result.
            if (_meldungsliste == null)
            {
                _meldungsliste = new List<IBT_Meldung>();
            }
            // The tariff counts as offered only if an entry has exactly the key "BAZ-R" and a
            // non-empty value. A matching key with an empty value is treated as not offered.
            if (!_zvsErlaubt.Any(_eintrag => _eintrag.Schluessel == Tarifbezeichnung && (!String.IsNullOrEmpty(_eintrag.Wert))))
            {
                // This is added as an Info notice. PruefeBaz in BT_ZVS_BazB raises it to an Error,
                // which stops further add-on checks.
                _meldungsliste.Add(meldungsFactory.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.BestandteilausschlussgrundText, Resources.HinweisBazRTarif));
                return false;
            }

            return true;
        }

        #endregion

        #endregion
    }
}
