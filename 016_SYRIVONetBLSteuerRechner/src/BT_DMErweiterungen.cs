/*
 * Extension methods on BT_Person and BT_Kind that read and write the tax, social-insurance, income
 * and child-benefit fields of the person model, and add up gross income. Getters step through
 * nested sub-objects such as Einkommenssteuer, Berufstaetigkeit and the Einkommen list, and return
 * null as soon as one of them is missing. Most setters create a sub-object only for a non-null
 * value, so clearing a value never builds new structure. Income accessors mostly work on the first
 * Einkommen entry, while the Vorgabeart setters write to every entry. SummeBruttoeinkommen
 * combines a BT_NettoVerlauf entry, the income objects and the BAV contribution shares from
 * GetVwlInBav, and IstMiniJob builds on that sum.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

namespace SYRIVO.Net.BL.SteuerRechner
{
	/// <summary>
	/// Stateless: every method reads or changes only the objects passed to it, plus the current
	/// date where a default or a comparison needs it.
	/// </summary>
	public static class BT_DMErweiterungen
	{
		#region Set/Get SteuerMonat

		#region Get SteuerMonat

		public static BT_ST_Monat? GetSteuerMonat(this BT_Person person)
		{
			return (person != null && person.Einkommenssteuer != null) ? person.Einkommenssteuer.SteuerMonat : null;
		}

		public static int GetSteuerMonatInt(this BT_Person person)
    {
        // Falls back to month 1 when there is no person, no Einkommenssteuer or no stored month,
        // so callers always get a usable month number.
        return (person == null || person.GetSteuerMonat() == null) ? 1 : person.GetSteuerMonat().Value.IntMonat();
    }

		#endregion

		#region Set SteuerMonat

		/// <summary>
		///   Setzt den SteuerMonat
		/// </summary>
		/// <param name="person"> </param>
		/// <param name="monat"> </param>
		public static void SetSteuerMonat(this BT_Person person, string monat)
		{
			if (person == null) { return; }
			// Blank or whitespace text clears a stored month but never creates the
			// Einkommenssteuer container.
			if (string.IsNullOrWhiteSpace(monat))
			{
				if (person.Einkommenssteuer != null) { person.Einkommenssteuer.SteuerMonat = null; }
				return;
			}
			// The container is created before parsing, so if GetEnumAusText yields null, an empty
			// Einkommenssteuer with a null month stays behind.
			if (person.Einkommenssteuer == null) { person.Einkommenssteuer = new BT_Einkommenssteuer(); }

			BT_ST_Monat? z = monat.GetEnumAusText<BT_ST_Monat>();
			person.Einkommenssteuer.SteuerMonat = z;
			return;
		}
		#endregion
		#endregion

		#region Get/Set SteuerJahr
		public static int? GetSteuerJahr(this BT_Person _person)
		{
			return (_person != null && _person.Einkommenssteuer != null) ? _person.Einkommenssteuer.SteuerJahr : null;
		}

		public static int GetSteuerJahrDefault(this BT_Person _person)
		{
			int? z = null;
			if (_person != null) z = _person.GetSteuerJahr();
			if (z != null) return z.Value;
			// No stored year: the year of the date from NaechsterMonatsErster is used instead.
			return BT_AllgemeineFunktionen.NaechsterMonatsErster().Year;
		}

		public static void SetSteuerJahr(this BT_Person _person, int? _jahr)
		{
			if (_person == null) return;
			// A year is written only into an existing container or one created for a non-null
			// year; passing null clears an existing year without creating anything.
			if (_jahr != null && _person.Einkommenssteuer == null) _person.Einkommenssteuer = new BT_Einkommenssteuer();
			if (_person.Einkommenssteuer != null)
			{
				_person.Einkommenssteuer.SteuerJahr = _jahr;
			}
		}
		#endregion

		#region Set/Get Steuertermin

		public static void SetDefaultSteuerTermin(this BT_Person person)
		{
			// Unlike the other setters here, a null person throws instead of being ignored.
			if (person == null) { throw new ArgumentNullException("person", "interner Fehler: SetSteuerTermin(..) benötigt gültige Person"); }
			if (person.Einkommenssteuer == null)
			{
				person.Einkommenssteuer = new BT_Einkommenssteuer()
				{
					SteuerJahr = BT_Steuergroessen.DefaultSteuerJahr,
					SteuerMonat = BT_ST_Monat.Maerz_03
				};
			}
			// A missing year, or one before DefaultSteuerJahr, is raised to DefaultSteuerJahr and
			// the month reset to March. A year at or after the default keeps its month, even a
			// null one.
			if (person.Einkommenssteuer.SteuerJahr == null || person.Einkommenssteuer.SteuerJahr < BT_Steuergroessen.DefaultSteuerJahr)
			{
				person.Einkommenssteuer.SteuerJahr = BT_Steuergroessen.DefaultSteuerJahr;
				person.Einkommenssteuer.SteuerMonat = BT_ST_Monat.Maerz_03;
			}
		}

		public static DateTime GetSteuerTermin(this BT_Person _person)
		{
			var jahr = (_person != null) ? _person.GetSteuerJahr() : null;
			var monat = (_person != null) ? _person.GetSteuerMonat() : null;
			// Year and month both stored: the result is the first day of that month.
			if (jahr != null && monat != null) return new DateTime(jahr.Value, monat.Value.IntMonat(), 1);
			if (jahr != null)
			{
				// Only the year stored: the date from NaechsterMonatsErster is used if it lies in
				// that year. A stored year earlier than that date's year gives December 1 of the
				// stored year, and a later one gives January 1.
				DateTime n = BT_AllgemeineFunktionen.NaechsterMonatsErster();
				if (n.Year == jahr.Value) return n;
				if (n.Year > jahr.Value) return new DateTime(jahr.Value, 12, 1);
				return new DateTime(jahr.Value, 1, 1);
			}

			// Neither year nor month usable (or no person): the date from NaechsterMonatsErster. A
			// month without a year is ignored.
			return BT_AllgemeineFunktionen.NaechsterMonatsErster();
		}
		#endregion

		#region Set/Get Betrachtungsweise

		public static BT_ST_Zahlungsweise? GetSteuerBetrachtungsweise(this BT_Person _person)
		{
			return (_person != null && _person.Einkommenssteuer != null) ? _person.Einkommenssteuer.Betrachtungsweise : null;
		}

		public static void SetSteuerBetrachtungsweise(this BT_Person _person, string _betrachtungsweise)
		{
			if (_person == null) { return; }
			// The text is mapped through BT_DatenAllgemein.ZahlweiseEnum. A null result clears an
			// existing value and creates no container.
			var z = BT_DatenAllgemein.ZahlweiseEnum(_betrachtungsweise);
			if (_person.Einkommenssteuer == null && z != null) { _person.Einkommenssteuer = new BT_Einkommenssteuer(); }
			if (_person.Einkommenssteuer != null)
			{
				_person.Einkommenssteuer.Betrachtungsweise = z;
			}
		}

		#endregion

		#region Steuerklasse

		#region Get Steuerklasse

		public static BT_ST_Lohnsteuerklasse? GetSteuerklasse(this BT_Person _person)
		{
			return (_person != null && _person.Einkommenssteuer != null) ? _person.Einkommenssteuer.Lohnsteuerklasse : null;
		}
		#endregion

		#region Set Steuerklasse

		public static void SetSteuerklasse(this BT_Person _person, BT_ST_Lohnsteuerklasse? _steuerklasse)
		{
			// Null person throws here, and the string overload passes a null person straight
			// through to this check.
			if (_person == null) { throw new ArgumentNullException("_person", "interner Fehler: SetSteuerklasse benötigt gültige BiPRO-Person"); }
			if (_steuerklasse != null && _person.Einkommenssteuer == null) { _person.Einkommenssteuer = new BT_Einkommenssteuer(); }
			if (_person.Einkommenssteuer != null) _person.Einkommenssteuer.Lohnsteuerklasse = _steuerklasse;
		}

		/// <summary>
		///   Setzt die Steuerklasse von Personen.
		/// </summary>
		/// <param name="_person"> Die Person der die Steuerklasse zugeordnet wird. </param>
		/// <param name="_steuerklasse"> Die Steuerklasse. </param>
		/// <remarks>
		///   Unsinnige Werte z.B. Steuerklasse 2 für eine Person ohne Kind werden ignoriert. Schätzsteuerklasse wird nicht akzeptiert.
		/// </remarks>
		public static void SetSteuerklasse(this BT_Person _person, string _steuerklasse)
		{
			// Text for which BT_SteuerklasseInfo.Create returns null turns into a null class and
			// so clears a stored class.
			var i = BT_SteuerklasseInfo.Create(_steuerklasse);
			BT_ST_Lohnsteuerklasse? sk = null;
			if (i != null) { sk = i.Steuerklasse; }
			_person.SetSteuerklasse(sk);
		}

		#endregion
		#endregion

		#region Get/Set BT_ST_Veranlagung
		public static BT_ST_Veranlagung? GetVeranlagung(this BT_Person _person)
		{
			return (_person != null && _person.Einkommenssteuer != null) ? _person.Einkommenssteuer.Veranlagung : null;
		}

		/// <summary>
		///   Setzt die Veranlagungsart und ob eine Näherungsrechnung über einen Steuersatz erfolgen soll.
		/// </summary>
		/// <param name="_person">Die Person auf die die Information angewendet werden soll</param>
		/// <param name="_info">Die zu speichernde Information</param>
		public static void SetVeranlagung(this BT_Person _person, BT_VeranlagungInfo _info)
		{
			if (_person == null) return;
			// The container is created only when the info carries a Veranlagung or requests the
			// approximate calculation through a tax rate; an info with neither does not create
			// one.
			if (_person.Einkommenssteuer == null && _info != null && (_info.Veranlagung != null || _info.SteuersatzRechnung))
			{
				_person.Einkommenssteuer = new BT_Einkommenssteuer();
			}
			if (_person.Einkommenssteuer != null)
			{
				// A null info clears both fields to null. A non-null info always writes the flag
				// as true or false, never null.
				_person.Einkommenssteuer.Veranlagung = (_info == null) ? null : _info.Veranlagung;
				_person.Einkommenssteuer.NaeherungsrechnungDurchSteuersatz = (_info == null) ? null : (bool?)_info.SteuersatzRechnung;
			}
		}
		#endregion

		#region Set/Get KiSt
		public static bool? IstKiSt(this BT_Person _person)
		{
			if (_person == null) return null;
			if (_person.Einkommenssteuer == null) return null;
			// A missing Kirchensteuer sub-object counts as unknown (null), not as false.
			if (_person.Einkommenssteuer.Kirchensteuer == null) return null;
			return _person.Einkommenssteuer.Kirchensteuer.Kirchensteuer;
		}

		public static void SetKiSt(this BT_Person _person, bool? _kist)
		{
			if (_person == null) throw new ArgumentNullException("_person", "interner Fehler: SetKiSt benötigt gültige BiPRO-Person");
			// Both the Einkommenssteuer container and its Kirchensteuer sub-object are created
			// only for a non-null value.
			if (_kist != null)
			{
				if (_person.Einkommenssteuer == null) _person.Einkommenssteuer = new BT_Einkommenssteuer();
				if (_person.Einkommenssteuer.Kirchensteuer == null) _person.Einkommenssteuer.Kirchensteuer = new BT_Kirchensteuer();
			}
			if (_person.Einkommenssteuer == null || _person.Einkommenssteuer.Kirchensteuer == null) return;
			_person.Einkommenssteuer.Kirchensteuer.Kirchensteuer = _kist;
			// Whenever church tax is not true (false or null), any stored church-tax rate is
			// cleared as well.
			if (_person.Einkommenssteuer.Kirchensteuer.Kirchensteuer != true) _person.Einkommenssteuer.Kirchensteuer.Kirchensteuersatz = null;
		}
		#endregion

		#region Set/Get MiniJob

		public static bool IstMiniJob(this BT_Person person, int? jahr = null, BT_NettoVerlauf nettoVerlauf = null, BT_TAA taa = null)
		{
			if (person == null) { throw new ArgumentNullException("person", "interner Fehler: IstMiniJob benötigt gültige BiPRO-Person"); }
			// An explicit MiniJob employment status wins at once, before any income is looked at.
			if (person.Berufstaetigkeit != null)
			{
				var a = person.Berufstaetigkeit.Arbeitsrecht;
				if (a == BT_ST_Arbeitsrecht.MiniJob) return true;
			}

			DateTime termin = DateTime.Now;
			// The reference date is DateTime.Now unless the person has an Einkommenssteuer, whose
			// SteuerTermin() then supplies the month and year used below.
			if (person.Einkommenssteuer != null) termin = person.Einkommenssteuer.SteuerTermin();
			
			decimal? bruttoMtl = null;
			// The monthly NettoVerlauf entry for the reference year is tried first. The entry is
			// cast explicitly, so it must be a BT_Nettoeinkommen or the cast throws.
			var eintrag = nettoVerlauf != null ? (BT_Nettoeinkommen)nettoVerlauf.GetVerlaufseintrag(BT_ST_Zahlungsweise.Monatlich_8, termin.Year) : null;
			if (eintrag != null) { bruttoMtl = eintrag.GetSteuerBruttoMtl(); }
			if (bruttoMtl == null)
			{
				// Fallback to the summed monthly gross. SummeBruttoeinkommen returns a non-null
				// decimal, so from here on bruttoMtl has a value; with no income at all it is 0.
				bruttoMtl = person.SummeBruttoeinkommen(BT_ST_Zahlungsweise.Monatlich_8, jahr, nettoVerlauf, taa);
			}
			decimal grenze = BT_Steuergroessen.GeringfuegigBeschaeftigtGrenze(termin.Month, termin.Year, BT_ST_Zahlungsweise.Monatlich_8);
			// Gross at or below the monthly threshold for the reference month and year counts as a
			// mini job, so a gross of 0 also returns true.
			if (bruttoMtl != null && bruttoMtl <= grenze) return true;
			return false;
		}

		public static void SetMiniJob(this BT_Person _person, bool _miniJob)
		{
			if (_person == null) throw new ArgumentNullException("_person", "SetMiniJob benötigt gültige BiPRO-Person");
			// Only true creates a Berufstaetigkeit.
			if (_miniJob && _person.Berufstaetigkeit == null) _person.Berufstaetigkeit = new BT_Berufstaetigkeit();
			if (_person.Berufstaetigkeit != null)
			{
				// Passing false sets Arbeitsrecht to null whatever value it held before, not only
				// when it was MiniJob.
				_person.Berufstaetigkeit.Arbeitsrecht = (_miniJob) ? BT_ST_Arbeitsrecht.MiniJob : (BT_ST_Arbeitsrecht?)null;
			}
		}
		#endregion

		#region Get/Set MitKindernOderUnter23

		public static bool? HatKennzeichenMitKindernOderUnter23(this BT_Person _person)
		{
			if (_person == null || _person.Einkommenssteuer == null) return null;
			return _person.Einkommenssteuer.MitKindernOderUnter23;
		}

		public static void SetKennzeichenMitKindernOderUnter23(this BT_Person _person, bool? _mitKindernOderUnter23)
		{
			if (_person == null) return;
			// Same pattern as the other setters: a container only for a non-null value, and null
			// clears an existing one.
			if (_mitKindernOderUnter23 != null && _person.Einkommenssteuer == null) _person.Einkommenssteuer = new BT_Einkommenssteuer();
			if (_person.Einkommenssteuer != null) _person.Einkommenssteuer.MitKindernOderUnter23 = _mitKindernOderUnter23;
		}
		#endregion

		#region Get/Set AnzahlKinderfreibetrag

		public static decimal? GetAnzahlKinderfreibetag(this BT_Person _person)
		{
			if (_person == null || _person.Einkommenssteuer == null) return null;
			return _person.Einkommenssteuer.AnzahlKinderfreibetrag;
		}

		public static void SetAnzahlKinderfreibetrag(this BT_Person _person, decimal? _nFreibetrag)
		{
			if (_person == null) return;
			// Only whole or half numbers pass: 1.5 doubles to 3, which equals its floor; 0.25
			// doubles to 0.5, whose floor is 0, so it throws a BT_Exception with an error message.
			if (_nFreibetrag.HasValue && Math.Floor(_nFreibetrag.Value * 2) != (_nFreibetrag.Value * 2))
				throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, default(BT_ST_Meldung), "Die Anzahl dier Kinderfreibeträge muss ganz- oder halbzahlig sein."));
			// The check runs before any container is created, so a rejected value leaves the
			// person unchanged.
			if (_nFreibetrag != null && _person.Einkommenssteuer == null) _person.Einkommenssteuer = new BT_Einkommenssteuer();
			if (_person.Einkommenssteuer != null) _person.Einkommenssteuer.AnzahlKinderfreibetrag = _nFreibetrag;
		}
		#endregion

		#region Set/Get SVFrei

		public static bool? IstSVFrei(this BT_Person _person)
		{
			if (_person == null || _person.Berufstaetigkeit == null) return null;
			return _person.Berufstaetigkeit.SozVersBefreit;
		}

		public static void SetSVFrei(this BT_Person _person, bool? _svFrei)
		{
			if (_person == null) return;
			// Same pattern: Berufstaetigkeit is created only for a non-null value.
			if (_svFrei != null && _person.Berufstaetigkeit == null) _person.Berufstaetigkeit = new BT_Berufstaetigkeit();
			if (_person.Berufstaetigkeit != null)
			{
				_person.Berufstaetigkeit.SozVersBefreit = _svFrei;
			}
		}
		#endregion
		
		#region Set/Get ZalrorixName

		public static string GetZalrorixName(this BT_Person _person)
		{
			// This getter throws for a null person, while SetZalrorixName ignores one.
			if (_person == null) throw new ArgumentNullException("_person", "interner Fehler: GetZalrorixName benötigt gütlige BiPRO-Person");
			if (_person.GesetzlicheKrankenversicherung != null && !String.IsNullOrEmpty(_person.GesetzlicheKrankenversicherung.ZalrorixName))
			{
				// Reading rewrites the stored name when it equals either of the two listed names
				// into the combined name, so this getter changes the person's data.
				if (_person.GesetzlicheKrankenversicherung.ZalrorixName.Equals("Barmer EK") || _person.GesetzlicheKrankenversicherung.ZalrorixName.Equals("GEK (Gmünder ErsatzKasse)"))
					_person.GesetzlicheKrankenversicherung.ZalrorixName = "Barmer GEK";
				return _person.GesetzlicheKrankenversicherung.ZalrorixName;
			}
			else if (_person.Gruppenvertragspartner != null && _person.Gruppenvertragspartner.ID != null && _person.Gruppenvertragspartner.NameSonstigerGruppenvertragspartner != null && _person.Gruppenvertragspartner.NameSonstigerGruppenvertragspartner.Contains("BKK"))
				return _person.Gruppenvertragspartner.NameSonstigerGruppenvertragspartner;
			else return null;
		}

		public static void SetZalrorixName(this BT_Person _person, string _zalrorixName)
		{
			if (_person == null) return;
			// Whitespace-only text creates no sub-object, but it is still written as it is into an
			// existing one.
			if (!String.IsNullOrWhiteSpace(_zalrorixName) && _person.GesetzlicheKrankenversicherung == null) _person.GesetzlicheKrankenversicherung = new BT_GesetzlicheKrankenversicherung();
			if (_person.GesetzlicheKrankenversicherung != null) _person.GesetzlicheKrankenversicherung.ZalrorixName = _zalrorixName;
		}
		#endregion

		#region Set/Get BruttoAnno

		public static void SetBruttoAnno(this BT_Person _person, decimal? _brutto)
		{
			if (_person == null) return;
			// Only the first income entry carries the annual gross; an entry is added only when a
			// value is given.
			if (!_person.Einkommen.Any() && _brutto.HasValue) _person.Einkommen.Add(new BT_Einkommen());
			if (_person.Einkommen.Any()) _person.Einkommen[0].Bruttojahreseinkommen = _brutto;
			if (!_person.Einkommen.Any()) return;
			var anno = _person.Einkommen[0].Bruttojahreseinkommen;
			var monatl = _person.Einkommen[0].Bruttomonatseinkommen;
			var nJahr = _person.Einkommen[0].AnzahlGehaelterProJahr;
			// Keeps the salary count in line with annual and monthly gross. Example: annual 39000,
			// monthly 3000, count 12 gives 36000, which differs from 39000, so the count becomes
			// 39000 / 3000 = 13. A monthly value of 0 skips the adjustment.
			if (monatl * nJahr != anno && monatl != 0)
			{
				anno = _person.Einkommen[0].Bruttojahreseinkommen;
				monatl = _person.Einkommen[0].Bruttomonatseinkommen;
				// A null monthly amount makes the quotient null; a zero monthly amount is skipped
				// above.
				var nGehaelter = anno / monatl;
				_person.SetAnzahlGehaelterImJahr(nGehaelter);
			}
		}
		#endregion

		#region Get/Set AnzahlGehaelter

		public static decimal? GetAnzahlGehaelterImJahr(this BT_Person _person)
		{
			// Reads the first income entry only.
			if (_person != null && _person.Einkommen.Any()) return _person.Einkommen.First().AnzahlGehaelterProJahr;
			return null;
		}

		public static void SetAnzahlGehaelterImJahr(this BT_Person _person, decimal? _nGehaelter)
		{
			if (_person == null) throw new ArgumentNullException("_person", "interner Fehler: SetAnzahlGehälter benötigt gültige BiPRO-Person");
			if (_nGehaelter != null && !_person.Einkommen.Any()) _person.Einkommen.Add(new BT_Einkommen());
			// An entry is added only for a non-null count; null clears the count on an existing
			// first entry.
			if (_person.Einkommen.Any()) _person.Einkommen.First().AnzahlGehaelterProJahr = _nGehaelter;
		}
		#endregion

		#region Get/Set KzNettovorgabeNaeherung

		public static BT_ST_NaeherungErfassung? GetNettoVorgabeArt(this BT_Person person)
		{
			if (person == null) { return null; }
			// Returns the first value set across all income entries, so entries after the first
			// one with a value are not looked at.
			var eink = person.Einkommen.FirstOrDefault(eink => eink.NettoBerechnungsArt != null);
			if (eink != null) { return eink.NettoBerechnungsArt; }
			return null;
		}

		public static void SetNettoVorgabeArt(this BT_Person person, BT_ST_NaeherungErfassung? naeherungErfassung)
		{
			if (person == null) { return; }
			if (naeherungErfassung != null && !person.Einkommen.Any()) person.Einkommen.Add(new BT_Einkommen());
			// Writes the same kind of entry to every income entry, so the getter's first-match
			// read sees that value on all of them.
			foreach (BT_Einkommen eink in person.Einkommen)
			{
				eink.NettoBerechnungsArt = naeherungErfassung;
			}
		}
		#endregion

		#region Get/Set KzSteuerBruttoNaehrung

		public static BT_ST_NaeherungErfassung? GetSteuerBruttoMtlVorgabeArt(this BT_Person person)
		{
			if (person == null) { return null; }
			var eink = person.Einkommen.FirstOrDefault(eink => eink.SteuerPflichtigVorgabeArt != null);
			if (eink != null) { return eink.SteuerPflichtigVorgabeArt; }
			return null;
		}

		public static void SetSteuerBruttoMtlVorgabeArt(this BT_Person person, BT_ST_NaeherungErfassung? naeherungErfassung)
		{
			if (person == null) { return; }
			if (naeherungErfassung != null && !person.Einkommen.Any()) person.Einkommen.Add(new BT_Einkommen());
			foreach (BT_Einkommen eink in person.Einkommen)
			{
				eink.SteuerPflichtigVorgabeArt = naeherungErfassung;
			}
		}
		#endregion

		#region Get/Set SteuerBruttoMonat

		public static decimal? GetSteuerBruttoMtl(this BT_Person person, int? jahr = null)
		{
			// Looks only at taxable income objects from AbfrageEinkommenObjekte for the given year
			// and returns the first value set there.
			var stpfl = person.AbfrageEinkommenObjekte(jahr, true).FirstOrDefault(eink => eink.SteuerPflichtigProMonat != null);
			if (stpfl != null) { return stpfl.SteuerPflichtigProMonat; }
			return null;
		}

		public static void SetSteuerBruttoMtl(this BT_Person person, int? jahr, decimal? steuerBrutto)
		{
			if (person == null) return;
			// Every taxable income object gets the same monthly amount.
			var steuerbare = person.AbfrageEinkommenObjekte(jahr, true);
			if (steuerbare.Any())
			{
				foreach (var e in steuerbare)
				{
					e.SteuerPflichtigProMonat = steuerBrutto;
				}
			}
			else if (steuerBrutto.HasValue)
			{
				// No taxable income object exists: a new income entry holding only this amount is
				// added, and only for a non-null amount.
				person.Einkommen.Add(new BT_Einkommen
														 {
															 SteuerPflichtigProMonat = steuerBrutto
														 });
			}
		}
		#endregion

		#region Get/Set SVBruttoNaehrung

		public static BT_ST_NaeherungErfassung? GetSVBruttoMtlVorgabeArt(this BT_Person person)
		{
			if (person == null) { return null; }
			// Same first-match read as the other Vorgabeart getters.
			var eink = person.Einkommen.FirstOrDefault(eink => eink.SVPflichtigVorgabeArt != null);
			if (eink != null) { return eink.SVPflichtigVorgabeArt; }
			return null;
		}

		public static void SetSVBruttoMtlVorgabeArt(this BT_Person person, BT_ST_NaeherungErfassung? naeherungErfassung)
		{
			if (person == null) { return; }
			if (naeherungErfassung != null && !person.Einkommen.Any()) person.Einkommen.Add(new BT_Einkommen());
			foreach (BT_Einkommen eink in person.Einkommen)
			{
				eink.SVPflichtigVorgabeArt = naeherungErfassung;
			}
		}
		#endregion

		#region Get/Set SVBrutto

		public static decimal? GetSVBruttoMtl(this BT_Person _person)
		{
			// Reads the first income entry only.
			if (_person != null && _person.Einkommen.Any()) return _person.Einkommen.First().SVPflichtigProMonat;
			return null;
		}

		public static void SetSVBruttoMtl(this BT_Person _person, decimal? _svBrutto)
		{
			if (_person == null) throw new ArgumentNullException("_person", "Setzen des SV-Bruttos benötigt gültige BiPRO-Person");
			try
			{
				if (_svBrutto.HasValue && !_person.Einkommen.Any()) _person.Einkommen.Add(new BT_Einkommen());
				if (_person.Einkommen.Any()) _person.Einkommen.First().SVPflichtigProMonat = _svBrutto;
			}
			catch (Exception e)
			{
				// The exception and the value being set are logged, then rethrown with throw; so
				// the caller still gets the original exception and stack trace.
				SYRIVO.Net.Global.Logging.Log4BT.Fehler(Global.Logging.BT_LogBereich.Kern, e);
				if (_svBrutto.HasValue) SYRIVO.Net.Global.Logging.Log4BT.Fehler(Global.Logging.BT_LogBereich.Kern, _svBrutto.Value.ToString());
				throw;
			}
		}
		#endregion

		#region Get/Set VwlAG

		public static decimal? GetVwlAG(this BT_Person _person)
		{
			// Employer share of the first income entry; null when there is no entry or no
			// VermoegenswirksameLeistung.
			if (_person != null && _person.Einkommen.Any() && _person.Einkommen.First().VermoegenswirksameLeistung != null)
				return _person.Einkommen.First().VermoegenswirksameLeistung.Arbeitgeberanteil;
			return null;
		}

		public static void SetVwlAG(this BT_Person _person, decimal? _vwlAG)
		{
			if (_person == null) return;
			// Structure is created only for a non-null employer share.
			if (_vwlAG != null)
			{
				if (!_person.Einkommen.Any()) _person.Einkommen.Add(new BT_Einkommen());
				if (_person.Einkommen.First().VermoegenswirksameLeistung == null)
					_person.Einkommen.First().VermoegenswirksameLeistung = new BT_VermoegenswirksameLeistung();
			}
			var eink = _person.Einkommen.FirstOrDefault();
			if (eink != null && eink.VermoegenswirksameLeistung != null)
			{
				if (eink.VermoegenswirksameLeistung.Arbeitnehmeranteil == null) eink.VermoegenswirksameLeistung.Arbeitnehmeranteil = 0;
				// Moves the difference into the employee share so that the total stays the same:
				// employer 20 and employee 20 (total 40) set to employer 30 gives employee 20 + 20
				// - 30 = 10. Passing null moves the whole old employer share into the employee
				// share.
				eink.VermoegenswirksameLeistung.Arbeitnehmeranteil += (eink.VermoegenswirksameLeistung.Arbeitgeberanteil ?? 0) - (_vwlAG ?? 0);
				// If the new employer share exceeds the old total, the employee share is clamped
				// at 0 and the total grows. Example: from 20/20 to employer 50 gives -10, which
				// becomes 0.
				if (eink.VermoegenswirksameLeistung.Arbeitnehmeranteil < 0) eink.VermoegenswirksameLeistung.Arbeitnehmeranteil = 0;
				eink.VermoegenswirksameLeistung.Arbeitgeberanteil = _vwlAG;
			}
		}
    #endregion

		#region Get/Set VWL

		public static decimal? GetVwl(this BT_Person _person)
		{
			// Total VWL is the employer share plus the employee share, with a missing share
			// counted as 0. The result is null only when both shares are null or there is no VWL
			// object.
			BT_VermoegenswirksameLeistung vwl = null;
			if (_person != null && _person.Einkommen.Any())
			{
				vwl = _person.Einkommen.First().VermoegenswirksameLeistung;
				if (vwl != null)
					if (vwl.Arbeitgeberanteil != null || vwl.Arbeitnehmeranteil != null)
						return (vwl.Arbeitgeberanteil ?? 0) + (vwl.Arbeitnehmeranteil ?? 0);
			}
			return null;
		}

		public static void SetVwl(this BT_Person _person, decimal? _vwl)
		{
			if (_person == null) return;
			// Structure is created only for a non-null total.
			if (_vwl != null)
			{
				if (!_person.Einkommen.Any()) _person.Einkommen.Add(new BT_Einkommen());
				if (_person.Einkommen.First().VermoegenswirksameLeistung == null)
					_person.Einkommen.First().VermoegenswirksameLeistung = new BT_VermoegenswirksameLeistung();
			}
			BT_VermoegenswirksameLeistung vwl = null;
			if (_person.Einkommen != null && _person.Einkommen.Count > 0)
			{
				vwl = _person.Einkommen.First().VermoegenswirksameLeistung;
			}
			if (vwl == null) return;
			if (_vwl != null)
				if (vwl.Arbeitgeberanteil != null)
				{
					// With a known employer share the total is split again: total 40, employer 30
					// gives employee 10 and employer 30. Total 20, employer 30 gives employee 0
					// and employer 20, so the employer share is capped at the total.
					vwl.Arbeitnehmeranteil = Math.Max(_vwl.Value - vwl.Arbeitgeberanteil.Value, 0);
					vwl.Arbeitgeberanteil = (_vwl ?? 0) - vwl.Arbeitnehmeranteil;
				}
				else
					vwl.Arbeitnehmeranteil = _vwl;
			else
			{
				// A null total clears both shares, but only if a VWL object already exists.
				vwl.Arbeitgeberanteil = null;
				vwl.Arbeitnehmeranteil = null;
			}
		}

		/// <summary>
		/// Setzte die vwl
		/// </summary>
		/// <param name="person">Die Person</param>
		/// <param name="vwlAg">Arbeitgeberanteil</param>
		/// <param name="vwlAn">Arbeitnehmeranteil</param>
		public static void SetVwl(this BT_Person person, decimal? vwlAg, decimal? vwlAn)
		{
			if (person == null) return;
			// Structure is created when at least one share is non-null.
			if (vwlAn != null || vwlAg != null)
			{
				if (!person.Einkommen.Any()) person.Einkommen.Add(new BT_Einkommen());
				if (person.Einkommen.First().VermoegenswirksameLeistung == null)
					person.Einkommen.First().VermoegenswirksameLeistung = new BT_VermoegenswirksameLeistung();
			}
			BT_VermoegenswirksameLeistung vwl = null;
			if (person.Einkommen.Count > 0)
			{
				vwl = person.Einkommen.First().VermoegenswirksameLeistung;
			}
			if (vwl == null) return;
			// Both shares are written exactly as given, nulls included, with no splitting or
			// clamping.
			vwl.Arbeitnehmeranteil = vwlAn;
			vwl.Arbeitgeberanteil = vwlAg;
		}
		#endregion

		#region Summemethoden

		/// <summary>
		/// Gibt das zu verwendende Bruttoeinkommen zurück
		/// </summary>
		/// <param name="person">AG-Informationen</param>
		/// <param name="zw">Betrachtungsweise</param>
		/// <param name="jahr">gewünschtes Jahr (Kennzeichen, dass Daten erst im Folgejahr erhoben werden)</param>
		/// <param name="taa">Für Bav-Berechnung der VWL</param>
		/// <returns>Das Bruttoeinkommen. z.B. um die Steuern, SozVers oder VWL zu ermitteln.</returns>
		public static decimal SummeBruttoeinkommen(this BT_Person person, BT_ST_Zahlungsweise zw, int? jahr, BT_NettoVerlauf nettoVerlauf = null, BT_TAA taa = null)
		{
			// Only monthly and annual amounts are supported; any other Zahlungsweise, and a null
			// person, give 0.
			if (person == null || (zw != BT_ST_Zahlungsweise.Monatlich_8 && zw != BT_ST_Zahlungsweise.Jaehrlich_1)) { return decimal.Zero; }
			decimal bruttoHoehe = default(decimal);
			bool eintragGefunden = false;

			decimal avwlInBAV, vwlInBAV;
			// The two BAV shares decide below whether the employer VWL share is added to the
			// gross; when both are 0 it is added.
			GetVwlInBav(person, nettoVerlauf, taa, out avwlInBAV, out vwlInBAV);
			//Falls in der Naeherungserfassung diverse Personen Nettodaten eingetragen wurden
			if (nettoVerlauf != null && jahr != null)
			{
				// A NettoVerlauf entry is used only when a year is given. Its gross counts once,
				// and then the salary amounts of the income objects are skipped, though their VWL
				// can still be added.
				var eintrag = nettoVerlauf.GetVerlaufseintrag(zw, jahr.Value);
				if (eintrag != null)
				{
					if (eintrag.Bruttoeinkommen != null)
					{
						bruttoHoehe += eintrag.Bruttoeinkommen.Value;
						eintragGefunden = true;
					}
				}
			}
			//Falls in der Naeherungserfassung Nettodaten drinstehen, die verwertet werden
			foreach (BT_Einkommen eink in person.AbfrageEinkommenObjekte(jahr, true))
			{
				if (zw == BT_ST_Zahlungsweise.Monatlich_8)
				{
					// Monthly view: the stored monthly gross is preferred. Otherwise the annual
					// gross is divided by the salary count, or by 12 when no count is set, and
					// rounded to 2 places. Example: 39000 with 13 salaries gives 3000; 40000 with
					// no count gives 3333.33.
					if (eink.Bruttomonatseinkommen != null)
					{
						if (!eintragGefunden)
							bruttoHoehe += eink.Bruttomonatseinkommen.Value;
					}
					else if (eink.Bruttojahreseinkommen != null)
					{
						if (!eintragGefunden)
						{
							if (eink.AnzahlGehaelterProJahr != null)
								bruttoHoehe += Math.Round(eink.Bruttojahreseinkommen.Value / eink.AnzahlGehaelterProJahr.Value, 2);
							else
								bruttoHoehe += Math.Round(eink.Bruttojahreseinkommen.Value / 12, 2);
						}
					}
					// Inside this block avwlInBAV is 0, so the employer VWL share is added only
					// when NeuGewaehrt is not true.
					if (avwlInBAV == decimal.Zero && vwlInBAV == decimal.Zero)
					{
						if (eink.VermoegenswirksameLeistung != null)
							if (eink.VermoegenswirksameLeistung.Arbeitgeberanteil != null)
								if (eink.VermoegenswirksameLeistung.NeuGewaehrt != true || avwlInBAV > decimal.Zero)
									bruttoHoehe += eink.VermoegenswirksameLeistung.Arbeitgeberanteil.Value;
					}
				}
				else if (zw == BT_ST_Zahlungsweise.Jaehrlich_1)
				{
					// Annual view: the stored annual gross is preferred. Otherwise monthly times
					// the salary count, rounded to 2 places, or monthly times 12 when no count is
					// set.
					if (!eintragGefunden)
					{
						if (eink.Bruttojahreseinkommen != null)
						{
							bruttoHoehe += eink.Bruttojahreseinkommen.Value;
						}
						else if (eink.Bruttomonatseinkommen != null)
						{
							if (eink.AnzahlGehaelterProJahr != null)
								bruttoHoehe += Math.Round(eink.Bruttomonatseinkommen.Value * eink.AnzahlGehaelterProJahr.Value, 2);
							else
								bruttoHoehe += eink.Bruttomonatseinkommen.Value * 12;
						}
					}
					// The annual employer VWL is the monthly share times 12, independent of the
					// salary count.
					if (avwlInBAV == decimal.Zero && vwlInBAV == decimal.Zero)
					{
						if (eink.VermoegenswirksameLeistung != null)
							if (eink.VermoegenswirksameLeistung.Arbeitgeberanteil != null)
								if (eink.VermoegenswirksameLeistung.NeuGewaehrt != true || avwlInBAV > decimal.Zero)
									bruttoHoehe += eink.VermoegenswirksameLeistung.Arbeitgeberanteil.Value * 12;
					}
				}
			}
			// Sum over all matching income objects, plus the NettoVerlauf gross when one was
			// found.
			return bruttoHoehe;
		}

		/// <summary>
		/// Ermittelt die vwl / avwl im bav, sofern aus einem Vergleich gewählt
		/// </summary>
		/// <param name="person">Die Person</param>
		/// <param name="nettoVerlauf">Der Verlauf</param>
		/// <param name="taa">Die taa</param>
		/// <param name="vwlInBav">Die vwl des gewählten bav-Vertrags</param>
		/// <param name="avwlInBav">Die avwl des gewählten bav-Vertrags</param>
		public static void GetVwlInBav(this BT_Person person, BT_NettoVerlauf nettoVerlauf, BT_TAA taa, out decimal vwlInBav, out decimal avwlInBav)
		{
			// Both outputs start at 0, so without analysis partner data, a desired contract or a
			// product, the caller sees no BAV shares.
			avwlInBav = default(decimal);
			vwlInBav = default(decimal);
			if (person.GetAnalysePartnerDaten() != null)
			{
				var gewVertrag = person.GetAnalysePartnerDaten().GetGewuenschterVertrag(nettoVerlauf);
				// A desired BAV contract is preferred: its own AVWL and VWL contribution entries
				// are read, and a missing entry counts as 0.
				if (gewVertrag is BT_GewuenschterBavVertrag)
				{
					var gewBavVertrag = ((BT_GewuenschterBavVertrag)gewVertrag);
					avwlInBav = gewBavVertrag.GetBeitrag(BT_EnumBeitragErweitert.AVWLAnteilVomBruttobeitrag_AVWL) ?? 0;
					vwlInBav = gewBavVertrag.GetBeitrag(BT_EnumBeitragErweitert.VWLAnteilVomBruttobeitrag_VWL) ?? 0;
					// Only when the contract itself gives both as 0 are the contributions of its
					// first life product summed instead.
					if (vwlInBav == decimal.Zero && avwlInBav == decimal.Zero)
					{
						var prod = gewBavVertrag.AbfrageLebenProdukt().FirstOrDefault();
						if (prod != null)
						{
							vwlInBav = prod.GetBeitrag(BT_EnumBeitragErweitert.VWLAnteilVomBruttobeitrag_VWL).Sum();
							avwlInBav = prod.GetBeitrag(BT_EnumBeitragErweitert.AVWLAnteilVomBruttobeitrag_AVWL).Sum();
						}
					}
				}
				else if (taa != null && nettoVerlauf != null && nettoVerlauf.ProduktID.Any())
				{
					// No desired BAV contract: the product for the first ProduktID of the
					// NettoVerlauf is looked up in the TAA, and its contributions are summed. This
					// applies only if that product is a BT_Produkt.
					var prod = taa.GetProdukt(nettoVerlauf.ProduktID[0]) as BT_Produkt;
					if (prod != null)
					{
						vwlInBav = prod.GetBeitrag(BT_EnumBeitragErweitert.VWLAnteilVomBruttobeitrag_VWL).Sum();
						avwlInBav = prod.GetBeitrag(BT_EnumBeitragErweitert.AVWLAnteilVomBruttobeitrag_AVWL).Sum();
					}
				}
			}
		}

		/// <summary>
		/// Ermittelt das Bruttoeinkommen monatlich für die Naeherungserfassung
		/// </summary>
		/// <param name="person"> </param>
		/// <param name="jahr"> </param>
		/// <returns> </returns>
		public static decimal? GetEinkommenBruttoMonat(this BT_Person person, int? jahr = null, BT_NettoVerlauf nettoVerlauf = null, BT_TAA taa = null)
		{
			// Delegates to the monthly sum, so the result is never null despite the nullable
			// return type.
			return person.SummeBruttoeinkommen(BT_ST_Zahlungsweise.Monatlich_8, jahr, nettoVerlauf, taa);
		}
		#endregion


		/// <summary>
		/// Ermittelt das Kindergeldendjahr
		/// </summary>
		/// <param name="_kind">Das Kind</param>
		/// <param name="_partnerListe">Die Partner-Liste</param>
		/// <returns></returns>
		public static int FoerderungEndJahr(this BT_Kind _kind, IEnumerable<BT_Partner> _partnerListe)
		{
			// A null child throws NullReferenceException here rather than ArgumentNullException.
			if (_kind == null) throw new NullReferenceException("interner Fehler: FörderungEndJahr benötigt gültigies BiPRO-Kind");
			var geburtstermin = _kind.GetGebDatKindFuerZulage(_partnerListe);
			// The end year is the year of the day before the birthday at the maximum age (the
			// child's own value, or the default). With a maximum age of 25, a child born on
			// January 1 ends in the year before the 25th birthday year; one born on any other day
			// ends in that birthday year.
			return geburtstermin.AddYears(_kind.Foerderungshoechstalter ?? BT_ZulagenGroessen.DefaultKindFoerderHoechstAlter()).AddDays(-1).Year;
		}

		/// <summary>
		/// Ermittelt den Geburtstag des Kindes für die Zulage.
		/// </summary>
		/// <param name="_kind"></param>
		/// <param name="_partnerListe"></param>
		/// <returns></returns>
		public static DateTime GetGebDatKindFuerZulage(this BT_Kind _kind, IEnumerable<BT_Partner> _partnerListe)
		{
			if (_kind == null) throw new NullReferenceException("interner Fehler: FörderungEndJahr benötigt gültigies BiPRO-Kind");
			BT_Person person = null;
			// The child's birth date comes from the partner in the list whose PartnerID matches
			// and which is a BT_Person; the time of day is dropped.
			if (_partnerListe != null) person = _partnerListe.FirstOrDefault(_person => _person.PartnerID == _kind.PartnerID) as BT_Person;
			if (person != null && person.Geburtsdatum_DateTime != null)
			{
				return person.Geburtsdatum_DateTime.Value.Date;
			}
			// No matching person or no birth date: the GeborenAb2008 flag decides. True gives
			// today's date, false or null gives the last day of 2007.
			if (_kind.GeborenAb2008 == true)
				return System.DateTime.Today;
			else
				return new DateTime(2007, 12, 31);
		}


		/// <summary>
		/// Setzt das Kindergeldende so, dass ein ja/nein bei Kindergeld erreicht wird
		/// </summary>
		/// <param name="person">Die Person</param>
		/// <param name="kindergeldJaNein">true = ja (18. Geburtstag), false = nein (vorheriges Jahresende), null gelöscht</param>
		public static void SetKindergeldJaNein(this BT_Person person, bool? kindergeldJaNein)
		{
			if (person == null) { throw new ArgumentNullException("person", "interner Fehler: SetKindergeld(..) benötigt gültige BiPRO-Person"); }
			if (kindergeldJaNein == true)
			{
				if (person.Geburtsdatum_DateTime != null)
				{
					// Yes: the end is the 18th birthday, or tomorrow if that birthday is already
					// past, so GetKindergeldJaNein then reports true.
					var ende = person.Geburtsdatum_DateTime.Value.AddYears(18);
					if (ende < DateTime.Today) ende = DateTime.Today.AddDays(1);
					person.SetKindergeldEnde(ende);
					return;
				}
				// Without a birth date a far-future end date stands for "yes".
				person.SetKindergeldEnde(new DateTime(3000, 1, 1));
				return;
			}
			if (kindergeldJaNein == false)
			{
				if (person.Geburtsdatum_DateTime != null)
				{
					// No: the end starts at January 1 of the 18th-birthday year. If that year is
					// the current year or later, the loop replaces it once with December 31 of the
					// previous year, so GetKindergeldJaNein then reports false.
					var ende = new DateTime(person.Geburtsdatum_DateTime.Value.Year + 18, 1, 1);
					while (DateTime.Today.Year <= ende.Year) ende = new DateTime(DateTime.Today.Year - 1, 12, 31);
					person.SetKindergeldEnde(ende);
					return;
				}
				// Without a birth date a past end date stands for "no".
				person.SetKindergeldEnde(new DateTime(2000, 1, 1));
				return;
			}
			// Null removes the stored end date, which GetKindergeldJaNein reads as unknown.
			person.SetKindergeldEnde(null);
			return;
		}

		/// <summary>
		/// Sagt ob Kindergeld über das heutige Datum noch gehalten wird
		/// </summary>
		/// <param name="person">Die Person</param>
		/// <returns>null = unbekannt</returns>
		public static bool? GetKindergeldJaNein(this BT_Person person)
		{
			if (person == null) { throw new ArgumentNullException("person", "interner Fehler: SetKindergeld(..) benötigt gültige BiPRO-Person"); }
			var z = person.GetKindergeldEnde();
			if (z == null) { return null; }
			// Compares years only: an end date anywhere in the current year or later counts as
			// yes, even if its day has already passed.
			if (DateTime.Today.Year <= z.Value.Year) return true;
			return false;
		}
	}
}
