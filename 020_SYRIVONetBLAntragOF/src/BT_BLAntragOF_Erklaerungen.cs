/*
 * Builds the entry-field descriptors for the declarations and closing-data section of an
 * application form and returns them as a list holding a single group node. Every other field,
 * label and visibility condition is attached beneath that node in display order. The branches read
 * shared instance state: Antrag, TAA, Daten, the flags istleben, istkrank and istbav, the current
 * user's rights and TechnischeDaten. Building the fields can also change the application. It may
 * clear consent flags, the supplementary-sheets answer, a placeholder agent number or a past
 * application date, so each call can see data left behind by the previous one. The _pruefen
 * argument switches the application-date checks on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.AntragOF.Properties;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Zendelio.Kranken;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.AntragLeben;
using SYRIVO.Net.BL.AntragKranken;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using BT_Tarif = SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif;

namespace SYRIVO.Net.BL.AntragOF
{
    public partial class BT_BLAntragOF
    {
        /// <summary>
        /// Returns a fresh list on each call. It only ever contains bInfo, so callers have to walk
        /// bInfo's children to reach the individual fields.
        /// </summary>
        public List<BT_ErfassungsfeldInfo> GetAllgAntragErklaerungErfassungsfeldInfo(Boolean _pruefen)
        {
            List<BT_ErfassungsfeldInfo> zListe = new List<BT_ErfassungsfeldInfo>();

            BT_ErfassungsfeldInfo bInfo = null;

            // Glasses insurance gets a bold group heading and all other products get an outline
            // point. Both use the same key, so the later code attaches children the same way in
            // either case.
            if (Antrag.IstBrilleVersicherung())
            {
                bInfo = BT_ErfassungsfeldFabrik.InfoFetteUeberschriftGruppe("GruppeErklaerung", "Erklärungen, Abschlussdaten");
            }
            else
            {
                bInfo = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeErklaerung", "Erklärungen, Abschlussdaten");
            }
            zListe.Add(bInfo);

            // Consents are shown for any life application. A health application needs at least one
            // health product with a BT_Tarif element that is not NPV. For example, a health
            // application whose only tariffs are NPV skips this whole block, including the glasses
            // flyer field below.
            if (istleben || (istkrank && TAA.GetKrankenProdukte().Any(kp => kp.Elementarprodukt.Any(ep => ep is BT_Tarif && !((BT_Tarif)ep).IstNPV()))))
            {
                BT_ErfassungsfeldInfo einwilligungInfo = new BT_ErfassungsfeldInfo
                {
                    Schluessel = "EinwilligungserklaerungLabel",
                    AnzeigeText = "Antragsteller"
                };
                einwilligungInfo.AddKennzeichen(BT_Kennzeichen.AnzeigeFett);

                bInfo.Add(einwilligungInfo);

                // Decides between the long consent block (NESEE) and the short one (NSEE). Life
                // applications ask BT_LebenBasis. Health applications use the long block unless
                // the first health product is a travel insurance.
                Boolean neseejn;

                if (istleben)
                {
                    neseejn = new BT_LebenBasis(TAA).NESEEjn();
                }
                else
                {
                    neseejn = !TAA.GetKrankenProdukte().FirstOrDefault().IstAuslandsreise();
                }

                // Glasses insurance always falls to the short variant, even when neseejn is true.
                if (neseejn && !Antrag.IstBrilleVersicherung())
                {
                    GetNESEEErfassungsfeldInfo(bInfo);
                }
                else
                {
                    // Switching to the short variant clears the two consent answers that only the
                    // long variant asks for, so values from an earlier pass do not stay on the
                    // application.
                    Antrag.EinwilligungDatenschutz = null;
                    Antrag.ErklaerungTodesfall = null;
                    GetNSEEErfassungsfeldInfo(bInfo);
                }

                // The flyer confirmation appears only when some health product is a glasses
                // insurance. It is mandatory and marked as needing an update round trip.
                if (TAA.GetKrankenProdukte().Any(kp => kp.IstBrillenversicherung()))
                {
                    BT_ErfassungsfeldInfo<Boolean?> flyerInfo
                        = new BT_ErfassungsfeldInfo<Boolean?>
                        {
                            Schluessel = "FlyerAusgehaendigt",
                            AnzeigeText = "Die Kundeninformationen des Optikers wurden ausgehändigt und eine Beratung zum Tarif BV ist erfolgt.",
                            UpdateNoetig = true,
                            PflichtFeld = true
                        };

                    // The data object is TAA cast with "as", so a non-BT_Antrag instance reaches
                    // AddTo as null.
                    flyerInfo.AddTo(bInfo, TAA as BT_Antrag, GetWertAntragObj);

                    BT_Antrag antragFlyer = TAA as BT_Antrag;

                    // Only an explicit false adds the hint. A null answer (not yet given) does
                    // not.
                    if (antragFlyer != null && antragFlyer.ZusaetzlicheInformationenAusgehaendigt == false)
                    {
                        flyerInfo.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis,
                                                                                                    BT_ST_Meldung.bAntrag_FehlerFilialnummerUnbekannt,
                                                                                                    Resource.HinweisAbschlussNichtMoeglich));
                    }
                }
            }

            if (istkrank)
            {
                // The data-transfer consent is mandatory and full-width whenever any health
                // product is a full or Beihilfe insurance. The trailing arguments pass true as the
                // value argument together with the setter.
                if (TAA.GetKrankenProdukte().Any(kp => kp.IstVollversicherung() || kp.IstBeihilfe()))
                {
                    BT_ErfassungsfeldInfo<Boolean?> einwilligungDatenuebermittlungInfo
                        = BT_ErfassungsfeldFabrik.InfoBoolPflichtfeld("EinwilligungDatenuebermittlung",
                                                                      "Einwilligung zur Datenübermittlung gemäß Bürgerentlastungsgesetz.");
                    einwilligungDatenuebermittlungInfo.AddKennzeichen(BT_Kennzeichen.UeberDieGanzeBreite);
                    einwilligungDatenuebermittlungInfo.AddTo(bInfo, TAA, GetWertAntragObj, true, SetWertAntragObj, false);
                }

                // The allowance and power-of-attorney question is added only when some health
                // product carries NPV.
                if (TAA.GetKrankenProdukte().Any(kp => kp.HatNPV()))
                {
                    BT_ErfassungsfeldInfo<Boolean?> zulageberechtigungPflegetarifInfo
                        = BT_ErfassungsfeldFabrik.InfoBoolPflichtfeld("ZulageberechtigungPflegetarif",
                                                                      "Zulagenberechtigung liegt vor und Vollmacht zur Beantragung wird erteilt.");
                    zulageberechtigungPflegetarifInfo.AddKennzeichen(BT_Kennzeichen.UeberDieGanzeBreite);
                    zulageberechtigungPflegetarifInfo.AddTo(bInfo, TAA, GetWertAntragObj, true, SetWertAntragObj, false);

                    // Attaches an update-required condition that compares the field with true and
                    // targets the same key. Changing this answer therefore triggers the update
                    // handling for itself.
                    BT_DMSchnittstelleErweiterungen.AddBedingung(bInfo, BT_BedingungFabrik.DelUpdateNoetig("ZulageberechtigungPflegetarif",
                        BT_Vergleich.Gleich,
                        true,
                        "ZulageberechtigungPflegetarif"));
                }
            }

            // Gesundheitsfragen

            BT_LebenBasis lBasis = new BT_LebenBasis(Daten);
            // Both helpers are built from Daten, not from TAA as the BT_LebenBasis used for NESEE
            // above. Health questions apply if either side needs them.
            BT_KrankenBasis kBasis = new BT_KrankenBasis(Daten);

            if (lBasis.GesundheitsfragenNoetig() || kBasis.GesundheitsfragenNoetig())
            {
                // Takes the first life and the first health check result from the additional data.
                // Either or both may be null, and every later use checks for that.
                SYRIVO.Net.DM.Zendelio.Leben.BT_Antragspruefung antragsPruefung = Antrag.ZusaetzlicheAntragsdaten.OfType<SYRIVO.Net.DM.Zendelio.Leben.BT_Antragspruefung>().FirstOrDefault();

                SYRIVO.Net.DM.Zendelio.Kranken.BT_Antragspruefung antragspruefung_kranken = Antrag.ZusaetzlicheAntragsdaten.OfType<SYRIVO.Net.DM.Zendelio.Kranken.BT_Antragspruefung>().FirstOrDefault();

                // Erfassungsfelder

                if (!istkrank)
                {
                    // Only non-health applications get the self-completed question. It becomes
                    // mandatory when either check says the questions were answered at the point of
                    // sale.
                    BT_ErfassungsfeldInfo<Boolean?> selbstausgefuellt =
                                            new BT_ErfassungsfeldInfo<Boolean?>
                                            {
                                                Schluessel = "Selbstausgefuellt",
                                                AnzeigeText = "Die Gesundheitsfragen wurden vom Antragsteller/der zu versichernden Person selbst ausgefüllt"
                                            };
                    if ((antragsPruefung != null && antragsPruefung.fragenAmPOS == true) || (antragspruefung_kranken != null && antragspruefung_kranken.FragenAmPOS == true))
                    {
                        selbstausgefuellt.PflichtFeld = true;
                    }
                    selbstausgefuellt.AddTo(bInfo, TAA, GetWertAntragObj);
                }

                if (!Antrag.IstBrilleVersicherung())
                {
                    BT_ErfassungsfeldInfo<Boolean?> zusatzblaetterInfo =
                                    new BT_ErfassungsfeldInfo<Boolean?>
                                    {
                                        Schluessel = "zusaetzlichBeiblaetter",
                                        AnzeigeText = "Für die Gesundheitsfragen wurden zusätzliche Blätter verwendet."
                                    };

                    // Stays null unless one of the two branches below applies. It is then passed
                    // to AddTo as the value argument for the supplementary-sheets field.
                    Boolean? beiblatterVerwendet = null;

                    BT_KrankenBasis kBasisSchluesselanfrage = new BT_KrankenBasis(Daten);
                    
                    // Life case. Questions must not be explicitly off at the point of sale, and
                    // there must be a check result that is neither acceptance without surcharge or
                    // exclusion nor an offer. A null fragenAmPOS counts as passing this test.
                    if (TAA.HatLeben() && antragsPruefung != null && antragsPruefung.fragenAmPOS != false && antragsPruefung.Pruefergebnis != null && antragsPruefung.Pruefergebnis.ArtID != SYRIVO.Net.DM.Zendelio.Leben.BT_ST_ArtPruefergebnis.AnnahmeOhneZuschlagAusschluss && antragsPruefung.Pruefergebnis.ArtID != SYRIVO.Net.DM.Zendelio.Leben.BT_ST_ArtPruefergebnis.Angebot)
                    {
                        // Company-pension (bAV) products are exempt from the follow-up question.
                        if (!TAA.GetLebenProdukte().Any(lp => lp.IstBav()))
                        {
                            beiblatterVerwendet = false;
                            // Only a stored true is reset to null. A stored false is kept, so the
                            // user must confirm again after a result that requires review.
                            if (Antrag.BeiblaetterVerwendet == true)
                            {
                                Antrag.BeiblaetterVerwendet = null;
                            }

                            zusatzblaetterInfo.AddKennzeichen(BT_Kennzeichen.NachfrageErforderlich);
                        }
                    }

                    // Health-only case. It needs at least one check result, and only the first
                    // entry of the result list is inspected below.
                    if (TAA.HatKranken() && !TAA.HatLeben() && antragspruefung_kranken != null && antragspruefung_kranken.Pruefergebnis != null && antragspruefung_kranken.Pruefergebnis.Count > 0)
                    {
                        // The follow-up applies when the current user may see check results in the
                        // application, or when the first result is an offer.
                        if (kBasisSchluesselanfrage.PruefergebnisseImAntragErlaubt(AktuellerBenutzer) ||  antragspruefung_kranken.Pruefergebnis[0].ArtID == SYRIVO.Net.DM.Zendelio.Kranken.BT_ST_ArtPruefergebnis.Angebot)
                        {
                            if (!TAA.GetLebenProdukte().Any(lp => lp.IstBav()))
                            {
                                beiblatterVerwendet = false;
                                if (Antrag.BeiblaetterVerwendet == true)
                                {
                                    Antrag.BeiblaetterVerwendet = null;
                                }
                                // Both branches mark the field the same way, so when a life and a
                                // health check both qualify, NachfrageErforderlich is simply added
                                // once per branch.
                                zusatzblaetterInfo.AddKennzeichen(BT_Kennzeichen.NachfrageErforderlich);
                            }
                        }
                    }

                    // Either check having questions at the point of sale makes the sheets question
                    // mandatory. The two tests are independent and cannot unset each other.
                    if (antragsPruefung != null && antragsPruefung.fragenAmPOS == true)
                    {
                        zusatzblaetterInfo.PflichtFeld = true;
                    }

                    if (antragspruefung_kranken != null && antragspruefung_kranken.FragenAmPOS == true)
                    {
                        zusatzblaetterInfo.PflichtFeld = true;
                    }

                    zusatzblaetterInfo.AddTo(bInfo, TAA, GetWertAntragObj, beiblatterVerwendet, SetWertAntragObj, false);
                }
            }

            // Opens the agent subsection with a bold label. It is full-width only for glasses
            // insurance.
            BT_ErfassungsfeldInfo verInfo = new BT_ErfassungsfeldInfo
            {
                Schluessel = "VermittlerLabel",
                AnzeigeText = "Vermittler",
                Kennzeichen = BT_Kennzeichen.AnzeigeFett
            };

            // Abschluss
            if (TAA.IstBrilleVersicherung())
            {
                verInfo.AddKennzeichen(BT_Kennzeichen.UeberDieGanzeBreite);
            }

            bInfo.Add(verInfo);

            // The consumer-information block is built only for users without the right to show VVG
            // items on the closing page.
            if (!AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.FA_VVGaufAbschlussSeite)) 
            {
                // Skipped entirely when any life product is an outsourcing of a pension
                // commitment. In that case neither the handover form nor the bAV privacy field is
                // produced.
                if (!TAA.GetLebenProdukte().Any(lp => lp.IstAuslagerungPensionszusage()))
                {
                    BT_ErfassungsfeldInfo<Boolean?> verbraucherInfo
                        = new BT_ErfassungsfeldInfo<Boolean?>
                        {
                            Schluessel = "Verbraucherinformation",
                            AnzeigeText = "Ich habe dem Antragsteller bzw. dem gesetzlichen Vertreter(n) die Verbraucherinformationen vollständig zur Verfügung gestellt.",
                            PflichtFeld = true
                        };

                    // For glasses insurance the confirmation is full-width and preset to true
                    // through StandardWert.
                    if (TAA.IstBrilleVersicherung())
                    {
                        verbraucherInfo.AddKennzeichen(BT_Kennzeichen.UeberDieGanzeBreite);
                        verbraucherInfo.StandardWert = true;
                    }

                    // A handover form of policy issue within the application model attaches a hint
                    // message to the confirmation.
                    if (TAA is BT_Antrag && ((BT_Antrag)TAA).BedingungUebergabeform == BT_ST_BedingungUebergabeform.PolicierungImAntragsmodell)
                    {
                        verbraucherInfo.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis,
                                                                                       BT_ST_Meldung.bAntrag_PolicierungImAntragsmodellNichMöglich,
                                                                                       Resource.HinweisPolicierungImAntragsmodellNichMöglich));
                    }

                    // Runs after the hint is added, so any child keyed "Warnung" that exists on
                    // the field by now is made full-width.
                    foreach (BT_ErfassungsfeldInfo einfo in verbraucherInfo.KindInfos)
                    {
                        if (einfo.Schluessel == "Warnung")
                        {
                            einfo.AddKennzeichen(BT_Kennzeichen.UeberDieGanzeBreite);
                        }
                    }

                    verbraucherInfo.AddTo(bInfo, TAA as BT_Antrag, GetWertAntragObj, SetWertAntragObj, false);

                    // The handover-form descriptor comes from the shared factory. Its list, update
                    // flag and width are adjusted below depending on the product line.
                    BT_ErfassungsfeldInfo<String> feldFormDerAushaendigungEfi = BT_BasisEfiFactory.FormDerAushaendigungEfi;

                    if (Antrag.IstBrilleVersicherung())
                    {
                        // Glasses insurance offers its own option list and requests an update on
                        // change. Touch applications get another list, and all others keep the
                        // factory list.
                        feldFormDerAushaendigungEfi.AuswahlListe = BT_FormDerAushaendigung.ListeBrille().ToList();
                        feldFormDerAushaendigungEfi.UpdateNoetig = true;
                        feldFormDerAushaendigungEfi.AddKennzeichen(BT_Kennzeichen.UeberDieGanzeBreite);
                    }
                    else if (Antrag.IstTouch())
                    {
                        feldFormDerAushaendigungEfi.AuswahlListe = BT_FormDerAushaendigung.ListeTouch().ToList();
                    }

                    BT_Antrag antrag_VerbraucherInfo = TAA as BT_Antrag;

                    if (antrag_VerbraucherInfo != null)
                    {
                        // The empty branch leaves the width unchanged. The field is widened when
                        // the form is policy-in-application, when no form is set, or for glasses
                        // insurance without the technical entry
                        // "VerbraucherinformationJaNeinAufTrue".
                        if (antrag_VerbraucherInfo.BedingungUebergabeform != BT_ST_BedingungUebergabeform.PolicierungImAntragsmodell &&
                            antrag_VerbraucherInfo.BedingungUebergabeform != null &&
                            (!Antrag.IstBrilleVersicherung() || antrag_VerbraucherInfo.GetTechnischeDaten().HatEintragMitSchluessel("VerbraucherinformationJaNeinAufTrue")))
                        {
                            // OK   
                        }
                        else
                        {
                            feldFormDerAushaendigungEfi.AddKennzeichen(BT_Kennzeichen.UeberDieGanzeBreite);
                        }
                    }

                    if (Antrag.IstBrilleVersicherung())
                    {
                        // Glasses insurance passes the Information form, as a string, in the value
                        // argument together with the setter. Other products pass only the getter.
                        feldFormDerAushaendigungEfi.AddTo(bInfo, antrag_VerbraucherInfo, BT_BasisOF.GetWertAntragObj, BT_ST_BedingungUebergabeform.Information.ToString(), SetWertAntragObj, false);
                    }
                    else
                    {
                        feldFormDerAushaendigungEfi.AddTo(bInfo, antrag_VerbraucherInfo, BT_BasisOF.GetWertAntragObj);
                    }

                    // Outside bAV, one condition keyed on Verbraucherinformation equal to true
                    // drives both the confirmation and the handover form. The bAV branch below
                    // builds an extended version of the same condition.
                    if (!istbav) // #25838
                    {
                        BT_BedingungGenerator einwilligungErlaeuterungBedingung
                          = BT_BedingungFabrik.DelUnsichtbarPflichtfeld("Verbraucherinformation",
                                                                        BT_Vergleich.Gleich,
                                                                        true,
                                                                        feldFormDerAushaendigungEfi.Schluessel);

                        // On false the confirmation's bInfoKennzeichen becomes true and the
                        // handover form loses NurAnzeige. On true the flag becomes false and the
                        // form gains NurAnzeige, so the two instruction lists are exact mirrors.
                        einwilligungErlaeuterungBedingung.AnweisungenFalse.Add(new BT_Anweisung("Verbraucherinformation",
                                                                                                BT_Zugriff.bInfoKennzeichen, BT_Methode.Zuweisen, true));
                        einwilligungErlaeuterungBedingung.AnweisungenTrue.Add(new BT_Anweisung("Verbraucherinformation",
                                                                                               BT_Zugriff.bInfoKennzeichen, BT_Methode.Zuweisen, false));

                        einwilligungErlaeuterungBedingung.AnweisungenFalse.Add(new BT_Anweisung(feldFormDerAushaendigungEfi.Schluessel,
                                                                                                BT_Zugriff.Kennzeichen, BT_Methode.Subtrahieren, BT_Kennzeichen.NurAnzeige));
                        einwilligungErlaeuterungBedingung.AnweisungenTrue.Add(new BT_Anweisung(feldFormDerAushaendigungEfi.Schluessel,
                                                                                               BT_Zugriff.Kennzeichen, BT_Methode.Addieren, BT_Kennzeichen.NurAnzeige));
                        bInfo.AddBedingung(einwilligungErlaeuterungBedingung);
                    }

                    // The free-text field for another form of handover is mandatory. It is visible
                    // or required only through the condition added after it.
                    BT_ErfassungsfeldInfo<String> feldVerbraucherInfoSonstige
                        = new BT_ErfassungsfeldInfo<String>
                        {
                            Schluessel = "VerbraucherinformationSonstige",
                            AnzeigeText = "Sonstige Form der Übergabe",
                            PflichtFeld = true
                        };

                    // The field is full-width unless the stored form is KeineAngabe_00.
                    if (antrag_VerbraucherInfo.BedingungUebergabeform != BT_ST_BedingungUebergabeform.KeineAngabe_00)
                    {
                        feldVerbraucherInfoSonstige.AddKennzeichen(BT_Kennzeichen.UeberDieGanzeBreite);
                    }

                    feldVerbraucherInfoSonstige.AddTo(bInfo, TAA as BT_Antrag, GetWertAntragObj);

                    // Compares the handover form with the string name of KeineAngabe_00 and
                    // targets the free-text field. The comparison is by enum name, so renaming
                    // that member changes the match.
                    bInfo.AddBedingung(BT_BedingungFabrik.DelUnsichtbarPflichtfeld(feldFormDerAushaendigungEfi.Schluessel,
                                                                                    BT_Vergleich.Gleich,
                                                                                    BT_ST_BedingungUebergabeform.KeineAngabe_00.ToString(),
                                                                                    "VerbraucherinformationSonstige"));

                    // Arbeitnehmer

                    if (istbav)
                    {
                        // The bAV employee information is a mandatory choice whose options come
                        // from BT_BLAntragLeben.Datenschutzerklaerung. It is widened under the
                        // same conditions as the handover form.
                        BT_ErfassungsfeldInfo<String> feldDatenschutzerklaerung =
                                    new BT_ErfassungsfeldInfo<String>
                                    {
                                        Schluessel = "Datenschutzerklaerung",
                                        AnzeigeText = "Verbraucherinformation Arbeitnehmer",
                                        PflichtFeld = true,
                                        AuswahlListe = BT_BLAntragLeben.Datenschutzerklaerung()
                                    };

                        if (antrag_VerbraucherInfo != null)
                        {
                            if (antrag_VerbraucherInfo.BedingungUebergabeform != BT_ST_BedingungUebergabeform.PolicierungImAntragsmodell &&
                                antrag_VerbraucherInfo.BedingungUebergabeform != null &&
                                (!Antrag.IstBrilleVersicherung() || antrag_VerbraucherInfo.GetTechnischeDaten().HatEintragMitSchluessel("VerbraucherinformationJaNeinAufTrue")))
                            {
                                // OK
                            }
                            else
                            {
                                feldDatenschutzerklaerung.AddKennzeichen(BT_Kennzeichen.UeberDieGanzeBreite);
                            }
                        }

                        feldDatenschutzerklaerung.AddTo(bInfo, TAA as BT_Antrag, GetWertAntragObj);

                        // Same base condition as the non-bAV case, keyed on Verbraucherinformation
                        // equal to true. It also toggles the privacy field: on true it becomes
                        // full-width, mandatory and NurAnzeige, and on false all three are
                        // removed.
                        BT_BedingungGenerator datenschutzBedingung
                            = BT_BedingungFabrik.DelUnsichtbarPflichtfeld("Verbraucherinformation",
                                                                          BT_Vergleich.Gleich,
                                                                          true,
                                                                          feldFormDerAushaendigungEfi.Schluessel);

                        datenschutzBedingung.AnweisungenFalse.Add(new BT_Anweisung("Verbraucherinformation",
                                                                                   BT_Zugriff.bInfoKennzeichen, BT_Methode.Zuweisen, true));
                        datenschutzBedingung.AnweisungenTrue.Add(new BT_Anweisung("Verbraucherinformation",
                                                                                  BT_Zugriff.bInfoKennzeichen, BT_Methode.Zuweisen, false));

                        datenschutzBedingung.AnweisungenFalse.Add(new BT_Anweisung(feldFormDerAushaendigungEfi.Schluessel,
                                                                                   BT_Zugriff.Kennzeichen, BT_Methode.Subtrahieren, BT_Kennzeichen.NurAnzeige));
                        datenschutzBedingung.AnweisungenTrue.Add(new BT_Anweisung(feldFormDerAushaendigungEfi.Schluessel,
                                                                                  BT_Zugriff.Kennzeichen, BT_Methode.Addieren, BT_Kennzeichen.NurAnzeige));
                        datenschutzBedingung.AnweisungenFalse.Add(new BT_Anweisung("Datenschutzerklaerung",
                                                                                   BT_Zugriff.Kennzeichen, BT_Methode.Subtrahieren, BT_Kennzeichen.UeberDieGanzeBreite));
                        datenschutzBedingung.AnweisungenTrue.Add(new BT_Anweisung("Datenschutzerklaerung",
                                                                                  BT_Zugriff.Kennzeichen, BT_Methode.Addieren, BT_Kennzeichen.UeberDieGanzeBreite));
                        datenschutzBedingung.AnweisungenFalse.Add(new BT_Anweisung("Datenschutzerklaerung",
                                                                                   BT_Zugriff.PflichtFeld, BT_Methode.Zuweisen, false));
                        datenschutzBedingung.AnweisungenTrue.Add(new BT_Anweisung("Datenschutzerklaerung",
                                                                                  BT_Zugriff.PflichtFeld, BT_Methode.Zuweisen, true));

                        datenschutzBedingung.AnweisungenFalse.Add(new BT_Anweisung("Datenschutzerklaerung",
                                                                                   BT_Zugriff.Kennzeichen, BT_Methode.Subtrahieren, BT_Kennzeichen.NurAnzeige));
                        datenschutzBedingung.AnweisungenTrue.Add(new BT_Anweisung("Datenschutzerklaerung",
                                                                                  BT_Zugriff.Kennzeichen, BT_Methode.Addieren, BT_Kennzeichen.NurAnzeige));

                        bInfo.AddBedingung(datenschutzBedingung);
                    }
                }
            }

            // Marketing consent fields are built only when the user lacks the right that blocks
            // phone and e-mail advertising consent, and never for bAV or glasses insurance.
            if (!AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.EinwilligungserklaerungTelefonEmailWerbungGesperrt) && !istbav)
            {
                if (!Antrag.IstBrilleVersicherung())
                {
                    // A mandatory, full-width confirmation that the contact consent was explained.
                    // Its answer drives the phone and e-mail fields through the condition at the
                    // end of this block.
                    BT_ErfassungsfeldInfo<Boolean?> feldEinwilligungInformationsanfrage
                        = new BT_ErfassungsfeldInfo<Boolean?>
                        {
                            Schluessel = "EinwilligungInformationsanfrage",
                            AnzeigeText = "Dem Antragsteller wurde die EVRIDEX Einwilligungserklärung zur Kontaktaufnahme per Telefon/E-Mail vollständig erläutert.",
                            PflichtFeld = true,
                            Kennzeichen = BT_Kennzeichen.UeberDieGanzeBreite
                        };

                    feldEinwilligungInformationsanfrage.AddTo(bInfo, TAA as BT_Antrag, GetWertAntragObj);

                    BT_ErfassungsfeldInfo feldErklaerungInfo = new BT_ErfassungsfeldInfo
                    {
                        Schluessel = "WerbeeinwilligungKontaktLabel",
                        AnzeigeText = "Der Antragsteller erklärt sich jederzeit widerruflich mit der Kontaktaufnahme zu Werbezwecken, wie erläutert, einverstanden:",
                    };

                    // A plain text label added without a data object or getter.
                    feldErklaerungInfo.AddTo(bInfo);

                    BT_ErfassungsfeldInfo<Boolean?> feldTelefonInfo = BT_ErfassungsfeldFabrik.InfoBool("KontaktTelefon", "Per Telefon");

                    // Without a true explanation answer the phone option only asks for follow-up.
                    // With it the phone option becomes mandatory.
                    if (Antrag.EinwilligungInformationsanfrage != true)
                    {
                        feldTelefonInfo.AddKennzeichen(BT_Kennzeichen.NachfrageErforderlich);
                    }
                    else
                    {
                        feldTelefonInfo.PflichtFeld = true;
                    }

                    // The current explanation answer is passed as the value argument together with
                    // the setter.
                    feldTelefonInfo.AddTo(bInfo, TAA as BT_Antrag, GetWertAntragObj, Antrag.EinwilligungInformationsanfrage, SetWertAntragObj, false);

                    BT_ErfassungsfeldInfo<String> feldTelefonnummerInfo
                        = new BT_ErfassungsfeldInfo<String>
                        {
                            Schluessel = "KontaktTelefonNr",
                            AnzeigeText = "Telefonnummer",
                            Typ = BT_Typ.Telefon,
                            PflichtFeld = true,
                            Max = BT_Basis.GetMaxFeldlaenge("Kommunikationsadresse", typeof(BT_Kommunikationsverbindung))
                        };

                    // If phone advertising is not wanted, the number field is full-width and
                    // display-only. Both branches add it the same way, and the condition below can
                    // later lift NurAnzeige.
                    if (Antrag.TelefonwerbungErwuenscht != true)
                    {
                        feldTelefonnummerInfo.Kennzeichen = BT_Kennzeichen.UeberDieGanzeBreite;
                        feldTelefonnummerInfo.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                        feldTelefonnummerInfo.AddTo(bInfo, TAA as BT_Antrag, GetWertAntragObj);
                    }
                    else
                    {
                        feldTelefonnummerInfo.AddTo(bInfo, TAA as BT_Antrag, GetWertAntragObj);
                    }

                    // Keyed on KontaktTelefon equal to true and targeting the number field. True
                    // adds NurAnzeige to the number and false removes it, mirroring the setup
                    // above.
                    BT_BedingungGenerator telefonnummerInfoBedingung
                        = BT_BedingungFabrik.DelUnsichtbarPflichtfeld("KontaktTelefon",
                                                                      BT_Vergleich.Gleich,
                                                                      true,
                                                                      feldTelefonnummerInfo.Schluessel);

                    telefonnummerInfoBedingung.AnweisungenTrue.Add(new BT_Anweisung(feldTelefonnummerInfo.Schluessel,
                                                                                    BT_Zugriff.Kennzeichen, BT_Methode.Addieren, BT_Kennzeichen.NurAnzeige));

                    telefonnummerInfoBedingung.AnweisungenFalse.Add(new BT_Anweisung(feldTelefonnummerInfo.Schluessel,
                                                                                     BT_Zugriff.Kennzeichen, BT_Methode.Subtrahieren, BT_Kennzeichen.NurAnzeige));

                    bInfo.AddBedingung(telefonnummerInfoBedingung);

                    // The e-mail option follows the same follow-up or mandatory rule as the phone
                    // option.
                    BT_ErfassungsfeldInfo<Boolean?> feldEMailInfo = BT_ErfassungsfeldFabrik.InfoBool("KontaktEmail", "Per E-Mail");

                    if (Antrag.EinwilligungInformationsanfrage != true)
                    {
                        feldEMailInfo.AddKennzeichen(BT_Kennzeichen.NachfrageErforderlich);
                    }
                    else
                    {
                        feldEMailInfo.PflichtFeld = true;
                    }

                    feldEMailInfo.AddTo(bInfo, TAA as BT_Antrag, GetWertAntragObj);

                    BT_ErfassungsfeldInfo<String> feldEmailAdresseInfo
                        = new BT_ErfassungsfeldInfo<String>
                        {
                            Schluessel = "KontaktEmailAdresse",
                            AnzeigeText = "E-Mail-Adresse",
                            PflichtFeld = true,
                            Max = BT_Basis.GetMaxFeldlaenge("Kommunikationsadresse", typeof(BT_Kommunikationsverbindung))
                        };

                    // If e-mail advertising is not wanted, the address is full-width and
                    // display-only. Otherwise a non-empty address of the policyholder is
                    // validated. An empty or null address is not flagged here.
                    if (Antrag.MailwerbungErwuenscht != true)
                    {
                        feldEmailAdresseInfo.Kennzeichen = BT_Kennzeichen.UeberDieGanzeBreite;
                        feldEmailAdresseInfo.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                    }
                    else
                    {
                        String email = TAA.GetVersicherungsnehmer().EMail_Werbeeinwilligung();
                        if (!String.IsNullOrEmpty(email) && !BT_Basis.IstEmailAdresseGueltig(email))
                        {
                            feldEmailAdresseInfo.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler,
                                                                                                BT_ST_Meldung.bAntrag_FehlerAntragsdatumNichtInVergangenheit,
                                                                                                SYRIVO.Net.BL.Basis.Properties.Resource.FehlerEmailadresseFalsch));
                        }
                    }

                    feldEmailAdresseInfo.AddTo(bInfo, TAA as BT_Antrag, GetWertAntragObj);

                    // Mirror of the phone-number condition: it is keyed on KontaktEmail equal to
                    // true and toggles NurAnzeige on the address field.
                    BT_BedingungGenerator eMailAdresseInfoBedingung
                        = BT_BedingungFabrik.DelUnsichtbarPflichtfeld("KontaktEmail",
                                                                      BT_Vergleich.Gleich,
                                                                      true,
                                                                      feldEmailAdresseInfo.Schluessel);

                    eMailAdresseInfoBedingung.AnweisungenTrue.Add(new BT_Anweisung(feldEmailAdresseInfo.Schluessel,
                                                                                   BT_Zugriff.Kennzeichen, BT_Methode.Addieren, BT_Kennzeichen.NurAnzeige));

                    eMailAdresseInfoBedingung.AnweisungenFalse.Add(new BT_Anweisung(feldEmailAdresseInfo.Schluessel,
                                                                                    BT_Zugriff.Kennzeichen, BT_Methode.Subtrahieren, BT_Kennzeichen.NurAnzeige));

                    bInfo.AddBedingung(eMailAdresseInfoBedingung);

                    // A mandatory-field condition keyed on the explanation answer equal to true.
                    // True adds follow-up to both contact options and makes e-mail mandatory.
                    // False hides both options, removes follow-up and makes e-mail optional. The
                    // phone option's mandatory flag is not toggled here.
                    BT_BedingungGenerator einwilliungInfoDrittAnbieterTelefonBedingung
                        = BT_BedingungFabrik.DelPflichtfeld("EinwilligungInformationsanfrage",
                                                            BT_Vergleich.Gleich,
                                                            true,
                                                            "KontaktTelefon");

                    einwilliungInfoDrittAnbieterTelefonBedingung.AnweisungenTrue.Add(new BT_Anweisung("KontaktTelefon",
                                                                                    BT_Zugriff.Kennzeichen, BT_Methode.Addieren, BT_Kennzeichen.NachfrageErforderlich));

                    einwilliungInfoDrittAnbieterTelefonBedingung.AnweisungenTrue.Add(new BT_Anweisung("KontaktEmail",
                                                                                    BT_Zugriff.PflichtFeld, BT_Methode.Zuweisen, true));

                    einwilliungInfoDrittAnbieterTelefonBedingung.AnweisungenTrue.Add(new BT_Anweisung("KontaktEmail",
                                                                                    BT_Zugriff.Kennzeichen, BT_Methode.Addieren, BT_Kennzeichen.NachfrageErforderlich));

                    einwilliungInfoDrittAnbieterTelefonBedingung.AnweisungenFalse.Add(new BT_Anweisung("KontaktTelefon",
                                                                                    BT_Zugriff.bVisible, BT_Methode.Zuweisen, false));

                    einwilliungInfoDrittAnbieterTelefonBedingung.AnweisungenFalse.Add(new BT_Anweisung("KontaktTelefon",
                                                                                    BT_Zugriff.Kennzeichen, BT_Methode.Subtrahieren, BT_Kennzeichen.NachfrageErforderlich));

                    einwilliungInfoDrittAnbieterTelefonBedingung.AnweisungenFalse.Add(new BT_Anweisung("KontaktEmail",
                                                                                    BT_Zugriff.PflichtFeld, BT_Methode.Zuweisen, false));

                    einwilliungInfoDrittAnbieterTelefonBedingung.AnweisungenFalse.Add(new BT_Anweisung("KontaktEmail",
                                                                                    BT_Zugriff.Kennzeichen, BT_Methode.Subtrahieren, BT_Kennzeichen.NachfrageErforderlich));

                    einwilliungInfoDrittAnbieterTelefonBedingung.AnweisungenFalse.Add(new BT_Anweisung("KontaktEmail",
                                                                                    BT_Zugriff.bVisible, BT_Methode.Zuweisen, false));

                    bInfo.AddBedingung(einwilliungInfoDrittAnbieterTelefonBedingung);
                }
            }

            if (!Antrag.IstBrilleVersicherung())
            {
                // The agent's notes are free text limited to the maximum length of Freitext on
                // BT_Geschaeftsvorgang. They are omitted for glasses insurance.
                BT_ErfassungsfeldInfo<String> feldVermerkInfo
                    = new BT_ErfassungsfeldInfo<String>
                    {
                        Schluessel = "Vermerk",
                        Max = BT_Basis.GetMaxFeldlaenge("Freitext", typeof(BT_Geschaeftsvorgang)),
                        AnzeigeText = "Vermerke des Vermittlers"
                    };

                feldVermerkInfo.AddTo(bInfo, TAA as BT_Antrag, GetWertAntragObj);
            }

            BT_ErfassungsfeldInfo absInfo 
                = new BT_ErfassungsfeldInfo
                {
                    Schluessel = "AbschlussdatenLabel",
                    AnzeigeText = "Abschlussdaten",
                    Kennzeichen = BT_Kennzeichen.AnzeigeFett
                };

            // Closing-data label. Glasses insurance ask for a branch number in place of the agent
            // number, employee number and application number.
            bInfo.Add(absInfo);

            if (!Antrag.IstBrilleVersicherung())
            {
                BT_ErfassungsfeldInfo<String> feldAbschlussstelleInfo
                    = new BT_ErfassungsfeldInfo<String>
                    {
                        Schluessel = "Vermittlernummer",
                        AnzeigeText = "Abschlussstelle",
                        PflichtFeld = true,
                        Typ = BT_Typ.Agenturnummer
                    };

                // Users with the employee-number-required right get a follow-up mark on the agent
                // number, which is mandatory in any case.
                if (AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.L_MitarbeiterNummmerPflicht))
                {
                    feldAbschlussstelleInfo.AddKennzeichen(BT_Kennzeichen.NachfrageErforderlich);
                }

                feldAbschlussstelleInfo.AddTo(bInfo, TAA as BT_Antrag, GetWertAntragObj);
            }
            else
            {
                // The branch number is a mandatory integer capped at 9999, with its own message
                // for a too-large value, and changes require an update round trip.
                BT_ErfassungsfeldInfo<Int32?> feldFilialnummerInfo
                    = new BT_ErfassungsfeldInfo<Int32?>
                    {
                        Schluessel = "Filialnummer",
                        Max = 9999,
                        MaxFehlerText = Resource.FehlerMaxFilialnummer,
                        AnzeigeText = "Filialnummer",
                        PflichtFeld = true,
                        UpdateNoetig = true
                    };

                BT_Vermittler bVmBrille = TAA.Vermittler.FirstOrDefault();

                // An agent number of "-1" on the first agent adds an unknown-branch error and
                // clears the value to null. Later builds only show the error again if "-1" is
                // stored again.
                if (bVmBrille != null && bVmBrille.VermittlernummerVU == "-1")
                {
                    feldFilialnummerInfo.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler,
                                                                                        BT_ST_Meldung.bAntrag_FehlerFilialnummerUnbekannt,
                                                                                        Resource.FehlerFilialnummerUnbekannt));
                    bVmBrille.VermittlernummerVU = null;
                }

                feldFilialnummerInfo.AddTo(bInfo, TAA as BT_Antrag, GetWertAntragObj);
            }

            if (!Antrag.IstBrilleVersicherung())
            {
                BT_ErfassungsfeldInfo<String> feldVerkaeuferInfo
                    = new BT_ErfassungsfeldInfo<String>
                    {
                        Schluessel = "Verkaeufer",
                        AnzeigeText = "Mitarbeiter-/Büronummer",
                        Max = BT_Basis.GetMaxFeldlaenge("VermittlernummerVM", typeof(BT_Vermittler))
                    };

                // The same right that marks the agent number also makes the employee or office
                // number mandatory.
                if (AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.L_MitarbeiterNummmerPflicht))
                {
                    feldVerkaeuferInfo.PflichtFeld = true;
                }

                // Unlike most fields here, this one receives TAA directly instead of the "as
                // BT_Antrag" cast.
                feldVerkaeuferInfo.AddTo(bInfo, TAA, GetWertAntragObj);
            }

            if (!Antrag.IstBrilleVersicherung())
            {
                // The application number uses the length limit of VermittlernummerVM on
                // BT_Vermittler.
                BT_ErfassungsfeldInfo<String> feldAntragsnummerInfo
                    = new BT_ErfassungsfeldInfo<String>
                    {
                        Schluessel = "Antragsnummer",
                        AnzeigeText = "Antragsnummer",
                        Max = BT_Basis.GetMaxFeldlaenge("VermittlernummerVM", typeof(BT_Vermittler))
                    };

                feldAntragsnummerInfo.AddTo(bInfo, TAA as BT_Antrag, GetWertAntragObj);
            }

            // Users with this right get three extra fields for a trusted person: a mandatory bold
            // name, a GP number and an integer commission rate.
            if (AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.L_AntragsbegleitscheinFGFinanz))
            {
                BT_ErfassungsfeldInfo<String> feldVertrauenskaufmannInfo = BT_ErfassungsfeldFabrik.InfoStringPflicht("FGNameVertrauenskaufmann", "Name Vertrauensmann/frau");
                feldVertrauenskaufmannInfo.AddKennzeichen(BT_Kennzeichen.AnzeigeFett);
                feldVertrauenskaufmannInfo.AddTo(bInfo, TAA as BT_Antrag, GetWertAntragObj);

                BT_ErfassungsfeldInfo<String> feldGPNummerInfo = BT_ErfassungsfeldFabrik.InfoString("FGVertrauenskaufmannGPNummer", "GP-Nummer");
                feldGPNummerInfo.AddTo(bInfo, TAA as BT_Antrag, GetWertAntragObj);

                BT_ErfassungsfeldInfo<Int32?> feldProvisionssatzInfo = BT_ErfassungsfeldFabrik.InfoInt("FGVertrauenskaufmannProvisionssatz", "Provisionssatz");
                feldProvisionssatzInfo.AddTo(bInfo, TAA as BT_Antrag, GetWertAntragObj);
            }

            // Looks at the first life product of the sales product. A support fund makes place and
            // date optional and skips the date checks below. Without a life product the flag is
            // false.
            SYRIVO.Net.DM.Bipro.Leben.BT_Produkt lProdukt = lBasis.VerkaufsProdukt.Produkt.OfType<SYRIVO.Net.DM.Bipro.Leben.BT_Produkt>().FirstOrDefault();
            Boolean isUnterstätzungskasse = lProdukt != null && lProdukt.IstUnterstuetzungskasse();

            BT_ErfassungsfeldInfo<String> feldOrtInfo
                = new BT_ErfassungsfeldInfo<String>
                {
                    Schluessel = "Ort",
                    AnzeigeText = "Ort",
                    PflichtFeld = !isUnterstätzungskasse,
                    Max = BT_Basis.GetMaxFeldlaenge("Antragsort", typeof(BT_Antrag))
                };

            feldOrtInfo.AddTo(bInfo, TAA as BT_Antrag, GetWertAntragObj);

            BT_ErfassungsfeldInfo<DateTime?> feldDatumInfo
                = new BT_ErfassungsfeldInfo<DateTime?>
                {
                    Schluessel = "Datum",
                    AnzeigeText = "Datum",
                    PflichtFeld = !isUnterstätzungskasse
                };

            // Date checks run only when a date is stored, _pruefen is true and the product is not
            // a support fund.
            if (Antrag.Antragsdatum_DateTime.HasValue && _pruefen && !isUnterstätzungskasse)
            {
                SYRIVO.Net.DM.Zendelio.Leben.BT_Antragspruefung antragspruefung = Antrag.ZusaetzlicheAntragsdaten.OfType<SYRIVO.Net.DM.Zendelio.Leben.BT_Antragspruefung>().FirstOrDefault();
                // A non-scanned application, where ScanAntrag is null or false, may not be dated
                // in the past. For example, yesterday's date with ScanAntrag null gets the error,
                // while today's date does not.
                if (antragspruefung != null && (antragspruefung.ScanAntrag == null || antragspruefung.ScanAntrag == false)
                                            && Antrag.Antragsdatum_DateTime.Value < DateTime.Today)
                {
                    feldDatumInfo.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler,
                                                                                 BT_ST_Meldung.bAntrag_FehlerAntragsdatumNichtInVergangenheit,
                                                                                 Resource.FehlerAntragsdatumNichtInVergangenheit));
                }

                // A scanned application may not be dated in the future. A date of tomorrow gets
                // the error, while a past date is accepted.
                if (antragspruefung != null && antragspruefung.ScanAntrag != null
                                            && antragspruefung.ScanAntrag == true
                                            && Antrag.Antragsdatum_DateTime.Value > DateTime.Today)
                {
                    feldDatumInfo.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler,
                                                                                 BT_ST_Meldung.bAntrag_FehlerAntragsdatumNichtInVergangenheit,
                                                                                 Resource.FehlerAntragsdatumNichtInZukunft));
                }

                // Only without any life check result does the first life preset decide. The rule
                // then matches the non-scanned case above: a past date is an error unless the
                // preset marks a scan.
                if (antragspruefung == null)
                {
                    SYRIVO.Net.DM.Zendelio.Leben.BT_Voreinstellung prufVoreinstellung = Antrag.ZusaetzlicheGeschaeftsvorgangDaten.OfType<SYRIVO.Net.DM.Zendelio.Leben.BT_Voreinstellung>().FirstOrDefault();
                    if (prufVoreinstellung != null && (prufVoreinstellung.ScanAntrag == null || prufVoreinstellung.ScanAntrag == false)
                                            && Antrag.Antragsdatum_DateTime.Value < DateTime.Today)
                    {
                        feldDatumInfo.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler,
                                                                                     BT_ST_Meldung.bAntrag_FehlerAntragsdatumNichtInVergangenheit,
                                                                                     Resource.FehlerAntragsdatumNichtInVergangenheit));
                    }
                }
            }

            // The default offered to the date field when it is added with a value argument.
            DateTime standardDatum = DateTime.Today;

            // If the date was explicitly deleted, or any life check marks a scan, the field is
            // added without a default and the stored value is left as it is.
            if (TechnischeDaten.HatEintragMitSchluessel("AntragsdatumGeloescht")
                || Antrag.ZusaetzlicheAntragsdaten.OfType<SYRIVO.Net.DM.Zendelio.Leben.BT_Antragspruefung>().Any(za => za.ScanAntrag == true))
            {
                feldDatumInfo.AddTo(bInfo, TAA as BT_Antrag, GetWertAntragObj);
            }
            else
            {
                // When the field carries no child keyed "Fehler", a past date that was not marked
                // as changed is cleared. For example, a date three days back with _pruefen false
                // becomes null and today is then offered as the default.
                if (!feldDatumInfo.KindInfos.Any(ki => ki.Schluessel == "Fehler"))
                {
                    if (Antrag.Antragsdatum_DateTime.HasValue && Antrag.Antragsdatum_DateTime.Value < DateTime.Today
                                                              && !TechnischeDaten.HatEintragMitSchluessel("AntragsdatumGeaendert"))
                    {
                        Antrag.Antragsdatum_DateTime = null;
                    }
                }

                feldDatumInfo.AddTo(bInfo, TAA as BT_Antrag, GetWertAntragObj, standardDatum, SetWertAntragObj, false);
            }

            // Holds only the group node built at the start. All fields, labels and conditions are
            // reached through its children.
            return zListe;
        }
    }
}
