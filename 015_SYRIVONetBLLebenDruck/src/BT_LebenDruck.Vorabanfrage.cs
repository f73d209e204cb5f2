/*
 * Builds the print layout of a Vorabanfrage document by appending report blocks with their
 * variable values to the shared m_variantenListe, in the order they are meant to appear. It adds
 * logos and fixed header blocks, then the insured person's gender, birth date and occupation, then
 * one section per qualifying life product, then the yes/no and other health questions taken from
 * the insured person's risk check, and finally a closing block and an additional form. Missing
 * personal data is not dropped: it is printed as an empty field that is kept as a form field.
 * Whether the output is an eQuote decides how the health-question blocks are grouped and where the
 * table header goes.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SYRIVO.Net.BL.BasisDruck;
using SYRIVO.Net.BL.Basis;

using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Zendelio.Leben;

using SYRIVO.Net.BL.LebenBasis;

using SYRIVO.Net.Global;
using SYRIVO.Net.BL.VersorgungBasis;
using SYRIVO.Net.BL.Benutzerverwaltung;

using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;
using BT_Risikopruefung = SYRIVO.Net.DM.Bipro.Leben.BT_Risikopruefung;

namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck : BT_LebenBasis
    {
        /// <summary>
        /// The result is left in m_variantenListe rather than returned, and the VariantenNrInReport
        /// values 10, 20, 30, 100, 110 and 120 rise in the same order as the blocks are added.
        /// </summary>
        public void Vorabanfrage()
        {
            AllgemeinDruckFormulare.AnhaengenLogos(_hvProd, ref m_variantenListe, this.Daten.Vermittler, true);
            m_variantenListe.Add(new BT_DruckInfo("0_001A000") { VariantenNrInReport = 10, ElmevexName = "Vorabanfrage.elmevex" });
            this.LiefereBaustein_BT000_100_A002(_hvProd);

            {
                // A null Antragsdatum_Datum or Vorabanfrage becomes an empty string, so the block
                // always carries both variables.
                List<BT_DruckVarWert> vars = new List<BT_DruckVarWert>()
                {
                    new BT_DruckVarWert("VorabDatum", this.Antrag.Antragsdatum_Datum ?? string.Empty),
                    new BT_DruckVarWert("VorabID", this.Antrag.Vorabanfrage ?? string.Empty),
                    new BT_DruckVarWert("quelle", this.LiefereVariableQuelleRisikopruefung(true))
                };
                m_variantenListe.Add(new BT_DruckInfo("0_002A000", vars) { VariantenNrInReport = 20, ElmevexName = "Vorabanfrage.elmevex" });
            }

            {
                List<BT_DruckVarWert> vars = new List<BT_DruckVarWert>();

                BT_Person zuVP = this.VersichertePerson;
                // The ticked gender gets 1 and the other gets 0, and both share the field name
                // VA_KGeschlechtVP. A Geschlecht that is neither Maennlich_1 nor Weiblich_2 falls
                // through the switch and adds no gender variable at all, whereas a missing person
                // or gender takes the else branch.
                if (zuVP != null && zuVP.Geschlecht != null)
                {
                    switch (zuVP.Geschlecht)
                    {
                        case BT_ST_Geschlecht.Maennlich_1:
                            vars.Add(new BT_DruckVarWert("KMann", 1) { Checkbox = true, FeldName = "VA_KGeschlechtVP" });
                            vars.Add(new BT_DruckVarWert("KFrau", 0) { Checkbox = true, FeldName = "VA_KGeschlechtVP" });
                            break;

                        case BT_ST_Geschlecht.Weiblich_2:
                            vars.Add(new BT_DruckVarWert("KFrau", 1) { Checkbox = true, FeldName = "VA_KGeschlechtVP" });
                            vars.Add(new BT_DruckVarWert("KMann", 0) { Checkbox = true, FeldName = "VA_KGeschlechtVP" });
                            break;
                    }
                }
                else
                {
                    // With no person or no gender, both boxes stay unticked and
                    // FormularfeldBleiben is set on both of them.
                    vars.Add(new BT_DruckVarWert("KMann", 0) { Checkbox = true, FeldName = "VA_KGeschlechtVP", FormularfeldBleiben = true });
                    vars.Add(new BT_DruckVarWert("KFrau", 0) { Checkbox = true, FeldName = "VA_KGeschlechtVP", FormularfeldBleiben = true });
                }

                if (zuVP != null && !string.IsNullOrWhiteSpace(zuVP.Geburtsdatum_Datum))
                {
                    vars.Add(new BT_DruckVarWert("GebDat", zuVP.Geburtsdatum_Datum));
                }
                else
                {
                    // A null, empty or whitespace birth date yields an empty value with
                    // FormularfeldBleiben, width 480 and its own field name. Beruf below follows
                    // the same pattern with width 1330.
                    vars.Add(new BT_DruckVarWert("GebDat", string.Empty) { FeldBreite = 480, FormularfeldBleiben = true, FeldName = "VA_GebDatVP" });
                }

                if (zuVP != null && zuVP.Berufstaetigkeit != null && !string.IsNullOrWhiteSpace(zuVP.Berufstaetigkeit.Beruf))
                {
                    vars.Add(new BT_DruckVarWert("Beruf", zuVP.Berufstaetigkeit.Beruf));
                }
                else
                {
                    vars.Add(new BT_DruckVarWert("Beruf", string.Empty) { FeldBreite = 1330, FormularfeldBleiben = true, FeldName = "VA_BerufVP" });
                }

                m_variantenListe.Add(new BT_DruckInfo("0_003A000", vars) { VariantenNrInReport = 30
                                                                         , Abstand = BT_BausteinAbstand.Mittel });
            }

            // Only products whose main insurance exists and has a non-blank Bezeichnung get a
            // section, which Produktausgabe appends.
            foreach (BT_Produkt p in this.TAA.GetLebenProdukte().Where(p => p.GetHauptVersicherung() != null
                                                                       && !string.IsNullOrWhiteSpace(p.GetHauptVersicherung().Bezeichnung)))
            {
                // This lookup does not depend on p, so the same junior elementary product, if
                // there is one, is renamed and then restored around each product's output.
                BT_Elementarprodukt _ep = this.TAA.GetLebenElementarProdukte().FirstOrDefault(_e => _e.IstJuniorSchutzBriefOhneVersorger());
       
                string name = "";
                if (_ep != null) {
                    name = _ep.Bezeichnung;
                    // The Bezeichnung is replaced by the enum member's name only while
                    // Produktausgabe runs, and the previous name is kept in name.
                    _ep.Bezeichnung = BT_EnumProdukteVorabanfrage.JuniorSchutzBriefOhneVersorger.ToString();
                }

                this.Produktausgabe(p);

                // If the first elementary product's name contains "Berufsunfähigkeit", the Kranken
                // product from TAA, when present, gets its own section directly after this
                // product.
                if (p.Elementarprodukt[0].Bezeichnung != null
                    && p.Elementarprodukt[0].Bezeichnung.Contains("Berufsunfähigkeit"))
                {
                    // #5465: BUZ 2 Produkte (mit geänderter Vorabanfrage)

                    BT_KrankenProdukt bu2produkt = this.TAA.GetKrankenProdukt();
                    if (bu2produkt != null)
                    {
                        this.Produktausgabe(bu2produkt);
                    }
                }

                // Name wieder zurück ändern, falls verändert wurde
                if (!string.IsNullOrEmpty(name))
                {
                    // This writes the saved name held in name back, so the original Bezeichnung
                    // is restored; the block runs only when the saved name was non-empty.
                    _ep.Bezeichnung = name;
                }

            }

            // JA-/Nein-Fragen
            BT_Risikopruefung rPruef = this.VersichertePerson != null ? this.VersichertePerson.ZusaetzlichePartnerdaten.OfType<BT_Risikopruefung>().FirstOrDefault() : null;
            // Both stay null when there is no risk check or it has no question complexes, and the
            // code below treats null as nothing to print.
            BT_Fragenkomplex fkJNSonstigen = null;
            BT_Fragenkomplex fkOhneJNSonstigen = null;
            if (rPruef != null && rPruef.Fragenkomplex != null && rPruef.Fragenkomplex.Count > 0)
            {
                // Splits the Sonstige questions of rPruef into the yes/no part and the rest, which
                // are returned through the out parameters.
                AllgemeinDruckFormulare.liefereZerlegtenFragenkomplex(rPruef,
                    BT_EnumFragenkomplexArtErweitert.Sonstige, 
                    out fkJNSonstigen, 
                    out fkOhneJNSonstigen);
            }

            List<BT_DruckInfo> JNListe = new List<BT_DruckInfo>();
            bool notShowHeader = false;
            // Null complexes are replaced by empty ones so that HatJaNeinFragen always gets an
            // object. hasJNFragen is true if either part has yes/no questions.
            bool hasJNFragen =
                    BT_LebenBasis.HatJaNeinFragen(fkJNSonstigen ?? new BT_Fragenkomplex())
                    || BT_LebenBasis.HatJaNeinFragen(fkOhneJNSonstigen ?? new BT_Fragenkomplex());
            bool isEQuote = this.IstEQuot();
            BT_DruckInfo tableHeaderInfo = null;
            // The table header block 0_011A000 exists only when there are yes/no questions.
            // Otherwise tableHeaderInfo stays null, and both question outputs below receive null.
            if (hasJNFragen)
            {
                tableHeaderInfo = new BT_DruckInfo("0_011A000")
                {
                    VariantenNrInReport = 110,
                    ElmevexName = "Vorabanfrage.elmevex"
                };
            }

            if (fkJNSonstigen != null)
            {
                // Bezeichnung is cleared on the complex object itself before it is printed.
                fkJNSonstigen.Bezeichnung = null;
                // The header block is passed only for an eQuote. Otherwise the resulting blocks
                // are attached to varG's group below.
                AllgemeinDruckFormulare.AusgebenGesundheitsfragen(fkJNSonstigen, ref notShowHeader, null,
                                                                                isEQuote? tableHeaderInfo : null,
                                                                        ref JNListe, false,true);
            }
            List<BT_DruckVarWert> _pVars = new List<BT_DruckVarWert>()
                {
                    new BT_DruckVarWert("GebDat", this.VersichertePerson==null?string.Empty: this.VersichertePerson.Geburtsdatum_Datum??string.Empty)
                };
            // For non-eQuote output, this block starts a group that the yes/no blocks added after
            // it attach to. For an eQuote it stands alone.
            BT_DruckInfoGruppen varG =
                new BT_DruckInfoGruppen("0_010A000", _pVars)
                {
                    VariantenNrInReport = 100,
                    Abstand = BT_BausteinAbstand.Gross,
                    ErsterBausteinInGruppe = !isEQuote,
                    AnGruppeAnhaengen = !isEQuote
                };

            // Without yes/no questions, the group gets a JaNein element marked
            // MitGesundheitspruefung with DeleteObj set.
            if (!hasJNFragen)
            {
                varG.AddGruppeelemente(new BT_DruckInfoErweitert("JaNein") { ZusatzInfo = BT_BausteinZusatzInfo.MitGesundheitspruefung, DeleteObj = true }); // BT070003003
            }

            m_variantenListe.Add(varG);

            if (JNListe.Any())
            {
                // Each block is reset to attach to the group with no first or last flag, and only
                // then is the final block marked as last. The reset must come first or it would
                // clear that mark again. For example, three blocks end with
                // LetzterBausteinInGruppe false, false, true.
                if (!isEQuote)
                {
                    JNListe.ForEach(a => { a.ErsterBausteinInGruppe = false; });
                    JNListe.ForEach(a => { a.LetzterBausteinInGruppe = false; });
                    JNListe.ForEach(a => { a.AnGruppeAnhaengen = true; });
                    JNListe.Last().LetzterBausteinInGruppe = true;
                }
                m_variantenListe.AddRange(JNListe);
                // The first call may have changed notShowHeader through ref, so it is reset to
                // make the next call start with false.
                notShowHeader = false;
            }

            // Ohne JA-/Nein-Fragen
            if (fkOhneJNSonstigen != null && fkOhneJNSonstigen.Element.Any())
            {
                // A fresh list is used so that the blocks already added to m_variantenListe are
                // not appended a second time.
                JNListe = new List<BT_DruckInfo>();
                AllgemeinDruckFormulare.AusgebenGesundheitsfragen(fkOhneJNSonstigen, ref notShowHeader, null,
                                                                tableHeaderInfo,
                                                                ref JNListe, false, false);
                if (JNListe.Any())
                {
                    // Only the first block flagged as last in its group gets tableHeaderInfo as
                    // TabellenKopf, and that value is null when there are no yes/no questions.
                    if (JNListe.Any(i => i.LetzterBausteinInGruppe == true)) // BT070003003
                    {
                        JNListe.First(i => i.LetzterBausteinInGruppe == true).TabellenKopf = tableHeaderInfo;
                    }
                    m_variantenListe.AddRange(JNListe);
                }
            }

            // The closing block follows all the question blocks.
            m_variantenListe.Add(new BT_DruckInfo("0_012A000") { VariantenNrInReport = 120, ElmevexName = "Vorabanfrage.elmevex" });
            
            // Appends the additional form for the application and the insured person to the same
            // list, after the closing block.
            AllgemeinDruckFormulare.AusgebenZusatzformular(this.Antrag, null, 
                                                                   this.VersichertePerson, 
                                                                   ref m_variantenListe, false);
        }
    }
}
