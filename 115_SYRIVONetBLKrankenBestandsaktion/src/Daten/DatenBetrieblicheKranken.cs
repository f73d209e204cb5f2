/*
 * Describes one semicolon-separated row of a company health insurance inventory file. Columns 0 to
 * 15 hold the insured person, address, dates, staff number and two agency numbers. Every column
 * numbered 100 and above is marked Optional and carries premium amounts per tariff component, two
 * daily rates, a PDF file name or an info text. The class-level attributes enable optional columns
 * for writing but not for reading. A row is turned into domain data by the builder it gets from
 * KrankenBuilderFactory, while DatenBetrieblicheKrankenHelper reads its fields.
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
    /// Both classes share this layout, but Syvizo has "Tarife" and one "Agentur" column where this
    /// class has two agency columns, and its premium columns are numbered differently. A file must
    /// therefore be read with the class that matches its layout.
    /// </summary>
    [CsvStandardTrennzeichenAttribute(';')]
    [CsvOptionaleSpaltenSchreibenAttribute(true)]
    [CsvOptionaleSpaltenLesenAttribute(false)]
    public class DatenBetrieblicheKranken : IDatenBestandsAktion
    {
        /// <summary>
        /// Parsed through the N0 double converter; the helper turns a present value back into a
        /// string and checks it as the partner's Ordnungsnummer.
        /// </summary>
        [CsvSpalteAttribute(0, "Pos.", KonvertiererTyp = typeof(NullableDoubleKonvertiererN0Punkt))]
        public double? Pos { get; set; }

        /// <summary>
        /// The salutation key is read by its own converter and is also the source from which the
        /// helper derives the gender.
        /// </summary>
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
        /// The agency that closed the contract; the helper checks it as VermittlernummerVU of
        /// BT_Vermittler, and the next column as Betreuung of BT_Niederlassungsdaten.
        /// </summary>
        [CsvSpalteAttribute(14)]
        public string Abschlussagentur { get; set; }

        [CsvSpalteAttribute(15)]
        public string Betreuungsagentur { get; set; }

        /// <summary>
        /// First optional column; the optional indices leave gaps, and the Syvizo layout numbers
        /// the same components differently, for example SZU at 400 here and at 2160 there.
        /// </summary>
        [CsvSpalteAttribute(100, Optional = true, KonvertiererTyp = typeof(NullableDecimalKonvertierer))]
        public decimal? Gesamtbeitrag { get; set; }

        [CsvSpalteAttribute(400, Optional = true, KonvertiererTyp = typeof(NullableDecimalKonvertierer))]
        public decimal? SZU { get; set; }

        [CsvSpalteAttribute(500, Optional = true, KonvertiererTyp = typeof(NullableDecimalKonvertierer))]
        public decimal? SG2A { get; set; }

        [CsvSpalteAttribute(600, Optional = true, KonvertiererTyp = typeof(NullableDecimalKonvertierer))]
        public decimal? AlterszuschlagSG2A { get; set; }

        /// <summary>
        /// Text label that belongs to the age surcharge amount in the column before it.
        /// </summary>
        [CsvSpalteAttribute(610, Optional = true)]
        public string AlterszuschlagSG2ABezeichnung { get; set; }

        [CsvSpalteAttribute(620, Optional = true, KonvertiererTyp = typeof(NullableDecimalKonvertierer))]
        public decimal? SuH { get; set; }

        [CsvSpalteAttribute(630, Optional = true, KonvertiererTyp = typeof(NullableDecimalKonvertierer))]
        public decimal? AMed { get; set; }

        [CsvSpalteAttribute(640, Optional = true, KonvertiererTyp = typeof(NullableDecimalKonvertierer))]
        public decimal? FTBKV { get; set; }

        [CsvSpalteAttribute(710, Optional = true, KonvertiererTyp = typeof(NullableDecimalKonvertierer))]
        public decimal? KOMP { get; set; }

        [CsvSpalteAttribute(720, Optional = true, KonvertiererTyp = typeof(NullableDecimalKonvertierer))]
        public decimal? KOMPZ { get; set; }

        [CsvSpalteAttribute(800, Optional = true, KonvertiererTyp = typeof(NullableDecimalKonvertierer))]
        public decimal? VORS { get; set; }

        [CsvSpalteAttribute(900, Optional = true, KonvertiererTyp = typeof(NullableDecimalKonvertierer))]
        public decimal? ZR { get; set; }

        [CsvSpalteAttribute(1000, Optional = true, KonvertiererTyp = typeof(NullableDecimalKonvertierer))]
        public decimal? ZEP80 { get; set; }

        [CsvSpalteAttribute(1030, Optional = true, KonvertiererTyp = typeof(NullableDecimalKonvertierer))]
        public decimal? ZE30 { get; set; }

        [CsvSpalteAttribute(1040, Optional = true, KonvertiererTyp = typeof(NullableDecimalKonvertierer))]
        public decimal? ZE40 { get; set; }

        [CsvSpalteAttribute(1050, Optional = true, KonvertiererTyp = typeof(NullableDecimalKonvertierer))]
        public decimal? ZE50 { get; set; }

        [CsvSpalteAttribute(1100, Optional = true, KonvertiererTyp = typeof(NullableDecimalKonvertierer))]
        public decimal? ZV { get; set; }

        [CsvSpalteAttribute(2200, Optional = true, KonvertiererTyp = typeof(NullableDecimalKonvertierer))]
        public decimal? PTS { get; set; }

        /// <summary>
        /// Daily rates are read as whole numbers through NullableIntKonvertierer, unlike the
        /// decimal amounts, and each follows the amount it belongs to (PTS here, TA6 further down).
        /// </summary>
        [CsvSpalteAttribute(2300, Optional = true, KonvertiererTyp = typeof(NullableIntKonvertierer))]
        public int? TagessatzPTS { get; set; }

        [CsvSpalteAttribute(2400, Optional = true, KonvertiererTyp = typeof(NullableDecimalKonvertierer))]
        public decimal? TA6 { get; set; }

        [CsvSpalteAttribute(2500, Optional = true, KonvertiererTyp = typeof(NullableIntKonvertierer))]
        public int? TagessatzTA6 { get; set; }

        /// <summary>
        /// PdfDateiName and Info keep the indices 2600 and 2700 in both layouts.
        /// </summary>
        [CsvSpalteAttribute(2600, Optional = true)]
        public string PdfDateiName { get; set; }

        [CsvSpalteAttribute(2700, Optional = true)]
        public string Info { get; set; }


        public override string ToString()
        {
            // Null names become empty strings, so a row without a first name shows as the surname
            // followed by a comma and a space.
            return String.Format("{0}, {1}", Nachname ?? String.Empty, Vorname ?? String.Empty);
        }

        public void SetInfo(string info)
        {
            // Lets the caller record a message in the Info column of this row.
            Info = info;
        }

        /// <summary>
        /// Liefert den passenden Builder für die Krankendaten zurück
        /// </summary>
        public IKrankenDatenBuilder GetKrankenDatenBuilder(BT_Kranken krankenDaten)
        {
            // Passes this row together with the target BT_Kranken; the Syvizo class makes the same
            // call with its own instance, and the factory decides which builder comes back.
            return KrankenBuilderFactory.GetKrankenDatenBuilder(krankenDaten, this);
        }
    }        
}
