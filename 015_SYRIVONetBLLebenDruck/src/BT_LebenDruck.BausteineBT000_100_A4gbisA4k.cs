/*
 * Builds the policyholder blocks of a life-product print: name and salutation (0_A4g), birth and
 * nationality data (0_A4h), and occupation (0_A4k, reached through A4i together with Z42 and
 * Z42a). Each method fills a list of BT_DruckVarWert values, attaches it as VariablenListe to a
 * print element, and appends that element to the shared m_variantenListe, so the order of calls
 * sets the order of the printed blocks. The partner picks the branch: a BT_Person gets filled
 * fields, other partner kinds get a reduced layout, blank fields or no block at all, and a null
 * partner gets blank fields. A field without data keeps FormularfeldBleiben true, while a field
 * with data takes it from _antragCloud.
 */
namespace SYRIVO.Net.BL.LebenDruck
{
	using System;
	using System.Collections.Generic;
	using System.Linq;

	/// <summary>
	/// Alle Untersteht Methoden gelten zum Drucken Lebenprodukte
	/// </summary>
	public partial class BT_LebenDruck : SYRIVO.Net.BL.LebenBasis.BT_LebenBasis
	{
		/// <summary>
		/// Emits the name and salutation group 0_A4g for the policyholder. The caller decides,
		/// through _ersterbaustein and _anhaengenJn, whether this group opens a new group or is
		/// appended to the previous one.
		/// </summary>
		private void AusgebenBausteinBT000_100_A4g(SYRIVO.Net.DM.Bipro.Partner.BT_Partner _versicherungsNehmer, SYRIVO.Net.DM.Druck.BT_DruckInfo _fuss, bool _ersterbaustein, bool _anhaengenJn)
		{
			// Report variant 911 with medium spacing; the sub-elements added below depend on the
			// kind of partner.
			SYRIVO.Net.DM.Druck.BT_DruckInfoGruppen BasisFormularel = new SYRIVO.Net.DM.Druck.BT_DruckInfoGruppen("0_A4g")
			{
				VariantenNrInReport = 911,
				Abstand = SYRIVO.Net.DM.Druck.BT_BausteinAbstand.Mittel
			};
			// The footer is only assigned when one is passed, so a null argument leaves the
			// group's own default untouched.
			if (_fuss != null)
			{
				BasisFormularel.FussBaustein = _fuss;
			}

			BasisFormularel.ErsterBausteinInGruppe = _ersterbaustein;
			BasisFormularel.AnGruppeAnhaengen = _anhaengenJn;

			List<SYRIVO.Net.DM.Druck.BT_DruckVarWert> Info = new List<SYRIVO.Net.DM.Druck.BT_DruckVarWert>();

			// The cast yields null for partners that are not a BT_Person, which sends them to the
			// reduced layout further down.
			SYRIVO.Net.DM.Bipro.Partner.BT_Person Info_versicherungsNehmer = null;
			if (_versicherungsNehmer != null)
			{
				Info_versicherungsNehmer = _versicherungsNehmer as SYRIVO.Net.DM.Bipro.Partner.BT_Person;
			}

			if (_versicherungsNehmer != null)
			{
				if (Info_versicherungsNehmer != null)
				{
					// Person layout: Tab2 is marked for deletion, and Tab1b is kept but gets
					// AddDeleteZeile(0, 1), while the null-partner branch uses (1, 1) on the same
					// element.
					SYRIVO.Net.DM.Druck.BT_DruckInfoErweitert BeginnBasisFormularelErweitert = new SYRIVO.Net.DM.Druck.BT_DruckInfoErweitert("Tab2")
					{
						ZusatzInfo = SYRIVO.Net.DM.Druck.BT_BausteinZusatzInfo.DruckMindestens2Exemplare,
						DeleteObj = true
					};
					BasisFormularel.AddGruppeelemente(BeginnBasisFormularelErweitert);

					SYRIVO.Net.DM.Druck.BT_DruckInfoErweitert EndeBasisFormularelErweitert = new SYRIVO.Net.DM.Druck.BT_DruckInfoErweitert("Tab1b")
					{
						ZusatzInfo = SYRIVO.Net.DM.Druck.BT_BausteinZusatzInfo.DruckMindestens2Exemplare
					};
					EndeBasisFormularelErweitert.AddDeleteZeile(0, 1);

					BasisFormularel.AddGruppeelemente(EndeBasisFormularelErweitert);

					// IsNullOrWhiteSpace treats a name made only of blanks as missing, so the
					// field is printed empty and stays fillable instead of following _antragCloud.
					if (string.IsNullOrWhiteSpace(Info_versicherungsNehmer.Name))
					{
						Info.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Nachname", string.Empty) { FeldBreite = 480, FormularfeldBleiben = true });
					}
					else
					{
						Info.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Nachname", Info_versicherungsNehmer.Name) { FeldBreite = 480, FormularfeldBleiben = this._antragCloud });
					}
					
					if (string.IsNullOrWhiteSpace(Info_versicherungsNehmer.Vorname))
					{
						Info.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Vorname", string.Empty) { FeldBreite = 480, FormularfeldBleiben = true });	
					}
					else
					{
						Info.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Vorname", Info_versicherungsNehmer.Vorname) { FeldBreite = 480, FormularfeldBleiben = this._antragCloud });
					}

					if (string.IsNullOrWhiteSpace(Info_versicherungsNehmer.Titel))
					{
						Info.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Titel", string.Empty) { FeldBreite = 480, FormularfeldBleiben = true });	
					}
					else
					{
						Info.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Titel", Info_versicherungsNehmer.Titel) { FeldBreite = 480, FormularfeldBleiben = this._antragCloud });
					}

					if (Info_versicherungsNehmer.Geschlecht != null)
					{
						// Only g and Weiblich_2 are handled; any other Geschlecht value adds no
						// KMann or KFrau entry at all, and the Anrede is then not consulted
						// either.
						switch ((SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Geschlecht)Info_versicherungsNehmer.Geschlecht)
						{
							case DM.Bipro.Datentypen.BT_ST_Geschlecht.g:
								// Both checkboxes are always written as a pair, one with 1 and the
								// other with 0, and they share the form field name
								// CA_GeschlechtVP0.
								Info.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("KMann", 1) { Checkbox = true, FormularfeldBleiben = this._antragCloud, FeldName = "CA_GeschlechtVP0" });
								Info.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("KFrau", 0) { Checkbox = true, FormularfeldBleiben = this._antragCloud, FeldName = "CA_GeschlechtVP0" });
								break;
							case DM.Bipro.Datentypen.BT_ST_Geschlecht.Weiblich_2:
								Info.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("KFrau", 1) { Checkbox = true, FormularfeldBleiben = this._antragCloud, FeldName = "CA_GeschlechtVP0" });
								Info.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("KMann", 0) { Checkbox = true, FormularfeldBleiben = this._antragCloud, FeldName = "CA_GeschlechtVP0" });
								break;
						}
					}
					else if (Info_versicherungsNehmer.Anrede != null)
					{
						// The Anrede is only used when Geschlecht is null. These entries carry no
						// FeldName, unlike the Geschlecht entries above.
						switch ((SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Anredeschluessel)Info_versicherungsNehmer.Anrede)
						{
							case DM.Bipro.Datentypen.BT_ST_Anredeschluessel.Herr_1:
								Info.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("KMann", 1) { Checkbox = true, FormularfeldBleiben = this._antragCloud });
								Info.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("KFrau", 0) { Checkbox = true, FormularfeldBleiben = this._antragCloud });
								break;
							// Gemeinschaft shares the branch of Frau_2 and so ticks KFrau; an
							// Anrede value not listed here adds no checkbox.
							case DM.Bipro.Datentypen.BT_ST_Anredeschluessel.Gemeinschaft:
							case DM.Bipro.Datentypen.BT_ST_Anredeschluessel.Frau_2:
								Info.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("KFrau", 1) { Checkbox = true, FormularfeldBleiben = this._antragCloud });
								Info.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("KMann", 0) { Checkbox = true, FormularfeldBleiben = this._antragCloud });
								break;
						}
					}
					else
					{
						// Neither Geschlecht nor Anrede is known: both boxes stay unticked and
						// fillable.
						Info.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("KMann", 0) { Checkbox = true, FormularfeldBleiben = true });
						Info.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("KFrau", 0) { Checkbox = true, FormularfeldBleiben = true });
					}
				}
				else
				{
					// Partner that is not a BT_Person, for example a legal person: Tab1a and Tab1b
					// are both marked for deletion, and only a single wide Nachname field is
					// filled.
					SYRIVO.Net.DM.Druck.BT_DruckInfoErweitert BeginnBasisFormularelErweitert = new SYRIVO.Net.DM.Druck.BT_DruckInfoErweitert("Tab1a")
					{
						ZusatzInfo = SYRIVO.Net.DM.Druck.BT_BausteinZusatzInfo.DruckMindestens2Exemplare,
						DeleteObj = true
					};
					BasisFormularel.AddGruppeelemente(BeginnBasisFormularelErweitert);

					SYRIVO.Net.DM.Druck.BT_DruckInfoErweitert EndeBasisFormularelErweitert = new SYRIVO.Net.DM.Druck.BT_DruckInfoErweitert("Tab1b")
					{
						ZusatzInfo = SYRIVO.Net.DM.Druck.BT_BausteinZusatzInfo.DruckMindestens2Exemplare,
						DeleteObj = true
					};
					BasisFormularel.AddGruppeelemente(EndeBasisFormularelErweitert);

					// This branch reads Name from the BT_Partner itself, because there is no
					// person with Vorname or Titel, and uses width 1330 instead of 480.
					if (string.IsNullOrWhiteSpace(_versicherungsNehmer.Name))
					{
						Info.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Nachname", string.Empty) { FeldBreite = 1330, FormularfeldBleiben = true });
					}
					else
					{
						Info.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Nachname", _versicherungsNehmer.Name) { FeldBreite = 1330, FormularfeldBleiben = this._antragCloud });
					}
				}
			}
			else
			{
				// No partner at all: the same Tab2 and Tab1b setup as for a person, but Tab1b gets
				// AddDeleteZeile(1, 1), and every field is blank and fillable.
				SYRIVO.Net.DM.Druck.BT_DruckInfoErweitert BeginnBasisFormularelErweitert = new SYRIVO.Net.DM.Druck.BT_DruckInfoErweitert("Tab2")
				{
					ZusatzInfo = SYRIVO.Net.DM.Druck.BT_BausteinZusatzInfo.DruckMindestens2Exemplare,
					DeleteObj = true
				};
				BasisFormularel.AddGruppeelemente(BeginnBasisFormularelErweitert);

				SYRIVO.Net.DM.Druck.BT_DruckInfoErweitert EndeBasisFormularelErweitert = new SYRIVO.Net.DM.Druck.BT_DruckInfoErweitert("Tab1b")
				{
					ZusatzInfo = SYRIVO.Net.DM.Druck.BT_BausteinZusatzInfo.DruckMindestens2Exemplare
				};
				EndeBasisFormularelErweitert.AddDeleteZeile(1, 1);

				BasisFormularel.AddGruppeelemente(EndeBasisFormularelErweitert);

				Info.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Nachname", string.Empty) { FeldBreite = 480, FormularfeldBleiben = true });
				Info.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Vorname", string.Empty) { FeldBreite = 480, FormularfeldBleiben = true });
				Info.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Titel", string.Empty) { FeldBreite = 480, FormularfeldBleiben = true });
				Info.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("KMann", 0) { Checkbox = true, FormularfeldBleiben = true });
				Info.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("KFrau", 0) { Checkbox = true, FormularfeldBleiben = true });
				// KFirma is only emitted in this branch; the person and non-person branches do not
				// add it.
				Info.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("KFirma", 0) { Checkbox = true, FormularfeldBleiben = true });
			}

			BasisFormularel.VariablenListe = Info;

			// Appending here fixes this group's position in the output relative to the blocks
			// added by the other methods.
			m_variantenListe.Add(BasisFormularel);
		}

		/// <summary>
		/// Emits the birth and nationality group 0_A4h, always appended to the preceding group,
		/// with variant number 912.
		/// </summary>
		private void AusgebenBausteinBT000_100_A4h(SYRIVO.Net.DM.Bipro.Partner.BT_Partner _versicherungsNehmer, SYRIVO.Net.DM.Druck.BT_DruckInfo _fuss)
		{
			if (_versicherungsNehmer != null)
			{
				// Legal persons get no birth data block at all, so nothing is added to
				// m_variantenListe for them.
				if (_versicherungsNehmer is SYRIVO.Net.DM.Bipro.Partner.BT_JuristischePerson)
				{
					return;
				}
			}

			SYRIVO.Net.DM.Druck.BT_DruckInfoGruppen BasisFormularel = new SYRIVO.Net.DM.Druck.BT_DruckInfoGruppen("0_A4h")
			{
				VariantenNrInReport = 912,
				Abstand = SYRIVO.Net.DM.Druck.BT_BausteinAbstand.Mittel,
				AnGruppeAnhaengen = true
			};
			if (_fuss != null)
			{
				BasisFormularel.FussBaustein = _fuss;
			}

			List<SYRIVO.Net.DM.Druck.BT_DruckVarWert> Info = new List<SYRIVO.Net.DM.Druck.BT_DruckVarWert>();

			SYRIVO.Net.DM.Bipro.Partner.BT_Person Info_versicherungsNehmer = null;
			if (_versicherungsNehmer != null)
			{
				Info_versicherungsNehmer = _versicherungsNehmer as SYRIVO.Net.DM.Bipro.Partner.BT_Person;
			}

			if (_versicherungsNehmer != null)
			{
				if (Info_versicherungsNehmer != null)
				{
					// Missing birth data uses a null value, while the non-person and null-partner
					// branches below use string.Empty for the same fields.
					if (Info_versicherungsNehmer.Geburtsdatum_DateTime == null)
					{
						Info.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("GebDat", null) { FeldBreite = 480, FormularfeldBleiben = true });
					}
					else
					{
						// The date is formatted as two-digit day and month and four-digit year,
						// separated by dots.
						Info.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("GebDat", ((DateTime)Info_versicherungsNehmer.Geburtsdatum_DateTime).ToString("dd.MM.yyyy")) { FeldBreite = 480, FormularfeldBleiben = this._antragCloud });
					}

					if (!string.IsNullOrWhiteSpace(Info_versicherungsNehmer.Geburtsort))
					{
						Info.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("GebOrt", Info_versicherungsNehmer.Geburtsort) { FeldBreite = 480, FormularfeldBleiben = this._antragCloud });
					}
					else
					{
						Info.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("GebOrt", null) { FeldBreite = 480, FormularfeldBleiben = true });
					}

					// BT_EnumToString.Land is evaluated twice, once for the check and once for the
					// value; a blank result counts as no birth country.
					if (!string.IsNullOrWhiteSpace(SYRIVO.Net.BL.Basis.BT_EnumToString.Land(Info_versicherungsNehmer.Geburtsland)))
					{
						Info.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("GebLand", SYRIVO.Net.BL.Basis.BT_EnumToString.Land(Info_versicherungsNehmer.Geburtsland)) { FeldBreite = 480, FormularfeldBleiben = this._antragCloud });
					}
					else
					{
						Info.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("GebLand", null) { FeldBreite = 480, FormularfeldBleiben = true });
					}

					// Nation has three cases: a blank mapped value gives an empty fillable field;
					// a mapped value containing the text sonstige is replaced by the free-text
					// SonstigeStaatsangehoerigkeit; otherwise the mapped text is printed.
					if (string.IsNullOrWhiteSpace(SYRIVO.Net.BL.Basis.BT_EnumToString.Staatsangehoerigkeit(Info_versicherungsNehmer.Staatsangehoerigkeit)))
					{
						Info.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Nation", string.Empty) { FeldBreite = 1330, FormularfeldBleiben = true });
					}
					else if (SYRIVO.Net.BL.Basis.BT_EnumToString.Staatsangehoerigkeit(Info_versicherungsNehmer.Staatsangehoerigkeit).Contains("sonstige"))
					{
						// Only null is checked here, so an empty or blank
						// SonstigeStaatsangehoerigkeit is printed as is and follows _antragCloud.
						if (Info_versicherungsNehmer.SonstigeStaatsangehoerigkeit != null)
						{
							Info.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Nation", Info_versicherungsNehmer.SonstigeStaatsangehoerigkeit) { FeldBreite = 1330, FormularfeldBleiben = this._antragCloud });
						}
						else
						{
							Info.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Nation", string.Empty) { FeldBreite = 1330, FormularfeldBleiben = true });
						}
					}
					else
					{
						Info.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Nation", SYRIVO.Net.BL.Basis.BT_EnumToString.Staatsangehoerigkeit(Info_versicherungsNehmer.Staatsangehoerigkeit)) { FeldBreite = 1330, FormularfeldBleiben = this._antragCloud });
					}
				}
				else
				{
					// Partners that are not persons, and not legal persons either, reach this
					// branch. Here GebDat and the other fields all stay fillable.
					Info.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("GebDat", string.Empty) { FeldBreite = 480, FormularfeldBleiben = true });
					Info.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("GebOrt", string.Empty) { FeldBreite = 480, FormularfeldBleiben = true });
					Info.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("GebLand", string.Empty) { FeldBreite = 480, FormularfeldBleiben = true });
					Info.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Nation", string.Empty) { FeldBreite = 1330, FormularfeldBleiben = true });
				}
			}
			else
			{
				// No partner: all four fields are empty and fillable, with the same widths as in
				// the person branch.
				Info.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("GebDat", string.Empty) { FeldBreite = 480, FormularfeldBleiben = true });
				Info.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("GebOrt", string.Empty) { FeldBreite = 480, FormularfeldBleiben = true });
				Info.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("GebLand", string.Empty) { FeldBreite = 480, FormularfeldBleiben = true });
				Info.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Nation", string.Empty) { FeldBreite = 1330, FormularfeldBleiben = true });
			}

			BasisFormularel.VariablenListe = Info;

			m_variantenListe.Add(BasisFormularel);
		}

		/// <summary>
		/// Prints the occupation block for a natural policyholder and then the Z42 and Z42a blocks;
		/// legal persons get none of the three.
		/// </summary>
		private void AusgebenBausteinBT000_100_A4i(SYRIVO.Net.DM.Bipro.Leben.BT_Produkt _prod, SYRIVO.Net.DM.Bipro.Partner.BT_Partner _versicherungsNehmer, SYRIVO.Net.DM.Druck.BT_DruckInfo _fuss)
		{
			if (_versicherungsNehmer != null)
			{
				if (_versicherungsNehmer is SYRIVO.Net.DM.Bipro.Partner.BT_JuristischePerson)
				{
					return;
				}
			}

			// A partner that is neither a legal person nor a BT_Person reaches the calls below as
			// null.
			SYRIVO.Net.DM.Bipro.Partner.BT_Person Info_versicherungsNehmer = null;
			if (_versicherungsNehmer != null)
			{
				Info_versicherungsNehmer = _versicherungsNehmer as SYRIVO.Net.DM.Bipro.Partner.BT_Person;
			}

			// A4k runs first, so its element precedes any elements from Z42 and Z42a in
			// m_variantenListe.
			this.AusgebenBausteinBT000_100_A4k(_prod, Info_versicherungsNehmer, _fuss);

			// Both Z42 calls receive the same person, the flag true and the value 0.
			this.LiefereBausteinBT000_100_Z42(_prod, Info_versicherungsNehmer, true, _fuss, 0);
			this.LiefereBausteinBT000_100_Z42a(_prod, Info_versicherungsNehmer, true, _fuss, 0);
		}

		/// <summary>
		/// Emits the occupation block 0_A4k, unless the health-question check below suppresses it
		/// for the insured person or the co-insured person.
		/// </summary>
		private void AusgebenBausteinBT000_100_A4k(SYRIVO.Net.DM.Bipro.Leben.BT_Produkt _prod, SYRIVO.Net.DM.Bipro.Partner.BT_Person _person, SYRIVO.Net.DM.Druck.BT_DruckInfo _fuss)
		{
			// The block is left out when health questions are needed and the person is the main
			// insured person from PartnerListe.
			if (base.GesundheitsfragenNoetig(_prod, _person) && _person.PartnerID == _prod.GetVersichertePersonHV(base.PartnerListe).PartnerID)
			{
				return;
			}

			// ES MÜSSEN ggf. beide TVP GD unterschreiben, wenn beide TVP sind
			if (base.GesundheitsfragenNoetig(_prod, _person) && _prod.GetMitVersichertePersonHV(base.PartnerListe) != null && (_person.PartnerID == _prod.GetMitVersichertePersonHV(base.PartnerListe).PartnerID))
			{
				// Same rule for the co-insured person, checked only when the product has one.
				return;
			}

			// Only the last set of inventory action data in the additional business process data
			// counts. When that entry has EvradorBestandsaktion set to true, the stored
			// occupation is suppressed and the occupation fields are emitted with a null value.
			SYRIVO.Net.DM.Zendelio.Leben.BT_BestandsaktionDaten _bestandsaktionsdaten = base.Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<SYRIVO.Net.DM.Zendelio.Leben.BT_BestandsaktionDaten>().LastOrDefault();
			// Defaults to true, so the stored occupation is printed whenever there is no inventory
			// action data or its flag is not true.
			bool _berufsahenKeines = true;
			if (_bestandsaktionsdaten != null)
			{
				if (_bestandsaktionsdaten.EvradorBestandsaktion == true)
				{
					_berufsahenKeines = false;
				}
			}

			// Unlike the other two blocks, this is a plain BT_DruckInfo rather than a group, so it
			// gets no sub-elements.
			SYRIVO.Net.DM.Druck.BT_DruckInfo BasisFormularel = new SYRIVO.Net.DM.Druck.BT_DruckInfo("0_A4k")
			{
				VariantenNrInReport = 914,
				Abstand = SYRIVO.Net.DM.Druck.BT_BausteinAbstand.Mittel,
				AnGruppeAnhaengen = true
			};
			if (_fuss != null)
			{
				BasisFormularel.FussBaustein = _fuss;
			}

			List<SYRIVO.Net.DM.Druck.BT_DruckVarWert> Info = new List<SYRIVO.Net.DM.Druck.BT_DruckVarWert>();

			if (_person != null)
			{
				// For company pension products the Seit label and the BerufSeit field are both
				// printed empty, without width or form field settings.
				if (_prod.IstBav())
				{
					Info.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("BT000_100_Z64", string.Empty));
					Info.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("BerufSeit", string.Empty));
				}
				else
				{
					// BT000_100_Z64 carries the label text Seit, which is printed only outside
					// company pension products.
					Info.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("BT000_100_Z64", "Seit"));

					// A start date is printed only when the person has an occupation record and
					// the occupation is not suppressed; a record without a date gives an empty
					// fillable field.
					if (_person.Berufstaetigkeit != null && _berufsahenKeines)
					{
						if (_person.Berufstaetigkeit.BerufSeit_DateTime != null)
						{
							Info.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("BerufSeit", ((DateTime)_person.Berufstaetigkeit.BerufSeit_DateTime).ToString("dd.MM.yyyy")) { FeldBreite = 330, FormularfeldBleiben = this._antragCloud, FeldName = "CA_BerufSeitVP0" });
						}
						else
						{
							Info.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("BerufSeit", string.Empty) { FeldBreite = 330, FormularfeldBleiben = true, FeldName = "CA_BerufSeitVP0" });
						}
					}
					else
					{
						// Without an occupation record, or when the occupation is suppressed,
						// BerufSeit is written as null and no FormularfeldBleiben value is set
						// here.
						Info.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("BerufSeit", null) { FeldBreite = 330, FeldName = "CA_BerufVP0" });
					}
				}

				// The occupation name follows the same rule as the start date: it is printed only
				// when a record exists and is not suppressed, and a blank name gives an empty
				// fillable field.
				if (_person.Berufstaetigkeit != null && _berufsahenKeines)
				{
					if (string.IsNullOrWhiteSpace(_person.Berufstaetigkeit.Beruf))
					{
						Info.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Beruf", string.Empty) { FeldBreite = 830, FormularfeldBleiben = true, FeldName = "CA_BerufVP0" }); 
					}
					else
					{
						Info.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Beruf", _person.Berufstaetigkeit.Beruf) { FeldBreite = 830, FormularfeldBleiben = this._antragCloud, FeldName = "CA_BerufVP0" });
					}
				}
				else
				{
					Info.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Beruf", null) { FeldBreite = 830, FeldName = "CA_BerufVP0" });
				}
			}
			else
			{
				// No person: Beruf is null and widened to 1330, and BerufSeit follows the same
				// company pension split as above.
				Info.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Beruf", null) { FeldBreite = 1330, FeldName = "CA_BerufVP0" });

				if (_prod.IstBav())
				{
					Info.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("BT000_100_Z64", string.Empty));
					Info.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("BerufSeit", string.Empty));
				}
				else
				{
					Info.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("BT000_100_Z64", "Seit"));
					Info.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("BerufSeit", null) { FeldBreite = 330, FeldName = "CA_BerufSeitVP0" });
				}
			}

			BasisFormularel.VariablenListe = Info;

			m_variantenListe.Add(BasisFormularel);
		}
	}
}
