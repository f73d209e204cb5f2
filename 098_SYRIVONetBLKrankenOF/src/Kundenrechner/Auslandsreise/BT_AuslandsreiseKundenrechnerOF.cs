/*
 * Builds the customer calculator for travel health insurance abroad on top of BT_KundenrechnerOF.
 * It sets up the sales product with yearly payment, builds the entry fields for the offer, summary
 * and application pages, supplies service, info-button and e-mail texts, and sends the
 * application. Values entered on the offer page flow back into persons and product through the
 * GetWert/SetWert delegates passed to AddTo. SetWertTabAngebot then gives every health product
 * either the single tariff or a family role, using IstAKFMoeglich to decide whether a family
 * tariff applies. The summary page reads the same persons and products and adds an age hint via
 * MindEineVPUeberMaxAlterAKF, all through shared state in TAA and the base class accessors.
 */
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.BL.KrankenBasis.Plausibilitäten;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Kranken;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Version;

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace SYRIVO.Net.BL.KrankenOF.Kundenrechner.Auslandsreise
{
    /// <summary>
    /// Overrides the base calculator's texts, field builders and tariff assignment; the tariff
    /// rules live in SetWertTabAngebot and IstAKFMoeglich, the page layouts in the
    /// Get...Erfassungsfelder methods.
    /// </summary>
    public class BT_AuslandsreiseKundenrechnerOF : BT_KundenrechnerOF
    {
        /// <summary>
        /// Used for a new calculation: the base constructor runs first, then a travel product is
        /// created for the policyholder and its defaults are set.
        /// </summary>
        public BT_AuslandsreiseKundenrechnerOF()
            : base()
        {
            // The product is created with the NurFamilie_13 attribute from the start;
            // SetWertTabAngebot later ensures every product carries it, without adding it twice.
            ErzeugeKrankenProduktFuerPerson(VersicherungsNehmerAlsPerson, BT_ST_KVVersicherungart.Auslandsreise, BT_ST_KVZusatzProduktattribut.NurFamilie_13);
            Daten.Modulname = Modul.BT_Auslandsreise_Kundenrechner.ToString();
            TAA.Verkaufsprodukt[0].SetGewuenschteZahlungsweise(BT_ST_Zahlungsweise.Jaehrlich_1);
            TAA.Verkaufsprodukt[0].Produkt[0].SetGewuenschteZahlungsweise(BT_ST_Zahlungsweise.Jaehrlich_1);
            TAA.Verkaufsprodukt[0].Produkt[0].Elementarprodukt[0].SetGewuenschteZahlungsweise(BT_ST_Zahlungsweise.Jaehrlich_1);
            // The start date is cleared on all three levels so that no preset begin appears; the
            // begin field built in GetAngebotErfassungsfelder then shows empty until the user
            // enters one.
            TAA.Verkaufsprodukt[0].Beginn_DateTime = null;
            TAA.Verkaufsprodukt[0].Produkt[0].Beginn_DateTime = null;
            TAA.Verkaufsprodukt[0].Produkt[0].Elementarprodukt[0].Beginn_DateTime = null;
            // Log entries from this instance are tagged with the module name set just above.
            Log4BT.Applikation = Daten.Modulname;
        }

        /// <summary>
        /// Used when an existing TAA is passed in: its data is kept, and only the module name, log
        /// tag and entry version are set for this calculator.
        /// </summary>
        public BT_AuslandsreiseKundenrechnerOF(BT_TAA taa)
            : base(taa)
        {
            // The name is written to the passed taa, not to Daten as in the parameterless
            // constructor.
            taa.Modulname = Modul.BT_Auslandsreise_Kundenrechner.ToString();
            Log4BT.Applikation = taa.Modulname;
            Erfassungsversion = BT_Version.GetModulVersion(Modul.BT_Auslandsreise_Kundenrechner);
        }

        /// <summary>
        /// Takes the frame from the base class and replaces only its two headings.
        /// </summary>
        public override Basis.RahmenKundenrechner GetRahmenKundenrechner()
        {
            var rahmen = base.GetRahmenKundenrechner();
            rahmen.Ueberschrift = "Auslandskrankenversicherung";
            rahmen.DetailUeberschrift = "In wenigen Schritten mehr Sicherheit auf Reisen";
            return rahmen;
        }

        /// <summary>
        /// Loads an offer through the base class and, only if that succeeds, sets the module name
        /// again so that the loaded data is tagged for this calculator; on failure the name is left
        /// unchanged and false is returned.
        /// </summary>
        public override bool AngebotOeffnen(Stream fs)
        {
            if (!base.AngebotOeffnen(fs)) return false;
            Daten.Modulname = Modul.BT_Auslandsreise_Kundenrechner.ToString();
            return true;
        }

        /// <summary>
        /// The order of these service texts matters: LeistungenMitInfos pairs them by position with
        /// the detail texts, and the info keys "Leistung1" to "Leistung6" address them by that
        /// position.
        /// </summary>
        public override string[] Leistungen()
        {
            return (new string[] {
                                    "Weltweiter Versicherungsschutz bis zu 8 Wochen",
                                    "Kostenübernahme für ambulante und stationäre Behandlung",
                                    "Kostenübernahme für Arznei-, Heil- und Verbandsmittel",
                                    "Übernahme von Zahnarztkosten",
                                    "Kostenübernahme medizinisch sinnvoller Krankenrücktransporte",
                                    "Überführungskosten"
                                 });
        }

        /// <summary>
        /// Pairs each service title with the detail text at the same index; if there are fewer
        /// detail texts than titles, the missing ones become empty strings, so the list length
        /// always equals Leistungen().Length.
        /// </summary>
        public override List<Tuple<string, string>> LeistungenMitInfos()
        {
            List<Tuple<string, string>> liste = new List<Tuple<string, string>>();

            string[] leistungen = Leistungen();
            string[] infos = new[] {
                    "Als Ausland gelten die Länder, in denen die versicherte Person nicht ihren gewöhnlichen Aufenthalt hat. Deutschland gilt nicht als Ausland. Der Versicherungsschutz besteht während der ersten 8 Wochen aller vorübergehenden nicht beruflich bedingten Auslandsreisen, die innerhalb eines Versicherungsjahres angetreten werden.",
                    "Erstattung von Aufwendungen für Unterkunft, Verpflegung und medizinisch notwendige Leistungen in einem Krankenhaus im Aufenthaltsland. Weiter erstattungsfähig sind ambulante ärztliche Untersuchungen und Heilbehandlungen. Der versicherten Person steht die Wahl unter den im Aufenthaltsland zur Heilbehandlung zugelassenen Ärzte und Krankenhäuser frei.",
                    "Arznei-, Verband- und Heilmittel müssen vom Arzt verordnet, Arzneimittel zudem aus der Apotheke bezogen werden. Kein Versicherungsschutz für Massagen, Bäder, medizinische Packungen und Krankengymnastik.",
                    "Leistung für schmerzstillende Zahnbehandlungen und Zahnfüllungen in einfacher Ausführung sowie Reparaturen von Zahnersatz, nicht aber Neuanfertigung von Zahnersatz und Kronen sowie Kieferorthopädie.",
                    "Der Malteser Hilfsdienst gemeinnützige GmbH holt Sie sicher nach Hause. Dieser ist in solchen Notfällen jederzeit für Sie erreichbar.",
                    "Erstattung der Kosten bis zu 10.000 EUR für die Überführung bei Tod einer versicherten Person in das Inland oder die Bestattung am Sterbeort."
            };

            // Example: title 4 (dental costs) gets infos[3]; a seventh title added to Leistungen
            // without a seventh info would get "".
            for (int i = 0; i < leistungen.Length; i++)
            {
                liste.Add(new Tuple<string, string>(leistungen[i], ((i < infos.Length) ? infos[i] : "")));
            }

            return liste;
        }

        /// <summary>
        /// Returns title and text for an info button, chosen by the field key; keys starting with
        /// "Leistung" are resolved by number, all others by the switch below.
        /// </summary>
        public override Tuple<string, string> ErzeugeAusgabeInfoButton(BT_ErfassungsfeldInfo efi)
        {
            if (efi.Schluessel.StartsWith("Leistung"))
            {
                List<Tuple<string, string>> l = LeistungenMitInfos();
                int idx;
                // The number after "Leistung" is 1-based. If parsing fails (e.g. key "Leistung" or
                // "LeistungX"), TryParse leaves idx at 0, which becomes -1 and yields the error
                // tuple.
                Int32.TryParse(efi.Schluessel.Replace("Leistung", ""), out idx);
                // Example: "Leistung3" parses to 3, becomes 2 and returns the third pair;
                // "Leistung7" becomes 6, which is outside the six entries and yields the error
                // tuple.
                idx--;
                if (idx >= 0 && idx < l.Count)
                    return l[idx];
                else
                    return new Tuple<string, string>("Fehler", "Indexfehler bei Leistungen");


            }
            else
            {
                // Any key not listed here, including the per-person birth date keys, falls to the
                // default text about the family tariff.
                switch (efi.Schluessel)
                {
                    case "Variante":
                        return new Tuple<string, string>("Wen möchten Sie versichern?",
                                                          "Für Sie alleine ist der Einzeltarif genau das Richtige. " +
                                                          "Ehe- bzw. Lebenspartner wählen ebenfalls den Einzeltarif. " +
                                                          "Für eine Familie lohnt es sich, bereits ab der 3. Person den Familientarif abzuschließen. " +
                                                          "Zur Familie gehören Ehe- bzw. Lebenspartner und Kinder (bis zur Vollendung " +
                                                          "des 18. Lebensjahres zum Zeitpunkt des Versicherungsbeginns), " +
                                                          "die in einem gemeinsamen Haushalt leben.");
                    case "VersBeginn":
                        return new Tuple<string, string>("Gewünschter Versicherungsbeginn",
                                                          "Der Versicherungsbeginn kann frühestens der erste Tag des laufenden Monats sein und darf max. 6 Monate in der Zukunft liegen. " +
                                                          "Für Reisen, die zum Zeitpunkt des Vertragsabschlusses bereits angetreten waren, besteht kein Versicherungsschutz. " +
                                                          "Der Vertrag wird für die Dauer von einem Jahr geschlossen und verlängert sich automatisch jeweils um ein weiteres Jahr, " +
                                                          "wenn er nicht 1 Monat vor Ablauf des Versicherungsjahres in Textform gekündigt wird.");
                    case "Geburtsdatum":
                        return new Tuple<string, string>("Ihr Geburtsdatum als Versicherungsnehmer",
                                                         "Als Versicherungsnehmer müssen Sie das 18. Lebensjahr vollendet haben.");
                    default:
                        return new Tuple<string, string>("Geburtsdatum der zu versichernden Person",
                                                          "Im Familientarif können Sie sich selbst, Ihren Ehe- bzw. Lebenspartner, " +
                                                          "sowie Ihre Kinder bis zur Vollendung des 18. Lebensjahres versichern. " +
                                                          "Voraussetzung ist, dass alle zu versichernden Personen in einem gemeinsamen Haushalt leben. " +
                                                          "Schon ab der dritten Person sparen Sie im Vergleich zum Einzeltarif.");

                }
            }
        }

        /// <summary>
        /// Builds the plain-text confirmation e-mail from the policyholder, the start date of the
        /// first sales product, all insured persons, the contract number and the yearly premium;
        /// lines are joined with Environment.NewLine.
        /// </summary>
        public override string GetEmailText()
        {
            string strMail = "Sehr ";

            // Only the male value selects "Herr"; every other gender value, including unset ones,
            // gets "Frau".
            if ((VersicherungsNehmerAlsPerson.Geschlecht == BT_ST_Geschlecht.Maennlich_1))
            {
                strMail += "geehrter Herr ";
            }
            else
            {
                strMail += "geehrte Frau ";
            }

            strMail += VersicherungsNehmerAlsPerson.Name + Environment.NewLine;

            strMail += "schön, dass Sie sich für die EVRIDEX Auslandskrankenversicherung entschieden haben. Mit ihr im Gepäck können Sie ganz entspannt Ihren Urlaub genießen." + Environment.NewLine + Environment.NewLine;
            strMail += "Ihre Versicherungsdaten auf einen Blick:" + Environment.NewLine + Environment.NewLine;

            // Only the first ten characters of the start date's string form are used, which cuts
            // off the time part of the culture's default date-time text.
            strMail += "Ihr Reiseschutz beginnt am " + TAA.Verkaufsprodukt[0].Beginn_DateTime.ToString().Substring(0, 10) + " und gilt für folgende Personen:" + Environment.NewLine;

            // Each insured person is listed with first name, name and the birth date string as
            // stored.
            foreach (var vp in GetVersichertePersonen())
            {
                strMail += vp.Vorname + " " + vp.Name + " (" + vp.Geburtsdatum_Datum + ")" + Environment.NewLine;
            }

            strMail += Environment.NewLine;

            strMail += "Ihre Versicherungsscheinnummer: KV " + TAA.VorgangsnummerVU + Environment.NewLine;
            // Takes the first premium with yearly payment mode from the sales product;
            // SetWertTabAngebot sets yearly payment on every product, so such a premium is the one
            // expected here.
            strMail += "Ihr Jahresbeitrag: " + Verkaufsprodukt.Beitrag.Where(_b => _b.Zahlungsweise == BT_ST_Zahlungsweise.Jaehrlich_1).FirstOrDefault().Betrag.KonvertToString(2) + " EUR" + Environment.NewLine + Environment.NewLine;
            strMail += "Sie haben weltweiten Versicherungsschutz - jeweils für die ersten 8 Wochen eines vorübergehenden, nicht beruflich bedingten Auslandsaufenthalts, gerechnet ab Reiseantritt." + Environment.NewLine;
            strMail += "Bitte beachten Sie, dass für Ihre Auslandskrankenversicherung keine Police ausgestellt wird. Ihr Schutz besteht ab dem vertraglich vereinbarten Termin." + Environment.NewLine;

            strMail += "Wie erreichen Sie uns?" + Environment.NewLine;
            strMail += "Bei Fragen zu Ihrem Versicherungsschutz sind wir unter der Telefonnummer +49 30 1234 5670 für Sie da." + Environment.NewLine;
            strMail += "Fragen zur Leistungsabrechnung beantworten wir Ihnen gerne unter der Telefonnummer +49 30 1234 5671." + Environment.NewLine;
            strMail += "Ihr Gesundheitszustand erfordert dringend einen Rücktransport nach Deutschland? Dann holt Sie der Malteser Hilfsdienst gemeinnützige GmbH sicher nach Hause. Er ist in solchen Notfällen jederzeit für Sie erreichbar:" + Environment.NewLine;
            strMail += "+49 221 98 22 813" + Environment.NewLine;
            strMail += "Bitte tragen Sie diese Telefonnummern im Urlaub möglichst immer bei sich." + Environment.NewLine;
            strMail += "Nun wünschen wir Ihnen schon heute eine schöne und vor allem sichere Reise." + Environment.NewLine;

            return strMail;
        }

        /// <summary>
        /// Lists the documents named in the application; the bullet character is part of each
        /// string, so callers show them as they are.
        /// </summary>
        public override List<string> InhalteVVG()
        {
            return new List<string>{
                    "• Einwilligung in die Erhebung und Verwendung von Gesundheitsdaten und Schweigepflichtentbindungserklärung",
                    "• Dienstleisterliste",
                    "• Produktinformationsblatt nach § 4 der Verordnung über Versicherungsverträge (VVG-InfoV)",
                    "• Informationsblatt zu Ihrem Reise-Krankenversicherungsvertrag nach § 1 der Verordnung über Informationspflichten bei Versicherungsverträgen (VG-InfoV)",
                    "• Allgemeine Versicherungsbedingungen (MELTENEX) für die Auslandsreise-Krankenversicherung nach Tarif AK" 
             };
        }

        /// <summary>
        /// The application number is fetched first; subject and text are evaluated as arguments
        /// only after that call, so they are built after the number has been requested.
        /// </summary>
        public override IEnumerable<IBT_Meldung> ElaSenden()
        {
            HoleAntragsnummer();   
            return ElaSenden(GetEmailBetreff(), GetEmailText());
        }

        /// <summary>
        /// The confidentiality release is always treated as given for this product.
        /// </summary>
        public override bool? EntbindungSchweigepflicht()
        {
            return true;
        }

        /// <summary>
        /// Runs after the base class has taken the offer page values and then assigns every health
        /// product its tariff variant: AKF_1 for the first eligible adult, AKFuEK_2 for family
        /// members, AK_0 for single tariff.
        /// </summary>
        public override void SetWertTabAngebot(IEnumerable<BT_ErfassungsfeldInfo> erfassungInfos)
        {
            base.SetWertTabAngebot(erfassungInfos);
            // akf holds the product chosen as family head; once it is set, all later products are
            // judged as possible family members.
            BT_KrankenProdukt akf = null;
            // Counts adults in the family tariff, including the head; at most two adults reach it,
            // because the member branch only accepts adults while the count is below 2.
            int cntMitAKF = 0;
            // Products are handled in the order GetKrankenProdukte returns them, so a minor that
            // comes before the first eligible adult gets AK_0.
            foreach (var krankenProdukt in TAA.GetKrankenProdukte())
            {
                if (akf != null)
                {
                    // After a head exists, every person under 18 at the product's start joins the
                    // family tariff without raising the adult count.
                    if (TAA.GetPartner<BT_Person>(krankenProdukt.VersichertePerson.FirstOrDefault()).Lebensalter(krankenProdukt.Beginn_DateTime) < 18)
                        BT_AuslandsreiseversicherungInfo.FuelleBiPro(BT_ST_KVEinzelFamilie.AKFuEK_2.ToString(), krankenProdukt);
                    else if (cntMitAKF < 2 && (TAA.GetPartner<BT_Person>(krankenProdukt.VersichertePerson.FirstOrDefault()).PartnerID == VersicherungsNehmer.PartnerID ||
                        TAA.GetPartner<BT_Person>(krankenProdukt.VersichertePerson.FirstOrDefault()).Partnerbeziehung.Any(
                        bez => bez.Art == BT_EnumPartnerbeziehungBasis.Lebenspartner_02)))
                    {

                        // A second adult joins only if aged 18 up to below the maximum entry age
                        // for this tariff; an older partner or policyholder gets the single tariff
                        // instead.
                        if ((TAA.GetPartner<BT_Person>(krankenProdukt.VersichertePerson.FirstOrDefault())).Lebensalter(krankenProdukt.Beginn_DateTime) >= 18 &&
                            (TAA.GetPartner<BT_Person>(krankenProdukt.VersichertePerson.FirstOrDefault())).Lebensalter(krankenProdukt.Beginn_DateTime) < KrankenEintrittsalter.GetMaxEintrittsalter(null, BT_Tarif.KV_TARIFE.Auslandsreise))
                        {
                            BT_AuslandsreiseversicherungInfo.FuelleBiPro(BT_ST_KVEinzelFamilie.AKFuEK_2.ToString(), krankenProdukt);
                            cntMitAKF++;
                        }
                        else
                        {
                            BT_AuslandsreiseversicherungInfo.FuelleBiPro(BT_ST_KVEinzelFamilie.AK_0.ToString(), krankenProdukt);
                        }
                    }
                    else
                    {
                        BT_AuslandsreiseversicherungInfo.FuelleBiPro(BT_ST_KVEinzelFamilie.AK_0.ToString(), krankenProdukt);
                    }
                }
                else if (IstAKFMoeglich())
                {
                    // Example: with a maximum entry age of 70, a 45-year-old becomes head (AKF_1);
                    // a 72-year-old gets AK_0 and the next product is checked for head again.
                    if (TAA.GetPartner<BT_Person>(krankenProdukt.VersichertePerson.FirstOrDefault()).Lebensalter(krankenProdukt.Beginn_DateTime) >= 18 &&
                        TAA.GetPartner<BT_Person>(krankenProdukt.VersichertePerson.FirstOrDefault()).Lebensalter(krankenProdukt.Beginn_DateTime) < KrankenEintrittsalter.GetMaxEintrittsalter(null, BT_Tarif.KV_TARIFE.Auslandsreise))
                    {
                        BT_AuslandsreiseversicherungInfo.FuelleBiPro(BT_ST_KVEinzelFamilie.AKF_1.ToString(), krankenProdukt);
                        akf = krankenProdukt;
                        cntMitAKF++;
                    }
                    else
                    {
                        BT_AuslandsreiseversicherungInfo.FuelleBiPro(BT_ST_KVEinzelFamilie.AK_0.ToString(), krankenProdukt);
                    }
                }
                else
                {
                    BT_AuslandsreiseversicherungInfo.FuelleBiPro(BT_ST_KVEinzelFamilie.AK_0.ToString(), krankenProdukt);
                }

                // The attribute is added only if missing, so repeated calls do not duplicate it.
                if (!krankenProdukt.ZusatzProduktattribut.Any(_z=>_z==BT_ST_KVZusatzProduktattribut.NurFamilie_13))
                    krankenProdukt.ZusatzProduktattribut.Add(BT_ST_KVZusatzProduktattribut.NurFamilie_13);
                // Calculation basis and yearly payment are reset on every product after each pass,
                // whatever tariff it received.
                krankenProdukt.Berechnungsgrundlage=BT_ST_Berechnungsgrundlage.stattlicheRechnungBruttoMonate_00;
                krankenProdukt.SetGewuenschteZahlungsweise(BT_ST_Zahlungsweise.Jaehrlich_1);
            }                       
        }

        /// <summary>
        /// Decides whether a family tariff can apply: the policyholder must be insured, and among
        /// insured persons with a birth date, the counted members must reach at least three with at
        /// least one qualifying adult.
        /// </summary>
        public bool IstAKFMoeglich()
        {
            var vps = GetVersichertePersonen(); 
            // lebensalter counts family members (qualifying adults plus minors), cntPartner counts
            // only the qualifying adults.
            int lebensalter = 0, cntPartner = 0;
            if (vps.Any(_p => _p.PartnerID == VersicherungsNehmer.PartnerID))
            {
                // Persons without a birth date are not counted at all.
                foreach (var person in vps.Where(vp => vp.Geburtsdatum_Datum != null))
                {
                    // Adults from 18 up to below the maximum entry age count only if they are the
                    // policyholder or have a Lebenspartner relation; other adults in this range
                    // are skipped by the continue below.
                    if (person.Lebensalter(KrankenProdukt(person).Beginn_DateTime) >= 18 &&
                        person.Lebensalter(KrankenProdukt(person).Beginn_DateTime) < KrankenEintrittsalter.GetMaxEintrittsalter(null, BT_Tarif.KV_TARIFE.Auslandsreise))
                    {
                    
                        if (person.PartnerID == VersicherungsNehmer.PartnerID || person.Partnerbeziehung.Any(
                            bez => bez.Art == BT_EnumPartnerbeziehungBasis.Lebenspartner_02))
                        {
                            lebensalter++;
                            cntPartner++;
                        }
                        continue;
                    }
                    // Persons at or above the maximum entry age reach this check but are not under
                    // 18, so they are not counted.
                    if (person.Lebensalter(KrankenProdukt(person).Beginn_DateTime) < 18)
                        lebensalter++;
                }
            }
            else
                return false;

            // Examples: policyholder, partner, one child gives 3 and 2, true; policyholder and one
            // child gives 2, false; three qualifying adults give 3 and 3, false; policyholder and
            // three children give 4 and 1, true.
            return ((lebensalter == 3 && cntPartner > 0 && cntPartner < 3) || (lebensalter > 3 && cntPartner > 0 && cntPartner < lebensalter));
        }

        /// <summary>
        /// Returns true as soon as one insured person with a birth date has reached the tariff's
        /// maximum entry age at the start of that person's product; persons without a birth date
        /// are ignored.
        /// </summary>
        public bool MindEineVPUeberMaxAlterAKF()
        {
            foreach (var person in GetVersichertePersonen().Where(vp => vp.Geburtsdatum_Datum != null))
            {
                if (person.Lebensalter(KrankenProdukt(person).Beginn_DateTime) >= KrankenEintrittsalter.GetMaxEintrittsalter(null, BT_Tarif.KV_TARIFE.Auslandsreise))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Builds the summary page: heading group, the insurance data table, the service list and
        /// the premium group, plus an age hint and debug buttons when they apply.
        /// </summary>
        public override List<BT_ErfassungsfeldInfo> GetVersicherungsschutzErfassungsfelder(bool pruefen = false)
        {
            var meta = BT_ErfassungsfeldFabrik.InfoOberpunkt("ExpanderModulUeberschrift", "");
            meta.AddDatenPaar("DetailUeberschrift", "In wenigen Schritten mehr Sicherheit auf Reisen");
         
            var gruppeausgabe = GetGruppeVersicherungsschutzErfassungfeldInfo("Auslandskrankenversicherung", pruefen);
            gruppeausgabe.AddTo(meta);
            //Leistung
            var gruppeLeistung = GetGruppeLeistungenErfassungsfeldInfo(Leistungen().ToList());
            gruppeLeistung.AddTo(meta);

            // The premium label depends on whether the customer is insured: customer alone gives
            // "für mich selbst", customer plus others gives "für mich selbst und meine Familie",
            // customer not insured gives "für meine Familie".
            string personen = "für mich selbst";            
            var personenliste = GetVersichertePersonen();
            if (personenliste.Count > 1 && personenliste.Contains(KundeAlsPerson))
                personen = "für mich selbst und meine Familie";
            if (!personenliste.Contains(KundeAlsPerson))
                personen = "für meine Familie";
            var beitrag = GetGruppeBeitragErfassungsfeldInfo(personen);
            meta.KindInfos.AddRange(beitrag);
        
            // The hint is attached to the first element of the premium group; it is only added
            // when MindEineVPUeberMaxAlterAKF finds at least one person at or above the maximum
            // entry age.
            if (MindEineVPUeberMaxAlterAKF())
            {
                new BT_ErfassungsfeldInfo
                {
                     Schluessel="HinweisAlter",
                    AnzeigeText = "Bitte beachten Sie dass mindestens eine Person das 70. Lebensjahr vollendet hat. Für jede dieser Personen ist ein Einzeltarif zum Beitrag von 19,20 EUR pro Jahr ergänzend berechnet."
                }.AddTo(beitrag.First()); 
            }
            var liste = new List<BT_ErfassungsfeldInfo> { meta };

            // Debug buttons are a separate top-level entry and are only added when the base class
            // returns them.
            var debug = GetDebugButtonsFuerProduktseite();
            if (debug != null)
                liste.Add(debug);

            return liste;
        }

        /// <summary>
        /// Builds the read-only table of start date and birth dates, followed by a link button that
        /// leads back to the offer page.
        /// </summary>
        public override BT_ErfassungsfeldInfo GetGruppeVersicherungsschutzErfassungfeldInfo(string ueberschrift, bool pruefen)
        {
            var personen = GetVersichertePersonen();

            var infoGruppe = BT_ErfassungsfeldFabrik.InfoOberpunkt("Versicherungsschutz");
            infoGruppe.AddKennzeichen(BT_Kennzeichen.Enabled);

            // The table header is passed with the "yyy" prefix as it stands; the comment on this
            // line marks the text as not for translation.
            var tabelle = ErzeugeTabelle("Versicherungsschutz", "yyy" + ueberschrift, new string[] { "", "" });            //nicht übersetzen

            // The start date is shown as dd.MM.yyyy, or empty if there is no sales product or no
            // start date yet.
            var beginn = (Verkaufsprodukt != null && Verkaufsprodukt.Beginn_DateTime.HasValue) ? Verkaufsprodukt.Beginn_DateTime.Value.ToString("dd.MM.yyyy") : "";            
            tabelle.Add(ErzeugeTabellenzeile(1, new[] { "Gewünschter Versicherungsbeginn", beginn }));//nicht übersetzen
       
            string gebdatumVN = KundeAlsPerson.Geburtsdatum_Datum ?? "";
            // index numbers the insured persons in the labels; it starts at 2 when the customer is
            // insured and already counted as person 1.
            int index = 1;
            if (personen.Any(vp => vp.PartnerID == Kunde.PartnerID))
            {
                // Row ids are fixed: 1 for the start date, 3 for the customer; rows for other
                // persons start at 4.
                tabelle.Add(ErzeugeTabellenzeile(3, new[] { "Geburtsdatum der 1. zu versichernden Person (Versicherungsnehmer)", gebdatumVN }));//nicht übersetzen
                index = 2;
            }
            else
            {
                tabelle.Add(ErzeugeTabellenzeile(3, new[] { "Geburtsdatum des Versicherungsnehmers", gebdatumVN }));//nicht übersetzen
            }
            // Example: customer insured with two others gives rows 3 (person 1, policyholder), 4
            // (person 2) and 5 (person 3); if the customer is not insured, the others are numbered
            // 1 and 2 in rows 4 and 5.
            int i = 4;
            foreach (var vp in personen)
            {
                string text = "Geburtsdatum der ";
                // The customer is skipped here, since the customer's row was already added above.
                if (vp.PartnerID != Kunde.PartnerID)
                {
                    text += (index.ToString() + ". zu versichernden Person");
                    index++;
                    tabelle.Add(ErzeugeTabellenzeile(i, new[] { text, vp.Geburtsdatum_Datum }));//nicht übersetzen
                    i++; ;
                }
            }
            infoGruppe.Add(tabelle);
          
            var infoGruppeChanger = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeButtonZeile", "ButtonZeile");
            infoGruppeChanger.Typ = BT_Typ.ButtonZeile;
            // The button is not mandatory, starts as false, opens the "Angebot" tab, is shown as a
            // link and carries the RechnenBeiWeiter flag.
            var buttonEingabenAendern = BT_ErfassungsfeldFabrik.InfoBoolPflichtfeld("EingabenAendern", "Eingaben ändern");
            buttonEingabenAendern.AddDatenPaar("RufeTab", "Angebot");
            buttonEingabenAendern.AddDatenPaar("ButtonAlsLink", "true");
            buttonEingabenAendern.PflichtFeld=false;
            buttonEingabenAendern.Typ = BT_Typ.Button;
            buttonEingabenAendern.Kennzeichen = BT_Kennzeichen.RechnenBeiWeiter;
            buttonEingabenAendern.Wert = false;
            infoGruppeChanger.Add(buttonEingabenAendern);
            infoGruppe.Add(infoGruppeChanger);
            return infoGruppe;
        }

        /// <summary>
        /// Returns a graphic field pointing to a PNG resource, with empty width and full height set
        /// as data pairs.
        /// </summary>
        private static BT_ErfassungsfeldInfo<string> AssekurataGraphikEfi()
        {
            return new BT_ErfassungsfeldInfo<string>()
            {
                Schluessel = "FBE49C79-D5B8-4BD0-8E2D-8FF6DD3D3DD0",
                Uid = "Assekurata",
                Typ = BT_Typ.Graphik,
                Wert = "/res/Assekurata.png",
                DatenPaare = new List<BT_AuswahlEintrag<string>> { new BT_AuswahlEintrag<string>("Width", ""), new BT_AuswahlEintrag<string>("Height", "100%") }
            };
        }

        /// <summary>
        /// Wraps the application group of the base class in the same heading element as the other
        /// pages.
        /// </summary>
        public override List<BT_ErfassungsfeldInfo> GetAntragErfassungsfelder(bool _pruefen = false)
        {
            var meta = BT_ErfassungsfeldFabrik.InfoOberpunkt("ExpanderModulUeberschrift", "");
            meta.AddDatenPaar("DetailUeberschrift", "In wenigen Schritten mehr Sicherheit auf Reisen");
            var liste = new List<BT_ErfassungsfeldInfo> { meta };
   

            meta.KindInfos.AddRange(GetGruppeAntrag(_pruefen));

            return liste;
        }

        /// <summary>
        /// Builds the offer page: when not on the check-and-send tab it adds the choice of who is
        /// insured, the customer's birth date and, for family variants, a table of further persons;
        /// the start date field and calculate button follow in every case.
        /// </summary>
        public override List<BT_ErfassungsfeldInfo> GetAngebotErfassungsfelder(bool pruefen, bool __tabPruefenUndSenden)
        {
            var meta = BT_ErfassungsfeldFabrik.InfoOberpunkt("ExpanderModulUeberschrift", "");
            var liste = new List<BT_ErfassungsfeldInfo> { meta };
          
            var kunde = getKunde();
            if (!__tabPruefenUndSenden)
            {
                var personenAuswahl = BT_ErfassungsfeldFabrik.InfoString("PersonenAuswahl", "Wen möchten Sie versichern?");
                personenAuswahl.SetAuswahlListe(PersonenAuswahlliste());
                personenAuswahl.Typ = BT_Typ.RadioButton;                
                personenAuswahl.PflichtFeld = true;
                personenAuswahl.UpdateNoetig = true;                
                if (DateTime.Now.Hour < 5)
                    personenAuswahl.AddTo(meta, null, GetWertPersonObj);
          
                #region Mich selbst
             
                // The three choices below are added as children of this field, so their Wert
                // values tell which variant the user has picked.
                var meSelf = BT_KrankenEfiFactory.KompassVarianteEfi;
                meSelf.AnzeigeText = "Wen möchten Sie versichern?";
                meSelf.RemoveKennzeichen(BT_Kennzeichen.RechnenBeiWeiter);
                meSelf.RemoveKennzeichen(BT_Kennzeichen.Ueberschrift);
                        meSelf.AddKennzeichen(BT_Kennzeichen.AlsSchalter);
                
                if (DateTime.Now.Hour >= 5)
                    meSelf.AddTo(meta, null, GetWertPersonObj);
                #region Einzel
                var einzel = BT_KrankenEfiFactory.KompassVarianteAuswahl1Efi;
                einzel.AnzeigeText = "Mich selbst";
                einzel.PflichtFeld = true;
                einzel.AddTo(meSelf, null, GetWertPersonObj, SetWertPersonObj);
                #endregion
                #region Einzel ELA
                var einzelFam = BT_KrankenEfiFactory.KompassVarianteAuswahl2Efi;
                einzelFam.AnzeigeText = "Mich selbst und meine Familie";
                einzelFam.PflichtFeld = true;
                einzelFam.AddTo(meSelf, null, GetWertPersonObj, SetWertPersonObj);
                #endregion
                #region nur Familie
                var familie = BT_KrankenEfiFactory.KompassVarianteAuswahl3Efi;
                familie.AnzeigeText = "Nur meine Familie";
                familie.PflichtFeld = true;
                familie.AddTo(meSelf, null, GetWertPersonObj, SetWertPersonObj);
                #endregion
                #endregion

                #region Wichtige Eingaben bei allen Varianten
                // The customer's birth date is limited to at least 18 years old today and at most
                // the maximum entry age of the daily sickness tariff, counted back from the first
                // of the current month.
                var vgeb = BT_KrankenEfiFactory.GeburtsdatumEfi(kunde, AktuellerBenutzer);
                vgeb.Schluessel = "Geburtsdatum";
                var maxAlter = KrankenEintrittsalter.GetMaxEintrittsalter(null, BT_Tarif.KV_TARIFE.Krankentagegeld_0);
                // Example: with a maximum of 65 and a current month starting on the 1st, the
                // earliest allowed birth date is that first day 65 years earlier.
                vgeb.Min = BT_AllgemeineFunktionen.MonatsErster().AddYears(-maxAlter);
                vgeb.MinFehlerText = String.Format(SYRIVO.Net.BL.KrankenBasis.Properties.Resources.FehlerEndkundeEintrittsalterZuHoch, maxAlter);
                vgeb.AnzeigeText = "Ihr Geburtsdatum";
                vgeb.Max = DateTime.Today.AddYears(-18);
                vgeb.MaxFehlerText = String.Format(SYRIVO.Net.BL.KrankenBasis.Properties.Resources.FehlerAlterVNZuNiedrig, 18);
                vgeb.AddKennzeichen(BT_Kennzeichen.AlsSchalter);
                vgeb.AddTo(meta, kunde, GetWertPersonObj, SetWertPersonObj);
                var versPersonen = GetVersichertePersonen();
                // The person table only appears for "Mich selbst und meine Familie" or "Nur meine
                // Familie".
                if (einzelFam.Wert == true || familie.Wert==true)
                {
                    // With the customer insured, further persons are numbered from 2; with family
                    // only, from 1, and the customer's field is relabelled as policyholder.
                    int index = 1;
                    if (einzelFam.Wert == true)
                    {
                        index++;
                    }
                    else
                    {
                        vgeb.AnzeigeText = "Ihr Geburtsdatum als Versicherungsnehmer";
                    }
                    var tab = BT_ErfassungsfeldFabrik.InfoOberpunkt("TabellePersonenKundenrechner", "Tabelle Personen Kundenrechner");
                    tab.Typ = BT_Typ.Tabelle;
                    tab.AddTo(meta);
                    // The header row has three text columns: person, birth date and relation to
                    // the policyholder.
                    var zeile = BT_LebenEfiFactory.TabellenUeberschriftEfi;
                    tab.Add(zeile);
                    var y = BT_ErfassungsfeldFabrik.InfoString("UeberschriftSpalte1", "Person");
                    y.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                    y.Typ = BT_Typ.Text;
                    zeile.Add(y);
                    var z = BT_ErfassungsfeldFabrik.InfoString("UeberschriftSpalte2", "Geburtsdatum");
                    z.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                    z.Typ = BT_Typ.Text;
                    zeile.Add(z);
                    var w = BT_ErfassungsfeldFabrik.InfoString("UeberschriftSpalte3", "Beziehung zum Versicherungsnehmer");
                    w.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                    w.Typ = BT_Typ.Text;
                    zeile.Add(w);
                    // The customer is left out of the table, since the customer's birth date is
                    // the field above.
                    foreach (var vp in versPersonen)
                    {
                        if (vp.PartnerID != KundeAlsPerson.PartnerID)
                        {
                            PersonenZeileHinzufuegen(tab, index, vp);
                            index++;
                        }
                    }
                    meta.Add(GetButtonZeileWeiterePerson());

                }
                #endregion
            }
            
            #region Produkt und derzeitge Angebot ausgabe
            //welches Produkt soll es denn sein??
          var produkt = KrankenProdukte.FirstOrDefault();
          if (produkt == null)
          {
              // If no health product exists yet, the partner's product is tried, then the first
              // child's, and only then is a new product created for the customer.
              produkt = KrankenProdukt(getPartner());

              if (produkt == null && AnzahlKinder > 0)
              {
                  produkt = KrankenProdukt(GetKind(getKunde(), 0));
              }

              if (produkt == null)
              {
                  #region erzeuge Produkt für Kunde
                  // A product created here gets its start date cleared on the sales product and on
                  // itself, so the begin field starts empty as in the constructor.
                  ErzeugeKrankenProduktFuerPerson(KundeAlsPerson);

                  produkt = KrankenProdukt(KundeAlsPerson);
                  TAA.Verkaufsprodukt[0].Beginn_DateTime = null;
                  produkt.Beginn_DateTime = null;//wenn Kunde als Person ein Produkt bekommt immer loeschen
                  #endregion
              }
          }          
         
          // The start date field writes back into the chosen product through GetWertProduktObj and
          // SetWertProduktObj.
          var v1 = GetVersicherungsbeginnEfi(produkt);
          v1.AnzeigeText = "Gewünschter Versicherungsbeginn";
          v1.AddKennzeichen(BT_Kennzeichen.AlsSchalter);
          v1.AddTo(meta, produkt, GetWertProduktObj, null, SetWertProduktObj);


          // The calculate button is only added when the base class returns one.
          var button = GetButtonZeileBerechnen("Jetzt Ihren Beitrag berechnen");
          if (button != null)
             meta.Add(button);

            #endregion

          var debug = GetDebugButtonsFuerProduktseite();
          if (debug != null)
              liste.Add(debug);

            return liste;
        }

        /// <summary>
        /// The keys "0", "1" and "2" stand for customer only, customer and family, and family only.
        /// </summary>
        private List<BT_AuswahlEintrag<string>> PersonenAuswahlliste()
        {
            return new List<BT_AuswahlEintrag<string>> {
                            new BT_AuswahlEintrag<string>("0","Mich selbst"),
                            new BT_AuswahlEintrag<string>("1","Mich selbst und meine Familie"),
                            new BT_AuswahlEintrag<string>("2","Nur meine Familie")                                         
                            };
        }

        /// <summary>
        /// Builds the row with the button for adding another person; the button is not mandatory,
        /// starts as false and has no flags.
        /// </summary>
        public BT_ErfassungsfeldInfo GetButtonZeileWeiterePerson()
        {
            var zeile = BT_ErfassungsfeldFabrik.InfoOberpunkt("ButtonZeileWeiterePerson", "ButtonZeileWeiterePerson");
            zeile.Typ = BT_Typ.ButtonZeile;
            var max = new BT_ErfassungsfeldInfo<bool?>()
            {
                Schluessel = "ButtonWeitereEingaben",
                AnzeigeText = "weitere Person hinzufügen",
                Uid = "ButtonWeitereEingaben",
                Typ = BT_Typ.Button,
                PflichtFeld = false,
                Wert = false,
                DatenPaare = new List<BT_AuswahlEintrag<string>> { new BT_AuswahlEintrag<string> { Schluessel = "ButtonWeitereEingaben", Wert = "ButtonWeitereEingaben" } },
                Kennzeichen = null
            };
            zeile.Add(max);

            return zeile;
        }

        /// <summary>
        /// Adds a table row for one further insured person: label, birth date field and a role
        /// choice, each keyed with index so that rows stay distinct.
        /// </summary>
        private void PersonenZeileHinzufuegen(BT_ErfassungsfeldInfo efi, int index, BT_Person vp)
        {
            var zeileVp = BT_ErfassungsfeldFabrik.InfoOberpunkt("ZeileGeburtsdatumVP" + index, "Geburtsdatum der " + index + ". zu versichernden Person");
            zeileVp.Typ = BT_Typ.TabelleZeile;
            zeileVp.AddKennzeichen(BT_Kennzeichen.GruppeOhneExpander);
            efi.Add(zeileVp);
            var textVp = new BT_ErfassungsfeldInfo<string>()
            {
                Uid = "GeburtsdatumVP" + index,
                AnzeigeText = "Geburtsdatum der " + index + ". zu versichernden Person",
                Schluessel = "TextGeburtsdatumVP" + index,
                Typ = BT_Typ.Text
            };
            zeileVp.Add(textVp);
            var vGebVP = BT_KrankenEfiFactory.GeburtsdatumEfi(vp, AktuellerBenutzer);
            var maxAlter = KrankenEintrittsalter.GetMaxEintrittsalter(null, BT_Tarif.KV_TARIFE.Krankentagegeld_0);
            vGebVP.MinFehlerText = String.Format(SYRIVO.Net.BL.KrankenBasis.Properties.Resources.FehlerEndkundeEintrittsalterZuHoch, maxAlter);
            // The birth date limit uses the daily sickness tariff's maximum entry age counted back
            // from the first of the current month, as for the customer's field.
            vGebVP.Min = BT_AllgemeineFunktionen.MonatsErster().AddYears(-maxAlter);
            // The "VP" plus index suffix makes the key unique per row, e.g. the third person gets
            // a key ending in "VP3".
            vGebVP.Schluessel += "VP" + index;
            vGebVP.AnzeigeText = "Geburtsdatum der " + index + ". zu versichernden Person";
            vGebVP.PflichtFeld = true;
            vGebVP.AddTo(zeileVp, vp, GetWertPersonObj, SetWertPersonObj);
            // Collects the insured persons who already have a Lebenspartner relation.
            var versPersonen = GetVersichertePersonen().Select(p => p).Where(p => p.Partnerbeziehung.Any(bez => bez.Art == BT_EnumPartnerbeziehungBasis.Lebenspartner_02)).ToList();
            // A partner role is offered only if nobody is a partner yet or this person is the
            // partner, so at most one person can be marked as partner.
            var onlyPartner = (versPersonen.Count == 0 || versPersonen.Contains(vp));
            if (DateTime.Now.Hour >= 5)
            {
                #region Familienstand
                var famStand = BT_KrankenEfiFactory.FamilienstandAuswahlEfi;
                famStand.Schluessel += "VP" + index;
                famStand.AnzeigeText = "Familienstand";
                famStand.RemoveKennzeichen(BT_Kennzeichen.RechnenBeiWeiter);
                famStand.RemoveKennzeichen(BT_Kennzeichen.Ueberschrift);

                bool istPartner = vp.Partnerbeziehung.Any(bez => bez.Art == BT_EnumPartnerbeziehungBasis.Lebenspartner_02);
                bool istKind = vp.Partnerbeziehung.Any(bez => bez.Art == BT_EnumPartnerbeziehungBasis.Kind_03);

                famStand.AddTo(zeileVp, vp, GetWertPersonObj);

                if (onlyPartner)
                {
                 
                    // The choice is mandatory only while the person has neither a partner nor a
                    // child relation.
                    famStand.PflichtFeld = !istKind & !istPartner;
                    #region PartnerAuswahl
                    // In this branch the partner option defaults to true and the child option to
                    // false.
                    var famP = BT_KrankenEfiFactory.FamilienstandRolleAuswahl1Efi;
                    famP.AnzeigeText = "(Ehe-)partner";
                    famP.StandardWert = true;
                    famP.PflichtFeld = true;
                    famP.AddTo(famStand, vp, GetWertPersonObj, famP.StandardWert, SetWertPersonObj);
                    #endregion
                    #region KindAuswahl
                    var famK = BT_KrankenEfiFactory.FamilienstandRolleAuswahl2Efi;
                    famK.AnzeigeText = "Kind";
                    famK.StandardWert = false;
                    famK.PflichtFeld = true;
                    famK.AddTo(famStand, vp, GetWertPersonObj, famK.StandardWert, SetWertPersonObj);
                    #endregion
                }
                else
                {
                    #region KindAuswahl
                    // When another person already is the partner, only the child option is
                    // offered, and it defaults to true.
                    var famK = BT_KrankenEfiFactory.FamilienstandRolleAuswahl2Efi;
                    famK.AnzeigeText = "Kind";
                    famK.StandardWert = true;
                    famK.PflichtFeld = true;
                    famK.AddTo(famStand, vp, GetWertPersonObj, famK.StandardWert, SetWertPersonObj);
                    famStand.AddKennzeichen(BT_Kennzeichen.GruppeOhneExpander);
                    #endregion
                }
                #endregion
            }
            else
            {
                #region NUR Geschlecht
                // In this branch the gender field is reused as the role choice: its key becomes
                // "FamilienstandRolleVP" plus index and its list comes from AuswahllisteRolle.
                var geschlecht1 = BT_KrankenEfiFactory.GeschlechtEfi;
                geschlecht1.Typ = null;
                geschlecht1.Schluessel = "FamilienstandRolleVP" + index;
                geschlecht1.AnzeigeText = "Familienstand";
                geschlecht1.UpdateNoetig = true;
                geschlecht1.RemoveKennzeichen(BT_Kennzeichen.RechnenBeiWeiter);
                geschlecht1.RemoveKennzeichen(BT_Kennzeichen.Ueberschrift);
                geschlecht1.AuswahlListe = AuswahllisteRolle(onlyPartner);
                if (!onlyPartner)
                {
                    geschlecht1.AddKennzeichen(BT_Kennzeichen.GruppeOhneExpander);
                }
                geschlecht1.AddTo(zeileVp, vp, GetWertPersonObj, SetWertPersonObj);
                #endregion
            }
        }

        /// <summary>
        /// Returns the role choices with key equal to display text; the partner entry comes first
        /// and only when partnerMoeglich is true, the child entry is always present.
        /// </summary>
        public List<BT_AuswahlEintrag<string>> AuswahllisteRolle(bool partnerMoeglich)
        {
            var liste = new List<BT_AuswahlEintrag<string>>();
            var wert = new BT_AuswahlEintrag<string>("(Ehe-)partner", "(Ehe-)partner");
            if (partnerMoeglich)
                liste.Add(wert);
            wert = new BT_AuswahlEintrag<string>("Kind", "Kind");
            liste.Add(wert);
            return liste;
        }
    }
}
