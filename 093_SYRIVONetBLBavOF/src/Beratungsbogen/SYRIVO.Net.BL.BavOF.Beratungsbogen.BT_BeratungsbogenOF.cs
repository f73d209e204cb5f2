/*
 * Builds the input fields for the employee side of a company pension (bAV) consultation form and
 * supplies the values those fields display. The Add methods create field descriptions through
 * BT_ErfassungsfeldFabrik and attach them under a parent group. They also register getter and
 * setter delegates that receive the field, so the GetWert methods can switch on its Schluessel.
 * Those getters read from the consultation, the employer consultation, the contact person or the
 * employer's company data. Some fields depend on earlier ones: the counter-recommendation block
 * appears only when the customer disagrees, and the free-text location field follows the location
 * combo box.
 */
using System;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Basis.Auswahllisten;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.BL.BavOF.Auswahllisten;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;

namespace SYRIVO.Net.BL.BavOF.Beratungsbogen
{
    /// <summary>
    /// Offshore Variante der Business Logic Klasse. Kann bei Bedarf von der
    /// <see cref="T:SYRIVO.Net.BL.BavBasis.BT_BavBasis"/> Klasse abgeleitet werden.
    /// </summary>
    public partial class BT_BeratungsbogenOF : BT_BavBasis
    {
        #region Methoden zum Befüllen der Erfassungsfelder (EFIs)

        #region Beraterergebnis

        /// <summary>
        /// Adds the 'discussed with the customer' group under the given expander. It holds three
        /// checkboxes that default to false and share one getter and setter, plus two free-text
        /// fields. Text fields get a getter only. The section for ending existing insurances is
        /// added only when a consultation is present.
        /// </summary>
        private void AddBeratungsergebnisArbeitnehmer(BT_ErfassungsfeldInfo expander)
        {
            // Read once up front because the label of the second free-text field depends on the
            // product's implementation path.
            BT_Produkt produkt = BavProdukt();

            BT_ErfassungsfeldInfo efiBeratungskunde3 = BT_ErfassungsfeldFabrik.InfoFetteUeberschriftGruppe("OberpunktBeratungKunde", "Mit dem Kunden wurde besprochen:");
            efiBeratungskunde3.AddTo(expander);

            var efiGehaltOberhalbBbg = BT_ErfassungsfeldFabrik.InfoBoolCheckBoxLabel("GehaltOberhalbBbg",
                "Gehalt abzgl. Entgeltumwandlung oberhalb BBG der GRV: Keine Sozialabgabenersparnis.");
            efiGehaltOberhalbBbg.StandardWert = false;
            efiGehaltOberhalbBbg.AddTo(efiBeratungskunde3, GetWertEfiBeratungsergebnis, SetWertEfiBeratungKunde, true);

            var efiKvPflichtgrenze = BT_ErfassungsfeldFabrik.InfoBoolCheckBoxLabel("KvPflichtgrenzeUnterschritten",
                "Durch Entgeltumwandlung wird KV-Vers.pflichtgrenze unterschritten: Vers.pflicht in KV tritt ein " +
                "ohne Befreiungsmöglichkeit.");
            efiKvPflichtgrenze.StandardWert = false;
            efiKvPflichtgrenze.AddTo(efiBeratungskunde3, GetWertEfiBeratungsergebnis, SetWertEfiBeratungKunde, true);

            var efiVersorgungsluecke = BT_ErfassungsfeldFabrik.InfoBoolCheckBoxLabel("Versorgungsluecke", "Versorgungslücke zwischen Endalter BU und Beginn GRV");
            efiVersorgungsluecke.StandardWert = false;
            efiVersorgungsluecke.AddTo(efiBeratungskunde3, GetWertEfiBeratungsergebnis, SetWertEfiBeratungKunde, true);

            BT_ErfassungsfeldInfo<string> efiBesonderheiten = BT_ErfassungsfeldFabrik.InfoString("Besonderheiten", "Weitere besprochene Besonderheiten");
            // The length limit is tied to the Beschreibung member of BT_Grund, so input cannot
            // exceed what that member allows; the second text field uses the same limit.
            efiBesonderheiten.SetMaxLaenge("Beschreibung", typeof(BT_Grund));
            efiBesonderheiten.AddTo(efiBeratungskunde3, GetWertEfiBeratungsergebnis);

            // With no product the label keeps its trailing space and has no suffix. With a
            // product, the path text returned by BavDurchfuehrungswegText(false) is appended
            // directly after that space.
            string labelDurchfuehrungsweg = "Weitere besprochene Besonderheiten ";
            if (produkt != null)
                labelDurchfuehrungsweg += produkt.BavDurchfuehrungswegText(false);

            BT_ErfassungsfeldInfo<string> efiBesonderheitenDurchfuehrungsweg = BT_ErfassungsfeldFabrik.InfoString("BesonderheitenDurchfuehrungsweg", labelDurchfuehrungsweg);
            efiBesonderheitenDurchfuehrungsweg.SetMaxLaenge("Beschreibung", typeof(BT_Grund));
            efiBesonderheitenDurchfuehrungsweg.AddTo(efiBeratungskunde3, GetWertEfiBeratungsergebnis);

            BT_Beratung beratung = GetBeratung();
            // Without a consultation there is nothing to attach the termination fields to, so the
            // group ends after the two text fields.
            if (beratung != null)
            {
                this.AddBeendigungBestehenderVersicherungenEfi(efiBeratungskunde3, beratung);
            }
        }

        #endregion


        #region Kundenentscheidung

        /// <summary>
        /// Adds the customer decision group: agreement with the recommendation, an optional
        /// counter-recommendation block, notes, the location of the meeting and the meeting date
        /// and times. The pruefen flag only controls whether the begin/end order check runs at the
        /// end.
        /// </summary>
        private void AddKundenentscheidungArbeitnehmerEfi(BT_ErfassungsfeldInfo expander, bool pruefen)
        {
            BT_ErfassungsfeldInfo oberpunktKundenentscheidung = BT_ErfassungsfeldFabrik.InfoFetteUeberschriftGruppe("OberpunktKundenentscheidung", "Kundenentscheidung");
            oberpunktKundenentscheidung.AddTo(expander);

            // The agreement field is a nullable bool created with a pre-set value of true and
            // registered with both getter and setter.
            BT_ErfassungsfeldInfo<bool?> bbEinverstanden = BT_ErfassungsfeldFabrik.InfoBoolMitVorbelegungUpdate("Einverstaendnis", "Der Kunde ist mit der Empfehlung einverstanden"
                , true);
            bbEinverstanden.AddTo(oberpunktKundenentscheidung, GetWertEfiKundenentscheidungArbeitnehmer, SetWertEfiKundenentscheidungArbeitnehmer, true);

            // The comparison with false skips both null and true, so the counter-recommendation
            // fields are added only when disagreement is explicitly recorded.
            if (bbEinverstanden.Wert == false)
            {
                // Es gab eine Gegenempfehlung. Das Statusattribut muss selbst injiziert werden.
                BT_ErfassungsfeldInfo efi5 = BT_ErfassungsfeldFabrik.InfoOberpunkt("OberpunktGegenEmpfehlungDesBeraters", "Der Kunde möchte nicht:");
                // The group header and the Dynamik checkbox are marked as mandatory; the BU
                // checkboxes and the free text are not.
                efi5.AddKennzeichen(BT_Kennzeichen.Pflichtfeld);
                efi5.AddTo(oberpunktKundenentscheidung);

                BT_ErfassungsfeldFabrik.InfoBoolCheckBoxLabel("BeitragsbefreiungBu", "Beitragsbefreiung BU").
                    AddTo(oberpunktKundenentscheidung, GetWertEfiKundenentscheidungArbeitnehmer);

                BT_ErfassungsfeldFabrik.InfoBoolCheckBoxLabel("RenteBu", "Rente bei BU").
                    AddTo(oberpunktKundenentscheidung, GetWertEfiKundenentscheidungArbeitnehmer);

                var efiDynamik = BT_ErfassungsfeldFabrik.InfoBoolCheckBoxLabel("EinschlussDynamik", "Einschluss Dynamik");
                efiDynamik.AddKennzeichen(BT_Kennzeichen.Pflichtfeld);
                efiDynamik.AddTo(oberpunktKundenentscheidung, GetWertEfiKundenentscheidungArbeitnehmer);

                BT_ErfassungsfeldInfo<string> efiGegen = BT_ErfassungsfeldFabrik.InfoString("GegenEmpfehlungDesBeraters", "Der Kunde möchte nicht:");
                efiGegen.SetMaxLaenge("Beschreibung", typeof(BT_Grund));
                efiGegen.AddTo(oberpunktKundenentscheidung, GetWertEfiKundenentscheidungArbeitnehmer);
            }

            BT_ErfassungsfeldInfo<string> efiZusaetzlicheHinweise = BT_ErfassungsfeldFabrik.InfoString("ZusaetzlicheHinweiseAn", "Zusätzliche Hinweise");
            // This limit comes from BT_Beratung.Hinweise, unlike the earlier text fields, which
            // use BT_Grund.Beschreibung.
            efiZusaetzlicheHinweise.SetMaxLaenge("Hinweise", typeof(BT_Beratung));
            efiZusaetzlicheHinweise.AddTo(oberpunktKundenentscheidung, GetWertEfiKundenentscheidungArbeitnehmer);

            var efiOrtDerBeratungAuswahl = BT_ErfassungsfeldFabrik.InfoComboBox("OrtDerBeratungAuswahl", "Ort des Gesprächs", BT_GespraechsortAuswahlInfo.ListeFuerBeratungsbogenBav());
            // When nothing has been chosen yet, the combo box defaults to the 'at the customer'
            // entry.
            efiOrtDerBeratungAuswahl.StandardWert = BT_GespraechsortAuswahlInfo.BeimKunden.Schluessel;
            efiOrtDerBeratungAuswahl.AddTo(oberpunktKundenentscheidung, GetWertEfiKundenentscheidungArbeitnehmer, SetWertEfiKundenentscheidungArbeitnehmer, true);

            var efiOrtDerBeratungFrei = BT_ErfassungsfeldFabrik.InfoString("OrtDerBeratungFreieEingabe", "Wo?");
            // The initial visibility is decided from the current selection at build time. Any
            // value other than FreieEingabe, such as the BeimKunden default, hides the 'Where?'
            // field and leaves it without a setter.
            if (efiOrtDerBeratungAuswahl.Wert != BT_GespraechsortAuswahlInfo.FreieEingabe.Schluessel) // Feld unsichtbar und kein Setter
                efiOrtDerBeratungFrei.AddUnsichtbarUndKeinSetter();
            // The free-text location is limited by the length of BT_Beratung.OrtDerBeratung.
            efiOrtDerBeratungFrei.SetMaxLaenge("OrtDerBeratung", typeof(BT_Beratung));
            efiOrtDerBeratungFrei.AddTo(oberpunktKundenentscheidung, GetWertEfiKundenentscheidungArbeitnehmer);

            // Slave -> Master: Bei != FreieEingabe wird ausgeblendet
            var bedingung = BT_BedingungFabrik.DelUnsichtbar(efiOrtDerBeratungAuswahl.Schluessel, BT_Vergleich.Ungleich, BT_GespraechsortAuswahlInfo.FreieEingabe.Schluessel, efiOrtDerBeratungFrei.Schluessel);
            // The condition covers later changes of the combo box. Its hide rule applies when the
            // selection differs from FreieEingabe, and this extra instruction is for the opposite
            // case.
            bedingung.AnweisungenFalse.Add(new BT_Anweisung(efiOrtDerBeratungFrei.Schluessel, BT_Zugriff.Setter, BT_Methode.Unsichtbar, null));
            oberpunktKundenentscheidung.AddBedingung(bedingung);

            // Gespraechsdauer von-bis
            BT_ErfassungsfeldInfo grGespraechszeitVonBis = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeGespraechVonBis", "Gesprächszeit von - bis");
            // Horizontal layout puts the begin and end times side by side in one row.
            grGespraechszeitVonBis.Typ = BT_Typ.Horizontal;
            oberpunktKundenentscheidung.Add(grGespraechszeitVonBis);

            BT_ErfassungsfeldFabrik.InfoDatumPflicht("GespraechBeginn", "Dauer des Gesprächs (von)").
                AddTo(grGespraechszeitVonBis, GetWertEfiKundenentscheidungArbeitnehmer, SetWertEfiKundenentscheidungArbeitnehmer, true);

            BT_ErfassungsfeldFabrik.InfoDatumPflicht("GespraechEnde", "Dauer des Gesprächs (bis)").
                AddTo(grGespraechszeitVonBis, GetWertEfiKundenentscheidungArbeitnehmer, SetWertEfiKundenentscheidungArbeitnehmer, true);

            BT_ErfassungsfeldFabrik.InfoDatumPflicht("Gespraechsdatum", "Tag des Gesprächs").
                AddTo(oberpunktKundenentscheidung, GetWertEfiKundenentscheidungArbeitnehmer, SetWertEfiKundenentscheidungArbeitnehmer, true);
            // The check runs only when both times are set. Equal times pass because only a
            // positive CompareTo raises the error. For example, a begin of 10:30 and an end of
            // 10:00 gives a positive result. The error is then attached to the time group rather
            // than to a single field.
            if (pruefen)
            {
                BT_Beratung beratung = GetBeratung();
                if (beratung != null)
                    if (beratung.GespraechBeginn_DateTime.HasValue && beratung.GespraechEnde_DateTime.HasValue)
                        if (beratung.GespraechBeginn_DateTime.Value.CompareTo(beratung.GespraechEnde_DateTime.Value) > 0)
                            grGespraechszeitVonBis.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler,
                                BT_ST_Meldung.Allgemein, "Der Gesprächsbeginn muss vor dem Gesprächsende liegen."));

            }
        }

        #endregion

        #endregion

        #region Methoden zum Ermitteln der Benutzereingaben

        /// <summary>
        /// Maps three keys to the Schluessel of a selection-info object built from the current
        /// data. It returns null when the key is unknown or when the corresponding Create call
        /// yields null.
        /// </summary>
        private object GetWertEfiBeratungsbogen(BT_ErfassungsfeldInfo efi)
        {
            string schluessel = efi.Schluessel;
            switch (schluessel)
            {
                case "BbAgVorhanden":
                    // The employer-side flag is derived from the employer consultation, while
                    // BbAnVorhanden below is derived from the employee consultation.
                    var agVorhanden = BT_AgVorhandenInfo.Create(GetBeratungArbeitgeber(false));
                    if (agVorhanden != null) return agVorhanden.Schluessel;
                    break;
                case "BbAnVorhanden":
                    var anVorhanden = BT_AnVorhandenInfo.Create(GetBeratung());
                    if (anVorhanden != null) return anVorhanden.Schluessel;
                    break;
                case "UmfangAusgabe":
                    var anArt = BT_BBVorschauInfo.Create(TAA); // Art des Bausteins Beratungsbogen für den Ausgabedialog
                    if (anArt != null) return anArt.Schluessel;
                    break;
            }

            return null;
        }

        /// <summary>
        /// Getter for the employer's wishes and needs page. It resolves the first employer of the
        /// insured person, the employer's company data, the employer-side contact person and the
        /// employer consultation, then switches on the field key. With no employer, every key
        /// yields null. Unknown keys and missing sub-objects also fall through to null.
        /// </summary>
        private object GetWertEfiUnternehmenWuenscheBeduerfnisse(BT_ErfassungsfeldInfo efi)
        {
            // FirstOrDefault means that only the first employer linked to the insured person is
            // used when there are several.
            BT_Partner arbeitgeber = Daten.GetArbeitgeber(VersichertePerson.PartnerID).FirstOrDefault();
            if (arbeitgeber == null) return null;

            BT_Unternehmensdaten unternehmensdaten = arbeitgeber.GetUnternehmensdaten(); // liefert eine Kopie
            BT_Person ansprechpartner = this.GetGespraechspartnerBeratungArbeitgeber(false);
            var beratungag = GetBeratungArbeitgeber(false);
            string schluessel = efi.Schluessel;

            switch (schluessel)
            {
                case "Vorname":
                    if (ansprechpartner != null)
                        return ansprechpartner.Vorname;
                    break;
                case "Funktion":
                    if (ansprechpartner != null)
                        return ansprechpartner.Funktion;
                    break;
                case "WeitereGespraechsteilnehmer1":
                    // Only the first additional participant is shown. The index is zero-based, and
                    // null is returned when there is no such entry.
                    return this.GetNameGespraechsTeilnehmer(0);
                case "Branche":
                    return unternehmensdaten.Branche;
                case "Gruendungsdatum":
                    // The founding date exists only for legal entities. For any other partner type
                    // the case breaks and returns null.
                    var jp = arbeitgeber as BT_JuristischePerson;
                    if (jp != null)
                        return jp.Gruendungsdatum_DateTime;
                    break;
                case "Betriebsrat":
                    return unternehmensdaten.Betriebsrat;
                case "TarifvertragName":
                    return unternehmensdaten.TarifvertragName;
                case "Mindestlohn":
                    return unternehmensdaten.MindestlohnText;
                case "UmfassendeBeratung":
                    if (beratungag != null && beratungag.BeratungVorkenntnisKunde != null)
                        return beratungag.BeratungVorkenntnisKunde.BenoetigtUmfassendeBeratung;
                    break;
                case "VerwendeteInformation":
                    if (beratungag != null && beratungag.BeratungVorkenntnisKunde != null)
                        return beratungag.BeratungVorkenntnisKunde.VerwendeteInformation;
                    break;
                case "AnzahlHaupterwerb":
                    return unternehmensdaten.AnzahlHaupterwerb;
                case "AnzahlUeberBbgGrv":
                    return unternehmensdaten.AnzahlUeberBbgGrv;
                case "AnzahlFamilienangehoerige":
                    return unternehmensdaten.AnzahlFamilienangehoerige;
                case "AnzahlGeschaeftsfuehrer":
                    return unternehmensdaten.AnzahlGeschaeftsfuehrer;
                case "AnzahlSonstigerAn":
                    return unternehmensdaten.AnzahlSonstigerArbeitnehmer;
                case "VwlAgBeitrag":
                    return unternehmensdaten.VwlArbeitgeberBeitrag;
                case "VwlAzubis":
                    return unternehmensdaten.VwlAzubis;
                case "Fluktuationsrate":
                    // The turnover rate is not read as a plain property but converted by
                    // BT_FluktuationsrateInfo from the company data.
                    return BT_FluktuationsrateInfo.LeseBiproFluktuationsrate(unternehmensdaten);
                case "SonderzahlungUrlaubsgeld":
                    // Each bonus checkbox is true when at least one special payment of that kind
                    // exists. An empty list yields false rather than null.
                    return unternehmensdaten.Sonderzahlung.Any(x => x.ArtId == BT_ST_Sonderzahlung.Urlaubsgeld);
                case "SonderzahlungWeihnachtsgeld":
                    return unternehmensdaten.Sonderzahlung.Any(x => x.ArtId == BT_ST_Sonderzahlung.Weihnachtsgeld);
                case "SonderzahlungTantiemen":
                    return unternehmensdaten.Sonderzahlung.Any(x => x.ArtId == BT_ST_Sonderzahlung.Tantiemen);
                case "SollenVersicherungenWeiterbestehen":
                    // The shared helper's result is cast to bool? and negated. True becomes false,
                    // false becomes true, and null stays null, so the field asks the inverse
                    // question of the helper.
                    return !(bool?)LebenOF.BT_LebenOF.GetWertBeendigungVersicherungObj(efi, beratungag);
                case "Neuordnung":
                    // Without an employer consultation null is returned. An empty BestehendeBav is
                    // created so the setter finds an object to write into; reading therefore
                    // changes the data.
                    if (beratungag == null) break;
                    if (beratungag.BestehendeBav == null) // Init für Schreibzugriff
                        beratungag.BestehendeBav = new BT_BestehendeBav();
                    return beratungag.BestehendeBav.Neuordnung;
                // Uses the same lazy creation of BestehendeBav as Neuordnung, so either key can be
                // read first.
                case "Ueberpruefung":
                    if (beratungag == null) break;
                    if (beratungag.BestehendeBav == null) // Init für Schreibzugriff
                        beratungag.BestehendeBav = new BT_BestehendeBav();
                    return beratungag.BestehendeBav.Ueberpruefung;
            }
            return null;
        }

        /// <summary>
        /// Returns the long name of the additional conversation participant at the given zero-based
        /// position in the employer consultation. It returns null when there is no employer
        /// consultation, too few entries or no partner found for the entry's PartnerID.
        /// </summary>
        private string GetNameGespraechsTeilnehmer(int index)
        {
            var beratung = GetBeratungArbeitgeber(false);
            // The count check turns an out-of-range index into null. For example, index 0 with an
            // empty list gives 0 < 1, so null is returned.
            if (beratung == null || beratung.WeitereGespraechsTeilnehmer.Count < index + 1) return null;

            BT_GespraechsPartner result = beratung.WeitereGespraechsTeilnehmer.OfType<BT_GespraechsPartner>().ElementAt(index);
            if (result != null)
            {
                // The entry stores only a PartnerID, so the full partner is looked up in Daten to
                // build the display name.
                var teilnehmer = Daten.GetPartner(result.PartnerID);
                if (teilnehmer != null) return teilnehmer.GetNameLang();
            }
            return null;
        }

        #endregion
    }
}
