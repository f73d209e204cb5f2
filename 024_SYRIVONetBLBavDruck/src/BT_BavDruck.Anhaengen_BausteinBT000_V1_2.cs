/*
 * Builds the print blocks of a bAV calculation printout and appends them to m_variantenListe in
 * the order the methods are called. Each block is a BT_DruckInfo variant that carries a report
 * variant number and named text variables. Anhaengen_BausteinBT000_V1_2 fills the key-data block
 * with dates, premium, payment mode and the old-age, BU and death benefits, which it reads through
 * a BT_PzuDruckHelper built on TAA. Anhaengen_BausteinBT000_xx0 either appends only block xx10 or,
 * under tariff over-optimisation, a whole comparison sequence that calls
 * Anhaengen_BausteinBT000_xx1. That method picks one of three text variants and assembles an
 * enumeration and an interest rate.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using SYRIVO.Net.BL.LebenDruck;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Benutzerverwaltung;

namespace SYRIVO.Net.BL.BavDruck {
    /// <summary>
    /// Klasse zum Drucken von bAV Berechnungen
    /// </summary>
    public partial class BT_BavDruck : BT_BavBasis {

		/// <summary>
		/// Appends the optional text block V1.2a and then the key-data block V1.2b. A non-null
		/// _schriftgroesse sets the font size on both blocks and decides their ZusatzInfo.
		/// </summary>
		public void Anhaengen_BausteinBT000_V1_2(BT_Produkt _prod, int? _schriftgroesse = null, bool _mitText = true) {
            var vsp = _prod.GetHauptVersicherung();
            var helfer = new BT_PzuDruckHelper(TAA);

            // With _mitText false, only the key-data block is appended and no heading block
            // precedes it.
            if (_mitText) {
                var bausteinTextInfo = new BT_DruckInfoErweitert("V1.2a") {
                    VariantenNrInReport = 55
                    ,
                };
                if (_schriftgroesse != null) {
                    bausteinTextInfo.ZusatzInfo = BT_BausteinZusatzInfo.UeberSchriftNotwendig;
                    bausteinTextInfo.SchriftsetzenJa = true;
                    bausteinTextInfo.Schriftgroesse = (int)_schriftgroesse;
                }
                m_variantenListe.Add(bausteinTextInfo);
            }

            var bausteinEckdatenInfoErweitert = new BT_DruckInfoErweitert("V1.2b") {
                VariantenNrInReport = 56
                ,
            };

            BT_AltersVersorgung altersVersorgung = helfer.Altersversorgung;
            // The null-conditional read means a pension tariff with no old-age provision also
            // takes the first branch, because null never equals the lifelong-payment value. Only a
            // lifelong payout, or a tariff that is not a pension tariff, prints the insurance end
            // date instead.
            if (vsp.IstRententarif()
                && (altersVersorgung?.Auszahlungsweise != BT_ST_Zahlungsweise.Lebenslängliche_leistung_nach_Erreichen_des_Alters)) {
                bausteinEckdatenInfoErweitert.VariablenListe.Add(new BT_DruckVarWert("versichertText", "Altersleistung ab"));
                bausteinEckdatenInfoErweitert.VariablenListe.Add(new BT_DruckVarWert("versichertDatum", BT_LebenBasis.BeginnLeistung(BavProdukt()).ToString("dd.MM.yyyy")));
            } else {
                bausteinEckdatenInfoErweitert.VariablenListe.Add(new BT_DruckVarWert("versichertText", "versichert bis"));
                // This expects the main insurance to have an end date, since .Value is read
                // without a check.
                bausteinEckdatenInfoErweitert.VariablenListe.Add(new BT_DruckVarWert("versichertDatum", vsp.Ablauf_DateTime.Value.ToString("dd.MM.yyyy")));
            }

            // N2 uses the current culture's separators, so a premium of 1234.5 prints as "1.234,50
            // EUR" under German culture.
            bausteinEckdatenInfoErweitert.VariablenListe.Add(new BT_DruckVarWert("Beitrag", _prod.Get_BruttobeitragGemaessZahlweise().ToString("N2") + " EUR"));

            bausteinEckdatenInfoErweitert.VariablenListe.Add(new BT_DruckVarWert("Zahlweise", BT_EnumToString.Zahlweise(BavProdukt().GetZahlweise())));

            // Each benefit section writes "-" into both of its variables when the provision is
            // missing, so the report always receives every variable name.
            if (altersVersorgung != null) {
                bausteinEckdatenInfoErweitert.VariablenListe.Add(new BT_DruckVarWert("LeistungAlter", helfer.ArtDerLeistung(altersVersorgung) ?? String.Empty));
                // A missing amount prints as "0,00 EUR" under German culture rather than as "-".
                bausteinEckdatenInfoErweitert.VariablenListe.Add(new BT_DruckVarWert("HoeheAlter", (altersVersorgung.Betrag ?? 0M).ToString("N2") + " EUR"));
            } else {
                bausteinEckdatenInfoErweitert.VariablenListe.Add(new BT_DruckVarWert("LeistungAlter", "-"));
                bausteinEckdatenInfoErweitert.VariablenListe.Add(new BT_DruckVarWert("HoeheAlter", "-"));
            }

            // The helper's InvalidenVersorgung, held here in witwenVersorgung, fills the BU
            // variables.
            BT_InvalidenVersorgung witwenVersorgung = helfer.InvalidenVersorgung;
            if (witwenVersorgung != null) {
                bausteinEckdatenInfoErweitert.VariablenListe.Add(new BT_DruckVarWert("LeistungBU", helfer.ArtDerLeistung(witwenVersorgung) ?? String.Empty));

                string betragAnalyse = (witwenVersorgung.Betrag ?? 0M).ToString("N2") + " EUR";

                // Extra lines are appended to the BU amount text only when a BUZ pension rider
                // exists for the insured person of the main insurance.
                var babus = _prod.GetBuzRenteROderRaOderRd(BavProdukt().GetVersichertePersonHV(PartnerListe));
                if (babus != null) {
                    // The end date is added only if the rider stops before the elementary product
                    // ends. A rider that has no end date, or that ends at the same time or later,
                    // shows just the amount.
                    if ((babus.Ablauf_DateTime != null) && (babus.Ablauf_DateTime < BavElementarProdukt().Ablauf_DateTime)) {
                        betragAnalyse += "\nbis zum " + ((DateTime)babus.Ablauf_DateTime).ToString("dd.MM.yyyy");
                    }
                    if (babus.HatGarantierteRentensteigerung()) {
                        // A guaranteed increase rate of 2 appends "(erhöht sich jährlich um den
                        // gar. Rentensteigerungssatz von 2,0 %)". A missing rate shows 0,0.
                        betragAnalyse += "\n(erhöht sich jährlich um den gar. Rentensteigerungssatz von " + (babus.GetRentensteigerung() ?? 0M).ToString("N1");
                        betragAnalyse += " %)";
                    }
                }
                bausteinEckdatenInfoErweitert.VariablenListe.Add(new BT_DruckVarWert("HoeheBU", betragAnalyse));
            } else {
                bausteinEckdatenInfoErweitert.VariablenListe.Add(new BT_DruckVarWert("LeistungBU", "-"));
                bausteinEckdatenInfoErweitert.VariablenListe.Add(new BT_DruckVarWert("HoeheBU", "-"));
            }

            BT_WitwenVersorgung todVersorgung = helfer.WitwenVersorgung;
            if (todVersorgung != null) {
                bausteinEckdatenInfoErweitert.VariablenListe.Add(new BT_DruckVarWert("LeistungTod", helfer.ArtDerLeistung(todVersorgung) ?? String.Empty));
                // For the death benefit only the kind of benefit comes from the data. The amount
                // is always the fixed tariff wording.
                bausteinEckdatenInfoErweitert.VariablenListe.Add(new BT_DruckVarWert("HoeheTod", "gemäß tariflicher Todesfallleistung"));
            } else {
                bausteinEckdatenInfoErweitert.VariablenListe.Add(new BT_DruckVarWert("LeistungTod", "-"));
                bausteinEckdatenInfoErweitert.VariablenListe.Add(new BT_DruckVarWert("HoeheTod", "-"));
            }

            if (_schriftgroesse != null) {
                // The key-data block gets SeitenwechselSchriftAnpassbar, while the text block
                // above gets UeberSchriftNotwendig.
                bausteinEckdatenInfoErweitert.ZusatzInfo = BT_BausteinZusatzInfo.SeitenwechselSchriftAnpassbar;
                bausteinEckdatenInfoErweitert.SchriftsetzenJa = true;
                bausteinEckdatenInfoErweitert.Schriftgroesse = (int)_schriftgroesse;
            }

            m_variantenListe.Add(bausteinEckdatenInfoErweitert);
        }

        #region Methods

        /// <summary>
        /// Baustein xx_0 anhängen
        /// (Berechnung, und wenn Tarifüberoptimierung dann:
        /// Vergleich bAV_1/bAV_2 sowie <see cref="Anhaengen_BausteinBT000_xx1"/>)
        /// </summary>
        /// <param name="_prod"></param>
        private void Anhaengen_BausteinBT000_xx0(BT_Produkt _prod) {
            // Under over-optimisation the blocks are appended in this order: comparison xx0.1a,
            // xx10, xx1, heading xx0.1b, and finally xx2 for the bAV product. Otherwise only xx10
            // is added.
            if (TarifUeberOptimierung()) {
                // Berechnung bAV vergleichen
                var berechVergleichBavInfo = new BT_DruckInfoGruppen("xx0.1a") {
                    VariantenNrInReport = 51,
                    Abstand = BT_BausteinAbstand.EineZeilenschaltung
                };
                berechVergleichBavInfo.VariablenListe.Add(new BT_DruckVarWert("BT000_Zx0", LiefereVariableBT000_Zx0(_prod)));
                berechVergleichBavInfo.VariablenListe.Add(new BT_DruckVarWert("BT000_Zx2", LiefereVariableBT000_Zx2(_prod)));
                m_variantenListe.Add(berechVergleichBavInfo);

                Anhaengen_BausteinBT000_xx10();
                Anhaengen_BausteinBT000_xx1(_prod);

                var leistungDerVsInfo = new BT_DruckInfoGruppen("xx0.1b") {
                    VariantenNrInReport = 52,
                    Abstand = BT_BausteinAbstand.EineZeilenschaltung
                };
                m_variantenListe.Add(leistungDerVsInfo);

                Anhaengen_Baustein_BT000_xx2(BavProdukt(), false, null, false);
            } else {
                Anhaengen_BausteinBT000_xx10();
            }
        }

        /// <summary>
        /// Baustein xx_1 anhängen
        /// </summary>
        /// <param name="_bavProdukt"></param>
        private void Anhaengen_BausteinBT000_xx1(BT_Produkt _bavProdukt) {
            // The variant is chosen by precedence. A benefit-oriented scheme (xx1.1) wins over a
            // tariff optimisation of kind TAA (xx1.2), and everything else falls back to xx1.3.
            var xx_1Info = (BT_DruckInfo)null;
	    	var tarifueberoptimierung = false;
	    	// Each link in the chain BAV, Zusage and TarifOptimierung may be null, and any null
	    	// means no over-optimisation.
	    	if ((_bavProdukt.BAV != null) && (_bavProdukt.BAV.Zusage != null)
                        && (_bavProdukt.BAV.Zusage.TarifOptimierung != null)
                        && ((_bavProdukt.BAV.Zusage.TarifOptimierung.ArtID == BT_ST_TopArt.TAA))) {
	    		tarifueberoptimierung = true;
	    	}
	    	if (IstLeistungsorientiert()) {
				xx_1Info = new BT_DruckInfo("xx1.1") {
					VariantenNrInReport = 60,
					Abstand = BT_BausteinAbstand.EineZeilenschaltung
				};
	    	} else if (tarifueberoptimierung) {
                xx_1Info = new BT_DruckInfo("xx1.2") {
                    VariantenNrInReport = 61,
                    Abstand = BT_BausteinAbstand.EineZeilenschaltung
                };
            } else {
                xx_1Info = new BT_DruckInfo("xx1.3") {
                    VariantenNrInReport = 62,
                    Abstand = BT_BausteinAbstand.EineZeilenschaltung
                };
            }
            

            xx_1Info.VariablenListe.Add(new BT_DruckVarWert("BT000_Zx2", LiefereVariableBT000_Zx2(_bavProdukt)));

            string bt000Zx3_1 = LiefereVariableBT000_Zx3(_bavProdukt);
            string bt000Zx3_2 = LiefereVariableBT000_Zx4(_bavProdukt);
            string bt000Zx3_3 = LiefereVariableBT000_Zx5(_bavProdukt);

            // " sowie" is always placed before the last non-blank part, even when that part is the
            // only one. With only Zx3 and Zx5 present, the result is Zx3, then " sowie", then Zx5.
            String bt000ZxListe = "";
            if (!string.IsNullOrWhiteSpace(bt000Zx3_1)) {
                if (string.IsNullOrWhiteSpace(bt000Zx3_3) && string.IsNullOrWhiteSpace(bt000Zx3_2)) {
                    bt000ZxListe += " sowie";
                }
                bt000ZxListe += bt000Zx3_1;
            }

            if (!string.IsNullOrWhiteSpace(bt000Zx3_2)) {
                if (string.IsNullOrWhiteSpace(bt000Zx3_3)) {
                    bt000ZxListe += " sowie";
                }
                bt000ZxListe += bt000Zx3_2;
            }

            if (!string.IsNullOrWhiteSpace(bt000Zx3_3)) {
                bt000ZxListe += " sowie";
                bt000ZxListe += bt000Zx3_3;
            }
            // Whatever the list ends with loses its final character. Parts "x1" and "x3" give "x1
            // sowiex3", which becomes "x1 sowiex".
            if (bt000ZxListe.Length > 1) {
                bt000ZxListe = bt000ZxListe.Remove(bt000ZxListe.Length - 1, 1);
            }

            xx_1Info.VariablenListe.Add(new BT_DruckVarWert("BT000_Zx3_Zx4_Zx5", bt000ZxListe));

            var helfer = new BT_PzuDruckHelper(TAA);
            // The barwert parameters are fetched again for each use rather than held in a
            // variable.
            if (helfer.GetBarwertParameter(false) != null) {
                if (String.IsNullOrWhiteSpace(bt000ZxListe)) {
                    // A missing Zins falls back to 6, so the rate prints as "6,00 %" under German
                    // culture. When the enumeration is not empty, a comma is appended so the rate
                    // leads into it.
                    xx_1Info.VariablenListe.Add(new BT_DruckVarWert("RechZins", (helfer.GetBarwertParameter(false).Zins ?? 6M).ToString("N2") + " %"));
                } else {
                    xx_1Info.VariablenListe.Add(new BT_DruckVarWert("RechZins", (helfer.GetBarwertParameter(false).Zins ?? 6M).ToString("N2") + " %,"));
                }
               
            } else {
                // Without barwert parameters, this placeholder text is printed as the rate
                // instead.
                xx_1Info.VariablenListe.Add(new BT_DruckVarWert("RechZins", "<Vorgabe passt nicht, hier fehlt was!>"));
            }

            m_variantenListe.Add(xx_1Info);
            
        }

        #endregion Methods
    }
}
