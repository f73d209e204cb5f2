/*
 * Appends print building blocks (BT_DruckInfo) for a life insurance printout to the shared
 * m_variantenListe and, for most blocks, their table-of-contents entries to m_inhaltsverzeichnis.
 * Which block variant is used depends on the payment mode, the product kind and the flags of the
 * main insurance. Both lists grow strictly in call order, so the order of the Add calls and of the
 * helper calls is the order of the printout. The page methods read the fields _hvProd and
 * _elProdHv and dereference them without a null check, so these must be set before the methods are
 * called.
 */
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro.Datentypen;


namespace SYRIVO.Net.BL.LebenDruck {
	public partial class BT_LebenDruck : SYRIVO.Net.BL.LebenBasis.BT_LebenBasis {

		/// <summary>
		/// Adds a two-block group: an "a" block that opens the group and carries the amount
		/// variables, then a "b" block that closes it. The variant is chosen the same way for both
		/// blocks: single premium gives .3, otherwise a product with Beitragsabzug gives .2, and
		/// every other case gives .1.
		/// </summary>
		public void LiefereBaustein_BT007_N5(BT_Produkt _prod) {
			// The main insurance returned here is used without a null check in both variant
			// choices below.
			BT_Elementarprodukt elProd = _prod.GetHauptVersicherung();
			BT_DruckInfo di = null;

			// Example: monthly payment with Beitragsabzug gives 7_N5.2a (7092), followed further
			// down by 7_N5.2b (7093); single premium gives 7_N5.3a (7094) and then 7_N5.3b (7095).
			if (elProd.GewuenschteZahlungsweise == BT_ST_Zahlungsweise.Einmalig_6) {
				di = new BT_DruckInfo("7_N5.3a") { VariantenNrInReport = 7094 };
			} else if (elProd.GewuenschteZahlungsweise != BT_ST_Zahlungsweise.Einmalig_6
				&& _prod.HatBeitragsabzug()) {
				di = new BT_DruckInfo("7_N5.2a") { VariantenNrInReport = 7092 };
			} else if (elProd.GewuenschteZahlungsweise != BT_ST_Zahlungsweise.Einmalig_6
				&& !_prod.HatBeitragsabzug()) {
				di = new BT_DruckInfo("7_N5.1a") { VariantenNrInReport = 7090 };
			}

			// If no branch assigned a block, the method returns at once, so the closing "b" block
			// is skipped as well and no half group is left in the list.
			if (di == null) {
				return;
			}

			// Marks this block as the start of a group that the following block joins.
			di.ErsterBausteinInGruppe = true;
			di.AnGruppeAnhaengen = true;
			// The payment mode is printed as text. Gross and net premiums get " EUR" appended, and
			// the net value is computed for the scenario without customer wishes.
			di.VariablenListe.Add(new BT_DruckVarWert("BT000_Z8",
				SYRIVO.Net.BL.Basis.BT_EnumToString.Zahlweise(elProd.GewuenschteZahlungsweise)));
			di.VariablenListe.Add(new BT_DruckVarWert("Brutto",
				BeitragBruttoGemaessZahlweise(_prod) + " EUR"));
			di.VariablenListe.Add(new BT_DruckVarWert("Netto",
				BeitragNettoGemaessZahlweise(_prod, BT_ST_Szenario.ohne_Wuensche_des_Kunden) + " EUR"));
			m_variantenListe.Add(di);



			// The last branch here is a plain else, so one of the three closing variants is always
			// chosen once the opening block was added.
			if (elProd.GewuenschteZahlungsweise == BT_ST_Zahlungsweise.Einmalig_6) {
				di = new BT_DruckInfo("7_N5.3b") { VariantenNrInReport = 7095 };
			} else if (elProd.GewuenschteZahlungsweise != BT_ST_Zahlungsweise.Einmalig_6
				&& _prod.HatBeitragsabzug()) {
				di = new BT_DruckInfo("7_N5.2b") { VariantenNrInReport = 7093 };
			} else {
				di = new BT_DruckInfo("7_N5.1b") { VariantenNrInReport = 7091 };
			}

			di.AnGruppeAnhaengen = true;
			// Closes the group that the "a" block opened.
			di.LetzterBausteinInGruppe = true;

			m_variantenListe.Add(di);
		}

		/// <summary>
		/// Adds at most one block. Products that match neither condition get nothing.
		/// </summary>
		public void LiefereBaustein_BT007_N6(BT_Produkt _prod) {
			BT_DruckInfo di = null;

			BT_Elementarprodukt elProd = _prod.GetHauptVersicherung();

			// The type test comes first, so an ArbeitskraftAbsicherung that is also fund-linked or
			// a DAX pension still gets 7_N6.2 (7101).
			if (elProd is BT_ArbeitskraftAbsicherung) {
				di = new BT_DruckInfo("7_N6.2") { VariantenNrInReport = 7101, Abstand = BT_BausteinAbstand.ZweiZeilen };
			} else if (elProd.IstFondsgebunden() || elProd.IstDaxRente()) {
				di = new BT_DruckInfo("7_N6.1") { VariantenNrInReport = 7100, Abstand = BT_BausteinAbstand.ZweiZeilen };
			}

			if (di != null) {
				// Both variants take their content from the same elmevex file.
				di.ElmevexName = "Absicherung.elmevex";
				m_variantenListe.Add(di);
			}
		}

		/// <summary>
		/// Builds the explanation part: surplus and development values, then C3, then the optional
		/// flexibility block, then C6, in this print order.
		/// </summary>
		public void erlaeuterungSeiteSSH() {
			AnhaengenBausteineC_Verlaufswerte_Ueberschuss(_hvProd, ref m_inhaltsverzeichnis);
			AnhaengenBausteineC3(_hvProd, ref m_inhaltsverzeichnis);

			// Only for an IBU main insurance outside company pension schemes (bAV).
			if (_elProdHv.IstIbu() && !_hvProd.IstBav()) {
				BT_DruckInfo di = new BT_DruckInfo("BT005C1.1") {
					VariantenNrInReport = 1300,
					Abstand = BT_BausteinAbstand.ZweiZeilen,
					Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { Inhalt = "Finanzielle Flexibilität", EintragAnzeigen = true }
				};
				// The same table-of-contents object is referenced by the block and by the contents
				// list.
				m_inhaltsverzeichnis.Add(di.Inhaltsverzeichnis);
				m_variantenListe.Add(di);
			}

			AnhaengenBausteinC6(_hvProd, ref m_inhaltsverzeichnis);
		}

		/// <summary>
		/// Builds the notes part, starting on a new page with the "Wichtige Hinweise" entry
		/// numbered 1. The D2, non-smoker, D1, DBuz2, illness list, child cover, ErnstfallSchutz
		/// and tax blocks follow in this fixed order.
		/// </summary>
		public void hinweisSeiteSSH() {
			BT_DruckInfo di = new BT_DruckInfo("BT000D001") {
				VariantenNrInReport = 1,
				BausteinAufNeuerSeite = true,
				Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { Inhalt = "Wichtige Hinweise", Nummer1 = 1, EintragAnzeigen = true },
				ElmevexName = "BT_Leben_D.elmevex"
			};
			m_inhaltsverzeichnis.Add(di.Inhaltsverzeichnis);
			m_variantenListe.Add(di);

			AnhaengenBausteinD2(_hvProd, ref m_inhaltsverzeichnis);

			LiefereBausteinBT304_D4();

			AnhaengenBausteinD1(_hvProd, ref m_inhaltsverzeichnis);
			AnhaengenBausteinDBuz2(_hvProd, ref m_inhaltsverzeichnis);

			LiefereBausteinBT304_D1();
			
			// The child-cover block is added only for NESK products.
			if (_elProdHv.IstNESK()) {
				di = new BT_DruckInfo("304_D2.1") {
					VariantenNrInReport = 17010,
					Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { Inhalt = "Erweiterter Versicherungsschutz für Kinder", EintragAnzeigen = true }
				};
				m_inhaltsverzeichnis.Add(di.Inhaltsverzeichnis);
				m_variantenListe.Add(di);
			}
			// NESComfort products get the three-part ErnstfallSchutz text (17020–17022). All other
			// products get the four-part text (17025–17028) under the same heading.
			if (_elProdHv.IstNESComfort()) {
				di = new BT_DruckInfo("304_D3.1a") {
					VariantenNrInReport = 17020,
					Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { Inhalt = "Leistungsmerkmale des EVRIDEX ErnstfallSchutzes", EintragAnzeigen = true }
				};
				m_inhaltsverzeichnis.Add(di.Inhaltsverzeichnis);
				m_variantenListe.Add(di);

				// Continuation blocks get an empty entry with display turned off, so every block
				// added here still has its own table-of-contents entry without showing a second
				// heading.
				di = new BT_DruckInfo("304_D3.1b") {
					VariantenNrInReport = 17021,
					Abstand = BT_BausteinAbstand.EineZeile,
					Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { Inhalt = "", EintragAnzeigen = false }
				};
				m_inhaltsverzeichnis.Add(di.Inhaltsverzeichnis);
				m_variantenListe.Add(di);

				di = new BT_DruckInfo("304_D3.1c") {
					VariantenNrInReport = 17022,
					Abstand = BT_BausteinAbstand.EineZeile,
					Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { Inhalt = "", EintragAnzeigen = false }
				};
				m_inhaltsverzeichnis.Add(di.Inhaltsverzeichnis);
				m_variantenListe.Add(di);
			} else {
				di = new BT_DruckInfo("304_D3.2a") {
					VariantenNrInReport = 17025,
					Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { Inhalt = "Leistungsmerkmale des EVRIDEX ErnstfallSchutzes", EintragAnzeigen = true }
				};
				m_inhaltsverzeichnis.Add(di.Inhaltsverzeichnis);
				m_variantenListe.Add(di);

				di = new BT_DruckInfo("304_D3.2b") {
					VariantenNrInReport = 17026,
					Abstand = BT_BausteinAbstand.EineZeile,
					Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { Inhalt = "", EintragAnzeigen = false }
				};
				m_inhaltsverzeichnis.Add(di.Inhaltsverzeichnis);
				m_variantenListe.Add(di);

				di = new BT_DruckInfo("304_D3.2c") {
					VariantenNrInReport = 17027,
					Abstand = BT_BausteinAbstand.EineZeile,
					Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { Inhalt = "", EintragAnzeigen = false }
				};
				m_inhaltsverzeichnis.Add(di.Inhaltsverzeichnis);
				m_variantenListe.Add(di);

				di = new BT_DruckInfo("304_D3.2d") {
					VariantenNrInReport = 17028,
					Abstand = BT_BausteinAbstand.EineZeile,
					Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { Inhalt = "", EintragAnzeigen = false }
				};
				m_inhaltsverzeichnis.Add(di.Inhaltsverzeichnis);
				m_variantenListe.Add(di);
			}

			// The tax notes block is always added, after either ErnstfallSchutz variant.
			di = new BT_DruckInfo("BT000D002") {
				VariantenNrInReport = 5,
				Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { Inhalt = "Steuerrechtliche Hinweise", EintragAnzeigen = true }
			};
			m_inhaltsverzeichnis.Add(di.Inhaltsverzeichnis);
			m_variantenListe.Add(di);

			// Unlike the other helpers, this one receives the main insurance element (_elProdHv)
			// rather than the product.
			AnhaengenBausteinD4(_elProdHv, ref m_inhaltsverzeichnis);
		}

		/// <summary>
		/// Adds the non-smoker/smoker explanation as a single block with a visible contents entry.
		/// </summary>
		public void LiefereBausteinBT304_D4() {
			BT_DruckInfo di = new BT_DruckInfo("304_D4.1") {
				VariantenNrInReport = 17030,
				Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { Inhalt = "Wer ist Nichtraucher/Raucher?", EintragAnzeigen = true }
			};
			m_inhaltsverzeichnis.Add(di.Inhaltsverzeichnis);
			m_variantenListe.Add(di);
		}

		/// <summary>
		/// Adds the illness list as seven consecutive blocks (17000–17006). Only the first has a
		/// visible heading; blocks b to g follow with one-line spacing and hidden empty entries.
		/// </summary>
		public void LiefereBausteinBT304_D1() {
			BT_DruckInfo di = new BT_DruckInfo("304_D1.1a") {
				VariantenNrInReport = 17000,
				Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { Inhalt = "Verzeichnis der versicherten schweren Erkrankungen und sonstigen Leistungsauslöser", EintragAnzeigen = true }
			};
			m_inhaltsverzeichnis.Add(di.Inhaltsverzeichnis);
			m_variantenListe.Add(di);

			di = new BT_DruckInfo("304_D1.1b") { VariantenNrInReport = 17001, Abstand = BT_BausteinAbstand.EineZeile, Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { Inhalt = "", EintragAnzeigen = false } };
			m_inhaltsverzeichnis.Add(di.Inhaltsverzeichnis);
			m_variantenListe.Add(di);

			di = new BT_DruckInfo("304_D1.1c") { VariantenNrInReport = 17002, Abstand = BT_BausteinAbstand.EineZeile, Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { Inhalt = "", EintragAnzeigen = false } };
			m_inhaltsverzeichnis.Add(di.Inhaltsverzeichnis);
			m_variantenListe.Add(di);

			di = new BT_DruckInfo("304_D1.1d") { VariantenNrInReport = 17003, Abstand = BT_BausteinAbstand.EineZeile, Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { Inhalt = "", EintragAnzeigen = false } };
			m_inhaltsverzeichnis.Add(di.Inhaltsverzeichnis);
			m_variantenListe.Add(di);

			di = new BT_DruckInfo("304_D1.1e") { VariantenNrInReport = 17004, Abstand = BT_BausteinAbstand.EineZeile, Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { Inhalt = "", EintragAnzeigen = false } };
			m_inhaltsverzeichnis.Add(di.Inhaltsverzeichnis);
			m_variantenListe.Add(di);

			di = new BT_DruckInfo("304_D1.1f") { VariantenNrInReport = 17005, Abstand = BT_BausteinAbstand.EineZeile, Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { Inhalt = "", EintragAnzeigen = false } };
			m_inhaltsverzeichnis.Add(di.Inhaltsverzeichnis);
			m_variantenListe.Add(di);

			di = new BT_DruckInfo("304_D1.1g") { VariantenNrInReport = 17006, Abstand = BT_BausteinAbstand.EineZeile, Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { Inhalt = "", EintragAnzeigen = false } };
			m_inhaltsverzeichnis.Add(di.Inhaltsverzeichnis);
			m_variantenListe.Add(di);
		}
	}
}
