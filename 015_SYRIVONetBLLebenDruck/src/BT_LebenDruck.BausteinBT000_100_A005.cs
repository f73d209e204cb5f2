/*
 * Builds print-block descriptors (BT_DruckInfo and BT_DruckInfoErweitert) for an application
 * printout and appends them to the shared m_variantenListe, so the order of calls sets the order
 * of blocks. AnhaengenBausteinBT000_100_A005 fills the block for other agreements from agreement
 * text, bAV beneficiary details and vesting text. It then adds optional blocks for the prior
 * contract number, Trixi cover and a rights-dependent note, and flags the final entry as the end
 * of the group. AnhaengenBausteinBT000_100_A006 turns the special-agreement answer into checkbox
 * variables. AnhaengenZusatzversicherungen writes one heading block per insured person with
 * labour-capacity cover, then calls a fixed sequence of appenders that share a separator flag by
 * ref.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Text;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.Basis.Druck;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck : BT_LebenBasis
    {
        #region AnhängenBausteine

        /// <summary>
        /// Appends the variant-5 block "0_100A005" and up to four follow-up blocks to
        /// m_variantenListe. Template rows that have no content are passed to AddDeleteZeile.
        /// Behaviour also depends on the instance fields _antragCloud, _aktion202, _aktion206 and
        /// _aktion210, on TAA and on PartnerListe. With _technischesDB set, the agreement text is
        /// replaced by the fixed marker "AdG 25".
        /// </summary>
        public void AnhaengenBausteinBT000_100_A005(BT_TAA _taa, BT_Produkt _prod, BT_DruckInfo _fuss, bool _technischesDB = false)
        {
            // Collects the text for the SonstVereinbarung variable; the agreement text and the
            // technical marker are joined with " / " when both are present.
            StringBuilder stbuilderSonstigeVereinbarung = new StringBuilder();
            // Records whether the builder already holds text, so a separator is written before the
            // next piece.
            bool kommaEtc = false;
            // prod is the main insurance; it is used for the Sgu check when the cover to report is
            // picked.
            var prod = _prod.GetHauptVersicherung();
            BT_Person vp = _prod.GetVersichertePersonHV(PartnerListe);
            string s = "";
            #region Sonstige Vereinbarung
            // The application text is read even when _technischesDB is set, but it is kept only
            // when it is not blank and that flag is false.
            s = BT_BLAllgemein_Druckfunktion.LiefertSonstigeVereinbarung(_taa as BT_Antrag);
            if (!string.IsNullOrWhiteSpace(s) && !_technischesDB)
            {
                stbuilderSonstigeVereinbarung.Append(s);
                kommaEtc = true;
            }
            #endregion

            #region  Technisches DB
            // In technical mode the fixed marker is appended, with a leading " / " only when text
            // was already written.
            if (_technischesDB)
            {
                if (kommaEtc)
                {
                    stbuilderSonstigeVereinbarung.Append(" / ");
                }
                stbuilderSonstigeVereinbarung.Append("AdG 25");
                kommaEtc = true;
            }
            #endregion

            // eine Rente eine Ereignsiunfähigkeitsrente
            BT_ArbeitskraftAbsicherung arbeitsker = null;

            // The first hit among the R, Ra, Rd and RR rent covers for the main insured person
            // wins; later kinds are not checked once one is found.
            BT_Person vp2 = _prod.GetVersichertePersonHV(PartnerListe);
            if (_prod.GetBuzRenteR(vp2) != null)
            {
                arbeitsker = _prod.GetBuzRenteR(vp2);
            }
            else if (_prod.GetBuzRenteRa(vp2) != null)
            {
                arbeitsker = _prod.GetBuzRenteRa(vp2);
            }
            else if (_prod.GetBuzRenteRd(vp2) != null)
            {
                arbeitsker = _prod.GetBuzRenteRd(vp2);
            }
            else if (_prod.GetBuzRenteRR(vp2) != null)
            {
                arbeitsker = _prod.GetBuzRenteRR(vp2);
            }
            else if (_prod.IstIbu() || _prod.IstSbu() || prod.IstSgu())
            {
                arbeitsker = prod as BT_ArbeitskraftAbsicherung;
            }

            // The main block for this method; it opens a group, and the last block appended by
            // this method closes it.
            BT_DruckInfoErweitert druckInfo = new BT_DruckInfoErweitert("0_100A005")
            {
                VariantenNrInReport = 5,
                Abstand = BT_BausteinAbstand.EineZeile,
                ZusatzInfo = BT_BausteinZusatzInfo.MitSonderzeilenAbstand
            };

            if (_fuss != null)
            {
                druckInfo.FussBaustein = _fuss;
            }
            // Marks this block as the start of a group that the following blocks attach to.
            druckInfo.ErsterBausteinInGruppe = true;
            druckInfo.AnGruppeAnhaengen = true;

            // SonstVereinbarung2 is always added as an empty form field with width 1670.
            druckInfo.VariablenListe.Add(new BT_DruckVarWert("SonstVereinbarung2", "")
            {
                FeldBreite = 1670, FormularfeldBleiben = true
            });

            // In cloud mode SonstVereinbarung is added as a kept form field even when empty, and
            // row 6 is deleted instead of row 5. Outside cloud mode row 5 is deleted only when the
            // collected text is blank.
            if (_antragCloud)
            {
                druckInfo.AddDeleteZeile(6, 1);
                druckInfo.VariablenListe.Add(new BT_DruckVarWert("SonstVereinbarung", stbuilderSonstigeVereinbarung.ToString())
                {
                    FeldBreite = 1670, FormularfeldBleiben = true
                });
            }
            else
            {
                if (String.IsNullOrWhiteSpace(stbuilderSonstigeVereinbarung.ToString()))
                {
                    druckInfo.AddDeleteZeile(5, 1);
                }
                else
                {
                    druckInfo.VariablenListe.Add(new BT_DruckVarWert("SonstVereinbarung", stbuilderSonstigeVereinbarung.ToString()));
                }
            }

            #region Sonstiges

            string sonstige = "";

            #region Sonstiges bav_Bezugsrecht
            // Beneficiary text is produced only for bAV products. Otherwise sonstige stays empty
            // and row 4 is deleted.
            if (_prod.IstBav())
            {
                BT_Bezugsrecht bezugsrecht = null;

                // Reads the death-case beneficiary of the first sales product; First() throws if
                // Verkaufsprodukt is empty.
                if (_taa.Verkaufsprodukt.First().GetBezugsrecht(BT_ST_Leistungsfall.Tod_des_Versicherten) != null)
                {
                    bezugsrecht = _taa.Verkaufsprodukt.First().GetBezugsrecht(BT_ST_Leistungsfall.Tod_des_Versicherten);
                }

                if (bezugsrecht != null)
                {
                    // Text is written only when one of three things holds: a bAV beneficiary kind
                    // is set, the index beneficiary is the spouse or partner, or the death-grant
                    // flag is set.
                    if (
                        bezugsrecht.BezugsrechtBav != null ||
                        (bezugsrecht.IndexBerechtigter != null &&
                         bezugsrecht.IndexBerechtigter == BT_ST_Bezugsrecht.Ehegatte_Lebenspartnerschaft) ||
                        bezugsrecht.Sterbegeldberechtigt == true)
                    {

                        // Support-fund products say "Begünstigung" instead of "Bezugsrecht"; both
                        // continue with "im Todesfall: ".
                        if (_prod.IstUnterstuetzungskasse())
                        {
                            sonstige = "Begünstigung ";
                        }
                        else
                        {
                            sonstige = "Bezugsrecht ";
                        }

                        sonstige += "im Todesfall: ";

                        // The checks run in a fixed order: the death-grant flag first, then the
                        // bAV kind, then the spouse wording. Example: a Kind beneficiary without
                        // the death-grant flag yields "Bezugsrecht im Todesfall: Kind/er zu
                        // gleichen Teilen …".
                        if (bezugsrecht.Sterbegeldberechtigt == true)
                        {
                            sonstige += "Sterbegeldberechtigte/r: ";
                        }
                        else if (bezugsrecht.BezugsrechtBav != null)
                        {
                            // BezugsrechtBav values other than Kind and the two partner variants
                            // add nothing after the prefix.
                            switch (bezugsrecht.BezugsrechtBav)
                            {
                                case BT_ST_BezugsrechtBav.Kind:
                                    sonstige += "Kind/er zu gleichen Teilen im Sinne des § 32 Abs. 3, 4 Satz 1 Nr. 1-3 und Abs. 5 EStG";
                                    break;
                                case BT_ST_BezugsrechtBav.Lebensgef_in_lang:
                                case BT_ST_BezugsrechtBav.Lebensgef_in_kurz:
                                    sonstige += "Lebensgefährte/in: ";
                                    break;
                            }
                        }
                        else
                        {
                            sonstige += "Ehegatte/Lebenspartner zum Zeitpunkt des Ablebens";
                        }

                        // A named beneficiary is appended as "Name, Vorname, geb. dd.MM.yyyy,
                        // street, postcode and town". Each part after the name is added with ", "
                        // only when it is present.
                        if (bezugsrecht.Bezugsberechtigter != null)
                        {
                            // Overwrites vp, the insured person read at the start, with the
                            // beneficiary partner looked up by PartnerID.
                            vp = GetPartner(bezugsrecht.Bezugsberechtigter.PartnerID) as BT_Person;
                            string b = vp.Name;
                            if (!String.IsNullOrWhiteSpace(vp.Vorname))
                            {
                                b += ", "; b += vp.Vorname;
                            }
                            if (vp.Geburtsdatum_DateTime != null)
                            {
                                b += ", geb. "; b += vp.Geburtsdatum_DateTime.Value.ToString("dd.MM.yyyy");
                            }
                            if (!String.IsNullOrWhiteSpace(vp.StrasseMitHausnummer()))
                            {
                                b += ", "; b += vp.StrasseMitHausnummer();
                            }
                            if (!String.IsNullOrWhiteSpace(vp.PLZMitOrt()))
                            {
                                b += ", "; b += vp.PLZMitOrt();
                            }

                            sonstige += b;

                            // The short partner variant adds the employee's declaration about a
                            // shared household or a maintenance duty.
                            if (bezugsrecht.BezugsrechtBav == BT_ST_BezugsrechtBav.Lebensgef_in_kurz)
                            {
                                sonstige += ": Der Arbeitnehmer versichert dem Arbeitgeber, dass ein gemeinsamer Wohnsitz und eine gemeinsame Haushaltsführung bzw. eine zivilrechtliche Unterhaltspflicht gegenüber dem Begünstigten besteht.";
                            }

                            // For the death-grant case, a note follows on a new line: the grant
                            // applies only when no eligible surviving dependant exists.
                            if (bezugsrecht.Sterbegeldberechtigt == true)
                            {
                                sonstige += "\nEine Sterbegeldberechtigung greift nur, wenn zum Zeitpunkt des Todes der versicherten Person kein steuerlich zulässiger Hinterbliebener gemäß den zugrunde liegenden Versicherungsbedingungen vorhanden ist.";
                            }
                        }
                    }
                }
            }
            // The finished beneficiary text fills BT000_100_Z43; if it is empty, row 4 is deleted
            // instead.
            if (!String.IsNullOrWhiteSpace(sonstige))
            {
                druckInfo.VariablenListe.Add(new BT_DruckVarWert("BT000_100_Z43", sonstige));
            }
            else
            {
                druckInfo.AddDeleteZeile(4, 1);
            }
            #endregion

            #region Unverfallbarkeit
            string unverfallbarkeit = "";

            // Vesting text is written only for support-fund products whose vesting info, built
            // from the first sales product of TAA, reports VertraglichUnverfallbar.
            if (_prod.IstUnterstuetzungskasse())
            {
                BT_VerfallbarkeitInfo verfallbarkeit = BT_VerfallbarkeitInfo.Create(TAA.Verkaufsprodukt.FirstOrDefault());
                if (verfallbarkeit != null && verfallbarkeit.VertraglichUnverfallbar)
                {
                    unverfallbarkeit = "Die (haupt-)versorgungsberechtigte Person erhält einen vertraglich unverfallbaren Anspruch ab Beginn auf die Versorgungsleistungen.";
                }
            }

            // Row 3 is deleted in every case.
            druckInfo.AddDeleteZeile(3, 1);

            // Row 2 carries BT000_100_Z33a and is deleted when no vesting text was produced.
            if (String.IsNullOrWhiteSpace(unverfallbarkeit))
            {
                druckInfo.AddDeleteZeile(2, 1);
            }
            else
            {
                druckInfo.VariablenListe.Add(new BT_DruckVarWert("BT000_100_Z33a", unverfallbarkeit));
            }
            #endregion

            // The main block is added here, before druckInfo is reused for the optional blocks
            // below.
            m_variantenListe.Add(druckInfo);

            #endregion
            #region Vorvertragsnummer

            // A visible error marker stays in the print when no prior contract number can be
            // found. Each step of the path TAA → first VorNebenVersicherung → first Vertragsnummer
            // → Versicherungsscheinnummer is null-checked.
            string vsnr = "<Fehler: Vorvertragsnummmer>";
            if ((TAA as BT_Antrag)?.VorNebenVersicherung != null)
            {
                if ((TAA as BT_Antrag).VorNebenVersicherung.FirstOrDefault() != null)
                {
                    BT_VorNebenVersicherung vnv = (TAA as BT_Antrag).VorNebenVersicherung.FirstOrDefault();
                    if (vnv?.Vertragsnummer != null)
                    {
                        BT_Vertragsnummer vn = vnv.Vertragsnummer.FirstOrDefault();
                        if (vn != null)
                        {
                            vsnr = vn.Versicherungsscheinnummer;
                        }
                    }
                }

            }

            // Actions 202 and 206 share the "1_100X1.1" block, while action 210 uses "5_100X1.1".
            // Both blocks are appended when their flags are set together, each carrying the same
            // VSNR.
            if (_aktion202 || _aktion206)
            {
                druckInfo = new BT_DruckInfoErweitert("1_100X1.1")
                {
                    VariantenNrInReport = 51000,
                    Abstand = BT_BausteinAbstand.KeinAbstand,
                    AnGruppeAnhaengen = true
                };

                druckInfo.VariablenListe.Add(new BT_DruckVarWert("VSNR", vsnr));
                m_variantenListe.Add(druckInfo);
            }

            if (_aktion210)
            {
                druckInfo = new BT_DruckInfoErweitert("5_100X1.1")
                {
                    VariantenNrInReport = 55000,
                    Abstand = BT_BausteinAbstand.KeinAbstand,
                    AnGruppeAnhaengen = true
                };

                druckInfo.VariablenListe.Add(new BT_DruckVarWert("VSNR", vsnr));

                m_variantenListe.Add(druckInfo);
            }

            #endregion

            #region A6.2

            // Trixi Cover

            if (arbeitsker != null && arbeitsker.TrixiJN == true)
            {
                // The Trixi block needs a cover with TrixiJN true and a value of at least 2900
                // from TarifEndung on the main insurance with argument 4.
                if (TarifEndung(_prod.GetHauptVersicherung(), 4) >= 2900)
                {
                    druckInfo = new BT_DruckInfoErweitert("5_A6.2")
                    {
                        VariantenNrInReport = 5026,
                        Abstand = BT_BausteinAbstand.KeinAbstand,
                        AnGruppeAnhaengen = true
                    };

                    m_variantenListe.Add(druckInfo);
                }
            }

            #endregion

            #region Rechtehinweise

            // This note is added only when the current user holds the right
            // L_WerbenameBUGesundXXX.
            if (IstRechtVorhanden(BT_Rechtezugriff.L_WerbenameBUGesundXXX))
            {
                druckInfo = new BT_DruckInfoErweitert("5_100A9.1")
                {
                    VariantenNrInReport = 5029,
                    Abstand = BT_BausteinAbstand.KeinAbstand,
                    AnGruppeAnhaengen = true
                };

                m_variantenListe.Add(druckInfo);
            }

            #endregion
            // letzen Baustein an die Gruppe hängen, soweit angehängt werden soll
            BT_DruckInfo dr = m_variantenListe.Last();
            // Every block appended in this method sets AnGruppeAnhaengen, so whichever block came
            // last is marked as the end of the group.
            if (dr.AnGruppeAnhaengen == true)
            {
                dr.LetzterBausteinInGruppe = true;
            }
        }

        /// <summary>
        /// Appends the variant-6 block "0_100A006" and replaces its variable list with one built
        /// from the application's BesondereVereinbarung answer.
        /// </summary>
        public void AnhaengenBausteinBT000_100_A006(BT_TAA _taa, BT_DruckInfo _fuss)
        {
            BT_DruckInfo druckInfo = new BT_DruckInfo("0_100A006")
            {
                VariantenNrInReport = 6,
                Abstand = BT_BausteinAbstand.EineZeile
            };

            if (_fuss != null)
            {
                druckInfo.FussBaustein = _fuss;
            }

            BT_Antrag antrag = _taa as BT_Antrag;
            if (antrag != null)
            {
                List<BT_DruckVarWert> variablenGesamt = new List<BT_DruckVarWert>();

                // A set answer fills the Ja/Nein checkbox pair with 1/0 or 0/1, plus the agreement
                // text for yes or an empty text for no. These fields are kept as form fields only
                // in cloud mode.
                if (antrag.BesondereVereinbarung != null)
                {
                    if (antrag.BesondereVereinbarung == true)
                    {
                        variablenGesamt.Add(new BT_DruckVarWert("KSonstVoraussetzungJa", 1) { Checkbox = true, FormularfeldBleiben = _antragCloud });  // im Sinne von Ankreuzfeldern im Druck
                        variablenGesamt.Add(new BT_DruckVarWert("KSonstVoraussetzungNein", 0) { Checkbox = true, FormularfeldBleiben = _antragCloud });
                        variablenGesamt.Add(new BT_DruckVarWert("Voraussetzung", antrag.BesondereVereinbarungText) { FormularfeldBleiben = _antragCloud });
                    }
                    else
                    {
                        variablenGesamt.Add(new BT_DruckVarWert("KSonstVoraussetzungJa", 0) { Checkbox = true, FormularfeldBleiben = _antragCloud });
                        variablenGesamt.Add(new BT_DruckVarWert("KSonstVoraussetzungNein", 1) { Checkbox = true, FormularfeldBleiben = _antragCloud });
                        variablenGesamt.Add(new BT_DruckVarWert("Voraussetzung", "") { FormularfeldBleiben = _antragCloud });
                    }
                }
                else
                {
                    // An unanswered question, like a TAA that is not a BT_Antrag, gets only an
                    // empty Voraussetzung field of width 1670 that is always kept as a form field.
                    variablenGesamt.Add(new BT_DruckVarWert("Voraussetzung", "") { FeldBreite = 1670, FormularfeldBleiben = true });
                }

                druckInfo.VariablenListe = variablenGesamt;

            }
            else
            {
                // Not an application: the same single empty Voraussetzung field as for an
                // unanswered question.
                List<BT_DruckVarWert> variablenGesamt = new List<BT_DruckVarWert>
                {
                    new BT_DruckVarWert("Voraussetzung", "") { FeldBreite = 1670, FormularfeldBleiben = true },
                };

                druckInfo.VariablenListe = variablenGesamt;
            }

            m_variantenListe.Add(druckInfo);

        }
        #endregion
        /// <summary>
        /// die Zusatzversicherungen ausdrucken
        /// </summary>
        /// <param name="_prod"> ist der Vertrag Elementarprodukt plus Zusatzversicherungen</param>
        /// <param name="_fuss"> der  Fuss als letzter Baustein im Versichertenteil</param>
        private void AnhaengenZusatzversicherungen(BT_Produkt _prod, BT_DruckInfo _fuss)
        {
            // Nothing is printed when the product has no supplementary insurances.
            if (_prod.GetZusatzVersicherungen().Count == 0)
            {
                return;
            }

            // The main insured person and the co-insured person each get their own section, in
            // that order, when they have labour-capacity cover.
            BT_Person vp = _prod.GetVersichertePersonHV(PartnerListe);
            BT_Person vp2 = _prod.GetMitVersichertePersonHV(PartnerListe);

            // Passed by ref to every sub-appender, so each one sees and can change whether a
            // separator is still due. It is set to true right after each heading block.
            bool bSeparatorSchreiben = false;
            if (vp != null)
            {
                if (_prod.HatArbeitskraftAbsicherungen(vp))
                {
                    BT_DruckInfoErweitert druckInfo = null;

                    // The heading is chosen in this order: BieneMaja with TarifEndung(..., 1) == 6
                    // gives A.ZVS0.3 (301), any other BieneMaja gives A.ZVS0.4 (302), and all
                    // other products give A.ZVS0.1 (300).
                    if (_prod.GetHauptVersicherung().IstBieneMaja() && TarifEndung(_prod.GetHauptVersicherung(), 1) == 6)
                    {
                        druckInfo = new BT_DruckInfoErweitert("A.ZVS0.3")
                        {
                            VariantenNrInReport = 301,
                            Abstand = BT_BausteinAbstand.EineZeile,
                            ErsterBausteinInGruppe = true,
                            AnGruppeAnhaengen = true,
                            ZusatzInfo = BT_BausteinZusatzInfo.MitSonderzeilenAbstand
                        }
                        ;
                    }
                    else if (_prod.GetHauptVersicherung().IstBieneMaja())
                    {
                        druckInfo = new BT_DruckInfoErweitert("A.ZVS0.4")
                        {
                            VariantenNrInReport = 302,
                            Abstand = BT_BausteinAbstand.EineZeile,
                            ErsterBausteinInGruppe = true,
                            AnGruppeAnhaengen = true,
                            ZusatzInfo = BT_BausteinZusatzInfo.MitSonderzeilenAbstand
                        }
                        ;
                    }
                    else
                    {
                        druckInfo = new BT_DruckInfoErweitert("A.ZVS0.1")
                        {
                            VariantenNrInReport = 300,
                            Abstand = BT_BausteinAbstand.EineZeile,
                            ErsterBausteinInGruppe = true,
                            AnGruppeAnhaengen = true,
                            ZusatzInfo = BT_BausteinZusatzInfo.MitSonderzeilenAbstand
                        }
                        ;
                    }

                    if (_fuss != null)
                    {
                        druckInfo.FussBaustein = _fuss;
                    }
                    // die Erwerbsminderungsabsicherungszusatzversicherung kann Textbausteine mit Brutto- und Nettoangaben haben
                    if (_prod.IstBav())
                    {
                        // For bAV products, row 1 of the heading block is deleted.
                        druckInfo.AddDeleteZeile(1, 1);
                    }

                    // The heading carries the person's name from NamensString(true), and it is
                    // appended before any detail blocks.
                    druckInfo.VariablenListe.Add(new BT_DruckVarWert("Name", vp.NamensString(true)));
                    m_variantenListe.Add(druckInfo);
                    // Each call below receives the same product, person, footer and flag. ABU1
                    // also gets 1 here and 2 for the co-insured person.
                    bSeparatorSchreiben = true;

                    // alle Bausteine der   BU und BUZ und UfB und UB
                    AnhaengenBausteinBT000_100_ABU1(_prod, vp, ref bSeparatorSchreiben, _fuss, 1);

                    // StandardSchutz und StandardSchutzRZ und HeimPflegeRZ 
                    AnhaengenBausteinBT000_100_ASH1(_prod, vp, ref bSeparatorSchreiben, _fuss);
                    // The order of these calls sets the order of their blocks in m_variantenListe.
                    AnhaengenBausteinBT000_100_ASHRZ1(_prod, vp, ref bSeparatorSchreiben, _fuss);
                    AnhaengenBausteinBT000_100_AUZ1(_prod, vp, ref bSeparatorSchreiben, _fuss);

                    // eine Rente und eine ZusatzRente
                    AnhaengenBausteinBT000_100_ARZ1(_prod, vp, ref bSeparatorSchreiben, _fuss);

                    // eine temporäre Rente und eine temporäre ZusatzRente
                    AnhaengenBausteinBT000_100_ATZ1(_prod, vp, ref bSeparatorSchreiben, _fuss);
                }
            }

            // The co-insured section always uses heading A.ZVS0b.1 (305), without the BieneMaja
            // variants.
            if (vp2 != null)
            {
                if (_prod.HatArbeitskraftAbsicherungen(vp2))
                {
                    // Teil der mitversicherten Person
                    BT_DruckInfoErweitert druckInfo = null;

                    // Same settings as the main insured heading: one line of spacing, the start of
                    // a group, and special line spacing.
                    druckInfo = new BT_DruckInfoErweitert("A.ZVS0b.1")
                    {
                        VariantenNrInReport = 305,
                        Abstand = BT_BausteinAbstand.EineZeile,
                        ErsterBausteinInGruppe = true,
                        AnGruppeAnhaengen = true,
                        ZusatzInfo = BT_BausteinZusatzInfo.MitSonderzeilenAbstand
                    }
                    ;

                    if (_fuss != null)
                    {
                        druckInfo.FussBaustein = _fuss;
                    }
                    // die  Erwerbsminderungsabsicherungszusatzversicherung kann Textbausteine mit Brutto- und Nettoangaben haben
                    if (_prod.IstBav())
                    {
                        druckInfo.AddDeleteZeile(1, 1);
                    }

                    // The co-insured heading carries vp2's name and is appended before that
                    // person's detail blocks.
                    druckInfo.VariablenListe.Add(new BT_DruckVarWert("Name", vp2.NamensString(true)));
                    m_variantenListe.Add(druckInfo);
                    bSeparatorSchreiben = true;

                    // alle Bausteine der   BU und BUZ und UfB und UB
                    AnhaengenBausteinBT000_100_ABU1(_prod, vp2, ref bSeparatorSchreiben, _fuss, 2);

                    // StandardSchutz und StandardSchutzRZ und HeimPflegeRZ 
                    AnhaengenBausteinBT000_100_ASH1(_prod, vp2, ref bSeparatorSchreiben, _fuss);
                    // Same sequence as for the main insured person, now for vp2.
                    AnhaengenBausteinBT000_100_ASHRZ1(_prod, vp2, ref bSeparatorSchreiben, _fuss);
                    AnhaengenBausteinBT000_100_AUZ1(_prod, vp2, ref bSeparatorSchreiben, _fuss);

                    // eine Rente und eine ZusatzRente
                    AnhaengenBausteinBT000_100_ARZ1(_prod, vp2, ref bSeparatorSchreiben, _fuss);

                    // eine temporäre Rente und eine temporäre ZusatzRente
                    AnhaengenBausteinBT000_100_ATZ1(_prod, vp2, ref bSeparatorSchreiben, _fuss);
                }
            }
        }
    }
}
