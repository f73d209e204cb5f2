using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Caching;
using System.Text;
using SYRIVO.Net.BL.AntragKranken.NormRisk;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.KrankenBasis.Auswahllisten;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.Global.Logging;

namespace SYRIVO.Net.BL.KrankenBasis.Berufskriterien
{
	public partial class BT_Berufkriterien : BT_KrankenBasis
	{
		/// <summary>
		/// Each member's position in this enum is the index of its value in WerteListe, because
		/// InitEnumListe builds EnumListe from Enum.GetValues in declaration order. Inserting,
		/// removing or reordering a member shifts every later value and breaks both
		/// InitialisiereWerteListe and the rows of the occupation table.
		/// </summary>
		public enum ZugriffEnum
		{
			// Grunddaten
			Berufsbezeichnung,
			Berufsschlüssel,
			BerufVersicherbar,

			// TS 1
			TS1_Versicherbar,
			// TS 1 Vollversicherung Alleinversicherbar bis
			TS1_AlleinVersicherbarOhneMitarbeiter,
			TS1_AlleinVersicherbarMitMitarbeiter,
			TS1_AlleinVersicherbarNeugruendungOhneMitarbeiter,
			TS1_AlleinVersicherbarNeugruendungMitMitarbeiter,
			// TS 1 Vollversicherung Höchstsatz
			TS1_HoechstVollOhneMitarbeiter,
			TS1_HoechstVollMitMitarbeiter,
			TS1_HoechstVollNeugruendungOhneMitarbeiter,
			TS1_HoechstVollNeugruendungMitMitarbeiter,
			// TS 1 Zusatzversicherung Höchstsatz
			TS1_HoechstZusatzOhneMitarbeiter,
			TS1_HoechstZusatzMitMitarbeiter,
			TS1_HoechstZusatzNeugruendungOhneMitarbeiter,
			TS1_HoechstZusatzNeugruendungMitMitarbeiter,
			// TS 2
			TS2_Versicherbar,
			// TS 2 Vollversicherung immer Alleinversicherbar bis
			TS2_AlleinVersicherbarOhneMitarbeiter,
			TS2_AlleinVersicherbarMitMitarbeiter,
			TS2_AlleinVersicherbarNeugruendungOhneMitarbeiter,
			TS2_AlleinVersicherbarNeugruendungMitMitarbeiter,
			// TS 2 Zuschlag
			TS2_Zuschlag,
			// TS 2 Vollversicherung Höchstsatz
			TS2_HoechstVollOhneMitarbeiter,
			TS2_HoechstVollMitMitarbeiter,
			TS2_HoechstVollNeugruendungOhneMitarbeiter,
			TS2_HoechstVollNeugruendungMitMitarbeiter,
			// TS 2 Zusatzversicherung Höchstsatz
			TS2_HoechstZusatzOhneMitarbeiter,
			TS2_HoechstZusatzMitMitarbeiter,
			TS2_HoechstZusatzNeugruendungOhneMitarbeiter,
			TS2_HoechstZusatzNeugruendungMitMitarbeiter,
			// TS 3
			TS3_Versicherbar,
			// TS 3 Vollversicherung immer Alleinversicherbar bis
			TS3_AlleinVersicherbarOhneMitarbeiter,
			TS3_AlleinVersicherbarMitMitarbeiter,
			TS3_AlleinVersicherbarNeugruendungOhneMitarbeiter,
			TS3_AlleinVersicherbarNeugruendungMitMitarbeiter,
			// TS 3 Zuschlag
			TS3_Zuschlag,
			// TS 3 Vollversicherung Höchstsatz
			TS3_HoechstVollOhneMitarbeiter,
			TS3_HoechstVollMitMitarbeiter,
			TS3_HoechstVollNeugruendungOhneMitarbeiter,
			TS3_HoechstVollNeugruendungMitMitarbeiter,
			// TS 3 Zusatzversicherung Höchstsatz
			TS3_HoechstZusatzOhneMitarbeiter,
			TS3_HoechstZusatzMitMitarbeiter,
			TS3_HoechstZusatzNeugruendungOhneMitarbeiter,
			TS3_HoechstZusatzNeugruendungMitMitarbeiter,
			// TS 4
			TS4_Versicherbar,
			// TS 4 Vollversicherung Alleinversicherbar bis
			TS4_AlleinVersicherbarOhneMitarbeiter,
			TS4_AlleinVersicherbarMitMitarbeiter,
			TS4_AlleinVersicherbarNeugruendungOhneMitarbeiter,
			TS4_AlleinVersicherbarNeugruendungMitMitarbeiter,
			// TS 4 Zuschlag
			TS4_Zuschlag,
			// TS 4 Vollversicherung Höchstsatz
			TS4_HoechstVollOhneMitarbeiter,
			TS4_HoechstVollMitMitarbeiter,
			TS4_HoechstVollNeugruendungOhneMitarbeiter,
			TS4_HoechstVollNeugruendungMitMitarbeiter,
			// TS 4 Zusatzversicherung Höchstsatz
			TS4_HoechstZusatzOhneMitarbeiter,
			TS4_HoechstZusatzMitMitarbeiter,
			TS4_HoechstZusatzNeugruendungOhneMitarbeiter,
			TS4_HoechstZusatzNeugruendungMitMitarbeiter,
			// TS 6
			TS6_Versicherbar,
			// TS 6 Vollversicherung Alleinversicherbar bis
			TS6_AlleinVersicherbarOhneMitarbeiter,
			TS6_AlleinVersicherbarMitMitarbeiter,
			TS6_AlleinVersicherbarNeugruendungOhneMitarbeiter,
			TS6_AlleinVersicherbarNeugruendungMitMitarbeiter,
			// TS 6 Zuschlag
			TS6_Zuschlag,
			// TS 6 Vollversicherung Höchstsatz
			TS6_HoechstVollOhneMitarbeiter,
			TS6_HoechstVollMitMitarbeiter,
			TS6_HoechstVollNeugruendungOhneMitarbeiter,
			TS6_HoechstVollNeugruendungMitMitarbeiter,
			// TS 6 Zusatzversicherung Höchstsatz
			TS6_HoechstZusatzOhneMitarbeiter,
			TS6_HoechstZusatzMitMitarbeiter,
			TS6_HoechstZusatzNeugruendungOhneMitarbeiter,
			TS6_HoechstZusatzNeugruendungMitMitarbeiter,

			// Kombinationen von TS-Tarifen
			// TS 1 + TS 4
			// TS 1 + TS 4 Vollversicherung Höchstsatz
			TS1_TS4_HoechstVollOhneMitarbeiter,
			TS1_TS4_HoechstVollMitMitarbeiter,
			TS1_TS4_HoechstVollNeugruendungOhneMitarbeiter,
			TS1_TS4_HoechstVollNeugruendungMitMitarbeiter,
			// TS 1 + TS 4 Zusatzversicherung Höchstsatz
			TS1_TS4_HoechstZusatzOhneMitarbeiter,
			TS1_TS4_HoechstZusatzMitMitarbeiter,
			TS1_TS4_HoechstZusatzNeugruendungOhneMitarbeiter,
			TS1_TS4_HoechstZusatzNeugruendungMitMitarbeiter,
			// TS 1 + TS 6
			// TS 1 + TS 6 Vollversicherung Höchstsatz
			TS1_TS6_HoechstVollOhneMitarbeiter,
			TS1_TS6_HoechstVollMitMitarbeiter,
			TS1_TS6_HoechstVollNeugruendungOhneMitarbeiter,
			TS1_TS6_HoechstVollNeugruendungMitMitarbeiter,
			// TS 1 + TS 6 Zusatzversicherung Höchstsatz
			TS1_TS6_HoechstZusatzOhneMitarbeiter,
			TS1_TS6_HoechstZusatzMitMitarbeiter,
			TS1_TS6_HoechstZusatzNeugruendungOhneMitarbeiter,
			TS1_TS6_HoechstZusatzNeugruendungMitMitarbeiter,


			// TA (Arbeitgeberfinanziertes Krankengeld)
			// TA 6
			TA6_Versicherbar,
			// TA 6 Mindestsatz ZALRORIX
			TA6_Mindestsatz_ZALRORIX,
			// TA 6 Höchstsatz ZALRORIX
			TA6_Hoechstsatz_ZALRORIX,
			// TA 6 Einkommensgrenze ZALRORIX
			TA6_Einkommensgrenze_ZALRORIX,
			// TA 6 Mindestsatz Voll
			TA6_Mindestsatz_Voll,
			// TA 6 Höchstsatz Voll
			TA6_Hoechstsatz_Voll,
			// TA 6 Einkommensgrenze Voll
			TA6_Einkommensgrenze_Voll,
			// TA 13
			TA13_Versicherbar,
			// TA 13 Mindestsatz ZALRORIX
			TA13_Mindestsatz_ZALRORIX,
			// TA 13 Höchstsatz ZALRORIX
			TA13_Hoechstsatz_ZALRORIX,
			// TA 13 Einkommensgrenze ZALRORIX
			TA13_Einkommensgrenze_ZALRORIX,
			// TA 13 Mindestsatz Voll
			TA13_Mindestsatz_Voll,
			// TA 13 Höchstsatz Voll
			TA13_Hoechstsatz_Voll,
			// TA 13 Einkommensgrenze Voll
			TA13_Einkommensgrenze_Voll,
			// TA 26
			TA26_Versicherbar,
			// TA 26 Mindestsatz ZALRORIX
			TA26_Mindestsatz_ZALRORIX,
			// TA 26 Höchstsatz ZALRORIX
			TA26_Hoechstsatz_ZALRORIX,
			// TA 26 Einkommensgrenze ZALRORIX
			TA26_Einkommensgrenze_ZALRORIX,
			// TA 26 Mindestsatz Voll
			TA26_Mindestsatz_Voll,
			// TA 26 Höchstsatz Voll
			TA26_Hoechstsatz_Voll,
			// TA 26 Einkommensgrenze Voll
			TA26_Einkommensgrenze_Voll,
			// TA 52
			TA52_Versicherbar,
			// TA 52 Mindestsatz ZALRORIX
			TA52_Mindestsatz_ZALRORIX,
			// TA 52 Höchstsatz ZALRORIX
			TA52_Hoechstsatz_ZALRORIX,
			// TA 52 Einkommensgrenze ZALRORIX
			TA52_Einkommensgrenze_ZALRORIX,
			// TA 52 Mindestsatz Voll
			TA52_Mindestsatz_Voll,
			// TA 52 Höchstsatz Voll
			TA52_Hoechstsatz_Voll,
			// TA 52 Einkommensgrenze Voll
			TA52_Einkommensgrenze_Voll,
			// TA 6 + TA 52 gemischt
			// TA 6 + TA 52 Höchstsatz ZALRORIX
			TA6_TA52_Hoechstsatz_ZALRORIX,
			// TA 6 + TA 52 Höchstsatz Voll
			TA6_TA52_Hoechstsatz_Voll,

			// TF (Grundfähigkeiten)
			// TF 3
			TF3_Versicherbar,
			// TF 3 Vollversicherung Alleinversicherbar bis
			TF3_AlleinVersicherbarOhneMitarbeiter,
			TF3_AlleinVersicherbarMitMitarbeiter,
			TF3_AlleinVersicherbarNeugruendungOhneMitarbeiter,
			TF3_AlleinVersicherbarNeugruendungMitMitarbeiter,
			// TF 3 Zuschlag
			TF3_Zuschlag,
			// TF 3 Vollversicherung Höchstsatz
			TF3_HoechstVollOhneMitarbeiter,
			TF3_HoechstVollMitMitarbeiter,
			TF3_HoechstVollNeugruendungOhneMitarbeiter,
			TF3_HoechstVollNeugruendungMitMitarbeiter,
			// TF 3 Zusatzversicherung Höchstsatz
			TF3_HoechstZusatzOhneMitarbeiter,
			TF3_HoechstZusatzMitMitarbeiter,
			TF3_HoechstZusatzNeugruendungOhneMitarbeiter,
			TF3_HoechstZusatzNeugruendungMitMitarbeiter,
			// TF 6
			TF6_Versicherbar,
			// TF 6 Vollversicherung Alleinversicherbar bis
			TF6_AlleinVersicherbarOhneMitarbeiter,
			TF6_AlleinVersicherbarMitMitarbeiter,
			TF6_AlleinVersicherbarNeugruendungOhneMitarbeiter,
			TF6_AlleinVersicherbarNeugruendungMitMitarbeiter,
			// TF 6 Zuschlag
			TF6_Zuschlag,
			// TF 6 Vollversicherung Höchstsatz
			TF6_HoechstVollOhneMitarbeiter,
			TF6_HoechstVollMitMitarbeiter,
			TF6_HoechstVollNeugruendungOhneMitarbeiter,
			TF6_HoechstVollNeugruendungMitMitarbeiter,
			// TF 6 Zusatzversicherung Höchstsatz
			TF6_HoechstZusatzOhneMitarbeiter,
			TF6_HoechstZusatzMitMitarbeiter,
			TF6_HoechstZusatzNeugruendungOhneMitarbeiter,
			TF6_HoechstZusatzNeugruendungMitMitarbeiter,

			// Kombinationen von TF-Tarifen
			// TF 3 + TF 6
			// TF 3+ TF 6 Vollversicherung Höchstsatz
			TF3_TF6_HoechstVollOhneMitarbeiter,
			TF3_TF6_HoechstVollMitMitarbeiter,
			TF3_TF6_HoechstVollNeugruendungOhneMitarbeiter,
			TF3_TF6_HoechstVollNeugruendungMitMitarbeiter,
			// TF 3+ TF 6 Zusatzversicherung Höchstsatz
			TF3_TF6_HoechstZusatzOhneMitarbeiter,
			TF3_TF6_HoechstZusatzMitMitarbeiter,
			TF3_TF6_HoechstZusatzNeugruendungOhneMitarbeiter,
			TF3_TF6_HoechstZusatzNeugruendungMitMitarbeiter,

			BerufVersicherbarNeugruendung,
			VollversicherungFuerBerufVersicherbarNeugruendung,
			TS_TF_FuerBerufVersicherbarNeugruendung,
			TSprozent,
			KrankentagegeldSelbstständigerVerbotNeugruendung = 158,
			TF_NeugruendungAllg,
		}

		/// <summary>
		/// This separates the fields of a row in the occupation table. It is also the separator
		/// that ErzeugeDatenZeile trims from the end of a row it builds.
		/// </summary>
		public const char Separator = ';';

		/// <summary>
		/// This holds the unpacked occupation table for the whole process. It is shared by every
		/// instance and filled lazily by Berufetabelle.
		/// </summary>
		private static string m_Berufetabelle;

		/// <summary>
		/// A null value makes Versicherbar return true and Wert return null. So without an
		/// occupation, every check passes and no limit applies.
		/// </summary>
		public string BerufsbezeichnungKranken { get; set; }
		public bool HatMitarbeiter { get; set; }
		public bool IstNeugruendung { get; set; }
		/// <summary>
		/// These are the enum members in declaration order. They are used only to turn a
		/// ZugriffEnum into an index into WerteListe.
		/// </summary>
		public List<ZugriffEnum> EnumListe { get; set; }
		/// <summary>
		/// These are the raw string values, indexed in parallel to EnumListe. Flags are read by
		/// whether they contain "1" or "0", and limits are read with int.TryParse.
		/// </summary>
		public List<string> WerteListe { get; set; } 
		/// <summary>
		/// This records where the values came from, as "NormRisk", "Berufetabelle" or "Fehler"
		/// followed by the time of the lookup.
		/// </summary>
		public string Quelle { get; set; }
		public bool BerufGefunden { get; set; }

		
		// TS-Karenzzeiten, entspricht folgenden BTTN-Haken:
		// Krankentagegeld >> Summe i.H.v. max. 5000€ im Monat >> variable Karenzzeit (1 / 2 / 3 / 4 / 6 Monate)
		#region TS-Karenzzeitliste
		private readonly List<int> TSKarenzzeitListe = 
			new List<int> { 1, 2, 3, 4, 6 };
		#endregion
		// TF-Karenzzeiten, entspricht folgenden BTTN-Haken:
		// Krankentagegeld >> Grundfähigkeiten >> max. 1500€ im Monat >> variable Karenzzeit (3 / 6 Monate)
		#region TF-Karenzzeitliste
		private readonly List<int> TFKarenzzeitListe = 
			new List<int> { 3, 6 };
		#endregion
		// TA-Karenzzeiten, entspricht folgendem BTTN-Haken:
		// Arbeitgeberfinanziertes Krankentagegeld >> variable Karenzzeit (6 / 13 / 26 / 52 Wochen)
		#region TA-Karenzzeitliste
		private readonly List<int> TAKarenzzeitListe = 
			new List<int> { 6, 13, 26, 52 };
		#endregion



        /// <summary>
        /// Berufsbezeichnungen für die Versicherer
        /// </summary>
		private static string Berufetabelle
		{
			// The order of lookup is the static field, then MemoryCache, then unpacking the
			// embedded resource. Unpacking runs only when neither of the other two holds a
			// non-empty string.
			get
			{
				if (!string.IsNullOrEmpty(m_Berufetabelle))
				{
					return m_Berufetabelle;
				}

				// The lock object is created anew on every call, so no two callers ever share it.
				// Concurrent first calls can therefore each unpack the resource, and the last
				// write wins.
				var synchro = new object();
				lock (synchro)
				{
					var cachedBerufetabelle = MemoryCache.Default["Berufetabelle"] as string;
					if (!string.IsNullOrEmpty(cachedBerufetabelle))
					{
						m_Berufetabelle = cachedBerufetabelle;
						return m_Berufetabelle;
					}
				}

				// This unpacks the resource as UTF-8 text, and the result is one occupation per
				// line.
				m_Berufetabelle = BT_AllgemeineFunktionen.EntpackenZip(Properties.Resources.KVBerufe, Encoding.UTF8, SYRIVO.Net.BL.Basis.Druck.PdfHelfer.BtpdfPasswort);

				lock (synchro)
				{
					// The cache entry expires after one day, which is 86400 seconds. The static
					// field keeps the table for the life of the process either way.
					var policy = new CacheItemPolicy { AbsoluteExpiration = DateTimeOffset.Now.AddSeconds(86400) };
					MemoryCache.Default.Set("Berufetabelle", m_Berufetabelle, policy);
				}

				return m_Berufetabelle;
			}
		}


		/// <summary>
		/// The constructor also uses this as the key under which it stores the failure time in
		/// TechnischeDaten.
		/// </summary>
		public static string FehlerTextNormRisk = "Fehler NormRisk-Aufruf";

		/// <summary>
		/// This decides whether the risk-rating service is asked at all. When it answers false, the
		/// constructor goes straight to the occupation table.
		/// </summary>
		public static bool HoleBerufskriterienAusNormRisk(BT_Person _person)
		{
			var beruf                    = _person.GetBerufsstand();
			var hatGruppenvertragspartner = _person.Gruppenvertragspartner != null && !string.IsNullOrEmpty(_person.Gruppenvertragspartner.Gruppenvertragsnummer);

			if (hatGruppenvertragspartner)
			{
				// SingleOrDefault throws if two partners share the same contract number. That
				// exception is not caught here.
				var gruppenvertragspartner = BT_GruppenvertragspartnerInfo.ListeGruppenvertragspartner.SingleOrDefault(_zeile => _zeile.Vertragsnummer.ToString() == _person.Gruppenvertragspartner.Gruppenvertragsnummer);
				// Partners of the Reiter category skip the occupation check below and always use
				// the service.
				if (gruppenvertragspartner?.Kategorie == BT_GruppenvertragspartnerInfo.KategorieEnum.Reiter)
				{
					return true;
				}
			}

			// Otherwise the service is used only when a group contract exists and the occupation
			// status contains neither of the two excluded codes.
			return beruf != null &&
			       !beruf.Contains("Angestellter_01") &&
			       !beruf.Contains("UnbeschaeftigerNicht_14") &&
			       hatGruppenvertragspartner;
		}

		/// <summary>
		/// This copies the employee and start-up flags from the person into existing criteria
		/// without asking the service again. A null criteria object is ignored.
		/// </summary>
		public static void SetWerteAusPerson(BT_Berufkriterien _berufkriterien, BT_Person _person, DateTime? _beginn)
		{
			if (_berufkriterien == null)
			{
				return;
			}
			// When Berufstaetigkeit is null, the comparison with null is false, so HatMitarbeiter
			// becomes false.
			_berufkriterien.HatMitarbeiter      = _person.Berufstaetigkeit?.Mitarbeiteranzahl > 0;
			// The start date, when given, is passed through to decide whether the business counts
			// as newly founded.
			_berufkriterien.IstNeugruendung     = _person.Berufstaetigkeit?.IstNeugruendung(_beginn) ?? false;
			_berufkriterien.BerufsbezeichnungKranken = _person.GetKVBeruf();
		}
	}
}
