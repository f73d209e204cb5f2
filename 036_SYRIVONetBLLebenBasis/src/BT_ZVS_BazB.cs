using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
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
    /// Abdeckung der Beruflichen Unfähigkeit einer versicherten Person durch Beitragsbefreiung.
    /// </summary>
    public class BT_ZVS_BazB : BT_LebenPruefung
    {
        #region Konstante

        /// <summary>
        /// Technische Bezeichnung des Tarifs.
        /// </summary>
        public const string Tarifbezeichnung = "BAZ-B";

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
        public BT_ZVS_BazB(BT_Produkt _lebenProdukt, BT_TarifBegrenzungen _tarifBegrenzungen, IBT_Benutzer _aktuellerBenutzer, BT_List<BT_Partner> _partnerListe, Modul _modul)
            : base(_lebenProdukt, _tarifBegrenzungen, _aktuellerBenutzer, _partnerListe, _modul)
        {
        }

        #region Pruefungen

        #region Tarifrechnung

        /// <summary>
        /// Prüft ob die Beitragsbefreiung bei Beruflicher Unfähigkeit einer versicherten Person (BAZ-B) erlaubt ist.
        /// </summary>
        /// <param name="_produkt"> BT_Net Produkt. </param>
        /// <param name="_person"> BT_Net Person. </param>
        /// <param name="_zvsErlaubt">Liste mit allen gültigen Zusatzversicherungen für diesen Vertrag</param>
        /// <param name="_meldungsliste"> Eine Liste mit Meldungen. </param>
        /// <returns> true = Erlaubt.</returns>
        public static bool BazBErlaubt(BT_Produkt _produkt, BT_Person _person, List<BT_AuswahlEintrag<String>> _zvsErlaubt, List<IBT_Meldung> _meldungsliste = null)
        {
            // Null input returns false without adding a notice, so callers cannot tell it apart
            // from a refusal by its notices.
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
            // The tariff counts as offered only if an entry has exactly the key "BAZ-B" and a
            // non-empty value. A matching key with an empty value is treated as not offered.
            if (!_zvsErlaubt.Any(_eintrag => _eintrag.Schluessel == Tarifbezeichnung && (!String.IsNullOrEmpty(_eintrag.Wert))))
            {
                // This is added as an Info notice. PruefeBaz raises it to an Error before
                // returning it.
                _meldungsliste.Add(meldungsFactory.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.BestandteilausschlussgrundText, Resources.HinweisBazBTarif));
                return false;
            }

            return true;
        }

        #endregion

        #region Globale Pruefungen

        /// <summary>
        /// Führt Prüfungen für alle BAZ-Bausteine (Beitragsbefreiung und Rente) durch.
        /// </summary>
        /// <returns>Meldung oder null bei keinem Fehler</returns>
        public IBT_Meldung PruefeBaz()
        {
            List<BT_ArbeitskraftAbsicherung> alleBAZen = Lebenprodukt.GetBAZen();
            //Listing der Unfähigkeitsversicherungen
            if (alleBAZen == null || alleBAZen.Count == 0) return null;

            // The allowed list is computed once and shared by every add-on in the loop.
            List<BT_AuswahlEintrag<String>> zvsEintraege = BT_ZVSInfo.ZVSErlaubt(Lebenprodukt, TarifBegrenzungen);

            foreach (BT_ArbeitskraftAbsicherung _baz in alleBAZen)
            {
                //Die zum Baustein gehörende Person holen
                BT_VersichertePerson vp = _baz.VersichertePerson;
                // A missing insured person is treated as a data fault and throws, rather than
                // being reported as a notice.
                if (vp == null)
                {
                    throw new Exception("Interner Fehler:\nFehler in SYRIVO.Net.BL.Leben.BT_Leben.PruefeBaz: Keine Versicherte Person bei der BAZ erfasst.");
                }
                // SingleOrDefault throws if two persons share the same PartnerID, so the person
                // list must hold each partner only once.
                BT_Person person = PersonenListe.SingleOrDefault(_x => _x.PartnerID == vp.PartnerID);

                if (person == null)
                {
                    throw new Exception("Interner Fehler:\nFehler in SYRIVO.Net.BL.Leben.BT_Leben.PruefeBaz: Versicherte Person der BAZ steht nicht in PersonenListe.");
                }

                // A new list for each add-on keeps notices from an earlier person out of this
                // add-on's result.
                List<IBT_Meldung> meldungListe = new List<IBT_Meldung>();

                // Add-ons whose type is neither premium waiver nor pension pass without a check.
                // If a check returns false with an empty notice list, which happens on null input,
                // nothing is returned and the loop moves on to the next add-on.
                if ((_baz.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Beitragsbefreiung && !BazBErlaubt(Lebenprodukt, person, zvsEintraege, meldungListe)) ||
                    (_baz.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Rente && !BT_ZVS_BazR.BazRErlaubt(Lebenprodukt, person, zvsEintraege, meldungListe)))
                {
                    foreach (IBT_Meldung _meldung in meldungListe)
                    {
                        //Damit der Fehler zuerst angezeigt wird ist die Meldung immer eine Fehlermeldung
                        _meldung.ArtID = BT_ST_Meldungsart.Fehler;
                        // Only the first notice of the first failing add-on is returned, and the
                        // remaining add-ons are not checked.
                        return _meldung;
                    }
                }
            }

            return null;
        }

        #endregion

        #endregion
    }
}
