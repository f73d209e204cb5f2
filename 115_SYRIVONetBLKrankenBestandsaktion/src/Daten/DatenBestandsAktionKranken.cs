/*
 * Describes one record of a semicolon-separated CSV file and maps each property to a column index
 * through attributes. Columns 0 to 12 hold person, address, office and contract text plus a birth
 * date. Every column from 100 up is optional and holds nullable amounts, day rates, labels, a PDF
 * file name and an Info text. The record is consumed in two ways. DatenBestandsAktionKrankenHelper
 * reads its raw fields and turns them into partner, address and intermediary values.
 * GetKrankenDatenBuilder hands the record, together with a BT_Kranken, to KrankenBuilderFactory.
 */
using System;
using SYRIVO.Net.Global.IO.Csv.Objecter.Attributes;
using SYRIVO.Net.BL.KrankenBestandsaktion.Builder;
using SYRIVO.Net.BL.KrankenBestandsaktion.Converter;
using SYRIVO.Net.BL.Kranken;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.BL.KrankenBestandsaktion.Daten
{
	/// <summary>
	/// The class-level attributes set ';' as the default separator and set both optional-column
	/// flags (writing and reading) to false.
	/// </summary>
	[CsvStandardTrennzeichen(';')]
	[CsvOptionaleSpaltenSchreiben(false)]
	[CsvOptionaleSpaltenLesen(false)]
	public class DatenBestandsAktionKranken : IDatenBestandsAktion
	{
		/// <summary>
		/// The converter turns column 0 into a nullable BT_ST_Anredeschluessel. The helper later
		/// derives the gender from this value through KrankenDatenUtil.GetGeschlecht.
		/// </summary>
		[CsvSpalte(0, KonvertiererTyp = typeof(NullableBT_ST_AnredeschluesselKonvertierer))]
		public BT_ST_Anredeschluessel? Anrede { get; set; }

		/// <summary>
		/// Columns 0 to 12 carry no Optional flag, unlike every column from index 100 upward.
		/// </summary>
		[CsvSpalte(1)]
		public string Vorname { get; set; }

		[CsvSpalte(2)]
		public string Name { get; set; }

		[CsvSpalte(3)]
		public string Kundennummer { get; set; }

		/// <summary>
		/// Street and house number share this one field. The helper's two regular expressions split
		/// them apart.
		/// </summary>
		[CsvSpalte(4)]
		public string Strasse { get; set; }

		[CsvSpalte(5)]
		public string Plz { get; set; }

		[CsvSpalte(6)]
		public string Ort { get; set; }

		/// <summary>
		/// Unlike the other nullable columns, this one names no KonvertiererTyp.
		/// </summary>
		[CsvSpalte(7)]
		public DateTime? Geburtsdatum { get; set; }

		[CsvSpalte(8)]
		public string Agenturname { get; set; }

		[CsvSpalte(9)]
		public string Abschlussstelle { get; set; }

		[CsvSpalte(10)]
		public string Inkassostelle { get; set; }

		[CsvSpalte(11)]
		public string Betreuungsstelle { get; set; }

		/// <summary>
		/// A non-blank value here is what makes the helper report an existing customer and return a
		/// one-element contract list.
		/// </summary>
		[CsvSpalte(12)]
		public string Vertragsnummer { get; set; }



		/// <summary>
		/// Optional indices are spaced apart (100, 200, 300, …) with extra entries such as 610 or
		/// 1390 placed between them. Each amount column is read through NullableDecimalKonvertierer
		/// into a decimal?.
		/// </summary>
		[CsvSpalte(100, Optional = true, KonvertiererTyp = typeof(NullableDecimalKonvertierer))]
		public decimal? Gesamtbeitrag { get; set; }

		[CsvSpalte(200, Optional = true, KonvertiererTyp = typeof(NullableDecimalKonvertierer))]
		public decimal? SG1 { get; set; }

		[CsvSpalte(300, Optional = true, KonvertiererTyp = typeof(NullableDecimalKonvertierer))]
		public decimal? SG2 { get; set; }

		[CsvSpalte(400, Optional = true, KonvertiererTyp = typeof(NullableDecimalKonvertierer))]
		public decimal? SZU { get; set; }

		[CsvSpalte(500, Optional = true, KonvertiererTyp = typeof(NullableDecimalKonvertierer))]
		public decimal? SG2A { get; set; }

		[CsvSpalte(600, Optional = true, KonvertiererTyp = typeof(NullableDecimalKonvertierer))]
		public decimal? AlterszuschlagSG2A { get; set; }

		/// <summary>
		/// This is a plain text label with no converter. It sits at 610, directly after its amount
		/// at 600.
		/// </summary>
		[CsvSpalte(610, Optional = true)]
		public string AlterszuschlagSG2ABezeichnung { get; set; }

		[CsvSpalte(615, Optional = true, KonvertiererTyp = typeof(NullableDecimalKonvertierer))]
		public decimal? inForm { get; set; }

		[CsvSpalte(620, Optional = true, KonvertiererTyp = typeof(NullableDecimalKonvertierer))]
		public decimal? AMed { get; set; }

		[CsvSpalte(630, Optional = true, KonvertiererTyp = typeof(NullableDecimalKonvertierer))]
		public decimal? SuH { get; set; }

		[CsvSpalte(640, Optional = true, KonvertiererTyp = typeof(NullableDecimalKonvertierer))]
		public decimal? FTBKV { get; set; }

		[CsvSpalte(700, Optional = true, KonvertiererTyp = typeof(NullableDecimalKonvertierer))]
		public decimal? PEG { get; set; }

		[CsvSpalte(710, Optional = true, KonvertiererTyp = typeof(NullableDecimalKonvertierer))]
		public decimal? KOMP { get; set; }

		[CsvSpalte(720, Optional = true, KonvertiererTyp = typeof(NullableDecimalKonvertierer))]
		public decimal? KOMPZ { get; set; }

		[CsvSpalte(750, Optional = true, KonvertiererTyp = typeof(NullableDecimalKonvertierer))]
		public decimal? CARE { get; set; }

		[CsvSpalte(800, Optional = true, KonvertiererTyp = typeof(NullableDecimalKonvertierer))]
		public decimal? VORS { get; set; }

		[CsvSpalte(900, Optional = true, KonvertiererTyp = typeof(NullableDecimalKonvertierer))]
		public decimal? ZR { get; set; }

		[CsvSpalte(1000, Optional = true, KonvertiererTyp = typeof(NullableDecimalKonvertierer))]
		public decimal? ZEP80 { get; set; }

		[CsvSpalte(1030, Optional = true, KonvertiererTyp = typeof(NullableDecimalKonvertierer))]
		public decimal? ZE30 { get; set; }

		[CsvSpalte(1040, Optional = true, KonvertiererTyp = typeof(NullableDecimalKonvertierer))]
		public decimal? ZE40 { get; set; }

		[CsvSpalte(1050, Optional = true, KonvertiererTyp = typeof(NullableDecimalKonvertierer))]
		public decimal? ZE50 { get; set; }



		[CsvSpalte(1100, Optional = true, KonvertiererTyp = typeof(NullableDecimalKonvertierer))]
		public decimal? ZV { get; set; }



		[CsvSpalte(1200, Optional = true, KonvertiererTyp = typeof(NullableDecimalKonvertierer))]
		public decimal? KHT { get; set; }

		/// <summary>
		/// Day-rate columns use NullableIntKonvertierer and follow the amount they belong to, for
		/// example KHT at 1200 and TagessatzKHT at 1300.
		/// </summary>
		[CsvSpalte(1300, Optional = true, KonvertiererTyp = typeof(NullableIntKonvertierer))]
		public int? TagessatzKHT { get; set; }

		[CsvSpalte(1390, Optional = true, KonvertiererTyp = typeof(NullableDecimalKonvertierer))]
		public decimal? NPVmitZulage { get; set; }

		[CsvSpalte(1400, Optional = true, KonvertiererTyp = typeof(NullableDecimalKonvertierer))]
		public decimal? NPVohneZulage { get; set; }

		[CsvSpalte(1500, Optional = true, KonvertiererTyp = typeof(NullableIntKonvertierer))]
		public int? TagessatzNPV { get; set; }

		[CsvSpalte(1600, Optional = true, KonvertiererTyp = typeof(NullableDecimalKonvertierer))]
		public decimal? PTF1 { get; set; }

		[CsvSpalte(1700, Optional = true, KonvertiererTyp = typeof(NullableIntKonvertierer))]
		public int? TagessatzPTF1 { get; set; }

		[CsvSpalte(1800, Optional = true, KonvertiererTyp = typeof(NullableDecimalKonvertierer))]
		public decimal? PTF2 { get; set; }

		[CsvSpalte(1900, Optional = true, KonvertiererTyp = typeof(NullableIntKonvertierer))]
		public int? TagessatzPTF2 { get; set; }

		[CsvSpalte(2000, Optional = true, KonvertiererTyp = typeof(NullableDecimalKonvertierer))]
		public decimal? PTF3 { get; set; }

		[CsvSpalte(2100, Optional = true, KonvertiererTyp = typeof(NullableIntKonvertierer))]
		public int? TagessatzPTF3 { get; set; }

		[CsvSpalte(2200, Optional = true, KonvertiererTyp = typeof(NullableDecimalKonvertierer))]
		public decimal? PTS { get; set; }

		[CsvSpalte(2300, Optional = true, KonvertiererTyp = typeof(NullableIntKonvertierer))]
		public int? TagessatzPTS { get; set; }

		/// <summary>
		/// Indices 2310 to 2317 are consecutive integer columns. They come in ambulant/stationär
		/// pairs, running from level III down to level 0.
		/// </summary>
		[CsvSpalte(2310, Optional = true, KonvertiererTyp = typeof(NullableIntKonvertierer))]
		public int? monatlicheLeistungenPflegestufeIIIambulant { get; set; }

		[CsvSpalte(2311, Optional = true, KonvertiererTyp = typeof(NullableIntKonvertierer))]
		public int? monatlicheLeistungenPflegestufeIIIstationär { get; set; }

		[CsvSpalte(2312, Optional = true, KonvertiererTyp = typeof(NullableIntKonvertierer))]
		public int? monatlicheLeistungenPflegestufeIIambulant { get; set; }

		[CsvSpalte(2313, Optional = true, KonvertiererTyp = typeof(NullableIntKonvertierer))]
		public int? monatlicheLeistungenPflegestufeIIstationär { get; set; }

		[CsvSpalte(2314, Optional = true, KonvertiererTyp = typeof(NullableIntKonvertierer))]
		public int? monatlicheLeistungenPflegestufeIambulant { get; set; }

		[CsvSpalte(2315, Optional = true, KonvertiererTyp = typeof(NullableIntKonvertierer))]
		public int? monatlicheLeistungenPflegestufeIstationär { get; set; }

		[CsvSpalte(2316, Optional = true, KonvertiererTyp = typeof(NullableIntKonvertierer))]
		public int? monatlicheLeistungenPflegestufe0ambulant { get; set; }

		[CsvSpalte(2317, Optional = true, KonvertiererTyp = typeof(NullableIntKonvertierer))]
		public int? monatlicheLeistungenPflegestufe0stationär { get; set; }

		[CsvSpalte(2400, Optional = true, KonvertiererTyp = typeof(NullableDecimalKonvertierer))]
		public decimal? TA6 { get; set; }

		[CsvSpalte(2500, Optional = true, KonvertiererTyp = typeof(NullableIntKonvertierer))]
		public int? TagessatzTA6 { get; set; }

		/// <summary>
		/// This holds a file name as plain text and is optional like every column from 100 on.
		/// </summary>
		[CsvSpalte(2600, Optional = true)]
		public string PdfDateiName { get; set; }

		#region Hilfsproperties

		/// <summary>
		/// Info is itself an optional CSV column (2700) and is filled through SetInfo, not through
		/// a converter.
		/// </summary>
		[CsvSpalte(2700, Optional = true)]
		public string Info { get; set; }
		#endregion

		/// <summary>
		/// Null parts become empty strings, so Name "A" with Vorname null yields "A, ".
		/// </summary>
		public override string ToString() { return string.Format("{0}, {1}", (Name ?? string.Empty), (Vorname ?? string.Empty)); }

		/// <summary>
		/// This overwrites any earlier Info value, including one read from column 2700.
		/// </summary>
		public void SetInfo(string info) { Info = info; }

		/// <summary>
		/// Builder selection happens entirely in KrankenBuilderFactory, which receives both the
		/// BT_Kranken and this record.
		/// </summary>
		public IKrankenDatenBuilder GetKrankenDatenBuilder(BT_Kranken krankenDaten) { return KrankenBuilderFactory.GetKrankenDatenBuilder(krankenDaten, this); }
	}
}
