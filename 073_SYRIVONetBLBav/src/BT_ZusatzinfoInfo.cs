/*
 * Builds a catalogue of additional-information documents for occupational pension products and
 * decides which of them may be offered for a given BT_Produkt. Each static property creates a new
 * BT_ZusatzinfoInfo that pairs the ToString text of a BT_Enumerationen.BT_Zusatzinfo member with a
 * display text. GetErlaubteZusatzinfos is a lazy iterator that reads the product and its main
 * insurance. It always yields a fixed head, adds VWL entries when an employer VWL amount is
 * present, then walks one else-if chain of product-type checks, and finally checks the tariff
 * variant. Nothing is cached, so the list follows the product's state at the moment it is
 * enumerated.
 */
using System.Collections.Generic;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Zendelio.Leben;

namespace SYRIVO.Net.BL.BAV
{
    /// <summary>
    /// Pairs a document key with its display text and has no behaviour of its own. Both properties
    /// have public setters. Every static property read builds a new object, so a caller that
    /// changes an instance it received affects no other reader.
    /// </summary>
    public class BT_ZusatzinfoInfo
    {
        /// <summary>
        /// Holds the ToString text of a BT_Enumerationen.BT_Zusatzinfo member, for example the
        /// BA371 member in the first entry. Matching against the enum therefore has to compare this
        /// string, not object identity.
        /// </summary>
        public string DokumentId { get; set; }
        /// <summary>
        /// In every entry here the text begins with the same code as the enum member used for
        /// DokumentId, followed by a German title. Changing one without the other would show a code
        /// that no longer matches its key.
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// Like every entry property below, the getter allocates a new instance on each read. Two
        /// reads are never the same reference, so comparisons between entries must use DokumentId.
        /// </summary>
        public static BT_ZusatzinfoInfo BA371VerwendungBestehenderVwlVertrag
        {
            get
            {
                return new BT_ZusatzinfoInfo()
                {
                    DokumentId = BT_Enumerationen.BT_Zusatzinfo
                        .BA371.ToString(),
                    Text = "BA371 Verwendung des bestehenden VWL-Vertrags"
                };
            }
        }

        public static BT_ZusatzinfoInfo BA372VwlOptimierenGespraechsleitfadenFirma
        {
            get
            {
                return new BT_ZusatzinfoInfo()
                {
                    DokumentId = BT_Enumerationen.BT_Zusatzinfo
                        .BA372.ToString(),
                    Text = "BA372 VWL-Optimieren / Gesprächsleitfaden Firma"
                };
            }
        }

        public static BT_ZusatzinfoInfo BA373UmwandlungVwlBetriebsrenteChecklisteFirma
        {
            get
            {
                return new BT_ZusatzinfoInfo()
                {
                    DokumentId = BT_Enumerationen.BT_Zusatzinfo
                        .BA373.ToString(),
                    Text = "BA373 Umwandlung VWL Betriebsrente Checkliste Firma"
                };
            }
        }

        public static BT_ZusatzinfoInfo BA378FaqVwlArbeitgeber
        {
            get
            {
                return new BT_ZusatzinfoInfo()
                {
                    DokumentId = BT_Enumerationen.BT_Zusatzinfo.BA378.ToString(),
                    Text =
                        "BA378 10 Antworten auf häufige Fragen von Arbeitgebern zum Thema Umwandlung VWL in Betriebsrente"
                };
            }
        }

        public static BT_ZusatzinfoInfo BA379FaqVwlArbeitnehmer
        {
            get
            {
                return new BT_ZusatzinfoInfo()
                {
                    DokumentId = BT_Enumerationen.BT_Zusatzinfo.BA379.ToString(),
                    Text =
                        "BA379 10 Antworten auf häufige Fragen von Arbeitnehmern zum Thema Umwandlung VWL in Betriebsrente"
                };
            }
        }

        public static BT_ZusatzinfoInfo BA380MerkblattVwlOptimieren
        {
            get
            {
                return new BT_ZusatzinfoInfo()
                {
                    DokumentId = BT_Enumerationen.BT_Zusatzinfo.BA380.ToString(),
                    Text = "BA380 Merkblatt VWL-Optimieren"
                };
            }
        }

        public static BT_ZusatzinfoInfo BA453MerkblattDirektversicherungArbeitgeberfinanziert
        {
            get
            {
                return new BT_ZusatzinfoInfo()
                {
                    DokumentId = BT_Enumerationen.BT_Zusatzinfo
                        .BA453.ToString(),
                    Text = "BA453 Merkblatt Direktversicherung arbeitgeberfinanziert § 3.63 EStG"
                };
            }
        }

        public static BT_ZusatzinfoInfo BA454MerkblattDirektversicherungEntgeltumwandlung
        {
            get
            {
                return new BT_ZusatzinfoInfo()
                {
                    DokumentId = BT_Enumerationen.BT_Zusatzinfo
                        .BA454.ToString(),
                    Text = "BA454 Merkblatt Direktversicherung durch Entgeltumwandlung § 3.63 EStG"
                };
            }
        }

        public static BT_ZusatzinfoInfo BA455MerkblattDirektversicherungArbeitgeberfinanziert40b
        {
            get
            {
                return new BT_ZusatzinfoInfo()
                {
                    DokumentId = BT_Enumerationen.BT_Zusatzinfo
                        .BA455.ToString(),
                    Text = "BA455 Merkblatt Direktversicherung arbeitgeberfinanziert § 40b EStG"
                };
            }
        }

        public static BT_ZusatzinfoInfo BA456MerkblattDirektversicherungEntgeltumwandlung40b
        {
            get
            {
                return new BT_ZusatzinfoInfo()
                {
                    DokumentId = BT_Enumerationen.BT_Zusatzinfo
                        .BA456.ToString(),
                    Text = "BA456 Merkblatt Direktversicherung durch Entgeltumwandlung § 40b EStG"
                };
            }
        }

        public static BT_ZusatzinfoInfo BA520PensionszusageMitRueckdeckungsversicherung
        {
            get
            {
                return new BT_ZusatzinfoInfo()
                {
                    DokumentId = BT_Enumerationen.BT_Zusatzinfo
                        .BA520.ToString(),
                    Text = "BA520 Pensionszusage mit Rückdeckungsversicherung"
                };
            }
        }

        public static BT_ZusatzinfoInfo BA521FachinformationBilmogRentePensionszusageEntgeltumwandlung
        {
            get
            {
                return new BT_ZusatzinfoInfo()
                {
                    DokumentId = BT_Enumerationen.BT_Zusatzinfo
                        .BA521.ToString(),
                    Text =
                        "BA521 Fachinformation BonusVorsorge flex - Pensionszusage durch Entgeltumwandlung"
                };
            }
        }

        public static BT_ZusatzinfoInfo BA552MerkblattFinanzierungslueckePensionszusagen
        {
            get
            {
                return new BT_ZusatzinfoInfo()
                {
                    DokumentId = BT_Enumerationen.BT_Zusatzinfo
                        .BA552.ToString(),
                    Text = "BA552 Merkblatt Finanzierungslücken bei Pensionszusagen"
                };
            }
        }
        public static BT_ZusatzinfoInfo BA620FachinfoArbeitgeberfinanzierteUkasse
        {
            get
            {
                return new BT_ZusatzinfoInfo()
                {
                    DokumentId = BT_Enumerationen.BT_Zusatzinfo
                        .BA620.ToString(),
                    Text = "BA620 Fachinfo Arbeitgeberfinanzierte Unterstützungskasse"
                };
            }
        }


        public static BT_ZusatzinfoInfo BA621FachinfoUkasseEntgeltumwandlung
        {
            get
            {
                return new BT_ZusatzinfoInfo()
                {
                    DokumentId = BT_Enumerationen.BT_Zusatzinfo
                        .BA621.ToString(),
                    Text = "BA621 Fachinfo Unterstützungskasse durch Entgeltumwandlung"
                };
            }
        }

        public static BT_ZusatzinfoInfo BA648MerkblattUkasse
        {
            get
            {
                return new BT_ZusatzinfoInfo()
                {
                    DokumentId = BT_Enumerationen.BT_Zusatzinfo.BA648.ToString(),
                    Text = "BA648 Merkblatt Unterstützungskasse arbeitgeberfinanziert"
                };
            }
        }

        public static BT_ZusatzinfoInfo BA649MerkblattUkasseEntgeltumwandlung
        {
            get
            {
                return new BT_ZusatzinfoInfo()
                {
                    DokumentId = BT_Enumerationen.BT_Zusatzinfo
                        .BA649.ToString(),
                    Text = "BA649 Merkblatt Unterstützungskasse durch Entgeltumwandlung"
                };
            }
        }

        public static BT_ZusatzinfoInfo BA658ZulaessigeTarifeRueckdeckungUkasse
        {
            get
            {
                return new BT_ZusatzinfoInfo()
                {
                    DokumentId = BT_Enumerationen.BT_Zusatzinfo
                        .BA658.ToString(),
                    Text = "BA658 Zulässige Tarife zur Rückdeckung von UK-Zusagen"
                };
            }
        }

        /// <summary>
        /// Yielded from four branches of GetErlaubteZusatzinfos: Auslagerung, Unterstuetzungskasse,
        /// Pensionszusage and Pensionsfonds. Those branches sit in one else-if chain, so it still
        /// appears at most once per enumeration.
        /// </summary>
        public static BT_ZusatzinfoInfo BA665StatusVersorgungsberechtigter
        {
            get
            {
                return new BT_ZusatzinfoInfo()
                {
                    DokumentId = BT_Enumerationen.BT_Zusatzinfo
                        .BA665.ToString(),
                    Text = "BA665 Status Versorgungsberechtigte/Insolvenzschutz"
                };
            }
        }

        public static BT_ZusatzinfoInfo BA720FachinfoPensionsfondsArbeitgeberfinanziert
        {
            get
            {
                return new BT_ZusatzinfoInfo()
                {
                    DokumentId = BT_Enumerationen.BT_Zusatzinfo
                        .BA720.ToString(),
                    Text = "BA720 Fachinfo Arbeitgeberfinanzierter Pensionsfonds"
                };
            }
        }

        public static BT_ZusatzinfoInfo BA721FachinfoPensionsfondsEntgeltumwandlung
        {
            get
            {
                return new BT_ZusatzinfoInfo()
                {
                    DokumentId = BT_Enumerationen.BT_Zusatzinfo
                        .BA721.ToString(),
                    Text = "BA721 Fachinfo Pensionsfonds durch Entgeltumwandlung"
                };
            }
        }

        public static BT_ZusatzinfoInfo BA723FachinfoAuslagerungsmodelle
        {
            get
            {
                return new BT_ZusatzinfoInfo()
                {
                    DokumentId = BT_Enumerationen.BT_Zusatzinfo
                        .BA723.ToString(),
                    Text = "BA723 Fachinfo Auslagerungsmodelle"
                };
            }
        }

        public static BT_ZusatzinfoInfo BA736MerkblattRahmenbedingungen
        {
            get
            {
                return new BT_ZusatzinfoInfo()
                {
                    DokumentId = BT_Enumerationen.BT_Zusatzinfo
                        .BA736.ToString(),
                    Text =
                        "BA736 Merkblatt zu den Rahmenbedingungen der Übertragung von unverfallbaren Ansprüchen ausgeschiedener Mitarbeiter auf den Pensionsfonds"
                };
            }
        }

        public static BT_ZusatzinfoInfo BA737MerkblattVerteilungEinmalbeitrag
        {
            get
            {
                return new BT_ZusatzinfoInfo()
                {
                    DokumentId = BT_Enumerationen.BT_Zusatzinfo
                        .BA737.ToString(),
                    Text =
                        "BA737 Merkblatt zu den Möglichkeiten der Verteilung des Einmalbeitrags bei Auslagerung von Pensionszusagen"
                };
            }
        }

        public static BT_ZusatzinfoInfo BA743MerkblattArbeitgeberfinanzierterPensionsfondsBzml
        {
            get
            {
                return new BT_ZusatzinfoInfo()
                {
                    DokumentId = BT_Enumerationen.BT_Zusatzinfo
                        .BA743
                        .ToString(),
                    Text = "BA743 Merkblatt arbeitgeberfinanzierter Pensionsfonds Beitragszusage mit Mindestleistung"
                };
            }
        }

        public static BT_ZusatzinfoInfo BA744MerkblattPensionsfondsEntgeltumwandlungBzml
        {
            get
            {
                return new BT_ZusatzinfoInfo()
                {
                    DokumentId = BT_Enumerationen.BT_Zusatzinfo
                        .BA744.ToString(),
                    Text =
                        "BA744 Merkblatt Pensionsfonds durch Entgeltumwandlung Beitragszusage mit Mindestleistung"
                };
            }
        }

        public static BT_ZusatzinfoInfo BA762ChecklistePensionsfonds
        {
            get
            {
                return new BT_ZusatzinfoInfo()
                {
                    DokumentId = BT_Enumerationen.BT_Zusatzinfo.BA762.ToString(),
                    Text = "BA762 Checkliste zum EVRIDEX Pensionsfonds"
                };
            }
        }

        public static BT_ZusatzinfoInfo BA770BilanzielleBehandlung
        {
            get
            {
                return new BT_ZusatzinfoInfo()
                {
                    DokumentId = BT_Enumerationen.BT_Zusatzinfo.BA770.ToString(),
                    Text = "BA770 Die bilanzielle Behandlung einer Auslagerung"
                };
            }
        }
        public static BT_ZusatzinfoInfo BA779BeratungsbogenAuslagerung
        {
            get
            {
                return new BT_ZusatzinfoInfo()
                {
                    DokumentId = BT_Enumerationen.BT_Zusatzinfo.BA779.ToString(),
                    Text = "BA779 Beratungsbogen Auslagerung"
                };
            }
        }

        public static BT_ZusatzinfoInfo BA780ChecklisteAuslagerung
        {
            get
            {
                return new BT_ZusatzinfoInfo()
                {
                    DokumentId = BT_Enumerationen.BT_Zusatzinfo.BA780.ToString(),
                    Text = "BA780 Checkliste Auslagerung"
                };
            }
        }

        public static BT_ZusatzinfoInfo BA798AbtretungserklaerungRDV
        {
            get
            {
                return new BT_ZusatzinfoInfo()
                {
                    DokumentId = BT_Enumerationen.BT_Zusatzinfo.BA798.ToString(),
                    Text = "BA798 Abtretungserklärung RDV an TALDAZA"
                };
            }
        }

        public static BT_ZusatzinfoInfo BA807UnternehmensinfoBetriebsrenten
        {
            get
            {
                return new BT_ZusatzinfoInfo()
                {
                    DokumentId = BT_Enumerationen.BT_Zusatzinfo.BA807.ToString(),
                    Text = "BA807 Unternehmensinfo EVRIDEX Betriebsrenten"
                };
            }
        }
        public static BT_ZusatzinfoInfo BA815VergangenheitsberechnungKonzeptVTarif25
        {
            get
            {
                return new BT_ZusatzinfoInfo()
                {
                    DokumentId = BT_Enumerationen.BT_Zusatzinfo
                        .BA815.ToString(),
                    Text = "BA815 Vergangenheitsberechnung Konzept-V-Tarif Laufzeit 25"
                };
            }
        }

        /// <summary>
        /// Always yielded directly after BA815VergangenheitsberechnungKonzeptVTarif25 and never on
        /// its own, so the two Laufzeit variants reach the caller as a pair in all four places.
        /// </summary>
        public static BT_ZusatzinfoInfo BA815_001VergangenheitsberechnungKonzeptVTarif30
        {
            get
            {
                return new BT_ZusatzinfoInfo()
                {
                    DokumentId = BT_Enumerationen.BT_Zusatzinfo
                        .BA815_001.ToString(),
                    Text = "BA815_001 Vergangenheitsberechnung Konzept-V-Tarif Laufzeit 30"
                };
            }
        }
        public static BT_ZusatzinfoInfo BA821DienstleistungsuebersichtNbbOhneHonorare
        {
            get
            {
                return new BT_ZusatzinfoInfo()
                {
                    DokumentId = BT_Enumerationen.BT_Zusatzinfo
                        .BA821.ToString(),
                    Text = "BA821 Dienstleistungsübersicht NBB ohne Honorare"
                };
            }
        }

        /// <summary>
        /// Yielded from the Auslagerung, Unterstuetzungskasse and Pensionszusage branches, which
        /// exclude each other, so it appears at most once per list.
        /// </summary>
        public static BT_ZusatzinfoInfo BA821_001DienstleistungsuebersichtNbbMitHonorare
        {
            get
            {
                return new BT_ZusatzinfoInfo()
                {
                    DokumentId = BT_Enumerationen.BT_Zusatzinfo
                        .BA821_001.ToString(),
                    Text = "BA821_001 Dienstleistungsübersicht NBB mit Honorare"
                };
            }
        }

        public static BT_ZusatzinfoInfo BA823FachinfoVergleichDurchfuehrungswege
        {
            get
            {
                return new BT_ZusatzinfoInfo()
                {
                    DokumentId = BT_Enumerationen.BT_Zusatzinfo
                        .BA823.ToString(),
                    Text = "BA823 Fachinfo Vergleich Durchführungswege"
                };
            }
        }

        public static BT_ZusatzinfoInfo BA826BeratungsverzichtBav
        {
            get
            {
                return new BT_ZusatzinfoInfo()
                {
                    DokumentId = BT_Enumerationen.BT_Zusatzinfo.BA826.ToString(),
                    Text = "BA826 Beratungsverzicht bAV"
                };
            }
        }

        public static BT_ZusatzinfoInfo BA860SvBehandlungBavLeistungen
        {
            get
            {
                return new BT_ZusatzinfoInfo()
                {
                    DokumentId = BT_Enumerationen.BT_Zusatzinfo.BA860.ToString(),
                    Text = "BA860 SV-Behandlung von bAV-Leistungen"
                };
            }
        }

        public static BT_ZusatzinfoInfo BA862KennzahlenBav
        {
            get
            {
                return new BT_ZusatzinfoInfo()
                {
                    DokumentId = BT_Enumerationen.BT_Zusatzinfo.BA862.ToString(),
                    Text = "BA862 Wichtige Kennzahlen auf einen Blick 2017"
                };
            }
        }

        public static BT_ZusatzinfoInfo BA953MerkblattPensionskasseArbeitgeberfinanziertBolz
        {
            get
            {
                return new BT_ZusatzinfoInfo()
                {
                    DokumentId = BT_Enumerationen.BT_Zusatzinfo
                        .BA953.ToString(),
                    Text =
                        "BA953 Merkblatt Pensionskasse (arbeitgeberfinanziert) Beitragsorientierte Leistungszusage (NPK)"
                };
            }
        }

        public static BT_ZusatzinfoInfo BA957MerkblattPensionskasseEntgeltumwandlungBolz
        {
            get
            {
                return new BT_ZusatzinfoInfo()
                {
                    DokumentId = BT_Enumerationen.BT_Zusatzinfo
                        .BA957.ToString(),
                    Text =
                        "BA957 Merkblatt Pensionskasse (Entgeltumwandlung) Beitragsorientierte Leistungszusage (NPK)"
                };
            }
        }

        public static BT_ZusatzinfoInfo BA990FachinformationGruppentarife
        {
            get
            {
                return new BT_ZusatzinfoInfo()
                {
                    DokumentId = BT_Enumerationen.BT_Zusatzinfo.BA990.ToString(),
                    Text = "BA990 Fachinformation Gruppentarife"
                };
            }
        }

        /// <summary>
        /// Returns the documents that may be offered for _produkt, in a fixed order. It is an
        /// iterator, so no code runs, not even GetHauptVersicherung, until the first MoveNext. Each
        /// new enumeration reads the product again, and a null _produkt fails on first enumeration
        /// rather than at the call. No entry property is yielded twice in one enumeration: the
        /// type-specific entries sit only inside exclusive else-if branches, apart from the fixed
        /// head, the VWL block and BA990.
        /// </summary>
        public static IEnumerable<BT_ZusatzinfoInfo> GetErlaubteZusatzinfos(BT_Produkt _produkt)
        {
            //immer da:
            var _elementa = _produkt.GetHauptVersicherung();
            // _elementa is fetched once above and reused by every Konzept-tariff check and by the
            // Variante test at the end. That final test is reached by every enumeration that runs
            // to completion, so a null main insurance throws there at the latest.
            yield return BA807UnternehmensinfoBetriebsrenten;

            //wenn kein Wertkonto vorhanden ist:
            if (_produkt.BAV.Wertkonto == null)
                yield return BA823FachinfoVergleichDurchfuehrungswege;

            // The two Wertkonto tests are split around this entry to fix the order. With no
            // Wertkonto the order is BA823, BA826, BA860; with a Wertkonto only BA826 remains of
            // the three.
            yield return BA826BeratungsverzichtBav;

            if (_produkt.BAV.Wertkonto == null)
                yield return BA860SvBehandlungBavLeistungen;

            // Without a Wertkonto the head is five entries: BA807, BA823, BA826, BA860, BA862.
            // With a Wertkonto it is three: BA807, BA826, BA862.
            yield return BA862KennzahlenBav;

            //VWL AG Finanzierung
            if (_produkt.GetBavVwlAg() > 0 && !_produkt.IstVervielfaeltigung())
            {
                // This block needs GetBavVwlAg() above 0 and IstVervielfaeltigung() false. An
                // amount of 0 or below, or a Vervielfaeltigung product, skips every VWL entry. It
                // runs before the type chain and does not influence which branch of the chain is
                // taken.
                yield return BA380MerkblattVwlOptimieren;

                // For an Unterstuetzungskasse only BA380 is added. Otherwise BA371, BA372, BA373,
                // BA378 and BA379 follow it, six VWL entries in total.
                if (!_produkt.IstUnterstuetzungskasse())
                {
                    yield return BA371VerwendungBestehenderVwlVertrag;
                    yield return BA372VwlOptimierenGespraechsleitfadenFirma;
                    yield return BA373UmwandlungVwlBetriebsrenteChecklisteFirma;
                    yield return BA378FaqVwlArbeitgeber;
                    yield return BA379FaqVwlArbeitnehmer;
                }
            }

            // Auslagerung is tested first in the chain. A product for which
            // IstAuslagerungPensionszusage() is true never reaches the Direktversicherung,
            // Pensionskasse, Unterstuetzungskasse, Pensionszusage or Pensionsfonds branches below,
            // even if those checks would also hold.
            if (_produkt.IstAuslagerungPensionszusage())
            {
                yield return BA665StatusVersorgungsberechtigter;
                yield return BA723FachinfoAuslagerungsmodelle;

                yield return BA821_001DienstleistungsuebersichtNbbMitHonorare;

                // Inside the Auslagerung branch, Pensionsfonds is tested before
                // Unterstuetzungskasse. A product passing both gets the five Pensionsfonds entries
                // and never the BA815 pair.
                if (_produkt.IstPensionsfonds())
                {
                    yield return BA736MerkblattRahmenbedingungen;
                    yield return BA770BilanzielleBehandlung;
                    yield return BA779BeratungsbogenAuslagerung;
                    yield return BA780ChecklisteAuslagerung;
                    yield return BA798AbtretungserklaerungRDV;
                }
                else if (_produkt.IstUnterstuetzungskasse() && _elementa.IstKonzeptTarif())
                {
                    // Here the Konzept-tariff pair also needs the product to be an
                    // Unterstuetzungskasse. An Auslagerung that is neither Pensionsfonds nor
                    // Unterstuetzungskasse gets only BA665, BA723 and BA821_001 from this branch.
                    yield return BA815VergangenheitsberechnungKonzeptVTarif25;
                    yield return BA815_001VergangenheitsberechnungKonzeptVTarif30;
                }
            }
            //Direktversicherungen
            else if (_produkt.IstDirektversicherung())
            {
                // A 40b Vervielfaeltigung Direktversicherung gets only BA455. The financing checks
                // and the Konzept-tariff pair in the else part are skipped for it.
                if (_produkt.IstVervielfaeltigung40b())
                {
                    yield return BA455MerkblattDirektversicherungArbeitgeberfinanziert40b;
                }
                else
                {
                    // Entgeltumwandlung is tested before employer financing. If both checks are
                    // true only BA454 is added; if neither is true no Merkblatt is added, but the
                    // Konzept check below still runs.
                    if (_produkt.IstEntgeltumwandlungBav())
                    {
                        yield return BA454MerkblattDirektversicherungEntgeltumwandlung;
                    }
                    else if (_produkt.IstArbeitgeberfinanzierteBav())
                    {
                        yield return BA453MerkblattDirektversicherungArbeitgeberfinanziert;
                    }
                    // This check sits outside the financing if/else, so the pair is added
                    // whichever financing branch was taken, including none.
                    if (_elementa.IstKonzeptTarif())
                    {
                        yield return BA815VergangenheitsberechnungKonzeptVTarif25;
                        yield return BA815_001VergangenheitsberechnungKonzeptVTarif30;
                    }
                }
            }
            else if (_produkt.IstPensionskasse())
            {
                // The Pensionskasse branch adds at most one entry and has no Konzept-tariff check.
                // Example: a Pensionskasse with Entgeltumwandlung, no Wertkonto, a VWL amount of
                // 0, a variant outside the six listed, and failing the Auslagerung and
                // Direktversicherung checks. It yields BA807, BA823, BA826, BA860, BA862, BA957,
                // six entries.
                if (_produkt.IstEntgeltumwandlungBav())
                {
                    yield return BA957MerkblattPensionskasseEntgeltumwandlungBolz;
                }
                else if (_produkt.IstArbeitgeberfinanzierteBav())
                {
                    yield return BA953MerkblattPensionskasseArbeitgeberfinanziertBolz;
                }
            }
            else if (_produkt.IstUnterstuetzungskasse())
            {
                // These three come before the financing-specific pair. Every product reaching this
                // branch gets BA658, BA665 and BA821_001 even when neither financing check holds.
                yield return BA658ZulaessigeTarifeRueckdeckungUkasse;
                yield return BA665StatusVersorgungsberechtigter;
                yield return BA821_001DienstleistungsuebersichtNbbMitHonorare;
                // As in the other branches, Entgeltumwandlung takes precedence, so a product
                // passing both checks gets only BA621 and BA649.
                if (_produkt.IstEntgeltumwandlungBav())
                {
                    yield return BA621FachinfoUkasseEntgeltumwandlung;
                    yield return BA649MerkblattUkasseEntgeltumwandlung;
                }
                else if (_produkt.IstArbeitgeberfinanzierteBav())
                {
                    yield return BA620FachinfoArbeitgeberfinanzierteUkasse;
                    yield return BA648MerkblattUkasse;
                }
                // Example: an employer-financed Unterstuetzungskasse with a Konzept tariff that
                // reaches this branch gets BA658, BA665, BA821_001, BA620, BA648, BA815,
                // BA815_001. That is seven entries after the head and, with a positive VWL amount,
                // BA380 alone.
                if (_elementa.IstKonzeptTarif())
                {
                    yield return BA815VergangenheitsberechnungKonzeptVTarif25;
                    yield return BA815_001VergangenheitsberechnungKonzeptVTarif30;
                }
            }
            else if (_produkt.IstPensionszusage())
            {
                // This branch is reached only when the Auslagerung, Direktversicherung,
                // Pensionskasse and Unterstuetzungskasse checks all fail. Its four fixed entries
                // come first.
                yield return BA520PensionszusageMitRueckdeckungsversicherung;
                yield return BA552MerkblattFinanzierungslueckePensionszusagen;
                yield return BA665StatusVersorgungsberechtigter;
                yield return BA821_001DienstleistungsuebersichtNbbMitHonorare;

                // There is no employer-financed counterpart here. Without Entgeltumwandlung
                // nothing is added between the fixed entries and the Konzept check.
                if (_produkt.IstEntgeltumwandlungBav())
                {
                    yield return BA521FachinformationBilmogRentePensionszusageEntgeltumwandlung;
                }
                if (_elementa.IstKonzeptTarif())
                {
                    yield return BA815VergangenheitsberechnungKonzeptVTarif25;
                    yield return BA815_001VergangenheitsberechnungKonzeptVTarif30;
                }
            }
            else if (_produkt.IstPensionsfonds())
            {
                // This is the last branch of the chain and has no Konzept-tariff check. A product
                // matching none of the type checks gets only the head, any VWL entries and
                // possibly BA990.
                yield return BA665StatusVersorgungsberechtigter;
                yield return BA762ChecklistePensionsfonds;
                // Entgeltumwandlung precedence applies here too. With neither financing check
                // true, only BA665 and BA762 are added.
                if (_produkt.IstEntgeltumwandlungBav())
                {
                    yield return BA721FachinfoPensionsfondsEntgeltumwandlung;
                }
                else if (_produkt.IstArbeitgeberfinanzierteBav())
                {
                    yield return BA720FachinfoPensionsfondsArbeitgeberfinanziert;
                }
            }

            // Runs after the chain for every product and compares the main insurance's Variante
            // against six enum values. Any other value adds nothing. When BA990 is yielded it is
            // always the last entry of the list.
            if (_elementa.Variante == BT_EnumVarianteErweitert.RabattierterTarif_K1 ||
                _elementa.Variante == BT_EnumVarianteErweitert.RabattierterTarif_K2 ||
                _elementa.Variante == BT_EnumVarianteErweitert.RabattierterTarif_K3 ||
                _elementa.Variante == BT_EnumVarianteErweitert.K3U ||
                _elementa.Variante == BT_EnumVarianteErweitert.RabattierterTarif_K4 ||
                _elementa.Variante == BT_EnumVarianteErweitert.RabattierterTarif_K5)
                yield return BA990FachinformationGruppentarife;
        }
    }
}
