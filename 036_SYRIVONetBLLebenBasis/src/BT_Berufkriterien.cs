/*
 * Builds occupation criteria from one fixed-width line of an occupation list. The list is unpacked
 * from an embedded zip resource and kept in BT_BerufeListeCache. Create finds the line whose name
 * field (characters 6 to 79) equals a given occupation name, and CreateBySchluessel finds the line
 * whose first six characters equal a given key. Both get the text through TryLiefereBerufeListe,
 * which fills the list cache on first use, then build an instance through the private constructor
 * and call Init. Init cuts the remaining fields at fixed offsets and turns codes into enums
 * through ParseAblehnung and ParseRisikogruppe.
 */
using System;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.Global.Logging;
using System.Linq;
using SYRIVO.Net.BL.LebenBasis.Properties;

namespace SYRIVO.Net.BL.LebenBasis
{
	/// <summary>
	/// The constructor is private, so instances come only from Create and CreateBySchluessel, which
	/// always run Init on the matched line before returning.
	/// </summary>
	public class BT_Berufkriterien
	{
        #region Properties

        /// <summary>
        /// Init always sets this from the first six characters of the line, even when a factory has
        /// already assigned it.
        /// </summary>
        public string Berufsschluessel { get; set; }
        /// <summary>
        /// Init does not read the name field; only the factories set this, from characters 6 to 79
        /// with trailing spaces and NUL characters removed.
        /// </summary>
        public string Berufsbezeichnung { get; set; }
        public BT_BuzAblehnung? Ablehnung { get; set; }
        /// <summary>
        /// Unlike most of the surcharge fields this one is not nullable, so an unparsable field
        /// leaves 0 here instead of null.
        /// </summary>
        public int HV_Zuschlag { get; set; }
        public BT_BuzAblehnung? BuzAblehnung { get; set; }
        public BT_BuzAblehnung? PrzAblehnung { get; set; }
        public BT_EnumBerufsgruppeBasis Berufsgruppe { get; set; }
        public int? BerufsgruppenAnpassung { get; set; }
        public int PrzBuzZuschlag { get; set; }
        /// <summary>
        /// For BuzMaxEndalter, BuzcMaxEndalter and EuzMaxEndalter, a stored 00 and an unparsable
        /// field both end as null.
        /// </summary>
        public int? BuzMaxEndalter { get; set; }
        public int? BuzcMaxEndalter { get; set; }
        public int? EuzMaxEndalter { get; set; }
        public int? BuzMaxRente { get; set; }
        public int? BuzcMaxRente { get; set; }
        public int? EuzMaxRente { get; set; }
        public int? UzZuschlag { get; set; }
        public BT_BuzAblehnung? BuzcAblehnung { get; set; }
        public int? BuzcZuschlag { get; set; }
        public BT_BuzAblehnung? EuzAblehnung { get; set; }
        public int? EuzZuschlag { get; set; }
        public int? KlauselSchluessel { get; set; }
        public int? KlauselSchluessel2 { get; set; }
        public BT_Klausel? Klausel { get; set; }
        public BT_ST_Risikogruppe? Risikogruppe { get; set; }
        public int? FragenbogenID { get; set; }
        public int? ClusterID { get; set; }
        public decimal? MaxBUZDynamik { get; set; }
        public int? BESON { get; set; }
        public BT_AnlagenZumAntrag? Formularnummer { get; set; }
        public string Formulartext { get; set; }
		public BT_BuzAblehnung? DDAblehnung { get; set; }
		#endregion

		#region Konstruktoren etc.

		private BT_Berufkriterien()
		{}

		/// <summary>
		/// Reads fixed offsets, so _daten must be at least 264 characters long (the last field
		/// starts at 254 and is 10 long); a shorter line makes Substring throw
		/// ArgumentOutOfRangeException. Integer fields use Int32.TryParse, which allows surrounding
		/// spaces, so ' 5' gives 5; a field that does not parse leaves its property at its default,
		/// 0 or null.
		/// </summary>
		private void Init(string _daten)
		{
            this.Berufsschluessel = _daten.Substring(0, 6);
			// The two-character codes at 106, 110, 112, 138, 155 and 252 all go through
			// ParseAblehnung.
			this.Ablehnung = ParseAblehnung(_daten.Substring(106, 02));

			int intWert;

			if (Int32.TryParse(_daten.Substring(108, 02), out intWert))
			{
				this.HV_Zuschlag = intWert;
			}

			this.BuzAblehnung = ParseAblehnung(_daten.Substring(110, 02));
			this.PrzAblehnung = ParseAblehnung(_daten.Substring(112, 02));

			// Berufsgruppe
			string berufsgruppeKodiert = _daten.Substring(114, 03);
			// Stays 0 when the three characters are not a number, which then falls into the
			// default case below.
			int berufsgruppeKodiertInt = 0;

			Int32.TryParse(berufsgruppeKodiert, out berufsgruppeKodiertInt);

			// Codes 1 to 11 map to the matching member; 0, blanks and any other number leave
			// Berufsgruppe null, e.g. '012' parses to 12 and gives null.
			switch (berufsgruppeKodiertInt)
			{
				case 1:
					this.Berufsgruppe = BT_EnumBerufsgruppeErweitert._1;
					break;

				case 2:
					this.Berufsgruppe = BT_EnumBerufsgruppeErweitert._2;
					break;

				case 3:
					this.Berufsgruppe = BT_EnumBerufsgruppeErweitert._3;
					break;

				case 4:
					this.Berufsgruppe = BT_EnumBerufsgruppeErweitert._4;
					break;

				case 5:
					this.Berufsgruppe = BT_EnumBerufsgruppeErweitert._5;
					break;

				case 6:
					this.Berufsgruppe = BT_EnumBerufsgruppeErweitert._6;
					break;

				case 7:
					this.Berufsgruppe = BT_EnumBerufsgruppeErweitert._7;
					break;

				case 8:
					this.Berufsgruppe = BT_EnumBerufsgruppeErweitert._8;
					break;

				case 9:
					this.Berufsgruppe = BT_EnumBerufsgruppeErweitert._9;
					break;

				case 10:
					this.Berufsgruppe = BT_EnumBerufsgruppeErweitert._10;
					break;

				case 11:
					this.Berufsgruppe = BT_EnumBerufsgruppeErweitert._11;
					break;

				default:
					this.Berufsgruppe = null;
					break;
			}

			if (Int32.TryParse(_daten.Substring(117, 3), out intWert))
			{
				this.PrzBuzZuschlag = intWert;
			}

			// BUZ Max-Endalter
			if (Int32.TryParse(_daten.Substring(123, 02), out intWert))
			{
				// A stored 00 becomes null rather than 0; the BUZC and EUZ end ages below follow
				// the same rule.
				if (intWert == 0)
				{
					this.BuzMaxEndalter = null;
				}
				else
				{
					this.BuzMaxEndalter = intWert;
				}
			}

			// BUZ Max-Rente
			if (Int32.TryParse(_daten.Substring(125, 10), out intWert))
			{
				this.BuzMaxRente = intWert;
			}

			// UZ-Zuschlag
			if (Int32.TryParse(_daten.Substring(135, 3), out intWert))
			{
				this.UzZuschlag = intWert;
			}

			this.BuzcAblehnung = ParseAblehnung(_daten.Substring(138, 02));

			// BUZC Zuschlag
			if (Int32.TryParse(_daten.Substring(140, 3), out intWert))
			{
				this.BuzcZuschlag = intWert;
			}

			// BUZC Max-Endalter
			if (Int32.TryParse(_daten.Substring(143, 02), out intWert))
			{
				if (intWert == 0)
				{
					this.BuzcMaxEndalter = null;
				}
				else
				{
					this.BuzcMaxEndalter = intWert;
				}
			}

			// BUZC Max-Rente
			if (Int32.TryParse(_daten.Substring(145, 10), out intWert))
			{
				this.BuzcMaxRente = intWert;
			}

			this.EuzAblehnung = ParseAblehnung(_daten.Substring(155, 02));

			// EUZ Zuschlag
			if (Int32.TryParse(_daten.Substring(157, 3), out intWert))
			{
				this.EuzZuschlag = intWert;
			}

			// EUZ Max-Endalter
			if (Int32.TryParse(_daten.Substring(160, 02), out intWert))
			{
				if (intWert == 0)
				{
					this.EuzMaxEndalter = null;
				}
				else
				{
					this.EuzMaxEndalter = intWert;
				}
			}

			// EUZ Max-Rente
			if (Int32.TryParse(_daten.Substring(162, 10), out intWert))
			{
				this.EuzMaxRente = intWert;
			}

            // Klauselschlüssel
            if (Int32.TryParse(_daten.Substring(172, 3), out intWert))
            {
                this.KlauselSchluessel = intWert;
            }

            // Risikogruppe
            this.Risikogruppe = ParseRisikogruppe(_daten.Substring(175, 1));

            // Fragebogen ID
            if (Int32.TryParse(_daten.Substring(176, 4), out intWert))
            {
                this.FragenbogenID = intWert;
            }

            // Cluster-ID
            if (Int32.TryParse(_daten.Substring(180, 10), out intWert))
            {
                this.ClusterID = intWert;
            }

            // Klauselschlüssel 2
            if (Int32.TryParse(_daten.Substring(190, 3), out intWert))
            {
                this.KlauselSchluessel2 = intWert;
            }

            // BESON
            if (Int32.TryParse(_daten.Substring(193, 4), out intWert))
            {
                this.BESON = intWert;
            }

            // Formularnummer
            BT_AnlagenZumAntrag formularPdf;
            // Enum.TryParse accepts a member name or integer text, and integer text succeeds even
            // when no member has that value; on failure Formularnummer stays null.
            if(Enum.TryParse<BT_AnlagenZumAntrag>(_daten.Substring(197, 9), out formularPdf))
            {
                this.Formularnummer = formularPdf;
            }
            
            // Formulartext
            this.Formulartext = _daten.Substring(201, 51).Trim();

            // DD Ablehnung
			this.DDAblehnung = ParseAblehnung(_daten.Substring(252, 2));

			// Max. BUZ-Dynamik
			decimal maxBuzDynamik;

			// decimal.TryParse uses the current culture here, so the decimal separator expected in
			// this field follows the thread culture.
			if (decimal.TryParse(_daten.Substring(254, 10), out maxBuzDynamik))
			{
				this.MaxBUZDynamik = maxBuzDynamik;
			}
		}

		/// <summary>
		/// Maps exact two-character codes only: '04' gives Zuschlag, while '4 ', two blanks or an
		/// unlisted code such as '02' give null.
		/// </summary>
		private static BT_BuzAblehnung? ParseAblehnung(string _s)
		{
			switch (_s)
			{
				case "01":
					return BT_BuzAblehnung.KeineAblehnung;
				case "03":
					return BT_BuzAblehnung.Klausel;
				case "04":
					return BT_BuzAblehnung.Zuschlag;
				case "06":
					return BT_BuzAblehnung.KlauselUndZuschlag;
				case "10":
					return BT_BuzAblehnung.Weiterleiten;
				case "11":
					return BT_BuzAblehnung.Fragebogen;
				case "12":
					return BT_BuzAblehnung.Arztbericht;
				case "20":
					return BT_BuzAblehnung.Ablehnen;
				case "60":
					return BT_BuzAblehnung.Nachfragen;
				default:
					return null;
			}
		}

		/// <summary>
		/// Compares case-sensitively, so only the upper-case letters A to D are recognised; lower
		/// case, other characters and blanks give null.
		/// </summary>
		private static BT_ST_Risikogruppe? ParseRisikogruppe(string _risikogruppe)
		{
			if (string.IsNullOrWhiteSpace(_risikogruppe))
			{
				return null;
			}

			// Risikogruppe -> Enumeration
			if (_risikogruppe == "A")
			{
				return SYRIVO.Net.DM.Zendelio.Leben.BT_ST_Risikogruppe.RisikogruppeA_A;
			}
			if (_risikogruppe == "B")
			{
				return SYRIVO.Net.DM.Zendelio.Leben.BT_ST_Risikogruppe.RisikogruppeB_B;
			}
			if (_risikogruppe == "C")
			{
				return SYRIVO.Net.DM.Zendelio.Leben.BT_ST_Risikogruppe.RisikogruppeC_C;
			}
			if (_risikogruppe == "D")
			{
				return SYRIVO.Net.DM.Zendelio.Leben.BT_ST_Risikogruppe.RisikogruppeD_D;
			}

			return null;
		}
		#endregion


		/// <summary>
		/// Matches the name ordinally and case-sensitively against each line, and the first
		/// matching line wins. Returns null for an empty name, when no list is available (after
		/// logging the message), or when no line matches. Exceptions from Init are not caught in
		/// this method.
		/// </summary>
		public static BT_Berufkriterien Create(string _beruf)
		{
			string berufeListe = string.Empty;
			string meldung = string.Empty;

			if (string.IsNullOrEmpty(_beruf))
			{
				return null;
			}

            if (!TryLiefereBerufeListe(out berufeListe,out meldung))
            {
                Log4BT.Fehler(BT_LogBereich.Allgemein, meldung);

                return null;
            }

            if (string.IsNullOrEmpty(berufeListe))
			{
				return null;
			}

            string[] zeilen = berufeListe.Split('\n');

			string zeile = "";

			string berufsbezeichung = "";
			char[] charsToTrim = new[] { ' ', '\0' };

			foreach (string word in zeilen)
			{
				// Lines shorter than 80 characters cannot hold the whole name field and are
				// skipped.
				if (word.Length>=80)
				{
					// Berufsbezeichnung
					berufsbezeichung = word.Substring(6, 74);
					// Only trailing padding is removed, so any leading spaces in the field must
					// also be present in _beruf for a match.
					berufsbezeichung = berufsbezeichung.TrimEnd(charsToTrim);

                    if (berufsbezeichung.Length > 0 && berufsbezeichung.Equals(_beruf))
                    {
                        zeile = word;
                        break;
                    }
				}
			}

			if (string.IsNullOrEmpty(zeile))
			{
				return null;
			}

			// Berufsbezeichnung is set here because Init never reads the name field.
			BT_Berufkriterien berufkriterien = new BT_Berufkriterien()
												{
													Berufsbezeichnung = berufsbezeichung
												};

			berufkriterien.Init(zeile);

			return berufkriterien;
		}


        /// <summary>
        /// Takes the list text from BT_BerufeListeCache and, if that is empty, unpacks the embedded
        /// LVBerufe zip as UTF-8 and stores the result in that cache. Returns true only for
        /// non-empty text. meldung receives the exception message only when something throws, so on
        /// a plain false it stays empty.
        /// </summary>
        private static bool TryLiefereBerufeListe(out string berufeListe, out string meldung)
        {
		    berufeListe = string.Empty;
            meldung = string.Empty;

            try
            {
                berufeListe = BT_BerufeListeCache.AusCache();

                if (string.IsNullOrEmpty(berufeListe))
                {
                    string decodedZip = BT_AllgemeineFunktionen.EntpackenZip(Resources.LVBerufe, System.Text.Encoding.UTF8, Basis.Druck.PdfHelfer.BtpdfPasswort);

                    berufeListe = decodedZip;

                    BT_BerufeListeCache.Add(berufeListe);
                }

                if (!string.IsNullOrEmpty(berufeListe))
                {
                    {
                        return true;
                    }
                }

                return false;
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Allgemein, ex);
                meldung = ex.Message;


                return false;
            }
        }

        /// <summary>
        /// Looks a line up by its six-character key at the start of the line; keys of any other
        /// length give null at once. Any exception, for example from Init on a line shorter than
        /// 264 characters, is logged and turned into null.
        /// </summary>
        public static BT_Berufkriterien CreateBySchluessel(string _schluessel)
        {
            try
            {
                string zeile = string.Empty;
                string berufsschluessel = string.Empty;
                string berufsbezeichung = string.Empty;
                char[] charsToTrim = new[] { ' ', '\0' };
                string berufeListe = string.Empty;
                string meldung = string.Empty;

                if (string.IsNullOrEmpty(_schluessel))
                {
                    return null;
                }

                if (_schluessel.Length != 6)
                {
                    return null;
                }

                if (!TryLiefereBerufeListe(out berufeListe, out meldung))
                {
                    Log4BT.Fehler(BT_LogBereich.Allgemein, meldung);

                    return null;
                }

                if (string.IsNullOrEmpty(berufeListe))
                {
                    return null;
                }

                var zeilen = berufeListe.Split('\n');

                // This check looks for the key anywhere in a line, but only the exact match on the
                // first six characters below decides which line is used.
                if (zeilen.Any(item => item.Contains(_schluessel)))
                {
                    var word = zeilen.Where(_word => _word.Substring(0, 6).Equals(_schluessel)).FirstOrDefault();

                    if (!string.IsNullOrEmpty(word))
                    {
                        if (word.Length > 6)
                        {
                            berufsschluessel = word.Substring(0, 6).TrimEnd(charsToTrim);
                            // The name is read only when the line is longer than 80 characters;
                            // otherwise Berufsbezeichnung stays empty.
                            if (word.Length > 80)
                            {
                                berufsbezeichung = word.Substring(6, 74).TrimEnd(charsToTrim);
                            }
                        }

                        zeile = word;
                    }

                    if (!string.IsNullOrEmpty(zeile))
                    {
                        BT_Berufkriterien berufkriterien = new BT_Berufkriterien()
                        {
                            Berufsschluessel = berufsschluessel,
                            Berufsbezeichnung = berufsbezeichung
                        };

                        // Init assigns Berufsschluessel again from the same six characters,
                        // without the trim applied above.
                        berufkriterien.Init(zeile);

                        return berufkriterien;
                    }

                    return null;
                }

                return null;
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Allgemein, ex);

                return null;
            }
            
        }
    }
}
