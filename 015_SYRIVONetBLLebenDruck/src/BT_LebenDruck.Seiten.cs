using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.BasisDruck;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Druck;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Risikopruefung = SYRIVO.Net.DM.Bipro.Leben.BT_Risikopruefung;
using BT_Tarif = SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif;

namespace SYRIVO.Net.BL.LebenDruck
{
    /// <summary>
    /// Seiten des Lebensdrucks, die die Seitensteuerung (Druck) und der bAV-Druck aufrufen.
    /// </summary>
    public partial class BT_LebenDruck
    {
        #region Angebotsseiten der Rentenprodukte

        // Private Rente, Basisrente und Zulagenrente haben keine eigene Angebots- bzw. Verlaufswerteseite:
        // sie werden mit den Seiten der privaten Lebensversicherung gedruckt, die alle Leben-Produkte abdecken.

        /// <summary>Angebotsseite der Zulagenrente</summary>
        public void angebotsSeiteZulagenRente()
        {
            angebotsSeitePrivatLeben();
        }

        /// <summary>Angebotsseite der Basisrente</summary>
        public void angebotsSeiteBasisRente()
        {
            angebotsSeitePrivatLeben();
        }

        /// <summary>Angebotsseite der privaten Rente</summary>
        public void angebotsSeitePrivateRente()
        {
            angebotsSeitePrivatLeben();
        }

        /// <summary>Verlaufswerteseite der Basisrente</summary>
        public void verlaufsWerteSeiteBasisRente()
        {
            verlaufsWerteSeitePrivatLeben();
        }

        /// <summary>Verlaufswerteseite der privaten Rente</summary>
        public void verlaufsWerteSeitePrivateRente()
        {
            verlaufsWerteSeitePrivatLeben();
        }

        /// <summary>Erläuterungsseite der privaten Rente</summary>
        public void erlaeuterungSeitePrivateRente()
        {
            erlaeuterungSeitePrivatLeben();
        }

        /// <summary>Hinweisseite der privaten Rente</summary>
        public void hinweisSeitePrivateRente()
        {
            hinweisSeitePrivatLeben();
        }

        #endregion

        #region Produktinformationsblatt

        /// <summary>
        /// Produktinformationsblatt: Kopf, Inhaltstexte, Beitragsfälligkeit und der Stand am Fuß jeder der drei Seiten.
        /// </summary>
        public void seiteProduktinformationsblatt()
        {
            m_variantenListe.Add(KopfNeuesPib(_hvProd));

            BT_DruckInfoGruppen inhalt = new BT_DruckInfoGruppen("P_Inhalt") { AnGruppeAnhaengen = true };
            inhalt.VariablenListe.Add(new BT_DruckVarWert("Var_Z1", LiefereTextVariable_Var_Z1(_hvProd)));
            inhalt.VariablenListe.Add(new BT_DruckVarWert("Var_Z2", LiefereTextVariable_Var_Z2(_hvProd)));
            inhalt.VariablenListe.Add(new BT_DruckVarWert("Var_Z31", LiefereTextVariable_Var_Z31(_hvProd)));
            inhalt.VariablenListe.Add(new BT_DruckVarWert("Var_Z4", LiefereTextVariable_Var_Z4(_hvProd)));
            inhalt.VariablenListe.Add(new BT_DruckVarWert("Var_Z6", LiefereTextVariable_Var_Z6(_hvProd)));
            inhalt.VariablenListe.Add(new BT_DruckVarWert("Var_Z7", LiefereTextVariable_Var_Z7(_hvProd)));
            inhalt.VariablenListe.Add(new BT_DruckVarWert("Var_Z8", LiefereTextVariable_Var_Z8(_hvProd)));
            inhalt.VariablenListe.Add(new BT_DruckVarWert("Var_Z9", LiefereTextVariable_Var_Z9(_hvProd)));
            inhalt.VariablenListe.Add(new BT_DruckVarWert("Var_Z10", LiefereTextVariable_Var_Z10(_hvProd)));
            inhalt.VariablenListe.Add(new BT_DruckVarWert("Var_Z11", LiefereTextVariable_Var_Z11(_hvProd)));
            inhalt.VariablenListe.Add(new BT_DruckVarWert("Var_Z12", LiefereTextVariable_Var_Z12(_hvProd)));
            inhalt.VariablenListe.Add(new BT_DruckVarWert("Var_Z13", LiefereTextVariable_Var_Z13(_hvProd)));
            inhalt.VariablenListe.Add(new BT_DruckVarWert("Var_Z15", LiefereTextVariable_Var_Z15(_hvProd)));
            inhalt.VariablenListe.Add(new BT_DruckVarWert("Var_Z16", LiefereTextVariable_Var_Z16(_hvProd)));
            inhalt.VariablenListe.Add(new BT_DruckVarWert("Var_Z26", LiefereTextVariable_Var_Z26(_hvProd)));
            inhalt.VariablenListe.Add(new BT_DruckVarWert("Kosten", liefereStringKosten(_hvProd)));
            m_variantenListe.Add(inhalt);

            btBeitragsfaelligkeitPib(_hvProd, false, false, null, null);

            // KopfNeuesPib gibt drei Seiten an; jede Seite erhält ihren Stand am Fuß.
            for (int seite = 1; seite <= 3; seite++)
            {
                LiefereStandUnten(_hvProd, seite);
            }
        }

        #endregion

        #region Antrag

        /// <summary>
        /// Antrag (Computerantrag) zur Lebensversicherung aus den Antragsbausteinen 100; _kopie kennzeichnet die Kopie
        /// für den Kunden in der Überschrift.
        /// </summary>
        public void ComputerAntrag(bool _kopie)
        {
            BT_DruckInfo diVorspann = LiefereBaustein_BT000_100_A001(_hvProd);

            AllgemeinDruckFormulare.AnhaengenLogos(_hvProd, ref m_variantenListe, Daten.Vermittler, false, false, false, false);

            BT_DruckInfoErweitert kopf = new BT_DruckInfoErweitert("0_100ANVK");
            kopf.VariantenNrInReport = 31;
            kopf.ElmevexName = "BT_Leben_G.elmevex";
            kopf.ZusatzInfo = BT_BausteinZusatzInfo.NeueSeite;
            kopf.VariablenListe.Add(new BT_DruckVarWert("BT000_100_Z78", _kopie ? "Antrag auf Lebensversicherung - Kopie für den Kunden" : "Antrag auf Lebensversicherung"));
            m_variantenListe.Add(kopf);

            LiefereBaustein_BT000_100_A002(_hvProd);
            AnhaengenBausteinBT000_A100_A15(_hvProd, diVorspann);
            LiefereBausteinBT00X_100_A1_A2(_hvProd);

            // Gruppe der Vertragsdaten; geschlossen wird sie am letzten Baustein nach A11.
            BT_DruckInfo diB = new BT_DruckInfo("0_100A003");
            diB.VariantenNrInReport = 3;
            diB.AnGruppeAnhaengen = true;
            diB.ErsterBausteinInGruppe = true;
            m_variantenListe.Add(diB);

            AnhaengenBausteinBT000_100_A5(_hvProd, diVorspann, false);
            AnhaengenBausteinBT000_100_A6(_hvProd, diVorspann);
            AnhaengenBausteinBT000_100_A20(_hvProd, diVorspann, true);

            if (_hvProd.IstIbu() || _hvProd.IstSbu() || _elProdHv.IstSgu())
            {
                LiefereBausteinBT005_100_A5(_hvProd, diVorspann, true);
            }
            else if (_elProdHv.IstPrivateRente())
            {
                LiefereBausteinBT003_100_A3(_hvProd, diVorspann, true, false);
            }
            else if (_hvProd.IstKapitalLebensversicherung() || _hvProd.IstRisikoLebensversicherung())
            {
                AusgebenBausteinBT004_100_A3(_hvProd, diVorspann, false, false);
            }

            AnhaengenBausteinBT000_100_A11(_hvProd, diVorspann, true);
            m_variantenListe.Last<BT_DruckInfo>().LetzterBausteinInGruppe = true;

            AnhaengenBausteinBT000_100_AZVS1(_hvProd, diVorspann, false);
            AusgebenBausteinBT000_100_B14(_hvProd, diVorspann);
            AnhaengenZusatzversicherungen(_hvProd, diVorspann);
            AnhaengenBausteinBT000_100_A8(_hvProd, diVorspann);
            AnhaengenBausteinBT000_100_A9(TAA, _hvProd, diVorspann, _todProd, false);
            AnhaengenBausteinBT000_100_A005(TAA, _hvProd, diVorspann, false);
            AnhaengenBausteinBT003_100_A4(_hvProd, diVorspann);
            AnhaengenBausteinBT000_100_A006(TAA, diVorspann);
            AnhaengenBausteinBT000_100_A13(diVorspann);
            AnhaengenBausteinBT000_100_A12(_hvProd, diVorspann);

            if (GesundheitsfragenNoetig())
            {
                if (PosFragenVorhanden())
                {
                    GesundheitsFragenUeberPos(insuredPerson, TAA as BT_Antrag, diVorspann, ref m_variantenListe, TAA.GetKrankenProdukt());
                    if (mitversicherterPerson != null)
                    {
                        GesundheitsFragenUeberPos(mitversicherterPerson, TAA as BT_Antrag, diVorspann, ref m_variantenListe, TAA.GetKrankenProdukt());
                    }
                }
                else
                {
                    // Krankentarif der Arbeitskraftabsicherung: TG6 vor TA6.
                    BT_Tarif kvTarif = null;
                    if (TAA.GetKrankenProdukt() != null)
                    {
                        var tarife = TAA.GetKrankenProdukt().Elementarprodukt.OfType<BT_Tarif>().ToList();
                        kvTarif = tarife.FirstOrDefault(_t => _t.TarifID == "TG6") ?? tarife.FirstOrDefault(_t => _t.TarifID == "TA6");
                    }
                    LiefereFesteGesundheitsfragen(_hvProd, _todProd, diVorspann, kvTarif, "");
                }
            }

            LiefereBausteinBT000_100_D1(_hvProd, diVorspann, _todProd, false);
            LiefereVariableBT000_100_Z101(_hvProd, diVorspann, false);
            LiefereBausteinBT000_100_D2(_hvProd, diVorspann, "Versicherungsvertrag", "");
            LiefereBausteinBT000_100_D3_D4(_hvProd, diVorspann, GesundheitsfragenNoetig());
        }

        /// <summary>
        /// Feste Gesundheitsfragen (wenn keine positionsbezogenen Fragen vorliegen): je versicherter Person von
        /// Haupt- und Todesfallprodukt ein Kopf mit Name (und Krankentarif), darunter die Gesundheitsfragen ihrer
        /// Risikoprüfung. _kennung unterscheidet die Vorlage (z. B. "AFH").
        /// </summary>
        public void LiefereFesteGesundheitsfragen(BT_Produkt _hvProd, BT_Produkt _todProd, BT_DruckInfo _fuss, BT_Tarif _kvTarif, string _kennung)
        {
            List<BT_Person> personen = new List<BT_Person>();
            foreach (BT_Person person in new[]
                     {
                         _hvProd?.GetVersichertePersonHV(PartnerListe),
                         _hvProd?.GetMitVersichertePersonHV(PartnerListe),
                         _todProd?.GetVersichertePersonHV(PartnerListe)
                     })
            {
                if (person != null && personen.All(_p => _p.PartnerID != person.PartnerID))
                    personen.Add(person);
            }

            foreach (BT_Person person in personen)
            {
                BT_DruckInfo kopf = new BT_DruckInfo("0_GF" + _kennung);
                kopf.AnGruppeAnhaengen = false;
                kopf.FussBaustein = _fuss;
                kopf.VariablenListe.Add(new BT_DruckVarWert("VP", person.NamensString(true)));
                if (_kvTarif != null)
                    kopf.VariablenListe.Add(new BT_DruckVarWert("KVTarif", _kvTarif.Bezeichnung));
                m_variantenListe.Add(kopf);

                BT_Risikopruefung pruefung = person.ZusaetzlichePartnerdaten.OfType<BT_Risikopruefung>().FirstOrDefault();
                if (pruefung == null)
                    continue;
                bool ersteZeile = true;
                foreach (SYRIVO.Net.DM.Bipro.Allgemein.BT_Fragenkomplex komplex in pruefung.Fragenkomplex.Where(_f => _f.ArtID == BT_EnumFragenkomplexArtBasis.Gesundheit))
                {
                    AllgemeinDruckFormulare.AusgebenGesundheitsfragen(komplex, ref ersteZeile, _fuss, kopf, ref m_variantenListe);
                }
            }
        }

        #endregion

        #region D-Bausteine BT003

        /// <summary>
        /// D1 des JuniorSchutzBriefs: Leistungsbeschreibung des Produkts mit Inhaltsverzeichniseintrag.
        /// </summary>
        public void LiefereBausteinBT003_D1(BT_Produkt _prod, ref List<BT_Inhaltsverzeichnis> _mInhaltsverzeichnis)
        {
            BT_DruckInfo druckInfo = new BT_DruckInfo("3_D1")
            {
                VariantenNrInReport = 3101,
                Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { Inhalt = "Leistungen im Überblick", EintragAnzeigen = true }
            };
            druckInfo.VariablenListe.Add(new BT_DruckVarWert("Werbename", GetWerbename(_prod, true, false)));
            _mInhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis);
            m_variantenListe.Add(druckInfo);
        }

        /// <summary>
        /// D3 des JuniorSchutzBriefs mit Versorger: Leistungen beim Tod oder bei Berufsunfähigkeit des Versorgers.
        /// </summary>
        public void LiefereBausteinBT003_D3(BT_Produkt _prod, ref List<BT_Inhaltsverzeichnis> _mInhaltsverzeichnis)
        {
            BT_Person versorger = _prod.GetMitVersichertePersonHV(PartnerListe);
            BT_DruckInfo druckInfo = new BT_DruckInfo("3_D3")
            {
                VariantenNrInReport = 3103,
                Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { Inhalt = "Absicherung des Versorgers", EintragAnzeigen = true }
            };
            druckInfo.VariablenListe.Add(new BT_DruckVarWert("Versorger", versorger != null ? versorger.NamensString(true) : ""));
            _mInhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis);
            m_variantenListe.Add(druckInfo);
        }

        #endregion
    }
}
