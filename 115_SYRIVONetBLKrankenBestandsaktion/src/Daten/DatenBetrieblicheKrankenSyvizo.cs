/*
 * Describes one semicolon-separated row of the Syvizo variant of the company health insurance
 * inventory file, with the same separator and optional-column settings as
 * DatenBetrieblicheKranken. Columns 0 to 13 match that class, but 14 holds tariffs and 15 a single
 * agency number. The optional premium columns run from 2000 to 2160 and from 2400 to 2430, in a
 * different order from the other layout, while PdfDateiName and Info keep 2600 and 2700. The row
 * gets its builder from KrankenBuilderFactory like the other class, and a message can be stored in
 * Info.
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
    /// Shares the IDatenBestandsAktion contract with DatenBetrieblicheKranken, so code that works
    /// through the interface can handle either layout.
    /// </summary>
    [CsvStandardTrennzeichenAttribute(';')]
    [CsvOptionaleSpaltenSchreibenAttribute(true)]
    [CsvOptionaleSpaltenLesenAttribute(false)]
    public class DatenBetrieblicheKrankenSyvizo : IDatenBestandsAktion
    {
        /// <summary>
        /// Same converter as in the other layout, so positions are parsed the same way.
        /// </summary>
        [CsvSpalteAttribute(0, "Pos.", KonvertiererTyp = typeof(NullableDoubleKonvertiererN0Punkt))]
        public double? Pos { get; set; }

        [CsvSpalteAttribute(1, KonvertiererTyp = typeof(NullableBT_ST_AnredeschluesselKonvertierer))]
        public BT_ST_Anredeschluessel? Anrede { get; set; }

        [CsvSpalteAttribute(2)]
        public string Titel { get; set; }

        [CsvSpalteAttribute(3)]
        public string Nachname { get; set; }

        [CsvSpalteAttribute(4)]
        public string Vorname { get; set; }

        [CsvSpalteAttribute(5)]
        public string Adresszusatz { get; set; }

        [CsvSpalteAttribute(6)]
        public string Straße { get; set; }

        [CsvSpalteAttribute(7)]
        public string Hausnummer { get; set; }

        [CsvSpalteAttribute(8, "PLZ")]
        public string Plz { get; set; }

        [CsvSpalteAttribute(9)]
        public string Wohnort { get; set; }

        [CsvSpalteAttribute(10)]
        public DateTime? Geburtsdatum { get; set; }

        [CsvSpalteAttribute(11)]
        public DateTime? Firmeneintritt { get; set; }

        [CsvSpalteAttribute(12, "Personalnummer")]
        public string Personalnummer { get; set; }

        [CsvSpalteAttribute(13)]
        public DateTime? Versicherungsbeginn { get; set; }

        /// <summary>
        /// Text column with the tariffs; the other layout has the contract agency at this index.
        /// </summary>
        [CsvSpalteAttribute(14)]
        public string Tarife { get; set; }

        /// <summary>
        /// The only agency column in this layout, read under the header Agenturnummer.
        /// </summary>
        [CsvSpalteAttribute(15, "Agenturnummer")]
        public string Agentur { get; set; }

        /// <summary>
        /// Gesamtbeitrag keeps index 100 in both layouts; the component columns after it start at
        /// 2000.
        /// </summary>
        [CsvSpalteAttribute(100, Optional = true, KonvertiererTyp = typeof(NullableDecimalKonvertierer))]
        public decimal? Gesamtbeitrag { get; set; }

        /// <summary>
        /// ZahnF, AMedF, AugeF and VorsF have no counterpart in the other layout, while AMED, VORS
        /// and SUH further down share their names, apart from letter case, with columns there but
        /// sit at other indices.
        /// </summary>
        [CsvSpalteAttribute(2000, Optional = true, KonvertiererTyp = typeof(NullableDecimalKonvertierer))]
        public decimal? ZahnF { get; set; }

        [CsvSpalteAttribute(2010, Optional = true, KonvertiererTyp = typeof(NullableDecimalKonvertierer))]
        public decimal? AMedF { get; set; }

        [CsvSpalteAttribute(2020, Optional = true, KonvertiererTyp = typeof(NullableDecimalKonvertierer))]
        public decimal? AugeF { get; set; }

        [CsvSpalteAttribute(2030, Optional = true, KonvertiererTyp = typeof(NullableDecimalKonvertierer))]
        public decimal? VorsF { get; set; }

        /// <summary>
        /// FTBKV is 2031 here and 640 in the other layout; 2031, 2091, 2151 and 2152 fall between
        /// the steps of ten used by the other columns.
        /// </summary>
        [CsvSpalteAttribute(2031, Optional = true, KonvertiererTyp = typeof(NullableDecimalKonvertierer))]
        public decimal? FTBKV { get; set; }

        /// <summary>
        /// Spelled Komp and KompZ here but KOMP and KOMPZ in the other class, so the two layouts do
        /// not share these property names.
        /// </summary>
        [CsvSpalteAttribute(2040, Optional = true, KonvertiererTyp = typeof(NullableDecimalKonvertierer))]
        public decimal? Komp { get; set; }

        [CsvSpalteAttribute(2050, Optional = true, KonvertiererTyp = typeof(NullableDecimalKonvertierer))]
        public decimal? KompZ { get; set; }

        [CsvSpalteAttribute(2060, Optional = true, KonvertiererTyp = typeof(NullableDecimalKonvertierer))]
        public decimal? Care { get; set; }

        [CsvSpalteAttribute(2070, Optional = true, KonvertiererTyp = typeof(NullableDecimalKonvertierer))]
        public decimal? AMED { get; set; }

        [CsvSpalteAttribute(2080, Optional = true, KonvertiererTyp = typeof(NullableDecimalKonvertierer))]
        public decimal? VORS { get; set; }

        [CsvSpalteAttribute(2090, Optional = true, KonvertiererTyp = typeof(NullableDecimalKonvertierer))]
        public decimal? SUH { get; set; }

        [CsvSpalteAttribute(2091, Optional = true, KonvertiererTyp = typeof(NullableDecimalKonvertierer))]
        public decimal? ZEP80 { get; set; }

        [CsvSpalteAttribute(2100, Optional = true, KonvertiererTyp = typeof(NullableDecimalKonvertierer))]
        public decimal? ZE30 { get; set; }

        [CsvSpalteAttribute(2110, Optional = true, KonvertiererTyp = typeof(NullableDecimalKonvertierer))]
        public decimal? ZE40 { get; set; }

        [CsvSpalteAttribute(2120, Optional = true, KonvertiererTyp = typeof(NullableDecimalKonvertierer))]
        public decimal? ZE50 { get; set; }

        [CsvSpalteAttribute(2130, Optional = true, KonvertiererTyp = typeof(NullableDecimalKonvertierer))]
        public decimal? ZV { get; set; }

        [CsvSpalteAttribute(2140, Optional = true, KonvertiererTyp = typeof(NullableDecimalKonvertierer))]
        public decimal? ZR { get; set; }

        [CsvSpalteAttribute(2150, Optional = true, KonvertiererTyp = typeof(NullableDecimalKonvertierer))]
        public decimal? SG2A { get; set; }

        [CsvSpalteAttribute(2151, Optional = true, KonvertiererTyp = typeof(NullableDecimalKonvertierer))]
        public decimal? AlterszuschlagSG2A { get; set; }

        /// <summary>
        /// Text label for the age surcharge amount at 2151.
        /// </summary>
        [CsvSpalteAttribute(2152, Optional = true)]
        public string AlterszuschlagSG2ABezeichnung { get; set; }

        /// <summary>
        /// SZU closes the component block here, whereas the other layout lists it at 400, right
        /// after Gesamtbeitrag.
        /// </summary>
        [CsvSpalteAttribute(2160, Optional = true, KonvertiererTyp = typeof(NullableDecimalKonvertierer))]
        public decimal? SZU { get; set; }

        [CsvSpalteAttribute(2400, Optional = true, KonvertiererTyp = typeof(NullableDecimalKonvertierer))]
        public decimal? PTS { get; set; }

        /// <summary>
        /// Daily rates are whole numbers parsed by NullableIntKonvertierer; this layout places PTS
        /// and TA6 at 2400 to 2430, where the other uses 2200 to 2500.
        /// </summary>
        [CsvSpalteAttribute(2410, Optional = true, KonvertiererTyp = typeof(NullableIntKonvertierer))]
        public int? TagessatzPTS { get; set; }

        [CsvSpalteAttribute(2420, Optional = true, KonvertiererTyp = typeof(NullableDecimalKonvertierer))]
        public decimal? TA6 { get; set; }

        [CsvSpalteAttribute(2430, Optional = true, KonvertiererTyp = typeof(NullableIntKonvertierer))]
        public int? TagessatzTA6 { get; set; }

        [CsvSpalteAttribute(2600, Optional = true)]
        public string PdfDateiName { get; set; }

        [CsvSpalteAttribute(2700, Optional = true)]
        public string Info { get; set; }


        public override string ToString()
        {
            // No null coalescing is written here, but string concatenation treats null as empty,
            // so the result matches the other class: a missing first name gives the surname, a
            // comma and a space.
            return Nachname + ", " + Vorname;
        }

        public void SetInfo(string info)
        {
            // Stores a message in the Info column, as in the other layout.
            Info = info;
        }

        /// <summary>
        /// Liefert den passenden Builder für die Krankendaten zurück
        /// </summary>
        public IKrankenDatenBuilder GetKrankenDatenBuilder(BT_Kranken krankenDaten)
        {
            // Hands this Syvizo row to the factory with the target BT_Kranken; which builder comes
            // back is decided there, not in this class.
            return KrankenBuilderFactory.GetKrankenDatenBuilder(krankenDaten, this);
        }
    }
}
