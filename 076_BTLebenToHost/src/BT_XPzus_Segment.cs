/*
 * Holds one fixed-width record as properties whose BT_Valid MinWert/MaxWert pairs form consecutive
 * ranges from 5 up to 500, the default Laenge. The record covers body measures, hazard and illness
 * entries, one-character answers, eyesight, travel, sports, earlier policies, ICD-10 keys and a
 * trailing filler. Repeated groups are nested classes kept in preallocated arrays of three or five
 * entries, and each array's range is one entry's range times the entry count. Each Schreibe method
 * hands one property's value and name to a writer inherited from BT_LebenHostdatenBasis. The class
 * never calls these writers itself, so the caller decides which fields are written and in what
 * order.
 */
using SYRIVO.Net.Global.Serialisierung;

namespace BT_LebenToHost
{
    public class BT_XPzus_Segment : BT_LebenHostdatenBasis
    {
        /// <summary>
        /// Laenge defaults to 500, exactly where the last range (Leerfeld, 428..500) ends, and the
        /// fixed code "1023" is passed to the base unchanged. No property in this class claims
        /// positions 1 to 4, so the first range starts at 5.
        /// </summary>
        public BT_XPzus_Segment(int Laenge = 500) : base(Laenge, "1023")
        {

        }

        /// <summary>
        /// Main-level string fields start as null, unlike the nested classes' strings, which their
        /// constructors preset to blanks. They stay null until a caller assigns them.
        /// </summary>
        private string m_segmentnummer;

        /// <summary>
        /// Numeric fields are doubles that start at 0. BT_Valid sets MaxNachkommastellen to 0 for
        /// most of them, which limits them to whole numbers.
        /// </summary>
        private double m_groesse;

        private double m_gewicht;

        private string m_koerperlich_taetig;

        /// <summary>
        /// Each Zahl_* count is stored on its own. Nothing in this class keeps it in step with how
        /// many entries of the following array hold data, and the array keeps its full length
        /// whatever the count says.
        /// </summary>
        private double m_zahl_berufgefahr;

        /// <summary>
        /// Three entries, each ranged 14..15 (two positions), fill the 14..19 range of
        /// Berufgefahren: 3 x 2 = 6 positions.
        /// </summary>
        private BeruflicheGefahr[] m_berufgefahren = new BeruflicheGefahr[3] { new BeruflicheGefahr(), 
                                                                              new BeruflicheGefahr(),
                                                                              new BeruflicheGefahr()};

        private double m_zahl_krankheiten;

        /// <summary>
        /// Five entries, each ranged 22..46 (25 positions), fill the 22..146 range of Krankheiten:
        /// 5 x 25 = 125 positions.
        /// </summary>
        private Krankheit[] m_krankheiten = new Krankheit[5] {new Krankheit(),
                                                              new Krankheit(),
                                                              new Krankheit(),
                                                              new Krankheit(),
                                                              new Krankheit()};

        private string m_erwerbsfaehigkeit;

        private double m_erwerbsfaehigkeit_in_prozent;

        private string m_unfall_verletzung_gift;

        private string m_hiv_infektion;

        private string m_gesundheitsstoerungen;

        private string m_medikamente;

        private double m_dioptrien_rechts;

        private double m_dioptrien_links;

        private string m_hausartz;

        private string m_aerztliche_untersuchung;

        private double m_zahl_auslandsreise;

        /// <summary>
        /// Three entries, each ranged 164..168 (five positions), fill the 164..178 range of
        /// Auslandsreisen: 3 x 5 = 15 positions.
        /// </summary>
        private Auslandsreise[] m_auslaende = new Auslandsreise[3] {new Auslandsreise(), 
                                                                    new Auslandsreise(),
                                                                    new Auslandsreise()};

        private double m_zahl_sport;

        /// <summary>
        /// Three entries, each ranged 181..185 (five positions), fill the 181..195 range of Sports:
        /// 3 x 5 = 15 positions.
        /// </summary>
        private Sport[] m_sports = new Sport[3] {new Sport(),
                                                 new Sport(),
                                                 new Sport()};

        private double m_zahl_vorversicherung;

        /// <summary>
        /// Five entries, each ranged 198..231 (34 positions), fill the 198..367 range of
        /// Vorversicherungen: 5 x 34 = 170 positions.
        /// </summary>
        private Vorversicherung[] m_vorversicherungen = new Vorversicherung[5] { new Vorversicherung(),
                                                                                 new Vorversicherung(),
                                                                                 new Vorversicherung(),
                                                                                 new Vorversicherung(),
                                                                                 new Vorversicherung()};

        private string m_krankheitsschluessel_1;

        private string m_krankheitsschluessel_2;

        private string m_krankheitsschluessel_3;

        private string m_krankheitsschluessel_4;

        private string m_krankheitsschluessel_5;

        /// <summary>
        /// Five strings of twelve blanks each fill the 368..427 range of Icd10KrankheitsSchluessel:
        /// 5 x 12 = 60 positions. Without an access modifier, a C# field is private just like the
        /// others.
        /// </summary>
        string[] m_icd10schluessel = new string[5] {"            ", "            ", "            ",
                                                    "            ", "            "};

        /// <summary>
        /// Covers the rest of the record, 428..500, which is 73 positions. Like the other
        /// main-level strings it starts null.
        /// </summary>
        private string m_leerfeld;

        /// <summary>
        /// One illness entry. Its ranges, 22..46, are those of the first array slot. The
        /// constructor presets each string to as many blanks as its range is wide: eight for
        /// 22..29, six each for 30..35 and 36..41, and one for each of 44, 45 and 46.
        /// </summary>
        public class Krankheit
        {
            private string m_krankheit_schluessel;

            private string m_krankheit_beginn;

            private string m_krankheit_ende;

            private double m_krankheit_dauer;

            private string m_krankheit_folgen;

            private string m_krankenhausaufenthalt;

            private string m_krankheit_rechts_links;

            public Krankheit()
            {
                m_krankheit_schluessel = "        ";
                m_krankheit_beginn = "      ";
                m_krankheit_ende = "      ";
                m_krankheit_dauer = 0;
                m_krankheit_folgen = " ";
                m_krankenhausaufenthalt = " ";
                m_krankheit_rechts_links = " ";
            }

            [BT_Valid(MinWert = "22", MaxWert = "29")]
            public string Krankheit_Schluessel
            {
                get { return m_krankheit_schluessel; }
                set { m_krankheit_schluessel = value; }
            }

            [BT_Valid(MinWert = "30", MaxWert = "35")]
            public string Krankheit_Beginn
            {
                get { return m_krankheit_beginn; }
                set { m_krankheit_beginn = value; }
            }

            [BT_Valid(MinWert = "36", MaxWert = "41")]
            public string Krankheit_Ende
            {
                get { return m_krankheit_ende; }
                set { m_krankheit_ende = value; }
            }

            /// <summary>
            /// MinWert and MaxWert are strings, so "042" and "043" keep their leading zero as
            /// written. MaxNachkommastellen 0 makes the duration a whole number, and MaxLaenge 3
            /// caps it at three digits.
            /// </summary>
            [BT_Valid(MinWert = "042", MaxWert = "043", MaxLaenge = "3", MaxNachkommastellen = "0")]
            public double Krankheit_Dauer
            {
                get { return m_krankheit_dauer; }
                set { m_krankheit_dauer = value; }
            }

            [BT_Valid(MinWert = "44", MaxWert = "44")]
            public string Krankheit_Folgen
            {
                get { return m_krankheit_folgen; }
                set { m_krankheit_folgen = value; }
            }


            [BT_Valid(MinWert = "45", MaxWert = "45")]
            public string Krankenhausaufenthalt
            {
                get { return m_krankenhausaufenthalt; }
                set { m_krankenhausaufenthalt = value; }
            }

            [BT_Valid(MinWert = "46", MaxWert = "46")]
            public string Krankheit_Rechts_Links
            {
                get { return m_krankheit_rechts_links; }
                set { m_krankheit_rechts_links = value; }
            }
        }

        /// <summary>
        /// One hazard key, preset to a single blank. Its range 14..15 is the first of the three
        /// slots that make up 14..19.
        /// </summary>
        public class BeruflicheGefahr
        {
            private string m_berufliche_Gefahr_schluessel;

            public BeruflicheGefahr()
            {
                m_berufliche_Gefahr_schluessel = " ";
            }


            [BT_Valid(MinWert = "14", MaxWert = "15")]
            public string Schluessel
            {
                get { return m_berufliche_Gefahr_schluessel; }
                set { m_berufliche_Gefahr_schluessel = value; }
            }
        }

        /// <summary>
        /// One trip entry: a three-position key (164..166) preset to three blanks, followed by a
        /// whole-number duration (167..168) preset to 0.
        /// </summary>
        public class Auslandsreise
        {
            private string m_auslandsschluessel;

            private double m_auslandsreisedauer;

            public Auslandsreise()
            {
                m_auslandsschluessel = "   ";
                m_auslandsreisedauer = 0;
            }


            [BT_Valid(MinWert = "164", MaxWert = "166")]
            public string Auslandsschluessel
            {
                get { return m_auslandsschluessel; }
                set { m_auslandsschluessel = value; }
            }

            [BT_Valid(MinWert = "167", MaxWert = "168", MaxLaenge = "3", MaxNachkommastellen = "0")]
            public double Auslandsreisedauer
            {
                get { return m_auslandsreisedauer; }
                set { m_auslandsreisedauer = value; }
            }

        }

        /// <summary>
        /// A four-position key (181..184) preset to four blanks, followed by a one-position marker
        /// (185) preset to one blank. Together they give five positions per entry.
        /// </summary>
        public class Sport
        {
            private string m_Sportschluessel;
            private string m_Profi_Amateur;

            public Sport()
            {
                m_Sportschluessel = "    ";
                m_Profi_Amateur = " ";
            }

            [BT_Valid(MinWert = "181", MaxWert = "184")]
            public string Sportschluessel
            {
                get { return m_Sportschluessel; }
                set { m_Sportschluessel = value; }
            }

            [BT_Valid(MinWert = "185", MaxWert = "185")]
            public string Profi_Amateur
            {
                get { return m_Profi_Amateur; }
                set { m_Profi_Amateur = value; }
            }
        }

        /// <summary>
        /// One earlier-policy entry spanning 198..231. It holds a 20-position name preset to 20
        /// blanks, a four-position year preset to four blanks, two whole-number amounts preset to
        /// 0, and a one-position result preset to a blank.
        /// </summary>
        public class Vorversicherung
        {
            private string m_objektid;
            private string m_gesellschaftsname;
            private string m_beginnjahr;
            private double m_versicherungssumme;
            private double m_bu_rente;
            private string m_annahmeergebnis;

            public Vorversicherung()
            {
                m_gesellschaftsname = "                    ";
                m_beginnjahr = "    ";
                m_versicherungssumme = 0;
                m_bu_rente = 0;
                m_annahmeergebnis = " ";
            }

            /// <summary>
            /// This property has no BT_Valid attribute and the constructor does not set it, so it
            /// stays null until assigned and no range is declared for it.
            /// </summary>
            public string ObjektID
            {
                get { return m_objektid; }
                set { m_objektid = value; }
            }

            [BT_Valid(MinWert = "198", MaxWert = "217")]
            public string Gesellschaftsname
            {
                get { return m_gesellschaftsname; }
                set { m_gesellschaftsname = value; }
            }


            [BT_Valid(MinWert = "218", MaxWert = "221")]
            public string Beginnjahr
            {
                get { return m_beginnjahr; }
                set { m_beginnjahr = value; }
            }

            [BT_Valid(MinWert = "222", MaxWert = "226", MaxLaenge = "9", MaxNachkommastellen = "0")]
            public double Versicherungssumme
            {
                get { return m_versicherungssumme; }
                set { m_versicherungssumme = value; }
            }

            /// <summary>
            /// At most seven digits and no decimals, within the four positions 227..230.
            /// </summary>
            [BT_Valid(MinWert = "227", MaxWert = "230", MaxLaenge = "7", MaxNachkommastellen = "0")]
            public double BU_Rente
            {
                get { return m_bu_rente; }
                set { m_bu_rente = value; }
            }

            [BT_Valid(MinWert = "231", MaxWert = "231")]
            public string Annahmeergebnis
            {
                get { return m_annahmeergebnis; }
                set { m_annahmeergebnis = value; }
            }
        }

        /// <summary>
        /// Two positions, 5..6, which is the first range claimed in this record.
        /// </summary>
        [BT_Valid(MinWert = "5", MaxWert = "6")]
        public string Segmentnummer
        {
            get { return m_segmentnummer; }
            set { m_segmentnummer = value; }
        }

        /// <summary>
        /// Each Schreibe method passes its property's value and the property's name as a string
        /// literal. The literal is not tied to the property by nameof, so renaming a property means
        /// updating this string by hand.
        /// </summary>
        public void SchreibeSegmentnummer()
        {
            SchreibeString(Segmentnummer, "Segmentnummer");
        }

        [BT_Valid(MinWert = "7", MaxWert = "8", MaxLaenge = "3", MaxNachkommastellen = "0")]
        public double Groesse
        {
            get { return m_groesse; }
            set { m_groesse = value; }
        }

        public void SchreibeGroesse()
        {
            SchreibeNummer(Groesse, "Groesse");
        }

        [BT_Valid(MinWert = "9", MaxWert = "10", MaxLaenge = "3", MaxNachkommastellen = "0")]
        public double Gewicht
        {
            get { return m_gewicht; }
            set { m_gewicht = value; }
        }

        public void SchreibeGewicht()
        {
            SchreibeNummer(Gewicht, "Gewicht");
        }

        [BT_Valid(MinWert = "11", MaxWert = "11")]
        public string Koerperlich_Taetig
        {
            get { return m_koerperlich_taetig; }
            set { m_koerperlich_taetig = value; }
        }

        public void SchreibeKoerperlich_Taetig()
        {
            SchreibeString(Koerperlich_Taetig, "Koerperlich_Taetig");
        }

        /// <summary>
        /// Unlike the arrays, the counts are plain numbers capped at three digits with no decimals.
        /// </summary>
        [BT_Valid(MinWert = "12", MaxWert = "13", MaxLaenge = "3", MaxNachkommastellen = "0")]
        public double Zahl_Berufgefahren
        {
            get { return m_zahl_berufgefahr; }
            set { m_zahl_berufgefahr = value; }
        }

        public void SchreibeZahl_Berufgefahr()
        {
            SchreibeNummer(Zahl_Berufgefahren, "Zahl_Berufgefahren");
        }

        /// <summary>
        /// MaxLaenge 3 matches the three preallocated entries. The setter stores any array it is
        /// given, whatever its length, and replaces the preallocated one.
        /// </summary>
        [BT_Valid(MinWert = "14", MaxWert = "19", MaxLaenge = "3")]
        public BeruflicheGefahr[] Berufgefahren
        {
            get { return m_berufgefahren; }
            set { m_berufgefahren = value; }
        }

        /// <summary>
        /// The whole array goes to SchreibeArray, all three entries, whether or not they were
        /// filled. Entries that were never set keep their blank presets.
        /// </summary>
        public void SchreibeBerufgefahren()
        {
            SchreibeArray(Berufgefahren, "Berufgefahren");
        }

        [BT_Valid(MinWert = "20", MaxWert = "21", MaxLaenge = "3", MaxNachkommastellen = "0")]
        public double Zahl_Krankheiten
        {
            get { return m_zahl_krankheiten; }
            set { m_zahl_krankheiten = value; }
        }

        public void SchreibeZahlKrankenheiten()
        {
            SchreibeNummer(Zahl_Krankheiten, "Zahl_Krankheiten");
        }

        /// <summary>
        /// MaxLaenge 5 matches the five preallocated Krankheit entries. The range is written "022"
        /// with a leading zero, like Krankheit_Dauer's bounds.
        /// </summary>
        [BT_Valid(MinWert = "022", MaxWert = "146", MaxLaenge = "5")]
        public Krankheit[] Krankheiten
        {
            get { return m_krankheiten; }
            set { m_krankheiten = value; }
        }

        public void SchreibeKrankenheiten()
        {
            SchreibeArray(Krankheiten, "Krankheiten");
        }


        /// <summary>
        /// Positions 147 and 150 to 153 are one-character fields. Each starts null and is written
        /// with SchreibeString.
        /// </summary>
        [BT_Valid(MinWert = "147", MaxWert = "147")]
        public string Erwerbsfaehigkeit
        {
            get { return m_erwerbsfaehigkeit; }
            set { m_erwerbsfaehigkeit = value; }
        }

        public void SchreibeErwerbsfaehigkeit()
        {
            SchreibeString(Erwerbsfaehigkeit, "Erwerbsfaehigkeit");
        }

        /// <summary>
        /// Whole-number value of up to three digits in positions 148..149.
        /// </summary>
        [BT_Valid(MinWert = "148", MaxWert = "149", MaxLaenge = "3", MaxNachkommastellen = "0")]
        public double Erwerbsfaehigkeit_Prozent
        {
            get { return m_erwerbsfaehigkeit_in_prozent; }
            set { m_erwerbsfaehigkeit_in_prozent = value; }
        }

        public void SchreibeErwerbsfaehigkeit_Prozent()
        {
            SchreibeNummer(Erwerbsfaehigkeit_Prozent, "Erwerbsfaehigkeit_Prozent");
        }

        [BT_Valid(MinWert = "150", MaxWert = "150")]
        public string Unfall_Verletzung_Gift
        {
            get { return m_unfall_verletzung_gift; }
            set { m_unfall_verletzung_gift = value; }
        }

        public void SchreibeUnfall_Verletzung_Gift()
        {
            SchreibeString(Unfall_Verletzung_Gift, "Unfall_Verletzung_Gift");
        }

        [BT_Valid(MinWert = "151", MaxWert = "151")]
        public string HIV_Infektion
        {
            get { return m_hiv_infektion; }
            set { m_hiv_infektion = value; }
        }

        public void SchreibeHIV_Infektion()
        {
            SchreibeString(HIV_Infektion, "HIV_Infektion");
        }

        [BT_Valid(MinWert = "152", MaxWert = "152")]
        public string Gesundheitsstoerungen
        {
            get { return m_gesundheitsstoerungen; }
            set { m_gesundheitsstoerungen = value; }
        }

        public void SchreibeGesundheitsstoerungen()
        {
            SchreibeString(Gesundheitsstoerungen, "Gesundheitsstoerungen");
        }

        [BT_Valid(MinWert = "153", MaxWert = "153")]
        public string Medikamente_Drogen
        {
            get { return m_medikamente; }
            set { m_medikamente = value; }
        }

        public void SchreibeMedikamente_Drogen()
        {
            SchreibeString(Medikamente_Drogen, "Medikamente_Drogen");
        }

        /// <summary>
        /// Unlike the other numbers in this segment, up to two decimal places are allowed here,
        /// within MaxLaenge 5 and positions 154..156. Dioptrien_Links follows the same rule at
        /// 157..159.
        /// </summary>
        [BT_Valid(MinWert = "154", MaxWert = "156", MaxLaenge = "5", MaxNachkommastellen = "2")]
        public double Dioptrien_Rechts
        {
            get { return m_dioptrien_rechts; }
            set { m_dioptrien_rechts = value; }
        }

        public void SchreibeDioptrien_Rechts()
        {
            SchreibeNummer(Dioptrien_Rechts, "Dioptrien_Rechts");
        }

        [BT_Valid(MinWert = "157", MaxWert = "159", MaxLaenge = "5", MaxNachkommastellen = "2")]
        public double Dioptrien_Links
        {
            get { return m_dioptrien_links; }
            set { m_dioptrien_links = value; }
        }

        public void SchreibeDioptrien_Links()
        {
            SchreibeNummer(Dioptrien_Links, "Dioptrien_Links");
        }

        /// <summary>
        /// Positions 160 and 161 are again one-character strings that start null.
        /// </summary>
        [BT_Valid(MinWert = "160", MaxWert = "160")]
        public string Hausarzt
        {
            get { return m_hausartz; }
            set { m_hausartz = value; }
        }

        public void SchreibeHausarzt()
        {
            SchreibeString(Hausarzt, "Hausarzt");
        }

        [BT_Valid(MinWert = "161", MaxWert = "161")]
        public string Aerztliche_Untersuchung
        {
            get { return m_aerztliche_untersuchung; }
            set { m_aerztliche_untersuchung = value; }
        }

        public void SchreibeAerztliche_Untersuchung()
        {
            SchreibeString(Aerztliche_Untersuchung, "Aerztliche_Untersuchung");
        }

        [BT_Valid(MinWert = "162", MaxWert = "163", MaxLaenge = "3", MaxNachkommastellen = "0")]
        public double Zahl_Auslandsreisen
        {
            get { return m_zahl_auslandsreise; }
            set { m_zahl_auslandsreise = value; }
        }

        public void SchreibeZahl_Auslandsreise()
        {
            SchreibeNummer(Zahl_Auslandsreisen, "Zahl_Auslandsreisen");
        }

        /// <summary>
        /// MaxLaenge 3 matches the three preallocated Auslandsreise entries. As with every array
        /// property here, the setter can swap in a different array.
        /// </summary>
        [BT_Valid(MinWert = "164", MaxWert = "178", MaxLaenge = "3")]
        public Auslandsreise[] Auslandsreisen
        {
            get { return m_auslaende; }
            set { m_auslaende = value; }
        }


        public void SchreibeAuslandsreise()
        {
            SchreibeArray(Auslandsreisen, "Auslandsreisen");
        }

        [BT_Valid(MinWert = "179", MaxWert = "180", MaxLaenge = "3", MaxNachkommastellen = "0")]
        public double Zahl_Sports
        {
            get { return m_zahl_sport; }
            set { m_zahl_sport = value; }
        }

        public void SchreibeZahl_Sport()
        {
            SchreibeNummer(Zahl_Sports, "Zahl_Sports");
        }

        /// <summary>
        /// MaxLaenge 3 matches the three preallocated Sport entries.
        /// </summary>
        [BT_Valid(MinWert = "181", MaxWert = "195", MaxLaenge = "3")]
        public Sport[] Sports
        {
            get { return m_sports; }
            set { m_sports = value; }
        }

        public void SchreibeSports()
        {
            SchreibeArray(Sports, "Sports");
        }

        [BT_Valid(MinWert = "196", MaxWert = "197", MaxLaenge = "3", MaxNachkommastellen = "0")]
        public double Zahl_Vorversicherungen
        {
            get { return m_zahl_vorversicherung; }
            set { m_zahl_vorversicherung = value; }
        }

        public void SchreibeZahl_Vorversicherung()
        {
            SchreibeNummer(Zahl_Vorversicherungen, "Zahl_Vorversicherungen");
        }


        /// <summary>
        /// MaxLaenge 5 matches the five preallocated Vorversicherung entries. ObjektID on each
        /// entry carries no range of its own.
        /// </summary>
        [BT_Valid(MinWert = "198", MaxWert = "367", MaxLaenge = "5")]
        public Vorversicherung[] Vorversicherungen
        {
            get { return m_vorversicherungen; }
            set { m_vorversicherungen = value; }
        }

        public void SchreibeVorversicherungen()
        {
            SchreibeArray(Vorversicherungen, "Vorversicherungen");
        }

        /// <summary>
        /// This array holds plain strings rather than nested objects, and its preset entries are
        /// twelve blanks each.
        /// </summary>
        [BT_Valid(MinWert = "368", MaxWert = "427", MaxLaenge = "5")]
        public string[] Icd10KrankheitsSchluessel
        {
            get { return m_icd10schluessel; }
            set { m_icd10schluessel = value; }
        }

        /// <summary>
        /// Goes through SchreibeArrayString rather than SchreibeArray, because the array elements
        /// are strings, not entry objects.
        /// </summary>
        public void SchreibeIcd10Krankenheitsschlussel()
        {
            SchreibeArrayString(Icd10KrankheitsSchluessel, "Icd10KrankheitsSchluessel");
        }

        /// <summary>
        /// The last range, 428..500, ends at the default Laenge of 500.
        /// </summary>
        [BT_Valid(MinWert = "428", MaxWert = "500")]
        public string Leerfeld
        {
            get { return m_leerfeld; }
            set { m_leerfeld = value; }
        }

        /// <summary>
        /// Leerfeld is the last property in declaration order, but nothing here makes this call
        /// come last.
        /// </summary>
        public void SchreibeLeerfeld()
        {
            SchreibeString(Leerfeld, "Leerfeld");
        }
    }
}
