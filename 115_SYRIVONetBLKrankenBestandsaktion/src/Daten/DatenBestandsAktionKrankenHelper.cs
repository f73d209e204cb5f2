/*
 * Wraps one DatenBestandsAktionKranken record and converts its raw CSV fields into values for
 * partner, address, partner-extension and intermediary objects. Nearly every text value is passed
 * through KrankenDatenUtil.GetGültigenWert, together with the target property name and type. The
 * combined street field is split by two regular expressions, and the contract number decides
 * whether the customer counts as existing.
 */
using System;
using System.Text.RegularExpressions;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.BL.KrankenBestandsaktion.Daten
{
	internal sealed class DatenBestandsAktionKrankenHelper
	{
		#region Felder

		/// <summary>
		/// All getters read from this record. It is set once in the constructor and never replaced.
		/// </summary>
		private readonly DatenBestandsAktionKranken _kundenDaten;

		#endregion

		public DatenBestandsAktionKrankenHelper(DatenBestandsAktionKranken kundenDaten)
		{
			// Rejecting null here lets every getter dereference _kundenDaten without further
			// checks.
			if(kundenDaten == null) { throw new ArgumentNullException("kundenDaten"); }
			this._kundenDaten = kundenDaten;
		}

		#region Methoden

		#region Partner

		public BT_ST_Anredeschluessel? GetAnrede() { return _kundenDaten.Anrede; }

		public DateTime? GetGeburtsdatum() { return _kundenDaten.Geburtsdatum; }

		/// <summary>
		/// Gender is not a CSV column. It is derived solely from the Anrede value.
		/// </summary>
		public BT_ST_Geschlecht? GetGeschlecht() { return KrankenDatenUtil.GetGeschlecht(GetAnrede()); }

		public string GetName() { return KrankenDatenUtil.GetGültigenWert(nameof(BT_Person.Name), typeof(BT_Person), _kundenDaten.Name); }

		public string GetVorname() { return KrankenDatenUtil.GetGültigenWert(nameof(BT_Person.Vorname), typeof(BT_Person), _kundenDaten.Vorname); }
		#endregion

		#region BT_Partneranschrift

		private string GetStraße()
		{
			// This takes the leading run of letters, umlauts, ß, slash, dot, hyphen and space. For
			// "Hauptstr. 12a" it yields "Hauptstr."; if the text starts with a digit, it yields
			// "". A null Strasse becomes "".
			var straße = Regex.Match(_kundenDaten.Strasse ?? string.Empty, "^[a-zA-ZäöüÄÖÜß\\/\\.\\- ]+").ToString().Trim();
			return KrankenDatenUtil.GetGültigenWert(nameof(BT_Adresse.Strasse), typeof(BT_Adresse), straße);
		}

		private string GetHausnummer()
		{
			// This matches from the first digit to the end of the text. "Hauptstr. 12a" yields
			// "12a", and "Weg 1 Haus 2" yields "1 Haus 2".
			var hausnummer = Regex.Match(_kundenDaten.Strasse ?? string.Empty, "\\d+.*$").ToString().Trim();
			return KrankenDatenUtil.GetGültigenWert(nameof(BT_Adresse.Hausnummer), typeof(BT_Adresse), hausnummer);
		}

		private string GetPostleitzahl() { return KrankenDatenUtil.GetGültigenWert(nameof(BT_Adresse.Postleitzahl), typeof(BT_Adresse), _kundenDaten.Plz); }

		private string GetOrt() { return KrankenDatenUtil.GetGültigenWert(nameof(BT_Adresse.Ort), typeof(BT_Adresse), _kundenDaten.Ort); }

		public BT_Partneranschrift GetPartneranschrift()
		{
			// The address type is fixed to Privatanschrift whatever the input holds.
			return new BT_Partneranschrift{
				Strasse = GetStraße(),
				Hausnummer = GetHausnummer(),
				Postleitzahl = GetPostleitzahl(),
				Ort = GetOrt(),
				ArtID = BT_ST_Anschriftart.Privatanschrift
			};
		}
		#endregion

		#region Partner_Erweiterung

		public bool? GetBereitsKunde()
		{
			// This returns either true or null and never false, so callers comparing with == true
			// treat blank input as unknown.
			if(!string.IsNullOrWhiteSpace(_kundenDaten.Vertragsnummer)) { return true; }
			return null;
		}

		public BT_List<string> GetVertragsnummer()
		{
			if(GetBereitsKunde() == true)
			{
				var vertragsnummer = new BT_List<string>();
				// The property name is passed as the literal "Vertragsnummer" rather than through
				// nameof, unlike the other lookups here.
				vertragsnummer.Add(KrankenDatenUtil.GetGültigenWert("Vertragsnummer", typeof(BT_PartnerErweiterung), _kundenDaten.Vertragsnummer));
				return vertragsnummer;
			}
			return null;
		}
		#endregion

		#region Vermittler

		/// <summary>
		/// The agency name is checked against BT_Partner.Name, the same property name used for a
		/// person's name but on a different type.
		/// </summary>
		public string GetAgenturname() { return KrankenDatenUtil.GetGültigenWert(nameof(BT_Partner.Name), typeof(BT_Partner), _kundenDaten.Agenturname); }

		public string GetAbschlussstelle() { return KrankenDatenUtil.GetGültigenWert(nameof(BT_Vermittler.VermittlernummerVU), typeof(BT_Vermittler), _kundenDaten.Abschlussstelle); }

		public string GetInkassostelle() { return KrankenDatenUtil.GetGültigenWert(nameof(BT_Niederlassungsdaten.Inkasso), typeof(BT_Niederlassungsdaten), _kundenDaten.Inkassostelle); }

		public string GetBetreuungsstelle() { return KrankenDatenUtil.GetGültigenWert(nameof(BT_Niederlassungsdaten.Betreuung), typeof(BT_Niederlassungsdaten), _kundenDaten.Betreuungsstelle); }
		#endregion
		#endregion
	}
}
