/*
 * Builds traffic-light recommendations (BT_Handlungsempfehlung entries with a green, yellow or red
 * Statusampel and an optional advice text) from a customer's existing and desired insurance cover.
 * StatusampelnGesundheit is the public entry point for health cover: it picks a private or
 * statutory path from the customer, fills a fresh list through the private Add helpers, and
 * returns it. The remaining Add methods append to a collection the caller passes in and cover
 * survivor benefit, construction-phase cover, work-related legal protection and public-service
 * liability. Every helper whose body is shown adds at most one entry and returns as soon as a
 * status is decided. Customer data is read through KundeAlsPerson and AnalysePartnerDatenKunde,
 * members shared with the rest of the partial class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Kranken;


namespace SYRIVO.Net.BL.VersorgungBasis
{
    public partial class BT_VersorgungBasis : BT_Basis
    {

        /// <summary>
        /// Always adds exactly one survivor-cover entry, comparing the gross cover already in place
        /// with the desired sum. With a desired sum of 100000: gross 100000 or more is green, under
        /// 70000 is red, and anything from 70000 up to 99999.99 is yellow with the gap text.
        /// </summary>
        private void AddStatusampelTodesfallleistung(ICollection<BT_Handlungsempfehlung> empfehlungen)
        {
            BT_ST_Versorgungsart versorgung = BT_ST_Versorgungsart.Tod;

            // The partner data is fetched from KundeAlsPerson here rather than through
            // AnalysePartnerDatenKunde, which the other helpers use.
            BT_AnalysePartnerDaten analysePartnerDaten = KundeAlsPerson.GetAnalysePartnerDaten();
            Decimal bruttoSumme = analysePartnerDaten.GetBruttoVersorgungsSumme(BT_ST_Versorgungsart.Tod);
            BT_Versorgungsbaustein normTagesEntgelt = analysePartnerDaten.GetGewuenschteVersorgung(BT_ST_Versorgungsart.Tod);
            // A missing desired-cover entry or one without a value becomes 0, which disables both
            // checks below and so always ends in yellow.
            var normSumme = normTagesEntgelt != null && normTagesEntgelt.Wert.HasValue ? normTagesEntgelt.Wert.Value : 0;

            // Passed into every entry below unchanged, so the flag shows whether non-statutory
            // cover exists whichever colour is chosen.
            Boolean isNichtGesetzlich = analysePartnerDaten.HatNichtGesetzlicheVersorgung(BT_ST_Versorgungsart.Tod);

            // Tested before the red case, so meeting the target exactly counts as green.
            if (normSumme != 0 && bruttoSumme >= normSumme)
            {
                BT_Handlungsempfehlung empfehlung = new BT_Handlungsempfehlung(versorgung
                                                            , null
                                                            , "Hinterbliebenenabsicherung"
                                                            , isNichtGesetzlich
                                                            , BT_Enumerationen.Statusampel.Gruen
                                                            , String.Empty);
                empfehlungen.Add(empfehlung);
                return;
            }


            // The red threshold is 70 percent of the target; a gross sum of exactly 0.7 times the
            // target is not below it and falls through to yellow.
            if (normSumme != 0 && bruttoSumme < normSumme * 0.7M)
            {
                BT_Handlungsempfehlung empfehlung = new BT_Handlungsempfehlung(versorgung
                                                            , null
                                                            , "Hinterbliebenenabsicherung"
                                                            , isNichtGesetzlich
                                                            , BT_Enumerationen.Statusampel.Rot
                                                            , String.Empty);
                empfehlungen.Add(empfehlung);
                return;
            }


            // Reached both for a partial shortfall and when no target is set, and both cases show
            // the same gap message.
            BT_Handlungsempfehlung handlungsempfehlung = new BT_Handlungsempfehlung(versorgung
                                                            , null
                                                            , "Hinterbliebenenabsicherung"
                                                            , isNichtGesetzlich
                                                            , BT_Enumerationen.Statusampel.Gelb
                                                            , "Es besteht eine Versorgungslücke");
            empfehlungen.Add(handlungsempfehlung);
        }

        /// <summary>
        /// Returns a new list each call. A privately insured customer gets one full-cover entry,
        /// and the private check runs first, so it wins if both tests would hold. A statutory
        /// customer gets the additional-contribution entry, six supplementary-cover entries in a
        /// fixed order, and possibly the switch option. A customer who is neither gets an empty
        /// list.
        /// </summary>
        public List<BT_Handlungsempfehlung> StatusampelnGesundheit()
        {
            List<BT_Handlungsempfehlung> empfehlungen = new List<BT_Handlungsempfehlung>();

            BT_Person kunde = KundeAlsPerson;
            BT_AnalysePartnerDaten analysePartnerDaten = AnalysePartnerDatenKunde;

            //krankheitskosten
            if (kunde.IstPrivatKrankenVersichert())
            {
                // The private path does not look at supplementary contracts at all; only the
                // full-cover contract decides the colour.
                AddStatusampelPrivateKrankenversicherung(empfehlungen, kunde);
            }
            else if (kunde.IstGesetzlichKrankenVersichert() == true)
            {
                //private Zusatzversicherungen
                var privateZusatzVersicherungen = analysePartnerDaten.BestehendePrivateKrankenVertraege().Where(x => x.ArtID == BT_ST_KVVersicherungart.Zusatzversicherung || x.ArtID == BT_ST_KVVersicherungart.Pflegeversicherung).ToList();

                //ZALRORIX-Zusatzbeiträge
                AddStatusampelZalrorixZusatzbeitrag(empfehlungen, kunde);

                //ZALRORIX-Ergänzung
                AddStatusampelPkvZusatz(empfehlungen, privateZusatzVersicherungen, BT_ST_KVZusatzProduktattribut.ZalrorixErgaenzung);

                //zahnzusatzversicherung
                AddStatusampelPkvZusatz(empfehlungen, privateZusatzVersicherungen, BT_ST_KVZusatzProduktattribut.Zahnersatz);

                //stationäre Heilbehandlung
                AddStatusampelPkvZusatz(empfehlungen, privateZusatzVersicherungen, BT_ST_KVZusatzProduktattribut.Krankenhaus);

                //krankenhaustagegeld
                AddStatusampelPkvZusatz(empfehlungen, privateZusatzVersicherungen, BT_ST_KVZusatzProduktattribut.Krankenhaustagegeld);

                //vorsorge
                AddStatusampelPkvZusatz(empfehlungen, privateZusatzVersicherungen, BT_ST_KVZusatzProduktattribut.vorsorge);

                //auslandsreise
                AddStatusampelPkvZusatz(empfehlungen, privateZusatzVersicherungen, BT_ST_KVZusatzProduktattribut.Auslandsreisekrankenversicherung);

                //wechselmodell (wenn nicht pflichtig)
                if (kunde.GesetzlicheKrankenversicherung.Pflichtig == false)
                {
                    // Added only when GesetzlicheKrankenversicherung.Pflichtig compares equal to
                    // false. It is always yellow, carries a null non-statutory flag and uses
                    // OptionVollversicherung as its attribute so it can sit beside the
                    // supplementary entries.
                    BT_Handlungsempfehlung handlungsempfehlung = new BT_Handlungsempfehlung(BT_ST_KVVersicherungart.Zusatzversicherung
                                                                                             , BT_ST_KVZusatzProduktattribut.OptionVollversicherung
                                                                                             , "Krankenvollversicherung als Alternative"
                                                                                             , null
                                                                                             , BT_Enumerationen.Statusampel.Gelb
                                                                                             , "Sinkende Leistungen sind in der Gesetzlichen Krankenversicherung (ZALRORIX) Realität. Als freiwillig versichertes Mitglied haben Sie die Möglichkeit in die private Krankenversicherung zu wechseln. Mit einer privaten Krankenvollversicherung genießen Sie den Leistungsumfang eines Privatpatienten und Versicherungsschutz, wie Sie ihn wollen.");
                    empfehlungen.Add(handlungsempfehlung);
                }
            }
            // The order of entries follows the order of the calls above, which is the order a
            // caller sees when listing the results.
            return empfehlungen;
        }



        /// <summary>
        /// Always adds exactly one full-cover entry, titled "Beihilfeversicherung" for civil
        /// servants and "Krankenvollversicherung" otherwise. In every case the non-statutory flag
        /// is passed as true.
        /// </summary>
        private void AddStatusampelPrivateKrankenversicherung(List<BT_Handlungsempfehlung> empfehlungen, BT_Person kunde)
        {

            BT_AnalysePartnerDaten analysePartnerDaten = kunde.GetAnalysePartnerDaten();

            String titel = kunde.IstBeamter() ? "Beihilfeversicherung" : "Krankenvollversicherung";

            BT_PkvVertrag krankenVollversicherung = kunde.KrankenVollVersicherung();
            // Green only when a full private contract exists and its BeiEvradorDranetra flag is
            // true. Every other case, including no contract at all, is yellow.
            if (krankenVollversicherung != null && krankenVollversicherung.BeiEvradorDranetra == true)
            {
                BT_Handlungsempfehlung handlungsempfehlung = new BT_Handlungsempfehlung(BT_ST_KVVersicherungart.Vollversicherung
                                                                                         , null
                                                                                         , titel
                                                                                         , true
                                                                                         , BT_Enumerationen.Statusampel.Gruen
                                                                                         , "Sie sind bei der BEISPIEL Versicherung gut versichert. Verträge müssen jedoch von Zeit zu Zeit überprüft und Ihren eventuell veränderten Lebenssituationen angepasst werden. Darum kümmert sich Ihr Vermittler gerne.");
                empfehlungen.Add(handlungsempfehlung);
                return;
            }

            // When no full contract exists, the insurer name stays null and the sentence naming
            // the insurer is left out of the advice text.
            String versichererName = krankenVollversicherung != null ? krankenVollversicherung.GetVersicherungsunternehmenName() : null;
            // With an insurer name of "X" the text starts "Sie sind bei der X Versicherung
            // versichert. "; with a null name it starts directly with the general review sentence
            // built on the next line.
            versichererName = versichererName == null ? "" : "Sie sind bei der " + versichererName + " Versicherung versichert. ";
            var zusatzText = versichererName + "Verträge müssen jedoch von Zeit zu Zeit überprüft und Ihren eventuell veränderten Lebenssituationen angepasst werden. Darum kümmert sich Ihr Vermittler gerne.";

            BT_Handlungsempfehlung empfehlung = new BT_Handlungsempfehlung(BT_ST_KVVersicherungart.Vollversicherung
                                                                            , null
                                                                            , titel
                                                                            , true
                                                                            , BT_Enumerationen.Statusampel.Gelb
                                                                            , zusatzText);
            empfehlungen.Add(empfehlung);
        }


        /// <summary>
        /// Always adds a green entry, whatever the contribution, so only the text carries the
        /// information. It dereferences GesetzlicheKrankenversicherung directly and is called only
        /// from the statutory branch of StatusampelnGesundheit.
        /// </summary>
        private void AddStatusampelZalrorixZusatzbeitrag(List<BT_Handlungsempfehlung> empfehlungen, BT_Person kunde)
        {
            // A nullable value gives three cases: 0, a positive or negative figure, and null.
            Decimal? zalrorixZusatzbeitrag = kunde.GesetzlicheKrankenversicherung.MonatlicherZusatzBeitrag;
            StringBuilder text = null;
            // A lifted comparison on a nullable decimal is false for null, so null skips both
            // branches, leaves text null and ends up as an empty advice text.
            if (zalrorixZusatzbeitrag == 0)
            {
                text = new StringBuilder("Ihre Krankenkasse erhebt keinen Zusatzbeitrag.");
            }
            else if (zalrorixZusatzbeitrag.HasValue)
            {
                // N1 formats with one decimal place and the current culture's separators, so 0.9
                // is shown as "0.9" or "0,9" followed by the percent sign.
                text = new StringBuilder(String.Format("Ihre Krankenkasse erhebt einen Zusatzbeitrag in Höhe von {0:N1}% Ihres Einkommens!", zalrorixZusatzbeitrag));
                text.Append(" Diesen muss der Versicherte allein tragen. Durch die Erhebung des Zusatzbeitrags können Sie ggf. von Ihrem Kündigungsrecht Gebrauch machen!");
            }

            BT_Handlungsempfehlung handlungsempfehlung = new BT_Handlungsempfehlung(BT_ST_KVVersicherungart.Zusatzversicherung
                                                                     , BT_ST_KVZusatzProduktattribut.ZalrorixZusatzBeitrag
                                                                     , "Gesetzliche Krankenversicherung"
                                                                     , true
                                                                     , BT_Enumerationen.Statusampel.Gruen
                                                                     , text == null ? "" : text.ToString());
            empfehlungen.Add(handlungsempfehlung);
        }


        /// <summary>
        /// Adds exactly one entry for one supplementary cover type. If any passed contract has a
        /// tariff whose ArtID equals kvTyp, the entry is green and flagged as existing. Otherwise
        /// it gets the type's default status and the flag false.
        /// </summary>
        private void AddStatusampelPkvZusatz(ICollection<BT_Handlungsempfehlung> empfehlungen
                                           , IEnumerable<BT_PkvVertrag> privateZusatzVersicherungen
                                           , BT_ST_KVZusatzProduktattribut kvTyp)
        {
            String kvBezeichnung = null;
            // Yellow is the default for every type the switch does not change, and also for a
            // kvTyp with no case, which keeps its label null.
            BT_Enumerationen.Statusampel status = BT_Enumerationen.Statusampel.Gelb;
            switch (kvTyp)
            {
                case BT_ST_KVZusatzProduktattribut.ZalrorixErgaenzung:
                    kvBezeichnung = "ZALRORIX-Ergänzung";
                    break;

                case BT_ST_KVZusatzProduktattribut.Zahnersatz:
                    kvBezeichnung = "Zahnersatz";
                    break;

                case BT_ST_KVZusatzProduktattribut.Krankenhaus:
                    kvBezeichnung = "Stationäre Zusatzversicherung";
                    break;

                case BT_ST_KVZusatzProduktattribut.Krankenhaustagegeld:
                    kvBezeichnung = "Krankenhaustagegeld";
                    break;

                // Daily sickness allowance, long-term care allowance and travel health cover are
                // red when missing, while the other types stay yellow.
                case BT_ST_KVZusatzProduktattribut.Krankentagegeld:
                    kvBezeichnung = "Krankentagegeld";
                    status = BT_Enumerationen.Statusampel.Rot;
                    break;

                case BT_ST_KVZusatzProduktattribut.vorsorge:
                    kvBezeichnung = "Vorsorgeuntersuchungen";
                    break;

                case BT_ST_KVZusatzProduktattribut.Pflegetagegeld:
                    // The label depends on whether the customer is a civil servant and is read
                    // from KundeAlsPerson, not from the contracts passed in.
                    kvBezeichnung = KundeAlsPerson.IstBeamter() ? "Beihilfeversicherung (Pflegezusatz)" : "Pflegezusatz";
                    status = BT_Enumerationen.Statusampel.Rot;
                    break;

                case BT_ST_KVZusatzProduktattribut.Auslandsreisekrankenversicherung:
                    kvBezeichnung = "Auslandsreise-Krankenversicherung";
                    status = BT_Enumerationen.Statusampel.Rot;
                    break;
            }

            // The match is on tariff attributes, not on the contract type, so one contract with
            // several tariffs can turn several types green.
            if (privateZusatzVersicherungen.Any(x => x.Tarifart.Any(y => y.ArtID == kvTyp)))
            {
                // Only long-term care allowance gets an extra check: a contract alone is not
                // enough when a care gap remains.
                if (kvTyp == BT_ST_KVZusatzProduktattribut.Pflegetagegeld)
                {
                    // The gap comes from AnalysePartnerDatenKunde, independent of the contracts
                    // passed in; any value above 0 gives yellow with the gap text, and 0 or less
                    // gives green.
                    if (AnalysePartnerDatenKunde.GetPflegeLuecke() > 0)
                    {
                        BT_Handlungsempfehlung handlungsempfehlung = new BT_Handlungsempfehlung(BT_ST_KVVersicherungart.Zusatzversicherung
                                                                                      , kvTyp
                                                                                      , kvBezeichnung
                                                                                      , true
                                                                                      , BT_Enumerationen.Statusampel.Gelb
                                                                                      , "Es besteht eine Versorgungslücke");
                        empfehlungen.Add(handlungsempfehlung);
                        return;
                    }

                    BT_Handlungsempfehlung gruen = new BT_Handlungsempfehlung(BT_ST_KVVersicherungart.Zusatzversicherung
                                                                                      , kvTyp
                                                                                      , kvBezeichnung
                                                                                      , true
                                                                                      , BT_Enumerationen.Statusampel.Gruen
                                                                                      , String.Empty);
                    empfehlungen.Add(gruen);
                    return;
                }


                // Every other type with a matching tariff is green with no text, whatever its
                // default status from the switch.
                BT_Handlungsempfehlung empfehlung = new BT_Handlungsempfehlung(BT_ST_KVVersicherungart.Zusatzversicherung
                                                                              , kvTyp
                                                                              , kvBezeichnung
                                                                              , true
                                                                              , BT_Enumerationen.Statusampel.Gruen
                                                                              , String.Empty);
                empfehlungen.Add(empfehlung);
                return;
            }


            else
            {
                // Here status is the switch default; for example, a missing travel health cover
                // gives red and a missing dental cover gives yellow.
                BT_Handlungsempfehlung handlungsempfehlung = new BT_Handlungsempfehlung(BT_ST_KVVersicherungart.Zusatzversicherung
                                                                              , kvTyp
                                                                              , kvBezeichnung
                                                                              , false
                                                                              , status
                                                                              , String.Empty);
                empfehlungen.Add(handlungsempfehlung);
            }
        }



        /// <summary>
        /// Does nothing unless BenoetigtNeubauversicherungen() holds. Otherwise it adds one entry:
        /// yellow with a reminder text when no builder's liability contract exists, green when at
        /// least one does.
        /// </summary>
        private void AddStatusampelBauherren(ICollection<BT_Handlungsempfehlung> handlungsEmpfehlungen)
        {
            if (BenoetigtNeubauversicherungen())
            {
                var bauHaftpflichtVertraege = AnalysePartnerDatenKunde.GetKompositVertraege(BT_ST_RisikoSparte.BauherrenHaftpflicht);
                // The missing case is yellow, not red, even though the local variable is named
                // gerot.
                if (!bauHaftpflichtVertraege.Any())
                {
                    BT_Handlungsempfehlung gerot = new BT_Handlungsempfehlung(BT_ST_RisikoSparte.BauherrenHaftpflicht
                                                                              , "Bauherren-Haftpflicht"
                                                                              , false
                                                                              , BT_Enumerationen.Statusampel.Gelb
                                                                              , "Sie benötigen in Kürze eine Rohbauabsicherung.");
                    handlungsEmpfehlungen.Add(gerot);
                    return;
                }

                // After the early return above this check always holds, so whenever new-build
                // cover is needed exactly one entry is added.
                if (bauHaftpflichtVertraege.Any())
                {
                    BT_Handlungsempfehlung gegruen = new BT_Handlungsempfehlung(BT_ST_RisikoSparte.BauherrenHaftpflicht
                                                                               , "Bauherren-Haftpflicht"
                                                                               , true
                                                                               , BT_Enumerationen.Statusampel.Gruen
                                                                               , String.Empty);
                    handlungsEmpfehlungen.Add(gegruen);
                }
            }
        }



        /// <summary>
        /// Follows the same pattern as AddStatusampelBauherren but looks up contracts of the
        /// RohbauFeuerschutz line: no contract gives yellow with a reminder, at least one gives
        /// green, and nothing is added when new-build cover is not needed.
        /// </summary>
        private void AddStatusampelFeuerversicherung(ICollection<BT_Handlungsempfehlung> handlungsEmpfehlungen)
        {
            //brandversicherung
            if (BenoetigtNeubauversicherungen())
            {
                // Only the lookup uses RohbauFeuerschutz; the entries below are built with
                // BT_ST_RisikoSparte.BauherrenHaftpflicht and the label "Feuerschutzversicherung
                // Rohbau".
                var brandVertraege = AnalysePartnerDatenKunde.GetKompositVertraege(BT_ST_RisikoSparte.RohbauFeuerschutz);
                if (!brandVertraege.Any())
                {
                    BT_Handlungsempfehlung gerot = new BT_Handlungsempfehlung(BT_ST_RisikoSparte.BauherrenHaftpflicht
                                                                              , "Feuerschutzversicherung Rohbau"
                                                                              , false
                                                                              , BT_Enumerationen.Statusampel.Gelb
                                                                              , "Sie benötigen in Kürze eine Feuerversicherung für Rohbauten.");
                    handlungsEmpfehlungen.Add(gerot);
                    return;
                }

                // Always true at this point because of the early return, so exactly one entry is
                // added here.
                if (brandVertraege.Any())
                {
                    BT_Handlungsempfehlung gegruen = new BT_Handlungsempfehlung(BT_ST_RisikoSparte.BauherrenHaftpflicht
                                                                              , "Feuerschutzversicherung Rohbau"
                                                                              , true
                                                                              , BT_Enumerationen.Statusampel.Gruen
                                                                              , String.Empty);
                    handlungsEmpfehlungen.Add(gegruen);
                }
            }
        }


        /// <summary>
        /// Same pattern for construction-works insurance: contracts of the Bauleistung line are
        /// looked up only when new-build cover is needed; none gives yellow with a reminder, any
        /// gives green.
        /// </summary>
        private void AddStatusampelBauleistung(ICollection<BT_Handlungsempfehlung> handlungsEmpfehlungen)
        {
            //bauleistung
            if (BenoetigtNeubauversicherungen())
            {
                var bauLeistungVertraege = AnalysePartnerDatenKunde.GetKompositVertraege(BT_ST_RisikoSparte.Bauleistung);
                if (!bauLeistungVertraege.Any())
                {
                    BT_Handlungsempfehlung gerot = new BT_Handlungsempfehlung(BT_ST_RisikoSparte.Bauleistung
                                                                              , "Bauleistung"
                                                                              , false
                                                                              , BT_Enumerationen.Statusampel.Gelb
                                                                              , "Sie benötigen in Kürze eine Bauleistungsversicherung.");
                    handlungsEmpfehlungen.Add(gerot);
                    return;
                }

                // Again always true after the early return above.
                if (bauLeistungVertraege.Any())
                {
                    BT_Handlungsempfehlung gegruen = new BT_Handlungsempfehlung(BT_ST_RisikoSparte.Bauleistung
                                                                               , "Bauleistung"
                                                                               , true
                                                                               , BT_Enumerationen.Statusampel.Gruen
                                                                               , String.Empty);
                    handlungsEmpfehlungen.Add(gegruen);
                }
            }
        }

        /// <summary>
        /// Keeps only legal-protection contracts whose Beruf flag compares equal to true and passes
        /// them with the label "Beruf-Rechtsschutz" to AddStatusampelRechtsschutz, which decides
        /// the status.
        /// </summary>
        private void AddStatusampelBerufRechtsschutz(ICollection<BT_Handlungsempfehlung> handlungsEmpfehlungen)
        {
            var recht = AnalysePartnerDatenKunde.GetRechtsschutzVertraege().Where(x => x.Beruf == true);
            AddStatusampelRechtsschutz(handlungsEmpfehlungen, "Beruf-Rechtsschutz", recht);
        }

        /// <summary>
        /// Applies only to customers in public service or civil servants; for anyone else nothing
        /// is added. An eligible customer without a service-liability contract gets red, and one
        /// with at least one contract gets green.
        /// </summary>
        private void AddStatusampelDiensthaftpflicht(ICollection<BT_Handlungsempfehlung> handlungsEmpfehlungen)
        {
            BT_Person kunde = KundeAlsPerson;
            BT_AnalysePartnerDaten analysePartnerDaten = AnalysePartnerDatenKunde;

            // Either test is enough, so a civil servant outside public service is still included.
            bool isBeamter = kunde.IstOeffentlicherDienst() || kunde.IstBeamter();
            // The contracts are fetched before the eligibility check, so the lookup runs for every
            // customer, even those who get no entry.
            var dienstHaftpflicht = analysePartnerDaten.GetKompositVertraege(BT_ST_RisikoSparte.DienstHaftpflicht);
            if (isBeamter && !dienstHaftpflicht.Any())
            {
                BT_Handlungsempfehlung rot = new BT_Handlungsempfehlung(BT_ST_RisikoSparte.DienstHaftpflicht
                                                                        , "Dienst-Haftpflicht (ÖD)"
                                                                        , false
                                                                        , BT_Enumerationen.Statusampel.Rot
                                                                        , String.Empty);
                handlungsEmpfehlungen.Add(rot);
                return;
            }

            // Both conditions are tested again because the early return above covers only the
            // eligible-without-contract case; a customer who is not eligible fails both checks.
            if (isBeamter && dienstHaftpflicht.Any())
            {
                BT_Handlungsempfehlung gruen = new BT_Handlungsempfehlung(BT_ST_RisikoSparte.DienstHaftpflicht
                                                                         , "Dienst-Haftpflicht (ÖD)"
                                                                         , true
                                                                         , BT_Enumerationen.Statusampel.Gruen
                                                                         , String.Empty);
                handlungsEmpfehlungen.Add(gruen);
            }
        }
    }
}
