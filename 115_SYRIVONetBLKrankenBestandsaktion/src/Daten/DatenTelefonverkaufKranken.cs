/*
 * Describes one semicolon-separated CSV row of a phone sale through column attributes. Columns 1
 * to 12 hold the policyholder and columns 13 to 22 the insured person. Columns 23 to 34 hold
 * payment, call, tariff and agency data. Optional columns at widely spaced indices from 100 to
 * 2700 carry contribution amounts, a PDF file name and an info text. As an IDatenBestandsAktion,
 * the row hands itself to KrankenBuilderFactory to get the builder that matches the given
 * BT_Kranken data.
 */
using System;
using SYRIVO.Net.BL.Kranken;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.BL.KrankenBasis.Berufskriterien;
using SYRIVO.Net.BL.KrankenBestandsaktion.Builder;
using SYRIVO.Net.BL.KrankenBestandsaktion.Converter;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.Global.IO.Csv.Objecter.Attributes;

namespace SYRIVO.Net.BL.KrankenBestandsaktion.Daten {
  /// <summary>
  /// The class attributes set ';' as the separator, turn optional-column writing on and turn
  /// optional-column reading off.
  /// </summary>
  [CsvStandardTrennzeichen(';')]
  [CsvOptionaleSpaltenSchreiben(true)]
  [CsvOptionaleSpaltenLesen(false)]
  public class DatenTelefonverkaufKranken : IDatenBestandsAktion {

    /// <summary>
    /// Column 0 carries the header text "Pos." and is read through its own double converter.
    /// DatenTelefonverkaufHelper later turns it into the "Ordnungsnummer".
    /// </summary>
    [CsvSpalte(0,"Pos.",KonvertiererTyp=typeof(NullableDoubleKonvertiererN0Punkt))]
    public double? Pos {set;get;}
    /// <summary>
    /// The salutation is mapped through a dedicated converter, and the helper derives the gender
    /// from it.
    /// </summary>
    [CsvSpalte(1,KonvertiererTyp=typeof(NullableBT_ST_AnredeschluesselKonvertierer))]
    public BT_ST_Anredeschluessel? VN_Anrede {set;get;}
    [CsvSpalte(2)]
    public string VN_Titel              {set;get;}
    [CsvSpalte(3)]
    public string VN_Nachname           {set;get;}
    [CsvSpalte(4)]
    public string VN_Vorname            {set;get;}
    [CsvSpalte(5)]
    public string VN_Adresszusatz       {set;get;}
    [CsvSpalte(6)]
    public string VN_Straße             {set;get;}
    [CsvSpalte(7)]
    public string VN_Hausnummer         {set;get;}
    [CsvSpalte(8)]
    public string VN_PLZ                {set;get;}
    [CsvSpalte(9)]
    public string VN_Wohnort            {set;get;}
    [CsvSpalte(10)]
    public DateTime? VN_Geburtsdatum    {set;get;}
    [CsvSpalte(11)]
    public string VN_Telefon            {set;get;}
    [CsvSpalte(12)]
    public string VN_Email              {set;get;}

    /// <summary>
    /// Columns 13 to 22 repeat the VN address layout for the insured person, but without phone and
    /// email.
    /// </summary>
    [CsvSpalte(13, KonvertiererTyp = typeof(NullableBT_ST_AnredeschluesselKonvertierer))]
    public BT_ST_Anredeschluessel? VP_Anrede {set;get;}
    [CsvSpalte(14)]
    public string VP_Titel              {set;get;}
    [CsvSpalte(15)]
    public string VP_Nachname           {set;get;}
    [CsvSpalte(16)]
    public string VP_Vorname            {set;get;}
    [CsvSpalte(17)]
    public string VP_Adresszusatz       {set;get;}
    [CsvSpalte(18)]
    public string VP_Straße             {set;get;}
    [CsvSpalte(19)]
    public string VP_Hausnummer         {set;get;}
    [CsvSpalte(20)]
    public string VP_PLZ                {set;get;}
    [CsvSpalte(21)]
    public string VP_Wohnort            {set;get;}
    [CsvSpalte(22)]
    public DateTime? VP_Geburtsdatum    {set;get;}

    [CsvSpalte(23)]
    public string Zahlweg               {set;get;}
    [CsvSpalte(24)]
    public string Bank                  {set;get;}
    [CsvSpalte(25)]
    public string Kontoinhaber          {set;get;}
    [CsvSpalte(26)]
    public string Zahlweise             {set;get;}
    /// <summary>
    /// The call date and the call time are separate columns, and
    /// DatenTelefonverkaufHelper.GetAnrufdatum adds them together.
    /// </summary>
    [CsvSpalte(27)]
    public DateTime? Anrufdatum         {set;get;}
    /// <summary>
    /// DateTimeKonvertiererHHmm leaves DateTime.MinValue when the text does not parse. Because this
    /// property is not nullable, a missing time cannot be told apart from midnight.
    /// </summary>
    [CsvSpalte(28, KonvertiererTyp = typeof(DateTimeKonvertiererHHmm))]
    public DateTime Anrufzeit           {set;get;}
    [CsvSpalte(29)]
    public string Telefonverkaeufer     {set;get;}
    [CsvSpalte(30)]
    public DateTime? Versicherungsbeginn{set;get;}
    [CsvSpalte(31)]
    public string Tarife                {set;get;}
    [CsvSpalte(32)]
    public string ZALRORIX                   {set;get;}
    [CsvSpalte(33)]
    public string Agenturnummer         {set;get;}
    [CsvSpalte(34)]
    public string Antragsnummer         {set;get;}
    /// <summary>
    /// The amount columns are optional and read as nullable decimals, so an absent value stays null
    /// rather than zero.
    /// </summary>
    [CsvSpalte(100, Optional = true, KonvertiererTyp = typeof(NullableDecimalKonvertierer))]
    public decimal? Gesamtbeitrag       {set;get;}
    [CsvSpalte(200, Optional = true, KonvertiererTyp = typeof(NullableDecimalKonvertierer))]
    public decimal? SuH                 {set;get;}
    [CsvSpalte(300, Optional = true, KonvertiererTyp = typeof(NullableDecimalKonvertierer))]
    public decimal? VORS                {set;get;}
    [CsvSpalte(400, Optional = true, KonvertiererTyp = typeof(NullableDecimalKonvertierer))]
    public decimal? SZU                 {set;get;}
    [CsvSpalte(500, Optional = true)]
    public string PdfDateiName          { set; get; }
    /// <summary>
    /// Written through SetInfo and stored in the last optional column, 2700.
    /// </summary>
    [CsvSpalte(2700, Optional = true)]
    public string Info                  { set; get; }

    /// <summary>
    /// Formats the VN names as "Nachname, Vorname" and replaces a null part with empty text. For
    /// example, a null last name with the first name "B" gives ", B".
    /// </summary>
    public override string ToString() {
      return string.Format("{0}, {1}", VN_Nachname ?? string.Empty, VN_Vorname ?? string.Empty);
    }

    public void SetInfo(string info) {
      Info=info;
    }

    /// <summary>
    /// Passes both the given BT_Kranken data and this row to the factory, which picks the builder.
    /// </summary>
    public IKrankenDatenBuilder GetKrankenDatenBuilder(BT_Kranken krankenDaten){
      return KrankenBuilderFactory.GetKrankenDatenBuilder(krankenDaten, this);
    }
  }
}
