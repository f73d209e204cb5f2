using System;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace SYRIVO.MELTENEX
{
	/// <summary>
	/// Only holds the enums shared by the MELTENEX XML classes. XmlSerializer writes enum members by
	/// name, so renaming a member changes the exchanged XML, while changing a number does not.
	/// </summary>
	public class Enumerationen
	{
		/// <summary>
		/// setzt den Typ der MELTENEX-XML-Kommunikation
		/// </summary>
		public enum XMLArt
		{
			/// <summary>
			/// die XML-Dateien werden auf der Platte abgelegt und gelesen
			/// </summary>
			perDatei=1,
			/// <summary>
			/// die XML-Dateien werden als Strings übergeben und zurückgeliefert
			/// </summary>
			perString=2,
			/// <summary>
			/// XML-Dateien werden nicht genutzt - der Task ist bereits fertig eingerichtet
			/// und kommuniziert im Hauptverzeichnis ToDaten
			/// </summary>
			Ohne=3,
			/// <summary>
			/// Ein- und Ausgabe im XML-Format der Version 3.0
			/// </summary>
			XML_V30=4,
		}
		/// <summary>
		/// setzt den verwaltenden Typ ind er MELTENEX-Kommunikation
		/// </summary>
		public enum XMLWer
		{
			/// <summary>
			/// System ist im Host-Umfeld installiert
			/// </summary>
			Host=1,
			/// <summary>
			/// System ist unter BIPRO installiert
			/// </summary>
			Bipro=2,
			/// <summary>
			/// Aufruf erfolgt direkt aus der betreffenden BusinessLogic
			/// </summary>
			Direkt=3,
			/// <summary>
			/// Anfrage im XML-Format des Versicherers (INS)
			/// </summary>
			XML_INS=4,
			/// <summary>
			/// Antwort besteht nur aus der Druckstückliste (P); die Antwort wird nach DruckstueckListe gekürzt
			/// </summary>
			XML_P=5
		}
		/// <summary>
		/// Steuert wie die Schnittstelle mit den Aufrufen umzugehen hat
		/// </summary>
		[Flags]
		public enum AnsteuerungsArt
		{
			/// <summary>
			/// Reguläre Anfrage für eine Vergleichsanalyse
			/// </summary>
			Analyse =1,
			/// <summary>
			/// Reguläre Anfrage für eine Einzelanforderung
			/// </summary>
			EinzelAnforderung =2,
			/// <summary>
			/// Reguläre Anfrage für eine Textbaustein-Übersicht
			/// </summary>
			TextbausteinDruck=4,
			/// <summary>
			/// unterstützt die HostBestimmung, ob global nachgefragt wird
			/// </summary>
			Gesamt=8,
			/// <summary>
			/// Es werden Drucksticke abgefragt werden, die so gruppiert werden
			/// daß ähnliche oder gleiche Texte zusammengefaßt werden
			/// </summary>
			GruppierteDruckstuecke = 0x010,
			/// <summary>
			/// Alle Texte werden mitge
			/// </summary>
			MeltenexLogicBase = 0x020,
			/// <summary>
			/// Keine Anforderung, die MELTENEX-Steuerung wird nicht angesteuert
			/// </summary>
			NichtAnSteuern = 0,
			/// <summary>
			/// Das Ergebnis muss als PDF geliefert werden
			/// </summary>
			PdfNotwendig = 0x040,
			/// <summary>
			/// Die Druckstücke werden in der (alten) Gruppenstruktur zurückgegeben
			/// </summary>
			Gruppenstruktur = 0x080
		}
		/// <summary>
		/// There are no explicit values, so Leben is 0, Kranken 1 and OBRENIX 2. Inserting a member
		/// in the middle shifts every later number.
		/// </summary>
		public enum FunkGruppe
		{
			Leben,
			Kranken,
			OBRENIX
		}
		/// <summary>
		/// Numbering starts at 1, so an unset field of this type holds 0, which matches no member.
		/// XmlSerializer cannot write that value as a name and fails on it.
		/// </summary>
		public enum DokumentGruppe
		{
			MELTENEX=1,
			PIB=2,
			AllgemeineUndZusaetzlicheInformationen=3,
			VertragsspezifischeInformationen=4,
			WFP=5,
			Ratenzahlung=6,
			Mandat=7,
			Unterschriftsqoute_RechtausP_Punkt=8,
			/// <summary>
			/// Die Dokument-ID gehört zu keiner Gruppe
			/// </summary>
			Undefiniert=9,
			BEWEGUNG=10,
			ABKOMMEN=11,
		}
		/// <summary>
		/// Keine is 0 and is therefore also the value of a field that was never set.
		/// </summary>
		public enum DopeFormatEigenschaften
		{
			/// <summary>
			/// Alles normal
			/// </summary>
			Keine=0,
			/// <summary>
			/// Das DopeDokument wird ohne Fusszeile gedruckt
			/// </summary>
			ohneFusszeile=1,
			/// <summary>
			/// Das DopeDokument wird im DIN-Format gedruckt
			/// </summary>
			DIN=2
		}

	}
}
