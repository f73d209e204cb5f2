/*
 * Defines two sets of bit flags that select which spreadsheet, CSV and PDF outputs to produce,
 * plus a fixed catalogue of CSV column header texts. Apart from None, each enum member is a
 * distinct power of two, so a caller combines several outputs into one value with | and tests each
 * with & or HasFlag. The header class is only string constants with no logic or state.
 */
using System;


namespace SYRIVO.Net.BL.BavSerienangebotBasis
{
	#region Enumerationen
	
	/// <summary>
	/// With [Flags], ToString on a combined value lists the member names, e.g. VertragswerteXlsx |
	/// RueckkaufswerteCsv is 0x0002 | 0x0004 = 0x0006 and prints as "VertragswerteXlsx,
	/// RueckkaufswerteCsv".
	/// </summary>
	[Flags()]
	public enum BT_GanExcelDruckanforderung
	{
		/// <summary>
		/// Zero means no output requested; because HasFlag(None) is true for every value, test for
		/// it with == None instead.
		/// </summary>
		None							= 0x0000,
		
		//Barwert_Ausschuttung
		BarwertausschuettungCsv			= 0x0001,
		//Vertragswerte
		VertragswerteXlsx				= 0x0002,
		//Rückkaufswerte
		RueckkaufswerteCsv				= 0x0004,
		//Beitragsentwicklung
		BeitragsentwicklungCsv			= 0x0008,
		//Prognose
		VertragswerteCsv				= 0x0010,
		//Listenanmeldung
		ListenanmeldungXlsx				= 0x0020,
		/// <summary>
		/// The Xlsx and Csv variants of the same content are separate bits, so both can be
		/// requested at once: 0x0020 | 0x0040 = 0x0060.
		/// </summary>
		ListenanmeldungCsv				= 0x0040,
		//Steuern
		SteuernXlsx						= 0x0080,
		//Gruppenangebot
		GruppenangebotLEN				= 0x0100,
	}
	
	/// <summary>
	/// Flags mit welchen PDF-Dokumente gedruckt werden sollen.
	/// </summary>
	[Flags()]
	public enum BT_GruppendruckanforderungPdf
	{
		/// <summary>
		/// Zero means no PDF requested; a new document type needs the next unused power of two
		/// (0x0800) so its bit does not overlap an existing one.
		/// </summary>
		None							= 0x0000,
		//Veränderungsmeldung Gruppenvertrag
		VeraenderungsmeldungGruppenvertrag				= 0x0001,
		//Gruppenangebot
		BavGruppenangebot				= 0x0002,
		//SEPA_Lastschrift
		SepaLastschrift					= 0x0004,
		//Schweigepflichtentbindungserklärung
		SchweigepflichtEnentbindungserklaerung				= 0x0008,
		//Allgemeiner_Leistungsplan
		AllgemeinerLeistungsplan					= 0x0010,
		//Gebühren
		Gebuehrenordnung					= 0x0020,
		//Gruppenantrag_Personenkonto
		GruppenantragPk					= 0x0040,
		//Gruppenantrag_Daueranordnung
		GruppenantragDv					= 0x0080,
		//Beratungsbogen_Arbeitgeber
		BeratungsbogenArbeitgeber					= 0x0100,
		//Beitrittserklaerung
		Beitrittserklaerung					= 0x0200,
		//Risikofragen
		Risikofragen					= 0x0400,
	}
	
	#endregion
	
	#region Klassen
	
	/// <summary>
	/// The class is public but every member is internal, so these header texts are visible only
	/// inside this assembly.
	/// </summary>
	public static class BT_SammlungCSV
		{
			/// <summary>
			/// LFD_NR and LFD_NR_Alt hold the same header with and without the space after the dot,
			/// so code that references both can accept either spelling.
			/// </summary>
			internal const String LFD_NR =  "Lfd. Nr.";
			internal const String LFD_NR_Alt =  "Lfd.Nr.";
			internal const String PERSONAL_NR =  "Personal-Nr.";
			internal const String NAME_VORNAME_TITEL =  "Name, Vorname, Titel";
			internal const String GEBURTSDATUM =  "Geburtsdatum";
			internal const String GESCHLECHT =  "Geschlecht";
			internal const String BETRIEBSEINTRITT =    "Betriebseintritt";
			internal const String EINTRITTSALTER =  "Eintrittsalter";
			internal const String LV_DAUER =  "LV-Dauer";
			internal const String ZAHLWEISE =   "Zahlweise";
			internal const String BEITRAGSZAHLDAUER =   "Beitragszahlungsdauer";
			internal const String RENTENBEGINN =    "Rentenbeginn";
			internal const String BRUTTOBEITRAG =   "Bruttobeitrag";
			internal const String NETTOBEITRAG =    "Nettobeitrag";
			internal const String JAHRESRENTE =  "Jahresrente";
			/// <summary>
			/// These header strings are compared or written exactly as they stand, including their
			/// spelling and case, so changing a value changes that column's header text wherever
			/// the constant is used.
			/// </summary>
			internal const String GAR_TODESFALLLEISTUNG_1JAHR = "garantierte Todesfalleistung (1. Jahr)"; 
			internal const String GAR_KAPITALABFINDUNG = "garantierte Kapitalabfindung"; 
			/// <summary>
			/// The numbered suffixes (1) to (4) keep each column in a family distinct; the
			/// Überschüsse, Schlussüberschuss and Erlebensfalleistung families further down stop at
			/// (3).
			/// </summary>
			internal const String GES_KAPITALABFINDUNG_1 = "gesamte Kapitalabfindung (1)"; 
			internal const String GES_KAPITALABFINDUNG_2 = "gesamte Kapitalabfindung (2)"; 
			internal const String GES_KAPITALABFINDUNG_3 = "gesamte Kapitalabfindung (3)"; 
			internal const String GES_KAPITALABFINDUNG_4 = "gesamte Kapitalabfindung (4)";
			internal const String GAR_RENTE_MTL = "mtl. garantierte Rente"; 
			internal const String GES_RENTE_MTL_1 = "mtl. Gesamtrente (1)"; 
			internal const String GES_RENTE_MTL_2 = "mtl. Gesamtrente (2)"; 
			internal const String GES_RENTE_MTL_3 = "mtl. Gesamtrente (3)"; 
			internal const String GES_RENTE_MTL_4 = "mtl. Gesamtrente (4)"; 
			/// <summary>
			/// The "2.VP" columns hold the birth date and sex of a second person, separate from
			/// GEBURTSDATUM and GESCHLECHT.
			/// </summary>
			internal const String GEBURTSDATUM_MVP =  "Geburtsdatum 2.VP";
			internal const String Geschlecht_MVP =  "Geschlecht 2.VP";
			internal const String GAR_JAEHRL_HIBLI =  "garantierte jährliche Hinterbliebenenrente";
			internal const String BRUTTOBEITRAG_HV = "Bruttobeitrag (Hauptversicherung)";
			internal const String BRUTTOBEITRAG_B = "Bruttobeitrag (B)";
			internal const String ENDALTER =  "Endalter";
			internal const String ENDALTER_B_R = "Endalter B/R(0)";
			internal const String GAR_BU_RENTE =  "garantierte BU-Rente";
			internal const String GAR_BU_RENTE_MTL = "garantierte BU-Rente (monatlich)"; 
			internal const String BU_RENTE_AUS_UEBERS = "BU-Rente aus Überschüssen";
			internal const String BERUF =  "Beruf";
			internal const String BERUFSGRUPPE =  "Berufsgruppe";
			internal const String RENTE_MTL_AUS_FONDS_1 = "mtl. Rente aus Fonds (1)";
			internal const String RENTE_MTL_AUS_FONDS_2 = "mtl. Rente aus Fonds (2)"; 
			internal const String RENTE_MTL_AUS_FONDS_3 = "mtl. Rente aus Fonds (3)"; 
			internal const String RENTE_MTL_AUS_FONDS_4 = "mtl. Rente aus Fonds (4)"; 
			internal const String RENTE_UEBERS_MTL_1 = "mtl. Rente aus Überschüssen (1)";
			internal const String RENTE_UEBERS_MTL_2 = "mtl. Rente aus Überschüssen (2)"; 
			internal const String RENTE_UEBERS_MTL_3 = "mtl. Rente aus Überschüssen (3)"; 
			internal const String RENTE_UEBERS_MTL_4 = "mtl. Rente aus Überschüssen (4)"; 
			internal const String GES_ERLEBENSFALLLEISTUNG_1 = "gesamte Erlebensfalleistung (1)";
			internal const String GES_ERLEBENSFALLLEISTUNG_2 = "gesamte Erlebensfalleistung (2)";
			internal const String GES_ERLEBENSFALLLEISTUNG_3 = "gesamte Erlebensfalleistung (3)";
			internal const String RENTE_MTL_AUS_UEBERSCHUESSEN = "monatliche Rente aus Überschüssen"; 
			internal const String GES_RENTE_MTL = "gesamte monatliche Rente"; 
			internal const String VERSSUMME = "VersSumme"; 
			internal const String LAUFENDE_UEBERSCHUESSE_1 = "laufende Überschüsse (1)"; 
			internal const String LAUFENDE_UEBERSCHUESSE_2 = "laufende Überschüsse (2)"; 
			internal const String LAUFENDE_UEBERSCHUESSE_3 = "laufende Überschüsse (3)"; 
			internal const String SCHLUSSUEBERSCHUSS_1 = "Schlussüberschuss (1)";
			internal const String SCHLUSSUEBERSCHUSS_2 = "Schlussüberschuss (2)";
			internal const String SCHLUSSUEBERSCHUSS_3 = "Schlussüberschuss (3)";
			internal const String GAR_ERLEBENSFALLLEISTUNG = "garantierte Erlebensfalleistung";
			internal const String ERLEBENSFALLLEISTUNG_AUS_UEBERS_1 = "Erlebensfalleistung aus Überschüssen (1)";
			internal const String ERLEBENSFALLLEISTUNG_AUS_UEBERS_2 = "Erlebensfalleistung aus Überschüssen (2)";
			internal const String ERLEBENSFALLLEISTUNG_AUS_UEBERS_3 = "Erlebensfalleistung aus Überschüssen (3)";
			/// <summary>
			/// Being const, each value is compiled directly into every place in this assembly that
			/// references it.
			/// </summary>
			internal const String WERT_DER_ABSICHERUNG_BEGINN = "Wert der Absicherung zu Beginn";
		}
		#endregion
	
	#region Interfaces
	#endregion
}
