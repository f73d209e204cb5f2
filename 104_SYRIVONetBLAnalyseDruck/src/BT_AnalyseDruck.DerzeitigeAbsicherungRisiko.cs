/*
 * Builds the fill-in data for a report section that shows a customer's current insurance cover,
 * one contract at a time. Each method returns, through out parameters, a BT_DruckInfoErweitert
 * that picks the report block and a list of named BT_DruckVarWert values for that block's
 * placeholders. A present field adds a formatted value to the list. A missing field either adds an
 * empty string or adds no value and calls AddDeleteZeile on the block info with a fixed pair of
 * numbers. A null contract selects the "KeinAbsic" block and leaves the list empty. The first
 * method serves BT_KompositVertrag contracts and branches on their runtime type and ArtID; the
 * second serves BT_PkvVertrag contracts, where the product attribute _id decides the tariff text
 * and which benefit amounts are read.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SYRIVO.Net.BL.BasisDruck;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio.Kranken;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Tarifierung;

namespace SYRIVO.Net.BL.AnalyseDruck
{
	public partial class BT_AnalyseDruck : BL.VersorgungBasis.BT_VersorgungBasis
	{
		/// <summary>
		/// Fills the block for one BT_KompositVertrag. A positive _mehrereTabs adds a further
		/// AddDeleteZeile(0, 2) call at the end, and this happens even when the contract is null.
		/// </summary>
		public void FuelleDerzeitigeAbsicherungRisiko(out BT_DruckInfoErweitert _druckInf, out List<BT_DruckVarWert> _werteListe, BT_KompositVertrag _vertrag, int _mehrereTabs,
			string _arttext)
		{
			// Sentinel for Vertragssumme: a stored value of -1 is printed as unlimited cover
			// instead of an amount.
			int leer = -1;
			_werteListe = new List<BT_DruckVarWert>();

			if (_vertrag != null) {
				_druckInf = new BT_DruckInfoErweitert("AbsichRis") { VariantenNrInReport = 98, Abstand = BT_BausteinAbstand.BASIS9, ZusatzInfo = BT_BausteinZusatzInfo.ZUSATZ_OHNE_UEBERSCHRIFT_OHNE_UMRANDUNG };

			_werteListe.Add(new BT_DruckVarWert("arttext",_arttext));

				// A null contribution compares as not greater than zero, so null, zero and
				// negative contributions all give an empty KBeitrag. The "#,##0.00" format uses
				// the current culture's separators, so 1234.5 prints with two decimals and a
				// thousands separator.
				_werteListe.Add(_vertrag.GetBruttoNettoBeitragWert() > 0 ? new BT_DruckVarWert("KBeitrag", (_vertrag.GetBruttoNettoBeitragWert()).Value.ToString("#,##0.00") + " EUR") : new BT_DruckVarWert("KBeitrag", ""));

				var beitrag = _vertrag.GetBruttoNettoBeitrag();
				// The payment interval text comes from the same contribution object used for
				// KBeitrag. With no such object the field is empty.
				_werteListe.Add(beitrag != null ? new BT_DruckVarWert("KZahlweise", beitrag.Zahlungsweise.Zahlweise()) : new BT_DruckVarWert("KZahlweise", ""));

				_werteListe.Add(_vertrag.Beginn_DateTime.HasValue ? new BT_DruckVarWert("KBeginn", _vertrag.Beginn_DateTime.Value.ToString("dd.MM.yyyy")) : new BT_DruckVarWert("KBeginn", ""));

				_werteListe.Add(_vertrag.Ablauf_DateTime.HasValue ? new BT_DruckVarWert("KEnde", _vertrag.Ablauf_DateTime.Value.ToString("dd.MM.yyyy")) : new BT_DruckVarWert("KEnde", ""));
				

				// The insurer name wins. The fixed name is used only when no name is set and
				// BeiEvradorDranetra is true.
				if ((_vertrag.Gesellschaft()!=null) && (!string.IsNullOrEmpty(_vertrag.Gesellschaft())))
				{
					_werteListe.Add(new BT_DruckVarWert("KGesellschaft", _vertrag.Gesellschaft()));
				}
				else
					if ((_vertrag.BeiEvradorDranetra.HasValue) && (_vertrag.BeiEvradorDranetra.Value))
					{

						_werteListe.Add(new BT_DruckVarWert("KGesellschaft", "NÜRNBERGER"));

					}
					else
					{
						_werteListe.Add(new BT_DruckVarWert("KGesellschaft", ""));
					}


				if ((_vertrag.Vertragsnummer != null) && (!string.IsNullOrEmpty(_vertrag.Vertragsnummer.Versicherungsscheinnummer)))
				{
					_werteListe.Add(new BT_DruckVarWert("KVSNR", _vertrag.Vertragsnummer.Versicherungsscheinnummer));

				}
				else
				{
					_werteListe.Add(new BT_DruckVarWert("KVSNR",""));
				}

				// Deductible mapping: null gives an empty text, 0 gives "nicht vereinbart", a
				// positive value such as 150 gives "150 EUR" with no decimals, and a negative
				// value gives an empty text again.
				if (_vertrag.Selbstbeteiligung == null)
				{
					_werteListe.Add(new BT_DruckVarWert("KText", ""));
				}
				else
					if (_vertrag.Selbstbeteiligung.Value == 0)
					{
						_werteListe.Add(new BT_DruckVarWert("KText", "nicht vereinbart"));
					}
					else
						if (_vertrag.Selbstbeteiligung.Value > 0)
						{
							_werteListe.Add(new BT_DruckVarWert("KText", _vertrag.Selbstbeteiligung.Value.ToString("N0") + " EUR"));
						}
						else
						{
							_werteListe.Add(new BT_DruckVarWert("KText", ""));
						}



				// An empty or null note adds no KNotiz value; the block info gets
				// AddDeleteZeile(29, 2) instead.
				if (!string.IsNullOrEmpty(_vertrag.Notiz)){
					_werteListe.Add(new BT_DruckVarWert("KNotiz", _vertrag.Notiz));
				}
				else{
					_druckInf.AddDeleteZeile(29, 2);
				}



				if (_vertrag.Vertragssumme != null)
				{
                    // Vertragssumme is compared against the -1 sentinel. For example, 5000000
                    // prints as a grouped whole number followed by " EUR", while -1 prints
                    // "unbegrenzte Deckung".
                    _werteListe.Add(_vertrag.Vertragssumme != leer ? new BT_DruckVarWert("KVSumme", _vertrag.Vertragssumme.Value.ToString("N0") + " EUR") : new BT_DruckVarWert("KVSumme", "unbegrenzte Deckung"));
				}
				else
                    if (_vertrag.ArtID == BT_ST_RisikoSparte.HausundGrundbesitzerHaftpflicht || _vertrag.ArtID == BT_ST_RisikoSparte.Wohngebaeude || _vertrag.ArtID == BT_ST_RisikoSparte.VermoegensschadenHaftpflicht || _vertrag.ArtID == BT_ST_RisikoSparte.BUNDHANDWERK || _vertrag.ArtID == BT_ST_RisikoSparte.BUNDIN || _vertrag.ArtID == BT_ST_RisikoSparte.FREIE || _vertrag.ArtID == BT_ST_RisikoSparte.DienstHaftpflicht)
				{
					// With no sum insured, only the seven listed ArtID values take this branch and
					// add no KVSumme. Every other kind of contract still gets an empty KVSumme.
					_druckInf.AddDeleteZeile(25, 2);
				}
				else
				{
					_werteListe.Add(new BT_DruckVarWert("KVSumme", ""));
				}



				// KGefahren is filled only for BT_WohngebaeudeVertrag and BT_HausratVertrag, each
				// through its own VersicherteGefahren method.
				if (_vertrag is BT_WohngebaeudeVertrag || _vertrag is BT_HausratVertrag)
				{
					_werteListe.Add(new BT_DruckVarWert("KGefahren", _vertrag is BT_WohngebaeudeVertrag ? (_vertrag as BT_WohngebaeudeVertrag).VersicherteGefahren() : (_vertrag as BT_HausratVertrag).VersicherteGefahren()) );
				}
				else
				{
					_druckInf.AddDeleteZeile(23, 2);
				}


				// Fetched once and shared by the living-area, build-year and building-value fields
				// below. It can be null, so each use checks for null first.
				var immobilie = Analyse.GetImmobilie(_vertrag);

                if (_vertrag is BT_WohngebaeudeVertrag || _vertrag is BT_HausratVertrag)
				{
                    // Living area appears for both building and contents contracts. A missing
                    // property or area gives an empty string, not a removed field.
                    _werteListe.Add(new BT_DruckVarWert("KWohnfläche", (immobilie != null && immobilie.Wohnflaeche.HasValue ? immobilie.Wohnflaeche.Value.ToString() + " qm" : string.Empty)));
				}
				else
				{
					_druckInf.AddDeleteZeile(21, 2);
				}

                if (_vertrag is BT_WohngebaeudeVertrag)
				{
                    // The build year is filled only for BT_WohngebaeudeVertrag.
                    _werteListe.Add(new BT_DruckVarWert("KBaujahr", (immobilie != null && immobilie.Baujahr.HasValue ? immobilie.Baujahr.Value.ToString() : string.Empty)));
				}
				else
				{
					_druckInf.AddDeleteZeile(19, 2);
				}

                if (_vertrag is BT_WohngebaeudeVertrag)
				{
                    // Label and value default to "Gebäudewert" and an empty string. They change
                    // only when a property with the matching data is found.
                    string gebaeudeWertText = "Gebäudewert";
                    string gebaeudeWert = string.Empty;
                    if (immobilie != null)
                    {
                        if (immobilie.Wert.HasValue)
                        {
                            gebaeudeWert = immobilie.Wert.Value.ToString("N0");
                        }

                        // The unit decides the label and the currency suffix. Jahr gives
                        // "Gebäudewert 1914" with " Mark", Monat gives "Heutiger Gebäudewert" with
                        // " EUR", and no unit or any other unit keeps the default label and a bare
                        // number.
                        if (immobilie.Werteinheit.HasValue)
                        {
                            if (immobilie.Werteinheit == BT_ST_Berechnungseinheit.Jahr)
                            {
                                gebaeudeWertText = "Gebäudewert 1914";
                                gebaeudeWert = gebaeudeWert + " Mark";
                            }
                            else if (immobilie.Werteinheit == BT_ST_Berechnungseinheit.Monat)
                            {
                                gebaeudeWertText = "Heutiger Gebäudewert";
                                gebaeudeWert = gebaeudeWert + " EUR";
                            }
                        }
                    }
                    // Both the label placeholder and the value placeholder are always added
                    // together for building contracts.
                    _werteListe.Add(new BT_DruckVarWert("Vorgabeart", gebaeudeWertText));
                    _werteListe.Add(new BT_DruckVarWert("KGebäudewert", gebaeudeWert));
				}
				else
				{
					_druckInf.AddDeleteZeile(17, 2);
				}



				if (_vertrag is BT_RechtschutzVertrag)
				{
                    // For BT_RechtschutzVertrag the "Was" placeholder takes the text from
                    // Versicherungsart.
                    _werteListe.Add(new BT_DruckVarWert("Was", (_vertrag as BT_RechtschutzVertrag).Versicherungsart()));
				}
				else
				{
					_druckInf.AddDeleteZeile(5, 2);
				}

			}
			else
			{
				// A null contract switches to the "KeinAbsic" block and adds no values. Control
				// still reaches the _mehrereTabs check below.
				_druckInf = new BT_DruckInfoErweitert("KeinAbsic") { VariantenNrInReport = 91, Abstand = BT_BausteinAbstand.BASIS9 };

				_werteListe = new List<BT_DruckVarWert>();
			}

			if (_mehrereTabs > 0)
			{
				_druckInf.AddDeleteZeile(0, 2);
			}

		}



		/// <summary>
		/// Fills the block for one BT_PkvVertrag. Unlike the first method it has no _mehrereTabs
		/// handling. A null contract only sets the "KeinAbsic" block and leaves the list empty.
		/// </summary>
		public void FuelleDerzeitigeAbsicherungZalrorix(out BT_DruckInfoErweitert _druckInf, out List<BT_DruckVarWert> _werteListe,
			BT_PkvVertrag _pkvVertrag, BT_ST_KVZusatzProduktattribut? _id)
		{
			_werteListe = new List<BT_DruckVarWert>();

			if (_pkvVertrag != null)
			{
				_druckInf = new BT_DruckInfoErweitert("AbsichKV") { VariantenNrInReport = 97, Abstand = BT_BausteinAbstand.BASIS5, ZusatzInfo = BT_BausteinZusatzInfo.ZUSATZ_OHNE_UEBERSCHRIFT_OHNE_UMRANDUNG };


				// Unlike the risk block, the BeiEvradorDranetra flag takes precedence over a
				// stored insurer name here.
				if (_pkvVertrag.BeiEvradorDranetra.HasValue && _pkvVertrag.BeiEvradorDranetra.Value)
				{
	                _werteListe.Add(new BT_DruckVarWert("KGesellschaft", "NÜRNBERGER"));
				}
				else
				{
					if (_pkvVertrag.Versicherungsunternehmen != null && !string.IsNullOrEmpty(_pkvVertrag.Versicherungsunternehmen.Name))
					{

						_werteListe.Add(new BT_DruckVarWert("KGesellschaft", _pkvVertrag.Versicherungsunternehmen.Name));
					}
					else
					{
						_werteListe.Add(new BT_DruckVarWert("KGesellschaft", ""));
					}
				}


				if (_pkvVertrag.ArtID.HasValue)
				{
					// Any ArtID other than Vollversicherung or Zusatzversicherung is printed as
					// "Beihilfe". A missing ArtID gives an empty KVersArt.
					switch (_pkvVertrag.ArtID.Value)
					{
						case BT_ST_KVVersicherungart.Vollversicherung:
							_werteListe.Add(new BT_DruckVarWert("KVersArt", "Krankenvollversicherung"));
							break;
						case BT_ST_KVVersicherungart.Zusatzversicherung:
							_werteListe.Add(new BT_DruckVarWert("KVersArt", "Krankenzusatzversicherung"));
							break;
						default:
							_werteListe.Add(new BT_DruckVarWert("KVersArt", "Beihilfe"));
							break;
					}
				}
				else
				{
					_werteListe.Add(new BT_DruckVarWert("KVersArt", ""));
				}

				if (_pkvVertrag.Vertragsnummer != null && !string.IsNullOrEmpty(_pkvVertrag.Vertragsnummer.Versicherungsscheinnummer))
				{
					_werteListe.Add(new BT_DruckVarWert("KVNummer", _pkvVertrag.Vertragsnummer.Versicherungsscheinnummer));
				}
				else
				{
					_werteListe.Add(new BT_DruckVarWert("KVNummer", ""));
				}


				StringBuilder text = new StringBuilder();

				// A full-cover contract labels the row "Tarif" and uses the contract's own
				// Bezeichnung. Any other contract with an _id labels it "Tarifart" and uses a
				// fixed text for that attribute.
				if (_pkvVertrag.ArtID.HasValue && _pkvVertrag.ArtID.Value == BT_ST_KVVersicherungart.Vollversicherung)
				{
					_werteListe.Add(new BT_DruckVarWert("Tarifart", "Tarif"));
					text.Append(_pkvVertrag.Bezeichnung);
				}
				else
					if (_id.HasValue)
					{
						_werteListe.Add(new BT_DruckVarWert("Tarifart", "Tarifart"));

						// An _id value not listed here leaves the text empty. KTarifArt is still
						// added below.
						switch (_id.Value)
						{
							case BT_ST_KVZusatzProduktattribut.ZalrorixErgaenzung:
								text.Append("ZALRORIX-Ergänzung");
								break;
							case BT_ST_KVZusatzProduktattribut.Zahnersatz:
								text.Append("Zahnersatz");
								break;
							case BT_ST_KVZusatzProduktattribut.Krankenhaus:
								text.Append("stationäre Zusatzversicherung");
								break;
							case BT_ST_KVZusatzProduktattribut.vorsorge:
								text.Append("Vorsorge");
								break;
							case BT_ST_KVZusatzProduktattribut.Krankenhaustagegeld:
								text.Append("Krankenhaustagegeld");
								break;
							case BT_ST_KVZusatzProduktattribut.Pflegetagegeld:
								text.Append("Maximales Pflegetagegeld");
								break;
							case BT_ST_KVZusatzProduktattribut.Krankentagegeld:
								text.Append("Krankentagegeld für Arbeitnehmer");
								break;
							case BT_ST_KVZusatzProduktattribut.Auslandsreisekrankenversicherung:
								text.Append("Auslandsreise-Krankenversicherung");
								break;
							case BT_ST_KVZusatzProduktattribut.ZalrorixZusatzBeitrag:
								text.Append("Zusatzbeiträge in der Gesetzlichen Krankenversicherung");
								break;
						}
					}
					else
					{
						_werteListe.Add(new BT_DruckVarWert("Tarifart", "Tarifart"));

					}

				// KTarifArt is always added. Without an _id on a non-full-cover contract its value
				// is empty.
				_werteListe.Add(new BT_DruckVarWert("KTarifArt", text.ToString()));


				var beitrag = _pkvVertrag.GetBruttoNettoBeitragWert();
				// Null, zero and negative contributions give an empty KBeitrag. Positive ones use
				// two decimals and " EUR".
				_werteListe.Add(beitrag == null || beitrag <= 0 ? new BT_DruckVarWert("KBeitrag", "") : new BT_DruckVarWert("KBeitrag", (beitrag).Value.ToString("#,##0.00") + " EUR"));


				var beitragObjekt = _pkvVertrag.GetBruttoNettoBeitrag();
				_werteListe.Add(beitragObjekt != null ? new BT_DruckVarWert("KZahlweise", beitragObjekt.Zahlungsweise.Zahlweise()) : new BT_DruckVarWert("KZahlweise", ""));




				// Read once and used twice. A null result calls AddDeleteZeile(33, 1) here and
				// AddDeleteZeile(17, 2) further down. Without an _id this value, and the pension,
				// weekly and daily allowance values below, are all null.
				var tod = (_id !=null) ? _pkvVertrag.GetTodesfallleistung(_id.Value) : null;

				if (tod == null)
				{
					_druckInf.AddDeleteZeile(33, 1);
				}


				if (!string.IsNullOrEmpty(_pkvVertrag.Notiz))
				{
					_werteListe.Add(new BT_DruckVarWert("KNotiz", _pkvVertrag.Notiz));
				}
				else
				{
					_druckInf.AddDeleteZeile(31, 2);
				}

				// Only a positive deductible is printed, with two decimals, so 300 becomes "300.00
				// EUR" in culture-specific form. Zero, negative or null skip KSelbstBet and call
				// AddDeleteZeile(25, 2).
				if (_pkvVertrag.Selbstbeteiligung != null && _pkvVertrag.Selbstbeteiligung.Value > 0)
				{
					_werteListe.Add(new BT_DruckVarWert("KSelbstBet", _pkvVertrag.Selbstbeteiligung.Value.ToString("N2") + " EUR"));
				}
				else
				{
					_druckInf.AddDeleteZeile(25, 2);
				}


				if (_pkvVertrag.Ablauf_DateTime != null)
				{
					_werteListe.Add(new BT_DruckVarWert("KAblauf", _pkvVertrag.Ablauf_DateTime.Value.ToString("dd.MM.yyyy")));
				}
				else
				{
					_druckInf.AddDeleteZeile(23, 2);
				}

				if (_pkvVertrag.Beginn_DateTime != null)
				{
					_werteListe.Add(new BT_DruckVarWert("KBeginn", _pkvVertrag.Beginn_DateTime.Value.ToString("dd.MM.yyyy")));
				}
				else
				{
					_druckInf.AddDeleteZeile(21, 2);
				}

				// The state-subsidy flag prints "ja" or "nein". A null flag adds no value.
				if (_pkvVertrag.StaatlicheFoerderung != null)
				{
					_werteListe.Add(new BT_DruckVarWert("KPflegeBahr", _pkvVertrag.StaatlicheFoerderung.Value ? "ja"
																											  : "nein"));
				}
				else
				{
					_druckInf.AddDeleteZeile(19, 2);
				}

				if (tod != null)
				{
					_werteListe.Add(new BT_DruckVarWert("KTod", tod.Value.ToString("N0") + " EUR"));
				}
				else
				{
					_druckInf.AddDeleteZeile(17, 2);
				}

				var rente = (_id!=null) ? _pkvVertrag.GetMonatsrente(_id.Value) : null;
				if (rente != null)
				{
					_werteListe.Add(new BT_DruckVarWert("KPflegerente", rente.Value.ToString("N0") + " EUR"));
				}
				else
				{
					_druckInf.AddDeleteZeile(15, 2);
				}

				// The week value is printed as its plain string form with no unit.
				var tageswoche = (_id != null) ? _pkvVertrag.GetTagegeldAbWoche(_id.Value) : null;
				if (tageswoche != null)
				{
					_werteListe.Add(new BT_DruckVarWert("KTagegeldWoche", (tageswoche).ToString() + ""));
				}
				else
				{
					_druckInf.AddDeleteZeile(13, 2);
				}

				var tagegeld = (_id != null) ? _pkvVertrag.GetTagegeld(_id.Value) : null;
				if (tagegeld != null)
				{
					// The label text depends on the product attribute. Pflegetagegeld gets
					// "Maximales Pflegetagegeld", and every other attribute gets "Tagessatz".
					if (_id != null && _id == BT_ST_KVZusatzProduktattribut.Pflegetagegeld)
						_werteListe.Add(new BT_DruckVarWert("Tagegeldart", "Maximales Pflegetagegeld"));
					else
						_werteListe.Add(new BT_DruckVarWert("Tagegeldart", "Tagessatz"));

					_werteListe.Add(new BT_DruckVarWert("KTagegeld", tagegeld.Value.ToString("N0") + " EUR"));
				}
				else
				{
					_druckInf.AddDeleteZeile(11, 2);
				}


				// For Pflegetagegeld two further calls are made, AddDeleteZeile(9, 2) and
				// AddDeleteZeile(5, 2), whatever values were found above.
				if ((_id!=null) && (_id == BT_ST_KVZusatzProduktattribut.Pflegetagegeld))
				{
					_druckInf.AddDeleteZeile(9, 2);

					_druckInf.AddDeleteZeile(5, 2);


				}

			}
			else
			{
				// _werteListe was already created at the start of the method, so the caller gets
				// an empty list together with this block.
				_druckInf = new BT_DruckInfoErweitert("KeinAbsic") { VariantenNrInReport = 91, Abstand = BT_BausteinAbstand.BASIS9 };


			}

		}


	}



}
