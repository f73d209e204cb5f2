/*
 * Builds screen output and PDF output for the life-insurance interface class. One part assembles a
 * collapsed "VermittlerInfo" expander that lists AP sums per life elementary product and per
 * health tariff, for the customer and, when a further TAA exists, for the spouse or partner.
 * Another part maps the key of a clicked input field to a print piece number and renders that
 * document into the target PDF. The cloud-application variant temporarily swaps out the data set's
 * document requests and files and restores them afterwards. Print messages come back as field
 * infos, and a successful print with no messages returns null.
 */
using System;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
using System.IO;
using SYRIVO.Net.BL.BestandsaktionLebenBasis;
using SYRIVO.Net.BL.Antrag;
using SYRIVO.Net.BL.BasisOF.Bildschirmausgabe;
using SYRIVO.Net.BL.AntragOF;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Komposit;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.DM.Bipro.Unfall;
using SYRIVO.Net.BL.AntragLebenOF;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Service.Config;
using SYRIVO.Net.BL.Basis.Druck;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Kranken;
using System.Security.Cryptography;
using System.Collections;
using SYRIVO.Net.BL.Druckausgabesteuerung;
using SYRIVO.Net.BL.CytaVio;
using SYRIVO.Net.BL.Versorgungsanalyse;
using SYRIVO.Net.BL.SteuerRechner;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Tarifierung.BT_Elementarprodukt;
using BT_Tarif = SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif;

namespace SYRIVO.Net.BL.LebenOF
{
    public partial class BT_LebenOF : BT_Leben, IBT_Oberflaechensteuerung, IBT_Druck
    {
		#region ExpanderVermittlerInfo

		/// <summary>
		/// Returns false when the user holds the L_LebenswertGesperrt right or when any life
		/// product of the TAA has the Honorartarife_H variant; otherwise true, including for a TAA
		/// without life products.
		/// </summary>
		public bool ExpanderVermittlerInfoAnzeigen(BT_TAA _taa)
		{
			// The rights check runs first, so a blocked user never reaches the product loop.
			if (IstRechtVorhanden(BT_Rechtezugriff.L_LebenswertGesperrt))
			{
				return false;
			}

			// The first honorarium-variant product ends the search; a single one hides the whole
			// block.
			foreach (BT_Produkt produkt in _taa.GetLebenProdukte())
			{
				if (produkt.Variante == BT_EnumVarianteErweitert.Honorartarife_H)
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Adds exactly one expander to _kurzAusgabe, or nothing. The visibility check looks only
		/// at _taa, so the spouse's products do not affect it.
		/// </summary>
		public void ExpanderVermittlerInfo(BT_TAA _taa, List<BT_AusgabeObjekt> _kurzAusgabe)
		{
			if (ExpanderVermittlerInfoAnzeigen(_taa))
			{
				BT_ExpanderObjekt expanderObjekt = new BT_ExpanderObjekt();
				expanderObjekt.ExpanderZu = true;
				expanderObjekt.AnzeigeText = "VermittlerInfo";

				String ueberschrift = "Bewertungssummen in EUR";
				// The spouse part is taken from the class's own TAA member, not from _taa. Its
				// presence has two effects: the first heading becomes "Bewertungssummen in EUR
				// (Kunde)", and a second table is built.
				BT_TAA Parentteil = TAA.WeitereTAAs.FirstOrDefault();
				if (Parentteil != null)
				{
					ueberschrift += " (Kunde)";
				}
				expanderObjekt.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.UeberschriftFett(ueberschrift));
				// Header row with an empty label and the column title "AP-Summe"; the rows below
				// follow this two-column layout.
				expanderObjekt.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal(String.Empty, "AP-Summe", false));
				expanderObjekt.KindAusgabeObjekte.AddRange(ErzeugtLebenswertTabelle(_taa));

				// Bewertungssumme des Ehegatten
				if(Parentteil != null)
				{
					String rollenbezeichnung = "Ehegatte";
					// The role label depends only on the customer's partnership status, giving for
					// example "Bewertungssummen in EUR (Lebenspartner)".
					if (KundeAlsPerson.IstInEingetragenerLebenspartnerschaft())
					{
						rollenbezeichnung = "Lebenspartner";
					}

					ueberschrift = "Bewertungssummen in EUR (" + rollenbezeichnung + ")";
					expanderObjekt.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.LeerZeile());
					expanderObjekt.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.UeberschriftFett(ueberschrift));
					expanderObjekt.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal(String.Empty, "AP-Summe", false));
					// The same table builder runs on the spouse's TAA, so the same life, health
					// and total rules apply there.
					expanderObjekt.KindAusgabeObjekte.AddRange(ErzeugtLebenswertTabelle(Parentteil));
				}

				_kurzAusgabe.Add(expanderObjekt);
			}
		}

		/// <summary>
		/// Builds the rows in this order: life section, health section, optional total row, closing
		/// blank line. A section appears only if the TAA has products of that kind. With no life
		/// products the count check below still passes, so a TAA with a sales product yields a
		/// "Summe" row even when no other rows exist.
		/// </summary>
		public IEnumerable<BT_AusgabeObjekt> ErzeugtLebenswertTabelle(BT_TAA _taa)
		{
			List<BT_AusgabeObjekt> liste = new List<BT_AusgabeObjekt>();
			List<BT_Produkt> lebenProdukte = _taa.GetLebenProdukte();

			if (lebenProdukte.Count > 0)
			{
				liste.Add(BT_BildschirmausgabeFabrik.UeberschriftFettNormal("Leben", String.Empty));

				List<BT_AusgabeObjekt> ehegattenBewertung = new List<BT_AusgabeObjekt>();

				// Whether there is a single insurance is decided from the class's LebenProdukt and
				// LebenProduktMitZweiterHV, not from _taa. The spouse's table therefore follows
				// the same choice as the main product.
				BT_Produkt lvHauptProdukt = LebenProdukt;
				BT_Produkt lvHauptProduktMitZweiterVP = LebenProduktMitZweiterHV;
				BT_Produkt produkt = null;
				Boolean eineVersicherung = false;
				if (EinzelProdukt(lvHauptProdukt, lvHauptProduktMitZweiterVP))
				{
					eineVersicherung = true;
				}

				if (eineVersicherung)
				{
					// In the single-insurance case only the first life product of the TAA is
					// listed, and any further life products are left out.
					produkt = lebenProdukte.FirstOrDefault();
					liste.AddRange(ErzeugtLebenswertTabelleAusLebenProdukt(produkt));
				}
				else
				{
					foreach (var item in lebenProdukte)
					{
						liste.AddRange(ErzeugtLebenswertTabelleAusLebenProdukt(item));
					}
				}

				liste.AddRange(ehegattenBewertung);
				// Blank line separating the life section from what follows.
				liste.Add(BT_BildschirmausgabeFabrik.LeerZeile());
			}

			// Kranken
			List<BT_KrankenProdukt> krankenProdukte = _taa.GetKrankenProdukte();
			List<BT_AusgabeObjekt> krankenAO = new List<BT_AusgabeObjekt>();
			if (krankenProdukte.Count > 0)
			{
				liste.Add(BT_BildschirmausgabeFabrik.UeberschriftFettNormal("Kranken", String.Empty));
				foreach (var item in krankenProdukte)
				{
					// Health rows are collected first and appended after the "Kranken" heading.
					krankenAO.AddRange(ErzeugtLebenswertTabelleAusKrankenProdukt(item));
				}

				liste.AddRange(krankenAO);
				liste.Add(BT_BildschirmausgabeFabrik.LeerZeile());
			}

			// The total row is skipped in BU-Kompass mode. It is also skipped when the TAA has
			// exactly one life product with exactly one elementary product. The short-circuit on
			// Count guarantees index 0 exists when it is read. Example: one life product with two
			// elementary products gives two rows plus "Summe".
			if (IstBUkompass == false)
			{
                if (lebenProdukte.Count != 1 || lebenProdukte[0].Elementarprodukt.Count != 1)
                {
                    BT_Verkaufsprodukt prod = _taa.Verkaufsprodukt.FirstOrDefault();
                    if (prod != null)
                    {
                        // The total is read from the first sales product's APSumme, with a missing
                        // value shown as 0. It is not summed from the rows above.
                        liste.Add(BT_BildschirmausgabeFabrik.Tabelle1("Summe", prod.APSumme ?? 0M, false));
                    }
                    
				}
			}

			// Appended unconditionally, so a section's own blank line is followed by a second one.
			liste.Add(BT_BildschirmausgabeFabrik.LeerZeile());

			return liste;
		}

		/// <summary>
		/// Gibt die Bewertungssumme für das übergebene Lebenprodukt aus
		/// </summary>
		public IEnumerable<BT_AusgabeObjekt> ErzeugtLebenswertTabelleAusLebenProdukt(BT_Produkt _lebenprodukt)
		{
			// One row per elementary product, labelled with its Bezeichnung; a null APSumme is
			// shown as 0.
			List<BT_AusgabeObjekt> liste = new List<BT_AusgabeObjekt>();

			foreach (BT_Elementarprodukt vp in _lebenprodukt.Elementarprodukt)
			{
				liste.Add(BT_BildschirmausgabeFabrik.Tabelle1(vp.Bezeichnung, vp.APSumme ?? 0M, false));
			}
			// Returned as an array so callers get a fixed snapshot of the rows.
			return liste.ToArray();
		}

		public IEnumerable<BT_AusgabeObjekt> ErzeugtLebenswertTabelleAusKrankenProdukt(BT_KrankenProdukt _krankenProdukt)
		{
			List<BT_AusgabeObjekt> liste = new List<BT_AusgabeObjekt>();
			// Only elements that are health tariffs produce rows; other element types are ignored.
			// The row label is the TarifID.
			foreach (BT_Tarif tarif in _krankenProdukt.Elementarprodukt.OfType<BT_Tarif>())
			{
				liste.Add(BT_BildschirmausgabeFabrik.Tabelle1(tarif.TarifID, tarif.APSumme ?? 0M, false));
			}
			return liste.ToArray();
		}

		public IEnumerable<BT_AusgabeObjekt> ErzeugtLebenswertTabelleAusUnfallProdukt(BT_SUHVersicherung _unfallProdukt)
		{
			List<BT_AusgabeObjekt> liste = new List<BT_AusgabeObjekt>();
			// Elements without a Bezeichnung are skipped. Every row shows the accident product's
			// overall APSumme rather than a per-element value, so three labelled elements give
			// three rows with the same amount.
			foreach (BT_Elementarprodukt vp in _unfallProdukt.Elementarprodukt)
			{
				if (vp.Bezeichnung != null)
				{
					liste.Add(BT_BildschirmausgabeFabrik.Tabelle1(vp.Bezeichnung, _unfallProdukt.APSumme ?? 0M, false));
				}
			}

			return liste.ToArray();
		}

		#endregion


        #region IBT_Oberflaechensteuerung Members

        /// <summary>
        /// Picks a document by the field key and renders it into _zielPDF. Returns field infos only
        /// when printing produced messages. Returns null on success, for unknown keys, and when the
        /// product-line case finds no life product.
        /// </summary>
        public override IEnumerable<BT_ErfassungsfeldInfo> ErzeugeAusgabePDFButton(BT_ErfassungsfeldInfo _efi, string _zielPDF)
        {
            // Wenn der Name die ID für den auslösenden Button ist, dann kann hier unnmittelbar ausgelöst werden
            switch (_efi.Schluessel)
            {
                case "Portfolioart":
                    {
                        return AusgabePDFButtonAusDokumentpool(LebenProdukt, BT_KundeninformationenInfo.LV000_560.DruckstueckNummer, _zielPDF);
                    }
                case "FondsAnlageIn":
                    {
                        return AusgabePDFButtonFonds(LebenProdukt, _zielPDF);
                    }
                case "Einzelfondsdepotzeile":
                case "ProfiAuswahlDepotZeile0":
                case "ProfiAuswahlDepotZeile1":
                case "ProfiAuswahlDepotZeile2":
                case "ProfiAuswahlDepotZeile3":
                case "ProfiAuswahlDepotZeile4":
                case "ProfiAuswahlDepotZeile5":
                case "ProfiAuswahlDepotZeile6":
                case "ProfiAuswahlDepotZeile7":
                case "ProfiAuswahlDepotZeile8":
                case "ProfiAuswahlDepotZeile9":
                    {
                        // The key is turned into a depot-line index, and the factsheet for that
                        // line is printed.
                        Int32 indexzuPAD = GetIndexZuPADSchluessel(_efi.Schluessel);
                        return AusgabePDFEinzelfondsFactsheet(LebenProdukt, _zielPDF, indexzuPAD);
                    }
                case "GarantieFonds":
                    {
                        return AusgabePDFButtonGarantiefonds(LebenProdukt, _zielPDF);
                    }
                case "VorgabeArt":
                case "Beitragsdepot":
                case "Beitragsdepoteinzahlung":
                    {
                        return AusgabePDFButtonAusDokumentpool(LebenProdukt, BT_Kundeninformation.KundeninformationBezeichnung_LV000_204.ToString(), _zielPDF);
                    }
                case "Produktlinie":
                case "BUProduktlinie":
                case "KapitaltarifeProduktlinie":
                case "PflegerenteProduktlinie":
                case "BestattungsgeldModelle":
                case "KapitalisierungstarifProduktlinie":
				case "RisikotarifeGewuenschteLeistung":
				case "NESLeistungsumfang":
                    {
                        BT_Produkt lebenProdukt = LebenProdukt;
                        // This branch alone returns null without a life product; the other
                        // branches pass LebenProdukt on unchecked.
                        if (lebenProdukt == null)
                        {
                            return null;
                        }

                        SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt hauptVersicherung = lebenProdukt.GetHauptVersicherung();

                        // Stays "NichtDefiniert" when no product check below matches, and is then
                        // passed to the pool print as is.
                        String dokumentPoolSchuessel = "NichtDefiniert";

                        // The first matching check wins, so the order decides the piece. The NES
                        // test on the main insurance comes before the product-level tests. A BU
                        // product is routed to LV005_699 only if it is neither a BU with risk life
                        // nor a BieneMaja main insurance.
                        if (hauptVersicherung != null && hauptVersicherung.IstNES())
                        {
                            dokumentPoolSchuessel = BT_KundeninformationenInfo.LV304_699.DruckstueckNummer;
                        }
                        else if (lebenProdukt.IstBasisRente())
                        {
                            dokumentPoolSchuessel = BT_KundeninformationenInfo.LV002_699.DruckstueckNummer;
                        }
                        else if (lebenProdukt.IstHauptversicherungBieneMaja())
                        {
                            dokumentPoolSchuessel = BT_KundeninformationenInfo.LV007_699.DruckstueckNummer;
                        }
                        else if (lebenProdukt.IstBestattungsvorsorge())
                        {
                            dokumentPoolSchuessel = BT_Kundeninformation.KundeninformationBezeichnung_LV000_055.ToString();
                        }
                        else if (lebenProdukt.IstSgu())
                        {
                            dokumentPoolSchuessel = BT_KundeninformationenInfo.LV105_699.DruckstueckNummer;
                        }
                        else if (lebenProdukt.IstBerufsunfaehigkeit() == true && lebenProdukt.IstBUMitRisikoLV() == false && lebenProdukt.IstHauptversicherungBieneMaja() == false)
                        {
                            dokumentPoolSchuessel = BT_KundeninformationenInfo.LV005_699.DruckstueckNummer;
                        }
                        else if (lebenProdukt.IstRisikoLebensversicherung())
                        {
                            dokumentPoolSchuessel = BT_KundeninformationenInfo.LV104_699.DruckstueckNummer;
                        }
                        else if (lebenProdukt.IstKapitalLebensversicherung())
                        {
                            dokumentPoolSchuessel = BT_KundeninformationenInfo.LV004_699.DruckstueckNummer;
                        }
                        else if (lebenProdukt.IstPrivateRente())
                        {
                            dokumentPoolSchuessel = BT_KundeninformationenInfo.LV003_699.DruckstueckNummer;
                        }
                        else if (lebenProdukt.IstZulagenRente())
                        {
                            dokumentPoolSchuessel = BT_KundeninformationenInfo.LV001_699.DruckstueckNummer;
                        }
                        else if (lebenProdukt.IstPflegeRente())
                        {
                            dokumentPoolSchuessel = BT_KundeninformationenInfo.LV006_699.DruckstueckNummer;
                        }

                        return AusgabePDFButtonAusDokumentpool(LebenProdukt, dokumentPoolSchuessel, _zielPDF);
                    }
                case "NeseeEinwilligungserklaerungDatenschutz":
                    {
                        return AusgabePDFButtonAusDokumentpool(LebenProdukt, "Y420", _zielPDF);
                    }
                
                case "NseeEinwilligungserklaerungDatenschutz":
                    {
                        return AusgabePDFButtonAusDokumentpool(LebenProdukt, "Y421", _zielPDF);
                    }
                case "EinwilligungInformationsanfrage":
                    {
                        return AusgabePDFButtonAusDokumentpool(LebenProdukt, "X130", _zielPDF);
                    }
                case "Dauerantraggewuenscht":
                    {
						return AusgabePDFButtonAusDokumentpool(LebenProdukt, "LV001_803", _zielPDF);
                    }
				case "ProduktauswahlGemaessRisikoklasse":
                {
						return AusgabePDFButtonAusDokumentpool(LebenProdukt, "LV000_610", _zielPDF);
                }
                default:
                    {
                        // Unmatched keys are looked up in the first-question list, then the
                        // second. The first question whose technical ID equals the key supplies
                        // its HinweisPdf.
                        foreach (BT_ErsteFrageInfo frage in BT_ErsteFrageInfo.Alle())
                        {
                            if (frage.TechnischeIDFuerFrage == _efi.Schluessel)
                            {
                                return AusgabePDFButtonAusDokumentpool(LebenProdukt, frage.HinweisPdf, _zielPDF);
                            }
                        }

                        foreach (BT_ZweiteFrageInfo frage in BT_ZweiteFrageInfo.Alle())
                        {
                            if (frage.TechnischeIDFuerFrage == _efi.Schluessel)
                            {
                                return AusgabePDFButtonAusDokumentpool(LebenProdukt, frage.HinweisPdf, _zielPDF);
                            }
                        }

                        // No match in either list: nothing is printed and null is returned.
                        return null;
                    }
                case "Zinssatz":
                    {
						return AusgabePDFButtonAusDokumentpool(LebenProdukt, "WO602", _zielPDF);
                    }
                case "EinkommenNettoMonat":
                    {
                        return AusgabePDFButtonAusDokumentpool(LebenProdukt, BT_KundeninformationenInfo.LV000_613.DruckstueckNummer, _zielPDF);
                    }
                case "Laufzeit":
                    {
						return AusgabePDFButtonAusDokumentpool(LebenProdukt, BT_KundeninformationenInfo.LV000_580.DruckstueckNummer, _zielPDF);
                    }
                case "SteuersatzAktiv" :
                    {
                        return AusgabePDFButtonAusDokumentpool(LebenProdukt, "GN173", _zielPDF);
                    }
                case "ButtonPdfBuLeistungsunterschied":
                    {
                        return AusgabePDFButtonAusDokumentpool(LebenProdukt, "LV005_614", _zielPDF);
                    }
                case "BelehrungAkzeptiert":
                    {
                        return AusgabePDFButtonAusDokumentpool(LebenProdukt, "X880_001", _zielPDF);
                    }
                case "Nikotinkonsum":
                    {
                        return AusgabePDFButtonAusDokumentpool(LebenProdukt, "LV100_200", _zielPDF);
                    }
                case "Berufeverzeichnis":
                    {
                        return AusgabePDFButtonAusDokumentpool(LebenProdukt, "LV005_627", _zielPDF);
                    }
                case "HinweistextVVGBrennInformationen":
                    {
                        // Passing false prints this piece without the footer.
                        return AusgabePDFButtonAusDokumentpool(LebenProdukt, "BT001", _zielPDF, false);
                    }
                case "BannerSelteNo":
                    {
                        return AusgabePDFButtonAusDokumentpool(LebenProdukt, "BT003", _zielPDF, false);
                    }
                case "EntwicklersichtCloudAntrag":
                    {
                        return AusgabePDFCloudAntrag(LebenProdukt, _zielPDF);
                    }
            }
        }

        /// <summary>
        /// Renders the complete application for the product into _zielPDF and replaces that file
        /// with a post-processed copy. Returns null before touching any state when there is no
        /// product or main insurance.
        /// </summary>
        private IEnumerable<BT_ErfassungsfeldInfo> AusgabePDFCloudAntrag(BT_Produkt _lebenProdukt, string _zielPDF)
        {
            if (_lebenProdukt == null) return null;

            var hauptVS = _lebenProdukt.GetHauptVersicherung();
            if (hauptVS == null) return null;

            Meldungen.Clear();

            // Backup der vorhandenen Objekte
            List<BT_Dokumentanforderung> bkpdocument = new List<BT_Dokumentanforderung>();
            // Copies of the current document requests and files are kept because the data set is
            // emptied so that only the application's requests are printed.
            bkpdocument.AddRange(Daten.Dokumentanforderung);
            List<BT_Datei> bkpdatei = new List<BT_Datei>();
            bkpdatei.AddRange(Daten.Datei);

            Daten.LoescheDokumentanforderungenUndDateien();
            // The application page selection for the product creates the document requests to
            // print.
            Daten.Dokumentanforderung.AddRange(BT_SeitenAuswahlInfo.Antrag(_lebenProdukt).ErstelleDokumentAnforderungen(_lebenProdukt));

            // A fresh barcode number is fetched and passed into the print call.
            string strDSNummer = BT_DruckstueckBarcodeNummer.LiefereBarcodeNummer();
            IEnumerable<IBT_Meldung> fehlermeldungen = NurDruckAusgabeAlsPdf(_zielPDF, false, true, false, strDSNummer, true);

            string nameOfFile = Path.GetFileNameWithoutExtension(_zielPDF);
            // Example: "C:\x\antrag.pdf" gives "C:\x\antrag_modifiziert.pdf" in the same folder.
            string pdfVersioneerName = Path.Combine(Path.GetDirectoryName(_zielPDF), nameOfFile);
            pdfVersioneerName += "_modifiziert.pdf";

            List<string> PlaceHolderNames = new List<string>();
            // Writes the processed version of the printed PDF to the second path, using an empty
            // placeholder list.
            PdfHelfer.PDFErfasserVersion(_zielPDF, pdfVersioneerName, PlaceHolderNames);

            // Deleting first lets the move succeed, so the caller finds the processed file under
            // the original name.
            File.Delete(_zielPDF);
            File.Move(pdfVersioneerName, _zielPDF);

            // Backup zurückübertragen
            Daten.LoescheDokumentanforderungenUndDateien();
            Daten.Dokumentanforderung.AddRange(bkpdocument);
            Daten.Datei.AddRange(bkpdatei);

            // Uses the file name without extension as the label in the message text, instead of a
            // print piece number.
            return MeldungAusgeben(nameOfFile, fehlermeldungen);

        }

        private IEnumerable<BT_ErfassungsfeldInfo> AusgabePDFButtonAusDokumentpool(BT_Produkt _lebenProdukt, String _druckstueckNr, String _zielPDF, bool _fusszeileAndrucken = true)
        {
            // Previous messages and all document requests and files are cleared, so the output
            // contains only the requested piece.
            Meldungen.Clear();
            Daten.LoescheDokumentanforderungenUndDateien();

            // Registers the given print piece for the product as the customer information to
            // print.
            SetzeKundenInformationen(_druckstueckNr, true, _lebenProdukt);

			IEnumerable<IBT_Meldung> fehlermeldungen = NurDruckAusgabeAlsPdf(_zielPDF, false, _fusszeileAndrucken);
            return MeldungAusgeben(_druckstueckNr, fehlermeldungen);
        }

        /// <summary>
        /// Keeps only the first message and rewrites it as an Info message with the piece appended;
        /// the original severity is dropped. Example: "Vorlage fehlt" becomes "Vorlage fehlt Es
        /// handelt sich um das Druckstück X130". Null or empty input returns null.
        /// </summary>
        private IEnumerable<BT_ErfassungsfeldInfo> MeldungAusgeben(string _druckstueckNr, IEnumerable<IBT_Meldung> _meldungen)
        {
            if (_meldungen != null && _meldungen.Count() > 0)
            {
                List<IBT_Meldung> listeMeldungen = new List<IBT_Meldung>();
                IBT_Meldung erstMeldung = _meldungen.FirstOrDefault();
                // If the first element is null, an empty list is converted.
                if (erstMeldung != null)
                {
                    string text = string.Format("{0} Es handelt sich um das Druckstück {1}", erstMeldung.Text, _druckstueckNr);
                    IBT_Meldung neueMeldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Info, BT_ST_Meldung.Information, text);
                    listeMeldungen.Add(neueMeldung);
                }
                var efis = BT_BasisOF.MeldungInEfi(listeMeldungen);
                // Messages are cleared after conversion so they are not shown again on the next
                // output.
                Meldungen.Clear();
                return efis;
            }
            return null;
        }

        #endregion

        #region Druck

        /// <summary>
        /// Forwards to the overload, passing IndividuelleSeitenauswahlSortieren as the third
        /// argument.
        /// </summary>
        public virtual IEnumerable<BT_ErfassungsfeldInfo> ErzeugeDruckausgabe(string _zielPDF, string _tabSchluessel = null)
        {
            return ErzeugeDruckausgabe(_zielPDF, _tabSchluessel, IndividuelleSeitenauswahlSortieren);
        }

        public IEnumerable<BT_ErfassungsfeldInfo> ErzeugeVvgDruckausgabe(string _zielPDF, string _tabSchluessel = null, string _button = null)
        {
            // Existing error messages block printing entirely and are returned instead.
            if (FehlerMeldungen.Count() < 1)
            {
                bool mitAntrag = false;
                // Only the exact tab keys "Abschluss" and "Antrag" include the application in the
                // VVG print.
                if (_tabSchluessel == "Abschluss" || _tabSchluessel == "Antrag")
                {
                    mitAntrag = true;
                }

                IEnumerable<IBT_Meldung> meldungen = ErzeugeVvgDruckausgabeMitMeldungen(_zielPDF, mitAntrag, _button);
                // Only an Info or Fehler message triggers a return. All messages are then
                // converted, including those of other kinds. Without such a message the result is
                // null.
                if (meldungen.Any(_meldung => _meldung != null && (_meldung.ArtID == BT_ST_Meldungsart.Info || _meldung.ArtID == BT_ST_Meldungsart.Fehler)))
                {
                    var efis = BT_BasisOF.MeldungInEfi(meldungen);
                    Meldungen.Clear();
                    return efis;
                }
                return null;
            }

            // The blocking error messages become field infos, and the message list is cleared
            // afterwards.
            var fehlerEfis = BT_BasisOF.MeldungInEfi(FehlerMeldungen);
            Meldungen.Clear();
            return fehlerEfis;
        }

        #endregion
    }
}
