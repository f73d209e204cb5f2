/*
 * Maps one semicolon-separated CSV row to properties through column-index attributes: an external
 * customer number, three person blocks (VP1, VN, VP2) with the same fifteen fields each, campaign
 * flags and identifiers, then optional amount, file name and info columns. Enum, bool and decimal
 * columns name a converter type; plain string and DateTime? columns name none. As an
 * IDatenBestandsAktion, a row can have a result text written into its Info column through SetInfo.
 * It can also hand itself, together with given BT_Kranken data, to KrankenBuilderFactory to obtain
 * an IKrankenDatenBuilder.
 */
using System;
using SYRIVO.Net.BL.Kranken;
using SYRIVO.Net.BL.KrankenBestandsaktion.Builder;
using SYRIVO.Net.BL.KrankenBestandsaktion.Converter;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.Global.IO.Csv.Objecter.Attributes;

namespace SYRIVO.Net.BL.KrankenBestandsaktion.Daten
{
    /// <summary>
    /// The class attributes set ';' as the delimiter and pass false to both optional-column
    /// settings, which concern the properties marked Optional = true from Vorgabewert onward.
    /// </summary>
    [CsvStandardTrennzeichen(';')]
    [CsvOptionaleSpaltenSchreiben(false)]
    [CsvOptionaleSpaltenLesen(false)]
    public class DatenBestandsAktionLeben : IDatenBestandsAktion
    {
        #region Felder

        /// <summary>
        /// Column 0 is the only column given an explicit header text; every other attribute passes
        /// just the index.
        /// </summary>
        [CsvSpalte(0, "Kundennummer Extern")]
        public string KundennummerExtern { get; set; }

        /// <summary>
        /// Columns 1 to 15 form the VP1 block, and VN (16 to 30) and VP2 (31 to 45) repeat its
        /// field order, so a VN field sits at its VP1 index plus 15 and a VP2 field at plus 30,
        /// e.g. VP1_Name 3, VN_Name 18, VP2_Name 33; reordering one block breaks this alignment.
        /// </summary>
        [CsvSpalte(1)]
        public string VP1_Titel { get; set; }

        /// <summary>
        /// Anrede is a nullable enum read and written through its own converter type, as is
        /// Geschlecht at index 12, so these cells can remain null.
        /// </summary>
        [CsvSpalte(2, KonvertiererTyp = typeof(NullableBT_ST_AnredeschluesselKonvertierer))]
        public BT_ST_Anredeschluessel? VP1_Anrede { get; set; }

        [CsvSpalte(3)]
        public string VP1_Name { get; set; }

        [CsvSpalte(4)]
        public string VP1_Vorname { get; set; }

        [CsvSpalte(5)]
        public string VP1_Straße { get; set; }

        [CsvSpalte(6)]
        public string VP1_Hausnummer { get; set; }

        [CsvSpalte(7)]
        public string VP1_Postleitzahl { get; set; }

        [CsvSpalte(8)]
        public string VP1_Ort { get; set; }

        [CsvSpalte(9)]
        public string VP1_Telefonnummer { get; set; }

        [CsvSpalte(10)]
        public string VP1_Emailadresse { get; set; }

        /// <summary>
        /// Birth dates are nullable DateTime values with no converter type, unlike the enum and
        /// bool columns around them.
        /// </summary>
        [CsvSpalte(11)]
        public DateTime? VP1_Geburtsdatum { get; set; }

        [CsvSpalte(12, KonvertiererTyp = typeof(NullableBT_ST_GeschlechtKonvertierer))]
        public BT_ST_Geschlecht? VP1_Geschlecht { get; set; }

        [CsvSpalte(13)]
        public string VP1_Beruf { get; set; }

        /// <summary>
        /// BereitsKunde uses NullableBoolKonvertierer, the same converter as the flag columns 46,
        /// 47 and 49.
        /// </summary>
        [CsvSpalte(14, KonvertiererTyp = typeof(NullableBoolKonvertierer))]
        public bool? VP1_BereitsKunde { get; set; }

        [CsvSpalte(15)]
        public string VP1_Steuernummer { get; set; }

        [CsvSpalte(16)]
        public string VN_Titel { get; set; }

        [CsvSpalte(17, KonvertiererTyp = typeof(NullableBT_ST_AnredeschluesselKonvertierer))]
        public BT_ST_Anredeschluessel? VN_Anrede { get; set; }

        [CsvSpalte(18)]
        public string VN_Name { get; set; }

        [CsvSpalte(19)]
        public string VN_Vorname { get; set; }

        [CsvSpalte(20)]
        public string VN_Straße { get; set; }

        [CsvSpalte(21)]
        public string VN_Hausnummer { get; set; }

        [CsvSpalte(22)]
        public string VN_Postleitzahl { get; set; }

        [CsvSpalte(23)]
        public string VN_Ort { get; set; }

        [CsvSpalte(24)]
        public string VN_Telefonnummer { get; set; }

        [CsvSpalte(25)]
        public string VN_Emailadresse { get; set; }

        [CsvSpalte(26)]
        public DateTime? VN_Geburtsdatum { get; set; }

        [CsvSpalte(27, KonvertiererTyp = typeof(NullableBT_ST_GeschlechtKonvertierer))]
        public BT_ST_Geschlecht? VN_Geschlecht { get; set; }

        [CsvSpalte(28)]
        public string VN_Beruf { get; set; }

        [CsvSpalte(29, KonvertiererTyp = typeof(NullableBoolKonvertierer))]
        public bool? VN_BereitsKunde { get; set; }

        [CsvSpalte(30)]
        public string VN_Steuernummer { get; set; }

        [CsvSpalte(31)]
        public string VP2_Titel { get; set; }

        [CsvSpalte(32, KonvertiererTyp = typeof(NullableBT_ST_AnredeschluesselKonvertierer))]
        public BT_ST_Anredeschluessel? VP2_Anrede { get; set; }

        [CsvSpalte(33)]
        public string VP2_Name { get; set; }

        [CsvSpalte(34)]
        public string VP2_Vorname { get; set; }

        [CsvSpalte(35)]
        public string VP2_Straße { get; set; }

        [CsvSpalte(36)]
        public string VP2_Hausnummer { get; set; }

        [CsvSpalte(37)]
        public string VP2_Postleitzahl { get; set; }

        [CsvSpalte(38)]
        public string VP2_Ort { get; set; }

        [CsvSpalte(39)]
        public string VP2_Telefonnummer { get; set; }

        [CsvSpalte(40)]
        public string VP2_Emailadresse { get; set; }

        [CsvSpalte(41)]
        public DateTime? VP2_Geburtsdatum { get; set; }

        [CsvSpalte(42, KonvertiererTyp = typeof(NullableBT_ST_GeschlechtKonvertierer))]
        public BT_ST_Geschlecht? VP2_Geschlecht { get; set; }

        [CsvSpalte(43)]
        public string VP2_Beruf { get; set; }

        [CsvSpalte(44, KonvertiererTyp = typeof(NullableBoolKonvertierer))]
        public bool? VP2_BereitsKunde { get; set; }

        [CsvSpalte(45)]
        public string VP2_Steuernummer { get; set; }

        /// <summary>
        /// Columns 46 to 52 follow directly after the last person block and are all non-optional,
        /// so the mandatory columns run without a gap from 0 to 52.
        /// </summary>
        [CsvSpalte(46, KonvertiererTyp = typeof(NullableBoolKonvertierer))]
        public bool? NuernbergerBestandsaktion { get; set; }

        [CsvSpalte(47, KonvertiererTyp = typeof(NullableBoolKonvertierer))]
        public bool? EinwilligungSteuerlicheDatenuebermittlung { get; set; }

        [CsvSpalte(48)]
        public string Aktionsnummer { get; set; }

        [CsvSpalte(49, KonvertiererTyp = typeof(NullableBoolKonvertierer))]
        public bool? Testlauf { get; set; }

        [CsvSpalte(50)]
        public string KundensatzId { get; set; }

        [CsvSpalte(51)]
        public string VSNR { get; set; }

        [CsvSpalte(52)]
        public string Betreuungsstelle { get; set; }

        /// <summary>
        /// Vorgabewert at 53 is the first optional column; from here the indices jump (100, 190,
        /// 200 … 2700), leaving unmapped gaps, so an index here must match the position in the
        /// file, not the order of properties.
        /// </summary>
        [CsvSpalte(53, Optional = true)]
        public string Vorgabewert { get; set; }

        /// <summary>
        /// All amount columns are nullable decimals using NullableDecimalKonvertierer and are
        /// optional, so a row may lack any of them.
        /// </summary>
        [CsvSpalte(100, Optional = true, KonvertiererTyp = typeof(NullableDecimalKonvertierer))]
        public decimal? Gesamtbeitrag { get; set; }

        [CsvSpalte(190, Optional = true, KonvertiererTyp = typeof(NullableDecimalKonvertierer))]
        public decimal? TG6 { get; set; }

        [CsvSpalte(200, Optional = true, KonvertiererTyp = typeof(NullableDecimalKonvertierer))]
        public decimal? SG1 { get; set; }

        [CsvSpalte(300, Optional = true, KonvertiererTyp = typeof(NullableDecimalKonvertierer))]
        public decimal? SG2 { get; set; }

        [CsvSpalte(400, Optional = true, KonvertiererTyp = typeof(NullableDecimalKonvertierer))]
        public decimal? SZU { get; set; }

        [CsvSpalte(620, Optional = true, KonvertiererTyp = typeof(NullableDecimalKonvertierer))]
        public decimal? AMed { get; set; }

        [CsvSpalte(630, Optional = true, KonvertiererTyp = typeof(NullableDecimalKonvertierer))]
        public decimal? SuH { get; set; }

        [CsvSpalte(700, Optional = true, KonvertiererTyp = typeof(NullableDecimalKonvertierer))]
        public decimal? PEG { get; set; }

        [CsvSpalte(800, Optional = true, KonvertiererTyp = typeof(NullableDecimalKonvertierer))]
        public decimal? VORS { get; set; }

        [CsvSpalte(900, Optional = true, KonvertiererTyp = typeof(NullableDecimalKonvertierer))]
        public decimal? ZR { get; set; }

        [CsvSpalte(1000, Optional = true, KonvertiererTyp = typeof(NullableDecimalKonvertierer))]
        public decimal? ZEP80 { get; set; }

        [CsvSpalte(1100, Optional = true, KonvertiererTyp = typeof(NullableDecimalKonvertierer))]
        public decimal? ZV { get; set; }

        /// <summary>
        /// PdfDateiName and Info hold the two highest indices, 2600 and 2700.
        /// </summary>
        [CsvSpalte(2600, Optional = true)]
        public string PdfDateiName { get; set; }

        [CsvSpalte(2700, Optional = true)]
        public string Info { get; set; }

        #endregion Felder

        /// <summary>
        /// Joins VN_Name and VN_Vorname with ", ", using an empty string for null, e.g. name "A"
        /// and first name null give "A, ".
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0}, {1}", VN_Name ?? string.Empty, VN_Vorname ?? string.Empty);
        }

        /// <summary>
        /// Overwrites Info with whatever is passed, null included; because Info is mapped to column
        /// 2700, the text appears in that column when the row is written.
        /// </summary>
        public void SetInfo(string info)
        {
            Info = info;
        }

        /// <summary>
        /// Passes both the given BT_Kranken and this row to the factory; which builder comes back
        /// is decided there, not in this class.
        /// </summary>
        public IKrankenDatenBuilder GetKrankenDatenBuilder(BT_Kranken krankenDaten)
        {
            return KrankenBuilderFactory.GetKrankenDatenBuilder(krankenDaten, this);
        }
    }
}
