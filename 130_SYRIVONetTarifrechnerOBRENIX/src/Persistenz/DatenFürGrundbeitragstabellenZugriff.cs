using System;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Persistenz
{
	/// <summary>
	/// Beinhaltet alle für die Abfrage der Grundbeitragstabellen nötigen Daten.
	/// </summary>
	struct DatenFürGrundbeitragstabellenZugriff
	{
		private DateTime tarifgeneration;

		#region Öffentliche Eigenschaften

		public int Beitragsset { get; set; }

		public int Deckungsart { get; set; }

		public int KilometerklasseFürGrundbeitragsermittlung { get; set; }

		public int Konzerngesellschaft { get; set; }

		public int MerkmalFürGrundbeitragsermittlung { get; set; }

		public int RegionalklasseFürGrundbeitragsermittlung { get; set; }

		/// <summary>
		/// Tarifgeneration wird beim Setzen automatisch normalisiert. Lesen erfolgt vom internen DateTime-Field.
		/// </summary>
		public DateTime Tarifgeneration
		{
			get
			{
				return this.tarifgeneration;
			}

			set
			{
				this.tarifgeneration = value;
				// The value is overwritten with its normalised form, so the getter and the hash
				// only ever see normalised dates.
				this.tarifgeneration = Datumsnormalisierer.NormalisiereDatum(this.tarifgeneration);
			}
		}

		public int Tarifjahr { get; set; }

		public int Tarifvariante { get; set; }

		public int WagniskennzifferFürGrundbeitragsermittlung { get; set; }
		#endregion

		#region Methods

		public DatenFürGrundbeitragstabellenZugriff ErstelleKopie()
		{
			// All fields are value types, so this shallow copy shares nothing with the original.
			DatenFürGrundbeitragstabellenZugriff kopie = (DatenFürGrundbeitragstabellenZugriff)this.MemberwiseClone();
			return kopie;
		}

		/// <summary>
		/// Hashcode wird als string.format berechnet, da es bei Verwendung von Structs mit DateTime zu Overlflow-Error in DateTime-HashCode kommt.
		/// </summary>
		public override int GetHashCode()
		{
			// Field order and the fixed culture decide the hash, so changing either changes every
			// hash. The hyphens keep neighbouring numbers apart: 1 and 23 give "1-23", while 12
			// and 3 give "12-3".
			string stringRepräsentant = string.Format(AllgemeinesPrüfungsModul.Kultur, "{0}-{1}-{2}-{3}-{4}-{5}-{6}-{7}-{8}-{9}",
				this.Beitragsset,
				this.Tarifjahr,
				this.WagniskennzifferFürGrundbeitragsermittlung,
				this.Konzerngesellschaft,
				this.Deckungsart,
				this.Tarifvariante,
				this.Tarifgeneration,
				this.MerkmalFürGrundbeitragsermittlung,
				this.RegionalklasseFürGrundbeitragsermittlung,
				this.KilometerklasseFürGrundbeitragsermittlung);

			return stringRepräsentant.GetHashCode();
		}
		#endregion
	}
}
