/*
 * Builds the print blocks for the prior-insurance questions of one insured person, in a short form
 * and a long form. Both methods read the person's insurance data and turn each yes/no answer into
 * a pair of checkbox variables: the value is 1 or 0, or null when the data holds no answer. Each
 * checkbox is named by Feldname from a question key, the block's template code and the person
 * number. The variables are wrapped in BT_DruckInfo or BT_DruckInfoGruppen blocks, each with a
 * report variant, spacing and group flags, and the blocks are returned in print order. The "ja"
 * state of each main question goes back through out parameters, and optional notices or follow-up
 * questions are added depending on those states.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Bipro.Tarifierung;

namespace SYRIVO.Net.BL.KrankenDruck
{
    public partial class BT_KrankenDruck : BT_KrankenBasis
    {
        /// <summary>
        /// liefert vorvertragsfragen, Prüfung zalrorix, Prüfung pkv
        /// </summary>
        private IEnumerable<BT_DruckInfo> ErzeugeVorvertragsfragen(BT_KrankenProdukt krankenProdukt, BT_Person person, string vpNrText, string nameVp, out int? checkZalrorix, out int? checkPkv, out int? checkPpv)
        {
            // Collects the blocks in print order; this list is the method's return value.
            List<BT_DruckInfo> navtiveOutText = new List<BT_DruckInfo>();

            // Template code of the first group; it is also passed to Feldname, so each checkbox
            // field name is built from its question key, this template and the person number.
            string platzhalter = String.Empty;
            // BKKZalvaro uses its own templates and report variant (BT017T002 / 172 instead of
            // BT018T004 / 184) and omits the ZALRORIX question.
            if (IstBKKZalvaro())
                platzhalter = "BT017T002";
            else
                platzhalter = "BT018T004";
            
            // Person number and name lead the variable list. This method keeps adding to the same
            // list, so the PKV group built later also receives these entries and, outside
            // BKKZalvaro, the zalrorix checkboxes.
            List<BT_DruckVarWert> vars = new List<BT_DruckVarWert>()
            { 
                new BT_DruckVarWert ("Nr", vpNrText),
                new BT_DruckVarWert ("Name", nameVp),
            };

            // Out parameters must be assigned on every path. Null stands for an unknown answer and
            // reaches the caller unchanged when the person data has no value.
            checkZalrorix = null;
            checkPkv = null;
            checkPpv = null;

            if (!IstBKKZalvaro())
            {
                // Each yes/no pair reuses one variable: it is first set to the "nein" value,
                // added, then overwritten with the "ja" value. The out parameter therefore returns
                // the "ja" state (1 = insured), and later checks such as checkZalrorix == 1 test the
                // "ja" box.
                if (person.IstGesetzlichKrankenVersichert() != null)
                    checkZalrorix = (person.IstGesetzlichKrankenVersichert() == false ? 1 : 0);

                // The nein entry is 1 only when IstGesetzlichKrankenVersichert() is false. For
                // example, true gives nein 0 and ja 1, and null leaves both entries null.
                vars.Add(new BT_DruckVarWert("nein_zalrorix", checkZalrorix)
                {
                    FeldName = Feldname("zalrorix", platzhalter, vpNrText),
                    Checkbox = true
                });

                if (person.IstGesetzlichKrankenVersichert() != null)
                    checkZalrorix = (person.IstGesetzlichKrankenVersichert() == true ? 1 : 0);

                vars.Add(new BT_DruckVarWert("ja_zalrorix", checkZalrorix)
                {
                    FeldName = Feldname("zalrorix", platzhalter, vpNrText),
                    Checkbox = true
                });
            }
            else
                checkZalrorix = 0;

            // Outside BKKZalvaro an unknown statutory status leaves checkZalrorix null here; under
            // BKKZalvaro it is 0.
            int variante = IstBKKZalvaro() ? 172 : 184;
            // Opens the group. Every block in this method sets AnGruppeAnhaengen, and whichever
            // group is created last gets LetzterBausteinInGruppe at the end.
            BT_DruckInfoGruppen occupation = new BT_DruckInfoGruppen(platzhalter, vars)
            {
                VariantenNrInReport = variante,
                Abstand = BT_BausteinAbstand.Keine_Unterbrechung
            };
            occupation.ErsterBausteinInGruppe = true;
            occupation.AnGruppeAnhaengen = true;
            
            // The group object is already in the list when the notice is attached.
            // AddGruppeelemente changes that same reference, so the notice still prints with it.
            navtiveOutText.Add(occupation);
            // The ZALRORIX notice is added when the person is statutorily insured or the product
            // contains only care tariffs; under BKKZalvaro checkZalrorix is 0, so only the care-tariff
            // condition can trigger it.
            if (checkZalrorix == 1 || krankenProdukt.HatNurPflegeTarife())
                occupation.AddGruppeelemente(new BT_DruckInfoErweitert("HinweisZALRORIX")
                {
                    ZusatzInfo = BT_BausteinZusatzInfo.Bes_Satzanzahl,
                    DeleteObj = true
                });

            // ist die Person bei einem PKV-Unternehmen
            platzhalter = "BT018T005";
            // checkPkv stays null when there is no private-insurance record or Versichert is null.
            // Otherwise the nein value is 1 exactly when Versichert is false.
            if (person.PrivateKrankenversicherung != null)
            {
                if (person.PrivateKrankenversicherung.Versichert != null)
                    checkPkv = (person.PrivateKrankenversicherung.Versichert == false ? 1 : 0);
            }
            // The template here is BT018T005, so the PKV field names differ from the zalrorix ones
            // even though both sit in the same variable list.
            vars.Add(new BT_DruckVarWert("nein_pkv", checkPkv)
            {
                FeldName = Feldname("pkv", platzhalter, vpNrText),
                Checkbox = true
            });

            if (person.PrivateKrankenversicherung != null)
            {
                if (person.PrivateKrankenversicherung.Versichert != null)
                    checkPkv = (person.PrivateKrankenversicherung.Versichert == true ? 1 : 0);
            }

            vars.Add(new BT_DruckVarWert("ja_pkv", checkPkv)
            {
                FeldName = Feldname("pkv", platzhalter, vpNrText),
                Checkbox = true
            });
            // Second group, variant 185. It is not flagged as a first block, so it continues the
            // group opened by the first block instead of starting a new one.
            occupation = new BT_DruckInfoGruppen(platzhalter, vars)
            {
                VariantenNrInReport = 185,
                Abstand = BT_BausteinAbstand.doppelter_Zeilenumbruch
            };
            occupation.AnGruppeAnhaengen = true;
            navtiveOutText.Add(occupation);

            // gibt es PPV-Tarife, dann muss die Person auch für diese geprüft werden
            if (krankenProdukt.HatTarif(BT_Tarif.KV_TARIFE.K055_PPV))
            {
                // The PPV question starts a fresh variable list that holds only the fixed label
                // text, without number or name.
                platzhalter = "BT017T003";
                vars = new List<BT_DruckVarWert>()
                {
                    new BT_DruckVarWert ("ppv", "Gesetzliche oder private Pflegepflichtversicherung")
                };

                // Same nein/ja pattern as above: checkPpv stays null without a
                // PrivatePflegepflichtversicherung record or its Versichert value.
                if (person.PrivatePflegepflichtversicherung != null)
                {
                    if (person.PrivatePflegepflichtversicherung.Versichert != null)
                        checkPpv = (person.PrivatePflegepflichtversicherung.Versichert == false ? 1 : 0);
                }

                vars.Add(new BT_DruckVarWert("nein_ppv", checkPpv)
                {
                    FeldName = Feldname("ppv", platzhalter, vpNrText),
                    Checkbox = true
                });

                if (person.PrivatePflegepflichtversicherung != null)
                {
                    if (person.PrivatePflegepflichtversicherung.Versichert != null)
                        checkPpv = (person.PrivatePflegepflichtversicherung.Versichert == true ? 1 : 0);
                }

                vars.Add(new BT_DruckVarWert("ja_ppv", checkPpv)
                {
                    FeldName = Feldname("ppv", platzhalter, vpNrText),
                    Checkbox = true
                });
                occupation = new BT_DruckInfoGruppen(platzhalter, vars)
                {
                    VariantenNrInReport = 173,
                    Abstand = BT_BausteinAbstand.doppelter_Zeilenumbruch
                };
                occupation.AnGruppeAnhaengen = true;
                navtiveOutText.Add(occupation);

                // checkPpv now holds the ja state, so HinweisNPV is attached only when
                // PrivatePflegepflichtversicherung.Versichert is true.
                if (checkPpv == 1)
                    occupation.AddGruppeelemente(new BT_DruckInfoErweitert("HinweisNPV")
                    {
                        ZusatzInfo = BT_BausteinZusatzInfo.Bes_Satzanzahl,
                        DeleteObj = true
                    });
            }
            else
                checkPpv = 0;

            // Marks the last group created as the group end. That is the PPV group when the
            // product has the K055_PPV tariff, otherwise the PKV group.
            occupation.LetzterBausteinInGruppe = true;

            return navtiveOutText;
        }

        /// <summary>
        /// Long form of the prior-insurance questions. It builds a table header, a ZALRORIX
        /// question with an optional arrears follow-up, a combined Heilfürsorge/PKV block with
        /// optional full-cover and arrears follow-ups, a PPV block with an optional notice and an
        /// arrears follow-up, and a closing application/rejection block. Each out parameter returns
        /// the ja-state value of its question, or null when the answer is unknown or a blank check
        /// applies. The four ...Graben locals hold follow-up answers that are printed but not
        /// returned.
        /// </summary>
        private IEnumerable<BT_DruckInfo> ErzeugeVorvertragsfragenLang(BT_KrankenProdukt krankenProdukt, BT_Person person, string vpNrText, string nameVp, out int? checkZalrorix, out int? checkHeil, out int? checkPkv, out int? checkPpVs, out int? checkPpv, out int? checkPkvBeantragt, out int? checkPkvAbgelehnt)
        {
            int? checkPkvGraben;
            checkPkvGraben = null;
            int? checkVollGraben;
            checkVollGraben = null;
            int? checkZalrorixGraben;
            checkZalrorixGraben = null;
            int? checkzugetretenGraben;
            checkzugetretenGraben = null;
            checkZalrorix = null;
            checkHeil = null;
            checkPkv = null;
            checkPpVs = null;
            checkPpv = null;
            checkPkvBeantragt = null;
            checkPkvAbgelehnt = null;

            //Navigationstext für den unteren Teil der Vorvertragsfragen Tabelle
            List<BT_DruckInfo> navtiveOutText = new List<BT_DruckInfo>();

            //allgemeine Variablen die immer in die Bausteine eingehen müssen
            List<BT_DruckVarWert> vars = new List<BT_DruckVarWert>()
            { 
                new BT_DruckVarWert ("Nr", vpNrText),
                new BT_DruckVarWert ("Name", nameVp),
            };

            //TabellenKopf für die Vorvertragsfragen
            BT_DruckInfo tabellenKopf = new BT_DruckInfo("BT050T001", vars) { VariantenNrInReport = 501 };

            #region ZALRORIX Frage
            string platzhalter = "BT017T004";
            // Copies the shared "Nr"/"Name" list so the ZALRORIX fields are not added to the list
            // already passed to the table header.
            vars = new List<BT_DruckVarWert>(vars.ToArray());

            // Same pattern as in the short form: nein is 1 when IstGesetzlichKrankenVersichert()
            // is false, and both values stay null when it returns null.
            if (person.IstGesetzlichKrankenVersichert() != null)
                checkZalrorix = (person.IstGesetzlichKrankenVersichert() == false ? 1 : 0);

            vars.Add(new BT_DruckVarWert("nein_zalrorix", checkZalrorix)
            {
                FeldName = Feldname("zalrorix", platzhalter, vpNrText),
                Checkbox = true
            });

            if (person.IstGesetzlichKrankenVersichert() != null)
                checkZalrorix = (person.IstGesetzlichKrankenVersichert() == true ? 1 : 0);

            vars.Add(new BT_DruckVarWert("ja_zalrorix", checkZalrorix)
            {
                FeldName = Feldname("zalrorix", platzhalter, vpNrText),
                Checkbox = true
            });

            // Variant 174. This block only becomes a group start when the arrears follow-up below
            // is printed.
            BT_DruckInfo occupation = new BT_DruckInfo(platzhalter, vars)
            {
                VariantenNrInReport = 174,
                Abstand = BT_BausteinAbstand.Keine_Unterbrechung
            };
            navtiveOutText.Add(occupation);

            // nur bei ZALRORIX nachfragen, bzgl. Beitragsrückstände
            if (checkZalrorix == null || checkZalrorix == 1)
            {
                occupation.ErsterBausteinInGruppe = true;
                occupation.AnGruppeAnhaengen = true;

                #region ZALRORIX Rückstände Frage
                vars = new List<BT_DruckVarWert>();
                platzhalter = "BT017T005";
                // checkZalrorixGraben stays null when there is no GesetzlicheKrankenversicherung
                // record or its Beitragsrueckstand is null.
                if (person.GesetzlicheKrankenversicherung != null)
                {
                    if (person.GesetzlicheKrankenversicherung.Beitragsrueckstand != null)
                        checkZalrorixGraben = (person.GesetzlicheKrankenversicherung.Beitragsrueckstand == false ? 1 : 0);
                }
                vars.Add(new BT_DruckVarWert("nein_zalrorixRueck", checkZalrorixGraben)
                {
                    FeldName = Feldname("zalrorixRueck", platzhalter, vpNrText),
                    Checkbox = true
                });

                if (person.GesetzlicheKrankenversicherung != null)
                {
                    if (person.GesetzlicheKrankenversicherung.Beitragsrueckstand != null)
                        checkZalrorixGraben = (person.GesetzlicheKrankenversicherung.Beitragsrueckstand == true ? 1 : 0);
                }
                vars.Add(new BT_DruckVarWert("ja_zalrorixRueck", checkZalrorixGraben)
                {
                    FeldName = Feldname("zalrorixRueck", platzhalter, vpNrText),
                    Checkbox = true
                });

                // Closes the ZALRORIX group with variant 175. The same variant and template are
                // reused below for the PKV and PPV arrears questions.
                navtiveOutText.Add(new BT_DruckInfo(platzhalter, vars)
                {
                    VariantenNrInReport = 175,
                    Abstand = BT_BausteinAbstand.doppelter_Zeilenumbruch,
                    LetzterBausteinInGruppe = true,
                    AnGruppeAnhaengen = true
                });
                #endregion
            }
            #endregion

            #region HeilFürsorge Frage 
            //Heilfürsorge Frage -> In allen drei Fällen immer erforderlich!
            vars = new List<BT_DruckVarWert>();
            // Template BT017T006 also carries the PKV question: the PKV checkboxes below are added
            // to this same list and block, so their Feldname also uses BT017T006.
            platzhalter = "BT017T006";

            //checkbox für HÜV Ja und Nein initialisieren falls der 
            //Interessent noch nicht befragt wurde
            if (!HatBlankoFreieHeilfuersorge(person))
            {
                // Unless HatBlankoFreieHeilfuersorge is true, nein is 1 when FreieHeilfuersorge is
                // null and ja is 1 when it is set. For example, a set record gives nein 0, ja 1
                // and returns checkHeil 1. In the blank case both values stay null.
                checkHeil = (person.FreieHeilfuersorge != null ? 0 : 1);
            }
            vars.Add(new BT_DruckVarWert("nein_heil", checkHeil)
            {
                FeldName = Feldname("heil", platzhalter, vpNrText),
                Checkbox = true
            });

            if (!HatBlankoFreieHeilfuersorge(person))
            {
                checkHeil = (person.FreieHeilfuersorge != null ? 1 : 0);
            }
            vars.Add(new BT_DruckVarWert("ja_heil", checkHeil)
            {
                FeldName = Feldname("heil", platzhalter, vpNrText),
                Checkbox = true
            });

            #endregion

            #region PKV ja/nein Frage

            //Prüfung ob der Kunde bei einem PKV Unternehmen ist und gibt alle nötigen Felder für den 
            //PKV Block aus...

            #region Versicherung bei PKV vorhanden

            if (person.PrivateKrankenversicherung != null)
            {
                // checkPkv stays null without a PrivateKrankenversicherung record or its
                // Versichert value. This feeds the follow-up decision below.
                if (person.PrivateKrankenversicherung.Versichert != null)
                    checkPkv = (person.PrivateKrankenversicherung.Versichert == false ? 1 : 0);
            }
            vars.Add(new BT_DruckVarWert("nein_pkv", checkPkv)
            {
                FeldName = Feldname("pkv", platzhalter, vpNrText),
                Checkbox = true
            });

            if (person.PrivateKrankenversicherung != null)
            {
                if (person.PrivateKrankenversicherung.Versichert != null)
                    checkPkv = (person.PrivateKrankenversicherung.Versichert == true ? 1 : 0);
            }

            vars.Add(new BT_DruckVarWert("ja_pkv", checkPkv)
            {
                FeldName = Feldname("pkv", platzhalter, vpNrText),
                Checkbox = true
            });
            // Variant 176. The table header is never added to the result list itself; it is
            // attached through TabellenKopf here, on the last PKV follow-up, on the PPV arrears
            // block and on the closing block.
            occupation = new BT_DruckInfo(platzhalter, vars)
            {
                VariantenNrInReport = 176,
                Abstand = BT_BausteinAbstand.doppelter_Zeilenumbruch,
                TabellenKopf = tabellenKopf
            };
            navtiveOutText.Add(occupation);

            // nur bei PKV nachfragen, bzgl. Voll- oder Teilversicherung bzw. Beitragsrückstände
            if (checkPkv == null || checkPkv == 1)
            {
                occupation.ErsterBausteinInGruppe = true;
                occupation.AnGruppeAnhaengen = true;

                #region PKV Vollversicherung
                // Full-cover question, variant 177. checkVollGraben stays null without a record or
                // Vollversicherung value.
                vars = new List<BT_DruckVarWert>();
                platzhalter = "BT017T007";
                if (person.PrivateKrankenversicherung != null)
                {
                    if (person.PrivateKrankenversicherung.Vollversicherung != null)
                        checkVollGraben = (person.PrivateKrankenversicherung.Vollversicherung == false ? 1 : 0);
                }
                vars.Add(new BT_DruckVarWert("nein_voll", checkVollGraben)
                {
                    FeldName = Feldname("voll", platzhalter, vpNrText),
                    Checkbox = true
                });

                if (person.PrivateKrankenversicherung != null)
                {
                    if (person.PrivateKrankenversicherung.Vollversicherung != null)
                        checkVollGraben = (person.PrivateKrankenversicherung.Vollversicherung == true ? 1 : 0);
                }
                vars.Add(new BT_DruckVarWert("ja_voll", checkVollGraben)
                {
                    FeldName = Feldname("voll", platzhalter, vpNrText),
                    Checkbox = true
                });
                occupation = new BT_DruckInfo(platzhalter, vars)
                {
                    VariantenNrInReport = 177,
                    Abstand = BT_BausteinAbstand.doppelter_Zeilenumbruch,
                    AnGruppeAnhaengen = true
                };
                navtiveOutText.Add(occupation);

                #endregion

                #region PKV Rückstände
                if (checkPkv == null || checkPkv == 1)
                {
                    vars = new List<BT_DruckVarWert>();
                    platzhalter = "BT017T005";
                    // checkPkvGraben stays null without a record or Beitragsrueckstand value;
                    // otherwise the nein value is 1 when there are no arrears.
                    if (person.PrivateKrankenversicherung != null)
                    {
                        if (person.PrivateKrankenversicherung.Beitragsrueckstand != null)
                            checkPkvGraben = (person.PrivateKrankenversicherung.Beitragsrueckstand == false ? 1 : 0);
                    }
                    // The variable names are the same as in the ZALRORIX arrears block because both use
                    // template BT017T005; only FeldName ("pkvRueck") keeps the form fields apart.
                    vars.Add(new BT_DruckVarWert("nein_zalrorixRueck", checkPkvGraben)
                    {
                        FeldName = Feldname("pkvRueck", platzhalter, vpNrText),
                        Checkbox = true
                    });

                    if (person.PrivateKrankenversicherung != null)
                    {
                        if (person.PrivateKrankenversicherung.Beitragsrueckstand != null)
                            checkPkvGraben = (person.PrivateKrankenversicherung.Beitragsrueckstand == true ? 1 : 0);
                    }
                    vars.Add(new BT_DruckVarWert("ja_zalrorixRueck", checkPkvGraben)
                    {
                        FeldName = Feldname("pkvRueck", platzhalter, vpNrText),
                        Checkbox = true
                    });

                    occupation = new BT_DruckInfo(platzhalter, vars)
                    {
                        VariantenNrInReport = 175,
                        Abstand = BT_BausteinAbstand.doppelter_Zeilenumbruch,
                        AnGruppeAnhaengen = true
                    };
                    navtiveOutText.Add(occupation);
                }
                #endregion

                // occupation now refers to the PKV arrears block, which closes the group and
                // carries the table header.
                occupation.LetzterBausteinInGruppe = true;
                occupation.TabellenKopf = tabellenKopf;
            }
            #endregion

            #region PPV ja/nein Frage
            vars = new List<BT_DruckVarWert>()
            {
                new BT_DruckVarWert ("ppv", "- Private Pflegepflichtversicherung")
            };
            platzhalter = "BT017T003";
            // checkPpVs depends only on whether a PrivatePflegeversicherung record exists (a
            // record means ja), not on a Versichert flag. When HatBlankoPpv is true, both values
            // stay null.
            if (!HatBlankoPpv(person))
            {
                checkPpVs = (person.PrivatePflegeversicherung != null ? 0 : 1);
            }
            vars.Add(new BT_DruckVarWert("nein_ppv", checkPpVs)
            {
                FeldName = Feldname("ppv", platzhalter, vpNrText),
                Checkbox = true
            });

            if (!HatBlankoPpv(person))
            {
                checkPpVs = (person.PrivatePflegeversicherung != null ? 1 : 0);
            }
            vars.Add(new BT_DruckVarWert("ja_ppv", checkPpVs)
            {
                FeldName = Feldname("ppv", platzhalter, vpNrText),
                Checkbox = true
            });
            // Created as a group but held in a BT_DruckInfo variable, hence the cast when the
            // notice is attached.
            occupation = new BT_DruckInfoGruppen(platzhalter, vars)
            {
                VariantenNrInReport = 173,
                Abstand = BT_BausteinAbstand.doppelter_Zeilenumbruch
            };

            navtiveOutText.Add(occupation);

            // Expanded, HinweisNPV is attached when the product has no NPV, or has PVN or PVB, or
            // when checkPpVs is 1 and the care insurance has no VersichertBis date.
            // PrivatePflegeversicherung is dereferenced only when checkPpVs is 1, and that value
            // is set only when the record is non-null.
            if (!krankenProdukt.HatNPV() ||
                !((checkPpVs != 1 || person.PrivatePflegeversicherung.VersichertBis_DateTime.HasValue) &&
                    (!krankenProdukt.HatPVN() && !krankenProdukt.HatPVB()))
                )
                (occupation as BT_DruckInfoGruppen).AddGruppeelemente(new BT_DruckInfoErweitert("HinweisNPV")
                {
                    ZusatzInfo = BT_BausteinZusatzInfo.Bes_Satzanzahl,
                    DeleteObj = true
                });

            // An unknown or ja answer opens a group with the arrears follow-up. This choice does
            // not depend on whether the notice was attached.
            if (checkPpVs == null || checkPpVs == 1)
            {
                occupation.ErsterBausteinInGruppe = true;
                occupation.AnGruppeAnhaengen = true;


                #region PPv Rückstände
                vars = new List<BT_DruckVarWert>();
                platzhalter = "BT017T005";
                // checkzugetretenGraben stays null without a PrivatePflegeversicherung record or
                // its Beitragsrueckstand value.
                if (person.PrivatePflegeversicherung != null)
                {
                    if (person.PrivatePflegeversicherung.Beitragsrueckstand != null)
                        checkzugetretenGraben = (person.PrivatePflegeversicherung.Beitragsrueckstand == false ? 1 : 0);
                }
                // Same template as the other arrears questions; FeldName "ppvRueck" keeps these
                // fields distinct from the ZALRORIX and PKV ones.
                vars.Add(new BT_DruckVarWert("nein_zalrorixRueck", checkzugetretenGraben)
                {
                    FeldName = Feldname("ppvRueck", platzhalter, vpNrText),
                    Checkbox = true
                });

                if (person.PrivatePflegeversicherung != null)
                {
                    if (person.PrivatePflegeversicherung.Beitragsrueckstand != null)
                        checkzugetretenGraben = (person.PrivatePflegeversicherung.Beitragsrueckstand == true ? 1 : 0);
                }
                vars.Add(new BT_DruckVarWert("ja_zalrorixRueck", checkzugetretenGraben)
                {
                    FeldName = Feldname("ppvRueck", platzhalter, vpNrText),
                    Checkbox = true
                });

                // Closes the PPV group and also carries the table header.
                navtiveOutText.Add(new BT_DruckInfo(platzhalter, vars)
                {
                    VariantenNrInReport = 175,
                    Abstand = BT_BausteinAbstand.doppelter_Zeilenumbruch,
                    LetzterBausteinInGruppe = true,
                    AnGruppeAnhaengen = true,
                    TabellenKopf = tabellenKopf
                });
                #endregion
            }
            #endregion

            #region PKV Antrag abgelehnt oder abgelehnt

            platzhalter = "BT017T009";
            vars = new List<BT_DruckVarWert>();
            // Prior or secondary insurance of this person in the current Antrag; null when there
            // is no Antrag or no entry is returned.
            var zugetreten = this.Antrag != null ? this.Antrag.GetVorNebenVersicherung(person.PartnerID) : null;

            //checkbox für Nein(PKV) initialisieren falls der Interessent noch nicht befragt wurde
            if (!HatBlankoAbgelehteKVAntrag(this.Antrag, person))
            {
                // nein values: with a GekuendigtZum date, nein_pkvAntrag is 1 and
                // nein_pkvAbgelehnt is 0. Without the date it is 0 and 1. With no record both nein
                // values are 1. In the blank case both stay null.
                if (zugetreten != null)
                {
                    if (zugetreten.GekuendigtZum_DateTime.HasValue)
                    {
                        checkPkvBeantragt = 1; checkPkvAbgelehnt = 0;
                    }
                    else
                    {
                        checkPkvBeantragt = 0; checkPkvAbgelehnt = 1;
                    }
                }
                else
                { checkPkvBeantragt = 1; checkPkvAbgelehnt = 1; }
            }
            vars.Add(new BT_DruckVarWert("nein_pkvAntrag", checkPkvBeantragt)
            {
                FeldName = Feldname("pkvAntrag", platzhalter, vpNrText),
                Checkbox = true
            });
            vars.Add(new BT_DruckVarWert("nein_pkvAbgelehnt", checkPkvAbgelehnt)
            {
                FeldName = Feldname("pkvAbgelehnt", platzhalter, vpNrText),
                Checkbox = true
            });

            //checkbox für Ja(PKV) initialisieren falls der Interessent noch nicht befragt wurde 
            if (!HatBlankoAbgelehteKVAntrag(this.Antrag, person))
            {
                // ja values are the complements of the nein values, and they are what the out
                // parameters return. For example, a record without a termination date yields
                // checkPkvBeantragt 1 and checkPkvAbgelehnt 0, and no record yields 0 and 0.
                if (zugetreten != null)
                {
                    if (zugetreten.GekuendigtZum_DateTime.HasValue)
                    { checkPkvBeantragt = 0; checkPkvAbgelehnt = 1; }
                    else
                    { checkPkvBeantragt = 1; checkPkvAbgelehnt = 0; }
                }
                else
                { checkPkvBeantragt = 0; checkPkvAbgelehnt = 0; }
            }
            vars.Add(new BT_DruckVarWert("ja_pkvAntrag", checkPkvBeantragt)
            {
                FeldName = Feldname("pkvAntrag", platzhalter, vpNrText),
                Checkbox = true
            });
            vars.Add(new BT_DruckVarWert("ja_pkvAbgelehnt", checkPkvAbgelehnt)
            {
                FeldName = Feldname("pkvAbgelehnt", platzhalter, vpNrText),
                Checkbox = true
            });
            // Closing block, variant 179. It sets no group flags and carries the table header.
            navtiveOutText.Add(new BT_DruckInfo(platzhalter, vars)
            {
                VariantenNrInReport = 179,
                Abstand = BT_BausteinAbstand.doppelter_Zeilenumbruch,
                TabellenKopf = tabellenKopf
            });
            #endregion

            #endregion

            // Returns the blocks in the order added; the header itself is not in this list.
            return navtiveOutText;
        }
    }
}
