/*
 * Builds the print blocks (BT_DruckInfo) for the header, intermediary and bAV sections of a life
 * insurance application, each with its list of named BT_DruckVarWert values. Each method picks a
 * report variant from the product type (bAV or not, Durchfuehrungsweg, liquidation insurance,
 * staff tariff) and fills that variant's variables from shared class state: PartnerListe,
 * VersicherungsNehmer, Daten.Vermittler, TAA and the _antragCloud flag.
 * LiefereBaustein_BT000_100_A001 returns its block to the caller, while A002, A003a and A003b
 * append theirs to the shared m_variantenListe, so the order in which callers invoke them sets the
 * order of the blocks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.VersorgungBasis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio;
using SYRIVO.Net.DM.Zendelio.Leben;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck : BT_LebenBasis
    {

        #region Inidividuell LebenDruck

        /// <summary>
        /// Baustein: Kopfdaten
        /// </summary>
        public BT_DruckInfo LiefereBaustein_BT000_100_A001(BT_Produkt _prod)
        {
            // infAntrag is assigned in both branches of the next if, so it is always set before
            // the variable list is attached at the end.
            BT_DruckInfo infAntrag;
            var varListeBaustein = new List<BT_DruckVarWert>();

            // A null product falls into the non-bAV branch. The same test is repeated further
            // down: this pass picks the variant and the "Antrag" caption, and the later pass fills
            // name and birth date.
            if (_prod != null && _prod.IstBav())
            {
                // bAV header variant; only this branch adds an "Antrag" variable, so the non-bAV
                // list never contains one.
                infAntrag = new BT_DruckInfo("0_A001_B")
                {
                    VariantenNrInReport = 19,
                    ZusatzInfo = BT_BausteinZusatzInfo.MitFormularNr,
                    FussAusgabe = BT_BausteinFussAusgeben.Pflicht,
                    ElmevexName = "BT_Leben_G.elmevex"
                };
                // The caption depends on the Durchfuehrungsweg. Any value not listed here, such as
                // a Unterstuetzungskasse, gets the generic caption in the final else.
                if (_prod.BAV.Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Direktversicherung)
                    varListeBaustein.Add(new BT_DruckVarWert("Antrag", "DV-Antrag von Antragsteller/versicherter Person"));
                else if (_prod.BAV.Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Pensionskasse)
                    varListeBaustein.Add(new BT_DruckVarWert("Antrag", "PK-Antrag von Antragsteller/versicherter Person"));
                else if (_prod.BAV.Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Pensionsfonds)
                    varListeBaustein.Add(new BT_DruckVarWert("Antrag", "PF-Antrag von Antragsteller/versicherter Person"));
                else if (_prod.BAV.Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.vertrag_versorgungsberechtigter)
                    varListeBaustein.Add(new BT_DruckVarWert("Antrag", "Anmeldung des Versorgungsberechtigten/\nversicherte Person"));
                else
                    varListeBaustein.Add(new BT_DruckVarWert("Antrag", "Antrag von Antragsteller/versicherter Person"));
            }
            else
            {
                // Non-bAV header variant, which uses no "Antrag" variable.
                infAntrag = new BT_DruckInfo("0_100A001")
                {
                    VariantenNrInReport = 7,
                    ZusatzInfo = BT_BausteinZusatzInfo.MitFormularNr,
                    FussAusgabe = BT_BausteinFussAusgeben.Pflicht,
                    ElmevexName = "BT_Leben_G.elmevex"
                };
            }

            if (_prod != null && _prod.IstBav())
            {
                //Name VN und Geburtsdatum
                var p = _prod.GetVersichertePersonHV(PartnerListe);
                if (p != null)
                {
                    // A blank name produces an empty NameVN field 810 wide. It stays a form field
                    // unless _antragCloud is set.
                    if (string.IsNullOrWhiteSpace(p.NamensString(true)))
                        varListeBaustein.Add(new BT_DruckVarWert("NameVN", "") { FormularfeldBleiben = !_antragCloud, FeldBreite = 810 } );
                    else
                        varListeBaustein.Add(new BT_DruckVarWert("NameVN", p.NamensString(true)));

                    if (p.Geburtsdatum_DateTime != null)
                    {
                        // The date is printed as day.month.year, so 3 March 1970 becomes
                        // "03.03.1970". A missing date gives an empty GebDat.
                        varListeBaustein.Add(new BT_DruckVarWert("GebDat", p.Geburtsdatum_DateTime.Value.ToString("dd.MM.yyyy")));
                    }
                    else
                    {
                        varListeBaustein.Add(new BT_DruckVarWert("GebDat", ""));
                    }
                }
                else
                {
                    // Without a person, both variables are still added, so every bAV header
                    // carries NameVN and GebDat.
                    varListeBaustein.Add(new BT_DruckVarWert("NameVN", "") { FormularfeldBleiben = !_antragCloud, FeldBreite = 810 } );
                    varListeBaustein.Add(new BT_DruckVarWert("GebDat", ""));
                }
            }
            else
            {
                //Name VN und Geburtsdatum
                if (VersicherungsNehmer != null)
                {
                    // A legal person has no birth date, so GebDat is always empty here.
                    if (VersicherungsNehmer is BT_JuristischePerson)
                    {
                        varListeBaustein.Add(new BT_DruckVarWert("NameVN", VersicherungsNehmer.NamensString(true)));
                        varListeBaustein.Add(new BT_DruckVarWert("GebDat", ""));
                    }
                    else if (VersicherungsNehmer is BT_Person)
                    {
                        // The name and date are read through VersicherungsNehmerAlsPerson. If
                        // VersicherungsNehmer is neither a BT_JuristischePerson nor a BT_Person,
                        // neither variable is added.
                        varListeBaustein.Add(new BT_DruckVarWert("NameVN", VersicherungsNehmerAlsPerson.NamensString(true)));
                        if (VersicherungsNehmerAlsPerson.Geburtsdatum_DateTime != null)
                        {
                            varListeBaustein.Add(new BT_DruckVarWert("GebDat", VersicherungsNehmerAlsPerson.Geburtsdatum_DateTime.Value.ToString("dd.MM.yyyy")));
                        }
                        else
                        {
                            varListeBaustein.Add(new BT_DruckVarWert("GebDat", ""));
                        }
                    }

                }
                else
                {
                    varListeBaustein.Add(new BT_DruckVarWert("NameVN", ""));
                    varListeBaustein.Add(new BT_DruckVarWert("GebDat", ""));
                }
            }

            //Variablenliste hinzufügen
            infAntrag.VariablenListe = varListeBaustein;

            // The block is returned, not added to m_variantenListe, so the caller decides where
            // the header goes.
            return infAntrag;
        }

        /// <summary>
        /// Baustein: Abschluss Inkasso Mitarbeiter Antragsnummer
        /// </summary>
        public void LiefereBaustein_BT000_100_A002(BT_Produkt _prod)
        {
            // The "as" cast yields null when TAA is not a BT_Antrag. Both later uses check for
            // null: antragsnummer takes the empty branch and webid is left empty.
            BT_Antrag prodAktuell = TAA as BT_Antrag;

            var bausteinAbschluss = new BT_DruckInfo("0_100A002")
            {
                VariantenNrInReport = 2,
                Abstand = BT_BausteinAbstand.KeinAbstand,
                ElmevexName = "BT_Leben_G.elmevex"
            };

            var varListeBaustein = new List<BT_DruckVarWert>();

            // Pk-Mitarbeitertarif ohne Vermittlerdaten
            if (_prod != null && _prod.IstPensionskasse() && _prod.IstMitarbeiterTarif())
            {
                // A Pensionskasse staff tariff prints no intermediary data: every field is empty
                // except inkasso, which gets a fixed value. These empty values set no FeldBreite
                // or FormularfeldBleiben.
                varListeBaustein.Add(new BT_DruckVarWert("abschluss", ""));
                varListeBaustein.Add(new BT_DruckVarWert("inkasso", "95801002"));
                varListeBaustein.Add(new BT_DruckVarWert("betreuung", ""));
                varListeBaustein.Add(new BT_DruckVarWert("auswerter", ""));
                varListeBaustein.Add(new BT_DruckVarWert("mitarbeiter", ""));
                varListeBaustein.Add(new BT_DruckVarWert("antragsnummer", ""));
            }
            // alle anderen
            else
            {
                // Only the first Vermittler is read, and only if it has Niederlassungsdaten. The
                // fields below follow one pattern: an empty value gives an empty field with
                // FormularfeldBleiben true, and a filled value keeps the field open only when
                // _antragCloud is set.
                if (Daten.Vermittler != null && Daten.Vermittler.FirstOrDefault() != null && Daten.Vermittler.FirstOrDefault().Niederlassungsdaten != null)
                {
                    // Abschluss
                    if (String.IsNullOrEmpty(Daten.Vermittler.FirstOrDefault().VermittlernummerVU))
                        varListeBaustein.Add(new BT_DruckVarWert("abschluss", "") { FeldBreite = 250, FormularfeldBleiben = true });
                    else
                        varListeBaustein.Add(new BT_DruckVarWert("abschluss", Daten.Vermittler.FirstOrDefault().VermittlernummerVU) { FeldBreite = 250, FormularfeldBleiben = _antragCloud });


                    // Neu für Liquidationsversicherung
                    if (_prod != null && _prod.IstLiquidationsversicherung())
                        varListeBaustein.Add(new BT_DruckVarWert("inkasso", "610.01.0009"));
                    else
                    {
                        // This path runs only for products that are not liquidation insurance,
                        // which get a fixed inkasso value just above. Otherwise inkasso comes from
                        // the branch data.
                        if (String.IsNullOrEmpty(Daten.Vermittler.FirstOrDefault().Niederlassungsdaten.Inkasso))
                            varListeBaustein.Add(new BT_DruckVarWert("inkasso", "") { FeldBreite = 250, FormularfeldBleiben = true });
                        else
                            varListeBaustein.Add(new BT_DruckVarWert("inkasso", Daten.Vermittler.FirstOrDefault().Niederlassungsdaten.Inkasso) { FeldBreite = 250, FormularfeldBleiben = _antragCloud });
                    }

                    // betreuung and abschluss use width 250.
                    if (String.IsNullOrEmpty(Daten.Vermittler.FirstOrDefault().Niederlassungsdaten.Betreuung))
                        varListeBaustein.Add(new BT_DruckVarWert("betreuung", "") { FeldBreite = 250, FormularfeldBleiben = true });
                    else
                        varListeBaustein.Add(new BT_DruckVarWert("betreuung", Daten.Vermittler.FirstOrDefault().Niederlassungsdaten.Betreuung) { FeldBreite = 250, FormularfeldBleiben = _antragCloud });

                    // auswerter uses the narrower width 170.
                    if (String.IsNullOrEmpty(Daten.Vermittler.FirstOrDefault().Niederlassungsdaten.Auswerter))
                        varListeBaustein.Add(new BT_DruckVarWert("auswerter", "") { FeldBreite = 170, FormularfeldBleiben = true });
                    else
                        varListeBaustein.Add(new BT_DruckVarWert("auswerter", Daten.Vermittler.FirstOrDefault().Niederlassungsdaten.Auswerter) { FeldBreite = 170, FormularfeldBleiben = _antragCloud });

                    // mitarbeiter takes the first available value, in this order:
                    // MitarbeiterNrTemp, then VermittlernummerVM. For example, with no temporary
                    // number and VermittlernummerVM "123", the field shows "123" unless the check
                    // below applies.
                    if (String.IsNullOrEmpty(Daten.Vermittler.FirstOrDefault().Niederlassungsdaten.MitarbeiterNrTemp))
                    {
                        if (String.IsNullOrEmpty(Daten.Vermittler.FirstOrDefault().VermittlernummerVM))
                            varListeBaustein.Add(new BT_DruckVarWert("mitarbeiter", "") { FeldBreite = 280, FormularfeldBleiben = true });
                        else
                        {
                            // When HatVermittlerBesonderesPasswortFuerEntwickler is true,
                            // VermittlernummerVM is not printed and the field is left empty and
                            // fillable.
                            if (Daten.HatVermittlerBesonderesPasswortFuerEntwickler())
                                varListeBaustein.Add(new BT_DruckVarWert("mitarbeiter", "") { FeldBreite = 280, FormularfeldBleiben = true });
                            else
                                varListeBaustein.Add(new BT_DruckVarWert("mitarbeiter", Daten.Vermittler.FirstOrDefault().VermittlernummerVM) { FeldBreite = 280, FormularfeldBleiben = _antragCloud });
                        }
                    }
                    else
                        varListeBaustein.Add(new BT_DruckVarWert("mitarbeiter", Daten.Vermittler.FirstOrDefault().Niederlassungsdaten.MitarbeiterNrTemp) { FeldBreite = 280, FormularfeldBleiben = _antragCloud });

                    // antragsnummer is the AktenzeichenVM of the current application. A missing
                    // application or a blank reference leaves an empty fillable field.
                    if (prodAktuell != null && !string.IsNullOrWhiteSpace(prodAktuell.AktenzeichenVM))
                        varListeBaustein.Add(new BT_DruckVarWert("antragsnummer", prodAktuell.AktenzeichenVM) { FeldBreite = 280, FormularfeldBleiben = _antragCloud });
                    else
                        varListeBaustein.Add(new BT_DruckVarWert("antragsnummer", "") { FeldBreite = 280, FormularfeldBleiben = true });
                }
                else
                {
                    // Leerwerte für Vermittlerdaten
                    varListeBaustein.Add(new BT_DruckVarWert("betreuung", "") { FeldBreite = 270, FormularfeldBleiben = true });
                    // Fallback when no usable intermediary data exists: all six fields are empty
                    // and fillable. Their widths (270, 200, 310) differ from those used when data
                    // is present.
                    varListeBaustein.Add(new BT_DruckVarWert("abschluss", "") { FeldBreite = 270, FormularfeldBleiben = true });
                    varListeBaustein.Add(new BT_DruckVarWert("auswerter", "") { FeldBreite = 200, FormularfeldBleiben = true });
                    varListeBaustein.Add(new BT_DruckVarWert("inkasso", "") { FeldBreite = 270, FormularfeldBleiben = true });
                    varListeBaustein.Add(new BT_DruckVarWert("mitarbeiter", "") { FeldBreite = 310, FormularfeldBleiben = true });
                    varListeBaustein.Add(new BT_DruckVarWert("antragsnummer", "") { FeldBreite = 310, FormularfeldBleiben = true });
                }
            }

            // webid/consumerkey
            if (prodAktuell == null || String.IsNullOrWhiteSpace(prodAktuell.ConsumerKey))
                varListeBaustein.Add(new BT_DruckVarWert("webid", ""));
            else
                varListeBaustein.Add(new BT_DruckVarWert("webid", prodAktuell.ConsumerKey));

            // webid was appended after the branch above, so it is set in every case, including the
            // staff tariff.
            bausteinAbschluss.VariablenListe = varListeBaustein;

            // The block is appended to the shared list instead of being returned.
            m_variantenListe.Add(bausteinAbschluss);
        }

        /// <summary>
        /// Baustein: Vermittler und VU-Informationen für bAV
        /// </summary>
        public void LiefereBausteinBT000_100_A003a(BT_Produkt _prod, BT_DruckInfo _druckInfFuss)
        {
            // bAV nur wenn nicht UKV
            if (_prod.IstBav() && !_prod.IstUnterstuetzungskasse())
            {
                //dieser Baustein kann auch im Report stehen
                BT_DruckInfo infObjekt;
                //Wenn Auslagerung dann einen anderen Variantenbaustein liefern
                if (_prod.BAV.Zusage != null && _prod.BAV.Zusage.Auslagerung != null)
                {
                    // An existing Auslagerung on the Zusage selects variant 3_100A3a3. Otherwise
                    // 3_100A3a1 is used. Both variants open a group with ErsterBausteinInGruppe
                    // and carry the passed footer. A non-bAV product or a Unterstuetzungskasse
                    // adds nothing.
                    infObjekt = new BT_DruckInfo("3_100A3a3")
                    {
                        VariantenNrInReport = 4006,
                        Abstand = BT_BausteinAbstand.KeinAbstand,//kann auch im Report stehen, daher kein Einrückung
                        AnGruppeAnhaengen = true, //wird hier gleich angehängt
                        ErsterBausteinInGruppe = true,
                        FussBaustein = _druckInfFuss
                    };
                }
                else
                {
                    infObjekt = new BT_DruckInfo("3_100A3a1")
                    {
                        VariantenNrInReport = 4005,
                        Abstand = BT_BausteinAbstand.KeinAbstand,//kann auch im Report stehen, daher kein Einrückung
                        AnGruppeAnhaengen = true,//wird hier gleich angehängt
                        ErsterBausteinInGruppe = true,
                        FussBaustein = _druckInfFuss
                    };
                }

                // Textvariablen
                infObjekt.VariablenListe.Add(new BT_DruckVarWert("BT000_100_A15", LiefereVariableBT000_100_A15(_prod)));

                //Finanzierungsform
                if (_prod.BAV.Finanzierungsform == BT_ST_Finanzierungsform.Entgeldumwandlung)
                {
                    // Z49 describes who finances the contract. Like A15 above, it is filled before
                    // the block is added to the list.
                    infObjekt.VariablenListe.Add(new BT_DruckVarWert("BT000_100_Z49", "Arbeitnehmerfinanziert (Entgeltumwandlung)"));
                }
                else if (_prod.BAV.Finanzierungsform == BT_ST_Finanzierungsform.Arbeitgeberfinanziert)
                {
                    // Employer-financed contracts print only "Arbeitgeberfinanziert".
                    infObjekt.VariablenListe.Add(new BT_DruckVarWert("BT000_100_Z49", "Arbeitgeberfinanziert"));
                }
                else if (_prod.BAV.Finanzierungsform == BT_ST_Finanzierungsform.Mischfinanziert)
                {
                    // Mixed financing names both employee and employer.
                    infObjekt.VariablenListe.Add(new BT_DruckVarWert("BT000_100_Z49", "Arbeitnehmer- und Arbeitgeberfinanziert (Mischfinanzierung)"));
                }
                else
                {
                    // Any other Finanzierungsform leaves Z49 empty rather than omitting the
                    // variable.
                    infObjekt.VariablenListe.Add(new BT_DruckVarWert("BT000_100_Z49", ""));
                }

                // Bausteinliste hinzufügen
                m_variantenListe.Add(infObjekt);

                // The A16 block is attempted right after this one, with this block's footer. If
                // AnhaengenBausteinBT000_A100_A16 returns false, no follow-up block was added, so
                // this block is marked as the last in its group.
                if (!AnhaengenBausteinBT000_A100_A16(_prod, _druckInfFuss, true, true))
                {
                    // The flag is set after the block was added to m_variantenListe.
                    infObjekt.LetzterBausteinInGruppe = true;
                }
            }
        }
        /// <summary>
        /// Adds one of three variants, each with the passed footer and no spacing, and only for bAV
        /// products that are a Direktversicherung or a Pensionskasse. Liquidation insurance is
        /// checked first, so it wins over the Mitarbeitertarif attribute.
        /// </summary>
        private void LiefereBausteinBT000_100_A003b(BT_Produkt _prod, BT_DruckInfo _druckInfFuss)
        {
            // Any other product, including non-bAV ones, returns without adding a block.
            if (!_prod.IstBav() || (!_prod.IstDirektversicherung() && !_prod.IstPensionskasse()))
            {
                //Abbruch, da nicht nötig
                return;
            }

            // Liquidation insurance gets variant 0_A21.3, whatever its FirmenProdukt attributes
            // are.
            if (_prod.IstLiquidationsversicherung())
            {
                BT_DruckInfo infObjekt = new BT_DruckInfo("0_A21.3")
                {
                    VariantenNrInReport = 297,
                    Abstand = BT_BausteinAbstand.KeinAbstand, //kann auch im Report stehen, daher kein Einrückung
                    FussBaustein = _druckInfFuss
                };
                m_variantenListe.Add(infObjekt);
            }
            else if (_prod.FirmenProdukt != null && _prod.FirmenProdukt.FirmenProduktAttribut != null &&
                _prod.FirmenProdukt.FirmenProduktAttribut.Contains(BT_ST_FirmenProduktAttribut.Mitarbeitertarif))
            {
                // The staff tariff is recognized here from the Mitarbeitertarif entry in
                // FirmenProduktAttribut, while A002 asks IstMitarbeiterTarif(). A missing
                // FirmenProdukt or attribute list falls through to the default variant.
                BT_DruckInfo infObjekt = new BT_DruckInfo("0_A21.2")
                {
                    VariantenNrInReport = 296,
                    Abstand = BT_BausteinAbstand.KeinAbstand, //kann auch im Report stehen, daher kein Einrückung
                    FussBaustein = _druckInfFuss
                };
                m_variantenListe.Add(infObjekt);
            }
            else
            {
                // Default variant 0_A21.1 for every other Direktversicherung or Pensionskasse
                // product.
                BT_DruckInfo infObjekt = new BT_DruckInfo("0_A21.1")
                {
                    VariantenNrInReport = 295,
                    Abstand = BT_BausteinAbstand.KeinAbstand, //kann auch im Report stehen, daher kein Einrückung
                    FussBaustein = _druckInfFuss
                };
                m_variantenListe.Add(infObjekt);
            }
        }
        #endregion
    }
}
