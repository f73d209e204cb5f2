/*
 * Builds the print blocks of a protection proposal for the insured person by appending descriptors
 * to the shared m_variantenListe, so the order of the Add calls is the order of the blocks.
 * AbsicherungsvorschlagSSH first appends logos and four header blocks, two of them from
 * LiefereBaustein_BT000_N1_DreadDisease and LiefereBaustein_BT304_N0HV. It then adds personal
 * data, an optional disability block, the proposal composition, contributions, a group opener and
 * a footer. Each block is chosen by a template id and a report variant number, and it is filled
 * with name/value pairs of formatted text. Most choices depend on the premium and SK flags of the
 * main insurance in _elProdHv.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisDruck;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.VersorgungBasis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Druck;

namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck : BT_LebenBasis
    {

        /// <summary>
        /// Erstellt die Druckbausteine des Absicherungsvorschlages für die versicherte Person:
        /// Logos, Kopfbausteine, persönliche Daten, Berufsunfähigkeitsabsicherung,
        /// Zusammensetzung des Vorschlages, Beiträge und Fußbaustein.
        /// </summary>
        public void AbsicherungsvorschlagSSH()
        {

            // The Bp lookup is only a fallback when the first lookup returns null. If both return
            // null, the occupational group suffix and the second block are left out.
            BT_ArbeitskraftAbsicherung berufsunfaehigkeitsabsicherung = _hvProd.GetBeitragsbefreiungB(insuredPerson);
            // ist eine Berufsunfähigkeitsabsicherung im Leistungsprodukt vorhanden?
            if (berufsunfaehigkeitsabsicherung == null)
            {
                // dann schauen, ob eventuell eine Arbeitsunfähigkeitsabsicherung vorhanden ist
                berufsunfaehigkeitsabsicherung = _hvProd.GetBeitragsbefreiungBp(insuredPerson);
            }

            _hvProd.GetBuzRenteROderRaOderRd(insuredPerson);


            // Tabellarische Darstellung
            AllgemeinDruckFormulare.AnhaengenLogos(_hvProd, ref m_variantenListe, this.Daten.Vermittler);
            // These header helpers append in call order, so reordering the calls reorders the top
            // of the printout.
            LiefereBaustein_BT000_N1_DreadDisease(_hvProd);
            LiefereBaustein_BT304_N0HV(_hvProd);
            LiefereBaustein_BT000_N1_BUZ(_hvProd);
            LiefereBaustein_BT000_N3();

            // *************************
            // Block 1: 
            BT_DruckInfoGruppen dig = new BT_DruckInfoGruppen("304_N002");
            dig.VariantenNrInReport = 13020;

            List<BT_DruckVarWert> variablenListe = new List<BT_DruckVarWert>();
            variablenListe.Add(new BT_DruckVarWert("Welcher", LiefereTextFuerWenDaten(insuredPerson)));
            // A missing birth date still adds Gebdat, with empty text, so the template always
            // receives the variable.
            variablenListe.Add(insuredPerson.Geburtsdatum_DateTime != null ? new BT_DruckVarWert("Gebdat", insuredPerson.Geburtsdatum_DateTime.Value.ToString("dd.MM.yyyy")) : new BT_DruckVarWert("Gebdat", ""));
            // Beruf
            String beruf = "";
            // Beruf stays empty when either the occupation record or its text is missing.
            if (insuredPerson.Berufstaetigkeit != null && insuredPerson.Berufstaetigkeit.Beruf != null)
            {
                beruf = insuredPerson.Berufstaetigkeit.Beruf;
            }
            // The group is added in parentheses, with a space only when a job text exists. For
            // example, job "Tischler" and group 2 give "Tischler (Berufsgruppe 2)", and no job
            // gives "(Berufsgruppe 2)".
            if (berufsunfaehigkeitsabsicherung != null && berufsunfaehigkeitsabsicherung.GetBerufsgruppe() != null)
            {
                if (!String.IsNullOrWhiteSpace(beruf))
                {
                    beruf += " ";
                }

                beruf += "(Berufsgruppe ";
                beruf += berufsunfaehigkeitsabsicherung.GetBerufsgruppe();
                beruf += ")";
            }


            variablenListe.Add(new BT_DruckVarWert("Beruf", beruf));


            // bei versicherte Person und 304 gibt es nur die verkürzte Selbstauskunft Beruf. Daher ist auch nicht die vollständige 
            // Selbstauskunft vorhanden.
            String Stellung = BerufsStandScoringfragen(insuredPerson, false);
            variablenListe.Add(new BT_DruckVarWert("Stellung", Stellung));

            // als erstes suchen wir nach einer Risk-Information
            var risk = insuredPerson.ZusaetzlichePartnerdaten.OfType<BT_Risiko>().FirstOrDefault();
            // Only the first BT_Risiko in the additional partner data is used. No entry, or an
            // unset smoker flag, adds an empty RaucherJN, so no smoker status is printed.
            if (risk != null && risk.Nichtraucher != null)
            {
                variablenListe.Add(risk.Nichtraucher == true ? new BT_DruckVarWert("RaucherJN", "Nichtraucher") : new BT_DruckVarWert("RaucherJN", "Raucher"));
            }
            else
            {
                variablenListe.Add(new BT_DruckVarWert("RaucherJN", ""));
            }

            // Missing start or end dates print a placeholder text, unlike Gebdat, which prints
            // empty text.
            variablenListe.Add(_elProdHv.Beginn_DateTime == null
                ? new BT_DruckVarWert("VBeginn", "<nicht vorhanden>")
                : new BT_DruckVarWert("VBeginn", _elProdHv.Beginn_DateTime.Value.ToString("dd.MM.yyyy")));
            variablenListe.Add(_elProdHv.Ablauf_DateTime == null
                ? new BT_DruckVarWert("VEnde", "<nicht vorhanden>")
                : new BT_DruckVarWert("VEnde", _elProdHv.Ablauf_DateTime.Value.ToString("dd.MM.yyyy")));

            // 304 hat kein Ablaufdatum für die Hauptversicherung. Es wird nur die kürzeste Dauer von
            // den Eigenleistungen berücksichtigt. Daher ist die Verwendung von Endalter irreführend, weil es
            // nicht zum Ablauf der Versicherung führt.
            variablenListe.Add(new BT_DruckVarWert("Endalt", insuredPerson.Lebensalter(_elProdHv.Ablauf_DateTime) + " Jahre"));
            dig.VariablenListe = variablenListe;
            // Appended after the header blocks, so the personal data follow them.
            m_variantenListe.Add(dig);

            // **********************
            // BLOCK2

            if (berufsunfaehigkeitsabsicherung != null)
            {
                // dig is reused for the disability block, which is appended only when a protection
                // was found. Its end date and end age are taken from that protection, not from the
                // main insurance.
                dig = new BT_DruckInfoGruppen("304_N1.1");
                dig.VariantenNrInReport = 13025;
                dig.Abstand = BT_BausteinAbstand.LaengeBasisOhneLeerzeile;

                dig.VariablenListe.Add(new BT_DruckVarWert("BDauerBis", berufsunfaehigkeitsabsicherung.Ablauf_DateTime.Value.ToString("dd.MM.yyyy")));
                dig.VariablenListe.Add(new BT_DruckVarWert("AlterBis", "Alter " + berufsunfaehigkeitsabsicherung.Endalter ));

                m_variantenListe.Add(dig);
            }


            // Zusammensetzung des Vorschlages
            if (_elProdHv.IstNESPremium())
            {
                // Premium products use template N2.2 and all others N2.1. Both get the same
                // Kapital and Tod values.
                dig = new BT_DruckInfoGruppen("304_N2.2");
                dig.VariantenNrInReport = 13031;
            }
            else
            {
                dig = new BT_DruckInfoGruppen("304_N2.1");
                dig.VariantenNrInReport = 13030;
            }
            // N0 formats amounts with group separators and no decimals, so 150000 prints as
            // 150,000 or 150.000 EUR, depending on the culture.
            dig.VariablenListe.Add(new BT_DruckVarWert("Kapital", _elProdHv.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.Versicherungssumme).ToString("N0") + " EUR"));
            dig.VariablenListe.Add(new BT_DruckVarWert("Tod", _elProdHv.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteTodesfallleistung).ToString("N0") + " EUR"));

            // wir müssen 2 kleine Zeilen abhängig von der Existenz einzelner Elemente ausblenden (vom Baustein mit id "BlockUnten")
            BT_DruckInfoErweitert bockunten = new BT_DruckInfoErweitert("BlockUnten");
            // The sub-element addresses the element with id BlockUnten inside the composition
            // template and collects the deletions of its lines.
            bockunten.ZusatzInfo = BT_BausteinZusatzInfo.Liste;

            // es gibt insgesamt 2 kleine Zeilen. Werden beide gelöscht, entfällt der ganze Baustein
            Int32 actAnzZeilen = 2;


            // With a dynamic percentage, PlusProz is printed with one decimal, for example 3
            // becomes 3.0. Without one, the second small line (index 1) is deleted and the counter
            // drops.
            if (_elProdHv.HatDynamikProzent())
            {
                dig.VariablenListe.Add(new BT_DruckVarWert("PlusProz", _elProdHv.DynamikProzentWert().GetValueOrDefault().ToString("N1")));
            }
            else
            {
                bockunten.AddDeleteZeile(1, 1);
                actAnzZeilen--;
            }
            // An entry age above 7 deletes the first small line (index 0). For example, entry age
            // 8 deletes it and entry age 7 keeps it.
            if (BT_EintrittsalterHV.Eintrittsalter(_hvProd, insuredPerson) > 7)
            {
                bockunten.AddDeleteZeile(0, 1);
                actAnzZeilen--;
            }


            // When both lines are deleted, for example no dynamic and entry age 30, the counter
            // reaches 0. The whole BlockUnten element is then dropped instead of being left empty.
            if (actAnzZeilen == 0)
            {
                bockunten.DeleteObj = true;
            }


            // The sub-element is attached before the group is appended, so its deletions belong to
            // the composition block.
            dig.AddGruppeelemente(bockunten);

            m_variantenListe.Add(dig);



            BT_DruckInfo beitragInfo = null;

            // Both contribution variants share the spacing and the Absicherung.elmevex file. Only
            // the template and the variant number depend on the contribution deduction.
            if (_hvProd.HatBeitragsabzug())
            {
                beitragInfo = new BT_DruckInfo("304_N3.2");
                beitragInfo.VariantenNrInReport = 13045;
                beitragInfo.Abstand = BT_BausteinAbstand.LaengeOhneLeerzeileFett;
            }
            else
            {
                beitragInfo = new BT_DruckInfo("304_N3.1");
                beitragInfo.VariantenNrInReport = 13040;
                beitragInfo.Abstand = BT_BausteinAbstand.LaengeOhneLeerzeileFett;
            }
            beitragInfo.ElmevexName = "Absicherung.elmevex";

            variablenListe = new List<BT_DruckVarWert>();
            // Gross is taken for the product's own payment frequency, but net is requested for the
            // monthly scenario. BT000_Z8 prints the name of the product's payment frequency.
            variablenListe.Add(new BT_DruckVarWert("Brutto", this.BeitragBruttoGemaessZahlweise(_hvProd, 0) + " EUR"));
            variablenListe.Add(new BT_DruckVarWert("Netto", this.BeitragNettoGemaessZahlweise(_hvProd, BT_ST_Szenario.Monatlich, 0) + " EUR"));





            variablenListe.Add(new BT_DruckVarWert("BT000_Z8", BT_EnumToString.Zahlweise(_hvProd.GetZahlweise())));


            beitragInfo.VariablenListe = variablenListe;

            m_variantenListe.Add(beitragInfo);

            // The SK and premium flags together pick one of four N4 templates. SK and premium give
            // N4.4, SK alone gives N4.3, premium alone gives N4.2, and neither gives N4.1.
            var nesK = _elProdHv.IstNESK();
            // ist der SK kumuliert, verwenden wir einen anderen Baustein
            if (nesK)
            {
                // wenn der SK im Premium-Produkt kumuliert wird, wird ein anderer
                // Baustein benötigt
                if (_elProdHv.IstNESPremium())
                {
                    dig = new BT_DruckInfoGruppen("304_N4.4");
                    dig.VariantenNrInReport = 13063;
                }
                else
                {
                    dig = new BT_DruckInfoGruppen("304_N4.3");
                    dig.VariantenNrInReport = 13062;
                }
            }
            else
            {
                if (_elProdHv.IstNESPremium())
                {
                    dig = new BT_DruckInfoGruppen("304_N4.2");
                    dig.VariantenNrInReport = 13061;
                }
                else
                {
                    dig = new BT_DruckInfoGruppen("304_N4.1");
                    dig.VariantenNrInReport = 13060;
                }
            }

            // This block opens a group in Absicherung.elmevex. The footer added below closes it with
            // LetzterBausteinInGruppe, so the two must stay in this order.
            dig.ErsterBausteinInGruppe = true;
            dig.AnGruppeAnhaengen = true;
            dig.ElmevexName = "Absicherung.elmevex";
            m_variantenListe.Add(dig);




            // The footer has the same spacing as the contribution block. AnGruppeAnhaengen
            // attaches it to the group opened just before.
            dig = new BT_DruckInfoGruppen("304_Fuss");
            dig.VariantenNrInReport = 13050;
            dig.Abstand = BT_BausteinAbstand.LaengeOhneLeerzeileFett;
            dig.LetzterBausteinInGruppe = true;
            dig.AnGruppeAnhaengen = true;
            m_variantenListe.Add(dig);

        } // AbsicherungsvorschlagSSH

        /// <summary>
        /// Picks one of four header templates from the main insurance's premium and SK flags,
        /// matching the N4 choice: premium with SK gives 304N0H1.4, premium only gives .2, SK only
        /// gives .3, and neither gives .1. Every branch assigns dig, so the shared spacing line
        /// after the branches always has a block to set. The block is then appended.
        /// </summary>
        public void LiefereBaustein_BT304_N0HV(BT_Produkt _prod)
        {
            BT_DruckInfo dig = null;
            var reja = _prod.GetHauptVersicherung();

            if (reja.IstNESPremium())
            {

                // wenn der SK im Premium-Produkt kumuliert wird, wird ein anderer
                // Baustein benötigt
                if (reja.IstNESK())
                {
                    dig = new BT_DruckInfo("304N0H1.4");
                    dig.VariantenNrInReport = 13003;
                }
                else
                {
                    dig = new BT_DruckInfo("304N0H1.2");
                    dig.VariantenNrInReport = 13001;
                }


            }
            else
            {
                if (reja.IstNESK())
                {
                    dig = new BT_DruckInfo("304N0H1.3");
                    dig.VariantenNrInReport = 13002;
                }
                else
                {
                    dig = new BT_DruckInfo("304N0H1.1");
                    dig.VariantenNrInReport = 13000;
                }

            }

            dig.Abstand = BT_BausteinAbstand.LaengeBasisOhneLeerzeile;

            m_variantenListe.Add(dig);


        } // LiefereBaustein_BT304_N0HV

        /// <summary>
        /// Appends the title group for the Absicherung.elmevex file. It prints the policyholder's
        /// name, taken from VersicherungsNehmer and not from the insured person used elsewhere, and
        /// a fixed product title in BT304_A1.
        /// </summary>
        public void LiefereBaustein_BT000_N1_DreadDisease(BT_Produkt _prod)
        {
            BT_DruckInfoGruppen dig = new BT_DruckInfoGruppen("0_N1_304");
            dig.VariantenNrInReport = 130;
            dig.ElmevexName = "Absicherung.elmevex";
            List<BT_DruckVarWert> variablenListe = new List<BT_DruckVarWert>();
            dig.VariablenListe = variablenListe;
            variablenListe.Add(new BT_DruckVarWert("Name", LiefereTextFuerWenDaten(this.VersicherungsNehmer)));
            variablenListe.Add(new BT_DruckVarWert("BT304_A1", "EVRIDEX ErnstfallSchutz"));

            m_variantenListe.Add(dig);
        }// LiefereBaustein_BT000_N1_DreadDisease
    } // class BT_LebenDruck
}
