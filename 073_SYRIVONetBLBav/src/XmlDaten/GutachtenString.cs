/*
 * String constants used in this namespace's XML data, grouped by topic into nested static classes
 * so callers write values such as GutachtenString.Bezug.Alter instead of literals. Several values
 * repeat across groups, so a string alone does not identify its group.
 */
namespace SYRIVO.Net.BL.BAV.XmlDaten
{
    static class GutachtenString
    {
        /// <summary>
        /// Exit variants; the value strings distinguish tax and contractual commitment periods.
        /// </summary>
        public static class Austritt
        {
            public const string Keine = "";
            public const string Dienstzeit = "dienstzeit";
            public const string ZusagezeitSteuerlich = "zusagezeit";
            public const string ZusagezeitVertraglich = "zusagezeitvert";
            public const string Vollstaendig = "vollstaendig";
        }

        /// <summary>
        /// Bezug.Alter shares its value with SteigerungBeginn.Alter and VersorgungsArt.Alter.
        /// </summary>
        public static class Bezug
        {
            public const string Alter = "alter";
            public const string AlterInvaliden = "alterinvalide";
            public const string Zuordnung = "zuordnung";
        }

        /// <summary>
        /// Turnover (fluctuation) types: one by name, and percentage rates per group or per
        /// individual person.
        /// </summary>
        public static class FluktuationsTyp
        {
            public const string Heubeck = "flukheubeck";
            public const string ProzentGruppe = "flukprozent";
            public const string ProzentPerson = "flukprozentind";
        }

        public static class KVariante
        {
            public const string Bilmog = "bilmog";
            public const string Estb = "ertragsteuerbilanz";
            public const string EstbExtra = "ertragsteuerbilanzextra";
        }

        /// <summary>
        /// Points from which an increase may start to apply.
        /// </summary>
        public static class SteigerungBeginn
        {
            public const string Betriebseintritt = "betriebseintritt";
            public const string Zusagedatum = "zusagedatum";
            public const string Wartezeit = "wartezeit";
            public const string Alter = "alter";
            public const string Stichtag = "stichtag";
        }

        /// <summary>
        /// Kinds of increase amount, including variants tied to the payment mode.
        /// </summary>
        public static class SteigerungBetragsart
        {
            public const string Absolut = "";
            public const string AbsolutZahlweise = "absolutzw";
            public const string Basis = "basis";
            public const string BetragZahlweise = "betragzw";
        }

        /// <summary>
        /// These values contain a space, so code comparing or splitting them must not trim or
        /// tokenize on whitespace.
        /// </summary>
        public static class SteigerungTyp
        {
            public const string AnwartschaftAdditiv = "anw add";
            public const string AnwartschaftMultiplikativ = "anw mul";
            public const string LeistungAdditiv = "lstg add";
            public const string LeistungMultiplikativ = "lstg mul";
        }
        
        /// <summary>
        /// VarianteHinterblieben.Hinterbliebene has the same value as VersorgungsArt.Witwen.
        /// </summary>
        public static class VarianteHinterblieben
        {
            public const string Ehegatte = "ehegatte";
            public const string Hinterbliebene = "hinterbliebene";
        }        

        /// <summary>
        /// Each of the last four values repeats one of the first four with an mn suffix, giving
        /// paired variants.
        /// </summary>
        public static class VarianteInvaliden
        {
            public const string AbgekuerztOhne = "abgekuerztohne";
            public const string AbgekuerztMit = "abgekuerztmit";
            public const string Lebenslang = "lebenslang";
            public const string Aufgeschoben = "aufgeschoben";
            public const string AbgekuerztMnOhne = "abgekuerztmnohne";
            public const string AbgekuerztMnMit = "abgekuerztmnmit";
            public const string LebenslangMn = "lebenslangmn";
            public const string AufgeschobenMn = "aufgeschobenmn";
        }

        /// <summary>
        /// The widow entry's value is the general survivors string, not a widow-specific one.
        /// </summary>
        public static class VersorgungsArt
        {
            public const string Alter = "alter";
            public const string Invaliden = "invalide";
            public const string Witwen = "hinterbliebene";
        }        

        /// <summary>
        /// Attribute-level keys: the kind, a no-valuation flag and salary dependence.
        /// </summary>
        public static class VersorgungsartAttribut
        {
            public const string Art = "art";
            public const string KeineBewertung = "keinebewertung";
            public const string Gehaltsabhaengig = "gehaltsabhaengig";
        }

        /// <summary>
        /// Element-level keys describing a benefit kind's variant, reference, default, basis and
        /// percentage.
        /// </summary>
        public static class VersorgungsartElement
        {
            public const string Variante = "variante";
            public const string Bezug = "bezug";
            public const string Vorgabe = "vorgabe";
            public const string Basis = "basis";
            public const string Prozentsatz = "prozentsatz";
        }

        /// <summary>
        /// Keys for an assignment: commitment start, benefit date, amounts, status, and two entries
        /// each of psv start and remuneration.
        /// </summary>
        public static class Zuordnung
        {
            public const string Zusbeginn = "zusbeginn";
            public const string Leistungstermin = "leistungstermin";
            public const string Betrag = "betrag";
            public const string StgBetrag = "stgbetrag";
            public const string Status = "status";
            public const string MNtel = "mntel";
            public const string MNtelText = "mnteltext";
            public const string PsvBeginn = "psvbeginn";
            public const string PsvEntgelt1 = "psventgelt1";
            public const string PsvEntgelt2 = "psventgelt2";
        }
    }
}
