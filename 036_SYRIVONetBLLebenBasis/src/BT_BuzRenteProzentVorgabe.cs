using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Version;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;
namespace SYRIVO.Net.BL.LebenBasis
{
    public class BT_BuzRenteProzentVorgabe : BT_LebenPruefung
    {
        private const string Feldtext = "Einschlussprozentsatz der BUZ-Rente";

        public const decimal Min = 0.01M;
        public const decimal Max = 999M;

        public BT_BuzRenteProzentVorgabe(BT_Produkt _lebenProdukt, BT_TarifBegrenzungen _tarifBegrenzungen, IBT_Benutzer _aktuellerBenutzer, BT_List<BT_Partner> _partnerListe, Modul _modul)
            : base(_lebenProdukt, _tarifBegrenzungen, _aktuellerBenutzer, _partnerListe, _modul)
        {
        }

        /// <summary>
        /// Prüfung, ob der Prozentsatz der BUZ-Rente den Höchstwert überschreitet.
        /// </summary>
        /// <param name="_lebenProdukt"></param>
        /// <param name="_buz"></param>
        /// <param name="_person"></param>
        /// <returns></returns>
        public static IBT_Meldung PruefeBuzVorgabewert(BT_Produkt _lebenProdukt, BT_ArbeitskraftAbsicherung _buz, BT_Person _person)
        {
            // Premium waiver riders carry no pension percentage, so there is nothing to check.
            if (_buz.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Beitragsbefreiung) { return null; }

            // Keine VorgabeBerechnung => keine Prüfung erforderlich.
            if (_lebenProdukt.VorgabeBerechnung.Where(x => x.Kontext == BT_EnumVorgabeBerechnungKontextBasis.ArbeitskraftAbsicherung && x.ArtID == BT_EnumVorgabeBerechnungBasis.GarantierteRente).Count() == 0) { return null; }

            // Unlike GetBuzRenteProzentwert, this takes the first entry with an object ID whatever
            // its unit; the upper limit is checked only if that entry has the percentage unit.
            var vorgabe = _buz.VersicherungssummeOderLeistung.FirstOrDefault(x => x.ObjektID != null);

            // A preset calculation exists but no entry carries an object ID, which is an
            // inconsistent state, so this throws instead of returning a message.
            if (vorgabe == null) throw new Exception("Interner Fehler:\nFehler in SYRIVO.Net.BL.Leben.BT_Leben.PruefeBuzVorgabewert: Kein VsOL-Objekt mit Objekt-ID aus der VorgabeBerechnung in der BUZ.");

            // Only the upper limit is reported as an error here; values below Min are corrected in
            // KorrekturProPerson.
            if (vorgabe.Werteinheit == BT_ST_Werteinheit.Prozent_10 && vorgabe.Wert > BT_BuzRenteProzentVorgabe.Max)
            {
                return BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Fehlernummer, "Der Maximale Prozentsatz der BUZ beträgt 999.");
            }

            return null;
        }

        /// <summary>
        /// Korrigiert den VP-Einschlussprozentsatz der BU auf die zulässigen Grenzen.
        /// </summary>
        /// <param name="_meldung"></param>
        /// <returns></returns>
        public bool KorrigiereBuzRenteProzentVorgabeVP(out IBT_Meldung _meldung)
        {
            IBT_Meldung meldung = null;

            List<BT_EnumUnfaehigkeitsZusatzAuspraegungBasis> alleAuspraegungen = BT_BULeistungsumfangInfo.AlleAuspraegungen(this.Lebenprodukt).ToList();
            // The first correction that fires ends the run, and its hint is returned together with
            // true.
            if (this.KorrekturProPerson(this.VP, alleAuspraegungen, out _meldung)) { return true; }

            _meldung = meldung;
            return false;
        }

        /// <summary>
        /// Korrigiert den MVP-Einschlussprozentsatz der BU auf die zulässigen Grenzen.
        /// </summary>
        /// <param name="_meldung"></param>
        /// <returns></returns>
        public bool KorrigiereBuzRenteProzentVorgabeMVP(out IBT_Meldung _meldung)
        {
            IBT_Meldung meldung = null;

            List<BT_EnumUnfaehigkeitsZusatzAuspraegungBasis> alleAuspraegungen = BT_BULeistungsumfangInfo.AlleAuspraegungen(this.Lebenprodukt).ToList();
            if (this.KorrekturProPerson(this.MVP, alleAuspraegungen, out _meldung)) { return true; }

            _meldung = meldung;
            return false;
        }

        /// <summary>
        /// Returns true and a hint message once a value has been set to a limit. Returns false with
        /// no message when the person or the pension rider is missing or the value is already
        /// within Min..Max.
        /// </summary>
        private bool KorrekturProPerson(BT_Person _person, List<BT_EnumUnfaehigkeitsZusatzAuspraegungBasis> _alleAuspraegungen, out IBT_Meldung _meldung)
        {
            if (_person == null)
            {
                _meldung = null;
                return false;
            }

            BT_ArbeitskraftAbsicherung buz = Lebenprodukt.GetBuzRente(_person);
            if (buz != null)
            {
                // The entry must have both the percentage unit and an object ID; entries without
                // an ID are ignored here.
                BT_VersicherungssummeOderLeistung vsol = buz.VersicherungssummeOderLeistung.FirstOrDefault(_x => _x.Werteinheit == BT_ST_Werteinheit.Prozent_10 && _x.ObjektID != null);
                bool vsolPapierkorb = buz.VersicherungssummeOderLeistung.Any(_x => _x.Werteinheit == BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20 && _x.ObjektID != null);

                string zusatz = "Einschlussprozentsatz der BUZ-Rente " + PersonZusatz(_person);

                // No percentage entry and no euro entry means no value has been given, so
                // Min is set. An existing euro entry suppresses this correction.
                if (vsol == null && !vsolPapierkorb)
                {
                    SetBuzRenteProzentwert(BT_BuzRenteProzentVorgabe.Min, Lebenprodukt, _person, _alleAuspraegungen);

                    string meldungN = String.Format(BL.LebenBasis.Properties.Resources.HinweisKorrekturProzent, zusatz, BT_BuzRenteProzentVorgabe.Min);

                    _meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetHinweismeldungInnerhalbKorrekturFunktionen(meldungN);
                    return true;
                }
                else if (vsol != null)
                {
                    if (vsol.Wert < BT_BuzRenteProzentVorgabe.Min)
                    {
                        SetBuzRenteProzentwert(BT_BuzRenteProzentVorgabe.Min, Lebenprodukt, _person, _alleAuspraegungen);

                        string meldungN = String.Format(BL.LebenBasis.Properties.Resources.HinweisKorrekturProzent, zusatz, BT_BuzRenteProzentVorgabe.Min);

                        _meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetHinweismeldungInnerhalbKorrekturFunktionen(meldungN);
                        return true;
                    }
                    else if (vsol.Wert > BT_BuzRenteProzentVorgabe.Max)
                    {
                        SetBuzRenteProzentwert(BT_BuzRenteProzentVorgabe.Max, Lebenprodukt, _person, _alleAuspraegungen);

                        // Hinweismeldung
                        string meldungN = String.Format(BL.LebenBasis.Properties.Resources.HinweisKorrekturProzent, zusatz, BT_BuzRenteProzentVorgabe.Max);

                        _meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetHinweismeldungInnerhalbKorrekturFunktionen(meldungN);
                        return true;
                    }
                }
            }

            _meldung = null;
            return false;
        }

        /// <summary>
        /// Prozent wird falls noch nicht vorhanden gesetzt, falls vorhanden geändert.
        /// (Auch wenn null, dann wird bestimmt, dass überhaupt kein Zusatz gewünscht ist.)
        /// Die erste VsoL (falls mehr als eine gesetzt) wird gesetzt.
        /// </summary>
        /// <param name="_buzVorgabe"></param>
        /// <param name="_produkt"></param>
        /// <param name="_person"></param>
        /// <param name="_alleBuzAuspraegungen"></param>
        public static void SetBuzRenteProzentwert(decimal? _buzVorgabe, BT_Produkt _produkt, BT_Person _person, List<BT_EnumUnfaehigkeitsZusatzAuspraegungBasis> _alleBuzAuspraegungen)
        {
            if (_produkt == null) { return; }
            BT_Elementarprodukt hv = _produkt.GetHauptVersicherung();
            List<BT_ArbeitskraftAbsicherung> buzlist = _produkt.GetArbeitskraftAbsicherungen(_alleBuzAuspraegungen, _person);
            if (buzlist == null || buzlist.Count == 0) { return; }

            // Only pension riders are changed; premium waiver riders in the same list are left as
            // they are.
            foreach (BT_ArbeitskraftAbsicherung buz in buzlist.Where(_buz => _buz.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Rente))
            {
                if (buz.VersicherungssummeOderLeistung.Count == 0)
                {
                    // Falls noch keine VsOL angelet ist, erstmal anlegen,
                    // da sonst die Zahlweise aus der Hauptversicherung nicht übernommen wird.
                    // Und nur für einen wert > 0 - und im Rest wird ja der Wert auf die Grenzen geprüft.
                    if ((_buzVorgabe ?? 0) > 0)
                    {
                        // Only a value above zero creates a new entry; null or zero leaves an
                        // empty list, so no value is stored and the rider is treated as not
                        // wanted.
                        buz.VersicherungssummeOderLeistung.Add(new BT_VersicherungssummeOderLeistung { Werteinheit = BT_ST_Werteinheit.Prozent_10 });
                    }
                }

                // Zahlweise wird aus der HV in den Zusatz rein gesetzt.
                // Bei Änderung in der Hauptversicherung wird die Methode ebenfalls wieder aufgerufen
                // und dann wird neu gesetzt.
                // Das entspricht der Kopierung des alten Verhaltens.
                buz.GewuenschteZahlungsweise = hv.GewuenschteZahlungsweise;
                // The payment frequency is copied from the main policy on every call, so calling
                // this again after the main policy changes brings the rider back in line.
                buz.SetZahlweise(hv.GetZahlweise());

                // Only the first entry is written, even when the rider holds several.
                var vsol = buz.VersicherungssummeOderLeistung.FirstOrDefault();
                if (vsol != null)
                {
                    // The value is written unchanged, including zero or null; the range is
                    // enforced only in KorrekturProPerson, which raises values below Min to Min
                    // and values above Max to Max.
                    vsol.Wert = _buzVorgabe; // 195364 Wenn in Maske eine 0 eingegeben wird, wird 0 hier gesetzt
                    vsol.Auszahlungsweise = BT_ST_Zahlungsweise.Jaehrlich_1;
                    // The unit is set only when the value is null, so an existing entry that gets
                    // a non-null value keeps whatever unit it already had.
                    if (vsol.Wert == null)
                    {
                        vsol.Werteinheit = BT_ST_Werteinheit.Prozent_10;
                    }
                }
            }
        }

        /// <summary>
        /// Gibt den Prozentwert aus der BUZ-Rente aus
        /// </summary>
        /// <param name="_produkt"></param>
        /// <param name="_person"></param>
        /// <param name="_alleBuzAuspraegungen"></param>
        /// <returns></returns>
        public static decimal? GetBuzRenteProzentwert(BT_Produkt _produkt, BT_Person _person, List<BT_EnumUnfaehigkeitsZusatzAuspraegungBasis> _alleBuzAuspraegungen)
        {
            // Only the first pension rider of the person is read, which matches the entry that
            // SetBuzRenteProzentwert writes when there is a single rider.
            BT_ArbeitskraftAbsicherung buz = _produkt.GetArbeitskraftAbsicherungen(_alleBuzAuspraegungen, _person).FirstOrDefault(_buz => _buz.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Rente);
            if (buz == null || buz.VersicherungssummeOderLeistung == null)
            {
                return null;
            }
            BT_VersicherungssummeOderLeistung vsol = buz.VersicherungssummeOderLeistung.FirstOrDefault(_x => _x.Werteinheit == BT_ST_Werteinheit.Prozent_10 && _x.ObjektID != null);
            // Returns null when the rider has no entry that has both the percentage unit and an
            // object ID, the same as when there is no pension rider at all.
            if (vsol == null) { return null; }
            return vsol.Wert;
        }
    }
}
