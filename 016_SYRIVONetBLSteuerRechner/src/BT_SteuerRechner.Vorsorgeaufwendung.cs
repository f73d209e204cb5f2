/*
 * Computes the deductible provident expenses (Vorsorgeaufwendungen) for a person and an optional
 * partner at a given date. CalcVorsorgeAufwendung is the entry point. It caps pension expenses,
 * limits the basis-pension contribution by the room CalcMaxBasisBeitrag reports, scales both by
 * the year's tax share, and adds other provident expenses from CalcSonstigjalveNexNeu. The result
 * is then weighed against the old regime from calcVorsorgeAufwendungAlt, depending on the year.
 * CalcSonstigjalveNexNeu picks between an uncapped health-insurance sum and a capped broader sum,
 * built by the two private helpers. Under the splitting table a factor of 2 doubles the amount
 * caps.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Schnittstelle;

using SYRIVO.Net.BL.Basis;

namespace SYRIVO.Net.BL.SteuerRechner {
	public partial class BT_SteuerRechner : BT_Basis
	{

		#region Vorsorgeaufwendung

	    /// <summary>
	    /// <para>Berechnung der Vorsorgeaufwendung nach 2010 (Bürgerentlastungsgesetz)</para>
	    /// <para>siehe BMF-Schreiben vom 19.08.2009</para>
	    /// <para>Der Höchstbetrag für sonstige Vorsorgeaufwendungen beträgt 1.500 EUR, ab 2010 1.900 EUR, bei Zusammenveranlagung das Doppelte.</para>
	    /// <para>Dazu kommen pro selbständiger Person 900 EUR.</para>
	    /// <para>Es wird immer der höchstmögliche Abzugsbetrag berücksichtigt.</para>
	    /// </summary>
		public decimal CalcVorsorgeAufwendung(BT_Person person, BT_Person partner, BT_NettoVerlauf nettoVerlauf, BT_Verlaufseintrag verlaufseintrag, DateTime termin)
		{

			// A missing person or history entry yields 0 at once; partner may be null and then
			// counts as having no income.
			if (person == null || verlaufseintrag == null)
				return 0;

			// Integer arithmetic gives 600 * 5 / 2 = 1500; from 2010 it is raised by 400, then
			// doubled under splitting, then increased by 900 per self-employed person.
			decimal SonstMaxNeu = 600 * 5 / 2;
			decimal vorsorgeNeuStpfl;

			vorsorgeNeuStpfl = 0;

			// Factor 2 under the splitting table, otherwise 1; it doubles the basis-pension and
			// other-expenses caps and is required by each partner branch that follows.
			int veranlagungFaktor = (person.GetVeranlagung() == BT_ST_Veranlagung.Splittingtabelle) ? 2 : 1;

			// The person's gross yearly income for the year of termin; only a positive value leads
			// to the civil-servant and exempt-employee checks below.
			decimal summeOeffLeistungen = person.SummeBruttoeinkommen(BT_ST_Zahlungsweise.Jaehrlich_1, termin.Year, nettoVerlauf, TAA);

			decimal summeOeffLeistungenPartner = (partner == null) ? 0 :
				partner.SummeBruttoeinkommen(BT_ST_Zahlungsweise.Jaehrlich_1, termin.Year, nettoVerlauf, TAA);

			// The rate is a percentage, which is why every use below multiplies by 0.01.
			decimal bbgRentenBeitragssatz = BT_SozVers.BeitragssatzGrv(termin);

			// Old-regime amount including the basis-pension contribution, compared with the
			// new-regime result at the end for years up to 2019.
			decimal vorsorgeAltStpfl = CalcVorsorgeAufwendungAlt(person, partner, nettoVerlauf, verlaufseintrag, termin);

			// Starting pension expense: employer and employee statutory pension contributions of
			// person and partner, plus the person's basis-pension contribution on the next line.
			decimal versorgungsaufwendung = verlaufseintrag.GetSozialVersicherungAG(BT_ST_SozialversicherungArt.Rente) + verlaufseintrag.GetSozialVersicherungAN(BT_ST_SozialversicherungArt.Rente) +
				verlaufseintrag.GetSozialVersicherungPartnerAG(BT_ST_SozialversicherungArt.Rente) + verlaufseintrag.GetSozialVersicherungPartnerAN(BT_ST_SozialversicherungArt.Rente);

			versorgungsaufwendung += verlaufseintrag.VersorgungsBeitragAnnoKunde(BT_ST_RechtlicheGestaltung.BasisRente);

			//Summe über die beiden Einkommen!
			decimal basisRentenMax = BT_Steuergroessen.MaxBasisBeitragSingle(termin.Year, BT_ST_Zahlungsweise.Jaehrlich_1) * veranlagungFaktor;

			//Beamte müssen den Arbeitnehmeranteil ausrechnen!
			bool reduziereBasisRentenBeitragMax = false;

			//wenn person selbständig: hole Vorsorgekassenmitgliedschaft
			BT_AnalysePartnerDaten apdPerson = null;
			// Nullable so that the later comparison with true succeeds only when SozVersBefreit is
			// explicitly true; null and false both fail.
			bool? vorsorgeKassenMitglied;
			bool vorsorgeKassenMitgliedWert;

			// Without income for the person the cap keeps its full single or doubled value.
			if (summeOeffLeistungen > 0)
			{
				apdPerson = person.GetAnalysePartnerDaten();

				if (person.IstBeamter())
				{
					// Civil servants reduce the cap by a notional contribution computed from their
					// income, since no statutory amounts are recorded for them.
					reduziereBasisRentenBeitragMax = true;
				}
				else if (person.IstAngestellt())
				{
					vorsorgeKassenMitglied = person.Berufstaetigkeit.SozVersBefreit;
					vorsorgeKassenMitgliedWert = true;

					// An employee exempt from social insurance lowers the cap only if the analysis
					// data show a positive monthly occupational pension of type Eigen_ab_2005_fak.
					if (vorsorgeKassenMitglied == vorsorgeKassenMitgliedWert && apdPerson != null && apdPerson.GetMonatlicheBavVersorgung(BT_ST_Versorgungsart.Eigen_ab_2005_fak) > 0)
						reduziereBasisRentenBeitragMax = true;
				}
			}

			if (reduziereBasisRentenBeitragMax)
			{
				// Notional contribution is income limited to the eastern ceiling times the rate;
				// with income 100000, an assumed ceiling of 80000 and rate 18.6 the cap drops by
				// 80000 * 18.6 * 0.01 = 14880.
				basisRentenMax -= Math.Min(summeOeffLeistungen, BT_SozVers.BbgRenteOst(termin, BT_ST_Zahlungsweise.Jaehrlich_1)) * bbgRentenBeitragssatz * 0.01M;
			}

			BT_AnalysePartnerDaten apdPartner = null;

			// The partner's basis-pension contribution and cap reduction apply only under
			// splitting with a partner who has income; the flag is reset so the person's outcome
			// does not carry over.
			if (veranlagungFaktor == 2 && partner != null && summeOeffLeistungenPartner > 0)
			{
				versorgungsaufwendung += verlaufseintrag.VersorgungsBeitragAnnoPartner(BT_ST_RechtlicheGestaltung.BasisRente);

				//Beamte müssen den Arbeitnehmeranteil ausrechnen!
				reduziereBasisRentenBeitragMax = false;

				//wenn person selbständig: hole Vorsorgekassenmitgliedschaft
				apdPartner = partner.GetAnalysePartnerDaten();

				if (partner.IstBeamter())
				{
					reduziereBasisRentenBeitragMax = true;
				}
				else if (partner.IstAngestellt())
				{
					vorsorgeKassenMitglied = partner.Berufstaetigkeit.SozVersBefreit;
					vorsorgeKassenMitgliedWert = true;

					if (vorsorgeKassenMitglied == vorsorgeKassenMitgliedWert && apdPartner != null && apdPartner.GetMonatlicheBavVersorgung(BT_ST_Versorgungsart.Eigen_ab_2005_fak) > 0)
						reduziereBasisRentenBeitragMax = true;
				}

				if (reduziereBasisRentenBeitragMax)
				{
					basisRentenMax -= Math.Min(summeOeffLeistungenPartner, BT_SozVers.BbgRenteOst(termin, BT_ST_Zahlungsweise.Jaehrlich_1)) * bbgRentenBeitragssatz * 0.01M;
				}
				else if (partner.IstSelbststaendigVersorgungswerk() && partner.Einkommenssteuer != null)
				{
					// When IstSelbststaendigVersorgungswerk holds for the partner, the yearly
					// scheme contribution is added instead of a cap reduction; a null amount
					// counts as 0.
					versorgungsaufwendung += partner.Einkommenssteuer.GrvVersorgungswerkBeitragJahr ?? 0;
				}
			}

			// Pension expense cannot exceed the cap; with cap 20000 and expense 23000, 20000
			// remains.
			versorgungsaufwendung = Math.Min(basisRentenMax, versorgungsaufwendung);

			//zu berücksichtigender Begünstigtenbeitrag
			decimal basisRentenBeitragAbziehbar;

			if (versorgungsaufwendung <= basisRentenMax)
			{
				basisRentenBeitragAbziehbar = verlaufseintrag.VersorgungsBeitragAnnoKunde(BT_ST_RechtlicheGestaltung.BasisRente);
			}
			else
			{
				basisRentenBeitragAbziehbar = Math.Max(verlaufseintrag.VersorgungsBeitragAnnoKunde(BT_ST_RechtlicheGestaltung.BasisRente)
													   - (versorgungsaufwendung - basisRentenMax), 0);
			}

      //Umrechnungsfaktor für Vorsorgebeiträge
			decimal steuerAnteilBasisRente = BT_Steuergroessen.SteuerAnteilBasisRentenBeitrag(termin.Year);
			// Only the year's tax share counts; an expense of 20000 with a share of 0.9 gives
			// 18000.
			versorgungsaufwendung *= steuerAnteilBasisRente;

			//Umrechnungsfaktor für zu berücksichtigender Begünstigtenbeitrag
			//kann auch Verluste berücksichtigen!
			decimal maxBasisRentenBeitrag = CalcMaxBasisBeitrag(person, partner, verlaufseintrag, termin);

			// The basis-pension contribution may not exceed the room left after statutory or
			// equivalent contributions, and is then scaled by the same tax share.
			if (basisRentenBeitragAbziehbar > maxBasisRentenBeitrag)
				basisRentenBeitragAbziehbar = maxBasisRentenBeitrag;

			// Employer pension contributions of person and partner are subtracted from the scaled
			// expense with a floor of 0: 18000 minus 9000 leaves 9000, 5000 minus 9000 leaves 0.
			decimal arbeitnehmerAnteil = verlaufseintrag.GetSozialVersicherungAG(BT_ST_SozialversicherungArt.Rente) + verlaufseintrag.GetSozialVersicherungPartnerAG(BT_ST_SozialversicherungArt.Rente);

			basisRentenBeitragAbziehbar *= steuerAnteilBasisRente;

			if (versorgungsaufwendung < arbeitnehmerAnteil)
				versorgungsaufwendung = 0;
			else
				versorgungsaufwendung -= arbeitnehmerAnteil;

			//Neu ab 2010: Erhöhung um 400 € um Ausgleich der Verbesserung über § 3 Nr.62 zu schaffen!
			if (termin.Year >= 2010)
				SonstMaxNeu += 400;

			// Doubling comes before the 900 additions, so under splitting from 2010 the cap is
			// (1500 + 400) * 2 = 3800, plus 900 per self-employed spouse, at most 5600.
			SonstMaxNeu *= veranlagungFaktor;

			//900 EUR für nicht vorsorgepflichtige Selbständige
			if (person.IstSelbststaendig())
				SonstMaxNeu += 900;

			//900 EUR auch bei Zusammenveranlagung!
			//Überlegung: Es ist egal, ob Steuerpflichtiger oder Ehefrau selbständig sind.
			//Ehefrau darf also den Maximalbetrag von 1.800 € für 2 Selbständige als Sonderausgaben abziehen!
			if (veranlagungFaktor == 2 && partner != null && partner.IstSelbststaendig())
				SonstMaxNeu += 900;

			//Neuer Abzugsbetrag für sonstige Vorsorgeausgaben (wie z.B. zusätzl. Altersvorsorge, Haftpflicht etc,)
			//nur, wenn Partner vorhanden ist!
			if (partner != null && veranlagungFaktor == 2)
			{
				// Under splitting the partner's amounts are included; otherwise null is passed,
				// which the helpers treat as 0.
				vorsorgeNeuStpfl = CalcSonstigjalveNexNeu(person, partner, verlaufseintrag, termin, SonstMaxNeu);
			}
			else
			{
				vorsorgeNeuStpfl = CalcSonstigjalveNexNeu(person, null, verlaufseintrag, termin, SonstMaxNeu);
			}

			//Versorgungsaufwendungen neu
			decimal vorsorgeneu = versorgungsaufwendung + vorsorgeNeuStpfl;

			//in 2004 nur Versorgungsaufwendungen alt!
			decimal vorsorge;

			// Up to 2004 only the old regime counts. From 2005 to 2019 the larger of old and new
			// wins; a positive deductible basis-pension contribution adds a third candidate, the
			// old regime without basis pension plus that scaled contribution. From 2020 only the
			// new regime counts.
			if (termin.Year <= 2004)
				vorsorge = vorsorgeAltStpfl;
			else if (basisRentenBeitragAbziehbar > 0 && termin.Year <= 2019)
			{
				decimal test = calcVorsorgeAufwendungAlt(person, partner, nettoVerlauf, verlaufseintrag, termin, false, TAA);
				test += basisRentenBeitragAbziehbar;

				vorsorge = Math.Max(vorsorgeAltStpfl, vorsorgeneu);
				vorsorge = Math.Max(vorsorge, test);
			}
			else if (termin.Year <= 2019)
				vorsorge = Math.Max(vorsorgeAltStpfl, vorsorgeneu);
			else
				vorsorge = vorsorgeneu;

      //ganze € runden
			vorsorge = Math.Round(vorsorge + 0.49M, 0, MidpointRounding.AwayFromZero);

			// The value was rounded up to whole euros by adding 0.49 first: 1234.01 becomes
			// 1234.50 and then 1235, while 1234.00 becomes 1234.49 and stays 1234.
			return vorsorge;
		}

		/// <summary>
		/// Berechnet den maximalen Basisrentenbeitrag
		/// </summary>
		internal static decimal CalcMaxBasisBeitrag(BT_Person person, BT_Person partner, BT_Verlaufseintrag verlaufseintrag, DateTime termin)
		{
			// Unlike the entry point, a null person is treated as an error here rather than
			// returning 0.
			if (person == null)
				throw new ArgumentNullException("person", "interner Fehler: SteuerRechner.CalcMaxBasisBeitrag benötigt gültige BiPRO-Person");

			// Factor 2 under the splitting table, or when the tax-rate approximation is flagged
			// for a married person or registered partner with a partner object present.
			int veranlagungFaktor = 1;

			if (person.GetVeranlagung() == BT_ST_Veranlagung.Splittingtabelle)
				veranlagungFaktor = 2;
			else if (person.Einkommenssteuer != null && person.Einkommenssteuer.NaeherungsrechnungDurchSteuersatz == true)
			{
				if (person.IstVerheiratet() || person.IstInEingetragenerLebenspartnerschaft())
				{
					if (partner != null)
						veranlagungFaktor = 2;
				}
			}

			// Incomes are summed without net history or TAA, whereas the entry point passes both.
			decimal summeOeffLeistungen = person.SummeBruttoeinkommen(BT_ST_Zahlungsweise.Jaehrlich_1, termin.Year, null, null);

			decimal summeOeffLeistungenPartner = (partner == null) ? 0 :
				partner.SummeBruttoeinkommen(BT_ST_Zahlungsweise.Jaehrlich_1, termin.Year, null, null);

			decimal bbgRentenBeitragssatz = BT_SozVers.BeitragssatzGrv(termin);

			// Contributions already using the cap: by default the person's employer and employee
			// statutory pension contributions, replaced below for civil servants and scheme
			// members who have income.
			decimal versorgungsaufwendung = verlaufseintrag.GetSozialVersicherungAG(BT_ST_SozialversicherungArt.Rente) + verlaufseintrag.GetSozialVersicherungAN(BT_ST_SozialversicherungArt.Rente);
			decimal maxBasisRentenBeitrag = BT_Steuergroessen.MaxBasisBeitragSingle(termin.Year, BT_ST_Zahlungsweise.Jaehrlich_1) * veranlagungFaktor;

			decimal? GrvVersorgungswerkBeitragJahr;

			if (person.IstBeamter() && summeOeffLeistungen > 0)
				versorgungsaufwendung = Math.Min(summeOeffLeistungen, BT_SozVers.BbgRenteOst(termin, BT_ST_Zahlungsweise.Jaehrlich_1)) * bbgRentenBeitragssatz * 0.01M;
			else if (person.IstSelbststaendigVersorgungswerk() && summeOeffLeistungen > 0 && person.Einkommenssteuer != null)
			{
				GrvVersorgungswerkBeitragJahr = person.Einkommenssteuer.GrvVersorgungswerkBeitragJahr;
				// A missing scheme contribution counts as 0.
				versorgungsaufwendung = (GrvVersorgungswerkBeitragJahr != null) ? GrvVersorgungswerkBeitragJahr.GetValueOrDefault() : 0;
			}

			// Partner amounts enter only under splitting with a partner who has income: the
			// basis-pension contribution plus the notional civil-servant share, the scheme
			// contribution, or the statutory employer and employee pension contributions.
			if (veranlagungFaktor == 2 && partner != null && summeOeffLeistungenPartner > 0)
			{
				versorgungsaufwendung += verlaufseintrag.VersorgungsBeitragAnnoPartner(BT_ST_RechtlicheGestaltung.BasisRente);

				if (partner.IstBeamter())
				{
					versorgungsaufwendung += Math.Min(summeOeffLeistungenPartner, BT_SozVers.BbgRenteOst(termin, BT_ST_Zahlungsweise.Jaehrlich_1)) * bbgRentenBeitragssatz * 0.01M;
				}
				else if (partner.IstSelbststaendigVersorgungswerk() && partner.Einkommenssteuer != null)
				{
					GrvVersorgungswerkBeitragJahr = partner.Einkommenssteuer.GrvVersorgungswerkBeitragJahr;
					versorgungsaufwendung += (GrvVersorgungswerkBeitragJahr != null) ? GrvVersorgungswerkBeitragJahr.GetValueOrDefault() : 0;
				}
				else
					versorgungsaufwendung += verlaufseintrag.GetSozialVersicherungPartnerAG(BT_ST_SozialversicherungArt.Rente) + verlaufseintrag.GetSozialVersicherungPartnerAN(BT_ST_SozialversicherungArt.Rente);
			}

			// Remaining room, never negative: a cap of 27000 with 20000 used leaves 7000, with
			// 30000 used leaves 0.
			return Math.Max(0, maxBasisRentenBeitrag - versorgungsaufwendung);
		}

		/// <summary>
		/// From 2010, if the health-insurance amounts of person and partner together exceed the
		/// cap, that sum is returned uncapped. Otherwise the broader other-expenses sum is computed
		/// and limited to the cap.
		/// </summary>
		private static decimal CalcSonstigjalveNexNeu(BT_Person _person, BT_Person _partner, BT_Nettoeinkommen _nettoeinkommen, DateTime _termin, decimal _sonstMaxNeu)
		{
			decimal sonstigjalveNexAufwandPerson = CalcVorsorgeBeguenstigteKvAnno(_person, _nettoeinkommen, _termin, false);

			decimal sonstigjalveNexAufwandPartner = CalcVorsorgeBeguenstigteKvAnno(_partner, _nettoeinkommen, _termin, true);

			// With cap 3800 and health amounts 2500 and 2000, the sum 4500 exceeds the cap and is
			// returned; with 1500 and 2000 the capped broader sum is used.
			if (_termin.Year >= 2010 && sonstigjalveNexAufwandPerson + sonstigjalveNexAufwandPartner > _sonstMaxNeu)
			{
				//keine Deckelung der §10.1 Nr.3, 3a Aufwendungen bei gesetzlich KV-Versicherung ab 2010
				return sonstigjalveNexAufwandPerson + sonstigjalveNexAufwandPartner;
			}

			sonstigjalveNexAufwandPerson = CalcVorsorgeSonstigeAnno(_person, _nettoeinkommen, _termin, false);

			sonstigjalveNexAufwandPartner = CalcVorsorgeSonstigeAnno(_partner, _nettoeinkommen, _termin, true);

			//Gesamte sonstige Vorsorgeaufwendungen müssen jetzt im 4. Schritt auf diesen Höchstbetrag begrenzt werden
			return Math.Min(sonstigjalveNexAufwandPerson + sonstigjalveNexAufwandPartner, _sonstMaxNeu);
		}

		/// <summary>
		/// Health-insurance amount that can count in full from 2010: the private premium, less the
		/// employer share for employees, or for statutory insurance the employee health
		/// contributions from the income record.
		/// </summary>
		private static decimal CalcVorsorgeBeguenstigteKvAnno(BT_Person _person, BT_Nettoeinkommen _nettoeinkommen, DateTime _termin, bool _istPartner)
		{
      //Vorsorgeaufwendung ist 0.00 € (Default)
			decimal aufwand = 0.00M;

			// A null person, as passed for an absent partner, contributes 0.
			if (_person == null)
				return aufwand;

			//Wenn PKV: Beiträge für sich, Ehefrau und Kinder unter 18 Jahren abziehbar laut BMF-Schreiben vom 19.08.2009 §9
			//2010 - §10.1 Nr.3 EStG erfasst auch insoweit auch diese freiwilligen Beiträge zur KV

			BT_AnalysePartnerDaten apd = _person.GetAnalysePartnerDaten();

			//Status quo Kassenbeitrag inkl. Zusatzbeitrag und Pflegebeitrag
			aufwand = apd == null ? 0 : apd.CalcPkvBeitragSteuerAnno();
						
			//bei Vollerwerb und PKV und Arbeitnehmer: 50% des privaten KV-Beitrags einschl. zustl. Pflegebeitrag (aber max. bis 50% des maximalen AG-Pflichtbeitrag + max. 50% des maximalen AG-KV-Beitrag)
			if (_termin.Year >= 2010 && _person.IstPrivatKrankenVersichert())
			{
				// Falls back to NF when no Bundesland is set.
				BT_ST_Bundesland bundesLand = BT_ST_Bundesland.NF;

				if (_person.Berufstaetigkeit != null)
				{
					if (_person.Berufstaetigkeit.Bundesland.HasValue)
						bundesLand = _person.Berufstaetigkeit.Bundesland.Value;
				}

				decimal maxBeitragKv = BT_SozVers.MaxBeitragKVAG(_termin, true, BT_ST_Zahlungsweise.Jaehrlich_1);
				decimal maxBeitragPflege = BT_SozVers.MaxBeitragPflegeAG(_termin, bundesLand, BT_ST_Zahlungsweise.Jaehrlich_1);

				if (_person.IstAngestellt())
				{
					// Employees subtract half the yearly private premium, but no more than the
					// employer maxima for health and care together; a premium of 6000 halves to
					// 3000, which stays 3000 if the maxima sum to 4000.
					decimal beitragMtl = apd == null ? 0 : apd.CalcPkvBeitragAnno();
					aufwand -= Math.Min(beitragMtl / 2, maxBeitragKv + maxBeitragPflege);
				}
			}
			else if (_termin.Year >= 2010)
			{
				//bei gesetzlich KV Versicherung: Verwendung des AN-Anteils KV
				if (_person.IstGesetzlichKrankenVersichert() == true && _nettoeinkommen != null)
				{
					// _istPartner selects the partner's or the person's contribution list in the
					// income record.
					if (_istPartner)
						aufwand = _nettoeinkommen.SozialversicherungPartner.Sum(_sozVers => _sozVers.GetANSteuerKVBeitrag());
					else
						aufwand = _nettoeinkommen.Sozialversicherung.Sum(_sozVers => _sozVers.GetANSteuerKVBeitrag());
				}
			}

			// Before 2010, or for statutory insurance without an income record, the analysis-data
			// amount from the start is returned unchanged.
			return aufwand;
		}

		/// <summary>
		/// Broader other provident expenses: a declared yearly amount for exempt persons, otherwise
		/// the private premium net of the employer share plus all non-pension employee social
		/// contributions.
		/// </summary>
		private static decimal CalcVorsorgeSonstigeAnno(BT_Person _person, BT_Nettoeinkommen _nettoeinkommen, DateTime _termin, bool _istPartner)
		{
			//Vorsorgeaufwendung ist 0.00 € (Default)
			decimal aufwand = 0.00M;

			if (_person == null)
				return aufwand;

			//wenn sozialversicherungsbefreit
			if (_person.Berufstaetigkeit != null && _person.Berufstaetigkeit.SozVersBefreit == true)
			{
				// Exempt persons return only the declared yearly amount, 0 if missing, and skip
				// every other part.
				if (_person.Einkommenssteuer != null)
					aufwand = _person.Einkommenssteuer.SonstigjalveNexJahr ?? 0;

				return aufwand;
			}

			//wenn private Krankenversicherung
			if (_termin.Year >= 2010 && _person.IstPrivatKrankenVersichert())
			{
				BT_ST_Bundesland bundesLand = BT_ST_Bundesland.NF;

				if (_person.Berufstaetigkeit != null)
				{
					if (_person.Berufstaetigkeit.Bundesland.HasValue)
						bundesLand = _person.Berufstaetigkeit.Bundesland.Value;
				}

				BT_AnalysePartnerDaten apd = _person.GetAnalysePartnerDaten();

				//Beitrag innerhalb der Obergrenze 50% der Aufwendungen wegen Arbeitgeberzuschuss
				decimal beitragMtl = apd == null ? 0 : apd.CalcPkvBeitragAnno();

				//bei Vollerwerb und Arbeitnehmer 50% des privaten KV-Beitrags einschl. zustl. Pflegebeitrag (aber max. bis 50% des maximalen AG-Pflichtbeitrag + max. 50% des maximalen AG-KV-Beitrag)
				if (_person.IstAngestellt())
				{
					// Employees keep the premium minus the capped employer share: premium 6000
					// with maxima of 2500 gives 6000 - min(3000, 2500) = 3500.
					decimal maxBeitragKv = BT_SozVers.MaxBeitragKVAG(_termin, true, BT_ST_Zahlungsweise.Jaehrlich_1);
					decimal maxBeitragPflege = BT_SozVers.MaxBeitragPflegeAG(_termin, bundesLand, BT_ST_Zahlungsweise.Jaehrlich_1);

					//ohne Deckelung
					aufwand = beitragMtl - Math.Min(beitragMtl / 2, maxBeitragKv + maxBeitragPflege);
				}
				else
				{
					// Non-employees bear the whole private premium.
					aufwand = beitragMtl;
				}
			}

			//zusätzlich alle sonstigen AN-Sozialversicherungsbeiträge ohne Maximum!
			if (_nettoeinkommen != null)
			{
				// Adds employee contributions of every kind except pension, skipping null and
				// non-positive ones; before 2010 or under statutory insurance this is the only
				// part.
				aufwand += _istPartner
					   ? _nettoeinkommen.SozialversicherungPartner.Where(_sozVers => _sozVers.ANBeitrag > 0 && _sozVers.ArtID != BT_ST_SozialversicherungArt.Rente).Sum(_sozVers => _sozVers.ANBeitrag.Value)
					   : _nettoeinkommen.Sozialversicherung.Where(_sozVers => _sozVers.ANBeitrag > 0 && _sozVers.ArtID != BT_ST_SozialversicherungArt.Rente).Sum(_sozVers => _sozVers.ANBeitrag.Value);
			}

			return aufwand;
		}

		/// <summary>
		/// Berechnet die Vorsorgeaufwendung des Steuerpflichten (§10 Abs.1 Nr. 2 EStG)
		/// bis 2004
		/// </summary>
		public decimal CalcVorsorgeAufwendungAlt(BT_Person person, BT_Person partner, BT_NettoVerlauf nettoVerlauf, BT_Verlaufseintrag verlaufseintrag, DateTime termin)
		{
			// Includes the basis-pension contribution and passes this instance's TAA.
			return calcVorsorgeAufwendungAlt(person, partner, nettoVerlauf, verlaufseintrag, termin, true, TAA);
		}

		static decimal calcVorsorgeAufwendungAlt(BT_Person person, BT_Person partner, BT_NettoVerlauf nettoVerlauf, BT_Verlaufseintrag verlaufseintrag, DateTime termin, bool mitBasisRentenBeitrag, BT_TAA taa)
		{
			// Without tax data the old regime yields 0.
			if (person == null || person.Einkommenssteuer == null)
				return 0;

			decimal grvAnnoKunde;
			grvAnnoKunde = verlaufseintrag.Sozialversicherung.Where(_sozVer => _sozVer.ArtID == BT_ST_SozialversicherungArt.Rente && _sozVer.ANBeitrag > 0).Sum(_sozVer => _sozVer.ANBeitrag.Value);

			decimal vorsorgeAufwendung = 0;

			//ermittle die Pauschalen
			int veranlagungFaktor = (person.Einkommenssteuer.Veranlagung == BT_ST_Veranlagung.Splittingtabelle) ? 2 : 1;
			// Pension ceiling for the person's Bundesland, NF when unknown.
			decimal bbgRente = BT_SozVers.BbgRente(termin, person.Berufstaetigkeit == null || person.Berufstaetigkeit.Bundesland == null ? BT_ST_Bundesland.NF : person.Berufstaetigkeit.Bundesland.Value, BT_ST_Zahlungsweise.Jaehrlich_1);

      BT_ST_Zahlungsweise? steuerBetrachtungsweise = person.GetSteuerBetrachtungsweise();

			// Up to 2019 a monthly view with tax class IV or V yields 0.
			if (termin.Year <= 2019 && steuerBetrachtungsweise == BT_ST_Zahlungsweise.Monatlich_8 && (person.Einkommenssteuer.Lohnsteuerklasse == BT_ST_Lohnsteuerklasse.IV || person.Einkommenssteuer.Lohnsteuerklasse == BT_ST_Lohnsteuerklasse.V))
				return 0;

			// The base is all employee social contributions of person and partner; the
			// basis-pension contribution is added only when mitBasisRentenBeitrag is true.
			grvAnnoKunde = verlaufseintrag.SozialVersicherungAN() + verlaufseintrag.SozialVersicherungPartnerAN();

			if (mitBasisRentenBeitrag)
				grvAnnoKunde += verlaufseintrag.VersorgungsBeitragAnnoKunde(BT_ST_RechtlicheGestaltung.BasisRente);

			//sonstige Vorsorge
			vorsorgeAufwendung = grvAnnoKunde + (person.Einkommenssteuer.SonstigjalveNexJahr ?? 0);

			decimal vollPkvBeitragMtl = person.GetVollPkvBeitragMtl() ?? 0;
			decimal vollPrivaterPflegeBeitragMtl = person.GetVollPrivaterPflegeBeitragMtl() ?? 0;
			// Monthly full private health and care premiums, 0 when missing, are annualised: (400
			// + 50) * 12 = 5400.
			decimal beitrag = (vollPkvBeitragMtl + vollPrivaterPflegeBeitragMtl) * 12;

			vorsorgeAufwendung += beitrag;

			decimal vorsorgeAufwendungMaxPausch = 0.0M;

			// Allowance is 3068 up to 2010, then shrinks by 300 per year: 2011 gives 300 * 9 =
			// 2700, 2019 gives 300 and later years 0, each doubled under splitting.
			if (termin.Year <= 2010)
				vorsorgeAufwendungMaxPausch = 3068 * veranlagungFaktor;
			else if (termin.Year <= 2019)
				vorsorgeAufwendungMaxPausch = 300 * (2020 - termin.Year) * veranlagungFaktor;

			//Anrechenbarkeit abziehbarer Kosten für alle versicherungspflichtige bzw. nicht weiterversicherte pflichtversicherte Personen
			if (verlaufseintrag.GetSozialVersicherungAG(BT_ST_SozialversicherungArt.Rente) > 0)
			{
				// With employer pension contributions present, 16% of income up to the ceiling
				// comes off the allowance, also for a non-civil-servant partner under splitting,
				// floored at 0: 3068 minus 16% of 20000 = 3200 gives 0.
				vorsorgeAufwendungMaxPausch -= Math.Min(person.SummeBruttoeinkommen(BT_ST_Zahlungsweise.Jaehrlich_1, termin.Year, nettoVerlauf, taa), bbgRente) * 0.16M;

				if (veranlagungFaktor == 2 && partner != null && !partner.IstBeamter())
				{
					vorsorgeAufwendungMaxPausch -= Math.Min(partner.SummeBruttoeinkommen(BT_ST_Zahlungsweise.Jaehrlich_1, termin.Year, nettoVerlauf, taa), bbgRente) * 0.16M;
				}

				vorsorgeAufwendungMaxPausch = Math.Max(0, vorsorgeAufwendungMaxPausch);
			}

			decimal vorsorgeAufwendungAkuell = vorsorgeAufwendung - vorsorgeAufwendungMaxPausch;
			// After the allowance, the first 1334 (doubled under splitting) count fully and the
			// excess counts half, up to another 1334. With expenses 5000 and allowance 1000: 1000
			// + 1334 + 0.5 * 1334 = 3001. Expenses below the allowance simply return the expenses.
			decimal vorsorgeAufwendungAkuellRest = vorsorgeAufwendungAkuell - Math.Min(vorsorgeAufwendungAkuell, 1334 * veranlagungFaktor);

			decimal vorsorgeAufwendungRest = vorsorgeAufwendungMaxPausch + Math.Min(vorsorgeAufwendungAkuell, 1334 * veranlagungFaktor) + 0.5M * Math.Min(1334 * veranlagungFaktor, Math.Max(vorsorgeAufwendungAkuellRest, 0));

			// 2002 and 2003 round down to a multiple of 36, so 3001 becomes 2988; other years only
			// drop cents.
			if (termin.Year == 2002 || termin.Year == 2003)
				vorsorgeAufwendungRest = Math.Floor(vorsorgeAufwendungRest / 36) * 36;
			else
				vorsorgeAufwendungRest = Math.Floor(vorsorgeAufwendungRest);

			return vorsorgeAufwendungRest;
		}
		#endregion Vorsorgeaufwendung

	}

}
