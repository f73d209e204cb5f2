/*
 * Derives tax settings from contract and person data. It maps a life contract's occupational
 * pension route or product attributes to a legal-structure value, removes a statutory module from
 * a list for one disability-provision setting, and tests whether a person has children or is under
 * 23. It also lists the wage-tax classes a customer or spouse may pick: the customer and partner
 * wrappers first work out whether children count, then call the static calculation, which branches
 * on marital status and the partner's own class. BT_VeranlagungInfo wraps an assessment table or
 * the tax-rate approximation as a text-carrying object, and builds a choice list whose keys its
 * text factory reads back.
 */
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Schnittstelle;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SYRIVO.Net.BL.SteuerRechner
{
	public partial class BT_SteuerRechner : BT_Basis
	{
		public static BT_ST_RechtlicheGestaltung GetRechtlicheGestaltung(BT_LebenVertrag lVertrag)
		{
			// A BAV block with a route set decides on its own; the product attribute checks below
			// run only when there is no BAV or its route is null.
			if (lVertrag.BAV != null && lVertrag.BAV.Durchfuehrungsweg.HasValue)
			{
				// This check has to stay ahead of the switch, because a direct insurance flagged
				// as harmful to Riester promotion would otherwise map to Direktversicherung3_63
				// instead of Unbekannt.
				if (lVertrag.BAV.Durchfuehrungsweg.Value == BT_ST_Durchfuehrungsweg.Direktversicherung &&
					lVertrag.FirmenProduktAttribut.Contains(BT_ST_FirmenProduktAttribut.Riesterförderschädlich))
					return BT_ST_RechtlicheGestaltung.Unbekannt;

				switch (lVertrag.BAV.Durchfuehrungsweg.Value)
				{
					case BT_ST_Durchfuehrungsweg.Direktversicherung:
						return BT_ST_RechtlicheGestaltung.Direktversicherung3_63;

					case BT_ST_Durchfuehrungsweg.Pensionskasse:
						return BT_ST_RechtlicheGestaltung.Pensionskasse;

					case BT_ST_Durchfuehrungsweg.Pensionsfonds:
						return BT_ST_RechtlicheGestaltung.Pensionsfonds;

					case BT_ST_Durchfuehrungsweg.Unterstuetzungskasse:
						return BT_ST_RechtlicheGestaltung.Unterstuetzungskasse;

					case BT_ST_Durchfuehrungsweg.Organzusage:
						return BT_ST_RechtlicheGestaltung.Organzusage;

					// Any route not listed above falls back to Sonstige.
					default:
						return BT_ST_RechtlicheGestaltung.Sonstige;
				}
			}

			// The order decides ties: a contract with both product attributes gets
			// Entgeltumwandlung, and both product attributes win over the NichtBAV company
			// attribute.
			if (lVertrag.Produktattribut.Contains(BT_ST_Produktattribut.ZusatzversicherungZurPfändungsverhinderung))
				return BT_ST_RechtlicheGestaltung.Entgeltumwandlung;
			if (lVertrag.Produktattribut.Contains(BT_ST_Produktattribut.Privater_Versorgungsausgleich))
				return BT_ST_RechtlicheGestaltung.PrivaterVersorgungsausgleich;

			if (lVertrag.FirmenProduktAttribut.Contains(BT_ST_FirmenProduktAttribut.NichtBAV))
				return BT_ST_RechtlicheGestaltung.Eigenvorsorge;


			return BT_ST_RechtlicheGestaltung.Sonstige;
		}

		/// <summary>
		/// Works in place on the caller's list, and only when the BU default is KompassKlassisch.
		/// Only the first statutory module found is removed, so further ones stay, and a list
		/// without one is left unchanged.
		/// </summary>
		private static void GrvBuBausteinFuerKompassAustauschen(BT_AnalysePartnerDaten analyseParternDaten,
			List<BT_Versorgungsbaustein> versorgungenDerVersArt)
		{
			if (analyseParternDaten.BUVorsorgeartVorgabe == BT_ST_BUVorsorgeart.KompassKlassisch)
			{
				BT_Versorgungsbaustein grvDiakonie = versorgungenDerVersArt.FirstOrDefault(_vers => _vers is BT_GesetzlicherVersorgungsbaustein);
				if (grvDiakonie != null)
				{
					versorgungenDerVersArt.Remove(grvDiakonie);
				}
			}
		}

		/// <summary>
		/// An unknown ID, or a partner that is not a BT_Person, gives false before any child or age
		/// check runs.
		/// </summary>
		public bool MitKindernOderUnter23(string _partnerID)
		{
			BT_Person person = Daten.GetPartner(_partnerID) as BT_Person;
			if (person == null)
				return false;

			if (Daten.GetKinderZuPerson(_partnerID).Any())
				return true;

			// Comparing with true treats a null flag as not set, so the age check still runs.
			if (person.HatKennzeichenMitKindernOderUnter23() == true)
				return true;

			// Age is taken at the tax date when tax data exists, otherwise today. For example, a
			// person who turns 23 after the tax date still counts as under 23.
			DateTime betrachtungszeitpunkt = person.Einkommenssteuer == null ? DateTime.Today : person.Einkommenssteuer.SteuerTermin();
			int? alter = person.Lebensalter(betrachtungszeitpunkt);
			// An unknown age (null) never counts as under 23.
			if (alter != null && alter < 23)
				return true;

			return false;
		}

		#region Lohnsteuerklassenermittlung

		/// <summary>
		/// The child test here uses only HatKinderFreibetraege, without the tax-relevant children
		/// fallback that the partner version adds. Passing false means class VI is always included.
		/// </summary>
		public List<BT_ST_Lohnsteuerklasse> ErlaubteLohnsteuerklassenKunde()
		{
			BT_Person person = KundeAlsPerson;
			bool kinderfreibetraege = HatKinderFreibetraege(person);
			return ErlaubteLohnsteuerklassen(person, EhegatteBzwLebenspartner, kinderfreibetraege, false);
		}

		/// <summary>
		/// True if any child is recorded for the person. Otherwise it is true only for a positive
		/// number of child allowances, so null or 0 gives false.
		/// </summary>
		private bool HatKinderFreibetraege(BT_Person _person)
		{
			bool kinderfreibetraege = Daten.GetKinder(_person.PartnerID).Any();
			if (!kinderfreibetraege)
			{
				decimal? anzahlKinderfreibetraege = _person.GetAnzahlKinderfreibetag();
				if (anzahlKinderfreibetraege != null && anzahlKinderfreibetraege > 0)
					kinderfreibetraege = true;
			}
			return kinderfreibetraege;
		}

		/// <summary>
		/// Returns an empty list when no spouse or partner is set.
		/// </summary>
		public List<BT_ST_Lohnsteuerklasse> ErlaubteLohnsteuerklassenPartner()
		{
			BT_Person partner = EhegatteBzwLebenspartner;
			if (partner != null)
			{
				bool kinderfreibetraege = HatKinderFreibetraege(partner);
				if (!kinderfreibetraege)
					kinderfreibetraege = GetSteuerlicheKinderZuPerson(DateTime.Today, partner.PartnerID, false, false).Any();
				return ErlaubteLohnsteuerklassen(partner, KundeAlsPerson, kinderfreibetraege, false);
			}

			return new List<BT_ST_Lohnsteuerklasse>();
		}

		/// <summary>
		/// A null _mitKindern passes the != false test, so class II is offered when the child
		/// status is unknown.
		/// </summary>
		public static List<BT_ST_Lohnsteuerklasse> ErlaubteLohnsteuerklassen(BT_Person _person, BT_Person _partner, bool? _mitKindern, bool _nurErstesArbeitsverhaeltnis)
		{
			List<BT_ST_Lohnsteuerklasse> ergebnis = new List<BT_ST_Lohnsteuerklasse>();
			// Classes are only offered for the monthly wage-tax view (Monatlich_8). Anything else, including missing
			// tax data, gives an empty list.
			if (_person == null || _person.Einkommenssteuer == null || _person.Einkommenssteuer.Betrachtungsweise != BT_ST_Zahlungsweise.Monatlich_8)
				return ergebnis;

			switch (_person.Familienstand)
			{
				case BT_ST_Familienstand.Verwitwet_4:
					ergebnis.Add(BT_ST_Lohnsteuerklasse.I);
					if (_mitKindern != false)
						ergebnis.Add(BT_ST_Lohnsteuerklasse.II);
					break;

				case BT_ST_Familienstand.Verheiratet_2:
				case BT_ST_Familienstand.EingetrageneLebensgemeinschaft_7:
					// If the partner is missing, has no tax data or is not employed, all three
					// joint classes are offered.
					if (_partner == null || _partner.Einkommenssteuer == null || !_partner.IstAngestellt())
					{
						ergebnis.Add(BT_ST_Lohnsteuerklasse.III);
						ergebnis.Add(BT_ST_Lohnsteuerklasse.V);
						ergebnis.Add(BT_ST_Lohnsteuerklasse.IV);
					}
					else
					{
						if ((_partner.Einkommenssteuer.Lohnsteuerklasse != BT_ST_Lohnsteuerklasse.III) &&
							(_partner.Einkommenssteuer.Lohnsteuerklasse != BT_ST_Lohnsteuerklasse.V))
							ergebnis.Add(BT_ST_Lohnsteuerklasse.III);
						if ((_partner.Einkommenssteuer.Lohnsteuerklasse != BT_ST_Lohnsteuerklasse.III) &&
							(_partner.Einkommenssteuer.Lohnsteuerklasse != BT_ST_Lohnsteuerklasse.IV))
							ergebnis.Add(BT_ST_Lohnsteuerklasse.V);
						if (_partner.Einkommenssteuer.Lohnsteuerklasse != BT_ST_Lohnsteuerklasse.V &&
							_partner.Einkommenssteuer.Lohnsteuerklasse != BT_ST_Lohnsteuerklasse.IV)
							ergebnis.Add(BT_ST_Lohnsteuerklasse.IV);
					}
					break;

				// Single persons get I, and II unless children are ruled out, plus the joint
				// classes under the same partner rule as married persons.
				case BT_ST_Familienstand.Ledig_1:
					ergebnis.Add(BT_ST_Lohnsteuerklasse.I);
					if (_mitKindern != false)
						ergebnis.Add(BT_ST_Lohnsteuerklasse.II);
					if (_partner == null || _partner.Einkommenssteuer == null || !_partner.IstAngestellt())
					{
						ergebnis.Add(BT_ST_Lohnsteuerklasse.III);
						ergebnis.Add(BT_ST_Lohnsteuerklasse.V);
						ergebnis.Add(BT_ST_Lohnsteuerklasse.IV);
					}
					else
					{
						if ((_partner.Einkommenssteuer.Lohnsteuerklasse != BT_ST_Lohnsteuerklasse.III) &&
							(_partner.Einkommenssteuer.Lohnsteuerklasse != BT_ST_Lohnsteuerklasse.V))
							ergebnis.Add(BT_ST_Lohnsteuerklasse.III);
						if ((_partner.Einkommenssteuer.Lohnsteuerklasse != BT_ST_Lohnsteuerklasse.III) && (_partner.Einkommenssteuer.Lohnsteuerklasse != BT_ST_Lohnsteuerklasse.IV))
							ergebnis.Add(BT_ST_Lohnsteuerklasse.V);
						if ((_partner.Einkommenssteuer.Lohnsteuerklasse != BT_ST_Lohnsteuerklasse.V) && (_partner.Einkommenssteuer.Lohnsteuerklasse != BT_ST_Lohnsteuerklasse.IV))
							ergebnis.Add(BT_ST_Lohnsteuerklasse.IV);
					}

					break;

				// Every other marital status gets I, II unless children are ruled out, and III, V
				// and IV without looking at the partner.
				default:
					ergebnis.Add(BT_ST_Lohnsteuerklasse.I);
					if (_mitKindern != false)
						ergebnis.Add(BT_ST_Lohnsteuerklasse.II);
					ergebnis.Add(BT_ST_Lohnsteuerklasse.III);
					ergebnis.Add(BT_ST_Lohnsteuerklasse.V);
					ergebnis.Add(BT_ST_Lohnsteuerklasse.IV);
					break;
			}


			// VI is appended last, and left out only when the caller restricts the result to the
			// first employment.
			if (!_nurErstesArbeitsverhaeltnis)
				ergebnis.Add(BT_ST_Lohnsteuerklasse.VI);
			return ergebnis;
		}
		#endregion
	}

    /// <summary>
    /// Immutable info object. It holds either a table choice or the tax-rate flag, and the
    /// factories below give null when there is nothing to show.
    /// </summary>
    public class BT_VeranlagungInfo: BT_InfoBasis
    {
        /// <summary>
        /// Null when the object stands for the tax-rate approximation.
        /// </summary>
        readonly BT_ST_Veranlagung? m_veranlagung;
        readonly bool m_steuersatzRechnung;

        private BT_VeranlagungInfo(string _text, BT_ST_Veranlagung? _veranlagung, bool _steuersatzRechnung) 
            : base(_text)
        {
            m_veranlagung = _veranlagung;
            m_steuersatzRechnung = _steuersatzRechnung;
        }

        public BT_ST_Veranlagung? Veranlagung
        {
            get
            {
                return m_veranlagung;
            }
        }

        public bool SteuersatzRechnung
        {
            get
            {
                return m_steuersatzRechnung;
            }
        }


        /// <summary>
        /// Only Grundtabelle and Splittingtabelle produce an object; null or any other value gives
        /// null.
        /// </summary>
        public static BT_VeranlagungInfo Create(BT_ST_Veranlagung? _veranlagung)
        {
            switch (_veranlagung)
            {
                case BT_ST_Veranlagung.Grundtabelle:
                    return new BT_VeranlagungInfo("Grundtabelle", _veranlagung, false);
                case BT_ST_Veranlagung.Splittingtabelle:
                    return new BT_VeranlagungInfo("Splittingtabelle", _veranlagung, false);
            }
            return null;
        }

        /// <summary>
        /// False gives null, so callers can pass a stored flag straight in.
        /// </summary>
        public static BT_VeranlagungInfo Create(bool _steuersatzRechnung)
        {
            if (!_steuersatzRechnung)
                return null;

            return new BT_VeranlagungInfo("Steuersatz", null, true);
        }

        /// <summary>
        /// Reads back the keys built by Liste. Null, empty or whitespace text gives null.
        /// </summary>
        public static BT_VeranlagungInfo Create(string _veranlagungText)
        {
            if (string.IsNullOrWhiteSpace(_veranlagungText))
                return null;

            // Tested before the enum names, so any text containing "Steuersatz" gives the rate
            // info.
            if (_veranlagungText.Contains("Steuersatz"))
                return Create(true);

            // The name must match exactly, including case. Parse runs only after this check has
            // found the name, so unknown text gives null instead of an exception.
            if (Enum.GetNames(typeof(BT_ST_Veranlagung)).Contains(_veranlagungText))
                return Create((BT_ST_Veranlagung)Enum.Parse(typeof(BT_ST_Veranlagung), _veranlagungText));           

            return null;
        }

        /// <summary>
        /// A table set on the person wins over the rate flag; a null person gives null.
        /// </summary>
        public static BT_VeranlagungInfo Create(BT_Person _person)
        {
            BT_ST_Veranlagung? veranlagung = _person == null ? null : _person.GetVeranlagung();
            if (veranlagung != null)
            {
                return Create(veranlagung);
            }
            if (_person != null && _person.Einkommenssteuer != null && _person.Einkommenssteuer.NaeherungsrechnungDurchSteuersatz == true)
            {
                return Create(true);
            }
            return null;
        }

        public static List<BT_AuswahlEintrag<string>> Liste(BT_Person person, bool mitSteuersatz)
        {
            List<BT_AuswahlEintrag<string>> ergebnis = new List<BT_AuswahlEintrag<string>>();
            // Entries are only built for the yearly income-tax view (Jaehrlich_1). Keys are enum names, or the text for the
            // tax rate entry, so Create(string) can read them back.
            if (person != null && person.Einkommenssteuer != null && person.Einkommenssteuer.Betrachtungsweise == BT_ST_Zahlungsweise.Jaehrlich_1)
            {
                ergebnis.Add(new BT_AuswahlEintrag<string>(BT_ST_Veranlagung.Grundtabelle.ToString(),
                    Create(BT_ST_Veranlagung.Grundtabelle).Text));
                // Splitting is also offered when the marital status is not set.
                if (person.Familienstand == null || person.IstVerheiratet() || person.IstInEingetragenerLebenspartnerschaft())
                {
                    ergebnis.Add(new BT_AuswahlEintrag<string>(BT_ST_Veranlagung.Splittingtabelle.ToString(),
                        Create(BT_ST_Veranlagung.Splittingtabelle).Text));
                }
                if (mitSteuersatz)
                {
                    BT_VeranlagungInfo steuersatz = Create(true);
                    // The tax-rate entry uses its text as both key and label, which is what
                    // Create(string) matches on.
                    ergebnis.Add(new BT_AuswahlEintrag<string>(steuersatz.Text, steuersatz.Text));
                }
            }

            return ergebnis;
        }
    }
}
