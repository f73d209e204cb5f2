/*
 * Builds the print blocks of a health-insurance consultation record and appends them in order to
 * m_variantenListe, as a partial part of BT_KrankenDruck. A single method walks the application's
 * health products and creates a numbered series of blocks for each insured person it can resolve.
 * Person data and per-person blocks are gathered in local lists first, so they can be placed after
 * the policyholder block and after the conversation blocks. The shared fields werteListe, varWert
 * and druckInf are reassigned again and again; a block keeps whichever list object was current
 * when it was created. The order of the Add calls fixes the block order in the list, and each
 * block also carries its own VariantenNrInReport.
 */
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace SYRIVO.Net.BL.KrankenDruck
{
    public partial class BT_KrankenDruck : BT_KrankenBasis
    {
        #region Beratung
        /// <summary>
        /// Fills m_variantenListe in this order: logo, title, insurance line, policyholder and
        /// person data, conversation blocks, per-person blocks, notes, time spent, signatures and
        /// broker data. Helper methods supply the inner blocks.
        /// </summary>
        private void beratungSeiteKranken()
        {
            // The first BT_Beratung among the additional business data. It stays null when Antrag,
            // its collection or any such entry is missing, and it is passed as is to the
            // conversation and signature helpers.
            BT_Beratung obj = null;
            if (Antrag != null && Antrag.ZusaetzlicheGeschaeftsvorgangDaten != null)
                obj = Antrag.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_Beratung>().FirstOrDefault();
            // Falls back to _jetzt in dd.MM.yyyy form when Antragsdatum returns null. The same
            // text is used in each person's closing block and in the signature block.
            var dat = Antragsdatum() ?? _jetzt.ToString("dd.MM.yyyy");

            // Logo
            m_variantenListe.Add(Logos(true));

            // Beratungsdokumentation
            werteListe = new List<BT_DruckVarWert>();
            // The title block has an empty value list and names its elmevex layout file.
            druckInf = new BT_DruckInfo("BT001B000", werteListe)
            {
                VariantenNrInReport = 10,
                ElmevexName = "BT_Kranken_Beratung.elmevex"
            };
            m_variantenListe.Add(druckInf);

            // Versicherung
            werteListe = new List<BT_DruckVarWert>();
            // The checks run in order and the first match wins. For example, an application that
            // is a travel insurance gets the travel text even if later checks would also match.
            // "bei Krankheit" is kept when none match, and the text is reused for the signature
            // block.
            var versicherung = "bei Krankheit";
            if (IstAuslandreiseversicherung())
                versicherung = "bei Krankheit im Ausland – Auslandsreise-Krankenversicherung";
            else if (IstPflegeversicherung(true))
                versicherung = "bei Pflegebedürftigkeit";
            else if (IstZahnversicherung())
                versicherung = "bei Zahnersatz";
            else if (IstTagegeldversicherung())
                versicherung = "der Versorgungslücke bei längerer Krankheit";
            else if (IstZusatzversicherung())
                versicherung = "bei Krankheit – Zusatzversicherung";
            else if (IstVollversicherung())
                versicherung = "bei Krankheit – Vollversicherung";
            else if (IstBeihilfeversicherung())
                versicherung = "bei Krankheit für Beihilfeberechtigte";
            varWert = new BT_DruckVarWert("versicherung", versicherung);
            werteListe.Add(varWert);
            // This block prints only the chosen insurance text.
            druckInf = new BT_DruckInfo("BT002B000", werteListe)
            {
                VariantenNrInReport = 20
            };
            m_variantenListe.Add(druckInf);

            // Seite 2
            List<BT_DruckInfo> personendatenListe = new List<BT_DruckInfo>();
            var personenListe = new List<BT_DruckInfo>();
            // A set, so a product name that occurs in several products is joined into the product
            // name only once.
            HashSet<string> bestehendeProdukte = new HashSet<string>();
            var nummer = 0;
            // Set when any resolved insured person is the policyholder. After the loop it decides
            // whether the policyholder's data must be added for a Beihilfe application.
            bool IstVNversichert = false;
            // Only products with at least one BT_VersichertePerson and at least one BT_Tarif are
            // handled.
            foreach (var kp in KrankenProdukte.OfType<BT_KrankenProdukt>().Where(kp => kp.VersichertePerson.OfType<BT_VersichertePerson>().Any() && kp.Elementarprodukt.OfType<BT_Tarif>().Any()))
            {
                // Only the first insured person of each product is used.
                var personKP = kp.VersichertePerson.OfType<BT_VersichertePerson>().First();
                var versPerson = HolePartner(personKP.PartnerID) as BT_Person;
                // Sammle die Werbenamen aller Produkte
                var wName = kp.GetWerbename();
                // The product name is collected before the person check, so a product whose
                // partner cannot be resolved still shows up in the product name.
                if (!String.IsNullOrWhiteSpace(wName))
                    bestehendeProdukte.Add(wName);
                // If HolePartner gives null or a partner that is not a BT_Person, the product adds
                // nothing beyond its name.
                if (versPerson != null)
                {
                    // VP Daten
                    nummer++;
                    // nummer counts only products with a resolved person, so nr runs 1, 2, 3 over
                    // those. It keeps the form field names unique, and a person found in two
                    // products gets two numbers.
                    var nr = nummer.ToString();
                    // With both parts null the result is a single space. It counts as whitespace,
                    // so the customer label from GetKundenbezeichnung is used instead.
                    var name = $"{versPerson.Vorname ?? String.Empty} {versPerson.Name ?? String.Empty}";
                    if (String.IsNullOrWhiteSpace(name))
                        name = GetKundenbezeichnung(versPerson, true, 0, true);
                    if (versPerson.PartnerID == VN_ID)
                        IstVNversichert = true;
                    personendatenListe.AddRange(ErzeugePersonendatenBeratung(versPerson, nr, false));
                    personenListe.Add(ErzeugeVPKundenwunschBeratung(kp, name, nr));
                    // The current-coverage blocks depend on this product being travel insurance.
                    // The termination block below depends on the whole application being travel
                    // insurance.
                    if (!kp.IstAuslandsreise())
                        personenListe.AddRange(ErzeugeVPDerzeitigerVersicherungsschutzBeratung(kp, versPerson, name, nr));
                    if (!IstAuslandreiseversicherung())
                        personenListe.Add(ErzeugeBeendigungVersicherungen(obj, versPerson, kp.GetWerbename(), name, nr));
                    var empfehlung = EmpfehlungFuerPerson(versPerson);
                    // The needs analysis is skipped for care, travel and Beihilfe products.
                    if (!kp.IstPflegeversicherung() && !kp.IstAuslandsreise() && !kp.IstBeihilfe())
                        personenListe.AddRange(ErzeugeVPBedarfsanalyseBeratung(kp, versPerson, empfehlung, name, nr));
                    // Full-cover products get block BT140B000 with three checkboxes, and Beihilfe
                    // products get BT140B001 with five. Each field name ends in nr.
                    if (kp.IstVollversicherung() || kp.IstBeihilfe())
                    {
                        // BT_CheckVollversicherung
                        werteListe = new List<BT_DruckVarWert>
                        {
                            new BT_DruckVarWert("Nr", nr),
                            new BT_DruckVarWert("Name", name)
                        };
                        varWert = new BT_DruckVarWert("UnterschiedeZalrorixPkvJN")
                        {
                            Checkbox = true,
                            FeldName = $"BB_UnterschiedeZalrorixPkvJN_{nr}"
                        };
                        werteListe.Add(varWert);
                        // A product that is both full cover and Beihilfe gets the full-cover
                        // variant.
                        if (kp.IstVollversicherung())
                        {
                            varWert = new BT_DruckVarWert("AltersrückstellungJN")
                            {
                                Checkbox = true,
                                FeldName = $"BB_AltersrückstellungJN_{nr}"
                            };
                            werteListe.Add(varWert);

                            varWert = new BT_DruckVarWert("KvRentnerJN")
                            {
                                Checkbox = true,
                                FeldName = $"BB_KvRentnerJN_{nr}"
                            };
                            werteListe.Add(varWert);
                            personenListe.Add(new BT_DruckInfo("BT140B000", werteListe)
                            {
                                VariantenNrInReport = 1400,
                                Abstand = BT_BausteinAbstand.EeinTeilstrich
                            });
                        }
                        else
                        {
                            varWert = new BT_DruckVarWert("AusbildungJN")
                            {
                                Checkbox = true,
                                FeldName = $"BB_AusbildungJN_{nr}"
                            };
                            werteListe.Add(varWert);
                            varWert = new BT_DruckVarWert("KvStandardJN")
                            {
                                Checkbox = true,
                                FeldName = $"BB_KvStandardJN_{nr}"
                            };
                            werteListe.Add(varWert);

                            varWert = new BT_DruckVarWert("VersorgungJN")
                            {
                                Checkbox = true,
                                FeldName = $"BB_VersorgungJN_{nr}"
                            };
                            werteListe.Add(varWert);

                            varWert = new BT_DruckVarWert("HeilfürsorgeJN")
                            {
                                Checkbox = true,
                                FeldName = $"BB_HeilfürsorgeJN_{nr}"
                            };
                            werteListe.Add(varWert);

                            personenListe.Add(new BT_DruckInfo("BT140B001", werteListe)
                            {
                                VariantenNrInReport = 1401,
                                Abstand = BT_BausteinAbstand.EnHalberAbsatz
                            });
                        }
                    }
                    personenListe.AddRange(ErzeugeVPProduktanalyseBeratung(kp, versPerson, name, nr));
                    werteListe = new List<BT_DruckVarWert>
                    {
                        new BT_DruckVarWert("Nr", nr),
                        new BT_DruckVarWert("Name", name),
                        new BT_DruckVarWert("Absicherung", EmpfehlungsText(versPerson.PartnerID, true) ?? String.Empty)
                    };

                    // The justification group, with the recommendation text for this person. The
                    // Auslandsreise info element is added only when the product is not travel
                    // insurance.
                    var gruppeBegruenden = new BT_DruckInfoGruppen("BT150B000", werteListe)
                    {
                        VariantenNrInReport = 1500,
                        Abstand = BT_BausteinAbstand.EnHalberAbsatz
                    };
                    if (!kp.IstAuslandsreise()) // Info Auslandsreise
                        gruppeBegruenden.AddGruppeelemente(new BT_DruckInfoErweitert("InfoAuslandsreise")
                        {
                            ZusatzInfo = BT_BausteinZusatzInfo.HinweisAngabenKunde,
                            DeleteObj = true
                        });
                    personenListe.Add(gruppeBegruenden);

                    List<BT_DruckInfo> grundProListe = new List<BT_DruckInfo>();
                    // Pro reasons with an unset or agreed Zustimmung and a non-empty description
                    // become one BT152B000 block each. Declined reasons are left out.
                    if (empfehlung != null)
                    {
                        // grundNr is raised twice per reason, so the checkbox and the text field
                        // get different suffixes. With nr "1", the first reason gives
                        // BB_CheckGrundPro_1_0 and BB_GrundProAbsicherung_1_1, and the second
                        // gives _1_2 and _1_3.
                        int grundNr = 0;
                        foreach (var grund in empfehlung.Grund.OfType<BT_GrundPro>().Where(g => (g.Zustimmung == null || g.Zustimmung == true) && !String.IsNullOrWhiteSpace(g.Beschreibung)))
                        {
                            werteListe = new List<BT_DruckVarWert>();
                            // An unset Zustimmung stays null (an empty checkbox), and an agreed
                            // one gives 1.
                            werteListe.Add(new BT_DruckVarWert("CheckGrund", grund.Zustimmung == null ? (int?)null : (grund.Zustimmung == true) ? 1 : 0)
                            {
                                Checkbox = true,
                                FeldName = $"BB_CheckGrundPro_{nr}_{grundNr++}"
                            });

                            werteListe.Add(new BT_DruckVarWert("GrundAbsicherung", !String.IsNullOrWhiteSpace(grund.Beschreibung) ? grund.Beschreibung : null)
                            {
                                FeldBreite = 1595,
                                FeldName = $"BB_GrundProAbsicherung_{nr}_{grundNr++}"
                            });

                            grundProListe.Add(new BT_DruckInfo("BT152B000", werteListe)
                            {
                                VariantenNrInReport = 1520,
                                Abstand = BT_BausteinAbstand.EneinHalb,
                                AnGruppeAnhaengen = true
                            });
                        }

                    }
                    // The BT151B000 header is added only when there are reasons. It opens the
                    // group, and the last reason is marked to close it, so the header and its
                    // reasons stay together.
                    if (grundProListe.Count > 0)
                    {
                        grundProListe.Last().LetzterBausteinInGruppe = true;
                        personenListe.Add(new BT_DruckInfo("BT151B000")
                        {
                            VariantenNrInReport = 1510,
                            Abstand = default(BT_BausteinAbstand),
                            ErsterBausteinInGruppe = true,
                            AnGruppeAnhaengen = true
                        });
                        personenListe.AddRange(grundProListe);
                    }

                    werteListe = new List<BT_DruckVarWert>
                    {
                        new BT_DruckVarWert("Nr", nr),
                        new BT_DruckVarWert("Name", name),
                        new BT_DruckVarWert("Absicherung", EmpfehlungsText(versPerson.PartnerID, true) ?? String.Empty)
                    };
                    // Übertragungswert JN
                    int? Übertragungswert = (HatÜbertragungswerte(versPerson) || HatÜbertragungswertePrognosedaten(versPerson)) ? 1 : 0;
                    werteListe.Add(new BT_DruckVarWert("ÜbertragungswertJN", Übertragungswert)
                    { Checkbox = true });
                    werteListe.Add(new BT_DruckVarWert("antragsdatum", dat)
                    {
                        FeldBreite = 210,
                        FeldName = $"BB_antragsdatum_{nr}"
                    });

                    // Full-cover products use BT170B000 and all others use BT170B001. Either one
                    // opens the group that BT172B000 closes below.
                    druckInf = kp.IstVollversicherung()
                        ? new BT_DruckInfo("BT170B000", werteListe)
                        {
                            VariantenNrInReport = 1700,
                            Abstand = BT_BausteinAbstand.EnHalberAbsatz,
                            ErsterBausteinInGruppe = true,
                            AnGruppeAnhaengen = true
                        }
                        : new BT_DruckInfo("BT170B001", werteListe)
                        {
                            VariantenNrInReport = 1701,
                            Abstand = BT_BausteinAbstand.EnHalberAbsatz,
                            ErsterBausteinInGruppe = true,
                            AnGruppeAnhaengen = true
                        };
                    personenListe.Add(druckInf);

                    // Keeps the current list because werteListe is reassigned in the contra loop.
                    // BT171B000 and BT172B000 share this same list object with the BT170 block, so
                    // they see the same Nr, Name, Absicherung, transfer value and date.
                    var vpWerteListe = werteListe;
                    List<BT_DruckInfo> grundContraListe = new List<BT_DruckInfo>();
                    if (empfehlung != null)
                    {
                        // Zugestimmte Gründe der Pflege-Art (Artenkennung 20) werden nicht angezeigt
                        int grundNr = 0;
                        // Declined contra reasons are never printed, so CheckGrund here is either
                        // null or 1. The suffix numbering follows the same two-per-reason scheme
                        // as the pro reasons.
                        foreach (var grund in empfehlung.Grund.OfType<BT_GrundContra>().Where(g => g.Zustimmung == null || (g.Zustimmung == true && g.ArtID != BT_ST_GrundContra.Interessentenbluatt_fürPflege)))
                        {
                            werteListe = new List<BT_DruckVarWert>();
                            werteListe.Add(new BT_DruckVarWert("CheckGrund", grund.Zustimmung == null ? (int?)null : (grund.Zustimmung == true) ? 1 : 0)
                            {
                                Checkbox = true,
                                FeldName = $"BB_CheckGrundContra_{nr}_{grundNr++}"
                            });
                            werteListe.Add(new BT_DruckVarWert("GrundAbsicherung", !String.IsNullOrWhiteSpace(grund.Beschreibung) ? grund.Beschreibung : null)
                            {
                                FeldBreite = 1595,
                                FeldName = $"BB_GrundContraAbsicherung_{nr}_{grundNr++}"
                            });

                            grundContraListe.Add(new BT_DruckInfo("BT152B000", werteListe)
                            {
                                VariantenNrInReport = 1520,
                                Abstand = BT_BausteinAbstand.EneinHalb,
                                AnGruppeAnhaengen = true
                            });
                        }
                    }
                    // The contra header BT171B000 is added only when at least one contra reason is
                    // printed.
                    if (grundContraListe.Count > 0)
                    {
                        personenListe.Add(new BT_DruckInfo("BT171B000", vpWerteListe)
                        {
                            VariantenNrInReport = 1710,
                            Abstand = default(BT_BausteinAbstand),
                            AnGruppeAnhaengen = true
                        });
                        personenListe.AddRange(grundContraListe);
                    }
                    // The closing block is always added for a resolved person, ending the group
                    // opened by the BT170 block whether or not any reasons were printed.
                    personenListe.Add(new BT_DruckInfo("BT172B000", vpWerteListe)
                    {
                        VariantenNrInReport = 1720,
                        Abstand = default(BT_BausteinAbstand),
                        LetzterBausteinInGruppe = true,
                        AnGruppeAnhaengen = true
                    });
                }
            }
            // For a Beihilfe application whose policyholder is not among the insured persons, the
            // policyholder's data is put at the front of the person data, labelled "VN". In every
            // other case the branch below adds a separate name block, if VersicherungsNehmer is
            // set.
            if (IstBeihilfeversicherung() && !IstVNversichert)  // Daten des VNs
            {
                if (VN is BT_Person per_vn)
                    personendatenListe.InsertRange(0, ErzeugePersonendatenBeratung(per_vn, "VN", true));
            }
            else if (VersicherungsNehmer != null)
            {
                werteListe = new List<BT_DruckVarWert>();
                var name = VersicherungsNehmer.NamensString(true);
                // The salutation is put in front only for a non-empty name of a BT_Person, with a
                // space between them.
                if (!String.IsNullOrWhiteSpace(name))
                    if (VersicherungsNehmer is BT_Person)
                    {
                        var anrede = BT_EnumToString.Anrede(VersicherungsNehmer.Anrede);
                        if (!String.IsNullOrWhiteSpace(anrede))
                            name = $"{anrede} {name}";
                    }
                // An empty or whitespace name is passed as null.
                varWert = new BT_DruckVarWert("nameVN", !String.IsNullOrWhiteSpace(name) ? name : null)
                {
                    FeldBreite = 1275,
                    FeldName = "BB_nameVN"
                };
                werteListe.Add(varWert);
                druckInf = new BT_DruckInfo("BT003B000", werteListe)
                {
                    VariantenNrInReport = 30
                };
                // This block is added straight away, so it comes before the person data added
                // next.
                m_variantenListe.Add(druckInf);
            }
            if (personendatenListe.Count > 0) //  Check personendatenListe erste Seite
            {
                // Only the first person data block gets the larger spacing, and nothing is added
                // when no person was resolved.
                personendatenListe.First().Abstand = BT_BausteinAbstand.ZweiTeilstricheHoeher;
                m_variantenListe.AddRange(personendatenListe);
            }

            // Produktname
            StringBuilder rProduktName = new StringBuilder();
            // Names are joined with "/", so two products give "A/B". The length check keeps a
            // slash from appearing before the first name, and the order follows the set's
            // enumeration.
            foreach (string p in bestehendeProdukte)
            {
                if ((rProduktName.Length > 0) && (!String.IsNullOrWhiteSpace(p)))
                    rProduktName.Append("/");
                rProduktName.Append(p);
            }
            // The conversation participants, place, occasion, expertise with the joined product
            // name, and the general needs analysis all come before any per-person blocks.
            m_variantenListe.Add(ErzeugeGesprächsteilnehmerBeratung(obj));
            m_variantenListe.Add(ErzeugeGesprächsOrt(obj));
            m_variantenListe.Add(ErzeugeBeratungsanlass(obj));
            m_variantenListe.AddRange(ErzeugeSachkunde(obj, rProduktName.ToString()));
            m_variantenListe.Add(ErzeugeBedarfsanalyse());

            // The per-person blocks follow the general needs analysis, in the order the products
            // were processed.
            if (personenListe.Count > 0)
                m_variantenListe.AddRange(personenListe);

            // letzte Seite
            // Texthinweise
            werteListe = new List<BT_DruckVarWert>();
            // Two wide text fields for free notes, with no value given here.
            varWert = new BT_DruckVarWert("TextHinweis")
            {
                FeldBreite = 1680,
                FeldName = "BB_TextHinweis"
            };
            werteListe.Add(varWert);
            varWert = new BT_DruckVarWert("TextHinweis2")
            {
                FeldBreite = 1680,
                FeldName = "BB_TextHinweis2"
            };
            werteListe.Add(varWert);
            druckInf = new BT_DruckInfo("BT220B000", werteListe)
            {
                VariantenNrInReport = 2200,
                Abstand = BT_BausteinAbstand.EeinTeilstrich
            };
            m_variantenListe.Add(druckInf);
            // Zeitraum, erbracht
            m_variantenListe.Add(new BT_DruckInfo("BT225B000")
            {
                VariantenNrInReport = 2250,
                Abstand = BT_BausteinAbstand.EeinTeilstrich,
            });

            // Daten, Unt. Kunde
            m_variantenListe.Add(ErzeugeDauerUnterschriftenBeratung(obj, versicherung, dat));

            // Vermittlerdaten
            m_variantenListe.Add(ErzeugeVermittlerdatenBeratung());
        }
        #endregion
    }
}
