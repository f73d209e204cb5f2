/*
 * Picks the hint pages for a life insurance application and turns them into document requests.
 * GetHinweisseitenListe sorts the product first by occupational pension type, otherwise by the
 * main print number from BT_DruckstuecknummerInfo and by flags of the main insurance, and returns
 * the chosen enum names in print order with the X88x pages from GetHinweisseitenX88xListe in
 * front. SetzeHinweisseiten first removes this product's earlier hint requests, then wraps each
 * name with ErzeugeDokAnfFuerProdukt and passes the batch with the print flag to
 * DokAnfListeDruckenOderLoeschen. The last two methods filter the customer information list by its
 * delivery flags.
 */
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;
using Hinweisseite = SYRIVO.Net.BL.Basis.BT_Enumerationen.BT_Hinweisseite;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.LebenBasis
{
	public partial class BT_LebenBasis : BT_Basis
	{
		/// <summary>
		/// Returns an empty list when the application, product or main insurance is missing.
		/// Non-Bav results run in a fixed order: X88x pages, Text9001, at most one category page,
		/// the funeral and death benefit pages, then Text9000 unless the product is Riester.
		/// </summary>
		public List<string> GetHinweisseitenListe(BT_Produkt _lebenProdukt, BT_Antrag _antrag)
		{
			List<string> _ReturnListe = new List<string>();

			if (_antrag == null)
				return _ReturnListe;

			if (_lebenProdukt == null)
				return _ReturnListe;

			BT_Elementarprodukt _lebenHauptvers = _lebenProdukt.GetHauptVersicherung();

			if (_lebenHauptvers == null)
				return _ReturnListe;

			// Direct insurance checks the fee tariff before liquidation and duplication, so a
			// fee-tariff liquidation insurance gets Bav_Direktversicherung_Honorar. A Bav product
			// matching none of the four types yields an empty list.
			if (_lebenProdukt.IstBav())
			{
				if (_lebenProdukt.IstDirektversicherung())
				{
					if (_lebenHauptvers.IstHonorartarif())
					{
						_ReturnListe.Add(Hinweisseite.Bav_Direktversicherung_Honorar.ToString());
					}
					else if (_lebenProdukt.IstLiquidationsversicherung())
					{
						_ReturnListe.Add(Hinweisseite.Bav_Liquidationsversicherung.ToString());
					}
					else if (_lebenProdukt.IstVervielfaeltigung())
					{
						_ReturnListe.Add(Hinweisseite.Bav_Vervielfaeltigung.ToString());
					}
					else
					{
						_ReturnListe.Add(Hinweisseite.Bav_Direktversicherung.ToString());
					}
				}
				else if (_lebenProdukt.IstUnterstuetzungskasse())
				{
					if (_lebenHauptvers.IstHonorartarif())
					{
						_ReturnListe.Add(Hinweisseite.Bav_Unterstuetzungskasse_Honorar.ToString());
					}
					else
					{
						_ReturnListe.Add(Hinweisseite.Bav_Unterstuetzungskasse.ToString());
					}
				}
				else if (_lebenProdukt.IstPensionskasse())
				{
					_ReturnListe.Add(Hinweisseite.Bav_Pensionskasse.ToString());
				}
				else if (_lebenProdukt.IstPensionsfonds())
				{
					_ReturnListe.Add(Hinweisseite.Bav_Pensionsfonds.ToString());
				}

				// Returning here means Bav products never get X88x pages, Text9001 or Text9000.
				return _ReturnListe;
			}

			// Each flag compares the main number with a different value, so at most one of these
			// ten is true when the call returns the same value each time; a BUZ product sets only
			// _BUZ.
			bool _PVG_TG1 = BT_DruckstuecknummerInfo.GetDruckstueckHauptnummer(_antrag, _lebenProdukt) == BT_DruckstuecknummerInfo.DruckstueckHauptnummer.PVG_TG1;
			bool _PVG_TG2 = BT_DruckstuecknummerInfo.GetDruckstueckHauptnummer(_antrag, _lebenProdukt) == BT_DruckstuecknummerInfo.DruckstueckHauptnummer.PVG_TG2;
			bool _PVG_TG3 = BT_DruckstuecknummerInfo.GetDruckstueckHauptnummer(_antrag, _lebenProdukt) == BT_DruckstuecknummerInfo.DruckstueckHauptnummer.PVG_TG3;
			bool _PVG_TG4 = BT_DruckstuecknummerInfo.GetDruckstueckHauptnummer(_antrag, _lebenProdukt) == BT_DruckstuecknummerInfo.DruckstueckHauptnummer.PVG_TG4;
			bool _BUZ = BT_DruckstuecknummerInfo.GetDruckstueckHauptnummer(_antrag, _lebenProdukt) == BT_DruckstuecknummerInfo.DruckstueckHauptnummer.BUZ;
			bool _BIKAG = BT_DruckstuecknummerInfo.GetDruckstueckHauptnummer(_antrag, _lebenProdukt) == BT_DruckstuecknummerInfo.DruckstueckHauptnummer.BIKAG;
			bool _ALZ = BT_DruckstuecknummerInfo.GetDruckstueckHauptnummer(_antrag, _lebenProdukt) == BT_DruckstuecknummerInfo.DruckstueckHauptnummer.ALZ;
			bool _Sonstige = BT_DruckstuecknummerInfo.GetDruckstueckHauptnummer(_antrag, _lebenProdukt) == BT_DruckstuecknummerInfo.DruckstueckHauptnummer.Sonstige;
			bool _GU = BT_DruckstuecknummerInfo.GetDruckstueckHauptnummer(_antrag, _lebenProdukt) == BT_DruckstuecknummerInfo.DruckstueckHauptnummer.GU;
			bool _RIESTER = BT_DruckstuecknummerInfo.GetDruckstueckHauptnummer(_antrag, _lebenProdukt) == BT_DruckstuecknummerInfo.DruckstueckHauptnummer.RIESTER;


			// True only for TG4 lifelong tariffs that are not funeral provision.
			bool _PVG_AusschlussLebenslangerTarif =
				_PVG_TG4 && !_lebenHauptvers.IstBestattungsvorsorge() && _lebenHauptvers.IstLebenslangerTarif();

			bool _PVG_OhneGesundheitsfragen = (_PVG_TG3 | _PVG_TG4)
				&& _lebenHauptvers.IstOhneGesundheitsfragen();

			bool _BUZ_noch_NICHT_AusgebildeteAngehoerige =
				_BUZ && _lebenHauptvers is BT_ArbeitskraftAbsicherung;

			// This flag and the next differ only in HatUnfallZusatzVersicherung, so at most one is
			// true; both need BUZ and an SGU main insurance, and _antrag is already known to be
			// non-null here.
			bool _NichtVA_und_NichtBG_fuerHinweisseite4 =
				_BUZ && _lebenHauptvers.IstSgu() && (_antrag != null && !_antrag.HatUnfallZusatzVersicherung());

			bool _NichtVA_unterBG_fuerHinweisseite4 =
				_BUZ && _lebenHauptvers.IstSgu() && _antrag != null && _antrag.HatUnfallZusatzVersicherung();


			bool _AltersRente_fuerHinweisseite9 =
				_ALZ && _lebenHauptvers is BT_Rente;

			bool _AltersRente_fuerHinweisseite11 =
				_ALZ && _lebenHauptvers is BT_ArbeitskraftAbsicherung;

			// Any one special tariff clears this, which moves TG3 and TG4 products past Text9004
			// to the later 9006 or 9007 checks.
			bool _KeinSondertarif = !_lebenHauptvers.IstBieneMaja()
				&& !_lebenHauptvers.IstOhneGesundheitsfragen()
				&& !_lebenHauptvers.IstBestattungsvorsorge()
				&& !_lebenHauptvers.IstVWL()
				&& !_lebenHauptvers.Ist14Tarif()
				&& !_lebenHauptvers.IstLebenslangerTarif();

			var X88xListe = GetHinweisseitenX88xListe(_lebenProdukt, _antrag);

			if (X88xListe != null && X88xListe.Count > 0)
				_ReturnListe.AddRange(X88xListe);

			// Added for every non-Bav product, even when no category below matches.
			_ReturnListe.Add(Hinweisseite.Text9001.ToString());

			// The first matching branch wins. Example: TG4 with a lifelong tariff that is not
			// funeral provision has _KeinSondertarif false, skips 9004, is not GU and gets 9006.
			// TG4 lifelong funeral provision without health questions fails 9006 and gets 9007.
			// TG3 with VWL and health questions gets no category page.
			if (_PVG_TG1)
			{
				_ReturnListe.Add(Hinweisseite.Text9002.ToString());
			}
			else if (_PVG_TG2)
			{
				if (_lebenHauptvers.IstHonorartarif())
				{
					_ReturnListe.Add(Hinweisseite.Text9003_Honorar.ToString());
				}
				else
				{
					_ReturnListe.Add(Hinweisseite.Text9003.ToString());
				}
			}
			else if ((_PVG_TG3 | _PVG_TG4) & _KeinSondertarif)
			{
				if (_lebenHauptvers.IstHonorartarif())
				{
					_ReturnListe.Add(Hinweisseite.Text9004_Honorar.ToString());
				}
				else
				{
					_ReturnListe.Add(Hinweisseite.Text9004.ToString());
				}
			}
			else if (_GU)
			{
				_ReturnListe.Add(Hinweisseite.Text9008.ToString());
			}
			else if (_PVG_AusschlussLebenslangerTarif)
			{
				_ReturnListe.Add(Hinweisseite.Text9006.ToString());
			}
			else if (_PVG_OhneGesundheitsfragen)
			{
				_ReturnListe.Add(Hinweisseite.Text9007.ToString());
			}
			else if (_BUZ_noch_NICHT_AusgebildeteAngehoerige)
			{
				// Exactly one of 9009, 9009a and 9009b is added, because the two SGU flags exclude
				// each other.
				if (!_NichtVA_und_NichtBG_fuerHinweisseite4 && !_NichtVA_unterBG_fuerHinweisseite4)
				{
					_ReturnListe.Add(Hinweisseite.Text9009.ToString());
				}
				if (_NichtVA_und_NichtBG_fuerHinweisseite4)
				{
					_ReturnListe.Add(Hinweisseite.Text9009a.ToString());
				}
				if (_NichtVA_unterBG_fuerHinweisseite4)
				{
					_ReturnListe.Add(Hinweisseite.Text9009b.ToString());
				}
			}
			else if (_BIKAG)
			{
				_ReturnListe.Add(Hinweisseite.Text9010.ToString());
			}
			else if (_AltersRente_fuerHinweisseite9)
			{
				_ReturnListe.Add(Hinweisseite.Text9011.ToString());
			}
			else if (_AltersRente_fuerHinweisseite11)
			{
				_ReturnListe.Add(Hinweisseite.Text9013.ToString());
			}
			else if (_Sonstige)
			{
				_ReturnListe.Add(Hinweisseite.Text9014.ToString());
			}
			else if (_RIESTER)
			{
				_ReturnListe.Add(Hinweisseite.Text9015.ToString());
			}

			// A death benefit tariff qualifies under any category, but funeral provision only
			// under GU. If WeiteresProduktAttribut is null, nothing is added here.
			if ((_GU && _lebenHauptvers.IstBestattungsvorsorge()) ||
                (_lebenHauptvers.IstSterbegeld()))
			{
				if (_lebenHauptvers != null && _lebenHauptvers.WeiteresProduktAttribut != null)
				{
					// Without the WeiterversicherungMoeglich attribute six pages follow; with it
					// only 9020 and 9019. In both cases 9020 comes before 9019.
					if (!_lebenHauptvers.WeiteresProduktAttribut.Any(pa => BT_ST_WeiteresProduktAttribut.WeiterversicherungMoeglich.Equals(pa)))
					{
						_ReturnListe.Add(Hinweisseite.Text9005.ToString());
						_ReturnListe.Add(Hinweisseite.Text9016.ToString());
						_ReturnListe.Add(Hinweisseite.Text9017.ToString());
						_ReturnListe.Add(Hinweisseite.Text9018.ToString());
						_ReturnListe.Add(Hinweisseite.Text9020.ToString());
						_ReturnListe.Add(Hinweisseite.Text9019.ToString());
					}

					else
					{
						_ReturnListe.Add(Hinweisseite.Text9020.ToString());
						_ReturnListe.Add(Hinweisseite.Text9019.ToString());
					}
				}
			}


			// Text9000 closes the list for every non-Bav product except Riester.
			if (!_RIESTER)
			{
				_ReturnListe.Add(Hinweisseite.Text9000.ToString());
			}

			return _ReturnListe;
		}

		/// <summary>
		/// Uses the same guards and returns an empty list for missing input. It returns up to three
		/// pages in the order X910, X920, X930. NES comes from the main insurance, not the main
		/// number, so it can add X910 next to another page: an NES product in TG2 gets X910 and
		/// X920. A Riester product without NES gets none.
		/// </summary>
		public List<string> GetHinweisseitenX88xListe(BT_Produkt _lebenProdukt, BT_Antrag _antrag)
		{
			List<string> _ReturnListe = new List<string>();

			if (_antrag == null)
				return _ReturnListe;

			if (_lebenProdukt == null)
				return _ReturnListe;

			BT_Elementarprodukt _lebenHauptvers = _lebenProdukt.GetHauptVersicherung();

			if (_lebenHauptvers == null)
				return _ReturnListe;

			bool _PVG_TG1 = BT_DruckstuecknummerInfo.GetDruckstueckHauptnummer(_antrag, _lebenProdukt) == BT_DruckstuecknummerInfo.DruckstueckHauptnummer.PVG_TG1;
			bool _PVG_TG2 = BT_DruckstuecknummerInfo.GetDruckstueckHauptnummer(_antrag, _lebenProdukt) == BT_DruckstuecknummerInfo.DruckstueckHauptnummer.PVG_TG2;
			bool _PVG_TG3 = BT_DruckstuecknummerInfo.GetDruckstueckHauptnummer(_antrag, _lebenProdukt) == BT_DruckstuecknummerInfo.DruckstueckHauptnummer.PVG_TG3;
			bool _PVG_TG4 = BT_DruckstuecknummerInfo.GetDruckstueckHauptnummer(_antrag, _lebenProdukt) == BT_DruckstuecknummerInfo.DruckstueckHauptnummer.PVG_TG4;
			bool _BUZ = BT_DruckstuecknummerInfo.GetDruckstueckHauptnummer(_antrag, _lebenProdukt) == BT_DruckstuecknummerInfo.DruckstueckHauptnummer.BUZ;
			bool _BIKAG = BT_DruckstuecknummerInfo.GetDruckstueckHauptnummer(_antrag, _lebenProdukt) == BT_DruckstuecknummerInfo.DruckstueckHauptnummer.BIKAG;
			bool _ALZ = BT_DruckstuecknummerInfo.GetDruckstueckHauptnummer(_antrag, _lebenProdukt) == BT_DruckstuecknummerInfo.DruckstueckHauptnummer.ALZ;
			bool _Sonstige = BT_DruckstuecknummerInfo.GetDruckstueckHauptnummer(_antrag, _lebenProdukt) == BT_DruckstuecknummerInfo.DruckstueckHauptnummer.Sonstige;
			bool _GU = BT_DruckstuecknummerInfo.GetDruckstueckHauptnummer(_antrag, _lebenProdukt) == BT_DruckstuecknummerInfo.DruckstueckHauptnummer.GU;
			bool _NES = _lebenHauptvers.IstNES();

			if (_PVG_TG1 || _BIKAG || _Sonstige || _GU || _NES)
			{
				// *9x01
				_ReturnListe.Add(Hinweisseite.X910.ToString());
			}
			if (_PVG_TG2 || _PVG_TG3 || _PVG_TG4)
			{
				// *9x02
				_ReturnListe.Add(Hinweisseite.X920.ToString());
			}
			if (_BUZ || _ALZ)
			{
				// *9x03
				_ReturnListe.Add(Hinweisseite.X930.ToString());
			}
			return _ReturnListe;
		}

		/// <summary>
		/// Does nothing when the product is missing or IstHinweisseitenZumAntragErlaubt refuses.
		/// The removals come before the new requests, so a repeated call replaces this product's
		/// hint pages instead of stacking them.
		/// </summary>
		protected void SetzeHinweisseiten(BT_Antrag _antrag, bool _drucken, BT_Produkt _lebenProdukt)
		{
			if (_lebenProdukt == null)
				return;

			if (!IstHinweisseitenZumAntragErlaubt(_lebenProdukt, _antrag))
				return;

            // for state machine reset all generic hints

            foreach (var hinweisID in System.Enum.GetNames(typeof(Hinweisseite)))
            {
                // A request is removed only if its first document ID equals an enum name, its
                // first type is Hinweis and it belongs to this product, so other products and
                // other document types stay. First() throws on an empty DokumentID or ArtID.
                _antrag.Dokumentanforderung.RemoveAll(_doc => _doc.DokumentID.First() == hinweisID
                                        && _doc.ArtID.First() == BT_ST_DokumentartID.Hinweis
                                        && _doc.ProduktID == _lebenProdukt.ID);
            }
            // Also removes insurer-sourced hint requests for this product whose ID starts with
            // "hw", which the enum name pass does not match.
            _antrag.Dokumentanforderung.RemoveAll(_doc => _doc.DokumentID.First().StartsWith("hw") && _doc.Dokumentquelle == BT_ST_Dokumentquelle.Versicherungsgesellschaft && _doc.ArtID.First() == BT_ST_DokumentartID.Hinweis && _doc.ProduktID == _lebenProdukt.ID);

            var _doclist = new List<BT_Dokumentanforderung>();


			// The list can be empty, for example for a Bav product that matches none of the four
			// types.
			var _hinweisseitenliste = GetHinweisseitenListe(_lebenProdukt, _antrag);

			if (_hinweisseitenliste != null)
			{
                foreach (var _HW in _hinweisseitenliste)
                {
                    _doclist.Add(ErzeugeDokAnfFuerProdukt(BT_ST_DokumentartID.Hinweis, _HW, _lebenProdukt));
                }

			}
			DokAnfListeDruckenOderLoeschen(_antrag, _doclist, _drucken);
		}

		/// <summary>
		/// Builds only the X88x pages; unlike SetzeHinweisseiten it neither checks
		/// IstHinweisseitenZumAntragErlaubt nor removes earlier requests before passing them on.
		/// </summary>
		protected void SetzeX88xHinweisseiten(BT_Antrag _antrag, bool _drucken, BT_Produkt _lebenProdukt)
		{
			if (_lebenProdukt == null)
				return;

            var _doclist = new List<BT_Dokumentanforderung>();

			var _hinweisseitenliste = GetHinweisseitenX88xListe(_lebenProdukt, _antrag);

			if (_hinweisseitenliste != null)
			{
				foreach (var _HW in _hinweisseitenliste)
				{
					_doclist.Add(ErzeugeDokAnfFuerProdukt(BT_ST_DokumentartID.Hinweis, _HW, _lebenProdukt));
				}
			}
			DokAnfListeDruckenOderLoeschen(_antrag, _doclist, _drucken);
		}

		/// <summary>
		/// GetKundenInformationenListe runs at once, but the filter runs only when the result is
		/// enumerated; it keeps non-null entries whose VVG print flag is not false.
		/// </summary>
		public IEnumerable<BT_KundeninformationenInfo> GetAlleBenoetigteKundenInformationenListeFuerVollstaendigeAusgabeVVG(BT_Produkt _lebenProdukt)
		{
			return GetKundenInformationenListe(_lebenProdukt).Where(_kundeninfo => _kundeninfo != null && _kundeninfo.SollBeiDruckausgabeVVGzugesteuertWerden != false);
		}

		/// <summary>
		/// Same filter, but on SollZugesteuertWerden; an entry whose flag is not false counts as
		/// required.
		/// </summary>
		public IEnumerable<BT_KundeninformationenInfo> GetAlleBenoetigtenKundenInformationen(BT_Produkt _lebenProdukt)
		{
			return GetKundenInformationenListe(_lebenProdukt).Where(_kundeninfo => _kundeninfo != null && _kundeninfo.SollZugesteuertWerden != false);
		}
    	}
}
