/*
 * Builds the sequence of print blocks for a life-insurance offer by appending BT_DruckInfo objects
 * to the shared m_variantenListe, and table-of-contents entries to m_inhaltsverzeichnis.
 * inhaltsVerzeichnisBelegen lays out the document in order: logos and title, then
 * product-dependent descriptions, then a closing group with the intermediary's contact details and
 * an optional page-numbered listing of the Druckstücke. hinweisSeiteZulagenRente appends the
 * notice pages, some only for fund-linked products, for an entry age below 25 or depending on the
 * certification date. Because every step appends, the order of the calls fixes the order of the
 * lists, and the helper methods insert their blocks at the point where they are called.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.BasisDruck;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM.Zendelio.Allgemein;

namespace SYRIVO.Net.BL.LebenDruck
{
    /// <summary>
    /// Druckklasse für die LEBEN Komponente
    /// </summary>
    public partial class BT_LebenDruck : BT_LebenBasis
    {
        /// <summary>
        /// Hinweise auf den Zulagen- und Steuerseiten geben
        /// </summary>
        private void hinweisSeiteZulagenRente()
        {
            // Each block here follows one pattern: a BT_DruckInfo is created for a template ID and
            // given a report variant number and a table-of-contents entry. That entry goes into
            // m_inhaltsverzeichnis right before the info goes into m_variantenListe, so both lists
            // grow in step. Only this first block sets Nummer1 and ElmevexName.
            var hinweisInfo = new BT_DruckInfo("BT000D001");
            hinweisInfo.VariantenNrInReport = 1;
            hinweisInfo.BausteinAufNeuerSeite = true;
            hinweisInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis
            {
                Inhalt = "Wichtige Hinweise",
                Nummer1 = 1,
                EintragAnzeigen = true
            };
            hinweisInfo.ElmevexName = "BT_Leben_D.elmevex";
            m_inhaltsverzeichnis.Add(hinweisInfo.Inhaltsverzeichnis);
            m_variantenListe.Add(hinweisInfo);

            // The contract-option page is added only for fund-linked products, and its
            // VariablenListe is an empty list rather than null.
            if (_elProdHv.IstFondsgebunden())
            {
                hinweisInfo = new BT_DruckInfo("BT001D1.1");
                hinweisInfo.VariablenListe = new List<BT_DruckVarWert>();
                hinweisInfo.VariantenNrInReport = 107;
                hinweisInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis
                {
                    Inhalt = "Vertragsoption",
                    EintragAnzeigen = true
                };
                m_inhaltsverzeichnis.Add(hinweisInfo.Inhaltsverzeichnis);
                m_variantenListe.Add(hinweisInfo);
            }

            // The helpers get m_inhaltsverzeichnis by ref and are called between the local blocks,
            // so whatever they append lands at exactly this point in the sequence; moving a call
            // moves its entries.
            AnhaengenBausteinD2(_hvProd, ref m_inhaltsverzeichnis);

            AnhaengenBausteinD1(_hvProd, ref m_inhaltsverzeichnis);


            // The certification block is a BT_DruckInfoErweitert so that single template lines can
            // be removed with AddDeleteZeile; its three variables carry the tariff label, the
            // certification date and the certification number.
            var hinweisInfoErweitert = new BT_DruckInfoErweitert("BT001D100");
            //Dann steht im Dokument die Zahl 0 in der Variablen-Methode.
            hinweisInfoErweitert.VariablenListe = new List<BT_DruckVarWert>();
            hinweisInfoErweitert.VariantenNrInReport = 100;
            hinweisInfoErweitert.ZusatzInfo = BT_BausteinZusatzInfo.ZertifizierungszeileSetzen;
            var textBefore = HvTarifBezeichnungNeu(_elProdHv);
            // The BUZ check uses the insured person's partner ID; when it is true, a label X
            // becomes "X einschließlich BUZ2015".
            if (_hvProd.HatBuzRenteRR(insuredPerson.PartnerID))
            {
                textBefore += " einschließlich BUZ2015";
            }
            hinweisInfoErweitert.VariablenListe.Add(new BT_DruckVarWert("BT001_Z1",
                textBefore));
            hinweisInfoErweitert.VariablenListe
                .Add(new BT_DruckVarWert("BT001_D2a", ZertifizierungsDatum(_hvProd)));
            hinweisInfoErweitert.VariablenListe
                .Add(new BT_DruckVarWert("BT001_D2b", ZertifizierungsNummer(_hvProd)));
            // Eine Zeile in der Zertifizierung löschen
            var zertDatum = ZertifizierungsDatum(_hvProd);

            int monat, tag, jahr;
            // The date string is read by fixed positions in a dd.MM.yyyy layout: day at 0–1, month
            // at 3–4, year at 6–9. It must therefore be at least ten characters long for
            // Substring, and each part must parse to a valid calendar value, because the DateTime
            // constructor rejects a zero or out-of-range part.
            int.TryParse(zertDatum.Substring(6, 4), out jahr);
            int.TryParse(zertDatum.Substring(0, 2), out tag);
            int.TryParse(zertDatum.Substring(3, 2), out monat);
            var dt = new DateTime(jahr, monat, tag);
            var valid = new DateTime(2010, 07, 01);
            if (dt >= valid)
            {
                //DM-366: der eine obere Abstandshalter zu viel ist
                hinweisInfoErweitert.AddDeleteZeile(5, 1);
            }
            else
            {
                hinweisInfoErweitert.AddDeleteZeile(6, 1);
            }
            hinweisInfoErweitert.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { Inhalt = "Zertifizierung", EintragAnzeigen = true };
            m_inhaltsverzeichnis.Add(hinweisInfoErweitert.Inhaltsverzeichnis);
            m_variantenListe.Add(hinweisInfoErweitert);


            //Haken links zu den Zulagen und steuerrechtlichen Hinweisen
            hinweisInfo = new BT_DruckInfo("BT001D101");
            // The tax-notes heading is shown in the table of contents only here; the two blocks
            // after it carry the same text with EintragAnzeigen false and OhneAbstandAnfang.
            hinweisInfo.VariantenNrInReport = 101;
            hinweisInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis
            {
                Inhalt = "Zulagen und steuerrechtliche Hinweise",
                EintragAnzeigen = true
            };
            m_inhaltsverzeichnis.Add(hinweisInfo.Inhaltsverzeichnis);
            m_variantenListe.Add(hinweisInfo);


            hinweisInfo = new BT_DruckInfo("BT001D3.2");
            hinweisInfo.VariantenNrInReport = 102;
            hinweisInfo.Abstand = BT_BausteinAbstand.OhneAbstandAnfang;
            // BT001D3.2 and its hidden entry are appended only when the computed entry age is
            // below 25; at 25 or more neither list receives them.
            if (BT_EintrittsalterHV.Eintrittsalter(_hvProd, insuredPerson) < 25)
            {
                hinweisInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis
                {
                    Inhalt = "Zulagen und steuerrechtliche Hinweise",
                    EintragAnzeigen = false
                };
                m_inhaltsverzeichnis.Add(hinweisInfo.Inhaltsverzeichnis);
                m_variantenListe.Add(hinweisInfo);
            }

            hinweisInfo = new BT_DruckInfo("BT001D102");
            hinweisInfo.VariantenNrInReport = 103;
            hinweisInfo.Abstand = BT_BausteinAbstand.OhneAbstandAnfang;
            hinweisInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis
            {
                Inhalt = "Zulagen und steuerrechtliche Hinweise",
                EintragAnzeigen = false
            };
            m_inhaltsverzeichnis.Add(hinweisInfo.Inhaltsverzeichnis);
            m_variantenListe.Add(hinweisInfo);

            // Both BUZ helpers run after the tax-notes blocks and before the partial-payout page;
            // the second one also needs the insured person.
            AnhaengenBausteinDBuz1(_hvProd, ref m_inhaltsverzeichnis);

            AnhaengenBausteinDBuz3(_hvProd, insuredPerson, ref m_inhaltsverzeichnis);

            hinweisInfo = new BT_DruckInfo("BT001D103");
            hinweisInfo.VariantenNrInReport = 104;
            hinweisInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis
            {
                Inhalt = "Teilkapitalauszahlung",
                EintragAnzeigen = true
            };
            m_inhaltsverzeichnis.Add(hinweisInfo.Inhaltsverzeichnis);
            m_variantenListe.Add(hinweisInfo);
            // The partial-payout page and the home-ownership withdrawal page are added for every
            // product, unlike the conditional blocks above.
            hinweisInfo = new BT_DruckInfo("BT001D104");
            hinweisInfo.VariantenNrInReport = 105;
            hinweisInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis
            {
                Inhalt = "Entnahmemöglichkeit bei Erwerb von selbstgenutztem Wohneigentum",
                EintragAnzeigen = true
            };
            m_inhaltsverzeichnis.Add(hinweisInfo.Inhaltsverzeichnis);
            m_variantenListe.Add(hinweisInfo);
            // D4, D9, D5, D6 and D10 receive _elProdHv while D7 receives _hvProd; D7 is the last
            // step of this sequence.
            AnhaengenBausteinD4(_elProdHv, ref m_inhaltsverzeichnis);

            AnhaengenBausteinD9(_elProdHv, ref m_inhaltsverzeichnis);

            AnhaengenBausteinD5(_elProdHv, ref m_inhaltsverzeichnis);

            AnhaengenBausteinD6(_elProdHv, ref m_inhaltsverzeichnis);

            AnhaengenBausteinD10(_elProdHv, ref m_inhaltsverzeichnis);

            AnhaengenBausteinD7(_hvProd, ref m_inhaltsverzeichnis);
        }




        /// <summary>
        /// Fuegt die Inhaltsverzeichnisseiten in die Variantenliste ein
        /// </summary>
        public void inhaltsVerzeichnisBelegen()
        {
            // Builds the offer document front to back; the order of the Add and Anhaengen calls
            // below is the order of m_variantenListe. Logos come first and use the Vermittler
            // data.
            var elProdHv = _elProdHv;
            TarifEndung(elProdHv, 2);
            TarifEndung(elProdHv, 1);
            AllgemeinDruckFormulare.AnhaengenLogos(_hvProd, ref m_variantenListe, Daten.Vermittler);


            // bausteinBt000A1 is never added to m_variantenListe itself. It is used later as the
            // TabellenKopf of the closing group and of each page-listing block, and its Z0 text
            // ends with a line break and a space that the printed title below lacks.
            var bausteinBt000A1 = new BT_DruckInfo("BT000A001");
            bausteinBt000A1.VariantenNrInReport = 1;
            bausteinBt000A1.ElmevexName = "BT_Leben_A.elmevex";

            var varListeBt000A1 = new List<BT_DruckVarWert>
            {
                new BT_DruckVarWert("BT000_Z0",
                    "Angebot " + LiefereTextVariableBt000_Z0(_hvProd, null) + "\n ")
            };
            bausteinBt000A1.VariablenListe = varListeBt000A1;

            AusgebenBausteinBT000_A002(_hvProd);

            // The title block that is actually appended uses the same template and variant number
            // but spacing at both ends. A BAV series offer is labelled "Gruppenangebot" and any
            // other offer "Angebot", each followed by the Z0 text.
            var bausteinBt000ANeu = new BT_DruckInfo("BT000A001");
            bausteinBt000ANeu.VariantenNrInReport = 1;
            bausteinBt000ANeu.Abstand = BT_BausteinAbstand.AbstandAnfangUndEnde;
            bausteinBt000ANeu.ElmevexName = "BT_Leben_A.elmevex";

            if (IstSerienangebotBAV)
            {
                varListeBt000A1 = new List<BT_DruckVarWert>
                {
                    new BT_DruckVarWert("BT000_Z0", "Gruppenangebot " + LiefereTextVariableBt000_Z0(_hvProd, null))
                };
                bausteinBt000ANeu.VariablenListe = varListeBt000A1;
            }
            else
            {
                varListeBt000A1 = new List<BT_DruckVarWert>
                {
                    new BT_DruckVarWert("BT000_Z0", "Angebot " + LiefereTextVariableBt000_Z0(_hvProd, null))
                };
                bausteinBt000ANeu.VariablenListe = varListeBt000A1;
            }
            m_variantenListe.Add(bausteinBt000ANeu);

            AnhaengenBausteinBT000_A27(_hvProd);

            AnhaengenBausteinBT000_A28(_hvProd, true);

            Tarifbeschreibungen(_hvProd, true, BT_BausteinAbstand.AbstandAnfangUndEnde);

            // Bausteindruck passend zu der Geschäftsvorfall-Produkt-Kombination
            if (elProdHv.IstBieneMaja())
            {
                // For this product line the ABu1 block set is skipped for IBU and SBU products,
                // and _todProd, when present, gets its own tariff description with the same
                // spacing.
                if (!elProdHv.IstIbu() && !elProdHv.IstSbu())
                {
                    AnhaengenBaustein_ABu1_Ur_Sh1_Tz1_Rz1_Uz1(_hvProd, insuredPerson);
                }
                if (_todProd != null)
                {
                    Tarifbeschreibungen(_todProd, true, BT_BausteinAbstand.AbstandAnfangUndEnde);
                }
            }
            else
            {

                // Other products always get the block set for the insured person, plus a second
                // set for the co-insured person when GetVertragFuerPartner is true and that person
                // exists.
                AnhaengenBaustein_ABu1_Ur_Sh1_Tz1_Rz1_Uz1(_hvProd, insuredPerson);
                //Bei HVV dürfen die Bausteine ABu1, Uh1 ... auch für die mitversicherte Person hinzugefügt werden.
                if (elProdHv.GetVertragFuerPartner() && mitversicherterPerson != null)
                {
                   
                    AnhaengenBaustein_ABu1_Ur_Sh1_Tz1_Rz1_Uz1(_hvProd, mitversicherterPerson);
                }
            }

            // Basis-Rente and group tariffs each add one extra block, and both can apply to the
            // same offer.
            if (elProdHv.IstBasisRente())
            {
                bausteinBt000ANeu = new BT_DruckInfo("BT002A100");
                bausteinBt000ANeu.VariantenNrInReport = 1064;
                bausteinBt000ANeu.Abstand = BT_BausteinAbstand.AbstandAnfang;
                m_variantenListe.Add(bausteinBt000ANeu);
            }
            if (GruppenTarif(_hvProd))
            {
                bausteinBt000ANeu = new BT_DruckInfo
                {
                    Abstand = BT_BausteinAbstand.AbstandAnfang,
                    VariantenId = "B000A2a.2",
                    VariantenNrInReport = 8
                };
                m_variantenListe.Add(bausteinBt000ANeu);
            }

            AnhaengenBausteinBT000AKV1(true);

            // An accident add-on becomes a fixed block for this product line and goes through
            // AnhaengenBausteinBT000AU1 for all others.
            if (TAA.GetUnfallZusatzProdukt() != null)
            {
                if (elProdHv.IstBieneMaja())
                {
                    bausteinBt000ANeu = new BT_DruckInfo("A.U.1.1");
                    bausteinBt000ANeu.VariantenNrInReport = 8100;
                    bausteinBt000ANeu.Abstand = BT_BausteinAbstand.OhneAbstandAnfang;
                    m_variantenListe.Add(bausteinBt000ANeu);
                }
                else
                {
                    AnhaengenBausteinBT000AU1(TAA.GetUnfallZusatzProdukt());
                }
            }


            AusgebenBausteinBT000_A1(_hvProd);

            // The Druckstücke decide the layout of the closing part: with a null list, an empty
            // one or a single piece, the closing group stands alone; with two or more, a
            // page-numbered listing comes before it.
            var gesetzliches = Daten.GetDruckstuecke();


            // The template and variant number of the closing group depend on whether the main
            // insurance belongs to this product line; both variants get AbschlusshinweisEinfuegen.
            BT_DruckInfoGruppen bausteinBt000A005 = null;

            // Bausteindruck passend in der Seite Gesetzliches an erster Stelle für die Geschäftsvorfall-Produkt-Kombination
            if (_hvProd.IstHauptversicherungBieneMaja())
            {
                bausteinBt000A005 = new BT_DruckInfoGruppen("B000A005b");
                bausteinBt000A005.VariantenNrInReport = 9;
                bausteinBt000A005.ZusatzInfo = BT_BausteinZusatzInfo.AbschlusshinweisEinfuegen;
            }
            else
            {
                bausteinBt000A005 = new BT_DruckInfoGruppen("BT000A005");
                bausteinBt000A005.VariantenNrInReport = 5;
                bausteinBt000A005.ZusatzInfo = BT_BausteinZusatzInfo.AbschlusshinweisEinfuegen;
            }
            // The new list is attached to bausteinBt000A005 before it is filled. The NLD variables
            // are later added to this same list object, so they all end up in the group's
            // VariablenListe.
            varListeBt000A1 = new List<BT_DruckVarWert>();

            bausteinBt000A005.VariablenListe = varListeBt000A1;
            bausteinBt000A005.TabellenKopf = bausteinBt000A1;

            // Only the first intermediary is used; with an empty list person stays null and the
            // blank-address branch runs.
            var listeVermittler = Daten.GetVermittler();

            BT_Partner person = null;

            if (listeVermittler.Count > 0)
            {
                person = listeVermittler[0];
            }

            bool testDruck = false;

            // With the Druck_OhneBenutzerdaten right, the intermediary's details are left out even
            // when one exists, the same as when none is found.
            if (IstRechtVorhanden(BT_Rechtezugriff.Druck_OhneBenutzerdaten))
            {
                testDruck = true;
            }

            // #DM-3399!
            // Der Abschluss muss VOR der Unterschriftszeile kommen und
            // nicht DANACH.!!


            var abschluss = new BT_DruckInfoErweitert("BlockNLD");
            abschluss.ZusatzInfo = BT_BausteinZusatzInfo.ZertifizierungszeileSetzen;

            // Each optional contact item either adds its variable or deletes its template line in
            // abschluss, so missing data leaves no empty line; NLDStrasse and NLDOrt are set in
            // every case here.
            if (person != null && !testDruck)
            {
                varListeBt000A1.Add(new BT_DruckVarWert("NLDStrasse", person.StrasseMitHausnummer()));
                varListeBt000A1.Add(new BT_DruckVarWert("NLDOrt", person.PLZMitOrt()));

                if (!String.IsNullOrWhiteSpace(person.EMail()))
                {
                    varListeBt000A1.Add(new BT_DruckVarWert("NLDEMail", "E-Mail " + person.EMail()));
                }
                else
                {
                    // falls keine EMail-Adresse da ist
                    abschluss.AddDeleteZeile(9, 1);
                }

                if (!String.IsNullOrWhiteSpace(person.Fax()))
                {
                    varListeBt000A1.Add(new BT_DruckVarWert("NLDFax", "Fax " + person.Fax()));
                }
                else
                {
                    // falls kein Fax da ist
                    abschluss.AddDeleteZeile(8, 1);
                }

                // The phone type label is taken by position from the phone entries that
                // Telefon1() and Telefon2() read: element 0 labels Telefon1 and element 1 labels
                // Telefon2.
                var listeController = person.GetTelefonverbindungen().ToArray();

                // A non-empty Telefon2 reads listeController[1], which needs at least two phone
                // entries, and Telefon1 reads element 0.
                if (!string.IsNullOrWhiteSpace(person.Telefon2()))
                {
                    varListeBt000A1.Add(new BT_DruckVarWert("NLDTelefon2",
                        "Telefon " + BT_EnumToString.TelefonKommunikationstyp(listeController[1].ArtID) + " " + person.Telefon2()));
                }
                else
                {
                    // falls keine Telefon2 da ist
                    abschluss.AddDeleteZeile(7, 1);
                }

                if (!String.IsNullOrWhiteSpace(person.Telefon1()))
                {
                    varListeBt000A1.Add(new BT_DruckVarWert("NLDTelefon1",
                        "Telefon " + BT_EnumToString.TelefonKommunikationstyp(listeController[0].ArtID) + " " + person.Telefon1()));
                }
                else
                {
                    // falls keine Telefon1 da ist
                    abschluss.AddDeleteZeile(6, 1);
                }

                // NLDAdr1 is set every time, as Name followed directly by Namenszusatz3; the
                // second and third address lines are added only when present and otherwise
                // deleted.
                varListeBt000A1.Add(new BT_DruckVarWert("NLDAdr1", person.Name + person.Namenszusatz3));
                if (String.IsNullOrWhiteSpace(person.Namenszusatz2))
                {
                    // falls keine NLD addr3 da ist
                    abschluss.AddDeleteZeile(3, 1);
                }
                else
                {
                    varListeBt000A1.Add(new BT_DruckVarWert("NLDAdr3", person.Namenszusatz2));
                }

                if (String.IsNullOrWhiteSpace(person.Namenszusatz1))
                {
                    // falls keine NLD addr2 da ist
                    abschluss.AddDeleteZeile(2, 1);
                }
                else
                {
                    varListeBt000A1.Add(new BT_DruckVarWert("NLDAdr2", person.Namenszusatz1));
                }
            }
            else
            {
                // Without usable intermediary data the address variables are set to empty strings,
                // and no e-mail, fax or phone variables are added.
                varListeBt000A1.Add(new BT_DruckVarWert("NLDAdr1", ""));
                varListeBt000A1.Add(new BT_DruckVarWert("NLDAdr2", ""));
                varListeBt000A1.Add(new BT_DruckVarWert("NLDAdr3", ""));
                varListeBt000A1.Add(new BT_DruckVarWert("NLDStrasse", ""));
                varListeBt000A1.Add(new BT_DruckVarWert("NLDOrt", ""));
                // haken rechts im Block
                abschluss.AddDeleteZeile(6, 4);
                abschluss.AddDeleteZeile(2, 2);
            }

            // abschluss becomes the group's first element; the optional Bild and TextBestattung
            // elements follow it.
            bausteinBt000A005.AddGruppeelemente(abschluss);

            // DM-4042 : Garantiesicherung -> kein Bild 


            if (!elProdHv.IstBestattungsvorsorge() || TarifEndung(_elProdHv, 2) != 23)
            {
                var ErsterBaustein = new BT_DruckInfoErweitert("Bild");
                ErsterBaustein.ZusatzInfo = BT_BausteinZusatzInfo.VarianteInGruppeOersetzen;
                ErsterBaustein.DeleteObj = true;
                bausteinBt000A005.AddGruppeelemente(ErsterBaustein);

                // DM-4042 : Garantiesicherung -> kein Bestattungstext 

                ErsterBaustein = new BT_DruckInfoErweitert("TextBestattung");
                ErsterBaustein.ZusatzInfo = BT_BausteinZusatzInfo.VarianteInGruppeOersetzen;
                ErsterBaustein.DeleteObj = true;
                bausteinBt000A005.AddGruppeelemente(ErsterBaustein);
            }

            // In this case the closing group is appended alone, with spacing only at its end.
            if (gesetzliches == null || gesetzliches.Count <= 1)
            {
                bausteinBt000A005.Abstand = BT_BausteinAbstand.AbstandEnde;
                m_variantenListe.Add(bausteinBt000A005);
            }
            else
            {
                // B000A003a opens the listing and is flagged with AnGruppeAnhaengen and
                // ErsterBausteinInGruppe.
                var bausteinBt000A3a = new BT_DruckInfo("B000A003a");
                bausteinBt000A3a.VariantenNrInReport = 3;
                bausteinBt000A3a.Abstand = BT_BausteinAbstand.AbstandAnfangUndEnde;
                bausteinBt000A3a.AnGruppeAnhaengen = true;
                bausteinBt000A3a.ErsterBausteinInGruppe = true;
                m_variantenListe.Add(bausteinBt000A3a);

                // Bausteine mit Seitennummerierung fuer die Gesetzlichen Hinweise

                var von = 1;
                // von and bis track running page numbers: each piece covers von to
                // von+SeitenAnzahl-1, and the next piece starts one page later. Two pieces with 3
                // and 2 pages give the ranges 1–3 and 4–5. A piece with a null SeitenAnzahl keeps
                // the previous bis, so von does not advance; a first piece like that prints 1 to
                // 0.
                var bis = 0;
                var hinweismenge = 0;
                foreach (BT_Druckstueck hinweisstueck in gesetzliches)
                {
                    ++hinweismenge;
                    if (hinweisstueck.SeitenAnzahl != null)
                    {
                        bis = von + (int)hinweisstueck.SeitenAnzahl - 1;
                    }
                    var vListeZA3 = new List<BT_DruckVarWert>
                    {
                        new BT_DruckVarWert("BT000_ZA3a", hinweisstueck.LangBezeichnung),
                        new BT_DruckVarWert("BT000_ZA3b", von.ToString()),
                        new BT_DruckVarWert("BT000_ZA3c", bis.ToString())
                    };
                    von = bis + 1;
                    var bausteinBt000A3b = new BT_DruckInfo("B000A003b", vListeZA3);
                    bausteinBt000A3b.Abstand = BT_BausteinAbstand.AbstandAnfang;
                    bausteinBt000A3b.VariantenNrInReport = 14;
                    bausteinBt000A3b.TabellenKopf = bausteinBt000A1;
                    // The first listed piece is flagged LetzterBausteinInGruppe and the final one
                    // ErsterBausteinInGruppe, while middle pieces get no group flags. This branch
                    // holds at least two pieces, so these are always two different blocks.
                    if (hinweismenge == 1)
                    {
                        bausteinBt000A3b.AnGruppeAnhaengen = true;
                        bausteinBt000A3b.LetzterBausteinInGruppe = true;
                    }
                    if (hinweismenge == gesetzliches.Count && hinweismenge > 1)
                    {
                        bausteinBt000A3b.AnGruppeAnhaengen = true;
                        bausteinBt000A3b.ErsterBausteinInGruppe = true;
                    }
                    m_variantenListe.Add(bausteinBt000A3b);
                }

                // bausteinBt000A005 is flagged LetzterBausteinInGruppe after the final listing
                // block and, in this branch, gets spacing at both ends.
                if (hinweismenge > 1)
                {
                    bausteinBt000A005.AnGruppeAnhaengen = true;
                    bausteinBt000A005.LetzterBausteinInGruppe = true;
                }
                bausteinBt000A005.Abstand = BT_BausteinAbstand.AbstandAnfangUndEnde;
                m_variantenListe.Add(bausteinBt000A005);
            }
        }
    }
}
