/*
 * Builds ordered lists of print modules (BT_DruckInfo) for a report: a logo group chosen by
 * partner logo or product kind, the X130 consent page, health-question sections, supplementary
 * forms per outline point, and a variant of the question output that leaves unanswered fields
 * fillable. Callers pass one List<BT_DruckInfo> that every output method appends to, so the order
 * of calls is the order of modules in the report. During question output the ref bool
 * _angruppeAnhaengen is shared state: a heading opens a group, and the next printed answer marks
 * itself last in the group and clears the flag. Other helpers split a question complex into a
 * yes/no part and a detail part, break multi-line question text into single questions, and report
 * whether detail answers exist.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

namespace SYRIVO.Net.BL.BasisDruck
{
	/// <summary>
	/// All members are static, and two of them are extension methods on BT_Partner, so the class
	/// has to stay static and non-generic for those to compile.
	/// </summary>
	public static class AllgemeinDruckFormulare
	{

		/// <summary>
		/// Appends exactly one logo group to _mVariantenListe. A partner logo wins only when both
		/// _parterLogo is set and the first Vermittler has a path. Otherwise, if _prod is given,
		/// the product kind picks the group. With no product, _standardNVGLogo decides between the
		/// NVG groups and the default groups. _querseite switches every case to its Q-named group
		/// with its own report variant number.
		/// </summary>
		public static void AnhaengenLogos(BT_Produkt _prod,
			ref List<BT_DruckInfo> _mVariantenListe, BT_List<BT_Vermittler> _vermittler, bool _parterLogo = false, bool _querseite = false, bool _vvgSeite = false, bool _standardNVGLogo = false)
		{
			// Every branch below assigns this, so it is non-null when Abstand is set at the end.
			BT_DruckInfoGruppen lVariantenGrpLogos = null;

			string lPfadBilder = "";

			// Only the first Vermittler is looked at. A missing link anywhere in the chain, or a
			// blank path, leaves lPfadBilder empty, and the partner-logo branch is then skipped.
			if (_vermittler != null && _vermittler.FirstOrDefault() != null && _vermittler.FirstOrDefault().Niederlassungsdaten != null
				&& _vermittler.FirstOrDefault().Niederlassungsdaten.PartnerLogoPfad != null && !string.IsNullOrWhiteSpace(_vermittler.FirstOrDefault().Niederlassungsdaten.PartnerLogoPfad))
				lPfadBilder = _vermittler.First().Niederlassungsdaten.PartnerLogoPfad;



			// The non-short-circuit & evaluates both operands, which gives the same result as &&
			// here. A path without _parterLogo falls through to the product-based choice, so a
			// caller has to set the flag to get a partner logo.
			if ((!string.IsNullOrWhiteSpace(lPfadBilder)) & _parterLogo)
			{
				if (_querseite)
					lVariantenGrpLogos = new BT_DruckInfoGruppen("LogosPQ")
					{
						VariantenNrInReport = 28,
						BausteinAufNeuerSeite = true,
						ElmevexName = "Logo.elmevex",

					};
				else
					lVariantenGrpLogos = new BT_DruckInfoGruppen("LogosP")
					{
						VariantenNrInReport = 27,
						BausteinAufNeuerSeite = true,
						ElmevexName = "Logo.elmevex",

					};

				// The single element of the partner group carries the image path, with
				// BildMitAnpassen as extra info for the picture.
				BT_DruckInfoErweitert lVariante = new BT_DruckInfoErweitert("PartnerLogo")
				{
					ZusatzInfo = BT_BausteinZusatzInfo.BildMitAnpassen
				};
				if (!string.IsNullOrWhiteSpace(lPfadBilder))
					lVariante.PfadFuerBilderSetzen = lPfadBilder;

				lVariantenGrpLogos.AddGruppeelemente(lVariante);
			}
			else if (_prod != null)
			{
				// The product checks run in a fixed order and the first match wins: Auslagerung
				// Pensionszusage, then Pensionsfonds, Pensionskasse, Unterstuetzungskasse, Nbl,
				// then the default. Take an Unterstuetzungskasse product with _vvgSeite true. It
				// skips the UK group, is then tested with IstNbl, and otherwise ends in the
				// default group, which is 9 (LogosQ) when _querseite is set and 8 (Logos1) when it
				// is not.
				if (_querseite)
					if (_prod.IstAuslagerungPensionszusage())
						lVariantenGrpLogos = new BT_DruckInfoGruppen("LogosNVGQ")
						{
							VariantenNrInReport = 29,
							BausteinAufNeuerSeite = true,
							ElmevexName = "Logo.elmevex",

						};
					else
						if (_prod.IstPensionsfonds())
						lVariantenGrpLogos = new BT_DruckInfoGruppen("LogosNPFQ")
						{
							VariantenNrInReport = 11,
							BausteinAufNeuerSeite = true,
							ElmevexName = "Logo.elmevex",

						};
					else
						if (_prod.IstPensionskasse())
						lVariantenGrpLogos = new BT_DruckInfoGruppen("LogosNPKQ")
						{
							VariantenNrInReport = 13,
							BausteinAufNeuerSeite = true,
							ElmevexName = "Logo.elmevex",

						};
					else
						if (_prod.IstUnterstuetzungskasse() && !_vvgSeite)
						lVariantenGrpLogos = new BT_DruckInfoGruppen("LogosUKQ")
						{
							VariantenNrInReport = 15,
							BausteinAufNeuerSeite = true,
							ElmevexName = "Logo.elmevex",

						};
					else
							if (_prod.IstNbl())
						lVariantenGrpLogos = new BT_DruckInfoGruppen("LogosNBQ")
						{
							VariantenNrInReport = 17,
							BausteinAufNeuerSeite = true,
							ElmevexName = "Logo.elmevex",

						};
					else
								lVariantenGrpLogos = new BT_DruckInfoGruppen("LogosQ")
						{
							VariantenNrInReport = 9,
							BausteinAufNeuerSeite = true,
							ElmevexName = "Logo.elmevex"
						};
				else
					if (_prod.IstAuslagerungPensionszusage())
					lVariantenGrpLogos = new BT_DruckInfoGruppen("LogosNVG")
					{
						VariantenNrInReport = 30,
						BausteinAufNeuerSeite = true,
						ElmevexName = "Logo.elmevex",

					};
				else
							if (_prod.IstPensionsfonds())
					lVariantenGrpLogos = new BT_DruckInfoGruppen("LogosTALDAZA1")
					{
						VariantenNrInReport = 10,
						BausteinAufNeuerSeite = true,
						ElmevexName = "Logo.elmevex",

					};
				else
								if (_prod.IstPensionskasse())
					lVariantenGrpLogos = new BT_DruckInfoGruppen("LogosNPK1")
					{
						VariantenNrInReport = 12,
						BausteinAufNeuerSeite = true,
						ElmevexName = "Logo.elmevex",

					};
				else
									if (_prod.IstUnterstuetzungskasse() && !_vvgSeite)
					lVariantenGrpLogos = new BT_DruckInfoGruppen("LogosUK1")
					{
						VariantenNrInReport = 14,
						BausteinAufNeuerSeite = true,
						ElmevexName = "Logo.elmevex",

					};
				else
										if (_prod.IstNbl())
					lVariantenGrpLogos = new BT_DruckInfoGruppen("LogosNB1")
					{
						VariantenNrInReport = 16,
						BausteinAufNeuerSeite = true,
						ElmevexName = "Logo.elmevex",

					};
				else
											lVariantenGrpLogos = new BT_DruckInfoGruppen("Logos1")
					{
						VariantenNrInReport = 8,
						BausteinAufNeuerSeite = true,
						ElmevexName = "Logo.elmevex",

					};
			}
			else
			{
				// This branch runs when there is no partner logo and no product. _standardNVGLogo
				// picks the same NVG groups (29/30) that an Auslagerung product would get, and
				// otherwise the default groups 9/8 are used.
				if (_standardNVGLogo)
				{

					if (_querseite)
						lVariantenGrpLogos = new BT_DruckInfoGruppen("LogosNVGQ")
						{
							VariantenNrInReport = 29,
							BausteinAufNeuerSeite = true,
							ElmevexName = "Logo.elmevex",

						};
					else
						lVariantenGrpLogos = new BT_DruckInfoGruppen("LogosNVG")
						{
							VariantenNrInReport = 30,
							BausteinAufNeuerSeite = true,
							ElmevexName = "Logo.elmevex",

						};
				}
				else

				if (_querseite)
					lVariantenGrpLogos = new BT_DruckInfoGruppen("LogosQ")
					{
						VariantenNrInReport = 9,
						BausteinAufNeuerSeite = true,
						ElmevexName = "Logo.elmevex"
					};
				else
					lVariantenGrpLogos = new BT_DruckInfoGruppen("Logos1")
					{
						VariantenNrInReport = 8,
						BausteinAufNeuerSeite = true,
						ElmevexName = "Logo.elmevex"
					};
			}
			// Whichever group was chosen gets the same spacing before it is appended as one entry.
			lVariantenGrpLogos.Abstand = BT_BausteinAbstand.Abstand_Durchgezogen_5;
			_mVariantenListe.Add(lVariantenGrpLogos);
		}

		/// <summary>
		/// Collects the X130 values from an application and delegates to the overload below. A null
		/// antrag still produces the page, with every value left null. The insurance number is
		/// always passed as null from here.
		/// </summary>
		public static List<BT_DruckInfo> FormularX130Seite(BT_Antrag antrag)
		{
			BT_Partner lVPartner = null;
			BT_Partner lVmPartner = null;
			BT_Vermittler lVm = null;
			bool? lTelWerbung = null;
			bool? lMailWerbung = null;
			string stemp = null;
			string lOrtDatum = null;
			if (antrag != null)
			{
				lVPartner = antrag.GetVersicherungsnehmer();
				// Only the first Vermittler is used. Its partner record is then looked up by
				// PartnerID so that its display name can be printed.
				lVm = antrag.Vermittler != null ? antrag.Vermittler.FirstOrDefault() : null;
				lTelWerbung = antrag.TelefonwerbungErwuenscht; lMailWerbung = antrag.MailwerbungErwuenscht;
				stemp = antrag.Antragsort;
				lOrtDatum = antrag.Antragsdatum_Datum;
				

				if (lVm != null)
					lVmPartner = antrag.GetPartner(lVm.PartnerID);
			}
			return FormularX130Seite(lVPartner,
										 lVm,
										 lVmPartner,
										 lTelWerbung,
										 lMailWerbung,
										 stemp,
										 lOrtDatum,
										 null);
		}
		/// <summary>
		/// Builds the variable list for the X130 module, which is report variant 3 on a new page.
		/// Blank text values are passed as null rather than as empty strings, and checkbox values
		/// are 1, 0 or null.
		/// </summary>
		public static List<BT_DruckInfo> FormularX130Seite(
			BT_Partner vn,
			BT_Vermittler vm,
			BT_Partner vmPartner,
			bool? werbungTel,
			bool? werbungMail,
			string ort,
			string datum,
			string vsnr
			)
		{
			string vnName = null;
			int? lAnrede = null;
			List<BT_DruckVarWert> lVarwerte = new List<BT_DruckVarWert>();

			if (vn != null)
			{
				// For persons the name is built as "Name, Vorname", with each part trimmed. The
				// comma appears only when both parts are present. For example, Name " X " with
				// Vorname "Y" gives "X, Y", while Vorname alone gives "Y".
				if (vn is BT_Person )
				{
					StringBuilder lName = new StringBuilder();
					
						if (!string.IsNullOrWhiteSpace(vn.Name))
						{
							lName.Append(vn.Name.Trim());
						}

						if (!string.IsNullOrWhiteSpace(((BT_Person)vn).Vorname))
						{
							if (lName.Length > 0) lName.Append(", ");

							lName.Append(((BT_Person)vn).Vorname.Trim());
						}
						vnName = lName.ToString();
					
					
				}
				else
				{
					// Partners that are not persons use their own NamensString(false).
					vnName = vn.NamensString(false);
				}
			}

            // One lAnrede variable feeds three checkboxes. KMann is 1 for Herr_1 or Firmenfrau.
            // KFrau is 1 for Frau_2, Herrfamilie or Firmenfrau. KFirma is 1 for Firma_3. With no
            // vn or no Anrede the value stays null for all three.
            if (vn != null && vn.Anrede.HasValue)
                lAnrede = (vn.Anrede == BT_ST_Anredeschluessel.Herr_1 || vn.Anrede == BT_ST_Anredeschluessel.Firmenfrau) ? 1 : 0;
			lVarwerte.Add(new BT_DruckVarWert("KMann", lAnrede) { Checkbox = true});

            if (vn != null && vn.Anrede.HasValue)
                lAnrede = (vn.Anrede == BT_ST_Anredeschluessel.Frau_2 || vn.Anrede == BT_ST_Anredeschluessel.Herrfamilie || vn.Anrede == BT_ST_Anredeschluessel.Firmenfrau) ? 1 : 0;
            lVarwerte.Add(new BT_DruckVarWert("KFrau", lAnrede) { Checkbox = true });

            if (vn != null && vn.Anrede.HasValue)
                lAnrede = vn.Anrede == BT_ST_Anredeschluessel.Firma_3 ? 1 : 0;
            lVarwerte.Add(new BT_DruckVarWert("KFirma", lAnrede) { Checkbox = true });

			BT_DruckVarWert lVarwert;
			lVarwert = new BT_DruckVarWert("VNName", !string.IsNullOrWhiteSpace(vnName) ? vnName : null);
			lVarwerte.Add(lVarwert);
			// vsnr is passed straight through. From the antrag overload it is null.
			lVarwert = new BT_DruckVarWert("VSNR", vsnr);
			lVarwerte.Add(lVarwert);
			lVarwert = new BT_DruckVarWert("VNStr", vn != null && !string.IsNullOrWhiteSpace(vn.StrasseMitHausnummer()) ? vn.StrasseMitHausnummer() : null);
			lVarwerte.Add(lVarwert);
			lVarwert = new BT_DruckVarWert("VNOrt", vn != null && !string.IsNullOrWhiteSpace(vn.PLZMitOrt()) ? vn.PLZMitOrt() : null);
			lVarwerte.Add(lVarwert);

			// Phone and mail come from the accessors meant for consent, not from the general
			// contact data.
			lVarwert = new BT_DruckVarWert("Telefon", vn != null && !string.IsNullOrWhiteSpace(vn.TelefonfuerEinwilligung()) ? vn.TelefonfuerEinwilligung() : null);
			lVarwerte.Add(lVarwert);
			lVarwert = new BT_DruckVarWert("EMail", vn != null && !string.IsNullOrWhiteSpace(vn.EMail_Werbeeinwilligung()) ? vn.EMail_Werbeeinwilligung() : null);
			lVarwerte.Add(lVarwert);

			// The reset is needed so that an unanswered consent yields null. Without it, KTelefon
			// would inherit the value last written for KFirma.
			lAnrede = null;
			if (werbungTel.HasValue)
				lAnrede = (bool)werbungTel ? 1 : 0;
			lVarwerte.Add(new BT_DruckVarWert("KTelefon", lAnrede) { Checkbox = true });

			lAnrede = null;
			if (werbungMail.HasValue)
				lAnrede = (bool)werbungMail ? 1 : 0;
			lVarwerte.Add(new BT_DruckVarWert("KEMail", lAnrede) { Checkbox = true });

			// Place and date are joined into one field. "O" and "D" give "O, D". A date alone
			// gives "D", and a place alone gives "O, " with the trailing separator. Both missing
			// gives an empty string, which is passed as null.
			if (!string.IsNullOrWhiteSpace(ort))
			    ort = string.Format("{0}, ", ort);
			ort = string.Format("{0}{1}", ort ?? string.Empty, datum ?? string.Empty);

			lVarwert = new BT_DruckVarWert("Ort", !string.IsNullOrWhiteSpace(ort) ? ort : null) { FeldBreite = 540 };
			lVarwerte.Add(lVarwert);


			// The agent number is read from Niederlassungsdaten.Betreuung and stays null when
			// either part is missing.
			string lAgtNr = null;
			if (vm != null && vm.Niederlassungsdaten != null)
				lAgtNr = vm.Niederlassungsdaten.Betreuung;

			string lVmPartner = null;
			if (vmPartner != null)
				lVmPartner = vmPartner.NamensString(true);

			lVarwert = new BT_DruckVarWert("AgtNr", !string.IsNullOrWhiteSpace(lAgtNr) ? lAgtNr : null);
			lVarwerte.Add(lVarwert);
			// Unlike the other fields, the agent name falls back to the literal "Name" instead of
			// null.
			lVarwerte.Add(new BT_DruckVarWert("NameVermittler", !string.IsNullOrWhiteSpace(lVmPartner) ? lVmPartner : "Name"));

			// This variable has no value. Only FeldQuickInfo is set on it.
			lVarwerte.Add(new BT_DruckVarWert("X130_Vermittler") { FeldQuickInfo = "Vermittler" });


			List<BT_DruckInfo> lTarifInfo = new List<BT_DruckInfo>
			{         new BT_DruckInfo("X130", lVarwerte) 
			{
				VariantenNrInReport = 3,
				BausteinAufNeuerSeite = true
			}
			};

			return lTarifInfo;
		}

		/// <summary>
		/// Reads the tariff number from the main insurance's Bezeichnung. The regex takes leading
		/// letters followed by four digits at the start, and the last _stellen characters are
		/// parsed. "AB1234x" with _stellen 2 yields "34", which is 34. With _stellen 5 the text is
		/// "B1234", which fails to parse and gives null. _stellen 0 parses an empty string and
		/// gives null. A Bezeichnung that does not start this way also gives null.
		/// </summary>
		public static int? TarifAlsInt(BT_Produkt _prod, int _stellen)
		{
			int lWert;
			string lStr = "";
			string test = _prod.GetHauptVersicherung().Bezeichnung;
			if (test != null)
				lStr = System.Text.RegularExpressions.Regex.Match(test, @"^[a-zA-Z]*\d{4}").ToString();
			if (string.IsNullOrWhiteSpace(lStr))
				return null;
			// _stellen must not exceed the match length, or the start index becomes negative and
			// Substring throws.
			if (!int.TryParse(lStr.Substring(lStr.Length - _stellen), out lWert))
				return null;
			return lWert;
		}

		/// <summary>
		/// This is the entry point. It starts the scan at the top level, where one level of nested
		/// outline points is also searched.
		/// </summary>
		public static bool hatDetailangaben(BT_Fragenkomplex _fragenkomplex)
		{
			return HatDetailangaben(_fragenkomplex.Element, true);
		}

		/// <summary>
		/// Returns true when a Ja/Nein question answered yes is directly followed, in the same
		/// list, by a Gliederungspunkt. [Ja-question, Gliederungspunkt] gives true, while
		/// [Nein-question, Gliederungspunkt] gives false. On the entry call (_einstieg true),
		/// nested Gliederungspunkte are searched once. The inner call passes false, so deeper
		/// levels are never scanned.
		/// </summary>
		public static bool HatDetailangaben(List<BT_Element> _elementListe, bool _einstieg)
		{
			bool lVorhandensein = false;
			for (int i = 0; i < _elementListe.Count; i++)
			{
				BT_Element item = _elementListe[i];
				if (item is BT_FrageJaNein)
				{
					BT_FrageJaNein lFrage = item as BT_FrageJaNein;
					if (lFrage.AntwortJaNein != null && lFrage.AntwortJaNein.Entscheidung != null && lFrage.AntwortJaNein.Entscheidung == true)
					{
						if (i + 1 < _elementListe.Count)
						{
							if (_elementListe[i + 1] is BT_Gliederungspunkt)
							{
								return true;
							}
						}
					}
				}
				else if (item is BT_Gliederungspunkt && _einstieg)
				{
					lVorhandensein = HatDetailangaben((item as BT_Gliederungspunkt).Element, false); ;
					if (lVorhandensein)
						return true;
				}

			}
			// Every true result returns early, so only false can reach this line.
			return lVorhandensein;
		}

		/// <summary>
		/// Wrapper that checks the whole element list of the complex.
		/// </summary>
		public static bool hatDetailFragenMitJaNein(BT_Fragenkomplex _fragenkomplex)
		{
			return hatDetailFragenMitJaNein(_fragenkomplex.Element);
		}

		/// <summary>
		/// Returns true if a Ja/Nein question exists anywhere in the list or, through recursion
		/// without a depth limit, in any nested Gliederungspunkt. The first hit at any level stops
		/// the search.
		/// </summary>
		public static bool hatDetailFragenMitJaNein(List<BT_Element> _elementListe)
		{
			if (_elementListe.Where(_e => _e is BT_FrageJaNein).Any())
				return true;

			var lGliederungspunkte = _elementListe.Where(_e => _e is BT_Gliederungspunkt);

			if (lGliederungspunkte != null)
				foreach (var item in lGliederungspunkte)
				{
					if (hatDetailFragenMitJaNein((item as BT_Gliederungspunkt).Element))
						return true;
				}

			var lFragen = _elementListe.Where(_e => !_elementListe.Contains(_e));

			if (lFragen != null)
			{
				if (lFragen.Where(_k => _k is BT_FrageJaNein).Any())
					return true;
			}

			return false;
		}

		/// <summary>
		/// Takes the first complex of the given kind and splits it into two new complexes that
		/// share its ArtID and Bezeichnung. Numbered outline points go to the detail complex. A
		/// Hausarzt point and every other element go to the yes/no complex. The children of other
		/// unnumbered points are split by type. When no complex of that kind exists, both outputs
		/// are null, so callers must check them before use.
		/// </summary>
		public static void liefereZerlegtenFragenkomplex(BT_Risikopruefung _risikopruefung, BT_EnumFragenkomplexArtBasis _art, out BT_Fragenkomplex _komplexMitJaNeinFragen, out BT_Fragenkomplex _komplexMitDetailsAngaben)
		{
			BT_Fragenkomplex lFragenkomplex = _risikopruefung.Fragenkomplex.Where(_f => _f.ArtID == _art).FirstOrDefault();

			if (lFragenkomplex != null)
			{
				_komplexMitJaNeinFragen = new BT_Fragenkomplex();
				_komplexMitDetailsAngaben = new BT_Fragenkomplex();

				_komplexMitJaNeinFragen.ArtID = _art;
				_komplexMitDetailsAngaben.ArtID = _art;

				_komplexMitJaNeinFragen.Bezeichnung = lFragenkomplex.Bezeichnung;
				_komplexMitDetailsAngaben.Bezeichnung = lFragenkomplex.Bezeichnung;

				foreach (BT_Element item in lFragenkomplex.Element)
				{
					if (item is BT_Gliederungspunkt)
					{
						// A Gliederungspunkt with an Ordnungsnummer always ends up in the detail
						// complex, either as a clone or as it stands.
						if (item.Ordnungsnummer != null)
						{
							// A point that holds a simple question with "100000713" in its
							// TechnischeID also gives the detail complex its title. Texts over 60
							// characters are replaced by a fixed title. If several such points
							// exist, the last one processed sets the title.
							if ((item as BT_Gliederungspunkt).Element.Any(_e => _e is BT_EinfacheFrage && (_e as BT_EinfacheFrage).TechnischeID.Contains("100000713")))
							{
								if ((item as BT_Gliederungspunkt).Text.Length > 60)
									_komplexMitDetailsAngaben.Bezeichnung = "Zweck der Risiko-Versicherung";
								else
									_komplexMitDetailsAngaben.Bezeichnung = (item as BT_Gliederungspunkt).Text;

								// The point is cloned so that clearing its text does not change
								// the source complex. Points added without a clone, as in the line
								// below, are the same object in both complexes.
								BT_Element tmpItem = item.Clone() as BT_Element;
								(tmpItem as BT_Gliederungspunkt).Text = "";

								_komplexMitDetailsAngaben.Element.Add(tmpItem);

								continue;
							}


							_komplexMitDetailsAngaben.Element.Add(item);
							continue;
						}
					}

					// This is reset for each top-level item, so each source point gets at most one
					// collecting copy in the detail complex.
					BT_Gliederungspunkt tmpGliederungspunkt = null;
					if (item is BT_Gliederungspunkt)
					{ //die Gliederungseinheit Ihr Hausarzt wird mit den Ja-/Nein Fragen verarbeitet
						// A point whose text contains "Hausarzt" stays whole, with all its
						// children, in the yes/no complex.
						if ((item as BT_Gliederungspunkt).Text.Contains("Hausarzt"))
							_komplexMitJaNeinFragen.Element.Add(item);
						else
						{
							foreach (BT_Element unterElement in (item as BT_Gliederungspunkt).Element)
							{
								if (unterElement is BT_Gliederungspunkt)
								{
									if (tmpGliederungspunkt == null)
									{
										// Created lazily on the first nested point. The clone's
										// element list is replaced by an empty one so that it
										// holds only the nested points, and later siblings are
										// added to the same copy.
										tmpGliederungspunkt = (item as BT_Gliederungspunkt).Clone() as BT_Gliederungspunkt;
										tmpGliederungspunkt.Element = new BT_List<BT_Element>();
										_komplexMitDetailsAngaben.Element.Add(tmpGliederungspunkt);
									}
									tmpGliederungspunkt.Element.Add(unterElement);
								}
								else
									if (unterElement is BT_EinfacheFrage)
								{
									// Multi-line simple questions are replaced by the pieces from
									// ZerlegeFragetext. Other children move over unchanged.
									_komplexMitJaNeinFragen.Element.AddRange(ZerlegeFragetext(unterElement as BT_EinfacheFrage));
								}
								else
								{
									_komplexMitJaNeinFragen.Element.Add(unterElement);
								}
							}
						}
					}
					else
					{
						_komplexMitJaNeinFragen.Element.Add(item);
					}
				}
			}
			else
			{
				_komplexMitJaNeinFragen = null;
				_komplexMitDetailsAngaben = null;
			}
		}

		/// <summary>
		/// Splits a question at "\n". Each piece keeps its line break, has double spaces halved
		/// once and has " ?" turned into "?". "A?\nB ?" becomes a BT_FrageText "A?\n" marked
		/// KeineAntwortzeile, followed by a clone of the question with text "B?". Only that last
		/// piece keeps the original question type, and with it the answer. Text that is null or has
		/// no line break returns the original question uncleaned.
		/// </summary>
		public static List<BT_EinfacheFrage> ZerlegeFragetext(BT_EinfacheFrage _frage)
		{
			string lTempText = _frage.Text;

			// The clone is made up front but used only when there are at least two pieces. It
			// receives the last piece's text.
			BT_EinfacheFrage lZielfrage = _frage.Clone() as BT_EinfacheFrage;
			List<string> lFragenListe = new List<string>();
			if (_frage.Text != null)
			{
				while (lTempText.Contains("\n"))
				{
					string lTempString = lTempText.Substring(0, lTempText.IndexOf("\n") + 1);
					lTempText = lTempText.Substring(lTempText.IndexOf("\n") + 1);
					if (lTempString.Length > 0)
					{
						// Replace works on non-overlapping pairs in one pass, so four spaces
						// become two, not one.
						lTempString = lTempString.Replace("  ", " ");
						lTempString = lTempString.Replace(" ?", "?");
						lFragenListe.Add(lTempString);
					}

				}

				if (lTempText.Length > 0)
				{
					lTempText = lTempText.Replace("  ", " ");
					lTempText = lTempText.Replace(" ?", "?");
					lFragenListe.Add(lTempText);
				}
			}


			List<BT_EinfacheFrage> lZieListe = new List<BT_EinfacheFrage>();
			if (lFragenListe.Count <= 1)
				lZieListe.Add(_frage);
			else
			{
				foreach (string item in lFragenListe)
				{
					if (item == lFragenListe.Last())
					{
						lZielfrage.Text = item;
						lZieListe.Add(lZielfrage);
					}
					else
					{
						BT_FrageText lFrageText = new BT_FrageText();
						lFrageText.Text = item;
                        // This marker later selects the Txt3 print variants, which have no answer
                        // line.
                        lFrageText.AddTechnischeInfo("KeineAntwortzeile", "true");

						lZieListe.Add(lFrageText);
					}
				}
			}
			return lZieListe;
		}

		/// <summary>
		/// Appends a heading module (variant 411) for the complex, then outputs each element in
		/// order. If no group is open on entry, the heading starts one: it is marked first in the
		/// group, takes the table head, and sets the flag for the next answer to close. With a
		/// blank Bezeichnung the heading row is hidden via ZeilenAusblendenHoehe and a deleted row.
		/// </summary>
		public static void AusgebenGesundheitsfragen(BT_Fragenkomplex _btList, ref bool _angruppeAnhaengen, BT_DruckInfo _fuss, BT_DruckInfo _kopf,
			ref List<BT_DruckInfo> _mVariantenListe, bool _nurJn = false, bool _nurFragen = false)
		{
			BT_DruckInfoErweitert lDruckinfoErweitert = new BT_DruckInfoErweitert("0_PosGUeb")
			{
				ElmevexName = "Gesundheitsfragen.elmevex",
				VariantenNrInReport = 411,
				Abstand = BT_BausteinAbstand.Abstand_Durchgezogen_5,
				AnGruppeAnhaengen = true
			};

			if (!_angruppeAnhaengen)
			{
				lDruckinfoErweitert.ErsterBausteinInGruppe = true;
				_angruppeAnhaengen = true;
				if (_kopf != null)
				{
					lDruckinfoErweitert.TabellenKopf = _kopf;
				}
			}
			if (_fuss != null)
			{
				lDruckinfoErweitert.FussBaustein = _fuss;
			}

			lDruckinfoErweitert.VariablenListe.Add(new BT_DruckVarWert("GliederungsUeberschrift", _btList.Bezeichnung));
			if (string.IsNullOrWhiteSpace(_btList.Bezeichnung))
			{
				lDruckinfoErweitert.ZusatzInfo = BT_BausteinZusatzInfo.ZeilenAusblendenHoehe;
				lDruckinfoErweitert.AddDeleteZeile(1, 1);
			}
			_mVariantenListe.Add(lDruckinfoErweitert);



			foreach (BT_Element item in _btList.Element)
			{
				// Outline points recurse through AusgebenGliederungspunkt. Every other element is
				// handed on as a BT_EinfacheFrage.
				if (item is BT_Gliederungspunkt)
				{
					if (_nurFragen)
						AusgebenGliederungspunkt(item as BT_Gliederungspunkt, ref _angruppeAnhaengen, _fuss, _kopf, ref _mVariantenListe, _nurJn, true);
					else
						AusgebenGliederungspunkt(item as BT_Gliederungspunkt, ref _angruppeAnhaengen, _fuss, _kopf, ref _mVariantenListe, _nurJn, _nurFragen);
				}
				else
				{   
						AusgabeGesundheitsfragenAntworten(item as BT_EinfacheFrage, ref _angruppeAnhaengen, _fuss, _kopf, ref _mVariantenListe, _nurJn, _nurFragen);
					
				}
			}

		}

		/// <summary>
		/// Prints a heading for an outline point unless _nurJn is set, then outputs its children
		/// recursively. A point whose first word is "Hausarzt", or whose text contains "Zweck der
		/// Risiko-Versicherung", always gets its heading, as variant 420. Other points use 437. The
		/// heading copies the group flag but never opens or closes a group. _nurJn only affects
		/// these headings, because the answer output ignores it.
		/// </summary>
		public static void AusgebenGliederungspunkt(BT_Gliederungspunkt _gl, ref bool _angruppeAnhaengen, BT_DruckInfo _fuss, BT_DruckInfo _kopf,
			ref List<BT_DruckInfo> _mVariantenListe, bool _nurJn, bool _nurFragen)
		{
			string tmp = _gl.Text;
			// tmp becomes the text up to the first space, so "Hausarzt (Name)" gives "Hausarzt". A
			// leading space (pos 0) leaves the text whole.
			int pos = tmp.IndexOfAny(new char[] { ' ' });
			if (pos > 0)
			{
				tmp = tmp.Remove(pos, tmp.Length - pos);
			}
			if (tmp == "Hausarzt")
				_nurJn = false;

			if (_gl.Text.Contains(@"Zweck der Risiko-Versicherung"))
				_nurJn = false;

			if (!_nurJn)
			{
				BT_DruckInfo lDruckinfo = null;


				if (tmp == "Hausarzt" || _gl.Text.Contains(@"Zweck der Risiko-Versicherung"))
				{
					lDruckinfo = new BT_DruckInfo("0_PosGUe2")
					{
						ElmevexName = "Gesundheitsfragen.elmevex",
						VariantenNrInReport = 420,
						Abstand = BT_BausteinAbstand.Abstand_Durchgezogen_5
					};
				}
				else
				{
					lDruckinfo = new BT_DruckInfo("S_PosGUe2")
					{
						ElmevexName = "Gesundheitsfragen.elmevex",
						VariantenNrInReport = 437,
						Abstand = BT_BausteinAbstand.Abstand_Durchgezogen_5
					};
				}
				lDruckinfo.AnGruppeAnhaengen = _angruppeAnhaengen;
				if (_fuss != null)
				{
					lDruckinfo.FussBaustein = _fuss;
				}
				if (_kopf != null)
				{
					lDruckinfo.TabellenKopf = _kopf;
				}
				lDruckinfo.VariablenListe.Add(new BT_DruckVarWert("Text2", _gl.GetText()));
				_mVariantenListe.Add(lDruckinfo);
				// This compares the exact text only, so "Hausarzt xyz" keeps its table head here.
				// Clearing the local _kopf removes the table head for this point's children.
				// Siblings outside the point are unaffected, because _kopf is passed by value.
				if (_gl.Text == "Hausarzt")
				{
					lDruckinfo.TabellenKopf = null;
					_kopf = null;
				}
			}
			// Children inherit the possibly forced _nurJn = false. Below a Hausarzt point, nested
			// headings are therefore printed too.
			foreach (BT_Element item in _gl.Element)
			{
				if (item is BT_Gliederungspunkt)
				{
					AusgebenGliederungspunkt(item as BT_Gliederungspunkt, ref _angruppeAnhaengen, _fuss, _kopf, ref _mVariantenListe, _nurJn, _nurFragen);
				}
				else
				{
					AusgabeGesundheitsfragenAntworten(item as BT_EinfacheFrage, ref _angruppeAnhaengen, _fuss, _kopf, ref _mVariantenListe, _nurJn, _nurFragen);
				}
			}

		}

		/// <summary>
		/// Appends one module per printable question, chosen by question type. Elements whose
		/// TechnischeInfo contains "Unsichtbar" or "keinDruck" produce nothing. The "schmal" marker
		/// selects the narrow S_ variant instead of the 0_ one. If a group is open, the module
		/// joins it as last member and clears the flag. Otherwise it gets the table head. The
		/// footer is attached whenever one is given.
		/// </summary>
		public static void AusgabeGesundheitsfragenAntworten(BT_Element _p0, ref bool _angruppeAnhaengen,
			BT_DruckInfo _fuss, BT_DruckInfo _kopf, ref List<BT_DruckInfo> _mVariantenListe, bool _nurJn, bool _nurFragen)
		{
			BT_DruckInfo lDruckinfo = null;

			if (_p0.TechnischeInfo.Where(_t => _t.ID == "Unsichtbar").FirstOrDefault() == null)
			{
				if (_p0.TechnischeInfo.Where(_t => _t.ID == "keinDruck").FirstOrDefault() == null)
				{
					if (_p0 is BT_FrageJaNein)
					{
						if (_p0.TechnischeInfo.Where(_t => _t.ID == "schmal").FirstOrDefault() != null)
						{
							lDruckinfo = new BT_DruckInfo("S_PosJN")
							{
								ElmevexName = "Gesundheitsfragen.elmevex",
								VariantenNrInReport = 430,
								Abstand = BT_BausteinAbstand.Abstand_Durchgezogen_5
							};
						}
						else
						{
							lDruckinfo = new BT_DruckInfo("0_PosJN")
							{
								ElmevexName = "Gesundheitsfragen.elmevex",
								VariantenNrInReport = 412,
								Abstand = BT_BausteinAbstand.Abstand_Durchgezogen_5
							};
						}
						if (_fuss != null)
						{
							lDruckinfo.FussBaustein = _fuss;
						}
						if (_angruppeAnhaengen)
						{
							lDruckinfo.AnGruppeAnhaengen = true;
							lDruckinfo.LetzterBausteinInGruppe = true;
							_angruppeAnhaengen = false;
						}
						else
						{
							if (_kopf != null)
							{
								lDruckinfo.TabellenKopf = _kopf;
							}
						}

						lDruckinfo.VariablenListe.Add(new BT_DruckVarWert("Text", (_p0 as BT_FrageJaNein).Text));
						// Only the chosen box is added, so an unanswered question sets neither Ja
						// nor Nein.
						if ((_p0 as BT_FrageJaNein).AntwortJaNein != null && (_p0 as BT_FrageJaNein).AntwortJaNein.Entscheidung != null)
						{
							bool? lJN = ((_p0 as BT_FrageJaNein).AntwortJaNein).Entscheidung;
							if (lJN == false)
								lDruckinfo.VariablenListe.Add(new BT_DruckVarWert("Nein", 1) { Checkbox = true });
							else
								lDruckinfo.VariablenListe.Add(new BT_DruckVarWert("Ja", 1) { Checkbox = true });

						}

						_mVariantenListe.Add(lDruckinfo);
					}
					else if (_p0 is BT_FrageText)
					{

						// KeineAntwortzeile, which ZerlegeFragetext sets on pieces that are not
						// last, picks Txt3. A blank question text picks Txt2. Anything else picks
						// the plain text variant.
						if (_p0.TechnischeInfo.Where(_t => _t.ID == "schmal").FirstOrDefault() != null)
						{
							if (_p0.TechnischeInfo.Where(_t => _t.ID == "KeineAntwortzeile").FirstOrDefault() != null)
							{
								lDruckinfo = new BT_DruckInfo("S_PosTxt3")
								{
									ElmevexName = "Gesundheitsfragen.elmevex",
									VariantenNrInReport = 439,
									Abstand = BT_BausteinAbstand.Abstand_Durchgezogen_5
								};
							}
							else
							{
								if (string.IsNullOrWhiteSpace((_p0 as BT_FrageText).Text))
								{
									lDruckinfo = new BT_DruckInfo("S_PosTxt2")
									{
										ElmevexName = "Gesundheitsfragen.elmevex",
										VariantenNrInReport = 432,
										Abstand = BT_BausteinAbstand.Abstand_Durchgezogen_5
									};
								}
								else
								{
									lDruckinfo = new BT_DruckInfo("S_PosText")
									{
										ElmevexName = "Gesundheitsfragen.elmevex",
										VariantenNrInReport = 431,
										Abstand = BT_BausteinAbstand.Abstand_Durchgezogen_5
									};
								}
							}
						}
						else
						{
							if (_p0.TechnischeInfo.Where(_t => _t.ID == "KeineAntwortzeile").FirstOrDefault() != null)
							{
								lDruckinfo = new BT_DruckInfo("0_PosTxt3")
								{
									ElmevexName = "Gesundheitsfragen.elmevex",
									VariantenNrInReport = 425,
									Abstand = BT_BausteinAbstand.Abstand_Durchgezogen_5
								};
							}
							else
							{
								if (string.IsNullOrWhiteSpace((_p0 as BT_FrageText).Text))
								{
									lDruckinfo = new BT_DruckInfo("0_PosTxt2")
									{
										ElmevexName = "Gesundheitsfragen.elmevex",
										VariantenNrInReport = 419,
										Abstand = BT_BausteinAbstand.Abstand_Durchgezogen_5
									};
								}
								else
								{
									lDruckinfo = new BT_DruckInfo("0_PosText")
									{
										ElmevexName = "Gesundheitsfragen.elmevex",
										VariantenNrInReport = 415,
										Abstand = BT_BausteinAbstand.Abstand_Durchgezogen_5
									};
								}
							}
						}
						if (_fuss != null)
						{
							lDruckinfo.FussBaustein = _fuss;
						}
						if (_angruppeAnhaengen)
						{
							lDruckinfo.AnGruppeAnhaengen = true;
							lDruckinfo.LetzterBausteinInGruppe = true;
							_angruppeAnhaengen = false;
						}
						else
						{
							if (_kopf != null)
							{
								lDruckinfo.TabellenKopf = _kopf;
							}
						}

						lDruckinfo.VariablenListe.Add(new BT_DruckVarWert("Text1", (_p0 as BT_FrageText).Text));
						// A missing answer still writes Text2 as an empty string.
						if ((_p0 as BT_FrageText).AntwortText != null)
							lDruckinfo.VariablenListe.Add(new BT_DruckVarWert("Text2", (_p0 as BT_FrageText).AntwortText.Freitext));
						else
							lDruckinfo.VariablenListe.Add(new BT_DruckVarWert("Text2", ""));
						_mVariantenListe.Add(lDruckinfo);
					}
					else if (_p0 is BT_FrageZahl)
					{

						if (_p0.TechnischeInfo.Where(_t => _t.ID == "schmal").FirstOrDefault() != null)
						{
							lDruckinfo = new BT_DruckInfo("S_PosZahl")
							{
								ElmevexName = "Gesundheitsfragen.elmevex",
								VariantenNrInReport = 433,
								Abstand = BT_BausteinAbstand.Abstand_Durchgezogen_5
							};
						}
						else
						{
							lDruckinfo = new BT_DruckInfo("0_PosZahl")
							{
								ElmevexName = "Gesundheitsfragen.elmevex",
								VariantenNrInReport = 413,
								Abstand = BT_BausteinAbstand.Abstand_Durchgezogen_5
							};
						}
						if (_fuss != null)
						{
							lDruckinfo.FussBaustein = _fuss;
						}
						if (_angruppeAnhaengen)
						{
							lDruckinfo.AnGruppeAnhaengen = true;
							lDruckinfo.LetzterBausteinInGruppe = true;
							_angruppeAnhaengen = false;
						}
						else
						{
							if (_kopf != null)
							{
								lDruckinfo.TabellenKopf = _kopf;
							}
						}

						lDruckinfo.VariablenListe.Add(new BT_DruckVarWert("Text", (_p0 as BT_FrageZahl).Text));
						if ((_p0 as BT_FrageZahl).AntwortZahl != null)
						{
							// N0 rounds to a whole number and adds group separators of the current
							// culture. For example, 1234.6 becomes "1.235" under German
							// formatting.
							if ((_p0 as BT_FrageZahl).AntwortZahl.Zahl != null)
								lDruckinfo.VariablenListe.Add(new BT_DruckVarWert("Zahl", (_p0 as BT_FrageZahl).AntwortZahl.Zahl.Value.ToString("N0")));
							else
								lDruckinfo.VariablenListe.Add(new BT_DruckVarWert("Zahl", ""));
						}
						else
							lDruckinfo.VariablenListe.Add(new BT_DruckVarWert("Zahl", ""));

						_mVariantenListe.Add(lDruckinfo);
					}
					else if (_p0 is BT_FrageDatum)
					{
						if (_p0.TechnischeInfo.Where(_t => _t.ID == "schmal").FirstOrDefault() != null)
						{
							lDruckinfo = new BT_DruckInfo("S_PosDat")
							{
								ElmevexName = "Gesundheitsfragen.elmevex",
								VariantenNrInReport = 434,
								Abstand = BT_BausteinAbstand.Abstand_Durchgezogen_5
							};
						}
						else
						{
							lDruckinfo = new BT_DruckInfo("0_PosDat")
							{
								ElmevexName = "Gesundheitsfragen.elmevex",
								VariantenNrInReport = 414,
								Abstand = BT_BausteinAbstand.Abstand_Durchgezogen_5
							};
						}
						if (_fuss != null)
						{
							lDruckinfo.FussBaustein = _fuss;
						}
						if (_angruppeAnhaengen)
						{
							lDruckinfo.AnGruppeAnhaengen = true;
							lDruckinfo.LetzterBausteinInGruppe = true;
							_angruppeAnhaengen = false;
						}
						else
						{
							if (_kopf != null)
							{
								lDruckinfo.TabellenKopf = _kopf;
							}
						}

						lDruckinfo.VariablenListe.Add(new BT_DruckVarWert("Text", (_p0 as BT_FrageDatum).Text));
						if ((_p0 as BT_FrageDatum).AntwortDatum != null)
						{
							if ((_p0 as BT_FrageDatum).AntwortDatum.Datum_DateTime.HasValue)
							{
								// && binds tighter than ||. Month format applies when the text
								// contains "(MM.JJJJ)", or when TechnischeInfo exists and has
								// EfiTyp = "MM.JJJJ". Every other date gets day.month.year. The
								// date is written into the slot named Zahl.
								if ((_p0 as BT_FrageDatum).Text.Contains("(MM.JJJJ)") || (_p0 as BT_FrageDatum).TechnischeInfo != null && (_p0 as BT_FrageDatum).TechnischeInfo.Where(_t => _t.ID == "EfiTyp" && _t.Wert == "MM.JJJJ").Any())
									lDruckinfo.VariablenListe.Add(new BT_DruckVarWert("Zahl", (_p0 as BT_FrageDatum).AntwortDatum.Datum_DateTime.Value.ToString("MM.yyyy")));
								else
									lDruckinfo.VariablenListe.Add(new BT_DruckVarWert("Zahl", (_p0 as BT_FrageDatum).AntwortDatum.Datum_DateTime.Value.ToString("dd.MM.yyyy")));
							}
							else
								lDruckinfo.VariablenListe.Add(new BT_DruckVarWert("Zahl", ""));
						}
						else
							lDruckinfo.VariablenListe.Add(new BT_DruckVarWert("Zahl", ""));

						_mVariantenListe.Add(lDruckinfo);
					}
					else if (_p0 is BT_FrageZeitraum)
					{
						if (_p0.TechnischeInfo.Where(_t => _t.ID == "schmal").FirstOrDefault() != null)
						{
							lDruckinfo = new BT_DruckInfo("S_PosZeit")
							{
								ElmevexName = "Gesundheitsfragen.elmevex",
								VariantenNrInReport = 435,
								Abstand = BT_BausteinAbstand.Abstand_Durchgezogen_5
							};
						}
						else
						{
							lDruckinfo = new BT_DruckInfo("0_PosZeit")
							{
								ElmevexName = "Gesundheitsfragen.elmevex",
								VariantenNrInReport = 417,
								Abstand = BT_BausteinAbstand.Abstand_Durchgezogen_5
							};
						}
						if (_fuss != null)
						{
							lDruckinfo.FussBaustein = _fuss;
						}
						if (_angruppeAnhaengen)
						{
							lDruckinfo.AnGruppeAnhaengen = true;
							lDruckinfo.LetzterBausteinInGruppe = true;
							_angruppeAnhaengen = false;
						}
						else
						{
							if (_kopf != null)
							{
								lDruckinfo.TabellenKopf = _kopf;
							}
						}

						lDruckinfo.VariablenListe.Add(new BT_DruckVarWert("Text", (_p0 as BT_FrageZeitraum).Text));
						if ((_p0 as BT_FrageZeitraum).AntwortZeitraum != null)
						{
							// Von and Bis are formatted independently with the same rule. A
							// missing end date leaves only Datum2 empty.
							if ((_p0 as BT_FrageZeitraum).AntwortZeitraum.Von_DateTime.HasValue)
							{
								if ((_p0 as BT_FrageZeitraum).Text.Contains("(MM.JJJJ)") || (_p0 as BT_FrageZeitraum).TechnischeInfo != null && (_p0 as BT_FrageZeitraum).TechnischeInfo.Where(_t => _t.ID == "EfiTyp" && _t.Wert == "MM.JJJJ").Any())
									lDruckinfo.VariablenListe.Add(new BT_DruckVarWert("Datum1", (_p0 as BT_FrageZeitraum).AntwortZeitraum.Von_DateTime.Value.ToString("MM.yyyy")));
								else
									lDruckinfo.VariablenListe.Add(new BT_DruckVarWert("Datum1", (_p0 as BT_FrageZeitraum).AntwortZeitraum.Von_DateTime.Value.ToString("dd.MM.yyyy")));
							}
							else
								lDruckinfo.VariablenListe.Add(new BT_DruckVarWert("Datum1", ""));
						}
						else
							lDruckinfo.VariablenListe.Add(new BT_DruckVarWert("Datum1", ""));
						if ((_p0 as BT_FrageZeitraum).AntwortZeitraum != null)
						{
							if ((_p0 as BT_FrageZeitraum).AntwortZeitraum.Bis_DateTime.HasValue)
							{
								if ((_p0 as BT_FrageZeitraum).Text.Contains("(MM.JJJJ)") || (_p0 as BT_FrageZeitraum).TechnischeInfo != null && (_p0 as BT_FrageZeitraum).TechnischeInfo.Where(_t => _t.ID == "EfiTyp" && _t.Wert == "MM.JJJJ").Any())
									lDruckinfo.VariablenListe.Add(new BT_DruckVarWert("Datum2", (_p0 as BT_FrageZeitraum).AntwortZeitraum.Bis_DateTime.Value.ToString("MM.yyyy")));
								else
									lDruckinfo.VariablenListe.Add(new BT_DruckVarWert("Datum2", (_p0 as BT_FrageZeitraum).AntwortZeitraum.Bis_DateTime.Value.ToString("dd.MM.yyyy")));
							}
							else
								lDruckinfo.VariablenListe.Add(new BT_DruckVarWert("Datum2", ""));
						}
						else
							lDruckinfo.VariablenListe.Add(new BT_DruckVarWert("Datum2", ""));

						_mVariantenListe.Add(lDruckinfo);
					}
					else if (_p0 is BT_FrageZahlMitEinheit)
					{
						if (_p0.TechnischeInfo.Where(_t => _t.ID == "schmal").FirstOrDefault() != null)
						{
							lDruckinfo = new BT_DruckInfo("S_PosZE")
							{
								ElmevexName = "Gesundheitsfragen.elmevex",
								VariantenNrInReport = 436,
								Abstand = BT_BausteinAbstand.Abstand_Durchgezogen_5
							};
						}
						else
						{
							lDruckinfo = new BT_DruckInfo("0_PosZE")
							{
								ElmevexName = "Gesundheitsfragen.elmevex",
								VariantenNrInReport = 418,
								Abstand = BT_BausteinAbstand.Abstand_Durchgezogen_5
							};
						}
						if (_fuss != null)
						{
							lDruckinfo.FussBaustein = _fuss;
						}
						if (_angruppeAnhaengen)
						{
							lDruckinfo.AnGruppeAnhaengen = true;
							lDruckinfo.LetzterBausteinInGruppe = true;
							_angruppeAnhaengen = false;
						}
						else
						{
							if (_kopf != null)
							{
								lDruckinfo.TabellenKopf = _kopf;
							}
						}

						// A unit is only offered in the label when exactly one unit option exists.
						BT_WertMitID lEinheit = null;
						if ((_p0 as BT_FrageZahlMitEinheit).WertMitID.Count == 1)
						{
							lEinheit = (_p0 as BT_FrageZahlMitEinheit).WertMitID.FirstOrDefault();
						}

						// The label gets " in <unit>" only when no number was answered. "Gewicht"
						// with the single unit "kg" prints "Gewicht in kg". An answered number
						// keeps the plain label and shows the unit separately.
						if ((_p0 as BT_FrageZahlMitEinheit).AntwortZahlMitEinheit != null && (_p0 as BT_FrageZahlMitEinheit).AntwortZahlMitEinheit.Zahl.HasValue)
						{
							lDruckinfo.VariablenListe.Add(new BT_DruckVarWert("Text", (_p0 as BT_FrageZahlMitEinheit).Text));
						}
						else if (lEinheit != null && lEinheit.Wert != null)
							lDruckinfo.VariablenListe.Add(new BT_DruckVarWert("Text", (_p0 as BT_FrageZahlMitEinheit).Text + " in " + lEinheit.Wert));
						else
							lDruckinfo.VariablenListe.Add(new BT_DruckVarWert("Text", (_p0 as BT_FrageZahlMitEinheit).Text));

						if ((_p0 as BT_FrageZahlMitEinheit).AntwortZahlMitEinheit != null)
						{
							if ((_p0 as BT_FrageZahlMitEinheit).AntwortZahlMitEinheit.Zahl != null)
								lDruckinfo.VariablenListe.Add(new BT_DruckVarWert("Zahl", (_p0 as BT_FrageZahlMitEinheit).AntwortZahlMitEinheit.Zahl.Value.ToString("N0")));
							else
								lDruckinfo.VariablenListe.Add(new BT_DruckVarWert("Zahl", ""));
						}
						else
							lDruckinfo.VariablenListe.Add(new BT_DruckVarWert("Zahl", ""));

						if ((_p0 as BT_FrageZahlMitEinheit).AntwortZahlMitEinheit != null)
						{
							// The unit is printed only together with an answered number.
							if ((_p0 as BT_FrageZahlMitEinheit).AntwortZahlMitEinheit.Zahl != null && (_p0 as BT_FrageZahlMitEinheit).AntwortZahlMitEinheit.WertMitID != null)
								lDruckinfo.VariablenListe.Add(new BT_DruckVarWert("Einheit", (_p0 as BT_FrageZahlMitEinheit).AntwortZahlMitEinheit.WertMitID.Wert));
							else
								lDruckinfo.VariablenListe.Add(new BT_DruckVarWert("Einheit", ""));
						}
						else
							lDruckinfo.VariablenListe.Add(new BT_DruckVarWert("Einheit", ""));

						_mVariantenListe.Add(lDruckinfo);
					}
					else if (_p0 is BT_FrageWertelisteMitID)
					{
						// A value list prints a header with the question text, then one row per
						// option except ID "999999". The header joins an open group without
						// closing it. The checkbox is 1 when any answer's Wert equals the option's
						// ID.
						BT_FrageWertelisteMitID lFrage = _p0 as BT_FrageWertelisteMitID;
						if (_p0.TechnischeInfo.Where(_t => _t.ID == "schmal").FirstOrDefault() != null)
						{
							lDruckinfo = new BT_DruckInfo("S_PosTxt2")
							{
								ElmevexName = "Gesundheitsfragen.elmevex",
								VariantenNrInReport = 432,
								Abstand = BT_BausteinAbstand.Abstand_Durchgezogen_5
							};
						}
						else
						{
							lDruckinfo = new BT_DruckInfo("0_PosTxt2")
							{
								ElmevexName = "Gesundheitsfragen.elmevex",
								VariantenNrInReport = 419,
								Abstand = BT_BausteinAbstand.Abstand_Durchgezogen_5
							};
						}
						if (_fuss != null)
						{
							lDruckinfo.FussBaustein = _fuss;
						}
						if (_angruppeAnhaengen)
						{
							lDruckinfo.AnGruppeAnhaengen = true;
						}
						else
						{
							if (_kopf != null)
							{
								lDruckinfo.TabellenKopf = _kopf;
							}
						}

						lDruckinfo.VariablenListe.Add(new BT_DruckVarWert("Text2", lFrage.Text));
						_mVariantenListe.Add(lDruckinfo);

						int lCounter = 0;
						foreach (var lOption in lFrage.WertMitID)
						{
							if (lOption.ID != "999999")
							{
								if (_p0.TechnischeInfo.Where(_t => _t.ID == "schmal").FirstOrDefault() != null)
								{

									lDruckinfo = new BT_DruckInfo("S_PosList")
									{
										ElmevexName = "Gesundheitsfragen.elmevex",
										VariantenNrInReport = 438,
										Abstand = BT_BausteinAbstand.Abstand_Durchgezogen_5
									};
								}
								else
								{
									lDruckinfo = new BT_DruckInfo("0_PosList")
									{
										ElmevexName = "Gesundheitsfragen.elmevex",
										VariantenNrInReport = 421,
										Abstand = BT_BausteinAbstand.Abstand_Durchgezogen_5
									};
								}
								if (_angruppeAnhaengen)
								{
									lDruckinfo.AnGruppeAnhaengen = true;
								}
								if (_fuss != null)
								{
									lDruckinfo.FussBaustein = _fuss;
								}

								lDruckinfo.VariablenListe.Add(new BT_DruckVarWert("Text", lOption.Wert));

								int lCounter1 = 0;
								if (lFrage.AntwortWertelisteMitID != null)
								{
									foreach (var lAntwort in lFrage.AntwortWertelisteMitID.WertMitID)
									{
										if (lOption.ID == lAntwort.Wert)
											lCounter1 = 1;
									}
								}

								lDruckinfo.VariablenListe.Add(new BT_DruckVarWert("Ankreuzfeld", lCounter1) { Checkbox = true });

								// lCounter counts every option, including skipped ones. If the
								// last option is "999999", no row closes the group and the flag
								// stays set for the next element. Options that do not close the
								// group get the table head, even while a group is open.
								if (_angruppeAnhaengen && lCounter == lFrage.WertMitID.Count() - 1)
								{
									lDruckinfo.LetzterBausteinInGruppe = true;
									_angruppeAnhaengen = false;
								}
								else
								{
									if (_kopf != null)
									{
										lDruckinfo.TabellenKopf = _kopf;
									}
								}

								_mVariantenListe.Add(lDruckinfo);
							}
							lCounter++;
						}
					}
				}
			}
		}
		/// <summary>
		/// Prints one supplementary form per outline point in the "Anlagen zum Antrag" complex of
		/// the insured person. For the two listed signature kinds, nothing is printed when
		/// ZusatzFormulareAusfuellenJN is false. The complex is searched first in the life risk
		/// check and then in the Kranken one. A missing or empty complex returns without output.
		/// </summary>
		public static void AusgebenZusatzformular(BT_Antrag _antrag, BT_Produkt _prod, BT_Person _vp, ref List<BT_DruckInfo> _mVariantenListe, bool _standardNVGLogo = false)
		{
			BT_Person lVnPers = _antrag.GetVersicherungsnehmerAlsPerson();
			BT_Fragenkomplex lFragenkomplex = null;
			if (_antrag.ElektronischeUnterschriftArt.HasValue
				&& (_antrag.ElektronischeUnterschriftArt.Value == BT_ST_ElektronischeUnterschriftArt.elektroErwuenscht
				|| _antrag.ElektronischeUnterschriftArt.Value == BT_ST_ElektronischeUnterschriftArt.keineelektronUnterschriftVn))
			{
				if (_antrag.ZusatzFormulareAusfuellenJN == false)
					return;
			}
			BT_Risikopruefung lRisikopruefung = _vp.ZusaetzlichePartnerdaten.OfType<BT_Risikopruefung>().FirstOrDefault();
			// Each form uses this one table-head module for its questions.
			BT_DruckInfo lDruckinfoKopf = new BT_DruckInfo("0_PosUU3")
			{
				VariantenNrInReport = 423,
				ElmevexName = "Gesundheitsfragen.elmevex"
			};
			if (lRisikopruefung != null)
				lFragenkomplex = lRisikopruefung.Fragenkomplex.Where(_f => _f.ArtID == BT_EnumFragenkomplexArtErweitert.Sonstige && _f.Bezeichnung == "Anlagen zum Antrag").FirstOrDefault();
			if (lFragenkomplex == null)
			{
				SYRIVO.Net.DM.Bipro.Kranken.BT_Risikopruefung lRisikopruefungKranken = _vp.ZusaetzlichePartnerdaten.OfType<SYRIVO.Net.DM.Bipro.Kranken.BT_Risikopruefung>().FirstOrDefault();
				if (lRisikopruefungKranken != null)
					lFragenkomplex = lRisikopruefungKranken.Fragenkomplex.Where(_f => _f.ArtID == SYRIVO.Net.DM.Zendelio.Kranken.BT_EnumFragenkomplexArtErweitert.Sonstige && _f.Bezeichnung == "Anlagen zum Antrag").FirstOrDefault();
			}
			if (lFragenkomplex == null)
				return;
			if (lFragenkomplex.Element.Count == 0)
				return;
			// This number is appended to every form-field name, so fields stay distinct across
			// forms: ZF_Name_VN0, ZF_Name_VN1. It advances only for outline points.
			int lCounterFormular = 0;
			foreach (BT_Element item in lFragenkomplex.Element)
			{
				if (item is BT_Gliederungspunkt)
				{
					BT_Gliederungspunkt lGliederungspunkt = item as BT_Gliederungspunkt;
					// The partner logo is switched off here, so the logo depends only on the
					// product or on _standardNVGLogo. Each form starts with its own logo group.
					AnhaengenLogos(_prod, ref _mVariantenListe, _antrag.Vermittler, false, false, false, _standardNVGLogo);
					BT_DruckInfoErweitert lDruckinfoUeb = new BT_DruckInfoErweitert("0_ZF_GUeb")
					{
						ElmevexName = "Gesundheitsfragen.elmevex",
						VariantenNrInReport = 1001,
						Abstand = BT_BausteinAbstand.Abstand_Durchgezogen_2
					};
					lDruckinfoUeb.VariablenListe.Add(new BT_DruckVarWert("GliederungsUeberschrift", lGliederungspunkt.Text));

					_mVariantenListe.Add(lDruckinfoUeb);

					// Versicherungsnehmer
					BT_DruckInfoErweitert lDruckinfoVN = new BT_DruckInfoErweitert("0_ZF_VN")
					{
						VariantenNrInReport = 1002,
					};

					List<BT_DruckVarWert> lListeVarwerte = new List<BT_DruckVarWert>();

					// Known policyholder values are printed as text. Missing ones become fillable
					// form fields of width 480, named with the form counter.
					if (lVnPers != null)
					{

						if (string.IsNullOrWhiteSpace(lVnPers.Name))
						{
							lListeVarwerte.Add(new BT_DruckVarWert("Nachname", "") { FeldBreite = 480, FormularfeldBleiben = true, FeldName = "ZF_Name_VN" + lCounterFormular });
						}
						else
						{
							lListeVarwerte.Add(new BT_DruckVarWert("Nachname", lVnPers.Name));
						}

						if (string.IsNullOrWhiteSpace(lVnPers.Vorname))
						{
							lListeVarwerte.Add(new BT_DruckVarWert("Vorname", "") { FeldBreite = 480, FormularfeldBleiben = true, FeldName = "ZF_Vorname_VN" + lCounterFormular });
						}
						else
						{
							lListeVarwerte.Add(new BT_DruckVarWert("Vorname", lVnPers.Vorname));
						}

						if (string.IsNullOrWhiteSpace(lVnPers.Titel))
						{
							lListeVarwerte.Add(new BT_DruckVarWert("Titel", "") { FeldBreite = 480, FormularfeldBleiben = true, FeldName = "ZF_Titel_VN" + lCounterFormular });
						}
						else
						{
							lListeVarwerte.Add(new BT_DruckVarWert("Titel", lVnPers.Titel));
						}

						// A known sex fills both boxes. Any other enum value adds neither. A null
						// sex prints two fixed zeros. Only a missing policyholder leaves the boxes
						// fillable.
						if (lVnPers.Geschlecht != null)
						{
							switch (lVnPers.Geschlecht)
							{

								case BT_ST_Geschlecht.Maennlich_1:
									lListeVarwerte.Add(new BT_DruckVarWert("KMann", 1) { Checkbox = true });
									lListeVarwerte.Add(new BT_DruckVarWert("KFrau", 0) { Checkbox = true });
									break;
								case BT_ST_Geschlecht.Weiblich_2:
									lListeVarwerte.Add(new BT_DruckVarWert("KFrau", 1) { Checkbox = true });
									lListeVarwerte.Add(new BT_DruckVarWert("KMann", 0) { Checkbox = true });
									break;
								default:
									break;
							}
						}
						else
						{
							lListeVarwerte.Add(new BT_DruckVarWert("KMann", 0) { Checkbox = true });
							lListeVarwerte.Add(new BT_DruckVarWert("KFrau", 0) { Checkbox = true });
						}
					}
					else

					{
						lListeVarwerte.Add(new BT_DruckVarWert("Nachname", "") { FeldBreite = 480, FormularfeldBleiben = true, FeldName = "ZF_Name_VN" + lCounterFormular });
						lListeVarwerte.Add(new BT_DruckVarWert("Vorname", "") { FeldBreite = 480, FormularfeldBleiben = true, FeldName = "ZF_Vorname_VN" + lCounterFormular });
						lListeVarwerte.Add(new BT_DruckVarWert("Titel", "") { FeldBreite = 480, FormularfeldBleiben = true, FeldName = "ZF_Titel_VN" + lCounterFormular });
						lListeVarwerte.Add(new BT_DruckVarWert("KMann", 0) { Checkbox = true, FormularfeldBleiben = true, FeldName = "ZF_KMann_VN" + lCounterFormular });
						lListeVarwerte.Add(new BT_DruckVarWert("KFrau", 0) { Checkbox = true, FormularfeldBleiben = true, FeldName = "ZF_KFrau_VN" + lCounterFormular });

					}
					lDruckinfoVN.VariablenListe = lListeVarwerte;

					_mVariantenListe.Add(lDruckinfoVN);

					// Versicherte Person

					BT_DruckInfoErweitert lDruckinfoVP = new BT_DruckInfoErweitert("0_ZF_VP")
					{
						VariantenNrInReport = 1003,
					};
					lListeVarwerte = new List<BT_DruckVarWert>();
					// Insured-person fields follow the same rule with width 1330. The birth date
					// is printed day.month.year.
					if (string.IsNullOrWhiteSpace(_vp.Name))
					{
						lListeVarwerte.Add(new BT_DruckVarWert("Nachname", "") { FeldBreite = 1330, FormularfeldBleiben = true, FeldName = "ZF_Name_VP" + lCounterFormular });
					}
					else
					{
						lListeVarwerte.Add(new BT_DruckVarWert("Nachname", _vp.Name));
					}
					if (string.IsNullOrWhiteSpace(_vp.Vorname))
					{
						lListeVarwerte.Add(new BT_DruckVarWert("Vorname", "") { FeldBreite = 1330, FormularfeldBleiben = true, FeldName = "ZF_Vorname_VP" + lCounterFormular });
					}
					else
					{
						lListeVarwerte.Add(new BT_DruckVarWert("Vorname", _vp.Vorname));
					}
					if (_vp.Geburtsdatum_DateTime.HasValue)
					{
						lListeVarwerte.Add(new BT_DruckVarWert("Gebdat", _vp.Geburtsdatum_DateTime.Value.ToString("dd.MM.yyyy")));
					}
					else
					{
						lListeVarwerte.Add(new BT_DruckVarWert("Gebdat", "") { FeldBreite = 1330, FormularfeldBleiben = true, FeldName = "ZF_Gebdat_VP" + lCounterFormular });
					}

					lDruckinfoVP.VariablenListe = lListeVarwerte;
					_mVariantenListe.Add(lDruckinfoVP);

					// Fragenkomplex Text
					BT_DruckInfoErweitert lDruckinfoT = new BT_DruckInfoErweitert("0_ZF_TKop")
					{
						VariantenNrInReport = 1005,
						Abstand = BT_BausteinAbstand.Abstand_Durchgezogen_2
					};
					_mVariantenListe.Add(lDruckinfoT);
					// Fragenkomplex

					bool lAngruppeAnhaengen = false;
					foreach (BT_Element lElement in lGliederungspunkt.Element)
					{
						AusgabeGesundheitsfragenAntworten(lElement as BT_EinfacheFrage, ref lAngruppeAnhaengen, null, lDruckinfoKopf, ref _mVariantenListe, false, false);
					}

					// Text
					BT_DruckInfoErweitert lDruckinfo = new BT_DruckInfoErweitert("0_ZF_Text")
					{
						VariantenNrInReport = 1004,
						Abstand = BT_BausteinAbstand.Abstand_Durchgezogen_2
					};
					lListeVarwerte = new List<BT_DruckVarWert>();
					// Place and date become fillable fields when missing. The date field name has
					// no counter, so every form uses the same name. The place field gets no name
					// at all.
					if (!string.IsNullOrWhiteSpace(_antrag.Antragsort))
					{
						lListeVarwerte.Add(new BT_DruckVarWert("Antrag_Ort", _antrag.Antragsort));
					}
					else
					{
						lListeVarwerte.Add(new BT_DruckVarWert("Antrag_Ort", "") { FeldBreite = 530, FormularfeldBleiben = true });
					}

					if (_antrag.Antragsdatum_DateTime.HasValue)
					{
						lListeVarwerte.Add(new BT_DruckVarWert("Antrag_Datum", _antrag.Antragsdatum_DateTime.Value.ToString("dd.MM.yyyy")));
					}
					else
					{
						lListeVarwerte.Add(new BT_DruckVarWert("Antrag_Datum", "") { FormularfeldBleiben = true, FeldBreite = 530, FeldName = "CA_Antrags_DatumUnterschrift" });
					}
					lDruckinfo.VariablenListe = lListeVarwerte;
					// One signature field per form, named with the counter and showing the insured
					// person's name as quick info.
					lDruckinfo.VariablenListe.Add(new BT_DruckVarWert("Unterschrift_ZF_VP")
					{
						FeldName = "CA_Unterschrift_ZF_VP" + lCounterFormular,
						FeldQuickInfo = "Versicherte Person " + _vp.NamensString(false)
					});

					_mVariantenListe.Add(lDruckinfo);

					lCounterFormular++;
				}
			}
		}

		/// <summary>
		/// Like AusgabeGesundheitsfragenAntworten, but without group, table-head or footer
		/// handling, and with the F-variant modules. Each unanswered value becomes a fillable form
		/// field named _druckstueck + field kind + _index, so callers should pass an index that
		/// differs per question. Skip markers and the "schmal" choice work the same way.
		/// </summary>
		public static void AusgabeGesundheitsfragenInklFormularfeldern(BT_Element _p0,
		ref List<BT_DruckInfo> _mVariantenListe, string _druckstueck, int _index)
		{
			BT_DruckInfo lDruckinfo = null;

			if (_p0.TechnischeInfo.Where(_t => _t.ID == "Unsichtbar").FirstOrDefault() == null)
			{
				if (_p0.TechnischeInfo.Where(_t => _t.ID == "keinDruck").FirstOrDefault() == null)
				{
					if (_p0 is BT_FrageJaNein)
					{
						if (_p0.TechnischeInfo.Where(_t => _t.ID == "schmal").FirstOrDefault() != null)
						{
							lDruckinfo = new BT_DruckInfo("SF_PosJN")
							{
								ElmevexName = "Gesundheitsfragen.elmevex",
								VariantenNrInReport = 1011,
								Abstand = BT_BausteinAbstand.Abstand_Durchgezogen_5
							};
						}
						else
						{
							lDruckinfo = new BT_DruckInfo("0F_PosJN")
							{
								ElmevexName = "Gesundheitsfragen.elmevex",
								VariantenNrInReport = 1010,
								Abstand = BT_BausteinAbstand.Abstand_Durchgezogen_5
							};
						}

						lDruckinfo.VariablenListe.Add(new BT_DruckVarWert("Text", (_p0 as BT_FrageJaNein).Text));
						// Answered questions set both boxes explicitly. Unanswered ones get two
						// fillable boxes that share a single field name.
						if ((_p0 as BT_FrageJaNein).AntwortJaNein != null && (_p0 as BT_FrageJaNein).AntwortJaNein.Entscheidung != null)
						{
							bool? lJN = ((_p0 as BT_FrageJaNein).AntwortJaNein).Entscheidung;
							if (lJN == false)
							{
								lDruckinfo.VariablenListe.Add(new BT_DruckVarWert("Nein", 1) { Checkbox = true });
								lDruckinfo.VariablenListe.Add(new BT_DruckVarWert("Ja", 0) { Checkbox = true });
							}
							else
							{
								lDruckinfo.VariablenListe.Add(new BT_DruckVarWert("Nein", 0) { Checkbox = true });
								lDruckinfo.VariablenListe.Add(new BT_DruckVarWert("Ja", 1) { Checkbox = true });
							}
						}
						else
						{
							lDruckinfo.VariablenListe.Add(new BT_DruckVarWert("Ja", 0) { Checkbox = true, FormularfeldBleiben = true, FeldName = _druckstueck + "FPos_JN" + _index });
							lDruckinfo.VariablenListe.Add(new BT_DruckVarWert("Nein", 0) { Checkbox = true, FormularfeldBleiben = true, FeldName = _druckstueck + "FPos_JN" + _index });
						}
						_mVariantenListe.Add(lDruckinfo);
					}
					else if (_p0 is BT_FrageText)
					{
						// The fillable answer field is 1510 wide, or 1320 for narrow rows. Numbers
						// and dates use 280 or 230.
						int lBreite = 1510;
						if (_p0.TechnischeInfo.Where(_t => _t.ID == "schmal").FirstOrDefault() != null)
						{
							lBreite = 1320;
							if (string.IsNullOrWhiteSpace((_p0 as BT_FrageText).Text) )
							{
								lDruckinfo = new BT_DruckInfo("SF_PosT2")
								{
									ElmevexName = "Gesundheitsfragen.elmevex",
									VariantenNrInReport = 1023,
									Abstand = BT_BausteinAbstand.Abstand_Durchgezogen_5
								};
							}
							else
							{
								lDruckinfo = new BT_DruckInfo("SF_PosTex")
								{
									ElmevexName = "Gesundheitsfragen.elmevex",
									VariantenNrInReport = 1022,
									Abstand = BT_BausteinAbstand.Abstand_Durchgezogen_5
								};
							}
						}
						else
						{
							if (string.IsNullOrWhiteSpace((_p0 as BT_FrageText).Text))
							{
								lDruckinfo = new BT_DruckInfo("0F_PosT2")
								{
									ElmevexName = "Gesundheitsfragen.elmevex",
									VariantenNrInReport = 1021,
									Abstand = BT_BausteinAbstand.Abstand_Durchgezogen_5
								};
							}
							else
							{
								lDruckinfo = new BT_DruckInfo("0F_PosTex")
								{
									ElmevexName = "Gesundheitsfragen.elmevex",
									VariantenNrInReport = 1020,
									Abstand = BT_BausteinAbstand.Abstand_Durchgezogen_5
								};
							}
						}
						lDruckinfo.VariablenListe.Add(new BT_DruckVarWert("Text1", (_p0 as BT_FrageText).Text));
						if ((_p0 as BT_FrageText).AntwortText != null)
							lDruckinfo.VariablenListe.Add(new BT_DruckVarWert("Text2", (_p0 as BT_FrageText).AntwortText.Freitext));
						else
							lDruckinfo.VariablenListe.Add(new BT_DruckVarWert("Text2", "") { FormularfeldBleiben = true, FeldName = _druckstueck + "FPos_Text2" + _index, FeldBreite = lBreite });

						_mVariantenListe.Add(lDruckinfo);
					}
					else if (_p0 is BT_FrageZahl)
					{
						int lBreite = 280;
						if (_p0.TechnischeInfo.Where(_t => _t.ID == "schmal").FirstOrDefault() != null)
						{
							lDruckinfo = new BT_DruckInfo("SF_PosZah")
							{
								ElmevexName = "Gesundheitsfragen.elmevex",
								VariantenNrInReport = 1031,
								Abstand = BT_BausteinAbstand.Abstand_Durchgezogen_5
							};
							lBreite = 230;
						}
						else
						{
							lDruckinfo = new BT_DruckInfo("0F_PosZah")
							{
								ElmevexName = "Gesundheitsfragen.elmevex",
								VariantenNrInReport = 1030,
								Abstand = BT_BausteinAbstand.Abstand_Durchgezogen_5
							};
						}

						lDruckinfo.VariablenListe.Add(new BT_DruckVarWert("Text", (_p0 as BT_FrageZahl).Text));
						if ((_p0 as BT_FrageZahl).AntwortZahl != null)
						{
							if ((_p0 as BT_FrageZahl).AntwortZahl.Zahl != null)
								lDruckinfo.VariablenListe.Add(new BT_DruckVarWert("Zahl", (_p0 as BT_FrageZahl).AntwortZahl.Zahl.Value.ToString("N0")));
							else
								lDruckinfo.VariablenListe.Add(new BT_DruckVarWert("Zahl", "") { FormularfeldBleiben = true, FeldName = _druckstueck + "FPos_Zahl" + _index, FeldBreite = lBreite });
						}
						else
							lDruckinfo.VariablenListe.Add(new BT_DruckVarWert("Zahl", "") { FormularfeldBleiben = true, FeldName = _druckstueck + "FPos_Zahl" + _index, FeldBreite = lBreite });

						_mVariantenListe.Add(lDruckinfo);
					}
					else if (_p0 is BT_FrageDatum)
					{
						int lBreite = 280;
						if (_p0.TechnischeInfo.Where(_t => _t.ID == "schmal").FirstOrDefault() != null)
						{
							lDruckinfo = new BT_DruckInfo("SF_PosDat")
							{
								ElmevexName = "Gesundheitsfragen.elmevex",
								VariantenNrInReport = 1041,
								Abstand = BT_BausteinAbstand.Abstand_Durchgezogen_5
							};
							lBreite = 230;
						}
						else
						{
							lDruckinfo = new BT_DruckInfo("0F_PosDat")
							{
								ElmevexName = "Gesundheitsfragen.elmevex",
								VariantenNrInReport = 1040,
								Abstand = BT_BausteinAbstand.Abstand_Durchgezogen_5
							};
						}

						lDruckinfo.VariablenListe.Add(new BT_DruckVarWert("Text", (_p0 as BT_FrageDatum).Text));
						if ((_p0 as BT_FrageDatum).AntwortDatum != null)
						{
							if ((_p0 as BT_FrageDatum).AntwortDatum.Datum_DateTime.HasValue)
							{
								if ((_p0 as BT_FrageDatum).Text.Contains("(MM.JJJJ)") || (_p0 as BT_FrageDatum).TechnischeInfo != null && (_p0 as BT_FrageDatum).TechnischeInfo.Where(_t => _t.ID == "EfiTyp" && _t.Wert == "MM.JJJJ").Any())
									lDruckinfo.VariablenListe.Add(new BT_DruckVarWert("Zahl", (_p0 as BT_FrageDatum).AntwortDatum.Datum_DateTime.Value.ToString("MM.yyyy")));
								else
									lDruckinfo.VariablenListe.Add(new BT_DruckVarWert("Zahl", (_p0 as BT_FrageDatum).AntwortDatum.Datum_DateTime.Value.ToString("dd.MM.yyyy")));
							}
							else
								lDruckinfo.VariablenListe.Add(new BT_DruckVarWert("Zahl", "") { FormularfeldBleiben = true, FeldName = _druckstueck + "FPos_Zahl" + _index, FeldBreite = lBreite });
						}
						else
							lDruckinfo.VariablenListe.Add(new BT_DruckVarWert("Zahl", "") { FormularfeldBleiben = true, FeldName = _druckstueck + "FPos_Zahl" + _index, FeldBreite = lBreite });

						_mVariantenListe.Add(lDruckinfo);
					}
					else if (_p0 is BT_FrageZeitraum)
					{
						if (_p0.TechnischeInfo.Where(_t => _t.ID == "schmal").FirstOrDefault() != null)
						{
							lDruckinfo = new BT_DruckInfo("SF_PosZei")
							{
								ElmevexName = "Gesundheitsfragen.elmevex",
								VariantenNrInReport = 1051,
								Abstand = BT_BausteinAbstand.Abstand_Durchgezogen_5
							};
						}
						else
						{
							lDruckinfo = new BT_DruckInfo("0F_PosZei")
							{
								ElmevexName = "Gesundheitsfragen.elmevex",
								VariantenNrInReport = 1050,
								Abstand = BT_BausteinAbstand.Abstand_Durchgezogen_5
							};
						}

						lDruckinfo.VariablenListe.Add(new BT_DruckVarWert("Text", (_p0 as BT_FrageZeitraum).Text));
						if ((_p0 as BT_FrageZeitraum).AntwortZeitraum != null)
						{
							if ((_p0 as BT_FrageZeitraum).AntwortZeitraum.Von_DateTime.HasValue)
							{
								if ((_p0 as BT_FrageZeitraum).Text.Contains("(MM.JJJJ)") || (_p0 as BT_FrageZeitraum).TechnischeInfo != null && (_p0 as BT_FrageZeitraum).TechnischeInfo.Where(_t => _t.ID == "EfiTyp" && _t.Wert == "MM.JJJJ").Any())
									lDruckinfo.VariablenListe.Add(new BT_DruckVarWert("Datum1", (_p0 as BT_FrageZeitraum).AntwortZeitraum.Von_DateTime.Value.ToString("MM.yyyy")));
								else
									lDruckinfo.VariablenListe.Add(new BT_DruckVarWert("Datum1", (_p0 as BT_FrageZeitraum).AntwortZeitraum.Von_DateTime.Value.ToString("dd.MM.yyyy")));
							}
							else
								lDruckinfo.VariablenListe.Add(new BT_DruckVarWert("Datum1", "") { FormularfeldBleiben = true, FeldName = _druckstueck + "FPos_Zahl" + _index, FeldBreite = 300 });
						}
						else
							lDruckinfo.VariablenListe.Add(new BT_DruckVarWert("Datum1", "") { FormularfeldBleiben = true, FeldName = _druckstueck + "FPos_Zahl" + _index, FeldBreite = 300 });
						if ((_p0 as BT_FrageZeitraum).AntwortZeitraum != null)
						{
							if ((_p0 as BT_FrageZeitraum).AntwortZeitraum.Bis_DateTime.HasValue)
							{
								if ((_p0 as BT_FrageZeitraum).Text.Contains("(MM.JJJJ)") || (_p0 as BT_FrageZeitraum).TechnischeInfo != null && (_p0 as BT_FrageZeitraum).TechnischeInfo.Where(_t => _t.ID == "EfiTyp" && _t.Wert == "MM.JJJJ").Any())
									lDruckinfo.VariablenListe.Add(new BT_DruckVarWert("Datum2", (_p0 as BT_FrageZeitraum).AntwortZeitraum.Bis_DateTime.Value.ToString("MM.yyyy")));
								else
									lDruckinfo.VariablenListe.Add(new BT_DruckVarWert("Datum2", (_p0 as BT_FrageZeitraum).AntwortZeitraum.Bis_DateTime.Value.ToString("dd.MM.yyyy")));
							}
							else
								lDruckinfo.VariablenListe.Add(new BT_DruckVarWert("Datum2", "") { FormularfeldBleiben = true, FeldName = _druckstueck + "FPos_Zahl" + _index, FeldBreite = 300 });
						}
						else
							lDruckinfo.VariablenListe.Add(new BT_DruckVarWert("Datum2", "") { FormularfeldBleiben = true, FeldName = _druckstueck + "FPos_Zahl" + _index, FeldBreite = 300 });

						_mVariantenListe.Add(lDruckinfo);
					}
					else if (_p0 is BT_FrageZahlMitEinheit)
					{
						// Questions whose text mentions "Körpergröße" or "Gewicht" produce no
						// module at all here. A question with null text is still printed.
						if (!((_p0 as BT_FrageZahlMitEinheit).Text != null && ((_p0 as BT_FrageZahlMitEinheit).Text.Contains("Körpergröße") || (_p0 as BT_FrageZahlMitEinheit).Text.Contains("Gewicht"))))
						{
							if (_p0.TechnischeInfo.Where(_t => _t.ID == "schmal").FirstOrDefault() != null)
							{
								lDruckinfo = new BT_DruckInfo("SF_PosZE")
								{
									ElmevexName = "Gesundheitsfragen.elmevex",
									VariantenNrInReport = 1061,
									Abstand = BT_BausteinAbstand.Abstand_Durchgezogen_5
								};
							}
							else
							{
								lDruckinfo = new BT_DruckInfo("0F_PosZE")
								{
									ElmevexName = "Gesundheitsfragen.elmevex",
									VariantenNrInReport = 1060,
									Abstand = BT_BausteinAbstand.Abstand_Durchgezogen_5
								};
							}

							lDruckinfo.VariablenListe.Add(new BT_DruckVarWert("Text", (_p0 as BT_FrageZahlMitEinheit).Text));
							if ((_p0 as BT_FrageZahlMitEinheit).AntwortZahlMitEinheit != null)
							{
								if ((_p0 as BT_FrageZahlMitEinheit).AntwortZahlMitEinheit.Zahl != null)
									lDruckinfo.VariablenListe.Add(new BT_DruckVarWert("Zahl", (_p0 as BT_FrageZahlMitEinheit).AntwortZahlMitEinheit.Zahl.Value.ToString("N0")));
								else
									lDruckinfo.VariablenListe.Add(new BT_DruckVarWert("Zahl", "") { FormularfeldBleiben = true, FeldName = _druckstueck + "FPos_Zahl" + _index, FeldBreite = 180 });
							}
							else
								lDruckinfo.VariablenListe.Add(new BT_DruckVarWert("Zahl", "") { FormularfeldBleiben = true, FeldName = _druckstueck + "FPos_Zahl" + _index, FeldBreite = 180 });

							if ((_p0 as BT_FrageZahlMitEinheit).AntwortZahlMitEinheit != null && (_p0 as BT_FrageZahlMitEinheit).AntwortZahlMitEinheit.WertMitID != null)
								lDruckinfo.VariablenListe.Add(new BT_DruckVarWert("Einheit", (_p0 as BT_FrageZahlMitEinheit).AntwortZahlMitEinheit.WertMitID.Wert));
							else
								lDruckinfo.VariablenListe.Add(new BT_DruckVarWert("Einheit", "") { FormularfeldBleiben = true, FeldName = _druckstueck + "FPOS_Einheit" + _index, FeldBreite = 80 });

							_mVariantenListe.Add(lDruckinfo);
						}
					}
					else if (_p0 is BT_FrageWertelisteMitID)
					{
						// The header reuses the non-form Txt2 modules 432/419. Unchecked options
						// become fillable boxes whose name includes the option's position. Skipped
						// "999999" options still advance lCounter, so options [a, 999999, b] get
						// positions 0 and 2.
						BT_FrageWertelisteMitID lFrage = _p0 as BT_FrageWertelisteMitID;
						if (_p0.TechnischeInfo.Where(_t => _t.ID == "schmal").FirstOrDefault() != null)
						{
							lDruckinfo = new BT_DruckInfo("S_PosTxt2")
							{
								ElmevexName = "Gesundheitsfragen.elmevex",
								VariantenNrInReport = 432,
								Abstand = BT_BausteinAbstand.Abstand_Durchgezogen_5
							};
						}
						else
						{
							lDruckinfo = new BT_DruckInfo("0_PosTxt2")
							{
								ElmevexName = "Gesundheitsfragen.elmevex",
								VariantenNrInReport = 419,
								Abstand = BT_BausteinAbstand.Abstand_Durchgezogen_5
							};
						}

						lDruckinfo.VariablenListe.Add(new BT_DruckVarWert("Text2", lFrage.Text));
						_mVariantenListe.Add(lDruckinfo);

						int lCounter = 0;
						foreach (var lOption in lFrage.WertMitID)
						{
							if (lOption.ID != "999999")
							{
								if (_p0.TechnischeInfo.Where(_t => _t.ID == "schmal").FirstOrDefault() != null)
								{

									lDruckinfo = new BT_DruckInfo("SF_PosLis")
									{
										ElmevexName = "Gesundheitsfragen.elmevex",
										VariantenNrInReport = 1071,
										Abstand = BT_BausteinAbstand.Abstand_Durchgezogen_5
									};
								}
								else
								{
									lDruckinfo = new BT_DruckInfo("0F_PosLis")
									{
										ElmevexName = "Gesundheitsfragen.elmevex",
										VariantenNrInReport = 1070,
										Abstand = BT_BausteinAbstand.Abstand_Durchgezogen_5
									};
								}

								lDruckinfo.VariablenListe.Add(new BT_DruckVarWert("Text", lOption.Wert));

								int lCounter1 = 0;
								if (lFrage.AntwortWertelisteMitID != null)
								{
									foreach (var lAntwort in lFrage.AntwortWertelisteMitID.WertMitID)
									{
										if (lOption.ID == lAntwort.Wert)
											lCounter1 = 1;
									}
								}
								if (lCounter1 == 1)
								{
									lDruckinfo.VariablenListe.Add(new BT_DruckVarWert("Ankreuzfeld", lCounter1) { Checkbox = true });
								}
								else
								{
									lDruckinfo.VariablenListe.Add(new BT_DruckVarWert("Ankreuzfeld", lCounter1) { Checkbox = true, FormularfeldBleiben = true, FeldName = _druckstueck + "FPOS_Anreuzfeld_" + lCounter + "_" + _index });

									lDruckinfo.VariablenListe[lDruckinfo.VariablenListe.Count - 1].FeldBreite = 80;

								}
								_mVariantenListe.Add(lDruckinfo);
							}
							lCounter++;
						}
					}
				}
			}
		}

		/// <summary>
		/// Returns "" for a null partner. Otherwise it returns NamensString(true), optionally
		/// followed by both name suffixes, each preceded by a space. StringBuilder.Append ignores a
		/// null string, so missing suffixes leave trailing spaces: "X" with neither suffix gives "X
		/// ".
		/// </summary>
		public static string NamePartner(this BT_Partner partner, bool mitZusatz = true)
		{
			StringBuilder sb = new StringBuilder();

			if (partner == null)
				return sb.ToString();

			sb.Append(partner.NamensString(true));
			if (mitZusatz)
				sb.Append(" ").Append(partner.Namenszusatz1).Append(" ").Append(partner.Namenszusatz2);

			return sb.ToString();
		}

		/// <summary>
		/// Finds the first partner in the list that has an Ansprechpartner relationship to this
		/// partner's ID. If none matches, FirstOrDefault yields null. The extension call on null is
		/// legal and returns "" from the null check in NamePartner.
		/// </summary>
		public static string NameAnsprechpartner(this BT_Partner partner, IEnumerable<BT_Partner> partnerliste)
		{
			if (partner == null || partnerliste == null)
				return string.Empty;
			return
				partnerliste.Where(
					p =>
					p.HatPartnerbeziehung(new BT_Partnerbeziehung()
					{
						Art = BT_EnumPartnerbeziehungBasis.Ansprechpartner_15,
						PartnerID = partner.PartnerID
					})).FirstOrDefault().NamePartner(false);
		}
	}
}
