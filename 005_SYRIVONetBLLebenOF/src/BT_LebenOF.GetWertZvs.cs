/*
 * Reads and writes the values of input fields for a life product's supplementary covers, selected
 * by each field's key (Schluessel). GetWertZvs takes a product and person pair, picks the matching
 * case and returns a boxed value from helper classes, the product's cover list, the person's data
 * or the TAA module; a key that no case returns a value for yields null. SetWertInZvsObj checks
 * the runtime type of its argument and routes it to SetWertInHandwerkerSchutz, which changes the
 * sales product, or to SetWertFuerPersonInZVS. The BG-Scoring members cast an untyped argument to
 * a list of covers and pass it on to their typed variants.
 */
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.BestandsaktionLebenBasis;
using SYRIVO.Net.BL.Druckausgabesteuerung;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Komposit;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Meldung;
using System;
using System.Collections.Generic;
using System.Linq;
using Unfall;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

namespace SYRIVO.Net.BL.LebenOF
{
    public partial class BT_LebenOF : BT_Leben, IBT_Oberflaechensteuerung, IBT_Druck
    {
        /// <summary>
        /// Holt einen Wert aus den Einstellungsdaten
        /// </summary>
        /// <param name="_erfassungInfo"></param>
        /// <param name="_tupleProduktPerson"></param>
        /// <returns></returns>
        public object GetWertZvs(BT_ErfassungsfeldInfo _erfassungInfo, Tuple<BT_Produkt, BT_Person> _tupleProduktPerson)
        {
            // Both arguments are required; either one being null gives null before any key is
            // looked at.
            if (null == _erfassungInfo)
                return null;

            if (_tupleProduktPerson == null)
                return null;

            // Product and person are taken from the tuple as given, and every case below reads its
            // value from this pair.
            BT_Produkt _prod = _tupleProduktPerson.Item1;
            BT_Person _person = _tupleProduktPerson.Item2;

            string _adn = _erfassungInfo.Schluessel;
            // The key alone picks the value; callers get a boxed object whose type depends on the
            // case (bool, string, int?, decimal? or a helper object).
            switch (_adn)
            {
                // A BU rent product always counts as including Buz, so true is returned without
                // checking the product's covers.
                case "BuzEingeschlossen":
                    // bei einer BU-Rente ist die Buz immer aktiv
                    // es wird daher true angezeigt
                    if (BT_VorgabeArtInfo.VorgabeArtSchluessel(_prod) == BT_VorgabeArtInfo.BURente.Schluessel)
                        return true;

                    // For any other kind of preset, the answer depends on whether the product
                    // holds a cover for this person in one of the Buz forms listed in
                    // AlleBuzAuspraegungen.
                    return _prod.HatZvsArbeitskraftAbsicherung(this.AlleBuzAuspraegungen, _person);
                case "BuzVersicherungsschutzZulagenRente":
                    return BT_VorgabeArtZvsInfo.VorgabeArtText(_prod);                    
                case "BuzVersicherungsschutz":
                    return BT_BUVersicherungsSchutzInfo.Create(_prod, _person, this.AlleBuzAuspraegungen);
                case "BuzEndalterBeitragsbefreiungJahre":
                    return BT_ZVS_BuzB.GetBuzEndalterBeitragsbefreiung(_prod, _person, this.AlleBuzAuspraegungen);
                case "BuzEndalterRenteJahre":
                    return BT_ZVS_BuzR.GetBuzEndalterRente(_prod, _person, this.AlleBuzAuspraegungen);
                case "BuzVorgabeBuRente":
                    return BT_BuzRenteEurVorgabe.GetBuzRenteVorgabewert(_prod, _person, this.AlleBuzAuspraegungen);
                case "BuzVerlaengerteLeistungsdauerJN":
                    return BT_ZVS_BuzRa.GetBuzVerlaengerteLeistungsdauerJN(_prod, _person, this.AlleBuzAuspraegungen);
                case "BuzAnlageUeberschuesse":
                    return BT_ZVS_Buz.GetBuzAnlageUeberschuesse(_prod, _person, this.AlleBuzAuspraegungen);
                case "Berufsstand":
                    return _person.GetBerufsstand();
                case "AnteilKoerperlichTaetig":
                    // A null share leaves the switch through break and ends at the final return
                    // null.
                    var _koerperlichDec = _person.GetKoerperlichTaetig();
                    // The explicit int conversion drops any fractional part instead of rounding,
                    // so 37.8 becomes 37.
                    if (_koerperlichDec != null)
                        return (int)_koerperlichDec;
                    break;
                case "AnteilKaufmaennischTaetig":
                    var _nichtKoerperlichDec = _person.GetNichtKoerperlichTaetig();
                    if (_nichtKoerperlichDec != null)
                        return (int)_nichtKoerperlichDec;
                    break;
                case "BuzLeistungsstufeRente":
                    return BT_BULeistungsstufeRenteInfo.Create(_prod, _person, this.AlleBuzAuspraegungen);
                case "RentensteigerungBeiBuz":
                    // Only the first cover of type Rente among the person's Buz covers is used; if
                    // there is none, FirstOrDefault passes null to Create.
                    decimal? _rentensteigerungProzent = BT_RentensteigerungInfo.Create(_prod.GetArbeitskraftAbsicherungen(this.AlleBuzAuspraegungen, _person).FirstOrDefault(_buz =>
                        _buz.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Rente));

                    // A missing increase is shown as 0m, so this key never returns null, unlike
                    // BuzVorgabewertProzent.
                    if (!_rentensteigerungProzent.HasValue)
                        return 0m;

                    return _rentensteigerungProzent;
                case "BuzVorgabewertProzent":
                    // Same lookup as RentensteigerungBeiBuz, but a missing value stays null here.
                    return BT_RentensteigerungInfo.Create(_prod.GetArbeitskraftAbsicherungen(this.AlleBuzAuspraegungen, _person).FirstOrDefault(_buz =>
                        _buz.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Rente));
                case "BuzEndalterLeistungsstufe":
                    return BT_BULeistungsstufeRenteInfo.GetBuzEndalterLeistungsstufe(_prod, _person, this.AlleBuzAuspraegungen);
                case "BuzHoeheDerRente":
                    return BT_BUEinheitRenteInfo.Create(_prod, _person, this.AlleBuzAuspraegungen);
                // Both keys return the same value and ignore AlleBuzAuspraegungen.
                case "BuzLeistungsumfang":
                case "BuzLeistungsumfangZweitesProdukt":
                    return BT_ZVS_Buz.GetBuzLeistungsumfang(_prod, _person);
                case "BuzKarenzzeit":
                    // A new BT_Karenzzeit is built on each call from the instance's tariff limits,
                    // current user, partner list and TAA module, so no result is kept between
                    // calls.
                    return new BT_Karenzzeit(_prod, TarifBegrenzungen, AktuellerBenutzer, PartnerListe, GetModul(TAA), AlleBuzAuspraegungen).GetBuzKarenzzeit(_prod, _person);
                case "OptimierungBuzBasisRente":
                    return BT_OptimierungBuzInfoBasisRente.GetBuzOptimierung(_prod);
                case "AnzahlVollzeitMitarbeiter":
                    // Without occupation data the case breaks and the method returns null.
                    if (_person.Berufstaetigkeit != null)
                    {
                        return _person.Berufstaetigkeit.Mitarbeiteranzahl;
                    }
                    break;
                case "ArbeitsEinkommenGewinnBruttoJahr":
                    // The Count check keeps FirstOrDefault from yielding null on an empty list;
                    // only the first income entry is read, and later entries are ignored.
                    if (_person.Einkommen.Count > 0)
                    {
                        return _person.Einkommen.FirstOrDefault().Bruttojahreseinkommen;
                    }
                    break;
                case "ArbeitsEinkommenGewinnNettoJahr":
                    if (_person.Einkommen.Count > 0)
                    {
                        return _person.Einkommen.FirstOrDefault().Nettojahreseinkommen;
                    }
                    break;
                case "UeberschussAusBuz":
                    {
                        // The surplus text is taken from the BU rent cover and falls back to the
                        // premium waiver cover only when there is no rent cover.
                        BT_ArbeitskraftAbsicherung _buz = _prod.GetBuzRente(_person);
                        if (_buz == null)
                            _buz = _prod.GetBeitragsbefreiung(_person);

                        if (_buz != null)
                        {
                            BT_UeberschussInfo _ueberschuss = BT_UeberschussInfo.Create(_buz);
                            // If neither cover exists or Create gives null, the case breaks and
                            // ends in the final return null.
                            if (_ueberschuss != null)
                                return _ueberschuss.Text;
                        }

                        break;
                    }
                case "BUKombiMitSchnellHilfeVoreinstellung":
                    // True only when the person has both a Buz cover from AlleBuzAuspraegungen and
                    // a DreadDisease_DD cover.
                    return _prod.HatArbeitskraftAbsicherung(this.AlleBuzAuspraegungen, _person) && _prod.HatArbeitskraftAbsicherung(BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.DreadDisease_DD, _person);
                case "BUKombiMitSchnellHilfe":
                case "SchnellHilfeVersichertJN":
                    // Both keys report only whether the DreadDisease_DD cover exists for the
                    // person.
                    return _prod.HatArbeitskraftAbsicherung(BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.DreadDisease_DD, _person);
                case "Handwerkerschutz":
                    // Read from the TAA module, not from the product or person passed in.
                    return TAA.HatUnfallZusatzVersicherung();
                case "SchnellHilfeLeistung":
                    return BT_ZVS_SH.GetLeistung(_prod.GetSchnellHilfeSHOderSHR(_person));
                case "SchnellHilfeVorgabewert":
                    return BT_ZVS_SH.GetVorgabewertSH(_prod.GetSchnellHilfeSHOderSHR(_person));
                case "SchnellHilfeVorgabewertListe":
                    // Unlike SchnellHilfeVorgabewert, a missing preset value is replaced by zero
                    // here.
                    return BT_ZVS_SH.GetVorgabewertSH(_prod.GetSchnellHilfeSHOderSHR(_person)) ?? 0;
                case "SchnellHilfeEndalter":
                    // SH or SHR cover of the person; if there is none, no end age can be shown.
                    BT_ArbeitskraftAbsicherung _sh = _prod.GetSchnellHilfeSHOderSHR(_person);

                    if (_sh == null)
                        return null;

                    // Bei garantierter Rente wird kein Endalter angezeigt,
                    // wenn es das Endalter der Buz-Rente übersteigt
                    int? _shEndalter = _sh.Endalter;
                    // GetLeistung returns a string, so it is compared with the enum value's Wert
                    // converted to text.
                    if (BT_ZVS_SH.GetLeistung(_sh) == BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente.Wert.ToString())
                    {
                        int? _buzEndalter = BT_ZVS_BuzR.GetBuzEndalterRente(_prod, _person, this.AlleBuzAuspraegungen);

                        // Example: guaranteed rent with SH end age 67 and Buz rent end age 65
                        // gives null; with SH end age 60 the 60 is returned. If either end age is
                        // null, the SH end age is returned.
                        if (_shEndalter > _buzEndalter && _shEndalter.HasValue && _buzEndalter.HasValue)
                            return null;
                    }
                    return _shEndalter;
                case "KrankentagegeldJN":
                    // Checks in the TAA module whether the health add-on with the TG6 tariff ID is
                    // included for this person.
                    return TAA.KrankenZusatzEingeschlossen(BT_ZVS_TG6.GetTG6TarifID(), _person);
                case "BUKombiMitKrankentagegeldVoreinstellung":
                    // Only both presets being exactly true gives true; any other combination gives
                    // false.
                    if (Voreinstellungsdaten.BUZ == true && Voreinstellungsdaten.TA6 == true)
                        return true;
                    else
                        return false;
                case "KrankentagegeldVorgabewert":
                    // Reads the daily sickness benefit from the TAA module's health product, not
                    // from the product passed in.
                    return BT_ZVS_TG6.GetKrankentagegeldTG6Wert(TAA.GetKrankenProdukt());
                case "AnlageDerUeberschuesse":
                    return BT_WeitereZvsBasis.GetAnlageUeberschuesse(_prod, _person);

                // Unfall-Business-Sachen, auch in Form von Extension-Methoden implementiert

                case "UBuzEingeschlossen":
                    // Accident cases use the UnfallBU_UBU form alone instead of
                    // AlleBuzAuspraegungen.
                    return _prod.HatArbeitskraftAbsicherung(BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.UnfallBU_UBU, _person);
                case "UBuzHoeheDerRente":
                    // The form list has only UnfallBU_UBU, so other Buz forms of the product do
                    // not affect the rent amount.
                    return BT_BUEinheitRenteInfo.CreateUbuz(_prod, _person, new List<BT_EnumUnfaehigkeitsZusatzAuspraegungBasis> { BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.UnfallBU_UBU });
                case "UBuzVorgabewert":
                    var _unfallrenteUR = _prod.GetUnfallrenteUR(_person);
                    // Without an accident rent UR cover the case breaks and the method returns
                    // null.
                    if (_unfallrenteUR != null)
                    {
                        return BT_WeitereZvsBasis.GetVorgabewert(_unfallrenteUR);
                    }
                    break;
                case "UBuzEndalter":
                    // Only the first UnfallBU_UBU cover is used, and its end age may itself be
                    // null.
                    var _ubuzAblinehmer = _prod.GetArbeitskraftAbsicherungen(BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.UnfallBU_UBU, _person).FirstOrDefault();
                    if (_ubuzAblinehmer != null)
                        return _ubuzAblinehmer.Endalter;
                    else
                        return null;

                case "JahresbruttoAktuell":
                    // The three income keys are counted back from the product's start date: its
                    // year, the year before and two years before.
                    return _person.GetAktuellesEinkommenBruttoJahr(_prod.Beginn_DateTime);
                case "JahresbruttoVorjahr":
                    return _person.GetVorjahresEinkommenBruttoJahr(_prod.Beginn_DateTime);
                case "JahresbruttoVorvorjahr":
                    return _person.GetVorvorjahresEinkommenBruttoJahr(_prod.Beginn_DateTime);
                // Unknown keys give null at once.
                default:
                    return null;
            }

            // Reached only by cases that break because the value they need is missing.
            return null;
        }

        #region IBT_ORF_ZvsSetter-Members
        /// <summary>
        /// Holt einen Wert aus den ZVS-Auspraegungen des BG-Scorings
        /// </summary>
        /// <param name="_erfassungInfo"></param>
        /// <param name="_arbeitskraftabsicherungen"></param>
        /// <returns></returns>
        public object getWertBGScoringObj(BT_ErfassungsfeldInfo _erfassungInfo, object _arbeitskraftabsicherungen)
        {
            // The as cast turns any argument that is not a list of covers into null, and the typed
            // method then returns null.
            return GetWertBGScoring(_erfassungInfo, _arbeitskraftabsicherungen as List<BT_ArbeitskraftAbsicherung>);
        }

        /// <summary>
        /// Holt einen Wert aus den ZVS-Auspraegungen des BG-Scorings
        /// </summary>
        /// <param name="_erfassungInfo"></param>
        /// <param name="_arbeitskraftAbsicherungen"></param>
        /// <returns></returns>
        public object GetWertBGScoring(BT_ErfassungsfeldInfo _erfassungInfo, List<BT_ArbeitskraftAbsicherung> _arbeitskraftAbsicherungen)
        {
            // Both arguments must be set; with either one null the method returns null at once.
            if (null == _erfassungInfo)
                return null;

            if (_arbeitskraftAbsicherungen == null)
                return null;

            string _adn = _erfassungInfo.Schluessel;
            // After the checks, null is returned for every key.
            return null;
        }

        /// <summary>
        /// Setzt einen Wert in den ZVS-Auspraegungen des BG-Scorings
        /// </summary>
        /// <param name="_erfassungInfo"></param>
        /// <param name="_arbeitskraftabsicherungen"></param>
        public void SetWertBGScoringObj(BT_ErfassungsfeldInfo _erfassungInfo, object _arbeitskraftabsicherungen)
        {
            // An argument that is not a list of covers becomes null through the as cast, and the
            // typed method then returns without doing anything.
            SetWertFuerPersonBGScoring(_erfassungInfo, _arbeitskraftabsicherungen as List<BT_ArbeitskraftAbsicherung>);
        }
        
        /// <summary>
        /// Setzt einen Wert in den ZVS-Auspraegungen des BG-Scorings
        /// </summary>
        /// <param name="_erfassungInfo"></param>
        /// <param name="_arbeitskraftAbsicherungen"></param>
        public void SetWertFuerPersonBGScoring(BT_ErfassungsfeldInfo _erfassungInfo, List<BT_ArbeitskraftAbsicherung> _arbeitskraftAbsicherungen)
        {
            if (null == _erfassungInfo)
                return;

            if (_arbeitskraftAbsicherungen == null)
                return;

            // Fields marked so that their setter must not run are left alone.
            if (_erfassungInfo.IstSetterNichtAufrufen())
                return;

            string _adn = _erfassungInfo.Schluessel;
        }
        #endregion

        /// <summary>
        /// Setzt Werte im Handwerkerschutz
        /// </summary>
        /// <param name="_erfassungInfo"></param>
        public void SetWertInHandwerkerSchutz(BT_ErfassungsfeldInfo _erfassungInfo)
        {
            // Unlike the other setters, there is no null check for the field info here, and every
            // change goes to the instance's VerkaufsProdukt.
            string _adn = _erfassungInfo.Schluessel;
            BT_Verkaufsprodukt vp = this.VerkaufsProdukt;

            switch (_adn)
            {
                case "Handwerkerschutz":
                    // A field without a bool value leaves the cover unchanged.
                    bool? einschl = _erfassungInfo.WertBool();
                    if (einschl == null)
                        break;

                    // UBuz is removed before the Handwerkerschutz is added, as the two are not
                    // meant to exist together; the instance's LebenProdukt and VersichertePerson
                    // are used, not a caller's pair.
                    if (true == _erfassungInfo.WertBool())
                    {
                        // Wenn der Handwerkerschutz eingeschlossen werden soll, dann muss der UBuz gelöscht werden
                        BT_ZVS_Ubuz.LoescheUBuz(this.LebenProdukt, this.VersichertePerson);
                        BT_Unfall.handwerkerSchutzHinzufuegen(vp);
                    }
                    else
                        BT_Unfall.handwerkerschutzEntfernen(vp);
                    break;
                case "Dauer":
                    // The three remaining keys pass the field's text value and the sales product
                    // to the matching FuelleBipro; unknown keys change nothing.
                    BT_DauerHandwerkerschutzInfo.FuelleBipro(_erfassungInfo.WertText(), vp);
                    break;
                case "InvaliditaetGrundsumme":
                    BT_InvaliditaetInfo.FuelleBipro(_erfassungInfo.WertText(), vp);
                    break;
                case "DynamikHandwerkerschutz":
                    BT_DynamikHandwerkerInfo.FuelleBipro(_erfassungInfo.WertText(), vp);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Setzt Werte in den Einstellungsdaten
        /// </summary>
        /// <param name="_erfassungInfo"></param>
        /// <param name="_produktUndPerson"></param>
        public void SetWertInZvsObj(BT_ErfassungsfeldInfo _erfassungInfo, object _produktUndPerson)
        {
            // A BT_SUHVersicherung argument marks a Handwerkerschutz field; its object is not
            // used, only the sales product is written.
            if (_produktUndPerson is BT_SUHVersicherung)
            {
                SetWertInHandwerkerSchutz(_erfassungInfo);
            }
            else
            {
                // The as cast gives null if the argument is not a product and person tuple.
                var _produktUndPersonT = _produktUndPerson as Tuple<BT_Produkt, BT_Person>;
                // A null argument skips this block and reaches SetWertFuerPersonInZVS with a null
                // tuple.
                if ((_produktUndPerson != null) && (_produktUndPersonT == null))
                {
                    var _person = _produktUndPerson as BT_Person;
                    if (_person != null)
                    {
                        // A bare person is paired with the instance's LebenProdukt, so a single
                        // person can be passed in place of a tuple.
                        _produktUndPersonT = new Tuple<BT_Produkt, BT_Person>(LebenProdukt, _person);
                        SetWertFuerPersonInZVS(_erfassungInfo, _produktUndPersonT);
                    }
                    else
                    {
                        // Any other argument type is logged as an error and then thrown as a
                        // BT_Exception with the same message, so the caller must handle the
                        // exception.
                        BT_Exception bttException = new BT_Exception(
                            BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                                BT_ST_Meldungsart.BTApplikationsmeldung,
                                null, "setWertInZvsObj benötigt Tuple(BT_LebenProdukt, BT_Person)"), null);
                        Log4BT.Fehler(BT_LogBereich.Modul, bttException, "setWertInZvsObj benötigt Tuple(BT_LebenProdukt, BT_Person)");
                        throw bttException;
                    }
                }
                else
                    SetWertFuerPersonInZVS(_erfassungInfo, _produktUndPersonT);
            }
        }
    }
}
