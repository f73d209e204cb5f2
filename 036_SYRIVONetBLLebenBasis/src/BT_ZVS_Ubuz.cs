using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Version;
using SYRIVO.Net.BL.LebenBasis.Properties;

namespace SYRIVO.Net.BL.LebenBasis
{
    /// <summary>
    /// Zusatzversicherungsschutz (ZVS) für UBUZ/UBBE ("Unfall Beitragsbefreiung und/oder Unfall Rente", den bisherigen "Unfall Komfort Baustein")
    /// </summary>
    public class BT_ZVS_Ubuz : BT_LebenPruefung
    {
        #region Konstanten

        public const string Kurzbezeichnung = "UBUZ";
        /// <summary>
        /// Bezeichnung UBUZ (UnfallBeitragsbefreiungUndZusatzrente) mit Jahr
        /// </summary>
        public const string BezeichnungMitJahr = "UBUZ2015";

        #endregion

        #region Konstruktor

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="BT_ZVS_Ubuz"/>-Klasse.
        /// </summary>
        /// <param name="_lebenProdukt">Das zu prüfende Lebenprodukt.</param>
        /// <param name="_tarifBegrenzungen">Die Tarifbegrenzungen.</param>
        /// <param name="_aktuellerBenutzer">Der Benutzer, der das Produkt rechnen will.</param>
        /// <param name="_partnerListe">Die Partnerliste des Angebots.</param>
        /// <param name="_modul">Das aktuelle Modul.</param>
        public BT_ZVS_Ubuz(BT_Produkt _lebenProdukt, BT_TarifBegrenzungen _tarifBegrenzungen, IBT_Benutzer _aktuellerBenutzer, BT_List<BT_Partner> _partnerListe, Modul _modul)
            : base(_lebenProdukt, _tarifBegrenzungen, _aktuellerBenutzer, _partnerListe, _modul)
        {
        }

        #endregion

        #region statische Methoden

        /// <summary>
        /// Löscht den Unfall Rentabaustein.
        /// </summary>
        /// <param name="_produkt">Angebot (Lebenprodukt).</param>
        /// <param name="_person">Die Person.</param>
        public static void LoescheUBuz(BT_Produkt _produkt, BT_Person _person)
        {
            var setting = _produkt.GetArbeitskraftAbsicherungen(BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.UnfallBU_UBU, _person);
            if (setting == null)
            {
                // No UBU Absicherung for this person, so there is nothing to remove.
                return;
            }
            // Removing from Elementarprodukt while looping over setting only works as long as
            // GetArbeitskraftAbsicherungen returns a collection separate from Elementarprodukt.
            foreach (var arbeitskraftAbsicherung in setting)
            {
                // für den UBUZ gibt es keine VersicherungssummeOderLeistung, da die Nachversicherungsgarantien II nicht mehr möglich sind
                // wenn aber eine vorhanden sein sollte, dann auch löschen bzw. nullen
                var versSumme = arbeitskraftAbsicherung.VersicherungssummeOderLeistung.FirstOrDefault(_versSummeOderLeistung => _versSummeOderLeistung.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente);
                if (versSumme != null)
                {
                    // The Vorgabe is found through the ObjektID of the Leistung, so it has to be
                    // removed while the Leistung is still reachable; once the Absicherung is gone
                    // nothing points to it any more.
                    BT_VorgabeBerechnung vorgabe = _produkt.VorgabeBerechnung.FirstOrDefault(_vorgabe => _vorgabe.Kontext == BT_EnumVorgabeBerechnungKontextBasis.ArbeitskraftAbsicherung && _vorgabe.ArtID == BT_EnumVorgabeBerechnungBasis.GarantierteRente && _vorgabe.ReferenzAufObjektID == versSumme.ObjektID);
                    if (vorgabe != null)
                    {
                        _produkt.VorgabeBerechnung.Remove(vorgabe);
                    }
                }
                // Every UBU Absicherung of the person is removed, whether or not it had a
                // guaranteed pension.
                _produkt.Elementarprodukt.Remove(arbeitskraftAbsicherung);
            }
        }

        #endregion

        #region nicht statische Methoden
        /// <summary>
        /// Prüft, ob der Person der Unfall Rentenbaustein (UBUZ) hinzugefügt werden darf, wenn nein, wird der Grund in die Meldungsliste hineingeschrieben.
        /// </summary>
        /// <param name="_person">Der Partner der Person.</param>
        /// <param name="_zvsErlaubt">Gibt alle für die Produkt- unjd Partnerkombination verfügbaren Ausprägungen des Produktbausteins "Zusatzversicherungsschutz" ( <see cref="BT_EnumBesondereVereinbarung.ZusatzVersicherungsschutz"/>) zurück.</param>
        /// <param name="_istBUkompass">Gibt an, ob alternativ eine BUkompass-Fahrzeit-Faktura, d.h. eine eingeschränkte dynamische BU an den Stellen angeboten wird, wo sonst auch eine Standard-BU mit Fahrzeit-Faktura angeboten wird</param>
        /// <param name="_aktuellerBenutzer">Der eingeloggte Benutzer.</param>
        /// <param name="_meldungsliste">Die Meldungsliste die sich ggf, erweitert oder null, wenn das Hinzufügen von UBUZ möglich ist.</param>
        /// <returns>
        ///   <c>true</c> wenn der Person der UBUZ hinzugefügt werden darf, andernfalls <c>false</c>.
        /// </returns>
        // Nr. 53
        public bool UBuzErlaubt(BT_Person _person, List<BT_AuswahlEintrag<string>> _zvsErlaubt, bool _istBUkompass, IBT_Benutzer _aktuellerBenutzer, List<IBT_Meldung> _meldungsliste = null)
        {
            if (_zvsErlaubt == null)
            {
                // Without a list of allowed ZVS variants the rider is refused, and no message is
                // written.
                return false;
            }

            BT_MeldungsFactory meldungsfactory = BT_Singleton<BT_MeldungsFactory>.Instance;

            if (_meldungsliste == null)
            {
                // A missing message list is replaced by a local one, so the checks below can
                // always add to it; those messages are then not seen by the caller.
                _meldungsliste = new List<IBT_Meldung>();
            }

            // wird ein BUKompass angeboten anstelle der Fahrzeit, dann auch keine Bauzprozenteankreuzung anbieten
            if (_istBUkompass)
            {
                return false;
            }

            // The rider is refused for users who have the tariff right L_KeineUBuz, without a
            // message.
            if (_aktuellerBenutzer.IstTarifVorhanden(BT_Tarifezugriff.L_KeineUBuz))
            {
                return false;
            }

            // The fictitious entry age is checked against the range 14 to 55, both limits
            // included: ages 14 and 55 pass, 13 and 56 are rejected.
            int eintrittsalter = BT_EintrittsalterHV.EintrittsalterFiktiv(Lebenprodukt, _person);
            int mindesteintrittsalter = MindesteintrittsalterUbuz();
            if (eintrittsalter < mindesteintrittsalter)
            {
                _meldungsliste.Add(meldungsfactory.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.Pruefung_Eigensicherung, String.Format(Resources.HinweisUBuzMindesteintrittsalter, mindesteintrittsalter)));
                return false;
            }
            int hoechsteintrittsalter = HoechsteintrittsalterUBuz();
            if (eintrittsalter > hoechsteintrittsalter)
            {
                _meldungsliste.Add(meldungsfactory.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.Pruefung_Eigensicherung, String.Format(Resources.HinweisUBuzHoechsteintrittsalter, hoechsteintrittsalter)));
                return false;
            }

            // BUZ-Ablehnung
            var berufkriterien = BT_LebenBerufe.GetBerufkriterien(_person);
            // Without occupation criteria, the occupation rejection check is skipped and the
            // person may still pass.
            if (berufkriterien != null)
            {
                if (berufkriterien.BuzAblehnung == BT_BuzAblehnung.Ablehnen)
                {
                    _meldungsliste.Add(meldungsfactory.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.Pruefung_Eigensicherung, Resources.HinweisUBuzBeruf));
                    return false;
                }
            }
            // Pupils and students are refused without a message, even if their occupation is not
            // rejected.
            if (_person.IstBerufSchuelerStudentSchuelerBu())
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Mindesteintrittsalter für UBUZ
        /// </summary>
        public static int MindesteintrittsalterUbuz()
        {
            // The lower limit is included, so a person with entry age 14 may still get the rider.
            return 14;
        }
        // >>>>> Nr. 53
        /// <summary>
        /// Hoechsteintrittsalter für UBUZ
        /// </summary>
        public static int HoechsteintrittsalterUBuz()
        {
            // The upper limit is included, so a person with entry age 55 may still get the rider.
            return 55;
        }

        #endregion
        // <<<<< Nr. 53

        /// <summary>
        /// Sets BU rente UBUZ vorgabe.
        /// </summary>
        public static void SetUBuzVorgabeBuRente(decimal? _ubuzVorgabe, BT_Person _person, BT_Produkt _lebenProdukt)
        {
            if (_person == null)
            {
                return;
            }

            if (_lebenProdukt == null)
            {
                return;
            }

            var kapi = _lebenProdukt.GetHauptVersicherung();
            if (kapi == null)
            {
                return;
            }

            // wenn der Baustein noch nicht vorhanden ist, dann einfach negien
            var absicherung = _lebenProdukt.GetArbeitskraftAbsicherungen(BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.UnfallBU_UBU, _person).FirstOrDefault(_ubuz => _ubuz.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Rente);
            // Only the pension variant of the UBU rider is set here; if it does not exist, this
            // method adds nothing.
            if (absicherung == null)
            {
                return;
            }

            // An Absicherung without any Leistung gets an empty one, so the following code can
            // always take the first entry.
            if (absicherung.VersicherungssummeOderLeistung.Count == 0)
            {
                absicherung.VersicherungssummeOderLeistung.Add(new BT_VersicherungssummeOderLeistung());
            }

            // The payment mode is copied from the main insurance so the rider is paid together
            // with it.
            absicherung.GewuenschteZahlungsweise = kapi.GewuenschteZahlungsweise;
            absicherung.SetZahlweise(kapi.GetZahlweise());

            // Only the first entry is set; any further entries are left unchanged.
            var versSummeOderLeistung = absicherung.VersicherungssummeOderLeistung.FirstOrDefault();
            versSummeOderLeistung.ArtID = BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente;
            versSummeOderLeistung.Wert = _ubuzVorgabe;
            versSummeOderLeistung.Auszahlungsweise = BT_ST_Zahlungsweise.Monatlich_8;

            // Jährliche EinmalEINheit ist immer Euro
            if (versSummeOderLeistung.Wert != null)
            {
                // The unit and currency are only filled in when there is a pension value and no
                // unit has been set yet; an existing unit is never overwritten.
                if (versSummeOderLeistung.Werteinheit == null)
                {
                    versSummeOderLeistung.Werteinheit = BT_ST_Werteinheit.EinmalEinheit;
                    versSummeOderLeistung.Waehrung = BT_ST_Waehrungsschluessel.Euro;
                }
            }

            BT_VorgabeBerechnung vorgabe = null;
            if (_lebenProdukt.VorgabeBerechnung != null)
            {
                // The Vorgabe is matched to this entry only through ReferenzAufObjektID, so the
                // ObjektID of the Leistung is the link that must stay stable between calls.
                vorgabe = _lebenProdukt.VorgabeBerechnung.Where(_vorgabe => _vorgabe.Kontext == BT_EnumVorgabeBerechnungKontextBasis.ArbeitskraftAbsicherung && _vorgabe.ArtID == BT_EnumVorgabeBerechnungBasis.GarantierteRente && _vorgabe.ReferenzAufObjektID == versSummeOderLeistung.ObjektID).FirstOrDefault();
            }

            if (vorgabe == null)
            {
                // A new ObjektID is generated whenever no Vorgabe references the current entry, so
                // an entry whose Vorgabe was removed gets a fresh ID and a fresh Vorgabe.
                versSummeOderLeistung.ObjektID = Guid.NewGuid().ToString();
                BT_VorgabeBerechnung vorgabeHinzu = new BT_VorgabeBerechnung
                {
                    ArtID = BT_EnumVorgabeBerechnungBasis.GarantierteRente,
                    Kontext = BT_EnumVorgabeBerechnungKontextBasis.ArbeitskraftAbsicherung,
                    ReferenzAufObjektID = versSummeOderLeistung.ObjektID
                };
                // If the product has no Vorgabe list, the entry still receives its new ObjektID
                // but no Vorgabe is stored for it.
                if (_lebenProdukt.VorgabeBerechnung != null)
                {
                    _lebenProdukt.VorgabeBerechnung.Add(vorgabeHinzu);
                }
            }
        }
    }
}
