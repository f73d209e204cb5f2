/*
 * Builds print blocks for the personal health question sections (C5 and C11) and the D1a/D1b pair
 * of a life insurance print, and appends each one to the shared m_variantenListe in call order.
 * Each method chooses a block id and report variant number from product, tariff and person data,
 * attaches an optional header or footer block, and fills named variable values. Values that cannot
 * be filled from data are added empty; when _antragCloud is false they are marked to stay as
 * editable form fields, with FeldName built from the caller's suffix.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.BasisDruck;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.BL.VersorgungBasis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;


namespace SYRIVO.Net.BL.LebenDruck
{
	public partial class BT_LebenDruck : BT_LebenBasis
	{
		#region Persoenliche-Gesundheitsfragen

		/// <summary>
		/// Adds the C5 block only when the product has an ArbeitskraftAbsicherung whose Auspraegung
		/// is not DreadDisease_DD, or the main coverage is a BT_TodesfallAbsicherung or IstNES, and
		/// the product has neither SchuelerBU nor StudentBU and the main coverage is not IstSgu;
		/// otherwise nothing is added.
		/// </summary>
		public void LiefereBausteinBT000_100_C5(BT_Produkt _lebProd, BT_DruckInfo _druckInfFuss, BT_DruckInfo _druckKopf,
                                            BT_Person _vp1, BT_ArbeitskraftAbsicherung _r1, string _feldergaenzung = "", BT_Person _vp2 = null, 
            BT_ArbeitskraftAbsicherung _r2 = null)
		{
			var elem = _lebProd.GetHauptVersicherung();
			bool erg =
                   _lebProd.Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().Where(p => p.Auspraegung != BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.DreadDisease_DD).Any()
				|| elem is BT_TodesfallAbsicherung 
				|| elem.IstNES();
			if (erg)
			{
				if (!_lebProd.HatSchuelerBU(PersonenListe) 
                    && !_lebProd.HatStudentBU(PersonenListe)
                    && !_lebProd.GetHauptVersicherung().IstSgu())
				{
					BT_DruckInfo info;
					// The branches are checked in this order: NES first, then tariff ending 6 with
					// IstBieneMaja, then two persons, then one person. In the last three branches,
					// TarifEndung(elem, 4) below 2900 picks a 0_100C5 block and 2900 or above
					// picks a 0_C5 block; for example one person with 2850 gives 0_100C5.2
					// (variant 390), with 2900 gives 0_C5.5 (variant 430), the same block as the
					// NES case.
					if (elem.IstNES())
					{
                        info = new BT_DruckInfo("0_C5.5") { ElmevexName = "BT_Leben_G.elmevex", VariantenNrInReport = 430, Abstand = BT_BausteinAbstand.KeinAbstand };
					}
					else 
						if (TarifEndung(elem, 1) == 6 
                            && elem.IstBieneMaja())
						{
							if (TarifEndung(elem, 4) < 2900)
							{
                                info = new BT_DruckInfo("0_100C5.4") { ElmevexName = "BT_Leben_G.elmevex", VariantenNrInReport = 392, Abstand = BT_BausteinAbstand.KeinAbstand };
							}
							else
							{
                                info = new BT_DruckInfo("0_C5.7") { ElmevexName = "BT_Leben_G.elmevex", VariantenNrInReport = 432, Abstand = BT_BausteinAbstand.KeinAbstand };
							}
						}
						else 
							if (_vp1 != null && _vp2 != null)
							{
								if (TarifEndung(elem, 4) < 2900)
								{
                                    info = new BT_DruckInfo("0_100C5.3") { ElmevexName = "BT_Leben_G.elmevex", VariantenNrInReport = 391, Abstand = BT_BausteinAbstand.KeinAbstand };
								}
								else
								{
                                    info = new BT_DruckInfo("0_C5.6") { ElmevexName = "BT_Leben_G.elmevex", VariantenNrInReport = 431, Abstand = BT_BausteinAbstand.KeinAbstand };
								}
							}
							else 
								if (TarifEndung(elem, 4) < 2900)
								{
                                    info = new BT_DruckInfo("0_100C5.2") { ElmevexName = "BT_Leben_G.elmevex", VariantenNrInReport = 390, Abstand = BT_BausteinAbstand.KeinAbstand };
								}
								else
								{
                                    info = new BT_DruckInfo("0_C5.5") { ElmevexName = "BT_Leben_G.elmevex", VariantenNrInReport = 430, Abstand = BT_BausteinAbstand.KeinAbstand };
								}
					// Header and footer are set only when passed in, so a null argument leaves the
					// block's own values in place.
					if (_druckKopf != null)
					{
						info.TabellenKopf = _druckKopf;
					}
					if (_druckInfFuss != null)
					{
						info.FussBaustein = _druckInfFuss;
					}
					var varWerte = new List<BT_DruckVarWert>();
					string textBU = "";
					// Only risk tariffs get the tariff line; for any other product Z1 is still
					// added, but as an empty string.
					if (_lebProd.IstRisikoTarif())
					{
						textBU = "\n- bei Tarif " + HVTarifBez(_lebProd);
					}
					// Everything from the first slash on is cut off, so a tariff name "R10/2"
					// leaves "\n- bei Tarif R10".
					if (!string.IsNullOrWhiteSpace(textBU) && textBU.Contains("/"))
					{
						if (textBU.IndexOfAny(new char[]{'/'}) > 0)
						{
							textBU = textBU.Substring(0, textBU.IndexOfAny(new char[]{'/'}));
						}
					}
					varWerte.Add(new BT_DruckVarWert("BT000_100_Z1", textBU));
					string textBerufsg = "";
                    // Any ArbeitskraftAbsicherung counts here, including DreadDisease_DD ones that
                    // the entry check above ignores.
                    if (_lebProd.Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().Any())
					{
                        textBerufsg = "\n- für eine mögliche bessere Berufsgruppeneinstufung";
					}
					varWerte.Add(new BT_DruckVarWert("BT000_100_Z2", textBerufsg));

                    // The first BT_Risiko in the person's extra partner data decides the smoker
                    // checkboxes: Nichtraucher true ticks Nein, any other value ticks Ja.
                    BT_Risiko r1 = _vp1.ZusaetzlichePartnerdaten.OfType<BT_Risiko>().FirstOrDefault();
                    if (r1 != null)
                    {
                        if (r1.Nichtraucher == true)
                        {
                            varWerte.Add(new BT_DruckVarWert("KGFFrageRaucherJa", 0) { Checkbox = true });
                            varWerte.Add(new BT_DruckVarWert("KGFFrageRaucherNein", 1) { Checkbox = true });
                        }
                        else
                        {
                            varWerte.Add(new BT_DruckVarWert("KGFFrageRaucherJa", 1) { Checkbox = true });
                            varWerte.Add(new BT_DruckVarWert("KGFFrageRaucherNein", 0) { Checkbox = true });
                        }
                    }
                    else 
                    {
                        // Without risk data both boxes stay unticked and share one field name, so
                        // the form shows them as a single open question.
                        varWerte.Add(new BT_DruckVarWert("KGFFrageRaucherJa", 0) { Checkbox = true, FormularfeldBleiben = !_antragCloud, FeldName = "KGFFrageRaucher" + _feldergaenzung });
                        varWerte.Add(new BT_DruckVarWert("KGFFrageRaucherNein", 0) { Checkbox = true, FormularfeldBleiben = !_antragCloud, FeldName = "KGFFrageRaucher" + _feldergaenzung });                        
                    }

                    // The second person gets the same pair under the 2-suffixed names; without
                    // _vp2 no second-person values are added at all.
                    if (_vp2 != null)
                    {
                        r1 = _vp2.ZusaetzlichePartnerdaten.OfType<BT_Risiko>().FirstOrDefault();
                        if (r1 != null)
                        {
                            if (r1.Nichtraucher == true)
                            {
                                varWerte.Add(new BT_DruckVarWert("KGFFrageRaucherJa2", 0) { Checkbox = true });
                                varWerte.Add(new BT_DruckVarWert("KGFFrageRaucherNein2", 1) { Checkbox = true });
                            }
                            else
                            {
                                varWerte.Add(new BT_DruckVarWert("KGFFrageRaucherJa2", 1) { Checkbox = true });
                                varWerte.Add(new BT_DruckVarWert("KGFFrageRaucherNein2", 0) { Checkbox = true });
                            }
                        }
                        else
                        {
                            // This uses its own field name, "KGFFrageRaucher2" plus the suffix,
                            // so each person's editable fields are kept apart.
                            varWerte.Add(new BT_DruckVarWert("KGFFrageRaucherJa2", 0) { Checkbox = true, FormularfeldBleiben = !_antragCloud, FeldName = "KGFFrageRaucher2" + _feldergaenzung });
                            varWerte.Add(new BT_DruckVarWert("KGFFrageRaucherNein2", 0) { Checkbox = true, FormularfeldBleiben = !_antragCloud, FeldName = "KGFFrageRaucher2" + _feldergaenzung });
                        }
                    }

					// The list is assigned only after all values are collected, and the block is
					// queued after the earlier ones.
					info.VariablenListe = varWerte;
					m_variantenListe.Add(info);
				}
			}
		}

        #endregion

		#region Persoenliche-Gesundheitsfragen

		/// <summary>
		/// Always adds exactly one C11 block: variant 10051 (0_C11.3) when a second person is
		/// given, otherwise 10050 (0_C11.2), appended to the current group.
		/// </summary>
		public void LiefereBausteinBT000_100_C11(BT_Produkt _prod,
											 BT_DruckInfo _druckInfFuss, string _feldergaenzung, BT_Person _vp1, BT_Person _vp2 = null)
		{
			BT_DruckInfo info;
			if (_vp2 != null)
			{
                info = new BT_DruckInfo("0_C11.3") { VariantenNrInReport = 10051, Abstand = BT_BausteinAbstand.KeinAbstand, ElmevexName = "BT_Leben_G.elmevex" };
			}
			else
			{
                info = new BT_DruckInfo("0_C11.2") { VariantenNrInReport = 10050, Abstand = BT_BausteinAbstand.KeinAbstand, ElmevexName = "BT_Leben_G.elmevex" };
			}
			if (_druckInfFuss != null)
			{
				info.FussBaustein = _druckInfFuss;
			}
			info.AnGruppeAnhaengen = true;

			info.VariablenListe.Add(new BT_DruckVarWert("BT000_100_Z17a", LiefereTextVariableBt000_100_Z17a(_prod)));

			// The two-person layout uses narrower occupation fields, 690 instead of 740.
			int feldbreite = 740;
			if (_vp2 != null)
			{
				feldbreite = 690;
			}
			// A non-blank Beruf is printed as a value; a missing Berufstaetigkeit or blank Beruf
			// gives an empty field that stays editable when _antragCloud is false.
			if (_vp1.Berufstaetigkeit != null && !string.IsNullOrWhiteSpace(_vp1.Berufstaetigkeit.Beruf))
			{
                info.VariablenListe.Add(new BT_DruckVarWert("GFAntwortTaetigkeit", _vp1.Berufstaetigkeit.Beruf) { FeldBreite = feldbreite, FormularfeldBleiben = _antragCloud });
            }
			else
			{
                info.VariablenListe.Add(new BT_DruckVarWert("GFAntwortTaetigkeit", "") { FeldBreite = feldbreite, FormularfeldBleiben = !_antragCloud, FeldName = "GFAntwortTaetigkeit" + _feldergaenzung});
			}
			// A second occupation value is added even for a single person, then as an empty field.
			if (_vp2 != null && _vp2.Berufstaetigkeit != null && !string.IsNullOrWhiteSpace(_vp2.Berufstaetigkeit.Beruf))
			{
                info.VariablenListe.Add(new BT_DruckVarWert("GFAntwortTaetigkeit2", _vp2.Berufstaetigkeit.Beruf) { FeldBreite = feldbreite, FormularfeldBleiben = _antragCloud });
            }
            else
			{
                info.VariablenListe.Add(new BT_DruckVarWert("GFAntwortTaetigkeit2", "") { FeldBreite = feldbreite, FormularfeldBleiben = !_antragCloud, FeldName = "GFAntwortTaetigkeit1" + _feldergaenzung }); 
			}

			m_variantenListe.Add(info);
		}

		#endregion

		/// <summary>
		/// Does nothing unless the product is a Basisrente or Zulagenrente; otherwise it queues two
		/// grouped blocks, D1a then D1b, that open and close one group.
		/// </summary>
		private void AusgebenBausteinBT000_100_D1aD1b(BT_Produkt _prod, BT_DruckInfo _fuss)
		{
			if (!_prod.IstBasisRente() && !_prod.IstZulagenRente())
			{
				return;
			}
			
			BT_DruckInfo info;
			// NESEEjn() selects _100D1a.2 (variant 61) instead of _100D1a.1 (variant 60).
			if (NESEEjn())
			{
                info = new BT_DruckInfoGruppen("_100D1a.2") { VariantenNrInReport = 61, ZusatzInfo = BT_BausteinZusatzInfo.KiesController, Abstand = BT_BausteinAbstand.KeinAbstand };
			}
			else
			{
                info = new BT_DruckInfoGruppen("_100D1a.1") { VariantenNrInReport = 60, ZusatzInfo = BT_BausteinZusatzInfo.KiesController, Abstand = BT_BausteinAbstand.KeinAbstand };
			}
            info.AnGruppeAnhaengen = true;
			// This D1a block is marked as the first of the group and must be added before the D1b
			// block, which closes it.
			info.ErsterBausteinInGruppe = true;
			if (_fuss != null)
			{
				info.FussBaustein = _fuss;
			}
			m_variantenListe.Add(info);

			// Because of the early return, the else branch is reached only for a Zulagenrente that
			// is not a Basisrente, giving _100D1b.1 (variant 65); a Basisrente gives _100D1b.2
			// (variant 66).
			if (_prod.IstBasisRente())
			{
                info = new BT_DruckInfoGruppen("_100D1b.2") { VariantenNrInReport = 66, ZusatzInfo = BT_BausteinZusatzInfo.KiesController, Abstand = BT_BausteinAbstand.KeinAbstand };
			}
			else
			{
                info = new BT_DruckInfoGruppen("_100D1b.1") { VariantenNrInReport = 65, ZusatzInfo = BT_BausteinZusatzInfo.KiesController, Abstand = BT_BausteinAbstand.KeinAbstand };
			}
            info.AnGruppeAnhaengen = true;
			// Both blocks get the same footer, when one is given.
			info.LetzterBausteinInGruppe = true;
			if (_fuss != null)
			{
				info.FussBaustein = _fuss;
			}
			m_variantenListe.Add(info);
		}
	}
}
