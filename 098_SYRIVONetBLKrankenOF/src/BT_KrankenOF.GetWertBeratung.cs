/*
 * Supplies the value for each consultation field of the health insurance capture form, for one
 * person, by switching on the field's key. Most keys fetch a pro or contra reason with a fixed
 * category through GetGrundProAusEmpfehlung or GetGrundContraAusEmpfehlung and return its
 * Zustimmung or Beschreibung text. Other keys read from Beratungsdaten, from the first BT_Beratung
 * entry in Daten.ZusaetzlicheGeschaeftsvorgangDaten, or from the shared helper
 * BT_BasisOF.GetWertGeschaeftsvorgang. Contract-termination keys are routed by whether the
 * person's PartnerID matches the customer from getKunde. The customer's answers go through the
 * private helpers below, and other persons' answers go through the PartnerID-keyed variants. An
 * unknown key, or a lookup that finds nothing, ends in null, so the field stays empty.
 */
using System;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Kranken;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.BL.Basis.Auswahllisten;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.BasisOF;


namespace SYRIVO.Net.BL.KrankenOF
{
    /// <summary>
    /// KrankenOF
    /// </summary>
    public partial class BT_KrankenOF : BT_Kranken, IBT_Oberflaechensteuerung, IBT_Druck
    {
        #region "GetWert" Methode

        /// <summary>
        /// Liefert den Wert des entsprechenden Erfassungsfeldes zur Befüllung des Erfassungsformulars 
        /// durch den Erfassungssteuerungsassistenten.
        /// </summary>
        /// <param name="_erfassungsfeldInfo">Info des auszufüllenden Erfassungsfeldes des Erfassungsformulars</param>
        /// <param name="_person">Die <see cref="BT_Person"/>, für die der Wert ermittelt wird.</param>
        /// <returns>Wert, welcher im entsprechenden Feld angezeigt werden soll.</returns>
        private object GetWertBeratung(BT_ErfassungsfeldInfo _erfassungsfeldInfo, BT_Person _person)
        {
            // Without field info there is no key to switch on, so no value is produced.
            if (_erfassungsfeldInfo == null)
                return null;

            // This check comes before the switch, so keys that never use the person return null
            // when it is missing. Those are the Interesse, Sachkunde and conversation fields.
            if (_person == null)
                return null;

            // The key must match exactly, including case. A case that hits break, or a key with no
            // case at all, reaches the final return null.
            switch (_erfassungsfeldInfo.Schluessel)
            {
                // The text is a constant and does not depend on the person or any stored data.
                case "BeratungEmpfohleneAbsicherung":
                    return "siehe nebenstehendes Angebot";

                // Both keys give the same result. Unlike most pro cases below, they return the
                // reason's Beschreibung instead of its Zustimmung.
                case "EmpfohleneAbsicherungBegruendung":
                case "BeratungEmpfohleneAbsicherungBegruendung":
                    // The lookup uses the category for the recommended sum from the needs
                    // analysis. If the person has no reason in that category, the break leads to
                    // null.
                    BT_Grund grundPro = GetGrundProAusEmpfehlung(BT_ST_GrundPro.BedarfsanalyseSummeEmpfohlen, _person);
                    if (grundPro != null)
                        return grundPro.Beschreibung;
                    break;
                // From here on, each pro case differs only in the BT_ST_GrundPro category it
                // passes, and each returns that reason's Zustimmung text.
                case "BeratungBegruendungAusland":
                    BT_Grund grundProAuslandFamilie = GetGrundProAusEmpfehlung(BT_ST_GrundPro.KostenerstattungAuslandsreisekrankenversicherung, _person);
                    if (grundProAuslandFamilie != null)
                        return grundProAuslandFamilie.Zustimmung;
                    break;
                // The single-person and family foreign-travel keys below use different categories.
                // The same person can therefore get a different text for each.
                case "BeratungBegruendungAuslandEinzel":
                    BT_Grund grundProAuslandEinzel = GetGrundProAusEmpfehlung(BT_ST_GrundPro.Auslandskrankenversicherung_Einzelverschaffung, _person);
                    if (grundProAuslandEinzel != null)
                        return grundProAuslandEinzel.Zustimmung;
                    break;
                // This case uses the family variant of the foreign health insurance category.
                case "BeratungBegruendungAuslandFamilie":
                    BT_Grund grundProAuslandVerschaffung= GetGrundProAusEmpfehlung(BT_ST_GrundPro.Auslandskrankenversicherung_FamilienSolidarVerschaffung, _person);
                    if (grundProAuslandVerschaffung != null)
                        return grundProAuslandVerschaffung.Zustimmung;
                    break;
                // The Zusatz...Pro keys each map one supplementary module to its own category.
                // Several of these categories are used again later by other keys.
                case "BeratungZusatzBegruendungTagegeldPro":
                    BT_Grund grundProHT = GetGrundProAusEmpfehlung(BT_ST_GrundPro.Krankentagegeld, _person);
                    if (grundProHT != null)
                        return grundProHT.Zustimmung;
                    break;
                case "BeratungZusatzBegruendungZahnarztPro":
                    BT_Grund grundProZA = GetGrundProAusEmpfehlung(BT_ST_GrundPro.ergaenzendeZahnbehandlung, _person);
                    if (grundProZA != null)
                        return grundProZA.Zustimmung;
                    break;
                case "BeratungZusatzBegruendungAmalgamPro":
                    BT_Grund grundProAmalgam = GetGrundProAusEmpfehlung(BT_ST_GrundPro.Amalgamfuellung, _person);
                    if (grundProAmalgam != null)
                        return grundProAmalgam.Zustimmung;
                    break;
                case "BeratungZusatzBegruendungZahnProphylaxePro":
                    BT_Grund grundProZahn = GetGrundProAusEmpfehlung(BT_ST_GrundPro.GesundePraevention, _person);
                    if (grundProZahn != null)
                        return grundProZahn.Zustimmung;
                    break;
                case "BeratungZusatzBegruendungZuzahlungBrillePro":
                    BT_Grund grundProBrille = GetGrundProAusEmpfehlung(BT_ST_GrundPro.Augenheilmittel_Brille, _person);
                    if (grundProBrille != null)
                        return grundProBrille.Zustimmung;
                    break;
                case "BeratungZusatzBegruendungZuzahlungLaserAugePro":
                    BT_Grund grundProLaserAugen = GetGrundProAusEmpfehlung(BT_ST_GrundPro.Augenheilmittel_Augenlaser, _person);
                    if (grundProLaserAugen != null)
                        return grundProLaserAugen.Zustimmung;
                    break;
                case "BeratungZusatzBegruendungZuzahlungHoergeraetePro":
                    BT_Grund grundProHoerger = GetGrundProAusEmpfehlung(BT_ST_GrundPro.Hilfsmittel_Hoergeraete, _person);
                    if (grundProHoerger != null)
                        return grundProHoerger.Zustimmung;
                    break;
                // The category name is used as it stands.
                case "BeratungZusatzBegruendungIndividuelljalveNexPro":
                    BT_Grund grundIndividuelljalveNex = GetGrundProAusEmpfehlung(BT_ST_GrundPro.Zusatzbausteine_IndividuelljalveNex, _person);
                    if (grundIndividuelljalveNex != null)
                        return grundIndividuelljalveNex.Zustimmung;
                    break;
                case "BeratungZusatzBegruendungAlternativeMethodenPro":
                    BT_Grund grundProAlternativ = GetGrundProAusEmpfehlung(BT_ST_GrundPro.KostenerstattungAlternativeNaturheilkunde, _person);
                    if (grundProAlternativ != null)
                        return grundProAlternativ.Zustimmung;
                    break;
                case "BeratungZusatzBegruendungPflegetagegeldPro":
                    BT_Grund grundProPT = GetGrundProAusEmpfehlung(BT_ST_GrundPro.Pflegetagegeld, _person);
                    if (grundProPT != null)
                        return grundProPT.Zustimmung;
                    break;
                case "BeratungZusatzBegruendungKHTPro":
                    BT_Grund grundProKHT = GetGrundProAusEmpfehlung(BT_ST_GrundPro.Krankenhaustagegeld, _person);
                    if (grundProKHT != null)
                        return grundProKHT.Zustimmung;
                    break;
                case "BeratungZusatzBegruendungAmbulanteOpPro":
                    BT_Grund grundProAmbOp = GetGrundProAusEmpfehlung(BT_ST_GrundPro.ambulanteOPModul, _person);
                    if (grundProAmbOp != null)
                        return grundProAmbOp.Zustimmung;
                    break;
                case "BeratungZusatzBegruendung1Oder2BettZimmerPro":
                    BT_Grund grundPro1o2Bett = GetGrundProAusEmpfehlung(BT_ST_GrundPro.einoderZweibettZimmerModul, _person);
                    if (grundPro1o2Bett != null)
                        return grundPro1o2Bett.Zustimmung;
                    break;
                case "BeratungZusatzBegruendung2BettZimmerPro":
                    BT_Grund grundPro2Bett = GetGrundProAusEmpfehlung(BT_ST_GrundPro.ZweibettZimmerModul, _person);
                    if (grundPro2Bett != null)
                        return grundPro2Bett.Zustimmung;
                    break;
                case "BeratungZusatzBegruendungChefarztPro":
                    BT_Grund grundProChefarzt = GetGrundProAusEmpfehlung(BT_ST_GrundPro.Chefarztbehandlungsmodul, _person);
                    if (grundProChefarzt != null)
                        return grundProChefarzt.Zustimmung;
                    break;
                case "BeratungZusatzBegruendungRoomingInPro":
                    BT_Grund grundProRoomingIn = GetGrundProAusEmpfehlung(BT_ST_GrundPro.RoomingInModul, _person);
                    if (grundProRoomingIn != null)
                        return grundProRoomingIn.Zustimmung;
                    break;
                // The key names a two-bed room for accidents, but the category is the accident
                // coverage gap. BeratungBegruendungUnfall passes the same category, so both fields
                // show the same text.
                case "BeratungZusatzBegruendung2BettZimmerUnfallPro":
                    BT_Grund gprPro = GetGrundProAusEmpfehlung(BT_ST_GrundPro.Versorgungslücke_Unfall, _person);
                    if (gprPro != null)
                        return gprPro.Zustimmung;
                    break;
                case "BeratungZusatzBegruendungOptionsrechtAufVollPro":
                    BT_Grund gprPrromingIn = GetGrundProAusEmpfehlung(BT_ST_GrundPro.Bausteine_OptionsrechtAufModulVoll, _person);
                    if (gprPrromingIn != null)
                        return gprPrromingIn.Zustimmung;
                    break;
                case "BeratungZusatzBegruendungFoerderpflegePro":
                    BT_Grund gprPrFoerderpflege = GetGrundProAusEmpfehlung(BT_ST_GrundPro.Foerderpflege, _person);
                    if (gprPrFoerderpflege != null)
                        return gprPrFoerderpflege.Zustimmung;
                    break;
                case "BeratungZusatzBegruendungOsteopathiePhysikalischeLeistungen":
                    BT_Grund gprPrOsteopathiePhysikalischeLeistungen = GetGrundProAusEmpfehlung(BT_ST_GrundPro.OsteopathiePhysikalischeLeistungen, _person);
                    if (gprPrOsteopathiePhysikalischeLeistungen != null)
                        return gprPrOsteopathiePhysikalischeLeistungen.Zustimmung;
                    break;
                    // This key has no Beratung prefix but follows the same pro pattern.
                    case "SportmedizinischeUntersuchungenFitnessCheck":
                    BT_Grund gprPrSportmedizinischeUntersuchungenFitnessCheck = GetGrundProAusEmpfehlung(BT_ST_GrundPro.SportmedizinischeUntersuchungen___Fitness___CheckUp, _person);
                    if (gprPrSportmedizinischeUntersuchungenFitnessCheck != null)
                        return gprPrSportmedizinischeUntersuchungenFitnessCheck.Zustimmung;
                    break;
                // Switch sections share one scope, so this case assigns to the variable declared
                // in the Foerderpflege case. It passes the single-person foreign category, so this
                // field matches BeratungBegruendungAuslandEinzel.
                case "AbsicherungKrankheitAusland":
                    gprPrFoerderpflege = GetGrundProAusEmpfehlung(BT_ST_GrundPro.Auslandskrankenversicherung_Einzelverschaffung, _person);
                    if (gprPrFoerderpflege != null)
                        return gprPrFoerderpflege.Zustimmung;
                    break;
                case "BeratungBegruendungKrankenhausPro":
                    BT_Grund gprProKH = GetGrundProAusEmpfehlung(BT_ST_GrundPro.Versorgungslücke_Krankenhaus, _person);
                    if (gprProKH != null)
                        return gprProKH.Zustimmung;
                    break;
                // The general coverage-gap category, unlike the hospital gap and accident gap
                // variants above.
                case "BeratungBegruendungLuecke":
                    BT_Grund gprProKomplett = GetGrundProAusEmpfehlung(BT_ST_GrundPro.Versorgungslücke, _person);
                    if (gprProKomplett != null)
                        return gprProKomplett.Zustimmung;
                    break;
                case "BeratungBegruendungOptionsrecht":
                    BT_Grund gprProOptionsrecht = GetGrundProAusEmpfehlung(BT_ST_GrundPro.Optionsrecht, _person);
                    if (gprProOptionsrecht != null)
                        return gprProOptionsrecht.Zustimmung;
                    break;
                case "BeratungBegruendungHoerenUndSehen":
                    BT_Grund gprProHundS = GetGrundProAusEmpfehlung(BT_ST_GrundPro.Hilfsmittel_HoerenUndSehen, _person);
                    if (gprProHundS != null)
                        return gprProHundS.Zustimmung;
                    break;
                // The category is the same as in BeratungZusatzBegruendungAlternativeMethodenPro,
                // so both fields show the same Zustimmung.
                case "BeratungBegruendungAlternativeMedizin":
                    BT_Grund gprProAM = GetGrundProAusEmpfehlung(BT_ST_GrundPro.KostenerstattungAlternativeNaturheilkunde, _person);
                    if (gprProAM != null)
                        return gprProAM.Zustimmung;
                    break;
                case "BeratungBegruendungBeihilfeLuecke":
                    BT_Grund gprProBegreungBeihilfeLuecke = GetGrundProAusEmpfehlung(BT_ST_GrundPro.EmpfehlungZurAbsicherungDerBeihilfeluecke, _person);
                    if (gprProBegreungBeihilfeLuecke != null)
                        return gprProBegreungBeihilfeLuecke.Zustimmung;
                    break;
                // This is the contra counterpart of the previous case. It uses the same-named
                // category from BT_ST_GrundContra and GetGrundContraAusEmpfehlung.
                case "BeratungBegruendungBeihilfeLueckeContra":
                    BT_Grund gprContraBegreungBeihilfeLuecke = GetGrundContraAusEmpfehlung(BT_ST_GrundContra.EmpfehlungZurAbsicherungDerBeihilfeluecke, _person);
                    if (gprContraBegreungBeihilfeLuecke != null)
                        return gprContraBegreungBeihilfeLuecke.Zustimmung;
                    break;
                case "BeratungBegruendungAbsicherungRestkosten":
                    BT_Grund gprLAW = GetGrundProAusEmpfehlung(BT_ST_GrundPro.EmpfehlungZurAbsicherungDerRestkoten, _person);
                    if (gprLAW != null)
                        return gprLAW.Zustimmung;
                    break;
                // The category is the same as in BeratungZusatzBegruendungPflegetagegeldPro.
                case "BeratungBegruendungPflege":
                    BT_Grund gprProPe = GetGrundProAusEmpfehlung(BT_ST_GrundPro.Pflegetagegeld, _person);
                    if (gprProPe != null)
                        return gprProPe.Zustimmung;
                    break;
                case "BeratungBegruendungBeitragsbefreiung":
                    BT_Grund gprProPB = GetGrundProAusEmpfehlung(BT_ST_GrundPro.Beitragsbefreiung, _person);
                    if (gprProPB != null)
                        return gprProPB.Zustimmung;
                    break;
                // The category is the same as in BeratungZusatzBegruendungFoerderpflegePro.
                case "BeratungBegruendungPflegeNpv":
                    BT_Grund gprProPNPV = GetGrundProAusEmpfehlung(BT_ST_GrundPro.Foerderpflege, _person);
                    if (gprProPNPV != null)
                        return gprProPNPV.Zustimmung;
                    break;
                case "BeratungBegruendungFreieArztwahl":
                    BT_Grund gprProArzWahl = GetGrundProAusEmpfehlung(BT_ST_GrundPro.Modul_FreieArztwahl, _person);
                    if (gprProArzWahl != null)
                        return gprProArzWahl.Zustimmung;
                    break;
                case "BeratungBegruendungHausarztfunktion":
                    BT_Grund gprProHausarzt = GetGrundProAusEmpfehlung(BT_ST_GrundPro.ModulHausarztfunktion, _person);
                    if (gprProHausarzt != null)
                        return gprProHausarzt.Zustimmung;
                    break;
                // The reason category states that the existing cover is insufficient. It pairs
                // with BeratungBegruendungRisikoContra further down.
                case "BeratungBegruendungRisikoPro":
                    BT_Grund grundProRisiko = GetGrundProAusEmpfehlung(BT_ST_GrundPro.bisherigeVersorgungunzureichend, _person);
                    if (grundProRisiko != null)
                        return grundProRisiko.Zustimmung;
                    break;
                // The category is the same as in BeratungZusatzBegruendungKHTPro, under a second
                // key.
                case "BeratungBegruendungKrankenhaustagegeld":
                    BT_Grund grundProKHT2 = GetGrundProAusEmpfehlung(BT_ST_GrundPro.Krankenhaustagegeld, _person);
                    if (grundProKHT2 != null)
                        return grundProKHT2.Zustimmung;
                    break;
                case "BeratungBegruendungUnfall":
                    BT_Grund grundProU = GetGrundProAusEmpfehlung(BT_ST_GrundPro.Versorgungslücke_Unfall, _person);
                    if (grundProU != null)
                        return grundProU.Zustimmung;
                    break;
                // The category is the same as in BeratungZusatzBegruendungZahnarztPro.
                case "BeratungBegruendungZahnarztPro":
                    BT_Grund grundProZA2 = GetGrundProAusEmpfehlung(BT_ST_GrundPro.ergaenzendeZahnbehandlung, _person);
                    if (grundProZA2 != null)
                        return grundProZA2.Zustimmung;
                    break;
                // From here, the cases look up contra reasons. Like the first pro case, this one
                // returns Beschreibung and not Zustimmung.
                case "BeratungAbweichendeAbsicherungBegruendung":
                    BT_Grund grundContra = GetGrundContraAusEmpfehlung(BT_ST_GrundContra.BedarfsanalageMitLuecke, _person);

                    if (grundContra != null)
                        return grundContra.Beschreibung;
                    break;
                    // Although the key names a gap calculation, it reads the contra reason for
                    // having no coverage gap and returns its Zustimmung.
                    case "BerechnungVersorgungsluecke":
                    BT_Grund grundVersorgungsluecke = GetGrundContraAusEmpfehlung(BT_ST_GrundContra.KeineVersorgungsluecke, _person);
                    if (grundVersorgungsluecke != null)
                        return grundVersorgungsluecke.Zustimmung;
                    break;
                case "BeratungBegruendungRisikoContra":
                    BT_Grund grundContra2 = GetGrundContraAusEmpfehlung(BT_ST_GrundContra.DerzeitigeMedizinischeVersorgungIstAusreichend, _person);
                    if (grundContra2 != null)
                        return grundContra2.Zustimmung;
                    break;
                case "BeratungBegruendungKrankenhausContra":
                    // The key names hospital, but the contra category is the one passed here. The
                    // key-to-category pairing is fixed in code.
                    BT_Grund grundContra3 = GetGrundContraAusEmpfehlung(BT_ST_GrundContra.ErkrankungenBestehen_AusbildungStudium, _person);
                    if (grundContra3 != null)
                        return grundContra3.Zustimmung;
                    break;
                case "BeratungBegruendungZahnarztContra":
                    BT_Grund grundContra4 = GetGrundContraAusEmpfehlung(BT_ST_GrundContra.ErkrankungenBestehen_AufenthaltImAusland, _person);
                    if (grundContra4 != null)
                        return grundContra4.Zustimmung;
                    break;
                case "BeratungBegruendungPflegeContra":
                    BT_Grund grundContra5 = GetGrundContraAusEmpfehlung(BT_ST_GrundContra.ErkrankungenBesteheAufPflege, _person);
                    if (grundContra5 != null)
                        return grundContra5.Zustimmung;
                    break;

                // The Interesse cases read the class's Beratungsdaten and not the person, so every
                // person gets the same value. If Beratungsdaten is null, the case breaks and
                // returns null.
                case "InteresseLv":
                    if (Beratungsdaten != null)
                    {
                        return Beratungsdaten.InteresseTerminLeben;
                    }
                    break;

                case "InteresseKv":
                    if (Beratungsdaten != null)
                    {
                        return Beratungsdaten.InteresseTerminKranken;
                    }
                    break;

                case "InteresseSchaden":
                    if (Beratungsdaten != null)
                    {
                        return Beratungsdaten.InteresseTerminSchaden;
                    }
                    break;

                // The free-text description of other appointment interests is returned unchanged.
                case "InteresseSonstigeText":
                    if (Beratungsdaten != null)
                    {
                        return Beratungsdaten.InteresseTerminBeschreibung;
                    }
                    break;

                // This returns the DateTime form of the follow-up appointment, not a formatted
                // string.
                case "DatumFolgetermin":
                    if (Beratungsdaten != null)
                    {
                        return Beratungsdaten.FolgeTermin_DateTime;
                    }
                    break;
                // Participants, conversation times and place belong to the business transaction as
                // a whole. They are delegated together with Daten and without the person, so every
                // person gets the same value.
                case "WeitereGespraechsteilnehmer1":
                case "WeitereGespraechsteilnehmer2":
                case "WeitereGespraechsteilnehmer3":
                case "WeitereGespraechsteilnehmer4":
                case "GespraechBeginn":
                case "GespraechEnde":
                case "OrtDerBeratungAuswahl":
                case "OrtDerBeratungFreieEingabe":
                    return BT_BasisOF.GetWertGeschaeftsvorgang(_erfassungsfeldInfo, Daten);

                // This builds the needs-analysis selection for the person and returns only its
                // key. If Create returns null, the result is null.
                case "BedarfsanalyseGewuenscht":
                    BT_BedarfsanalyseAuswahlInfo oajGewuenscht = BT_BedarfsanalyseAuswahlInfo.Create(_person);
                    if (oajGewuenscht != null)
                    {
                        return oajGewuenscht.Schluessel;
                    }
                    break;
                // The null check only turns a null result into a break, which also returns null.
                // An empty string is returned as it is.
                case "BedarfsanalyseErgaenzendeHinweise":
                    string tekst = BT_BedarfsanalyseAuswahlInfo.CreateBedarfsanalyseFreieEingabe(_person);
                    if (tekst != null)
                    {
                        return tekst;
                    }
                    break;
                #region Beratung Vorkenntnisse

                // Each Sachkunde case takes the first BT_Beratung in the additional transaction
                // data, ignores any later ones, and needs BeratungVorkenntnisKunde to be set. If
                // either is missing, it returns null. The cases use separate variable names
                // because switch sections share a scope.
                case "SachkundeBenoetigtBeratung":
                    var beratung = Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_Beratung>().FirstOrDefault();
                    if (beratung == null || beratung.BeratungVorkenntnisKunde == null)
                        return null;

                    return beratung.BeratungVorkenntnisKunde.BenoetigtUmfassendeBeratung;                    
                // This returns whether the customer is familiar with the subject through their
                // profession.
                case "SachkundeBeruflichVertraut":
                    var beratung1 = Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_Beratung>().FirstOrDefault();
                    if (beratung1 == null || beratung1.BeratungVorkenntnisKunde == null)
                        return null;

                    return beratung1.BeratungVorkenntnisKunde.VertrautAufgrundBeruf;
                // This returns whether a specialist has already informed the customer.
                case "SachkundeAufklaerungDurchSpezi":
                    var beratung2 = Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_Beratung>().FirstOrDefault();
                    if (beratung2 == null || beratung2.BeratungVorkenntnisKunde == null)
                        return null;

                    return beratung2.BeratungVorkenntnisKunde.DurchSpezialistenAufgeklaert;
                // This returns who informed the customer, which goes with the previous flag.
                case "SachkundeAufgeklaertDurch":
                    var beratung3 = Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_Beratung>().FirstOrDefault();
                    if (beratung3 == null || beratung3.BeratungVorkenntnisKunde == null)
                        return null;

                    return beratung3.BeratungVorkenntnisKunde.AufgeklaertDurch;
                // This returns the DateTime form of the date the customer was informed.
                case "SachkundeAufgeklaertAm":
                    var beratung4 = Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_Beratung>().FirstOrDefault();
                    if (beratung4 == null || beratung4.BeratungVorkenntnisKunde == null)
                        return null;

                    return beratung4.BeratungVorkenntnisKunde.AufgeklaertAm_DateTime;
                // This returns the information the customer used.
                case "SachkundeVerwendeteInfos":
                    var beratung5 = Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_Beratung>().FirstOrDefault();
                    if (beratung5 == null || beratung5.BeratungVorkenntnisKunde == null)
                        return null;

                    return beratung5.BeratungVorkenntnisKunde.VerwendeteInformation;
                #endregion

                #region Beendigung Vertrag

                // The ten termination keys share one route. If the person's PartnerID equals the
                // customer's, the customer's own answers are read. Otherwise, the person's entry
                // among the further persons is read. Example: customer "A" and person "A" use the
                // first call, and person "B" uses the second. If getKunde returns null, every
                // person takes the further-persons path.
                case "BeendigungBestehendeVersJN":
                case "BeendigungAbschlusskosten":
                case "BeendigungProvision":
                case "BeendigungStorno":
                case "BeendigungVerlustAltersRueckstellung":
                case "VerlustAnspruchBeitragsrueckerstattung":
                case "BeendigungWegfallRisiken":
                case "BeendigungGesundheitspruefung":
                case "BeendigungHoehererBeitrag":
                case "BeendigungSteuer":
                    var kunde = getKunde();
                    if (kunde != null && _person.PartnerID == kunde.PartnerID)
                    {
                        return GetWertBeendigungBestehendeVersicherung(_erfassungsfeldInfo.Schluessel);
                    }
                    else
                    {
                        return GetWertBeendigungBestehendeVersicherungWeiterePersonen(_person.PartnerID, _erfassungsfeldInfo.Schluessel);
                    }
                // The free-text termination field uses the same customer check but the string
                // helpers. This keeps the ten bool? fields separate from the text field.
                case "BeendigungFreieEingabe":
                    var kunde1 = getKunde();
                    if (kunde1 != null && _person.PartnerID == kunde1.PartnerID)
                    {
                        return GetStringBeendigungBestehendeVersicherung(_erfassungsfeldInfo.Schluessel);
                    }
                    else
                    {
                        return GetStringBeendigungBestehendeVersicherungWeiterePersonen(_person.PartnerID, _erfassungsfeldInfo.Schluessel);
                    }
                #endregion

            }
            // Reached by any case that ends in break and by any key without a case.
            return null;
        }

        /// <summary>
        /// Liefert den Wert zur Beendigung der bestehenden Versicherung des Kunden
        /// </summary>
        /// <param name="_schluessel">Schlüssel des Erfassungsfeldes</param>
        /// <returns>Der Wert des Feldes als <see cref="bool"/> oder null</returns>
        private bool? GetWertBeendigungBestehendeVersicherung(string _schluessel)
        {
            // An empty key cannot match any case, so null is returned without looking up data.
            if (String.IsNullOrEmpty(_schluessel))
                return null;

            // The customer's termination answers come from the first BT_Beratung in the additional
            // transaction data. Without one, or without its BeratungBeendigungVersicherung, there
            // is no value.
            var beratung = Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_Beratung>().FirstOrDefault();
            if (beratung == null || beratung.BeratungBeendigungVersicherung == null)
                return null;

            // The key list matches the ten termination cases in GetWertBeratung. A new key must be
            // added there, here and in the further-persons variant, or the field stays null. Each
            // property is returned as stored, so an unanswered question gives null.
            switch (_schluessel)
            {
                case "BeendigungBestehendeVersJN":
                    return beratung.BeratungBeendigungVersicherung.SollVersicherungWeiterbestehen;
                case "BeendigungAbschlusskosten":
                    return beratung.BeratungBeendigungVersicherung.NeueAbschlusskosten;
                case "BeendigungProvision":
                    return beratung.BeratungBeendigungVersicherung.NeueProvisionskosten;
                case "BeendigungStorno":
                    return beratung.BeratungBeendigungVersicherung.Stornokosten;
                case "BeendigungVerlustAltersRueckstellung":
                    return beratung.BeratungBeendigungVersicherung.KvVerlustAltersrueckstellung;
                case "VerlustAnspruchBeitragsrueckerstattung":
                    return beratung.BeratungBeendigungVersicherung.VerlustAnspruchBeitragsrueckerstattung;
                case "BeendigungWegfallRisiken":
                    return beratung.BeratungBeendigungVersicherung.WegfallVersicherterRisiken;
                case "BeendigungGesundheitspruefung":
                    return beratung.BeratungBeendigungVersicherung.NeueGesundheitspruefung;
                case "BeendigungHoehererBeitrag":
                    return beratung.BeratungBeendigungVersicherung.HoehererBeitrag;
                case "BeendigungSteuer":
                    return beratung.BeratungBeendigungVersicherung.SteuerlicheAuswirkung;
            }
            // A key that is not a termination key ends here with null.
            return null;

        }

        /// <summary>
        /// Returns the customer's free-text note on the drawbacks of ending the existing insurance.
        /// Only the key BeendigungFreieEingabe gives text. An empty or other key, or missing
        /// consultation data, gives null.
        /// </summary>
        private string GetStringBeendigungBestehendeVersicherung(string _schluessel)
        {
            if (String.IsNullOrEmpty(_schluessel))
                return null;

            var beratung = Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_Beratung>().FirstOrDefault();
            if (beratung == null || beratung.BeratungBeendigungVersicherung == null)
                return null;

            // This is the only key recognised. The caller only routes this key here.
            if (_schluessel == "BeendigungFreieEingabe")
            {
                return beratung.BeratungBeendigungVersicherung.NachteilFreieEingabe;
            }
            return null;
        }

        /// <summary>
        /// For a person other than the customer, finds that person's termination entry by PartnerID
        /// and returns the answer for one of the ten termination keys. Any missing input or entry
        /// gives null.
        /// </summary>
        private bool? GetWertBeendigungBestehendeVersicherungWeiterePersonen(string _partnerID, string _schluessel)
        {
            // Both the person and the field must be named. An empty PartnerID could not be matched
            // to an entry.
            if (String.IsNullOrEmpty(_partnerID) || String.IsNullOrEmpty(_schluessel))
                return null;

            // The per-person entries are held in a list on the same first BT_Beratung that holds
            // the customer's answers.
            var beratung = Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_Beratung>().FirstOrDefault();
            if (beratung == null || beratung.BeratungBeendigungVersicherungWeiterePersonen == null)
                return null;

            // String equality on PartnerID picks the first matching entry. Example: entries "B",
            // "C", "C" with _partnerID "C" give the second entry, and the third is never read.
            var person = beratung.BeratungBeendigungVersicherungWeiterePersonen.FirstOrDefault(_eintrag => _eintrag.PartnerID == _partnerID);

            // A person without an entry gets null for every termination field, so the form shows
            // no answer.
            if (person == null)
                return null;

            // The mapping matches the customer variant, but the answers come from the matched
            // person's own BeratungBeendigungVersicherung.
            switch (_schluessel)
            {
                case "BeendigungBestehendeVersJN":
                    return person.BeratungBeendigungVersicherung.SollVersicherungWeiterbestehen;
                case "BeendigungAbschlusskosten":
                    return person.BeratungBeendigungVersicherung.NeueAbschlusskosten;
                case "BeendigungProvision":
                    return person.BeratungBeendigungVersicherung.NeueProvisionskosten;
                case "BeendigungStorno":
                    return person.BeratungBeendigungVersicherung.Stornokosten;
                case "BeendigungVerlustAltersRueckstellung":
                    return person.BeratungBeendigungVersicherung.KvVerlustAltersrueckstellung;
                case "VerlustAnspruchBeitragsrueckerstattung":
                    return person.BeratungBeendigungVersicherung.VerlustAnspruchBeitragsrueckerstattung;
                case "BeendigungWegfallRisiken":
                    return person.BeratungBeendigungVersicherung.WegfallVersicherterRisiken;
                case "BeendigungGesundheitspruefung":
                    return person.BeratungBeendigungVersicherung.NeueGesundheitspruefung;
                case "BeendigungHoehererBeitrag":
                    return person.BeratungBeendigungVersicherung.HoehererBeitrag;
                case "BeendigungSteuer":
                    return person.BeratungBeendigungVersicherung.SteuerlicheAuswirkung;
            }
            // Keys outside the ten termination keys give null, as in the customer variant.
            return null;

        }

        #endregion


    }
}
