/*
 * Bundles the five keys of a control-table lookup, and derives a hash from one culture-fixed
 * string built from them.
 */
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Persistenz
{
	/// <summary>
	/// Beinhaltet alle für die Abfrage der Steuerungstabellen nötigen Daten.
	/// </summary>
	struct DatenFürSteuerungstabellenZugriff
	{
		#region Öffentliche Eigenschaften

		public byte Beitragsset { get; set; }

		public string Fahrzeugart { get; set; }

		public string Fahrzeugverwendung { get; set; }

		public int Gruppe { get; set; }

		public int Tarifjahr { get; set; }
		#endregion

		#region Methods

		public DatenFürSteuerungstabellenZugriff ErstelleKopie()
		{
			// MemberwiseClone boxes the struct and returns a shallow copy, which the cast unboxes;
			// both string fields keep pointing to the same string instances.
			DatenFürSteuerungstabellenZugriff kopie = (DatenFürSteuerungstabellenZugriff)this.MemberwiseClone();
			return kopie;
		}

		/// <summary>
		/// Hashcode wird als string.format berechnet.
		/// </summary>
		public override int GetHashCode()
		{
			// The keys are joined by hyphens in this fixed order, so Tarifjahr 2020, Gruppe 1,
			// Beitragsset 3, Fahrzeugart "A" and Fahrzeugverwendung "B" give "2020-1-3-A-B"; a
			// null string adds nothing between its hyphens.
			string stringRepräsentant = string.Format(AllgemeinesPrüfungsModul.Kultur, "{0}-{1}-{2}-{3}-{4}",
				this.Tarifjahr,
				this.Gruppe,
				this.Beitragsset,
				this.Fahrzeugart,
				this.Fahrzeugverwendung);

			return stringRepräsentant.GetHashCode();
		}
		#endregion
	}
}
