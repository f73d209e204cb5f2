using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;
using BT_Tarif = SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif;

namespace SYRIVO.Net.BL.LebenDruck
{
    /// <summary>
    /// Textvariablen der Beratungsdokumentation (Baustein 300): EAE = Empfehlung (Leistungszeilen der
    /// Empfehlungstabelle), EAB = Begründung. Eine leere Zeichenkette lässt die Zeile im Druck entfallen.
    /// BT000 sind die produktübergreifenden Zeilen, BT001 fondsgebundene, BT002 konventionelle Produkte,
    /// BT005 die Arbeitskraftabsicherung.
    /// </summary>
    public partial class BT_LebenDruck
    {
        #region BT000_300_EAE: Leistungsmerkmale des Produkts

        /// <summary>Dynamik der Hauptversicherung</summary>
        public string LiefereTextVariableBT000_300_EAE_Z1(BT_Produkt _prod)
        {
            BT_Elementarprodukt hv = _prod.GetHauptVersicherung();
            return hv != null && hv.HatDynamik() ? "mit jährlicher Beitragsdynamik" : "";
        }

        /// <summary>Zuzahlungen</summary>
        public string LiefereTextVariableBT000_300_EAE_Z2(BT_Produkt _prod)
        {
            return _prod.HatZuzahlungen() ? "mit vereinbarten Zuzahlungen" : "";
        }

        /// <summary>Berufsunfähigkeits-Zusatzversicherung</summary>
        public string LiefereTextVariableBT000_300_EAE_Z3(BT_Produkt _prod)
        {
            return _prod.HatBuz() ? "mit Berufsunfähigkeits-Zusatzversicherung" : "";
        }

        /// <summary>Beitragsbefreiung bei Berufsunfähigkeit des Versorgers</summary>
        public string LiefereTextVariableBT000_300_EAE_Z4(BT_Produkt _prod)
        {
            return _prod.HatVersorgerBuBeitragsbefreiung() ? "mit Beitragsbefreiung bei Berufsunfähigkeit des Versorgers" : "";
        }

        /// <summary>Rentengarantiezeit</summary>
        public string LiefereTextVariableBT000_300_EAE_Z5(BT_Produkt _prod)
        {
            BT_Elementarprodukt hv = _prod.GetHauptVersicherung();
            return hv != null && hv.HatRentengarantiezeit() ? "mit Rentengarantiezeit" : "";
        }

        /// <summary>Pflegeabsicherung</summary>
        public string LiefereTextVariableBT000_300_EAE_Z6(BT_Produkt _prod)
        {
            return _prod.HatPflegeabsicherung() ? "mit Absicherung im Pflegefall" : "";
        }

        /// <summary>Unfallabsicherung</summary>
        public string LiefereTextVariableBT000_300_EAE_Z7(BT_Produkt _prod)
        {
            return _prod.HatUnfallAbsicherung() ? "mit Unfall-Zusatzversicherung" : "";
        }

        /// <summary>Beitragsdepot</summary>
        public string LiefereTextVariableBT000_300_EAE_Z8(BT_Produkt _prod)
        {
            return _prod.HatBeitragsdepot() ? "mit Beitragsdepot" : "";
        }

        /// <summary>Leistungsdepot</summary>
        public string LiefereTextVariableBT000_300_EAE_Z9(BT_Produkt _prod)
        {
            return _prod.HatLeistungsdepot() ? "mit Leistungsdepot" : "";
        }

        /// <summary>Absicherung schwerer Erkrankungen</summary>
        public string LiefereTextVariableBT000_300_EAE_Z10(BT_Produkt _prod)
        {
            return _prod.HatNESZ() ? "mit Absicherung schwerer Erkrankungen" : "";
        }

        /// <summary>JuniorSchutzBrief</summary>
        public string LiefereTextVariableBT000_300_EAE_Z11(BT_Produkt _prod)
        {
            return _prod.HatJuniorSchutzBrief() ? "mit JuniorSchutzBrief" : "";
        }

        /// <summary>Karenzzeit der Berufsunfähigkeitsabsicherung</summary>
        public string LiefereTextVariableBT000_300_EAE_Z12(BT_Produkt _prod)
        {
            return _prod.HatBUKarenzzeit() ? "mit Karenzzeit bei Berufsunfähigkeit" : "";
        }

        /// <summary>weitere Zusatzversicherungen</summary>
        public string LiefereTextVariableBT000_300_EAE_Z13(BT_Produkt _prod)
        {
            return _prod.HatZusatzversicherungen() ? "mit weiteren Zusatzversicherungen" : "";
        }

        /// <summary>Todesfallschutz</summary>
        public string LiefereTextVariableBT000_300_EAE_Z14(BT_Produkt _prod)
        {
            return _prod.HatTodesfallAbsicherung() ? "mit Todesfallschutz" : "";
        }

        /// <summary>Beitragsrückgewähr im Todesfall</summary>
        public string LiefereTextVariableBT000_300_EAE_Z15(BT_Produkt _prod)
        {
            return _prod.IstTTarif() ? "mit Beitragsrückgewähr im Todesfall" : "";
        }

        /// <summary>Fondsanlage</summary>
        public string LiefereTextVariableBT000_300_EAE_Z16(BT_Produkt _prod)
        {
            BT_Elementarprodukt hv = _prod.GetHauptVersicherung();
            return hv != null && hv.IstFondsgebunden() ? "mit Anlage der Sparbeiträge in Investmentfonds" : "";
        }

        /// <summary>SchnellHilfe-Rente</summary>
        public string LiefereTextVariableBT000_300_EAE_Z17(BT_Produkt _prod)
        {
            return _prod.HatSchnellHilfeRente() ? "mit SchnellHilfe-Rente" : "";
        }

        #endregion

        #region BT000_300_EAB: Begründungen

        /// <summary>Bedarfsgerechte Lösung (Grund des Kunden)</summary>
        public string LiefereTextVariableBT000_300_EAB_Z1()
        {
            return LiefereGrundProPerID(BT_ST_GrundPro.Bedarfsgerecht);
        }

        /// <summary>Finanzstärke des Versicherers (Grund des Kunden)</summary>
        public string LiefereTextVariableBT000_300_EAB_Z2()
        {
            return LiefereGrundProPerID(BT_ST_GrundPro.HoheFinanzstaerke);
        }

        /// <summary>Begründung zur Berufsunfähigkeits-Zusatzversicherung</summary>
        public string LiefereTextVariableBT000_300_EAB_Z3(BT_Produkt _prod)
        {
            return _prod.HatBuz() ? "Die Arbeitskraft des Kunden soll zusätzlich abgesichert werden." : "";
        }

        /// <summary>Begründung zu Zuzahlungen</summary>
        public string LiefereTextVariableBT000_300_EAB_Z4(BT_Produkt _prod)
        {
            return _prod.HatZuzahlungen() ? "Der Kunde möchte neben den laufenden Beiträgen Zuzahlungen leisten." : "";
        }

        /// <summary>Begründung zur Dynamik</summary>
        public string LiefereTextVariableBT000_300_EAB_Z5(BT_Produkt _prod)
        {
            BT_Elementarprodukt hv = _prod.GetHauptVersicherung();
            return hv != null && hv.HatDynamik() ? "Die Dynamik erhält den Wert der Absicherung gegenüber der Inflation." : "";
        }

        /// <summary>Ratings (Grund des Kunden)</summary>
        public string LiefereTextVariableBT000_300_EAB_Z6()
        {
            return LiefereGrundProPerID(BT_ST_GrundPro.Ratings);
        }

        /// <summary>Service- und Produktqualität (Grund des Kunden)</summary>
        public string LiefereTextVariableBT000_300_EAB_Z7()
        {
            return LiefereGrundProPerID(BT_ST_GrundPro.ServiceProduktQualitaet);
        }

        /// <summary>Sicherheit (Grund des Kunden)</summary>
        public string LiefereTextVariableBT000_300_EAB_Z8()
        {
            return LiefereGrundProPerID(BT_ST_GrundPro.Sicherheit);
        }

        /// <summary>Solidität (Grund des Kunden)</summary>
        public string LiefereTextVariableBT000_300_EAB_Z9()
        {
            return LiefereGrundProPerID(BT_ST_GrundPro.Soliditaet);
        }

        /// <summary>Begründung zum Todesfallschutz</summary>
        public string LiefereTextVariableBT000_300_EAB_Z10(BT_Produkt _prod)
        {
            return _prod.HatTodesfallAbsicherung() ? "Die Hinterbliebenen des Kunden sollen im Todesfall finanziell abgesichert sein." : "";
        }

        /// <summary>Einverständnis mit der Empfehlung (Grund des Kunden)</summary>
        public string LiefereTextVariableBT000_300_EAB_Z11()
        {
            return LiefereGrundProPerID(BT_ST_GrundPro.MitEmpfehlungEinverstanden);
        }

        #endregion

        #region BT001 (fondsgebunden), BT002 (konventionell)

        /// <summary>Produktname</summary>
        public string LiefereTextVariableBT001_300_EAE_Z1(BT_Produkt _prod)
        {
            return GetWerbename(_prod, true, false);
        }

        /// <summary>gewählte Fondsanlage</summary>
        public string LiefereTextVariableBT001_300_EAE_Z2(BT_Produkt _prod)
        {
            string fonds = FondsBezeichnung(_prod, _prod.GetHauptVersicherung());
            return string.IsNullOrWhiteSpace(fonds) ? "" : "Fondsanlage: " + fonds;
        }

        /// <summary>Begründung fondsgebundene Anlage</summary>
        public string LiefereTextVariableBT001_300_EAB_Z1(BT_Produkt _prod)
        {
            BT_Elementarprodukt hv = _prod.GetHauptVersicherung();
            return hv != null && hv.IstFondsgebunden() ? "Der Kunde wünscht höhere Ertragschancen durch die Anlage in Investmentfonds." : "";
        }

        /// <summary>Investmentanlage (Grund des Kunden)</summary>
        public string LiefereTextVariableBT001_300_EAB_Z2(BT_Produkt _prod)
        {
            return LiefereGrundProPerID(BT_ST_GrundPro.InvestmentanlageChance);
        }

        /// <summary>Entnahme von Fondsanteilen (Grund des Kunden)</summary>
        public string LiefereTextVariableBT001_300_EAB_Z3(BT_Produkt _prod)
        {
            return LiefereGrundProPerID(BT_ST_GrundPro.EntnahmeFondsanteileGewuenscht);
        }

        /// <summary>Produktname</summary>
        public string LiefereTextVariableBT002_300_EAE_Z1(BT_Produkt _prod)
        {
            return GetWerbename(_prod, true, false);
        }

        /// <summary>garantierte Verzinsung</summary>
        public string LiefereTextVariableBT002_300_EAE_Z2(BT_Produkt _prod)
        {
            BT_Elementarprodukt hv = _prod.GetHauptVersicherung();
            return hv != null && hv.IstKonventionell() ? "mit garantierter Verzinsung der Sparbeiträge" : "";
        }

        /// <summary>Überschussverwendung</summary>
        public string LiefereTextVariableBT002_300_EAE_Z3(BT_Produkt _prod)
        {
            string ueberschuss = UeberschussVerwendungVorLeistungAsString(_prod, _prod.GetHauptVersicherung());
            return string.IsNullOrWhiteSpace(ueberschuss) ? "" : "Überschussverwendung: " + ueberschuss;
        }

        /// <summary>Begründung konventionelle Anlage</summary>
        public string LiefereTextVariableBT002_300_EAB_Z1(BT_Produkt _prod)
        {
            BT_Elementarprodukt hv = _prod.GetHauptVersicherung();
            return hv != null && hv.IstKonventionell() ? "Der Kunde wünscht eine sicherheitsorientierte Anlage mit garantierter Verzinsung." : "";
        }

        /// <summary>garantierte Leistung (Grund des Kunden)</summary>
        public string LiefereTextVariableBT002_300_EAB_Z2(BT_Produkt _prod)
        {
            return LiefereGrundProPerID(BT_ST_GrundPro.GarantierteRenteOderKapitalleistungGewuenscht);
        }

        #endregion

        #region BT005: Arbeitskraftabsicherung

        /// <summary>Produktname</summary>
        public string LiefereTextVariableBT005_300_EAE_Z1(BT_Produkt _prod)
        {
            return GetWerbename(_prod, true, false);
        }

        /// <summary>Beitragsbefreiung bei Berufsunfähigkeit</summary>
        public string LiefereTextVariableBT005_300_EAE_Z2(BT_Produkt _prod)
        {
            return _prod.GetBeitragsbefreiungB(_prod.GetVersichertePersonHV(PartnerListe)) != null ? "mit Beitragsbefreiung bei Berufsunfähigkeit" : "";
        }

        /// <summary>Karenzzeit</summary>
        public string LiefereTextVariableBT005_300_EAE_Z3(BT_Produkt _prod)
        {
            return _prod.HatBUKarenzzeit() ? "mit Karenzzeit" : "";
        }

        /// <summary>Dynamik</summary>
        public string LiefereTextVariableBT005_300_EAE_Z4(BT_Produkt _prod)
        {
            BT_Elementarprodukt hv = _prod.GetHauptVersicherung();
            return hv != null && hv.HatDynamik() ? "mit jährlicher Beitrags- und Leistungsdynamik" : "";
        }

        /// <summary>SchnellHilfe (als Rente oder Sofortleistung, Betrag in EAK.Z5)</summary>
        public string LiefereTextVariableBT005_300_EAE_Z5(BT_Produkt _prod)
        {
            BT_Person vp = _prod.GetVersichertePersonHV(PartnerListe);
            if (_prod.HatSchnellHilfeRente(vp))
                return "SchnellHilfe-Rente";
            return _prod.GetSchnellHilfeSHOderSHR(vp) != null ? "SchnellHilfe (Sofortleistung)" : "";
        }

        /// <summary>Unfallrente (Betrag in EAK.Z6)</summary>
        public string LiefereTextVariableBT005_300_EAE_Z6(BT_Produkt _prod)
        {
            return _prod.GetUnfallrenteUR(_prod.GetVersichertePersonHV(PartnerListe)) != null ? "Unfallrente" : "";
        }

        /// <summary>Krankentagegeld des Krankentarifs (Betrag in EAK.Z7)</summary>
        public string LiefereTextVariableBT005_300_EAE_Z7(BT_Tarif _kv)
        {
            if (_kv == null)
                return "";
            return string.IsNullOrWhiteSpace(_kv.Bezeichnung) ? "Krankentagegeld" : "Krankentagegeld (" + _kv.Bezeichnung + ")";
        }

        /// <summary>Unfallversicherung (Deckungssumme Personenschaden in EAK.Z8)</summary>
        public string LiefereTextVariableBT005_300_EAE_Z8()
        {
            return TAA != null && TAA.GetUnfallZusatzProdukt() != null ? "Unfallversicherung" : "";
        }

        /// <summary>Absicherung der Arbeitskraft (Grund des Kunden)</summary>
        public string LiefereTextVariableBT005_300_EAB_Z1()
        {
            return LiefereGrundProPerID(BT_ST_GrundPro.AbsicherungArbeitskraftGewuenscht);
        }

        /// <summary>BU-Schutz (Grund des Kunden)</summary>
        public string LiefereTextVariableBT005_300_EAB_Z2()
        {
            return LiefereGrundProPerID(BT_ST_GrundPro.BUSchutz);
        }

        /// <summary>Verzicht auf abstrakte Verweisung (Grund des Kunden)</summary>
        public string LiefereTextVariableBT005_300_EAB_Z3()
        {
            return LiefereGrundProPerID(BT_ST_GrundPro.VerzichtAufAbstrakteVerweisungGewuenscht);
        }

        /// <summary>beitragsgünstige Absicherung (Grund des Kunden)</summary>
        public string LiefereTextVariableBT005_300_EAB_Z4()
        {
            return LiefereGrundProPerID(BT_ST_GrundPro.BeitragsguenstigeAbsicherungArbeitskraftGewuenscht);
        }

        /// <summary>garantierte Rentensteigerung im Leistungsfall (Grund des Kunden)</summary>
        public string LiefereTextVariableBT005_300_EAB_Z5()
        {
            return LiefereGrundProPerID(BT_ST_GrundPro.GarantierteRentensteigerungImBuLeistungsfallGewuenscht);
        }

        #endregion

        #region weitere Variablen

        /// <summary>
        /// Überschrift der mitversicherten Person (Gegenstück zu BT000_300_Z1_neu): bei der Biene-Maja-Versorgervariante
        /// (Endung 6) ist das Kind mitversichert, sonst der zweite Versorger.
        /// </summary>
        public string LiefereTextVariableBT000_300_Z29_neu(BT_Produkt _prod)
        {
            if (_prod.IstBieneMaja())
                return TarifEndung(_prod.GetHauptVersicherung(), 1) == 6 ? "Versichertes Kind" : "Versicherter 2. Versorger";
            return "Mitversicherte Person";
        }

        /// <summary>Text der Überschussverwendung der Hauptversicherung</summary>
        public string LiefereVariabeleBT006_Z2(BT_Produkt _prod)
        {
            return UeberschussVerwendungVorLeistungAsString(_prod, _prod.GetHauptVersicherung()) ?? "";
        }

        /// <summary>Zuzahlungen: Anzahl und Summe der vereinbarten einmaligen Zuzahlungen</summary>
        public string LiefereVariableBT003_Z43(BT_Produkt _prod)
        {
            var zuzahlungen = _prod.Beitrag.Where(_b => _b.ArtID == SYRIVO.Net.DM.Zendelio.Allgemein.BT_EnumBeitragErweitert.Zuzahlung && _b.Betrag != null
                                                        && _b.Zahlungsweise == BT_ST_Zahlungsweise.Einmalig_6).ToList();
            if (zuzahlungen.Count == 0)
                return "";
            return zuzahlungen.Count + " Zuzahlung(en) über insgesamt " + zuzahlungen.Sum(_b => _b.Betrag.Value).ToString("N2") + " EUR";
        }

        /// <summary>
        /// Baustein zur Fondsauswahl nach den Risikoklassen-Angaben: Bezeichnung des gewählten Fonds der Hauptversicherung.
        /// </summary>
        public void LiefereVariableBT000_300_Z46(BT_Produkt _prod, BT_DruckInfo _druckInfFuss)
        {
            string fonds = FondsBezeichnung(_prod, _prod.GetHauptVersicherung());
            if (string.IsNullOrWhiteSpace(fonds))
                return;
            BT_DruckInfo info = new BT_DruckInfo("0_300_Z46") { AnGruppeAnhaengen = true, FussBaustein = _druckInfFuss };
            info.VariablenListe.Add(new BT_DruckVarWert("BT000_300_Z46", fonds));
            m_variantenListe.Add(info);
        }

        #endregion
    }
}
