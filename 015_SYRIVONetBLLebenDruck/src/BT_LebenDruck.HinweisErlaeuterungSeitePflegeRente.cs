/*
 * Builds print blocks for a life-insurance report. Each method creates print-info entries carrying
 * a report variant number and appends them to the shared m_variantenListe. Entries that have a
 * table-of-contents object are also added to m_inhaltsverzeichnis, so the call order sets the
 * order of both. The first method fills two text variables about growth rates and drops template
 * lines whose text stays empty. The other two assemble a notes section and an explanation section
 * from fixed blocks and further Anhaengen helpers.
 */
using System;
using System.Collections.Generic;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.BL.BasisDruck;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.VersorgungBasis;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.SteuerRechner;

namespace SYRIVO.Net.BL.LebenDruck {
    public partial class BT_LebenDruck : BT_LebenBasis {

        #region 02 Ausgabe (Steuerung der Bausteine) **************************************************

        public void AnhaengenBaustein_BT001_F1d() {
            // Nothing at all is appended unless the inflation setting is true.
            if (Voreinstellungsdaten.Inflationsbetrachtung == true) {
                var di = new BT_DruckInfoErweitert("B001F1d.1") {
                    VariantenNrInReport = 145,
                    Abstand = BT_BausteinAbstand.Einzelzeilig,
                    ZusatzInfo = BT_BausteinZusatzInfo.OhneRentenabfrage
                };

                List<BT_DruckVarWert> varWerte = new List<BT_DruckVarWert>();

                string Texttemp = "";

                // The inflation sentence is built only when the customer has an employer or
                // Versorgungswerk provision of this type, or a monthly bAV amount above zero.
                if (AnalysePartnerDatenKunde.GetVorhandenVersorgungen(BT_ST_Versorgungsart.GesetzlicheRente_00, BT_ST_RechtlicheGestaltung.Arbeitgeber_09).Count > 0 ||
                    AnalysePartnerDatenKunde.GetVorhandenVersorgungen(BT_ST_Versorgungsart.GesetzlicheRente_00, BT_ST_RechtlicheGestaltung.Versorgungswerk_06).Count > 0 ||
                    AnalysePartnerDatenKunde.GetMonatlicheBavVersorgung(BT_ST_Versorgungsart.GesetzlicheRente_00) > 0M) {
                    // Inflationsrate is read through .Value with no fallback, unlike SteigerungGrv
                    // below. N1 prints one decimal place in the current culture, e.g. 2 becomes
                    // "2.0" or "2,0".
                    Texttemp = "Die “Weiteren Einkünfte und Bezüge“ - z. B. Mieteinnahmen - wurden mit einer jährlichen Inflationsrate von "
                                + (AnalysePartnerDatenKunde.Inflationsrate).Value.ToString("N1") + " % hochrechnet.";
                }

                // When no text was built, the print info is asked to delete a template line
                // instead of printing an empty variable.
                if (String.IsNullOrWhiteSpace(Texttemp)){
                    di.AddDeleteZeile(2,1);
                }
                else{
                    varWerte.Add(new BT_DruckVarWert("BT001_Z21", Texttemp));
                }

                // The text is reset so the first sentence cannot leak into the second variable.
                Texttemp = "";

                // The branch order matters: a Versorgungswerk member is caught before the Beamter
                // and plain self-employed checks. Plain self-employed gets no sentence, so its
                // line is deleted below. A missing SteigerungGrv prints as 0.0.
                if (insuredPerson.IstSelbststaendigVersorgungswerk()) {
                    Texttemp = "Die Leistungen aus dem Versorgungswerk wurden mit einer jährlichen Steigerung in Höhe von "
                        + (AnalysePartnerDatenKunde.SteigerungGrv ?? 0).ToString("N1") + " % berechnet.";
                }
                else if (insuredPerson.IstBeamter()) {
                    Texttemp = "Die Pension wurde mit einer jährlichen Steigerung in Höhe von "
                        + (AnalysePartnerDatenKunde.SteigerungGrv ?? 0).ToString("N1") + " % berechnet.";
                }
                else if (insuredPerson.IstSelbststaendig()) {
                }
                else {
                    Texttemp = "Die Gesetzliche Rente wurde mit einer jährlichen Rentensteigerung in Höhe von "
                        + (AnalysePartnerDatenKunde.SteigerungGrv ?? 0).ToString("N1") + " % berechnet.";
                }

                if (String.IsNullOrWhiteSpace(Texttemp)) {
                    di.AddDeleteZeile(1, 1);
                }
                else {
                    varWerte.Add(new BT_DruckVarWert("BT001_Z20", Texttemp));
                }

                // The variables are attached before the block is queued.
                di.VariablenListe = varWerte;
                m_variantenListe.Add(di);
            }
        }

        private void hinweisSeitePflegeRente() {
            // This block opens the notes section on a new page with table-of-contents number 1.
            var dI = new  BT_DruckInfo("BT000D001"){
                VariantenNrInReport = 1,
                BausteinAufNeuerSeite = true,
                Inhaltsverzeichnis = new BT_Inhaltsverzeichnis(){
                    Inhalt = "Wichtige Hinweise",
                    Nummer1 = 1,
                    EintragAnzeigen = true
                },
                ElmevexName = "BT_Leben_D.elmevex"
            };
            // The same entry object is registered in the table of contents and referenced by the
            // block.
            m_inhaltsverzeichnis.Add(dI.Inhaltsverzeichnis);
            m_variantenListe.Add(dI);

            // D2 is appended before D1, and that order is kept in the output.
            AnhaengenBausteinD2(_hvProd, ref m_inhaltsverzeichnis);
            AnhaengenBausteinD1(_hvProd, ref m_inhaltsverzeichnis);

     
            dI = new BT_DruckInfo("BT000D002") {
                VariantenNrInReport = 5,
                Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() {
                    Inhalt = "Steuerrechtliche Hinweise",
                    EintragAnzeigen = true
                }
            };
            m_inhaltsverzeichnis.Add(dI.Inhaltsverzeichnis);
            m_variantenListe.Add(dI);
            // This helper receives _elProdHv, while the neighbouring helpers get _hvProd.
            AnhaengenBausteinD4(_elProdHv, ref m_inhaltsverzeichnis);

            AnhaengenBausteinD7(_hvProd, ref m_inhaltsverzeichnis);

        }

        private void erlaeuterungSeitePflegeRente() {
            AnhaengenBausteineC_Verlaufswerte_Ueberschuss(_hvProd, ref m_inhaltsverzeichnis);

            AnhaengenBausteineC3(_hvProd, ref m_inhaltsverzeichnis);


            // The Finanzielle Flexibilität block appears only with an invest bonus or with surplus
            // use set to accumulation.
            if (_elProdHv.HatInvestBonus() || _elProdHv.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Ansammlung_00) {
                BT_DruckInfo dI;
                // If TarifEndung returns 12, variant BT006C1.2 (1401) is used; any other value
                // selects BT006C1.1 (1400).
                if (TarifEndung(_elProdHv, 2) != 12) {
                    dI = new BT_DruckInfo("BT006C1.1") { VariantenNrInReport = 1400,
                        Abstand = BT_BausteinAbstand.Zeilen1_5};
                }
                else {
                    dI = new BT_DruckInfo("BT006C1.2") { VariantenNrInReport = 1401,
                        Abstand = BT_BausteinAbstand.Zeilen1_5};
                }

                dI.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { Inhalt = "Finanzielle Flexibilität", EintragAnzeigen = true };
                m_inhaltsverzeichnis.Add(dI.Inhaltsverzeichnis);
                m_variantenListe.Add(dI);
            }

            // C6 is appended last, after the optional flexibility block.
            AnhaengenBausteinC6(_hvProd, ref m_inhaltsverzeichnis);
        
        }
        #endregion
    }
}
