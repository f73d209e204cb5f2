/*
 * Manages the "SHR" rider, a non-main BT_ArbeitskraftAbsicherung of Art Rente and Auspraegung
 * DreadDisease_DD, on a life product. SHRErlaubt decides from a selection list whether the rider
 * may be combined. ErzeugeSHR adds the rider and, unless the product is Beitragsfrei_9, an SHB
 * premium waiver through BT_ZVS_SHB. LoescheSHR removes both kinds of entry together with the
 * VorgabeBerechnung entries that reference their values. An instance is used for correction: the
 * constructor caches the SHR entries of VP and MVP along with min/max bounds. The two Korrigiere
 * methods then move an out-of-range value to a bound and return a hint message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Schnittstelle;
using Version=SYRIVO.Net.Global.Version;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.LebenBasis.Properties;

namespace SYRIVO.Net.BL.LebenBasis
{
    public class BT_ZVS_SHR : BT_LebenPruefung
    {
        #region [+Konstanten]

        public const string Tarifbezeichnung = "SHR";
        public const string Feldtext = "SchnellHilfe-Rente-Zusatzversicherung";

        #endregion [-Konstanten]

        #region [+Properties]

        /// <summary>
        /// The Min/Max bounds are applied per person by the correction helpers. A null bound turns
        /// off the check against that bound.
        /// </summary>
        public Decimal? MinWertVP { get; set; }

        public Decimal? MaxWertVP { get; set; }

        public Decimal? MinProzentwertVP { get; set; }

        public Decimal? MaxProzentwertVP { get; set; }

        public Decimal? MinWertMVP { get; set; }

        public Decimal? MaxWertMVP { get; set; }

        public Decimal? MinProzentwertMVP { get; set; }

        public Decimal? MaxProzentwertMVP { get; set; }

        /// <summary>
        /// Looked up once in the constructor. Later changes to the product are not reflected here.
        /// </summary>
        public BT_ArbeitskraftAbsicherung SHRVP { get; set; }

        public SYRIVO.Net.DM.Bipro.Leben.BT_ArbeitskraftAbsicherung SHRMVP { get; set; }

        #endregion [-Properties]

        #region [+Konstruktoren]

        public BT_ZVS_SHR(BT_Produkt _lebenProdukt, BT_TarifBegrenzungen _tarifBegrenzungen, IBT_Benutzer _aktuellerBenutzer, BT_List<BT_Partner> _partnerListe, Version.Modul _modul)
            : base(_lebenProdukt, _tarifBegrenzungen, _aktuellerBenutzer, _partnerListe, _modul)
        {
            // The same value is used as both minimum and maximum, so the second check pins the
            // value to exactly 100. For example, 80 is raised to 100 and 150 is lowered to 100.
            var minWertProzent = 100;
            SHRVP = Lebenprodukt.GetSchnellHilfeRenteSHR(VP);
            SHRMVP = Lebenprodukt.GetSchnellHilfeRenteSHR(MVP);
            // VP and MVP get identical amount bounds. Only the maximum depends on the current
            // user.
            MinWertVP = BT_ZVS_SH.MinSummeSH();
            MaxWertVP = BT_ZVS_SH.MaxSummeSH(_aktuellerBenutzer);
            MinWertMVP = BT_ZVS_SH.MinSummeSH();
            MaxWertMVP = BT_ZVS_SH.MaxSummeSH(_aktuellerBenutzer);
            MinProzentwertVP = minWertProzent;
            MaxProzentwertVP = minWertProzent;
            MinProzentwertMVP = minWertProzent;
            MaxProzentwertMVP = minWertProzent;
        }

        #endregion [-Konstruktoren]

        #region [+Methoden]



   

        ///<summary>
        ///---------------------------------------------------------------------------------------
        /// Procedure 	: SHRErlaubt 
        /// DateTime  	: 23.10.2015 16:28
        /// Purpose 	: Kombinationsfähigkeit prüfen (gemäß Excel Algorithmus Zeile 103)
        ///---------------------------------------------------------------------------------------
        ///</summary>
        ///<param name="_meldung"> Referenz: Übergabeparameter: Meldung für Layout</param>
        public static Boolean SHRErlaubt(BT_Produkt _produkt, List<BT_AuswahlEintrag<String>> _zvsErlaubt, 
                                    out IBT_Meldung _meldung)
        {
            _meldung = null;
            // The rider is allowed only if an entry keyed "SHRZ-SHB" or "SHRZ-SHR" has a non-empty
            // Wert. Because && short-circuits, the Rentenbeginn check runs only after that test.
            // So when no such entry exists, _meldung stays null and the result is false.
            Boolean bRueckgabe = _zvsErlaubt.Any( _eintrag => (_eintrag.Schluessel == "SHRZ-SHB" || _eintrag.Schluessel == "SHRZ-SHR") 
                                                           && !String.IsNullOrEmpty(_eintrag.Wert))
                              && BT_ZVS_Buz.ZVSErlaubtRentenbeginn(_produkt.GetHauptVersicherung(), out _meldung, Tarifbezeichnung);
            return bRueckgabe;
        }
        

     
        ///<summary>
        ///---------------------------------------------------------------------------------------
        /// Procedure 	: GetUeberschussverwendungFuerSHR 
        /// DateTime  	: 23.10.2015 16:28
        ///---------------------------------------------------------------------------------------
        ///</summary>
        public static BT_EnumUeberschussverwendungBasis GetUeberschussverwendungFuerSHR(BT_Produkt _produkt, BT_Person _person)
        {
            var result = BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08;
            // The surplus use is taken from the entry returned by GetBuzRenteROderRaOderRd for the
            // person. If there is none, it falls back to Beitragsverrechnung_08.
            var lebensVersicherung = _produkt.GetBuzRenteROderRaOderRd(_person);
            if (lebensVersicherung != null)
            {
                result = lebensVersicherung.UeberschussverwendungVorLeistung;
            }

            return result;
        }


        /// <summary>
        ///--------------------------------------------------------------------------------
        ///	Methode 	:    	ErzeugeSHR
        ///	DateTime	:    	23.10.2015 15:44
        ///	Beschreibung:		erzeugt die dem Aufruf entsprechende BPKO
        ///--------------------------------------------------------------------------------
        /// </summary>
        public static void ErzeugeSHR(BT_Produkt _produkt, BT_Person _person, List<BT_EnumUnfaehigkeitsZusatzAuspraegungBasis> _alleAuspraegungen)
        {
            // If the person already has any DreadDisease_DD entry, of any Art (SHB included), the
            // method returns without adding anything. A repeated call therefore never adds a
            // second SHR.
            var dreadDesiseAbsicherung = _produkt.GetArbeitskraftAbsicherungen(BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.DreadDisease_DD, _person);
            if (dreadDesiseAbsicherung != null && dreadDesiseAbsicherung.Count() > 0)
            {
                return;
            }

            var shr = new BT_ArbeitskraftAbsicherung { Art = BT_EnumUnfaehigkeitsZusatzArtBasis.Rente, Auspraegung = BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.DreadDisease_DD };

            shr.VersichertePerson = new BT_VersichertePerson { PartnerID = _person.PartnerID };
            shr.IstHauptversicherung = false;
            shr.Produktgruppe = BT_ST_Produktgruppe.Sonstige_99;
            shr.Bezeichnung = Tarifbezeichnung;
            // Computed before the entry is added, so the lookup cannot find the new SHR itself.
            shr.UeberschussverwendungVorLeistung = GetUeberschussverwendungFuerSHR(_produkt, _person);
            var shrEp = shr;
            shrEp.Beginn_DateTime = _produkt.Beginn_DateTime;
            _produkt.Elementarprodukt.Add(shrEp);


            // Beim ausgehenden Produkt liegt noch keine Zahlungsweise vor, 
            // daher muss auch die entsprechende Abfrage angepasst werden.
            if ((_produkt.GewuenschteZahlungsweise == null) || (_produkt.GewuenschteZahlungsweise != BT_ST_Zahlungsweise.Beitragsfrei_9))
            {
                // The waiver step runs when the payment mode is missing or is anything other than
                // Beitragsfrei_9. A product that is free of premiums gets the SHR alone.
                var beitragsbefreiungElementarProdukt = _produkt.BeitragsbefreiungElementarProdukt(_alleAuspraegungen, _person);
                // A null result counts as having no DreadDisease_DD waiver, so an SHB is added in
                // that case too.
                if (beitragsbefreiungElementarProdukt == null || 
                    !beitragsbefreiungElementarProdukt.Any(ep => ep.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.DreadDisease_DD &&
                                                                 ep.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Beitragsbefreiung))
                {
                    // SetSHBTeilchen adds nothing when there is no main insurance. That is why the
                    // result is looked up again and checked for null.
                    BT_ZVS_SHB.SetSHBTeilchen(_produkt, _person);
                    var vorhandeneSHB = _produkt.GetBeitragsbefreiungSHB(_person);
                    if (vorhandeneSHB != null)
                    {
                        // The SHB gets the surplus use of the product's premium-waiver entry for
                        // the person, or Beitragsverrechnung_08 if there is none.
                        vorhandeneSHB.UeberschussverwendungVorLeistung = BT_ZVS_SHB.GetUeberschussverwendungFuerSHB(_produkt, _person);
                    }
                }
            }
        }

   



        /// <summary>
        ///--------------------------------------------------------------------------------
        ///	Methode 	:    	LoescheSHR
        ///	DateTime	:    	23.10.2015 15:44
        ///	Beschreibung:		entfernt die ZVS SHR aus der BPKO
        ///--------------------------------------------------------------------------------
        /// </summary>
        public static void LoescheSHR(BT_Produkt _produkt, BT_Person _person)
        {
            // Selects both the SHR (Rente) and the SHB (Beitragsbefreiung) entries of the person,
            // so deleting the SHR removes its waiver as well.
            var rentenElementarprodukte = _produkt.GetArbeitskraftAbsicherungen(BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.DreadDisease_DD, _person).Where(r =>
                r.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Rente || r.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Beitragsbefreiung);
            if (rentenElementarprodukte == null)
            {
                return;
            }

            // The ObjektIDs are gathered while the entries are removed. The matching
            // VorgabeBerechnung entries are deleted afterwards, in a second pass.
            var listeVorgabeID = new List<string>();
            foreach (var ep in rentenElementarprodukte)
            {
                // Values with a blank ObjektID are skipped and so cannot match any
                // VorgabeBerechnung entry.
                foreach (var vorgabe in ep.VersicherungssummeOderLeistung.Where(_objekt => !string.IsNullOrWhiteSpace(_objekt.ObjektID)))
                {
                    listeVorgabeID.Add(vorgabe.ObjektID);
                }

                _produkt.Elementarprodukt.Remove(ep);
            }

            foreach (var vorgabeID in listeVorgabeID)
            {
                // For each collected ID, at most one VorgabeBerechnung entry is removed: the first
                // whose ReferenzAufObjektID equals it.
                var vorgabeBerechnung = _produkt.VorgabeBerechnung.FirstOrDefault(_vorgabe => _vorgabe.ReferenzAufObjektID == vorgabeID);
                if (vorgabeBerechnung != null)
                {
                    _produkt.VorgabeBerechnung.Remove(vorgabeBerechnung);
                }
            }
        }

        /// <summary>
        /// Korrigiert einen nicht erlaubten Vorgabewert
        /// </summary>
        /// <returns>true bei Korrektur</returns>
        public Boolean KorrigiereSHRVorgabewertBzwProzentwertVP(out IBT_Meldung _meldung)
        {
            // At most one correction is made per call. The amount check comes first, and the
            // second check runs only if the first changed nothing.
            IBT_Meldung meldung = null;
            if (KorrekturVorgabeWertProPerson(VP, out _meldung, SHRVP, MinWertVP, MaxWertVP))
            {
                return true;
            }

            if (KorrekturProzentWertProPerson(VP, out _meldung, SHRVP, MinProzentwertVP, MaxProzentwertVP))
            {
                return true;
            }

            // If neither check corrected anything, _meldung ends as null.
            _meldung = meldung;
            return false;
        }



       /// <summary>
        /// Korrigiert einen nicht erlaubten Vorgabewert
        /// </summary>
        /// <returns>true bei Korrektur</returns>
        public Boolean KorrigiereSHRVorgabewertBzwProzentwertMVP(out IBT_Meldung _meldung)
        {
            // Same order as for VP, applied to MVP with SHRMVP and the MVP bounds.
            IBT_Meldung meldung = null;
            if (KorrekturVorgabeWertProPerson(MVP, out _meldung, SHRMVP, MinWertMVP, MaxWertMVP))
            {
                return true;
            }

            if (KorrekturProzentWertProPerson(MVP, out _meldung, SHRMVP, MinProzentwertMVP, MaxProzentwertMVP))
            {
                return true;
            }

            _meldung = meldung;
            return false;
        }
     

        /// <summary>
        /// Returns false with a null message when the person or the entry is null. Otherwise it
        /// reads the first value that has an ObjektID and Werteinheit
        /// WaehrungGemWaehrungsschluessel_20. It also notes whether any value with an ObjektID has
        /// Werteinheit Prozent_10.
        /// </summary>
        private static Boolean KorrekturProzentWertProPerson(BT_Person _person, out IBT_Meldung _meldung,
                                                     BT_ArbeitskraftAbsicherung _ep, Decimal? _minWert, Decimal? _maxWert)
        {
            if (_person == null)
            {
                _meldung = null;
                return false;
            }

            if (_ep != null)
            {
                var vorgabePerson = _ep.VersicherungssummeOderLeistung.FirstOrDefault(_x => _x.Werteinheit == BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20 && _x.ObjektID != null);
                var hatMonatsBetrag = _ep.VersicherungssummeOderLeistung.Any(_x => _x.Werteinheit == BT_ST_Werteinheit.Prozent_10 && _x.ObjektID != null);

                // If neither kind of value exists, the minimum is written through SetVorgabewert
                // and reported as a correction.
                if (vorgabePerson == null && !hatMonatsBetrag)
                {
                    BT_WeitereZvsBasis.SetVorgabewert(_minWert, _ep);
                    // The HinweisKorrekturProzent resource is filled with a fixed label and the
                    // value that was written.
                    var meldungstext = String.Format(Resources.HinweisKorrekturProzent, "SchnellHilfe-Rente-Zusatzversicherung SHR", _minWert);
                    _meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetHinweismeldungInnerhalbKorrekturFunktionen(meldungstext);
                    return true;
                }
                // If only a Prozent_10 value exists, nothing is checked here and the method
                // returns false.
                if (vorgabePerson != null)
                {
                    if (vorgabePerson.Wert < _minWert && vorgabePerson.Wert != null && _minWert != null)
                    {
                        BT_WeitereZvsBasis.SetVorgabewert(_minWert, _ep);
                        var meldungstext = String.Format(Resources.HinweisKorrekturProzent, "SchnellHilfe-Rente-Zusatzversicherung SHR", _minWert);
                        _meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetHinweismeldungInnerhalbKorrekturFunktionen(meldungstext);
                        return true;
                    }
                    // Example with both bounds at 100: a value of 150 fails the minimum test, then
                    // passes this one, so 100 is written and true is returned.
                    if (vorgabePerson.Wert > _maxWert && vorgabePerson.Wert != null && _maxWert != null)
                    {
                        BT_WeitereZvsBasis.SetVorgabewert(_maxWert, _ep);
                        var meldungstext = String.Format(Resources.HinweisKorrekturProzent, "SchnellHilfe-Rente-Zusatzversicherung SHR", _maxWert);
                        _meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetHinweismeldungInnerhalbKorrekturFunktionen(meldungstext);
                        return true;
                    }
                }
            }
            _meldung = null;
            return false;
        }

        /// <summary>
        /// Works like KorrekturProzentWertProPerson with the units swapped. The value checked is
        /// the first Prozent_10 entry with an ObjektID, and the presence check looks for currency
        /// entries. The message uses HinweisKorrekturEUR.
        /// </summary>
        private static Boolean KorrekturVorgabeWertProPerson(BT_Person _person, out IBT_Meldung _meldung, 
                                                             BT_ArbeitskraftAbsicherung _ep, Decimal? _minWert, Decimal? _maxWert)
        {
            if (_person == null)
            {
                _meldung = null;
                return false;
            }

            if (_ep != null)
            {
                var vorgabePerson = _ep.VersicherungssummeOderLeistung.FirstOrDefault(_x => _x.Werteinheit == BT_ST_Werteinheit.Prozent_10 && _x.ObjektID != null);
                var hatMonatsBetrag = _ep.VersicherungssummeOderLeistung.Any(_x => _x.Werteinheit == BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20 && _x.ObjektID != null);

                // If neither a Prozent_10 value nor a currency value with an ObjektID exists, the
                // minimum bound is written and reported.
                if (vorgabePerson == null && !hatMonatsBetrag)
                {
                    BT_WeitereZvsBasis.SetVorgabewert(_minWert, _ep);
                    var meldungstext = String.Format(Resources.HinweisKorrekturEUR
                        , "SchnellHilfe-Rente-Zusatzversicherung SHR", _minWert);
                    _meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetHinweismeldungInnerhalbKorrekturFunktionen(meldungstext);
                    return true;
                }
                if (vorgabePerson != null)
                {
                    // The bounds come from BT_ZVS_SH.MinSummeSH and MaxSummeSH. A value below the
                    // minimum is raised to it, and the maximum is checked only when the minimum
                    // test passes.
                    if (vorgabePerson.Wert < _minWert && vorgabePerson.Wert != null && _minWert != null)
                    {
                        BT_WeitereZvsBasis.SetVorgabewert(_minWert, _ep);
                        var meldungstext = String.Format(Resources.HinweisKorrekturEUR
                            , "SchnellHilfe-Rente-Zusatzversicherung SHR", _minWert);
                        _meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetHinweismeldungInnerhalbKorrekturFunktionen(meldungstext);
                        return true;
                    }
                    if (vorgabePerson.Wert > _maxWert && vorgabePerson.Wert != null && _maxWert != null)
                    {

                        BT_WeitereZvsBasis.SetVorgabewert(_maxWert, _ep);
                        var meldungstext = String.Format(Resources.HinweisKorrekturEUR
                            , "SchnellHilfe-Rente-Zusatzversicherung SHR", _maxWert);
                        _meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetHinweismeldungInnerhalbKorrekturFunktionen(meldungstext);
                        return true;
                    }
                }
            }
            _meldung = null;
            return false;
        }

        #endregion [-Methoden]
    }
}
