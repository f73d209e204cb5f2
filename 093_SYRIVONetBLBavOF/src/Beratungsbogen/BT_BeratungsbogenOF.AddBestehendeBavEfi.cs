/*
 * Builds the input fields of an employer-side bAV consultation sheet: company data, employee
 * counts, special payments, any existing bAV and further wishes of the customer. Each Add method
 * creates fields through BT_ErfassungsfeldFabrik and attaches them with AddTo to the parent passed
 * in. Each field is bound to GetWertEfi… delegates that read its value, and many also to
 * SetWertEfi… delegates that write it. When pruefen is true, checks run on stored employer data
 * after the fields exist, and their error messages are attached to the matching field. Detail
 * questions on an existing bAV appear only if the first employer's company data marks a bAV as
 * present.
 */
using System;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.BL.BavOF.Auswahllisten;
using SYRIVO.Net.BL.Druckausgabesteuerung;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;

namespace SYRIVO.Net.BL.BavOF.Beratungsbogen
{
    public partial class BT_BeratungsbogenOF : BT_BavBasis
    {

        /// <summary>
        /// Adds the company questions to the expander, all reading through
        /// GetWertEfiUnternehmenWuenscheBeduerfnisse; only some of them also get a setter.
        /// </summary>
        private void AddUnternehmenEfi(BT_ErfassungsfeldInfo expander, bool pruefen)
        {

            var branchentext = BT_ErfassungsfeldFabrik.InfoStringPflicht("Branche", "Branche");
            // The length limit is taken from the Branche property of BT_Unternehmensdaten, so the
            // model decides the maximum instead of a hard-coded number.
            branchentext.Max = BT_Basis.GetMaxFeldlaenge("Branche", typeof(BT_Unternehmensdaten));
            branchentext.AddTo(expander, GetWertEfiUnternehmenWuenscheBeduerfnisse);

            var gruendungsdatum = BT_ErfassungsfeldFabrik.InfoDatum("Gruendungsdatum", "Gründungsdatum");
            gruendungsdatum.AddTo(expander, GetWertEfiUnternehmenWuenscheBeduerfnisse);

            //Betriebsrat
            BT_ErfassungsfeldFabrik.InfoBoolPflichtfeld("Betriebsrat", "Gibt es einen Betriebsrat").AddTo(expander, GetWertEfiUnternehmenWuenscheBeduerfnisse, false, SetWertEfiUnternehmenWuenscheBeduerfnisse);

            //Tarifvertrag
            var tarifvertrag = BT_ErfassungsfeldFabrik.InfoString("TarifvertragName", "Bestehende Tarifbindungen?");
            // Same model-driven length limit as the Branche field, looked up on
            // BT_Unternehmensdaten.
            tarifvertrag.Max = BT_Basis.GetMaxFeldlaenge("TarifvertragName", typeof(BT_Unternehmensdaten));
            tarifvertrag.AddTo(expander, GetWertEfiUnternehmenWuenscheBeduerfnisse);
 
            var mindestLohnText = BT_ErfassungsfeldFabrik.InfoString("Mindestlohn", "Besteht für die Branche eine Allgemeinverbindlichkeitserklärung über Mindestlohn?");
            mindestLohnText.Max = BT_Basis.GetMaxFeldlaenge("MindestlohnText", typeof(BT_Unternehmensdaten));
            mindestLohnText.AddTo(expander, GetWertEfiUnternehmenWuenscheBeduerfnisse);

            //Kunde kennt bAV
            BT_ErfassungsfeldFabrik.InfoBool("UmfassendeBeratung", "Kunde kennt bAV berufsbedingt, verkürzte Beratung").AddTo(expander, GetWertEfiUnternehmenWuenscheBeduerfnisse, false, SetWertEfiUnternehmenWuenscheBeduerfnisse);

            //VerwendeteInformation

            var verwendeteInformation = BT_ErfassungsfeldFabrik.InfoString("VerwendeteInformation", "Besonderheiten / Hinweise:");
            // The limit here comes from BT_BeratungVorkenntnisKunde, not from BT_Unternehmensdaten
            // as for the fields above.
            verwendeteInformation.SetMaxLaenge("VerwendeteInformation", typeof(BT_BeratungVorkenntnisKunde));
            verwendeteInformation.AddTo(expander, GetWertEfiUnternehmenWuenscheBeduerfnisse);

            // The five employee-count fields are inserted here, between the notes field and the
            // VWL amounts.
            AddAnzahlDerArbeitnehmerEfi(expander);

            var geplanterAgbeitragVwl = BT_ErfassungsfeldFabrik.InfoDecimalEuro("VwlAgBeitrag", "VWL: Höhe des AG-Betrags");
            // Caps the employer's VWL amount at 999.99 euros.
            geplanterAgbeitragVwl.SetMaxWert(999.99M);
            geplanterAgbeitragVwl.AddTo(expander, GetWertEfiUnternehmenWuenscheBeduerfnisse);

            var geplanterAgbeitragVwlAzubi = BT_ErfassungsfeldFabrik.InfoDecimalEuro("VwlAzubis", "Ggf. abweichender Betrag bei Azubis");
            // The trainee amount shares the 999.99 euro cap of the general VWL amount.
            geplanterAgbeitragVwlAzubi.SetMaxWert(999.99M);
            geplanterAgbeitragVwlAzubi.AddTo(expander, GetWertEfiUnternehmenWuenscheBeduerfnisse);       
            // Mandatory choice whose entries come from BT_FluktuationsrateInfo.
            var ergebnisFluktuation = BT_ErfassungsfeldFabrik.InfoComboBoxPflicht("Fluktuationsrate", "Fluktuationsrate in den letzten 5 Jahren", BT_FluktuationsrateInfo.GetAuswahllisteFluktuation());
            // Preselects the KleinerZehn entry by its key.
            ergebnisFluktuation.StandardWert = BT_FluktuationsrateInfo.KleinerZehn.Schluessel;
            ergebnisFluktuation.AddTo(expander, GetWertEfiUnternehmenWuenscheBeduerfnisse, SetWertEfiUnternehmenWuenscheBeduerfnisse);

            // The special-payment block is added last, after the fluctuation rate.
            AddSonderzahlungenEfi(expander);

            // Checks run only on request, but the fields above are always built so a message can
            // be attached to gruendungsdatum.
            if (pruefen)
            {
                //Prüfung Gründungsdatum
                {
                    // Only the first employer of the insured person is checked; the "as" cast
                    // gives null for an employer that is not a BT_JuristischePerson, so the check
                    // is skipped for it, as it is when the list is empty.
                    var arbeitgeber = Daten.GetArbeitgeber(VersichertePerson.PartnerID).FirstOrDefault() as BT_JuristischePerson;
                    if (arbeitgeber != null)
                    {
                        if (arbeitgeber.Gruendungsdatum_DateTime != null)
                        {
                            // Compare returns a positive value only when the stored founding date
                            // is later than the current moment; a date of today at midnight is
                            // already past and passes, a date of tomorrow fails.
                            if (DateTime.Compare((DateTime)arbeitgeber.Gruendungsdatum_DateTime, DateTime.Now) > 0)
                            {
                                // The check reads the employer object, not the value typed into
                                // the field, and shows its error on the founding-date field.
                                gruendungsdatum.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.BT_0, "Das Gründungsdatum muss in der Vergangenheit liegen."));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds the "Bestehende bAV" group with its detail questions and, when pruefen is set,
        /// checks the count of employees already converting salary.
        /// </summary>
        private void AddBestehendeBavEfi(BT_ErfassungsfeldInfo expander, bool pruefen)
        {

            BT_Person person = VersichertePerson;
            // Without an insured person nothing is added, not even the group heading.
            if (person == null)
            {
                return;
            }

            System.Collections.Generic.List<BT_Partner> arbeitgeber = Daten.GetArbeitgeber(person.PartnerID);
            // With no employer on record the whole group is left out.
            if (!arbeitgeber.Any())
            {
                return;
            }

            //Bestehende Bav
            var bestehendebav = BT_ErfassungsfeldFabrik.InfoFetteUeberschriftGruppe("OberpunktBavVorhanden", "Bestehende bAV");
            bestehendebav.AddKennzeichen(BT_Kennzeichen.AnzeigeFett);
            bestehendebav.AddTo(expander);
            

            
            // This yes/no question is mandatory and preset to false; it is shown whenever an
            // employer exists, while the follow-up questions depend on the stored company data.
            var bavVorhanden = BT_ErfassungsfeldFabrik.InfoBoolMitVorbelegungUpdate("BavVorhanden", "Besteht bereits eine bAV im Unternehmen?", false);
            bavVorhanden.PflichtFeld = true;
            bavVorhanden.AddTo(bestehendebav, GetWertEfiBisherigeBav, SetWertEfiBestehendeBav);



            // The first employer's company data decides whether details are added; null company
            // data leaves only the heading and the yes/no question.
            var unternehmen = arbeitgeber.FirstOrDefault().GetUnternehmensdaten();
            if (unternehmen != null)
            {
                // Comparing with true treats a null BavVorhanden like false, so no detail fields
                // are added.
                if (unternehmen.BavVorhanden == true)
                {
                    //Gruppenverträge
                    var gruppenvertrag = BT_ErfassungsfeldFabrik.InfoBool("GruppenVertragVorhanden", "Bestehen bereits Gruppenverträge?");
                    gruppenvertrag.AddTo(bestehendebav, GetWertEfiBisherigeBav, false, SetWertEfiBestehendeBav);
                    var gruppenvertragBei = BT_ErfassungsfeldFabrik.InfoStringPflicht("GruppenVertragBei", "Ja, bei: ");
                    // When the group-contract question is not true at build time, the "Ja, bei"
                    // field is hidden and gets no setter.
                    if (gruppenvertrag.Wert != true)
                    {
                        gruppenvertragBei.AddUnsichtbarUndKeinSetter();
                    }
                    gruppenvertragBei.SetMaxLaenge("GruppenVertragBei", typeof(BT_BestehendeBav));
                    gruppenvertragBei.AddTo(bestehendebav, GetWertEfiBisherigeBav);

                    // The build-time check above only sees the value at construction; this
                    // condition on the group links the same comparison (group contract equals
                    // true) to the follow-up field's key.
                    bestehendebav.AddBedingung(BT_BedingungFabrik.DelUnsichtbarSetterNichtAufrufen(gruppenvertrag.Schluessel, BT_Vergleich.Gleich, true, gruppenvertragBei.Schluessel));

                    // The checkboxes on how the bAV is regulated are added into this same group.
                    AddBisherigeRegelungBavEfi(bestehendebav);

                    //AG-Beitrag(Tarifvertrag)
                    BT_ErfassungsfeldFabrik.InfoBool("AgBeitragTarifvertrag", "Wird AG-Beitrag zur bAV aufgrund eines Tarifvertrags gezahlt?").AddTo(bestehendebav, GetWertEfiBisherigeBav, false, SetWertEfiBestehendeBav);

                    //Anzahl AN die bereits Entgeltumwandlung nutzt
                    var anzahlBisherigerUmwandler = BT_ErfassungsfeldFabrik.InfoInt("AnzahlEntgeltumwandler", "Wie viele AN wandeln bisher Entgelt in die bAV um?");
                    // Kept in a variable so the check below can attach its error to this field.
                    anzahlBisherigerUmwandler.AddTo(bestehendebav, GetWertEfiBisherigeBav);

                    AddInformationsweitergabeEfi(bestehendebav);
                    //VWL-Umwandlung?
                    BT_ErfassungsfeldFabrik.InfoBoolMitVorbelegung("UmwandlungVwl", "Können die AN VWL in die bAV umwandeln?", false).AddTo(bestehendebav, GetWertEfiBisherigeBav, SetWertEfiBestehendeBav);
                    // Info Sonderzahlungen?
                    BT_ErfassungsfeldFabrik.InfoBoolMitVorbelegung("UmwandlungSonderzahlungen", "Können die AN Sonderzahlungen in die bAV umwandeln?", false).AddTo(bestehendebav, GetWertEfiBisherigeBav, SetWertEfiBestehendeBav);

                    //Bestehender bAV Vertrag
                    AddBestehenderBavVertragEfi(bestehendebav);

                    // Passes GetBeratungArbeitgeber(true) to the block on ending existing
                    // insurances; the check below calls it with false.
                    AddBeendigungBestehenderVersicherungenEfi(bestehendebav, GetBeratungArbeitgeber(true));

                    //Anlass der Beratung
                    BT_ErfassungsfeldFabrik.InfoBoolMitVorbelegung("Neuordnung", "Neuordnung der bestehenden bAV", false).AddTo(bestehendebav, GetWertEfiUnternehmenWuenscheBeduerfnisse, SetWertEfiBestehendeBav);
                    BT_ErfassungsfeldFabrik.InfoBoolMitVorbelegung("Ueberpruefung", "Überprüfung der bestehenden bAV", false).AddTo(bestehendebav, GetWertEfiUnternehmenWuenscheBeduerfnisse, SetWertEfiBestehendeBav);

                    //Text-Info
                    var weitereInfo = BT_ErfassungsfeldFabrik.InfoString("HinweisBestehendeBav", "Weitere Hinweise und Informationen");
                    // The length limit is taken from the WeitereInformationen property of
                    // BT_BestehenderBavVertrag, while values are read through
                    // GetWertEfiBestehenderBavVertrag.
                    weitereInfo.SetMaxLaenge("WeitereInformationen", typeof(BT_BestehenderBavVertrag));
                    weitereInfo.AddTo(bestehendebav, GetWertEfiBestehenderBavVertrag);


                    if(pruefen)
                    {
                        // The check runs only if this call returns data that has a BestehendeBav.
                        var beratungArbeitgeber = GetBeratungArbeitgeber(false);
   
                        //Prüfung Anzahl der AN die bereits Entgeltumwandlung nutzen
                        if (beratungArbeitgeber != null && beratungArbeitgeber.BestehendeBav != null)
                        {
                            // Anzahl AN, die in der Firma arbeiten:
                            var anzahlArbeitnehmerGesamt = (unternehmen.AnzahlHaupterwerb ?? 0)
                                                     + (unternehmen.AnzahlUeberBbgGrv ?? 0)
                                                     + (unternehmen.AnzahlFamilienangehoerige ?? 0)
                                                     + (unternehmen.AnzahlGeschaeftsfuehrer ?? 0)
                                                     + (unternehmen.AnzahlSonstigerArbeitnehmer ?? 0);

                            // The total adds the five counts from AddAnzahlDerArbeitnehmerEfi,
                            // with null counted as 0; with 10, 2, 1, 1 and none the total is 14,
                            // so 15 converting employees raise the error and 14 do not. If all
                            // counts are empty the total is 0, and any positive number fails.
                            if (beratungArbeitgeber.BestehendeBav.AnzahlEntgeltumwandlungen > anzahlArbeitnehmerGesamt)
                            {
                                // The error is shown on the field that asks for the number of
                                // converting employees.
                                anzahlBisherigerUmwandler.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.BT_0, "Die  Anzahl der AN, die bisher Entgelt umwandeln, darf nicht größer als die Summe aller AN sein."));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds the group of further customer wishes; some checkboxes depend on the kind of bAV
        /// product.
        /// </summary>
        private void AddWeitereWuenscheUndBeduerfnisseEfi(BT_ErfassungsfeldInfo expander)
        {
            // A null product leaves out both product-dependent checkboxes.
            BT_Produkt bavProdukt = BavProdukt();


            BT_ErfassungsfeldInfo oberPunkt = BT_ErfassungsfeldFabrik.InfoFetteUeberschriftGruppe("OberpunktWeitereWuensche", "Weitere Wünsche und Bedürfnisse des Kunden");
            oberPunkt.AddTo(expander);
            // The employee consultation option is offered only for a bAV that is not
            // employer-financed.
            if (bavProdukt != null && !bavProdukt.IstArbeitgeberfinanzierteBav())
            {
                var beratungAndokumentation = BT_ErfassungsfeldFabrik.InfoBoolCheckBoxLabel("BeratungsgespreachMitAnUndDoku", "Beratungsgespräch mit AN und Dokumentation");
                beratungAndokumentation.AddTo(oberPunkt, GetWertEfiWeitereWunesche, false, SetWertEfiWeitereWunesche);
            }
            {
                // The inner braces only limit the scope of the variable; this checkbox is always
                // added.
                var beitraegeFuerFachkraefte = BT_ErfassungsfeldFabrik.InfoBoolCheckBoxLabel("HoehereBeitraege", "Höhere Beiträge für Fach- / Führungskräfte ermöglichen");
                beitraegeFuerFachkraefte.AddTo(oberPunkt, GetWertEfiWeitereWunesche, false, SetWertEfiWeitereWunesche);
            }

            {
                var tarifvertrag = BT_ErfassungsfeldFabrik.InfoBoolCheckBoxLabel("TarifvertraglicheAltersversorgung", "Tarifvertragliche Altersversorgung");
                tarifvertrag.AddTo(oberPunkt, GetWertEfiWeitereWunesche, false, SetWertEfiWeitereWunesche);
            }

            // The choice between conservative and return-oriented investment is offered only for a
            // salary-conversion bAV.
            if (bavProdukt != null && bavProdukt.IstEntgeltumwandlungBav())
            {
                {
                    var konservativRenditeorientiert = BT_ErfassungsfeldFabrik.InfoBoolCheckBoxLabel("AuswahlKonservativRenditeorientiert", "AN kann zwischen konservativer und renditeorientierter Anlage der Überschüsse wählen.");
                    konservativRenditeorientiert.AddTo(oberPunkt, GetWertEfiWeitereWunesche, false, SetWertEfiWeitereWunesche);
                }
            }

            {
                var textfeldWeitereWuensche = BT_ErfassungsfeldFabrik.InfoString("TextfeldWeitereWuenscheBeduerfnisse", "Weitere Wünsche / Bedürfnisse bzw. Vorgaben AG (z. B. Tantieme-Umwandlung, GGF-Versorgung, Vervielfältigung, etc.)");
                // The free-text field uses the overload with getter and setter and no flag
                // argument.
                textfeldWeitereWuensche.AddTo(oberPunkt, GetWertEfiWeitereWunesche, SetWertEfiWeitereWunesche);
            }

        }

        /// <summary>
        /// Adds the five employee-count fields, each capped at 999, so the total used in the
        /// existing-bAV check is at most 4995.
        /// </summary>
        private void AddAnzahlDerArbeitnehmerEfi(BT_ErfassungsfeldInfo expander)
        {

            {
                // The field keys here match the company properties that the existing-bAV check
                // adds up.
                var anzahlHaupterwerb = BT_ErfassungsfeldFabrik.InfoInt("AnzahlHaupterwerb", "Anzahl AN im 1. Dienstverhältnis");
                anzahlHaupterwerb.SetMaxWert(999);
                anzahlHaupterwerb.AddTo(expander, GetWertEfiUnternehmenWuenscheBeduerfnisse);
            }

            {
                var anzahlUeberBbgGrv = BT_ErfassungsfeldFabrik.InfoInt("AnzahlUeberBbgGrv", "Anzahl mit Gehalt über BBG der GRV");
                anzahlUeberBbgGrv.SetMaxWert(999);
                anzahlUeberBbgGrv.AddTo(expander, GetWertEfiUnternehmenWuenscheBeduerfnisse);
            }

            {
                var anzahlFamilienangehoerige = BT_ErfassungsfeldFabrik.InfoInt("AnzahlFamilienangehoerige", "Anzahl Familienangehörige");
                anzahlFamilienangehoerige.SetMaxWert(999);
                anzahlFamilienangehoerige.AddTo(expander, GetWertEfiUnternehmenWuenscheBeduerfnisse);
            }

            {
                var anzahlGeschaeftsfuehrer = BT_ErfassungsfeldFabrik.InfoInt("AnzahlGeschaeftsfuehrer", "Anzahl Geschäftsführer");
                anzahlGeschaeftsfuehrer.SetMaxWert(999);
                anzahlGeschaeftsfuehrer.AddTo(expander, GetWertEfiUnternehmenWuenscheBeduerfnisse);
            }

            {
                var anzahlSonstigerAn = BT_ErfassungsfeldFabrik.InfoInt("AnzahlSonstigerAn", "Anzahl sonstiger AN, z.B. im 2. Dienstverhältnis");
                anzahlSonstigerAn.SetMaxWert(999);
                anzahlSonstigerAn.AddTo(expander, GetWertEfiUnternehmenWuenscheBeduerfnisse);
            }
        }

        /// <summary>
        /// Adds a labelled entry for special payments, followed by one checkbox per payment type.
        /// </summary>
        private void AddSonderzahlungenEfi(BT_ErfassungsfeldInfo expander)
        {
            // The entry is built directly instead of through the factory and carries only the
            // MitLabels flag.
            var sonderzahlungen = new BT_ErfassungsfeldInfo()
            {
                Schluessel = "Sonderzahlungen",
                AnzeigeText = "Sonderzahlungen",
                Kennzeichen = BT_Kennzeichen.MitLabels
            };
            sonderzahlungen.AddTo(expander);


            {
                var sonderzahlungUrlaubsgeld = BT_ErfassungsfeldFabrik.InfoBoolCheckBoxLabel("SonderzahlungUrlaubsgeld", "Urlaubsgeld");
                // The checkboxes are attached to the expander, not to the special-payment entry,
                // and get a getter but no setter.
                sonderzahlungUrlaubsgeld.AddTo(expander, GetWertEfiUnternehmenWuenscheBeduerfnisse);
            }

            {
                var sonderzahlungWeihnachtsgeld = BT_ErfassungsfeldFabrik.InfoBoolCheckBoxLabel("SonderzahlungWeihnachtsgeld", "Weihnachtsgeld");
                sonderzahlungWeihnachtsgeld.AddTo(expander, GetWertEfiUnternehmenWuenscheBeduerfnisse);
            }

            {
                var sonderzahlungTantiemen = BT_ErfassungsfeldFabrik.InfoBoolCheckBoxLabel("SonderzahlungTantiemen", "Tantiemen");
                // Only the Tantiemen checkbox also gets the MitLabels flag.
                sonderzahlungTantiemen.AddKennzeichen(BT_Kennzeichen.MitLabels);
                sonderzahlungTantiemen.AddTo(expander, GetWertEfiUnternehmenWuenscheBeduerfnisse);
            }
        }

        /// <summary>
        /// Adds a labelled heading and four checkboxes on how the existing bAV is regulated.
        /// </summary>
        private void AddBisherigeRegelungBavEfi(BT_ErfassungsfeldInfo expander)
        {
            var oberpunkt = BT_ErfassungsfeldFabrik.InfoOberpunkt("OberpunktBisherigeRegelung", "Wie wird die bisherige bAV geregelt?");
            oberpunkt.AddKennzeichen(BT_Kennzeichen.MitLabels);
            // The heading goes to the expander, and the checkboxes that follow are attached to the
            // expander too, not to the heading.
            oberpunkt.AddTo(expander);

            // Each regulation checkbox reads through GetWertEfiBisherigeBav and writes through
            // SetWertEfiBestehendeBav.
            BT_ErfassungsfeldFabrik.InfoBoolCheckBoxLabel("Einzelzusage", "Einzelzusage").AddTo(expander, GetWertEfiBisherigeBav, SetWertEfiBestehendeBav);
            BT_ErfassungsfeldFabrik.InfoBoolCheckBoxLabel("VersorgungsordnungBisherigeBav", "Versorgungsordnung").AddTo(expander, GetWertEfiBisherigeBav, SetWertEfiBestehendeBav);
            BT_ErfassungsfeldFabrik.InfoBoolCheckBoxLabel("Betriebsvereinbarung", "Betriebsvereinbarung").AddTo(expander, GetWertEfiBisherigeBav, SetWertEfiBestehendeBav);
            var bavTarifvertrag = BT_ErfassungsfeldFabrik.InfoBoolCheckBoxLabel("BisherigeBavTarifvertrag", "Tarifvertrag");
            // Of the four checkboxes, only the tariff-contract one also gets the MitLabels flag.
            bavTarifvertrag.AddKennzeichen(BT_Kennzeichen.MitLabels);
            bavTarifvertrag.AddTo(expander, GetWertEfiBisherigeBav, SetWertEfiBestehendeBav);

        }
    }
}
