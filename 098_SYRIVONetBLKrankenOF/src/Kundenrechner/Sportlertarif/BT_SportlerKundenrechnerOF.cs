/*
 * Drives the customer calculator for the leisure-athlete supplementary health tariff. It builds
 * the input field trees for the offer, application and coverage pages, and writes the entered
 * values back into the business transaction (TAA). The first constructor loads a template
 * transaction from the questionnaire resource. Both constructors keep the transaction's risk check
 * in a private property. SetWertTabAngebot uses the entered birth date to decide whether the
 * policyholder or a separate insured person carries the INFORM product, and it stores question
 * answers in the risk check. The remaining overrides supply benefit texts, info-button texts, the
 * confirmation email and the document list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

using SYRIVO.Net.BL.AntragOF;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Basis.Auswahllisten;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.BL.Kranken;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.BL.KrankenBasis.Plausibilitäten;
using SYRIVO.Net.BL.KrankenBasis.Properties;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Kranken;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Version;

namespace SYRIVO.Net.BL.KrankenOF.Kundenrechner.Sportlertarif
{
    /// <summary>
    /// Specializes the offline customer calculator for the INFORM tariff. The private
    /// Risikopruefung property is the state shared between the constructors, SetWertTabAngebot and
    /// GetAngebotErfassungsfelder.
    /// </summary>
    public class BT_SportlerKundenrechnerOF : BT_KundenrechnerOF
    {
        #region Overrides

        /// <summary>
        /// Liefert die Erfassungsfelder für den Antrag.
        /// </summary>
        /// <param name="pruefen">Ein Wert, der angibt, ob das Tab zum Sortieren oder im Prüfen und Senden angezeigt wird.</param>
        /// <returns>Eine Liste von Erfassungsfeld-Informationen.</returns>
        public override List<BT_ErfassungsfeldInfo> GetAntragErfassungsfelder(bool pruefen = false)
        {
            // The result always holds exactly one top-level node, with the application group
            // nested under it so that everything renders inside one expander.
            var liste = new List<BT_ErfassungsfeldInfo>();

            var oberpunkt = BT_ErfassungsfeldFabrik.InfoOberpunkt("ExpanderModulUeberschrift", "");
            liste.Add(oberpunkt);

            // The pruefen flag is passed unchanged to the base group builder.
            oberpunkt.KindInfos.AddRange(GetGruppeAntrag(pruefen));

            return liste;
        }

        /// <summary>
        /// Liefert die Erfassungsfelder für den Versicherungsschutz.
        /// </summary>
        /// <param name="pruefen">Ein Wert, der angibt, ob das Tab zum Sortieren oder im Prüfen und Senden angezeigt wird.</param>
        /// <returns>Eine Liste von Erfassungsfeld-Informationen.</returns>
        public override List<BT_ErfassungsfeldInfo> GetVersicherungsschutzErfassungsfelder(bool pruefen = false)
        {
            // The product, benefit and contribution groups are attached to this node in that
            // order, which fixes their display order.
            var oberpunkt = BT_ErfassungsfeldFabrik.InfoOberpunkt("ExpanderModulUeberschrift", "");

            var produkt = GetGruppeVersicherungsschutzErfassungfeldInfo("Sportlerversicherung", pruefen);
            produkt.AddTo(oberpunkt);

            // The benefit group is built from the short names in Leistungen(). LeistungenMitInfos
            // pairs the same array by index, so info buttons keyed "LeistungN" match these
            // entries.
            var leistung = GetGruppeLeistungenErfassungsfeldInfo(Leistungen().ToList());
            leistung.AddTo(oberpunkt);

            oberpunkt.KindInfos.AddRange(GetGruppeBeitragErfassungsfeldInfo(""));

            var liste = new List<BT_ErfassungsfeldInfo>{oberpunkt};

            // Debug buttons become a second top-level entry, and only when the base returns a
            // node.
            var debug = GetDebugButtonsFuerProduktseite();
            if (debug != null)
            {
                liste.Add(debug);
            }

            return liste;
        }

        /// <summary>
        /// Persistiert die im Kundenrechner erfassten Werte in die TAA.
        /// </summary>
        /// <param name="erfassungInfos">Die Liste der Erfassungsfeld-Informationen.</param>
        public override void SetWertTabAngebot(IEnumerable<BT_ErfassungsfeldInfo> erfassungInfos)
        {
            // A null input ends the method without any change to the transaction.
            if (erfassungInfos == null)
            {
                return;
            }

            // An input that is already a list is used as is, so a lazy sequence is enumerated only
            // once.
            var efis = erfassungInfos as IList<BT_ErfassungsfeldInfo> ?? erfassungInfos.ToList();
            if (erfassungInfos == null || !efis.Any())
            {
                return;
            }

            foreach (var oberpunkt in efis)
            {
                // Parent-child links are set for each top-level node before its children are read.
                BT_DMSchnittstelleErweiterungen.SetElternKindBeziehung(oberpunkt);
                foreach (var wertEfi in oberpunkt.KindInfos)
                {

                    switch (wertEfi.Schluessel)
                    {
                        case "Geburtsdatum":
                        case "GeburtsdatumVP1":
                            // Age is measured against the contract start, or against the first of
                            // the current month when no start is set. The tariff name "inForm" is
                            // passed to the age calculation.
                            DateTime? geburtsdatum = wertEfi.WertDatum();
                            var beginn = TAA.Verkaufsprodukt[0].Beginn_DateTime ?? BT_AllgemeineFunktionen.MonatsErster();
                            DateTime? versBeginn = TAA.Verkaufsprodukt[0].Beginn_DateTime;
                            // isBeginnSet records whether a start date existed, so products
                            // created below get that date only when one was set and null
                            // otherwise.
                            bool isBeginnSet = versBeginn.HasValue;

                            // A null birth date leaves the age at 0, which sends the value to the
                            // under-18 branch.
                            int alter = 0;
                            if (geburtsdatum != null)
                            {
                                alter = BT_Kranken.BerechneAlter(geburtsdatum, beginn, "inForm");
                            }

                            // At 18 or older the policyholder is the insured person. For example,
                            // someone aged 30 at the start takes this branch, and every other
                            // insured person is removed.
                            if (alter >= 18)
                            {
                                SetWertPerson(wertEfi, this.VersicherungsNehmerAlsPerson);
                                var personen = GetVersichertePersonen();

                                // Each insured person other than the policyholder loses their
                                // product and is removed from PartnerListe. First throws if that
                                // partner is not in PartnerListe.
                                foreach (var vp in personen.Where(vp => vp.PartnerID != this.VersicherungsNehmerAlsPerson.PartnerID))
                                {
                                    LoescheKrankenProduktFuerPerson(vp);

                                    //sonstige Person aus Repository entfernen
                                    var sonstige = this.PartnerListe.First(p => p.PartnerID == vp.PartnerID);
                                    this.PartnerListe.Remove(sonstige);
                                }

                                // A product is created only when the policyholder has none, so
                                // entering the birth date again does not add a second one.
                                if (KrankenProdukt(VersicherungsNehmerAlsPerson) == null)
                                {
                                    ErzeugeInFormProduktFuerPerson(this.VersicherungsNehmerAlsPerson, isBeginnSet ? beginn : (DateTime?)null);
                                }

                                // The birth date is written to the policyholder a second time,
                                // after the product exists.
                                SetWertPerson(wertEfi, this.VersicherungsNehmerAlsPerson);
                            }
                            else
                            {
                                // Under 18, the birth date belongs to a separate insured person,
                                // so the policyholder's product is removed together with the first
                                // risk check attached to him.
                                if (KrankenProdukt(VersicherungsNehmerAlsPerson) != null)
                                {
                                    LoescheKrankenProduktFuerPerson(this.VersicherungsNehmerAlsPerson);
                                    if (VersicherungsNehmerAlsPerson.ZusaetzlichePartnerdaten != null
                                        && VersicherungsNehmerAlsPerson.ZusaetzlichePartnerdaten.Count > 0
                                        && VersicherungsNehmerAlsPerson.ZusaetzlichePartnerdaten.OfType<BT_Risikopruefung>().FirstOrDefault() != null)
                                    {
                                        VersicherungsNehmerAlsPerson.ZusaetzlichePartnerdaten.Remove(VersicherungsNehmerAlsPerson.ZusaetzlichePartnerdaten.OfType<BT_Risikopruefung>().First());
                                    }
                                }
                                var personen = GetVersichertePersonen();
                                // If no insured person is left, a new person with a fresh Guid is
                                // added to PartnerListe and gets an INFORM product. The start date
                                // is passed only when one was set.
                                if (personen.Count < 1)
                                {
                                    BT_Person p = new BT_Person() { PartnerID = Guid.NewGuid().ToString() };
                                    this.PartnerListe.Add(p);
                                    if (isBeginnSet)
                                    {
                                        ErzeugeInFormProduktFuerPerson(p, beginn);
                                    }
                                    else
                                    {
                                        ErzeugeInFormProduktFuerPerson(p, null);
                                    }

                                    SetWertPerson(wertEfi, p);
                                }
                                else
                                {
                                    // Otherwise the birth date goes to the first insured person,
                                    // which keeps an existing separate person and its product.
                                    SetWertPerson(wertEfi, personen[0]);
                                }
                            }

                            break;
                        case "VersBeginn":
                            // The start date is written to the sales product and to every health
                            // product, so later age calculations and the email text see the same
                            // value.
                            this.TAA.Verkaufsprodukt[0].Beginn_DateTime = wertEfi.WertDatum();
                            foreach (var krankenProdukt in TAA.GetKrankenProdukte())
                            {
                                krankenProdukt.Beginn_DateTime = wertEfi.WertDatum();
                            }
                            break;
                        default:
                            // Keys containing "Fragen" are questionnaire answers. A helper
                            // application object parses them into the shared risk check's question
                            // complex, using the prefix "VP1".
                            if (wertEfi.Schluessel.Contains("Fragen"))
                            {
                                var helferAntrag = new BT_BLAntragOF() { Daten = this.Daten };
                                bool gerodet = false;
                                var einef = new List<BT_EinfacheFrage>();
                                List<BT_Fragenkomplex> fragenkomplex = Risikopruefung.Fragenkomplex;
                                string praefix = "VP1";
                                helferAntrag.SetWertFrageKomplexAusEfi(wertEfi, ref fragenkomplex, ref praefix, ref einef, ref gerodet);
                                // The helper worked on this calculator's Daten, and its Daten is
                                // taken back so that changes made through the helper are kept.
                                this.Daten = helferAntrag.Daten;

                                //Falls VP1 die VN ist, gibt es keine andere Person in der Liste...
                                var personen = GetVersichertePersonen();
                                // The first insured person must exist here. It is the policyholder
                                // when no separate person exists. Before the shared risk check is
                                // attached, the first earlier BT_Risikopruefung on that person is
                                // removed.
                                if (personen[0].ZusaetzlichePartnerdaten == null)
                                {
                                    personen[0].ZusaetzlichePartnerdaten = new BT_List<BT_ZusaetzlichePartnerdaten>();
                                }
                                if (personen[0].ZusaetzlichePartnerdaten.Count > 0)
                                {
                                    var risikopruefungAlt = personen[0].ZusaetzlichePartnerdaten.OfType<BT_Risikopruefung>().FirstOrDefault();
                                    if (risikopruefungAlt != null)
                                    {
                                        personen[0].ZusaetzlichePartnerdaten.Remove(risikopruefungAlt);
                                    }
                                }
                                personen[0].ZusaetzlichePartnerdaten.Add(Risikopruefung);
                            }
                            else
                            {
                                // All other keys are stored on the first insured person.
                                var personen = GetVersichertePersonen();
                                SetWertPerson(wertEfi, personen[0]);
                            }

                            break;
                    }
                }
            }
        }

        #region Konstruktor

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="BT_SportlerKundenrechnerOF"/>-Klasse.
        /// </summary>
        public BT_SportlerKundenrechnerOF()
            : base()
        {
            // The template transaction comes from the FragenInForm.inForm resource. It is
            // converted to a UTF-8 stream and opened through the override below, which also sets
            // the module name.
            StringReader reader = new StringReader(FragenInForm.inForm);
            MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(reader.ReadToEnd()));

            this.AngebotOeffnen(ms);

            //Risikoprüfung in Variable schreiben zum einfacheren Verwenden
            Risikopruefung = TAA.GetVersicherungsnehmerAlsPerson().ZusaetzlichePartnerdaten.OfType<BT_Risikopruefung>().First();

            // Init runs after the template is opened. The policyholder then gets an INFORM product
            // with no start date.
            Init();


            Daten.Modulname = Modul.KR_KV_OF.ToString();
            ErzeugeInFormProduktFuerPerson(this.VersicherungsNehmerAlsPerson, null);
            Log4BT.Applikation = Daten.Modulname;
        }

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="BT_SportlerKundenrechnerOF"/>-Klasse.
        /// </summary>
        /// <param name="taa">Das BiPRO-TAA-Objekt.</param>
        public BT_SportlerKundenrechnerOF(BT_TAA taa)
            : base(taa)
        {
            // This constructor takes an existing TAA and sets the module name, logging, entry
            // version and the risk check found in the TAA. The INFORM product is not prepared here.
            taa.Modulname = Modul.KR_KV_OF.ToString();
            // For an existing TAA, the insured persons are searched first and then the
            // policyholder, and the first risk check found is kept. If none exists, the property
            // stays null.
            Risikopruefung = GetVersichertePersonen().Concat(new[] { TAA.GetVersicherungsnehmerAlsPerson() })
                .Where(p => p != null && p.ZusaetzlichePartnerdaten != null)
                .SelectMany(p => p.ZusaetzlichePartnerdaten.OfType<BT_Risikopruefung>())
                .FirstOrDefault();
            Log4BT.Applikation = taa.Modulname;
            // The entry version is read for the same module whose name is set above.
            Erfassungsversion = BT_Version.GetModulVersion(Modul.KR_KV_OF);
        }

        #endregion

        /// <summary>
        /// Liefert den Rahmen des Kundenrechners mit Überschriften und Anleitung.
        /// </summary>
        /// <returns>Der Rahmen mit gesetzten Überschriften.</returns>
        public override RahmenKundenrechner GetRahmenKundenrechner()
        {
            // The base frame is reused, and only its headings and instruction heading are
            // replaced.
            RahmenKundenrechner rahmen = base.GetRahmenKundenrechner();
            rahmen.Ueberschrift = "Zusatzversicherung für Freizeitsportler";
            rahmen.DetailUeberschrift = "Gesund sportliche Ziele erreichen";
            rahmen.Anleitung.Ueberschrift = "So funktioniert´s:";


            return rahmen;
        }

        /// <summary>
        /// Öffnet den Geschäftsvorgang (TAA) aus einem Stream (z. B. MemoryStream) und setzt den Modulnamen.
        /// </summary>
        /// <param name="fs">Der Stream mit dem Geschäftsvorgang.</param>
        /// <returns>true, wenn das Öffnen erfolgreich war.</returns>
        public override bool AngebotOeffnen(Stream fs)
        {
            // When the base fails to open the stream, false is returned and the module name is
            // left untouched.
            if (base.AngebotOeffnen(fs) == false)
            {
                return false;
            }


            //und noch den Modulnamen setzen
            Daten.Modulname = Modul.KR_KV_OF.ToString();
            return true;
        }

        /// <summary>
        /// Five short benefit names. Their order defines the index behind each "LeistungN" info
        /// button, counting from 1.
        /// </summary>
        public override string[] Leistungen()
        {
            return new[]
            {
                "Sportmedizinische Untersuchungen - Fitness-Check",
                "Physikalische Therapie, Heilmittel und osteopathische Leistungen","Bessere Leistungen bei Krankenhausaufenthalten nach einem Unfall",
                "Leistungen bei einem vorübergehenden Auslandsaufenthalt","Bergungs- und Rettungskosten",
            };
        }

        /// <summary>
        /// Legt fest, welche Information zu welcher
        /// Leistung (Gruppenname im KR oder ZALRORIX) angezeigt wird
        /// </summary>
        /// <returns>Die Leistungen mit ihren Erläuterungen.</returns>
        public override List<Tuple<string, string>> LeistungenMitInfos()
        {
            var res = new List<Tuple<string, string>>();
            var leistungenKurz = Leistungen();
            // The long texts are matched to the short names by array position, so both arrays must
            // keep the same order.
            var leistungenLang = new[]
            {
                   "Sie erhalten: 100 % Erstattung, max. 200 EUR alle 24 Monate für  • Sportmedizinische Vorsorge-Untersuchung  • Laktat-Leistungsdiagnostik  • Spiroergometrie  • Tauchsportuntersuchung  • Körperfettanalyse  • Bewegungsanalyse (durch Ärzte, Physiotherapeuten, Orthopädietechniker)  • Ernährungsberatung ",
                "Sie erhalten: 100 % Erstattung, max. 200 EUR alle 24 Monate für  • Krankengymnastik, Bewegungsübungen, Hydrotherapie, Kälte- und Wärmebehandlung, Elektrotherapie, manuelle Therapie, Massagen  • Aktuelle gesetzliche Zuzahlungen nach SGB V (10 % der Kosten sowie 10 EUR je Verordnung)  • Aufwendungen für osteopathische Leistungen ",
                "Sie erhalten bei einem Unfall  • 2-Bett-Zimmer und Chefarztbehandlung bis zum Höchstsatz der GOÄ  • Differenzkosten bei Wahl des nicht nächstgelegenen Krankenhauses  • Ersatz-Krankenhaustagegeld 20 EUR bzw. 40 EUR  • Stationäre gesetzliche Zuzahlungen 10 EUR täglich für max. 28 Tage pro Kalenderjahr  • Aufwandspauschale von 200 EUR für Stationsersetzende ambulante Operationen ",
                "Sie erhalten Auslandskrankenschutz für Urlaubsreisen bis zu 8 Wochen ",
                "Sie erhalten 100 % Erstattung, max. 10.000 EUR der Kosten für Bergungs- und Rettungskosten im In- und Ausland"
            };

            for (int i = 0; i < leistungenKurz.Length; i++)
            {
                // A short name without a long text at the same index is paired with an empty
                // string, so a shorter long-text array does not throw.
                res.Add(new Tuple<string, string>(leistungenKurz[i], i<leistungenLang.Length? leistungenLang[i]: ""));
            }

            return res;
        }



        /// <summary>
        /// Legt fest, welche Information zu welchem
        /// Infobutton-Eintrag (Beitragszeile, Versicherungsbeginn usw.) angezeigt wird
        /// </summary>
        /// <returns>Überschrift und Text der Information.</returns>
        public override Tuple<string, string> ErzeugeAusgabeInfoButton(BT_ErfassungsfeldInfo efi)
        {
            // Benefit keys map to 1-based positions. "Leistung3" gives "3", then 3, then index 2,
            // which returns the third pair. A suffix that does not parse gives 0, then -1, which
            // returns the error tuple.
            if (efi.Schluessel.StartsWith("Leistung"))
            {
                List<Tuple<string, string>> Leistungen = LeistungenMitInfos();
                int ind = 0;
                int.TryParse(efi.Schluessel.Replace("Leistung",""), out ind);
                --ind;
                if(ind >= 0 && ind < Leistungen.Count)
                {
                    return Leistungen[ind];
                }
                else
                {
                    return new Tuple<string, string>("Fehler", "Indexfehler bei Leistungen");
                }
            }
            // The remaining keys return fixed heading and text pairs. The birth-date text applies
            // to both the policyholder key and the VP1 key.
            switch (efi.Schluessel)
            {
                case "VersBeginn":
                    return new Tuple<string, string>("Gewünschter Versicherungsbeginn", "Der Versicherungsbeginn kann frühestens der erste Tag des laufenden Monats sein und darf max. 6 Monate in der Zukunft liegen. Der Vertrag wird für die Dauer von mindestens zwei Jahren geschlossen und kann danach mit einer 3 Monatsfrist zum Ablauf des Versicherungsjahres in Textform gekündigt werden.");

                case "GesetzlicheKVJN":
                    return new Tuple<string, string>("Gesetzliche Krankenversicherung", "Die Zusatzversicherung für Freizeitsportler kann nur abgeschlossen werden, wenn Sie gesetzlich krankenversichert sind. ");

                case "KrankenversicherungBei":
                    return new Tuple<string, string>("Krankenkasse", "Krankenkasse, bei der Sie gesetzlich krankenversichert sind. ");

                case "Geburtsdatum":
                case "GeburtsdatumVP1":
                    return new Tuple<string, string>("Geburtsdatum der zu versichernden Person", "Als Versicherungsnehmer müssen Sie das 18. Lebensjahr vollendet haben, damit Sie das Produkt online abschließen können. Sollten Sie noch nicht das 18. Lebensjahr erreicht haben erhalten Sie gerne per Telefon unter 0123 456-7890 ein Angebot oder weitere Informationen. (Montag bis Freitag 8 bis 20 Uhr, Samstag 9 bis 13 Uhr)");

                default:
                    // Keys containing "31" are checked before keys containing "32", so a key with
                    // both gets the sports-type text. Any other key gets an empty pair.
                    if (efi.Schluessel.Contains("31"))
                    {
                        return new Tuple<string, string>("Sportarten", "Für diese Sportarten können wir keinen Versicherungsschutz in der Sportlerversicherung anbieten.");
                    }
                    else
                    {
                        if (efi.Schluessel.Contains("32"))
                        {
                            return new Tuple<string, string>("Profisportler bzw. Berufssportler", "Für Profisportler (Berufsportler) können wir keinen Versicherungsschutz in der Sportlerversicherung anbieten. Sie sind Profi- bzw. Berufssportler, wenn Sie durch die Ausübung einer Sportart Einkünfte erhalten, durch die Sie Ihren Lebensunterhalt bestreiten.");
                        }
                        else
                        {
                            return new Tuple<string, string>("", "");
                        }
                    }
            }
        }

        #endregion

        #region Eigenschaften

        /// <summary>
        /// Holds the risk check. It is set by the constructors, receives answers in
        /// SetWertTabAngebot, and serves as the fallback question source in
        /// GetAngebotErfassungsfelder.
        /// </summary>
        private BT_Risikopruefung Risikopruefung { get; set; }

        #endregion

        #region Vorsorge

        /// <summary>
        /// Creates the INFORM health product for the person, then sets the same payment mode and
        /// start date on the first sales product, its first product and that product's first
        /// elementary product. All three must exist at index 0.
        /// </summary>
        private void ErzeugeInFormProduktFuerPerson(BT_Person person, DateTime? beginn)
        {
            ErzeugeKrankenProduktFuerPerson(person, BT_ST_KVVersicherungart.Krankenversicherung, "INFORM");
            this.TAA.Verkaufsprodukt[0].SetGewuenschteZahlungsweise(BT_ST_Zahlungsweise.unbekannt_Abbuchung);
            this.TAA.Verkaufsprodukt[0].Produkt[0].SetGewuenschteZahlungsweise(BT_ST_Zahlungsweise.unbekannt_Abbuchung);
            this.TAA.Verkaufsprodukt[0].Produkt[0].Elementarprodukt[0].SetGewuenschteZahlungsweise(BT_ST_Zahlungsweise.unbekannt_Abbuchung);
            this.TAA.Verkaufsprodukt[0].Beginn_DateTime = beginn;
            this.TAA.Verkaufsprodukt[0].Produkt[0].Beginn_DateTime = beginn;
            this.TAA.Verkaufsprodukt[0].Produkt[0].Elementarprodukt[0].Beginn_DateTime = beginn;
            this.TAA.Verkaufsprodukt[0].Beginn_DateTime = beginn;
            // The person's own product takes the sales product's start date and is marked with the
            // special-tariff calculation basis.
            BT_KrankenProdukt kv = KrankenProdukt(person);
            kv.Beginn_DateTime = this.TAA.Verkaufsprodukt[0].Beginn_DateTime;
            kv.Berechnungsgrundlage = BT_ST_Berechnungsgrundlage.Sondertarif;
        }

        #endregion

        public override string GetEmailBetreff()
        {
            return "EVRIDEX Zusatzversicherung für Freizeitsportler";
        }

        public override string GetEmailText()
        {
            // The salutation depends only on whether the salutation value's text contains "Herr".
            // Any other value gets the form for a woman.
            string emailText = this.Kunde.Anrede.ToString().Contains("Herr") ? "Sehr geehrter Herr " : "Sehr geehrte Frau ";
            emailText = emailText
                + this.Kunde.Name + ","
                + Environment.NewLine
                + "schön, dass Sie sich für den EVRIDEX Tarif inForm - Zusatzversicherung für Freizeitsportler entschieden haben. "
                + "Gerne bestätigen wir Ihnen, dass wir Ihren Antrag annehmen." + Environment.NewLine
                + "Ihre Versicherungsdaten auf einen Blick:" + Environment.NewLine
                + "Ihr Versicherungsschutz beginnt am " + (TAA.Verkaufsprodukt[0].Beginn_DateTime ?? BT_AllgemeineFunktionen.NaechsterMonatsErster()).ToShortDateString() + "."
                + Environment.NewLine
                + "Ihre Versicherungsscheinnummer: KV " + TAA.VorgangsnummerVU
                + Environment.NewLine
                + "Ihre Police erhalten Sie in Kürze per Post."
                + Environment.NewLine
                + "Bei Fragen zu Ihrem Versicherungsschutz sind wir unter folgender Telefonnummer für Sie da: +49 123 456-7891 "
                + Environment.NewLine
                + "Der Auslandsreiseschutz ist in Ihrem Tarif enthalten. Ihr Gesundheitszustand erfordert dringend einen Rücktransport nach Deutschland? Dann holt Sie die Deutsche Rettungsflugwacht e. V. sicher nach Hause. Die ist in solchen Notfällen jederzeit für Sie erreichbar: +49 711 701070"
                + Environment.NewLine
                + "Bitte tragen Sie diese Telefonnummern beim Sport und auch im Urlaub möglichst immer bei sich."
                + Environment.NewLine
                + "Bleiben Sie fit und gesund!";

            return emailText;
        }

        public override List<string> InhalteVVG()
        {
            return new List<string>
            {
                "• Einwilligung in die Erhebung und Verwendung von Gesundheitsdaten und Schweigepflichtentbindungserklärung",
                "• Dienstleisterliste",
                "• Produktinformationsblatt nach § 4 der Verordnung über Versicherungsverträge (VVG-InfoV)",
                "• Informationsblatt zu Ihrer Zusatzversicherung für Freizeitsportler nach § 1 der Verordnung über Informationspflichten bei Versicherungsverträgen (VG-InfoV)",
                "• Allgemeine Versicherungsbedingungen (MELTENEX) für die Zusatzversicherung für Freizeitsportler nach Tarif inForm"
            };
        }

        public override IEnumerable<IBT_Meldung> ElaSenden()
        {
            // HoleAntragsnummer runs before the subject and text are built. The text includes
            // TAA.VorgangsnummerVU.
            HoleAntragsnummer();
            return this.ElaSenden(GetEmailBetreff(), GetEmailText());
        }

        public override bool? EntbindungSchweigepflicht()
        {
            // Release from confidentiality is always reported as given for this tariff.
            return true;
        }

        /// <summary>
        /// Liefert die Erfassungsfelder für das Angebot.
        /// </summary>
        /// <param name="pruefen">Ein Wert, der angibt, ob das Tab zum Sortieren oder im Prüfen und Senden angezeigt wird.</param>
        /// <param name="_tabPruefenUndSenden">Ein Wert, der angibt, ob die Felder im Tab Prüfen und Senden angezeigt werden.</param>
        /// <returns>Eine Liste von Erfassungsfeld-Informationen.</returns>
        public override List<BT_ErfassungsfeldInfo> GetAngebotErfassungsfelder(bool pruefen, bool _tabPruefenUndSenden)
        {
            List<BT_ErfassungsfeldInfo> liste = new List<BT_ErfassungsfeldInfo>();

            BT_ErfassungsfeldInfo authomat = BT_ErfassungsfeldFabrik.InfoOberpunkt("ExpanderModulUeberschrift", "");
            liste.Add(authomat);

            BT_Person p = getKunde();

            // When the policyholder holds a product he is removed from the list, so the list then
            // holds only separate insured persons.
            var personen = this.GetVersichertePersonen();
            if (KrankenProdukt(VersicherungsNehmerAlsPerson) != null)
            {
                personen.Remove(VersicherungsNehmerAlsPerson);
            }
            DateTime beginn = this.TAA.Verkaufsprodukt[0].Beginn_DateTime ?? BT_AllgemeineFunktionen.MonatsErster();
            
            // The age is that of the first separate insured person. It stays 0 when there is no
            // such person or no birth date.
            int alter = 0;
            if (personen.Count > 0)
            {
                if (personen[0].Geburtsdatum_DateTime != null)
                {
                    alter = BT_Kranken.BerechneAlter(personen[0].Geburtsdatum_DateTime, beginn, "inForm");
                }
            }
            string schluessel = "Geburtsdatum";
            BT_Person geburtsdatumPerson;
            // The field is bound to the customer when there is no separate person or that person
            // is 18 or older. Otherwise it is bound to the separate person under the key
            // "GeburtsdatumVP1", which SetWertTabAngebot handles the same way. For example, a
            // separate person aged 12 gets the VP1 key.
            if (personen.Count == 0 || alter >= 18)
            {
                geburtsdatumPerson = p;
            }
            else
            {
                geburtsdatumPerson = personen[0];
                schluessel += "VP1";
            }

            var geburtsdatum = BT_KrankenEfiFactory.GeburtsdatumEfi(geburtsdatumPerson, AktuellerBenutzer);
            geburtsdatum.Schluessel = schluessel;
            geburtsdatum.AnzeigeText = "Geburtsdatum der zu versichernden Person";
            // Birth dates later than 18 years before today exceed Max and show MaxFehlerText.
            geburtsdatum.Max = DateTime.Today.AddYears(-18);
            geburtsdatum.MaxFehlerText = "Als Versicherungsnehmer müssen Sie für den Online-Abschluss das 18. Lebensjahr vollendet haben. Gerne erhalten Sie unter 0123 456-7890 ein Angebot oder weitere Informationen. (Montag bis Freitag 8 bis 20 Uhr, Samstag 9 bis 13 Uhr)";
            geburtsdatum.AddKennzeichen(BT_Kennzeichen.RechnenBeiWeiter);
            geburtsdatum.UpdateNoetig = true;
            geburtsdatum.AddTo(authomat, geburtsdatumPerson, new BT_ErfassungsfeldInfo.GetWertDelegateMitBiproObjekt(this.GetWertPersonObj), new BT_ErfassungsfeldInfo.SetWertDelegateMitBiproObjekt(this.SetWertPersonObj));

            // The upper entry age for the tariff becomes the earliest allowed birth date. With a
            // result of N, birth dates more than N years before the first of the current month
            // fall below Min and show MinFehlerText.
            int mindestEintrittsalter = KrankenEintrittsalter.GetMaxEintrittsalter(
                                      null
                                    , BT_Tarif.KV_TARIFE.SPORTLER_OF
                                    );
            geburtsdatum.MinFehlerText = string.Format(Resources.FehlerEndkundeEintrittsalterZuHoch, mindestEintrittsalter);
            geburtsdatum.Min = BT_AllgemeineFunktionen.MonatsErster().AddYears(-mindestEintrittsalter);

            // An additional error is attached when a separate insured person's age is between 1
            // and 17.
            if (alter > 0 && alter < 18)
            {
                geburtsdatum.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.unbekannt, "Als Versicherungsnehmer müssen Sie für den Online-Abschluss das 18. Lebensjahr vollendet haben. Gerne erhalten Sie unter 0123 456-7890 ein Angebot oder weitere Informationen. (Montag bis Freitag 8 bis 20 Uhr, Samstag 9 bis 13 Uhr)"));
            }

            BT_ErfassungsfeldInfo<bool?> gesetzlich = BT_KrankenEfiFactory.GesetzlicheKrankenversicherungEfi;

            gesetzlich.PflichtFeld = true;
            gesetzlich.UpdateNoetig = false;
            // The statutory-insurance question is attached only outside the check-and-send tab. It
            // is bound to the same person as the birth date.
            if (!_tabPruefenUndSenden)
                gesetzlich.AddTo(authomat, geburtsdatumPerson, new BT_ErfassungsfeldInfo.GetWertDelegateMitBiproObjekt(this.GetWertPersonObj), new BT_ErfassungsfeldInfo.SetWertDelegateMitBiproObjekt(this.SetWertPersonObj));
            // A stored answer of false adds a plausibility message. A null answer adds nothing.
            if (gesetzlich.WertBool() != null && gesetzlich.WertBool() == false)
            {
                gesetzlich.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Plausi, BT_ST_Meldung.unbekannt, "Leider können wir keinen Versicherungsschutz in der Sportlerversicherung (Tarif inForm) anbieten, da Sie nicht gesetzlich krankenversichert sind! Wir bitten um Ihr Verständnis!"));
            }
            gesetzlich.AddKennzeichen(BT_Kennzeichen.RechnenBeiWeiter);

            //Krankenkasse
            BT_ErfassungsfeldInfo<string> kasse = BT_KrankenEfiFactory.KrankenversicherungBeiEfi;

            kasse.PflichtFeld = true;
            kasse.UpdateNoetig = false;
            kasse.AddKennzeichen(BT_Kennzeichen.RechnenBeiWeiter);
            kasse.AuswahlListe = BT_ZalrorixInfo.Liste().ToList();
            // The health fund field gets the Enabled mark unless the statutory answer is true.
            if (gesetzlich.WertBool() != true)
                kasse.AddKennzeichen(BT_Kennzeichen.Enabled);

            // Outside the check-and-send tab, a visibility condition ties the health fund field to
            // the answer "True" of GesetzlicheKVJN. Inside that tab, the field only gets a
            // different label.
            List<string> zalrorix = new List<string>() { "KrankenversicherungBei" };
            if (!_tabPruefenUndSenden)
                authomat.AddBedingung(BT_BedingungFabrik.AddUnsichtbar("GesetzlicheKVJN", BT_Vergleich.Gleich, true.ToString(), zalrorix));
            else
                kasse.AnzeigeText = "Gesetzliche Krankenversicherung";

            kasse.AddTo(authomat, geburtsdatumPerson, new BT_ErfassungsfeldInfo.GetWertDelegateMitBiproObjekt(this.GetWertPersonObj), new BT_ErfassungsfeldInfo.SetWertDelegateMitBiproObjekt(this.SetWertPersonObj));

            //Behandle Fragen
            if (!_tabPruefenUndSenden)
            {
                // Questions come from the first insured person's own risk check when one exists,
                // otherwise from the shared Risikopruefung. The first question complex is used
                // with the prefix "VP1", matching SetWertTabAngebot.
                var antrag = new BT_BLAntragOF() { Daten = this.Daten };
                personen = GetVersichertePersonen();
                List<BT_ErfassungsfeldInfo> euer;
                if (personen[0].ZusaetzlichePartnerdaten != null
                    && personen[0].ZusaetzlichePartnerdaten.Count > 0
                    && personen[0].ZusaetzlichePartnerdaten.OfType<BT_Risikopruefung>().FirstOrDefault() != null)
                {
                    var erstePerson = personen[0].ZusaetzlichePartnerdaten.OfType<BT_Risikopruefung>().First();
                    euer = antrag.GetEfiAusFragekomplexKundenrechner(erstePerson.Fragenkomplex[0], "VP1");
                }
                else
                {
                    euer = antrag.GetEfiAusFragekomplexKundenrechner(Risikopruefung.Fragenkomplex[0], "VP1");
                }
                // Each yes/no question is marked for recalculation. A yes answer adds a
                // plausibility message, with the professional-athlete text when the label contains
                // "Profi".
                foreach (BT_ErfassungsfeldInfo efi in euer[0].KindInfos)
                {
                    if (efi is BT_ErfassungsfeldInfo<bool?>)
                    {
                        efi.AddKennzeichen(BT_Kennzeichen.RechnenBeiWeiter);
                        efi.UpdateNoetig = false;
                        BT_ErfassungsfeldInfo<bool?> efib = efi as BT_ErfassungsfeldInfo<bool?>;
                        if (efib.WertBool() != null && efib.WertBool() == true)
                        {
                                efib.AddMeldung(
                                    efib.AnzeigeText.Contains("Profi")?
                                BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                                    BT_ST_Meldungsart.Plausi, BT_ST_Meldung.unbekannt, "Für Profisportler (Berufsportler) können wir keinen Versicherungsschutz in der Sportlerversicherung (Tarif inForm) anbieten.")
                                : BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                                    BT_ST_Meldungsart.Plausi, BT_ST_Meldung.unbekannt, "Für diese Sportarten können wir keinen Versicherungsschutz in der Sportlerversicherung (Tarif inForm) anbieten.")
                                );
                        }

                    }

                }
                // The question fields are moved directly under the top-level node, without their
                // group node.
                authomat.KindInfos.AddRange(euer[0].KindInfos);
            }

            //Versicherungsbeginn
            BT_KrankenProdukt prod = KrankenProdukte.FirstOrDefault();
            if (prod == null)
            {
                prod = KrankenProdukt(getPartner());
                if (prod == null && AnzahlKinder > 0)
                {
                    prod = KrankenProdukt(GetKind(getKunde(), 0));

                }
                //Wenn keine KV vorhanden ist, müssen wir eine erstellen
                if (prod == null)
                {
                    ErzeugeKrankenProduktFuerPerson(KundeAlsPerson);
                    prod = KrankenProdukt(KundeAlsPerson);
                    this.TAA.Verkaufsprodukt[0].Beginn_DateTime = null;
                    prod.Beginn_DateTime = null;
                }

            }
            // The start-date field reads and writes through the product getters and setters, so
            // edits land on the chosen product.
            BT_ErfassungsfeldInfo<DateTime?> beginnInfo2 = this.GetVersicherungsbeginnEfi(prod);
            beginnInfo2.AnzeigeText = "Gewünschter Versicherungsbeginn";
            beginnInfo2.AddKennzeichen(BT_Kennzeichen.RechnenBeiWeiter);
            beginnInfo2.UpdateNoetig = true;
            beginnInfo2.AddTo(authomat, prod, this.GetWertProduktObj, null, this.SetWertProduktObj);

            return liste;
        }
    }
}
