/*
 * Extension methods on the domain types used here. They check whether a person is an adult, look
 * up a person's gender text, and find an intermediary's partner record. Others set nationality or
 * country from a country code string, or read a document ID from the start of a file name. The age
 * methods return either a BT_Dauer from a shared helper or a (years, months, days) tuple worked
 * out step by step. The rest get or set a nullable flag on an existing contract.
 */
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;

using System;

using SYRIVO.Net.DM.Schnittstelle;

using System.Linq;


using SYRIVO.Net.DM.Bipro;

using SYRIVO.Net.DM.Bipro.Allgemein;



namespace SYRIVO.Net.BL.Basis
{
	/// <summary>
	/// enthält alle DM-Erweiterungen
	/// </summary>
	public static class BT_DMErweiterungen
	{
		/// <summary>
		/// gibt zurück, ob die Person volljährig ist
		/// </summary>
		/// <param name="_person"></param>
		/// <returns></returns>
		public static bool IstVolljaehrig(this BT_Person _person)
		{
			// A null person throws here, whereas the setters below return silently on null.
			if (_person == null)
				throw new ArgumentNullException("_person", "PersonErweiterungen: IstVolljaehrig");

			// A missing birth date counts as not adult instead of raising an error.
			if (_person.Geburtsdatum_DateTime == null)
				return false;

			if (_person.Lebensalter() < 18)
				return false;

			return true;
		}

		//öffentliche Methoden

		/// <summary>
		/// gibt die Geschlechtsbezeichnung zurück
		/// </summary>
		/// <param name="_person"></param>
		/// <returns></returns>
		public static string GetGeschlechtText(this BT_Person _person)
		{
			if (_person != null && _person.Geschlecht != null)
			{
				// Returns the text of the first list entry whose key matches the gender value, or
				// null if no entry matches.
				return BT_Auswahllisten.GeschlechterMitEnum
					.Where(_eintrag1 => _eintrag1.Schluessel == _person.Geschlecht.Value)
					.Select(_eintrag2 => _eintrag2.Wert).FirstOrDefault();
			}
			else return null;
		}

		public static BT_Partner VermittlerAlsPartner(this BT_TAA _gevo, int _index)
		{
			// An index past the end of Vermittler returns null. For example, with Count 2 and
			// index 2, the check 2 < 3 holds.
			if (_gevo.Vermittler.Count < _index + 1)
				return null;

			// SingleOrDefault returns null if no partner has that ID and throws if more than one
			// does.
			return _gevo.Partner.SingleOrDefault(_partner => _partner.PartnerID == _gevo.Vermittler[_index].PartnerID);
		}

		public static void SetStaatsangehoerigkeit(this BT_Person _person, string _nation)
		{
			if (_person == null)
				return;

			// Converts the country code string into the enum value stored on the person.
			_person.Staatsangehoerigkeit = BT_LandInfo.LaenderKuerzelToEnum(_nation);
		}

		public static void SetLand(this BT_Adresse _adresse, string _nation)
		{
			if (_adresse == null)
				return;

			_adresse.Land = BT_LandInfo.LaenderKuerzelToEnum(_nation);
		}

		/// <summary>
		/// Gibt die ID eines Dokuments aus dem Feld "Dateiname" zurück (für Dokumente im Formular-Container im TAA)
		/// </summary>
		/// <param name="_datei"></param>
		/// <returns></returns>
		public static string GetDokumentIdAusFormular(this BT_Datei _datei)
		{
			if (string.IsNullOrEmpty(_datei.Dateiname))
				return string.Empty;

			// For "4711 - Antrag.pdf" the separator is at position 4, so "4711" is returned. A
			// separator at position 0, or none at all, gives an empty string.
			int _index = _datei.Dateiname.IndexOf(" - ");
			if (_index > 0)
				return _datei.Dateiname.Substring(0, _index);

			return string.Empty;
		}

        public static BT_Dauer GetAlterDerPersonZumDatum(this BT_Person person, DateTime? _bezugsDatum)
        {
            // Stays null unless the person, the birth date and the reference date are all present.
            BT_Dauer dauer = null;

            if (person != null)
            {
                if (person.Geburtsdatum_DateTime != null && _bezugsDatum != null)
                    return BT_AllgemeineFunktionen.BerechneDatumswerte(person.Geburtsdatum_DateTime, _bezugsDatum);
            }

            return dauer;
        }

        public static Tuple<int, int, int> GetAlterPersonBeiDatum(this BT_Person person, DateTime? datumZeitpunkt)
        {
            // Prüfung der Input-Parameter
            if (!person.Geburtsdatum_DateTime.HasValue || !datumZeitpunkt.HasValue)
                return null;

            // das Geburtsdatum der Person
            var geburtsdatum = person.Geburtsdatum_DateTime.Value.Date;

            // der Zeitpunkt
            DateTime zeitpunkt = datumZeitpunkt.Value.Date;

            // Zeitpunkt vor Geburtsdatum Fehler
            if (geburtsdatum > zeitpunkt)
                throw new ArgumentException("Das Geburtsdatum der Person liegt nach dem angegebenen Zeitpunkt.");


            // Alter in Jahren
            var jahre = zeitpunkt.Year - geburtsdatum.Year;
            var monate = 0;
            var tage = 0;

            // If the birthday in the reference year has not yet been reached, the plain year
            // difference is one too high. For example, born on the 15th and referenced on the 10th
            // of the same month 24 years later, 24 becomes 23.
            if (zeitpunkt < geburtsdatum.AddYears(jahre))
                jahre--;

            geburtsdatum = geburtsdatum.AddYears(jahre);

            // Alter in Monaten
            if (geburtsdatum.Year == zeitpunkt.Year)
            {
                monate = zeitpunkt.Month - geburtsdatum.Month;
            }
            else
            {
                // After the year step, the shifted birth date is less than a year before the
                // reference. So if the years differ, the month count wraps: birth month 11 and
                // reference month 2 give 12 - 11 + 2 = 3.
                monate = 12 - geburtsdatum.Month + zeitpunkt.Month;
            }

            // AddMonths clamps the day to the end of shorter months, and a day of month not yet
            // reached drops one month.
            if (zeitpunkt < geburtsdatum.AddMonths(monate))
                monate--;

            geburtsdatum = geburtsdatum.AddMonths(monate);

            // Alter in Tagen
            tage = (zeitpunkt - geburtsdatum).Days;

            // Tuple order is years, months, then the leftover days.
            return new Tuple<int, int, int>(jahre, monate, tage);
        }


        /// <summary>
        /// Returns null instead of throwing when the birth date lies after the reference date;
        /// person itself must not be null.
        /// </summary>
        public static Tuple<int, int, int> TryGetAlterPersonBeiDatum(this BT_Person person, DateTime? datumZeitpunkt)
        {
            // Prüfung der Input-Parameter
            if (!person.Geburtsdatum_DateTime.HasValue || !datumZeitpunkt.HasValue || person.Geburtsdatum_DateTime.Value.Date > datumZeitpunkt.Value.Date)
                return null;

            return GetAlterPersonBeiDatum(person, datumZeitpunkt);
        }

        /// <summary>
        /// Wird der bestehende Vertrag im Konzern (Evrador/Dranetra) geführt?
        /// </summary>
        public static bool? IstBeiEvradorDranetra(this SYRIVO.Net.DM.Bipro.Analyse.BT_BestehenderVertrag _vertrag)
        {
            // Passes the nullable flag through unchanged, so an unset value stays null.
            return _vertrag.BeiEvradorDranetra;
        }

        /// <summary>
        /// Kennzeichnet, ob der bestehende Vertrag im Konzern (Evrador/Dranetra) geführt wird.
        /// </summary>
        public static void SetBeiEvradorDranetra(this SYRIVO.Net.DM.Bipro.Analyse.BT_BestehenderVertrag _vertrag, bool? _beiEvradorDranetra)
        {
            _vertrag.BeiEvradorDranetra = _beiEvradorDranetra;
        }
    }
}
