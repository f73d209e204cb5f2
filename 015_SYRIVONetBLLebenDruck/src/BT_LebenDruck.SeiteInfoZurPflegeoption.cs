/*
 * Builds the print blocks for two pages of a life insurance offer: an information page on the care
 * option and a notice page on health and accident insurance. Each method creates block descriptors
 * and fills their variable lists with wording chosen from product state. It marks rows or columns
 * of the report blocks for deletion and appends the blocks to the shared m_variantenListe. The
 * order of the Add calls is the order of the blocks in the list, so moving a call moves that
 * block.
 */
#region Using directives

using System;
using System.Linq;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.BL.BasisDruck;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;

#endregion

namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck : BT_LebenBasis
    {
        /// <summary>
        /// Appends logos, two header blocks, the main info group, a framed two-column pension table
        /// and a closing text block. The rentenfaktorErforderlich flag and the Super-MELTENEX check
        /// drive most of the text choices in both InfP_B001 and InfP_B005.
        /// </summary>
        public void seiteInfoZurPflegeoption()
        {
            TarifEndung(_elProdHv, 2);
            TarifEndung(_elProdHv, 1);
            ResetUeberschuesse(_hvProd);
            ResetUeberschuesseZuzahlung(_hvProd);

            BT_DruckInfoErweitert seitenkopf = new BT_DruckInfoErweitert("AV_KopfUm") { VariantenNrInReport = 11, Abstand = BT_BausteinAbstand.Tief, ElmevexName = "BT_Leben_VVG.elmevex", ZusatzInfo = BT_BausteinZusatzInfo.NichtZuBroschuereHinzufuegen, SeitenzaehlerAusgeben = true };
            seitenkopf.VariablenListe.Add(new BT_DruckVarWert("Angebot", "Vertragsspezifische Informationen"));
            seitenkopf.VariablenListe.Add(new BT_DruckVarWert("Tarifstring", Tarifstring(_hvProd)));
            seitenkopf.VariablenListe.Add(new BT_DruckVarWert("Nachname", ""));

            // m_variantenListe is passed by ref, so the callee may extend or replace the list.
            // Every Add below then works on whatever list it leaves.
            AllgemeinDruckFormulare.AnhaengenLogos(_hvProd, ref m_variantenListe, Daten.Vermittler, false, false, true, false);

            // First header: the AV_Kopf block, variant 10, with deep spacing and a fixed title.
            BT_DruckInfo seitenkopfBav = new BT_DruckInfo("AV_Kopf") { VariantenNrInReport = 10, Abstand = BT_BausteinAbstand.Tief, ElmevexName = "BT_Leben_VVG.elmevex" };
            seitenkopfBav.VariablenListe.Add(new BT_DruckVarWert("Angebot", "Vertragsspezifische Informationen"));
            seitenkopfBav.VariablenListe.Add(new BT_DruckVarWert("Nachname", ""));
            m_variantenListe.Add(seitenkopfBav);

            // A second AV_Kopf header with the same variant number but standard spacing. Its
            // "Angebot" variable carries the tariff string instead of the fixed title, and its
            // font is set to size 10.
            BT_DruckInfoErweitert seitenkopfBav2 = new BT_DruckInfoErweitert("AV_Kopf") { VariantenNrInReport = 10, Abstand = BT_BausteinAbstand.Standard, ElmevexName = "BT_Leben_VVG.elmevex", ZusatzInfo = BT_BausteinZusatzInfo.NichtZuBroschuereHinzufuegen };
            seitenkopfBav2.VariablenListe.Add(new BT_DruckVarWert("Angebot", Tarifstring(_hvProd)));
            seitenkopfBav2.VariablenListe.Add(new BT_DruckVarWert("Nachname", ""));
            seitenkopfBav2.SchriftsetzenJa = true;
            seitenkopfBav2.Schriftgroesse = 10;
            m_variantenListe.Add(seitenkopfBav2);

            // Group block variant 3000. The wording variables below and the two deletion child
            // elements, TabelleOben and BlockUnten, are attached before the group is appended.
            BT_DruckInfoGruppen infotextZurPflegeoption = new BT_DruckInfoGruppen("InfP_B001") { VariantenNrInReport = 3000, ElmevexName = "BT_Leben_VVG.elmevex" };
            if (IstSuperMELTENEXTarif(_hvProd))
            {
                // ParagraphBav and ParagraphNach depend only on the Super-MELTENEX check. Unlike
                // Paragraph and ParagraphMassgeblich, they do not depend on the § 8 flag.
                infotextZurPflegeoption.VariablenListe.Add(new BT_DruckVarWert("ParagraphBav", "Allgemeinen Bedingungen)."));
            }
            else
            {
                // Outside Super-MELTENEX this reference is § 7 in every case, even when the § 8
                // flag below is set.
                infotextZurPflegeoption.VariablenListe.Add(new BT_DruckVarWert("ParagraphBav", "§ 7 der Tarifbedingungen)."));
            }
            if (IstSuperMELTENEXTarif(_hvProd))
            {
                infotextZurPflegeoption.VariablenListe.Add(new BT_DruckVarWert("ParagraphNach", "gemäß den Allgemeinen Bedingungen"));
            }
            else
            {
                infotextZurPflegeoption.VariablenListe.Add(new BT_DruckVarWert("ParagraphNach", "nach § 7 Absatz 3 der Tarifbedingungen"));
            }

            // The § 8 wording applies only in three cases: a two-digit tariff ending of 1 without
            // fund link; ending 10, fund-linked, without a safety concept; or ending 10 or 70,
            // fund-linked, with a safety concept. Every other non-Super-MELTENEX tariff gets § 7. The
            // same flag also picks the row removed in InfP_B005.
            bool rentenfaktorErforderlich = (TarifEndung(this._elProdHv, 2) == 1 && !this._elProdHv.IstFondsgebunden()) || (TarifEndung(this._elProdHv, 2) == 10 && this._elProdHv.IstFondsgebunden() && !this._elProdHv.HatSicherungskonzept()) || ((TarifEndung(this._elProdHv, 2) == 10 || TarifEndung(this._elProdHv, 2) == 70) && this._elProdHv.IstFondsgebunden() && this._elProdHv.HatSicherungskonzept());
            // The Super-MELTENEX check comes before the § 8 flag, so Super-MELTENEX tariffs always cite the
            // general terms, whatever their tariff ending.
            if (IstSuperMELTENEXTarif(_hvProd))
            {
                infotextZurPflegeoption.VariablenListe.Add(new BT_DruckVarWert("Paragraph", " § 1 der Allgemeinen Bedingungen)."));
            }
            else if (rentenfaktorErforderlich)
            {
                // For example, ending 70, fund-linked, with a safety concept sets the flag and
                // prints § 8. The same ending without a safety concept falls to § 7.
                infotextZurPflegeoption.VariablenListe.Add(new BT_DruckVarWert("Paragraph", "§ 8 der Tarifbedingungen)."));
            }
            else
            {
                infotextZurPflegeoption.VariablenListe.Add(new BT_DruckVarWert("Paragraph", "§ 7 der Tarifbedingungen)."));
            }
            if (IstSuperMELTENEXTarif(_hvProd))
            {
                infotextZurPflegeoption.VariablenListe.Add(new BT_DruckVarWert("ParagraphMassgeblich", "Allgemeine Bedingungen)"));
            }
            else if (rentenfaktorErforderlich)
            {
                infotextZurPflegeoption.VariablenListe.Add(new BT_DruckVarWert("ParagraphMassgeblich", "§ 8 der maßgebenden Tarifbedingungen)"));
            }
            else
            {
                infotextZurPflegeoption.VariablenListe.Add(new BT_DruckVarWert("ParagraphMassgeblich", "§ 7 der maßgebenden Tarifbedingungen)"));
            }

            // Stays empty when there is no call-off phase and no expiry date, and then an empty
            // Datum1 is printed.
            string abDatum = "";
            // With at least one call-off year the date is the start of the call-off phase.
            // Otherwise the contract expiry date is used, formatted as dd.MM.yyyy.
            if (_elProdHv.GetAbrufphaseJahre() > 0)
            {
                abDatum = BeginnAbrufphaseText(_elProdHv);
            }
            else
            {
                if (_elProdHv.Ablauf_DateTime != null)
                {
                    abDatum = _elProdHv.Ablauf_DateTime.Value.ToString("dd.MM.yyyy");
                }
            }
            infotextZurPflegeoption.VariablenListe.Add(new BT_DruckVarWert("Datum1", abDatum));
            // Tests the same condition as the date choice above, so the lead-in word always
            // matches the kind of date in Datum1.
            if (_elProdHv.GetAbrufphaseJahre() > 0)
            {
                infotextZurPflegeoption.VariablenListe.Add(new BT_DruckVarWert("am", "zum Beginn der Abrufphase am"));
            }
            else
            {
                infotextZurPflegeoption.VariablenListe.Add(new BT_DruckVarWert("am", "am"));
            }
            // Adds a qualifier to the total pension label only for the partially dynamic bonus
            // pension.
            if (_elProdHv.IstTeildynamischeBonusrente_I())
            {
                infotextZurPflegeoption.VariablenListe.Add(new BT_DruckVarWert("Gesamtrente", "Gesamtrente (ohne teildynamische Bonusrente)"));
            }
            else
            {
                infotextZurPflegeoption.VariablenListe.Add(new BT_DruckVarWert("Gesamtrente", "Gesamtrente"));
            }
            // A null total interest prints as zero. N2 uses the current culture, so 2.5 becomes
            // "2.50" or "2,50" depending on that culture.
            infotextZurPflegeoption.VariablenListe.Add(new BT_DruckVarWert("GesZins", (Gesamtzins(false, false) ?? 0m).ToString("N2")));

            // Child element that deletes rows and a column from the TabelleOben part of the group.
            // bAV and private contracts remove different rows, while the column deletion applies
            // to both.
            BT_DruckInfoErweitert zeilenlöschungTabelleOben = new BT_DruckInfoErweitert("TabelleOben") { ZusatzInfo = BT_BausteinZusatzInfo.NichtZuBroschuereHinzufuegen };

            if (_hvProd.IstBav())
            {
                zeilenlöschungTabelleOben.AddDeleteZeile(4, 2);
                zeilenlöschungTabelleOben.AddDeleteZeile(0, 1);

            }
            else
            {
                zeilenlöschungTabelleOben.AddDeleteZeile(1, 3);
            }
            zeilenlöschungTabelleOben.AddDeleteSpalte(1, 1);
            infotextZurPflegeoption.AddGruppeelemente(zeilenlöschungTabelleOben);

            // Deletes a different row from BlockUnten for bAV and for private contracts.
            BT_DruckInfoErweitert zeilenlöschungBlockUnten = new BT_DruckInfoErweitert("BlockUnten") { ZusatzInfo = BT_BausteinZusatzInfo.NienienZuBroschuereHinzufuegen };
            if (_hvProd.IstBav())
            {
                zeilenlöschungBlockUnten.AddDeleteZeile(4, 1);
            }
            else
            {
                zeilenlöschungBlockUnten.AddDeleteZeile(5, 1);
            }
            infotextZurPflegeoption.AddGruppeelemente(zeilenlöschungBlockUnten);
            // Appended only after both deletion children are attached, so the group carries them
            // when it is added.
            m_variantenListe.Add(infotextZurPflegeoption);

            // Opens the framed block group. Together with InfP_B003 rows and InfP_B004, it forms a
            // run of AnGruppeAnhaengen blocks that InfP_B004 closes.
            BT_DruckInfoErweitert bausteinBezeichnung = new BT_DruckInfoErweitert("InfP_B002") { VariantenNrInReport = 3001, Abstand = BT_BausteinAbstand.Tief, ErsterBausteinInGruppe = true, AnGruppeAnhaengen = true, ElmevexName = "BT_Leben_VVG.elmevex" };
            m_variantenListe.Add(bausteinBezeichnung);

            // Takes the first timeline of kind 197 only. With none, or with an empty one, no table
            // rows are added, but InfP_B002 and InfP_B004 are still printed.
            BT_Verlauf renteZumRentenbeginn = _hvProd.Verlauf.FirstOrDefault(p => p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.MonatlicheRenteImRentenbezug_197);
            if (renteZumRentenbeginn != null && renteZumRentenbeginn.Verlaufseintrag.Count() > 0)
            {
                int anzahlElemente = renteZumRentenbeginn.Verlaufseintrag.Count();
                // Rounds half the entry count up, so the table fills a left and a right column.
                // With 7 entries: 7/2 = 3, and 3*2 < 7 gives 4 rows. Entries 0 to 3 go left and 4
                // to 6 go right.
                int anzahlBausteineVariante = anzahlElemente / 2;

                //Ungerade Anzahl von Elementen;
                if (anzahlBausteineVariante * 2 < anzahlElemente)
                {
                    anzahlBausteineVariante = anzahlBausteineVariante + 1;
                }

                for (int i = 0; i < anzahlBausteineVariante; i++)
                {
                    BT_DruckInfoErweitert mrente1 = new BT_DruckInfoErweitert("InfP_B003") { VariantenNrInReport = 3002, Abstand = BT_BausteinAbstand.NormalOhneVorAbstand, AnGruppeAnhaengen = true };
                    // Rows 0, 5, 10 and so on get standard spacing, and the rows between them have
                    // no space above. This splits long tables into runs of five.
                    if (i % 5 == 0)
                    {
                        mrente1.Abstand = BT_BausteinAbstand.Standard;
                    }

                    BT_VerlaufsEintrag verlaufLinks = renteZumRentenbeginn.Verlaufseintrag.ElementAt(i);
                    mrente1.VariablenListe.Add(new BT_DruckVarWert("Jahr", verlaufLinks.Termin_DateTime.Value.ToString("dd.MM.yyyy")));
                    mrente1.VariablenListe.Add(new BT_DruckVarWert("MRente", BT_AllgemeineFunktionen.KonvertToString(verlaufLinks.Betrag, 2) + " EUR"));

                    // The right-hand entry is the one half a column further on. With 7 entries,
                    // row 3 would need index 7, which does not exist, so its right side stays
                    // empty.
                    if (i + anzahlBausteineVariante < renteZumRentenbeginn.Verlaufseintrag.Count())
                    {
                        BT_VerlaufsEintrag verlaufRechts = renteZumRentenbeginn.Verlaufseintrag.ElementAt(i + anzahlBausteineVariante);
                        mrente1.VariablenListe.Add(new BT_DruckVarWert("Jahr1", verlaufRechts.Termin_DateTime.Value.ToString("dd.MM.yyyy")));
                        mrente1.VariablenListe.Add(new BT_DruckVarWert("MRente1", BT_AllgemeineFunktionen.KonvertToString(verlaufRechts.Betrag, 2) + " EUR"));
                    }
                    else
                    {
                        // oder hier: für leere Blöcke
                        mrente1.VariablenListe.Add(new BT_DruckVarWert("Jahr1", ""));
                        // Empty values still define Jahr1 and MRente1, so every row block carries
                        // both variable pairs.
                        mrente1.VariablenListe.Add(new BT_DruckVarWert("MRente1", ""));
                    }
                    m_variantenListe.Add(mrente1);
                }
            }

            // Closes the group opened by InfP_B002.
            BT_DruckInfoErweitert bausteinAbstand = new BT_DruckInfoErweitert("InfP_B004") { VariantenNrInReport = 3003, Abstand = BT_BausteinAbstand.NormalOhneVorAbstand, AnGruppeAnhaengen = true, LetzterBausteinInGruppe = true };
            m_variantenListe.Add(bausteinAbstand);

            // Closing text block. Its deleted rows and variables depend on the cost model, the § 8
            // flag and bAV.
            BT_DruckInfoErweitert texteVorFusszeilen = new BT_DruckInfoErweitert("InfP_B005") { VariantenNrInReport = 3004, Abstand = BT_BausteinAbstand.KeinGrosser, ZusatzInfo = BT_BausteinZusatzInfo.NienienZuBroschuereHinzufuegen };

            // This branch is checked before the flag. For example, ending 1, not fund-linked, with
            // distributed costs and a Vorteilsrente sets the flag, but it deletes row 2 instead of
            // row 3.
            if (this._elProdHv.HatVerteilteKosten() && TarifEndung(this._elProdHv, 2) == 1 && this._elProdHv.IstVorteilsRente())
            {
                // Bei Vereinbarung einer Vorteilsrente
                texteVorFusszeilen.AddDeleteZeile(2, 1);
            }
            else if (rentenfaktorErforderlich)
            {
                // Only the § 8 flag leads here, and this is the only case that deletes row 3
                // instead of row 2.
                texteVorFusszeilen.AddDeleteZeile(3, 1);
            }
            else
            {
                texteVorFusszeilen.AddDeleteZeile(2, 1);
            }

            // bAV contracts drop row 1 and call the option Rentenerhöhungsoption. Private
            // contracts drop row 0 and call it Pflegeoption.
            if (_hvProd.IstBav())
            {
                texteVorFusszeilen.AddDeleteZeile(1, 1);
                texteVorFusszeilen.VariablenListe.Add(new BT_DruckVarWert("Pflegeoption", "Rentenerhöhungsoption"));
            }
            else
            {
                texteVorFusszeilen.AddDeleteZeile(0, 1);
                texteVorFusszeilen.VariablenListe.Add(new BT_DruckVarWert("Pflegeoption", "Pflegeoption"));
            }

            // Inside Super-MELTENEX, the bAV wording cites the general terms without a paragraph
            // number, while the private wording cites § 1.
            if (IstSuperMELTENEXTarif(_hvProd))
            {
                if (_hvProd.IstBav())
                {
                    texteVorFusszeilen.VariablenListe.Add(new BT_DruckVarWert("Paragraph", "den Allgemeinen Bedingungen."));
                }
                else
                {
                    texteVorFusszeilen.VariablenListe.Add(new BT_DruckVarWert("Paragraph", "§ 1 der Allgemeinen Bedingungen."));
                }
            }
            else if (rentenfaktorErforderlich)
            {
                // Both the tariff-terms references here follow the same § 8 / § 7 choice as in
                // InfP_B001.
                texteVorFusszeilen.VariablenListe.Add(new BT_DruckVarWert("Paragraph", "§ 8 der Tarifbedingungen."));
            }
            else
            {
                texteVorFusszeilen.VariablenListe.Add(new BT_DruckVarWert("Paragraph", "§ 7 der Tarifbedingungen."));
            }

            // Fund-linked contracts, and contracts with an invest bonus, also mention the growth
            // in value of the investment.
            if (_elProdHv.HatInvestBonus() || _elProdHv.IstFondsgebunden())
            {
                texteVorFusszeilen.VariablenListe.Add(new BT_DruckVarWert("Uebertext", "Überschussbeteiligung, der Wertsteigerung der Investmentanlage"));
            }
            else
            {
                texteVorFusszeilen.VariablenListe.Add(new BT_DruckVarWert("Uebertext", "Überschussbeteiligung"));
            }

            // Appended last, so it follows the table frame.
            m_variantenListe.Add(texteVorFusszeilen);
        }

        /// <summary>
        /// Starts a new page with a notice header, then appends a health block if TAA has a health
        /// product and two accident blocks if it has an accident add-on. Each TAA getter is checked
        /// against null before its block is added.
        /// </summary>
        public void hinweisSeiteKrankenversicherung()
        {
            BT_DruckInfo fussZeilenKV1 = new BT_DruckInfo("0_D.KV1") { VariantenNrInReport = 10, BausteinAufNeuerSeite = true, ElmevexName = "BT_Leben_D.elmevex" };
            // The title names both insurances only when both products exist, and accident
            // insurance alone when there is only the accident add-on. Any other case, including
            // neither product, prints the health insurance title, and the header is added either
            // way.
            if (TAA.GetKrankenProdukt() != null && TAA.GetUnfallZusatzProdukt() != null)
            {
                fussZeilenKV1.VariablenListe.Add(new BT_DruckVarWert("HinweiseKV", "Hinweise zur Kranken- und Unfallversicherung"));
            }
            else if (TAA.GetUnfallZusatzProdukt() != null)
            {
                fussZeilenKV1.VariablenListe.Add(new BT_DruckVarWert("HinweiseKV", "Hinweise zur Unfallversicherung"));
            }
            else
            {
                fussZeilenKV1.VariablenListe.Add(new BT_DruckVarWert("HinweiseKV", "Hinweise zur Krankenversicherung"));
            }
            m_variantenListe.Add(fussZeilenKV1);

            if (TAA.GetKrankenProdukt() != null)
            {
                // The same variable is reused for each further block. Every block is added right
                // after it is created, so no earlier block is lost.
                fussZeilenKV1 = new BT_DruckInfo("BT007D6.1") { VariantenNrInReport = 720 };
                m_variantenListe.Add(fussZeilenKV1);
            }

            // Unfall
            if (TAA.GetUnfallZusatzProdukt() != null)
            {
                // The accident notice consists of two blocks, variants 730 and 731, always added
                // together and in this order.
                fussZeilenKV1 = new BT_DruckInfo("B007D7.1a") { VariantenNrInReport = 730 };
                m_variantenListe.Add(fussZeilenKV1);

                fussZeilenKV1 = new BT_DruckInfo("B007D7.1b") { VariantenNrInReport = 731 };
                m_variantenListe.Add(fussZeilenKV1);
            }
        }
    }
}
