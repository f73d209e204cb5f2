/*
 * Reads and writes the input-field values for a company pension offer. The first part maps each
 * field to a desired contract chosen by a level taken from the field key, covering the AVWL
 * amount, the employer amount and percentage, and the social-insurance savings flag. Setters
 * create a missing contract only for a positive or true value. GetEfisVersorgungsberechtigte
 * builds the insured-persons group, binding its fields to GetWertPersonObj and SetWertPersonObj,
 * and it edits PartnerListe and the elementary product as survivor protection is chosen or
 * dropped. SetWertPersonen later walks that group's child fields and sends each value to the
 * primary or co-insured person.
 */
using System;
using System.Linq;
using SYRIVO.Net.BL.BasisOF;
using Resource = SYRIVO.Net.BL.BAV.Resource;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Basis.Auswahllisten;
using SYRIVO.Net.BL.BavOF.Auswahllisten;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Zendelio.Leben;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

namespace SYRIVO.Net.BL.BavOF
{
	public partial class BT_BavOF
	{
       
        #region WERTE_ANALYSE_AVWL

        /// <summary>
        /// Takes the amount and the level from the field and finds the desired contract for that
        /// level. GetAvwlBeitrag is read before the write and passed as the second argument, so
        /// SetAvwlBeitrag receives the value from before the change together with the new amount.
        /// </summary>
        internal void SetWertAnalyseAvwl(BT_ErfassungsfeldInfo efi)
        {
            var beitrag = efi.WertDezimal();

            var stufe = StufeAusSchluessel(efi);

            BT_GewuenschterBavVertrag vertrag = GetGewuenschterBavVertrag(stufe);
            // A missing contract is created only for a positive amount, so entering 0 on a level
            // without a contract leaves the model untouched.
            if (vertrag == null && beitrag > 0) vertrag = NeuerGewuenschterBavVertrag(stufe);

            if (vertrag != null)
            {
                var agBeitrag = vertrag.GetAvwlBeitrag();
                vertrag.SetAvwlBeitrag(beitrag, agBeitrag);
            }
        }

        #endregion

        #region WERTE_ANALYSE_AG_BEITRAG

        /// <summary>
        /// Returns null rather than 0 when no contract exists for the level. Otherwise it returns
        /// the contract's employer contribution.
        /// </summary>
        private object GetWertAnalyseAgBeitrag(BT_ErfassungsfeldInfo efi)
        {
            decimal? agBeitrag = null;
            var stufe = StufeAusSchluessel(efi);

            BT_GewuenschterBavVertrag vertrag = GetGewuenschterBavVertrag(stufe);
            if (vertrag != null)
            {
                agBeitrag = vertrag.GetBeitrag(BT_EnumBeitragErweitert.Arbeitgeberbeitrag);
            }

            return agBeitrag;
        }

        private object GetWertAnalyseAgProzent(BT_ErfassungsfeldInfo efi)
        {
            decimal? agProzent = null;
            var stufe = StufeAusSchluessel(efi);
            BT_GewuenschterBavVertrag vertrag = GetGewuenschterBavVertrag(stufe);
            if (vertrag != null)
            {
                agProzent = vertrag.GetAGBeitragProzent();
            }
            return agProzent;
        }

        /// <summary>
        /// With no contract for the level the answer is false. Either result is returned boxed as a
        /// bool.
        /// </summary>
        private object GetWertAnalyseAgSvErsparnis(BT_ErfassungsfeldInfo efi)
        {
            var stufe = StufeAusSchluessel(efi);
            BT_GewuenschterBavVertrag vertrag = GetGewuenschterBavVertrag(stufe);
            return vertrag == null ? false : vertrag.AgSvErsparnisErhoehtBeitrag;
        }


        #endregion


        #region SET_WERTE_ANALYSE_AG_BEITRAG

        /// <summary>
        /// Uses the same lookup-or-create rule as the AVWL setter but writes through SetBeitrag
        /// with the employer type and passes no earlier value.
        /// </summary>
        internal void SetWertAnalyseAgBeitrag(BT_ErfassungsfeldInfo efi)
        {
            var beitrag = efi.WertDezimal();
            var stufe = StufeAusSchluessel(efi);

            BT_GewuenschterBavVertrag vertrag = GetGewuenschterBavVertrag(stufe);
            if (vertrag == null && beitrag > 0) vertrag = NeuerGewuenschterBavVertrag(stufe);

            if (vertrag != null)
            {
                vertrag.SetBeitrag(beitrag, BT_EnumBeitragErweitert.Arbeitgeberbeitrag);
            }
        }

        internal void SetWertAnalyseAgProzent(BT_ErfassungsfeldInfo efi)
        {
            var proz = efi.WertDezimal();
            var stufe = StufeAusSchluessel(efi);

            BT_GewuenschterBavVertrag vertrag = GetGewuenschterBavVertrag(stufe);
            // A percentage of 0 or less on a level without a contract creates nothing.
            if (vertrag == null && proz > 0) vertrag = NeuerGewuenschterBavVertrag(stufe);

            if (vertrag != null)
            {
                vertrag.SetAGBeitragProzent(proz);
            }
        }

        internal void SetWertAnalyseAgSvErsparnis(BT_ErfassungsfeldInfo efi)
        {
            // The value is a nullable bool. Comparing it with true means both false and null skip
            // the creation below.
            var svErsp = efi.WertBool();
            var stufe = StufeAusSchluessel(efi);

            BT_GewuenschterBavVertrag vertrag = GetGewuenschterBavVertrag(stufe);
            // As with the amount and percentage setters, the new contract is created with the
            // level taken from the key.
            if (vertrag == null && svErsp == true) vertrag = NeuerGewuenschterBavVertrag(stufe);

            if (vertrag != null)
            {
                vertrag.AgSvErsparnisErhoehtBeitrag = svErsp;
            }
        }

        #endregion



        /// <summary>
        /// Builds the insured-persons group with its fields. Pass pruefen as true to attach
        /// entry-age check messages to the birth-date fields.
        /// </summary>
        public BT_ErfassungsfeldInfo GetEfisVersorgungsberechtigte(bool pruefen)
        {
            string anzeigeText = "Versicherte Person";
            if (IstSerienangebotBAV)
            {
                anzeigeText += " (Musterkunde)";
            }
            // The group is created with a singular label. It is switched to the plural further
            // down once a co-insured person is shown.
            BT_ErfassungsfeldInfo expanderVersorgungsberechtigte = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeVP1", anzeigeText);

            BT_Produkt produkt = BavProdukt();
            BT_Elementarprodukt elementarProdukt = BavElementarProdukt();

            BT_Person personVP1 = VP1(elementarProdukt);

            AddNamenArbeitnehmerEfi(expanderVersorgungsberechtigte);

            // The sex field for the primary person is bound to the shared person getter and
            // setter, so its value comes from GetWertPerson under the key "GeschlechtVp".
            BT_BavEFIs.GetGeschlechtEfi("GeschlechtVp").AddTo(expanderVersorgungsberechtigte, personVP1, GetWertPersonObj, SetWertPersonObj, schreibgeschuetzt: false);

            BT_ErfassungsfeldInfo<DateTime?> efiGeburtsDatum = BT_BavEFIs.GebDat("GebDatVp");
            efiGeburtsDatum.UpdateNoetig = true;

			if (produkt.Beginn_DateTime.HasValue)
			{
				var maxDate = new DateTime();
				if (produkt.Beginn_DateTime.HasValue) maxDate = produkt.Beginn_DateTime.Value;
				// The latest allowed birth date is the product start minus 14 years. A start on 1
				// March of year Y gives a maximum of 1 March of year Y−14, so the person is at
				// least 14 at the start.
				efiGeburtsDatum.Max = maxDate.AddYears(-14);
			}

			if (pruefen)
			{
				// A message is attached only when the entry-age check returns one.
				var hinweisEd = PruefeEintrittsalterVp1();
				if (hinweisEd != null) efiGeburtsDatum.AddMeldung(hinweisEd);
			}

			efiGeburtsDatum.AddTo(expanderVersorgungsberechtigte, personVP1, GetWertPersonObj, efiGeburtsDatum.StandardWert, SetWertPersonObj, schreibgeschuetzt: false);

            // StellungImBetrieb can return null, in which case no position field is added and no
            // hint can follow.
            BT_ErfassungsfeldInfo<string> efiStellung =BT_BavEFIs.StellungImBetrieb(produkt, personVP1);
            if (efiStellung != null)
            {
                efiStellung.AddTo(expanderVersorgungsberechtigte, personVP1, GetWertPersonObj, efiStellung.StandardWert, SetWertPersonObj, false);
                if (IstUKasse && personVP1 != null && personVP1.IstBavOrgan()) efiStellung.AddHinweis(Resource.HinweisUkOrgan);
            }

            if (produkt.IstPensionskasseMitarbeiter())
            {
                // Only a getter is passed here, so this field has no setter through this binding.
                BT_BavEFIs.Betriebseintritt(personVP1, produkt).AddTo(expanderVersorgungsberechtigte, personVP1, GetWertPersonObj);
            }

            // The profession block is built only when the product is neither a Pensionskasse nor a
            // serial offer.
            if (!IstPensionskasse && !IstSerienangebotBAV)
            {
                BT_ErfassungsfeldInfo<bool?> efiBerufsabhaengig = BLLebenOF.GetAngebotMitBerufseingabeVpEfi(produkt);
                efiBerufsabhaengig.AddTo(expanderVersorgungsberechtigte, personVP1, GetWertPersonObj, SetWertPersonObj, schreibgeschuetzt: false);

                if (IstBerufTarifierungsrelevant(produkt))
                {
                    // Berufseingabe vorgeschrieben
                    efiBerufsabhaengig.Wert = true;
                    // The forced true value is written into the person and the product at once, so
                    // the model matches the field even before the user submits anything.
                    BLLebenOF.SetAngebotMitBerufseingabe(efiBerufsabhaengig.Wert, personVP1, elementarProdukt);

                    // Angebot zwingend, keine Ablehnung mehr möglich
                    efiBerufsabhaengig.AddKennzeichen(BT_Kennzeichen.Enabled); // damit Feld als 'editierbar' angezeigt wird

                    efiBerufsabhaengig.AddMeldung(BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, null,
                        "Für den gewählten Tarif ist die Eingabe des Berufs zwingend erforderlich."));
                }

                // When the flag is not true and the cache for the BAV line is empty, no profession
                // field is added yet. When the flag is true, or the cache already holds text, the
                // profession field is added below.
                if (efiBerufsabhaengig.Wert != true && String.IsNullOrWhiteSpace(BT_BerufsbezeichnungenCache.AusCache(BT_ST_Sparte.BAV)) == true)
                {
                    // Berufsbezeichnungen noch nicht in Cache: als Submit setzen, damit Berufsbezeichnungen abgeholt werden
                    efiBerufsabhaengig.UpdateNoetig = true;
                }
                else
                {
                    efiBerufsabhaengig.UpdateNoetig = false;
                    var efiBeruf = AddBerufEfi(expanderVersorgungsberechtigte, personVP1);
                    if (efiBerufsabhaengig.Wert != true)
                    {
                        // If profession entry is not chosen, the field stays in the group but is
                        // hidden and not required.
                        efiBeruf.PflichtFeld = false;
                        efiBeruf.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                    }

                    // Only a flag field without the Enabled mark gets a condition that hides the
                    // profession field and skips its setter whenever the flag is not true. The
                    // mandatory case sets Enabled above, so it gets no such condition.
                    if (efiBerufsabhaengig.HatKennzeichen(BT_Kennzeichen.Enabled) == false)
                    {
                        expanderVersorgungsberechtigte.AddBedingung(BT_BedingungFabrik.AddUnsichtbarSetterNichtAufrufenDelPflichtfeldAktualisiert(efiBerufsabhaengig.Schluessel, BT_Vergleich.Ungleich, true, new[] { efiBeruf.Schluessel }));
                    }
                }
            }

            BT_ErfassungsfeldInfo<bool?> efiHintersschutz = null;
            if (IstPensionskasse && IstZeroVersion == false)
            {
                // For Pensionskasse products outside the zero version, the survivor-pension
                // attribute is removed and no survivor field is shown. efiHintersschutz then stays
                // null, which sends the code into the removal branch below.
                elementarProdukt.Produktattribut.RemoveAll(x => x == BT_ST_Produktattribut.Hinterbliebenenrente_43);
            }
            else
            {
                efiHintersschutz = BT_LebenEfiFactory.HinterbliebenenSchutzEfi;
                // The survivor field is bound only to the getter. Its value comes from the
                // "Hinterbliebenenschutz" case of GetWertPerson.
                efiHintersschutz.AddTo(expanderVersorgungsberechtigte, personVP1, GetWertPersonObj);
            }

            if (efiHintersschutz != null && efiHintersschutz.Wert == true)
            {
                // The co-insured person is fetched with VP2 and its fields are added under a bold
                // heading.
                var personVP2 = VP2(elementarProdukt);

                if (IstUKasse) efiHintersschutz.AddHinweis(Resource.HinweisUkVp2);

                expanderVersorgungsberechtigte.AnzeigeText = "Versicherte Personen";
                BT_ErfassungsfeldFabrik.InfoUeberschriftFett("UeberschriftMvp", "Mitversicherte Person").AddTo(expanderVersorgungsberechtigte);

                BT_ErfassungsfeldInfo<string> efiGeschlecht = BT_BavEFIs.GetGeschlechtEfi("GeschlechtMvp");
                efiGeschlecht.Uid = "geschlechtPartner";
                efiGeschlecht.AddTo(expanderVersorgungsberechtigte, personVP2, GetWertPersonObj);

                BT_ErfassungsfeldInfo<DateTime?> efiGeburtsDatumVP2 = BT_BavEFIs.GebDat("GebDatMvp");
                if (pruefen)
                {
                    var hinweisEd = PruefeEintrittsalterVp2();
                    if (hinweisEd != null)
					{
						efiGeburtsDatumVP2.AddMeldung(hinweisEd);
						// Unlike the primary person, whose birth date is always flagged for
						// update, this one is flagged only when an entry-age message exists.
						efiGeburtsDatumVP2.UpdateNoetig = true;
					}
				}
                efiGeburtsDatumVP2.AddTo(expanderVersorgungsberechtigte, personVP2, GetWertPersonObj);
            }
            else // Hinterbliebenenschutz nicht gewählt -> eventuell vorhandene Personen entfernen
            {
                // Without survivor protection, the co-insured person is removed from PartnerListe
                // by PartnerID and the product's reference to it is cleared.
                var personVP2 = elementarProdukt.GetMitVersichertePerson(PartnerListe);
                if (personVP2 != null)
                {
                    PartnerListe.RemoveAll(partner => partner.PartnerID == personVP2.PartnerID);
                    elementarProdukt.MitversichertePerson = null;
                }

                BT_Rente rente = elementarProdukt as BT_Rente;
                if (rente != null)
                {
                    // For pension products the survivor provision is also reset.
                    rente.Hinterbliebenenversorgung = null;
                }
            }
            return expanderVersorgungsberechtigte;
        }
        /// <summary>
        /// A personObj that is not a BT_Person reaches GetWertPerson as null.
        /// </summary>
        protected object GetWertPersonObj(BT_ErfassungsfeldInfo efi, object personObj)
        {
            var person = personObj as BT_Person;
            if (person != null && person == null)
            {
                var ex = new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "GetWertPerson benötigt BT_Person"), null);
                Log4BT.Fehler(BT_LogBereich.Oberflaeche, ex, "GetWertPerson benötigt BT_Person");
                throw ex;
            }
            return GetWertPerson(efi, person);
        }
        /// <summary>
        /// Maps a field key to the value it displays. Unknown keys, a null efi and a missing person
        /// or job record all give null.
        /// </summary>
        protected object GetWertPerson(BT_ErfassungsfeldInfo efi, BT_Person person)
        {
            if (efi != null)
            {
                switch (efi.Schluessel)
                {
                    case "GebDatVp":
                    case "GebDatMvp":
                        if (person != null) return person.Geburtsdatum_DateTime;
                        break;

                    case "GeschlechtVp":
                    case "GeschlechtMvp":
                        if (person != null)
                        {
                            if (person.Geschlecht != null)
                            {
                                // Sex is returned as the string form of the enum value, not the
                                // enum itself.
                                return person.Geschlecht.ToString();
                            }
                        }
                        break;
                    case "AngebotMitBerufseingabeVp":
                        // This case, Status, Hinterbliebenenschutz and Berechnungsmethode do not
                        // require a person to be present.
                        return IstAngebotMitBerufseingabe(person);

                    case "Beruf":
                        if (person != null && person.Berufstaetigkeit != null) return person.Berufstaetigkeit.Beruf;
                        break;

                    case "BerufSeit":
                        if (person != null && person.Berufstaetigkeit != null) return person.Berufstaetigkeit.BerufSeit_DateTime;
                        break;

                    case "Berufsstatus":
                        {
                            // The person is handed to BerufsstatusInfo.Create unchecked. A null
                            // item yields null.
                            BT_BerufsstatusInfo item = BT_BerufsstatusInfo.Create(person);
                            if (item != null) return item.Schluessel;
                            return null;
                        }

                    case "Status":
                        // The position text depends on whether the case is an outsourcing or a
                        // pension promise.
                        BT_StellungImBetriebInfo stellung = BT_StellungImBetriebInfo.Create(person, (IstAuslagerung || IstPensionszusage));
                        if (stellung != null) return stellung.Text;
                        break;

                    case "StatusSeit":
                        if (person != null && person.Berufstaetigkeit != null) return person.Berufstaetigkeit.StellungImBetriebSeit_DateTime;
                        break;

                    case "BetriebsEintritt":
                        if (person != null && person.Berufstaetigkeit != null) return person.Berufstaetigkeit.Betriebseintritt_DateTime;
                        break;

                    case "BetriebsAustritt":
                        if (person != null) return person.Betriebsaustritt;
                        break;

                    case "Hinterbliebenenschutz":
                        // For non-serial outsourcing cases, survivor protection is read from
                        // whether a co-insured person exists. Everywhere else it is read from the
                        // survivor-pension attribute of the product.
                        if (IstAuslagerung && !IstSerienangebotBAV)
                        {
                            if (MitVersichertePerson != null) return true;
                            return false;
                        }
                        if (BavElementarProdukt().Produktattribut.Contains(BT_ST_Produktattribut.Hinterbliebenenrente_43)) return true;
                        return false;

                    case "Berechnungsmethode":
                        {
                            // The calculation method is taken from the promise, not from the
                            // person.
                            BT_BerechnungHinterbliebenenleistungInfo item = BT_BerechnungHinterbliebenenleistungInfo.Create(GetZusage());
                            if (item != null) return item.Schluessel;
                            return null;
                        }
                    case "Personalnummer":
                        if (person != null && person.Berufstaetigkeit != null) return person.Berufstaetigkeit.Personalnummer;
                        return null;
                }
            }
            return null;
        }


        /// <summary>
        /// Writes each child field of the persons group to the right person. The group is skipped
        /// if it is marked not to call setters, and so is each child that carries that mark.
        /// </summary>
        internal void SetWertPersonen(BT_ErfassungsfeldInfo expanderPersonen)
        {
            if (expanderPersonen == null || expanderPersonen.IstSetterNichtAufrufen()) return;
            foreach (var efi in expanderPersonen.KindInfos.Where(_info => !_info.IstSetterNichtAufrufen()))
            {
                BT_Person person = null;
                switch (efi.Schluessel)
                {
                    case "AngebotMitBerufseingabeVp":
                        // The profession flag goes to the primary person and the product together,
                        // and continue skips the per-person setter below.
                        BLLebenOF.SetAngebotMitBerufseingabe(efi.WertBool(), VP1(BavElementarProdukt()), BavElementarProdukt());
                        continue;
                    case "GebDatMvp":
                    case "GeschlechtMvp":
                        person = VP2(BavElementarProdukt());
                        break;
                    case "ZusageBeginn":
                        // The start field is passed on to SetWertVersicherungsschutz, and the
                        // return ends the loop, so child fields after it are not written.
                        SetWertVersicherungsschutz(efi);
                        return;
                    default:
                        person = VP1(BavElementarProdukt());
                        break;
                }
                // If the person cannot be found, the method returns, and the remaining child
                // fields are not processed.
                if (person == null) return;
                SetWertPerson(efi, person);
                // Nested child fields are written with the same person as their parent.
                efi.KindInfos.ForEach(_kindInfo => SetWertPerson(_kindInfo, person));
            }
        }

        /// <summary>
        /// Casts the bound object and forwards it. A non-person object arrives in SetWertPerson as
        /// null.
        /// </summary>
        protected virtual void SetWertPersonObj(BT_ErfassungsfeldInfo efi, object personObj)
        {
            var person = personObj as BT_Person;
            SetWertPerson(efi, person);
        }
    }
}
