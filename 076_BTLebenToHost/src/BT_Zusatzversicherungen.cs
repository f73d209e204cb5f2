using SYRIVO.Net.Global.Serialisierung;

namespace BT_LebenToHost
{
    /// <summary>
    /// Hier werden die Daten für den Baustein "BT_Zusatzversicherungen" eingetragen
    /// </summary>
    public class BT_Zusatzversicherungen : BT_LebenHostdatenBasis
    {
        string m_Segmentnummer;
        double m_rz_endalter;
        double m_rz_dauer;
        double m_rz_einschl_proz_satz;
        double m_rz_versicherungssumme;
        double m_tz_endalter;
        double m_tz_dauer;
        double m_tz_einschl_proz_satz;
        double m_tz_versicherungssumme;
        double m_bu_endalter;
        double m_bu_dauer;
        double m_bu_50_klausel;
        double m_br_endalter;
        double m_br_dauer;
        double m_br_einschl_proz_satz;
        double m_br_versicherungssumme;
        double m_uz_endalter;
        double m_uz_dauer;
        double m_uz_einschl_proz_satz;
        double m_uz_versicherungssumme;
        double m_wr_einschl_proz_satz;
        double m_wr_versicherungssumme;
        double m_wr_endalter;
        double m_wr_dauer;
        double m_ba_endalter_zahlung;
        double m_ba_dauer_zahlung;
        double m_ra_endalter_zahlung;
        double m_ra_dauer_zahlung;
        double m_ru_einschl_proz_satz;
        double m_ru_versicherungssumme;
        double m_ru_endalter;
        double m_ru_dauer;
        double m_karenzzeit;
        double m_bu_versicherungssumme;
        double m_pb_einschl_proz_satz;
        double m_pr1_einschl_proz_satz;
        double m_pr1_versicherungssumme;
        double m_pr2_einschl_proz_satz;
        double m_pr2_versicherungssumme;
        double m_buz_maxmalerente;
        double m_hv_med_zuschlag;
        double m_bu_med_zuschlag;
        double m_uz_med_zuschlag;
        double m_rz_med_zuschlag;
        double m_tz_med_zuschlag;
        double m_prz_med_zuschlag;
        double m_sh_med_zuschlag;
        double m_sh_berufszuschlag;
        string m_karenzzeit_monaten;
        string m_leerfeld;
        double m_ub_endalter;
        double m_ub_dauer;
        double m_ub_versicherungssumme;
        double m_ur_endalter;
        double m_ur_dauer;
        double m_ur_einschl_proz_satz;
        double m_ur_versicherungssumme;
        double m_sb_endalter;
        double m_sb_dauer;
        double m_sb_versicherungssumme;
        double m_sr_endalter;
        double m_sr_dauer;
        double m_sr_einschl_proz_satz;
        double m_sr_versicherungssumme;
        double m_ubuz_med_zuschlag;
        double m_ubuz_berufszuschlag;
        double m_srente_med_zuschlag;
        double m_srente_berufszuschlag;
        string m_leerfeld2;
        string m_leerfeld3;



        /// <summary>
        /// The default length of 500 matches the last position claimed by any attribute in this
        /// class (Leerfeld3 ends at 500). Passing a different length changes only the value handed
        /// to the base class. The attributes below still describe positions up to 500, so a smaller
        /// length leaves the higher fields outside the record. The code "1021" is the fixed
        /// identifier this segment passes to the base class.
        /// </summary>
        public BT_Zusatzversicherungen(int Laenge = 500) : base(Laenge, "1021")
        {
        }

        #region Properties

        /// <summary>
        /// This field carries no MaxLaenge or MaxNachkommastellen, unlike the numeric fields, so
        /// only its start and end are given. It is written with SchreibeString, so the text set
        /// here goes out as it stands.
        /// </summary>
        [BT_ValidAttribute(MinWert = "5", MaxWert = "6")]
        public string Segmentnummer
        {
            get { return m_Segmentnummer; }
            set { m_Segmentnummer = value; }
        }


        /// <summary>
        /// Across this class the MinWert/MaxWert pairs run one after another, 5–6, 7–8, 9–10 and so
        /// on up to 401–500. So they mark the start and end of each field within the segment, not a
        /// value range. Changing one pair without shifting its neighbours makes two fields claim
        /// the same positions.
        /// </summary>
        [BT_ValidAttribute(MinWert = "7", MaxWert = "8", MaxLaenge = "3", MaxNachkommastellen = "0")]
        public double RZ_Endalter
        {
            get { return m_rz_endalter; }
            set { m_rz_endalter = value; }
        }

        [BT_ValidAttribute(MinWert = "9", MaxWert = "10", MaxLaenge = "3", MaxNachkommastellen = "0")]
        public double RZ_Dauer
        {
            get { return m_rz_dauer; }
            set { m_rz_dauer = value; }
        }

        /// <summary>
        /// The percentage fields allow more decimals (6) than any other field in this class. A
        /// value such as 12.5 is within the limit. A value with seven decimal places exceeds
        /// MaxNachkommastellen.
        /// </summary>
        [BT_ValidAttribute(MinWert = "11", MaxWert = "15", MaxLaenge = "9", MaxNachkommastellen = "6")]
        public double RZ_Einschluss_Prozentsatz
        {
            get { return m_rz_einschl_proz_satz; }
            set { m_rz_einschl_proz_satz = value; }
        }

        /// <summary>
        /// The sum insured is declared with zero decimals. Any cents have to be removed before the
        /// value is set, or it exceeds MaxNachkommastellen.
        /// </summary>
        [BT_ValidAttribute(MinWert = "16", MaxWert = "19", MaxLaenge = "7", MaxNachkommastellen = "0")]
        public double RZ_Versicherungssumme
        {
            get { return m_rz_versicherungssumme; }
            set { m_rz_versicherungssumme = value; }
        }

        [BT_ValidAttribute(MinWert = "20", MaxWert = "21", MaxLaenge = "3", MaxNachkommastellen = "0")]
        public double TZ_Endalter
        {
            get { return m_tz_endalter; }
            set { m_tz_endalter = value; }
        }

        [BT_ValidAttribute(MinWert = "22", MaxWert = "23", MaxLaenge = "3", MaxNachkommastellen = "0")]
        public double TZ_Dauer
        {
            get { return m_tz_dauer; }
            set { m_tz_dauer = value; }
        }

        [BT_ValidAttribute(MinWert = "24", MaxWert = "28", MaxLaenge = "9", MaxNachkommastellen = "6")]
        public double TZ_Einschluss_Prozentsatz
        {
            get { return m_tz_einschl_proz_satz; }
            set { m_tz_einschl_proz_satz = value; }
        }

        [BT_ValidAttribute(MinWert = "29", MaxWert = "32", MaxLaenge = "7", MaxNachkommastellen = "0")]
        public double TZ_Versicherungssumme
        {
            get { return m_tz_versicherungssumme; }
            set { m_tz_versicherungssumme = value; }
        }

        [BT_ValidAttribute(MinWert = "33", MaxWert = "34", MaxLaenge = "3", MaxNachkommastellen = "0")]
        public double BU_Endalter
        {
            get { return m_bu_endalter; }
            set { m_bu_endalter = value; }
        }

        [BT_ValidAttribute(MinWert = "35", MaxWert = "36", MaxLaenge = "3", MaxNachkommastellen = "0")]
        public double BU_Dauer
        {
            get { return m_bu_dauer; }
            set { m_bu_dauer = value; }
        }

        /// <summary>
        /// This is the only single-position field in the segment (37–37) and has MaxLaenge 1. It
        /// holds a flag digit rather than an amount.
        /// </summary>
        [BT_ValidAttribute(MinWert = "37", MaxWert = "37", MaxLaenge = "1", MaxNachkommastellen = "0")]
        public double BU_50ProzentKlausel
        {
            get { return m_bu_50_klausel; }
            set { m_bu_50_klausel = value; }
        }

        [BT_ValidAttribute(MinWert = "38", MaxWert = "39", MaxLaenge = "3", MaxNachkommastellen = "0")]
        public double BR_Endalter
        {
            get { return m_br_endalter; }
            set { m_br_endalter = value; }
        }

        [BT_ValidAttribute(MinWert = "40", MaxWert = "41", MaxLaenge = "3", MaxNachkommastellen = "0")]
        public double BR_Dauer
        {
            get { return m_br_dauer; }
            set { m_br_dauer = value; }
        }

        [BT_ValidAttribute(MinWert = "42", MaxWert = "46", MaxLaenge = "9", MaxNachkommastellen = "6")]
        public double BR_Einschluss_Prozentsatz
        {
            get { return m_br_einschl_proz_satz; }
            set { m_br_einschl_proz_satz = value; }

        }

        [BT_ValidAttribute(MinWert = "47", MaxWert = "50", MaxLaenge = "7", MaxNachkommastellen = "0")]
        public double BR_Versicherungssumme
        {
            get { return m_br_versicherungssumme; }
            set { m_br_versicherungssumme = value; }
        }

        [BT_ValidAttribute(MinWert = "51", MaxWert = "52", MaxLaenge = "3", MaxNachkommastellen = "0")]
        public double UZ_Endalter
        {
            get { return m_uz_endalter; }
            set { m_uz_endalter = value; }
        }

        [BT_ValidAttribute(MinWert = "53", MaxWert = "54", MaxLaenge = "3", MaxNachkommastellen = "0")]
        public double UZ_Dauer
        {
            get { return m_uz_dauer; }
            set { m_uz_dauer = value; }
        }

        [BT_ValidAttribute(MinWert = "55", MaxWert = "59", MaxLaenge = "9", MaxNachkommastellen = "6")]
        public double UZ_Einschluss_Prozentsatz
        {
            get { return m_uz_einschl_proz_satz; }
            set { m_uz_einschl_proz_satz = value; }
        }

        [BT_ValidAttribute(MinWert = "60", MaxWert = "63", MaxLaenge = "7", MaxNachkommastellen = "0")]
        public double UZ_Versicherungssumme
        {
            get { return m_uz_versicherungssumme; }
            set { m_uz_versicherungssumme = value; }
        }


        /// <summary>
        /// In this block the WR fields are declared percentage and sum first, then end age and
        /// duration. That is the reverse of the other covers. The positions 64–76 follow this
        /// declared order, not the usual pattern.
        /// </summary>
        [BT_ValidAttribute(MinWert = "64", MaxWert = "68", MaxLaenge = "9", MaxNachkommastellen = "6")]
        public double WR_Einschluss_Prozentsatz
        {
            get { return m_wr_einschl_proz_satz; }
            set { m_wr_einschl_proz_satz = value; }
        }

        [BT_ValidAttribute(MinWert = "69", MaxWert = "72", MaxLaenge = "7", MaxNachkommastellen = "0")]
        public double WR_Versicherungssumme
        {
            get { return m_wr_versicherungssumme; }
            set { m_wr_versicherungssumme = value; }
        }

        [BT_ValidAttribute(MinWert = "73", MaxWert = "74", MaxLaenge = "3", MaxNachkommastellen = "0")]
        public double WR_Endalter
        {
            get { return m_wr_endalter; }
            set { m_wr_endalter = value; }
        }

        [BT_ValidAttribute(MinWert = "75", MaxWert = "76", MaxLaenge = "3", MaxNachkommastellen = "0")]
        public double WR_Dauer
        {
            get { return m_wr_dauer; }
            set { m_wr_dauer = value; }
        }

        /// <summary>
        /// BA and RA have only an end age and a duration for payment. No percentage or sum insured
        /// is declared for them in this segment.
        /// </summary>
        [BT_ValidAttribute(MinWert = "77", MaxWert = "78", MaxLaenge = "3", MaxNachkommastellen = "0")]
        public double BA_Endalter_Zahlung
        {
            get { return m_ba_endalter_zahlung; }
            set { m_ba_endalter_zahlung = value; }
        }

        [BT_ValidAttribute(MinWert = "79", MaxWert = "80", MaxLaenge = "3", MaxNachkommastellen = "0")]
        public double BA_Dauer_Zahlung
        {
            get { return m_ba_dauer_zahlung; }
            set { m_ba_dauer_zahlung = value; }
        }

        [BT_ValidAttribute(MinWert = "81", MaxWert = "82", MaxLaenge = "3", MaxNachkommastellen = "0")]
        public double RA_Endalter_Zahlung
        {
            get { return m_ra_endalter_zahlung; }
            set { m_ra_endalter_zahlung = value; }
        }

        [BT_ValidAttribute(MinWert = "83", MaxWert = "84", MaxLaenge = "3", MaxNachkommastellen = "0")]
        public double RA_Dauer_Zahlung
        {
            get { return m_ra_dauer_zahlung; }
            set { m_ra_dauer_zahlung = value; }
        }

        [BT_ValidAttribute(MinWert = "85", MaxWert = "86", MaxLaenge = "3", MaxNachkommastellen = "0")]
        public double RU_Endalter
        {
            get { return m_ru_endalter; }
            set { m_ru_endalter = value; }
        }

        [BT_ValidAttribute(MinWert = "87", MaxWert = "88", MaxLaenge = "3", MaxNachkommastellen = "0")]
        public double RU_Dauer
        {
            get { return m_ru_dauer; }
            set { m_ru_dauer = value; }
        }

        [BT_ValidAttribute(MinWert = "89", MaxWert = "93", MaxLaenge = "9", MaxNachkommastellen = "6")]
        public double RU_Einschluss_Prozentsatz
        {
            get { return m_ru_einschl_proz_satz; }
            set { m_ru_einschl_proz_satz = value; }
        }

        [BT_ValidAttribute(MinWert = "94", MaxWert = "97", MaxLaenge = "7", MaxNachkommastellen = "0")]
        public double RU_Versicherungssumme
        {
            get { return m_ru_versicherungssumme; }
            set { m_ru_versicherungssumme = value; }
        }


        /// <summary>
        /// Hier werden die Jahre eingetragen, die als Karenzzeit anzusehen sind. 
        /// </summary>
        [BT_ValidAttribute(MinWert = "98", MaxWert = "99", MaxLaenge = "3", MaxNachkommastellen = "0")]
        public double Karenzzeit
        {
            get { return m_karenzzeit; }
            set { m_karenzzeit = value; }
        }


        /// <summary>
        /// BU_Versicherungssumme takes positions 100–103, well after the other BU fields at 33–37.
        /// It is declared after Karenzzeit to match that placement.
        /// </summary>
        [BT_ValidAttribute(MinWert = "100", MaxWert = "103", MaxLaenge = "7", MaxNachkommastellen = "0")]
        public double BU_Versicherungssumme
        {
            get { return m_bu_versicherungssumme; }
            set { m_bu_versicherungssumme = value; }
        }

        /// <summary>
        /// PB has only a percentage, in positions 104–105. No sum-insured field follows it.
        /// </summary>
        [BT_ValidAttribute(MinWert = "104", MaxWert = "105", MaxLaenge = "3", MaxNachkommastellen = "0")]
        public double PB_Einschluss_Prozentsatz
        {
            get { return m_pb_einschl_proz_satz; }
            set { m_pb_einschl_proz_satz = value; }
        }


        [BT_ValidAttribute(MinWert = "106", MaxWert = "110", MaxLaenge = "9", MaxNachkommastellen = "6")]
        public double PR1_Einschluss_Prozentsatz
        {
            get { return m_pr1_einschl_proz_satz; }
            set { m_pr1_einschl_proz_satz = value; }
        }

        [BT_ValidAttribute(MinWert = "111", MaxWert = "114", MaxLaenge = "7", MaxNachkommastellen = "0")]
        public double PR1_Versicherungssumme
        {
            get { return m_pr1_versicherungssumme; }
            set { m_pr1_versicherungssumme = value; }
        }


        [BT_ValidAttribute(MinWert = "115", MaxWert = "119", MaxLaenge = "9", MaxNachkommastellen = "6")]
        public double PR2_Einschluss_Prozentsatz
        {
            get { return m_pr2_einschl_proz_satz; }
            set { m_pr2_einschl_proz_satz = value; }
        }

        [BT_ValidAttribute(MinWert = "120", MaxWert = "123", MaxLaenge = "7", MaxNachkommastellen = "0")]
        public double PR2_Versicherungssumme
        {
            get { return m_pr2_versicherungssumme; }
            set { m_pr2_versicherungssumme = value; }
        }

        /// <summary>
        /// BUZ Rente max. in Euro
        /// </summary>
        [BT_ValidAttribute(MinWert = "124", MaxWert = "127", MaxLaenge = "7", MaxNachkommastellen = "0")]
        public double BUZ_Rente_Maxmal
        {
            get { return m_buz_maxmalerente; }
            set { m_buz_maxmalerente = value; }
        }

        /// <summary>
        /// Medizinzuschlag Hinterbliebenenvorsorge in %.
        /// </summary>
        [BT_ValidAttribute(MinWert = "128", MaxWert = "130", MaxLaenge = "5", MaxNachkommastellen = "2")]
        public double HV_Medizinzuschlag
        {
            get { return m_hv_med_zuschlag; }
            set { m_hv_med_zuschlag = value; }
        }

        /// <summary>
        /// Medizinzuschlag Berufsunfähigkeit.
        /// </summary>
        [BT_ValidAttribute(MinWert = "131", MaxWert = "133", MaxLaenge = "5", MaxNachkommastellen = "2")]
        public double BU_Medizinzuschlag
        {
            get { return m_bu_med_zuschlag; }
            set { m_bu_med_zuschlag = value; }
        }

        [BT_ValidAttribute(MinWert = "134", MaxWert = "136", MaxLaenge = "5", MaxNachkommastellen = "2")]
        public double UZ_Medizinzuschlag
        {
            get { return m_uz_med_zuschlag; }
            set { m_uz_med_zuschlag = value; }
        }

        /// <summary>
        /// Medizinzuschlag Risikozusatzversicherung.
        /// </summary>
        [BT_ValidAttribute(MinWert = "137", MaxWert = "139", MaxLaenge = "5", MaxNachkommastellen = "2")]
        public double RZ_Medizinzuschlag
        {
            get { return m_rz_med_zuschlag; }
            set { m_rz_med_zuschlag = value; }
        }

        /// <summary>
        /// Medizinzuschlag Teilzahlungszusatzversicherung.
        /// </summary>
        [BT_ValidAttribute(MinWert = "140", MaxWert = "142", MaxLaenge = "5", MaxNachkommastellen = "2")]
        public double TZ_Medizinzuschlag
        {
            get { return m_tz_med_zuschlag; }
            set { m_tz_med_zuschlag = value; }
        }

        /// <summary>
        /// Medizinzuschlag Pflegerentenzusatzversicherung
        /// </summary>
        [BT_ValidAttribute(MinWert = "143", MaxWert = "145", MaxLaenge = "5", MaxNachkommastellen = "2")]
        public double PRZ_Medizinzuschlag
        {
            get { return m_prz_med_zuschlag; }
            set { m_prz_med_zuschlag = value; }
        }

        /// <summary>
        /// Medizinzuschlag auf die Seperate Hauptversicherung
        /// </summary>
        [BT_ValidAttribute(MinWert = "146", MaxWert = "148", MaxLaenge = "5", MaxNachkommastellen = "2")]
        public double SH_Medizinzuschlag
        {
            get { return m_sh_med_zuschlag; }
            set { m_sh_med_zuschlag = value; }
        }

        /// <summary>
        /// Berufszuschlag auf die Seperate Hauptversicherung
        /// </summary>
        [BT_ValidAttribute(MinWert = "149", MaxWert = "151", MaxLaenge = "5", MaxNachkommastellen = "2")]
        public double SH_Berufszuschlag
        {
            get { return m_sh_berufszuschlag; }
            set { m_sh_berufszuschlag = value; }
        }

        /// <summary>
        /// Hier werden die Monate eingetragen, die als Karenzzeit anzusehen sind. 
        /// </summary>
        [BT_ValidAttribute(MinWert = "152", MaxWert = "153")]
        public string Karenzzeit_Monaten
        {
            get { return m_karenzzeit_monaten; }
            set { m_karenzzeit_monaten = value; }
        }

        /// <summary>
        /// Leerfeld, Leerfeld2 and Leerfeld3 are text fields that fill the record positions not
        /// used by data fields. They are declared with start and end only, with no length or
        /// decimal limits.
        /// </summary>
        [BT_ValidAttribute(MinWert = "154", MaxWert = "200")]
        public string Leerfeld
        {
            get { return m_leerfeld; }
            set { m_leerfeld = value; }
        }

        /// <summary>
        /// UB and SB declare end age, duration and sum insured, but no inclusion percentage. This
        /// differs from the four-field pattern of UR and SR next to them.
        /// </summary>
        [BT_ValidAttribute(MinWert = "201", MaxWert = "202", MaxLaenge = "3", MaxNachkommastellen = "0")]
        public double UB_Endalter
        {
            get { return m_ub_endalter; }
            set { m_ub_endalter = value; }
        }

        [BT_ValidAttribute(MinWert = "203", MaxWert = "204", MaxLaenge = "3", MaxNachkommastellen = "0")]
        public double UB_Dauer
        {
            get { return m_ub_dauer; }
            set { m_ub_dauer = value; }
        }

        [BT_ValidAttribute(MinWert = "205", MaxWert = "208", MaxLaenge = "7", MaxNachkommastellen = "0")]
        public double UB_Versicherungssumme
        {
            get { return m_ub_versicherungssumme; }
            set { m_ub_versicherungssumme = value; }
        }



        [BT_ValidAttribute(MinWert = "209", MaxWert = "210", MaxLaenge = "3", MaxNachkommastellen = "0")]
        public double UR_Endalter
        {
            get { return m_ur_endalter; }
            set { m_ur_endalter = value; }
        }

        [BT_ValidAttribute(MinWert = "211", MaxWert = "212", MaxLaenge = "3", MaxNachkommastellen = "0")]
        public double UR_Dauer
        {
            get { return m_ur_dauer; }
            set { m_ur_dauer = value; }
        }

        [BT_ValidAttribute(MinWert = "213", MaxWert = "217", MaxLaenge = "9", MaxNachkommastellen = "6")]
        public double UR_Einschluss_Prozentsatz
        {
            get { return m_ur_einschl_proz_satz; }
            set { m_ur_einschl_proz_satz = value; }
        }

        [BT_ValidAttribute(MinWert = "218", MaxWert = "221", MaxLaenge = "7", MaxNachkommastellen = "0")]
        public double UR_Versicherungssumme
        {
            get { return m_ur_versicherungssumme; }
            set { m_ur_versicherungssumme = value; }
        }

        [BT_ValidAttribute(MinWert = "222", MaxWert = "223", MaxLaenge = "3", MaxNachkommastellen = "0")]
        public double SB_Endalter
        {
            get { return m_sb_endalter; }
            set { m_sb_endalter = value; }
        }

        [BT_ValidAttribute(MinWert = "224", MaxWert = "225", MaxLaenge = "3", MaxNachkommastellen = "0")]
        public double SB_Dauer
        {
            get { return m_sb_dauer; }
            set { m_sb_dauer = value; }
        }

        [BT_ValidAttribute(MinWert = "226", MaxWert = "229", MaxLaenge = "7", MaxNachkommastellen = "0")]
        public double SB_Versicherungssumme
        {
            get { return m_sb_versicherungssumme; }
            set { m_sb_versicherungssumme = value; }
        }

        [BT_ValidAttribute(MinWert = "230", MaxWert = "231", MaxLaenge = "3", MaxNachkommastellen = "0")]
        public double SR_Endalter
        {
            get { return m_sr_endalter; }
            set { m_sr_endalter = value; }
        }

        [BT_ValidAttribute(MinWert = "232", MaxWert = "233", MaxLaenge = "3", MaxNachkommastellen = "0")]
        public double SR_Dauer
        {
            get { return m_sr_dauer; }
            set { m_sr_dauer = value; }
        }

        [BT_ValidAttribute(MinWert = "234", MaxWert = "238", MaxLaenge = "9", MaxNachkommastellen = "6")]
        public double SR_Einschluss_Prozentsatz
        {
            get { return m_sr_einschl_proz_satz; }
            set { m_sr_einschl_proz_satz = value; }
        }

        [BT_ValidAttribute(MinWert = "239", MaxWert = "242", MaxLaenge = "7", MaxNachkommastellen = "0")]
        public double SR_Versicherungssumme
        {
            get { return m_sr_versicherungssumme; }
            set { m_sr_versicherungssumme = value; }
        }

        /// <summary>
        /// Medizinische Zuschlag für UBUZ in %. 
        /// </summary>
        [BT_ValidAttribute(MinWert = "243", MaxWert = "245", MaxLaenge = "5", MaxNachkommastellen = "2")]
        public double UBUZ_Medizinzuschlag
        {
            get { return m_ubuz_med_zuschlag; }
            set { m_ubuz_med_zuschlag = value; }
        }

        /// <summary>
        /// Berufszuschlag für UBUZ in %. 
        /// </summary>
        [BT_ValidAttribute(MinWert = "246", MaxWert = "248", MaxLaenge = "5", MaxNachkommastellen = "2")]
        public double UBUZ_Berufszuschlag
        {
            get { return m_ubuz_berufszuschlag; }
            set { m_ubuz_berufszuschlag = value; }
        }

        /// <summary>
        /// Medizinischer Zuschlag für Srente in %
        /// </summary>
        [BT_ValidAttribute(MinWert = "249", MaxWert = "251", MaxLaenge = "5", MaxNachkommastellen = "2")]
        public double SRente_Medizinzuschlag
        {
            get { return m_srente_med_zuschlag; }
            set { m_srente_med_zuschlag = value; }
        }

        /// <summary>
        /// Berufszuschlag für Srente in %
        /// </summary>
        [BT_ValidAttribute(MinWert = "252", MaxWert = "254", MaxLaenge = "5", MaxNachkommastellen = "2")]
        public double SRente_Berufszuschlag
        {
            get { return m_srente_berufszuschlag; }
            set { m_srente_berufszuschlag = value; }
        }

        /// <summary>
        /// Leerfeld2 covers 255–400 and Leerfeld3 covers 401–500. Together they run the segment to
        /// its default length of 500.
        /// </summary>
        [BT_ValidAttribute(MinWert = "255", MaxWert = "400")]
        public string Leerfeld2
        {
            get { return m_leerfeld2; }
            set { m_leerfeld2 = value; }
        }

        [BT_ValidAttribute(MinWert = "401", MaxWert = "500")]
        public string Leerfeld3
        {
            get { return m_leerfeld3; }
            set { m_leerfeld3 = value; }
        }


        #endregion

        #region Ausgabe

        /// <summary>
        /// Hier wird die Ausgabe mit den Daten des Bereiches verbunden
        /// </summary>
              public void SchreibeSegmentnummer()
        {
            // Each Schreibe… method writes one field. Strings go through SchreibeString, and all
            // double properties go through SchreibeNummer. The second argument is the property
            // name as text, so renaming a property does not change what is passed here unless the
            // literal is changed too.
            SchreibeString(Segmentnummer, "Segmentnummer");
        }

        /// <summary>
        /// Hier wird die Ausgabe mit den Daten des Bereiches verbunden
        /// </summary>
              public void SchreibeRZ_Endalter()
        {
            SchreibeNummer(RZ_Endalter, "RZ_Endalter");
        }

        /// <summary>
        /// Hier wird die Ausgabe mit den Daten des Bereiches verbunden
        /// </summary>
              public void SchreibeRZ_Dauer()
        {
            SchreibeNummer(RZ_Dauer, "RZ_Dauer");
        }

        /// <summary>
        /// Hier wird die Ausgabe mit den Daten des Bereiches verbunden
        /// </summary>
              public void SchreibeRZ_Einschluss_Prozentsatz()
        {
            SchreibeNummer(RZ_Einschluss_Prozentsatz, "RZ_Einschluss_Prozentsatz");
        }

        /// <summary>
        /// Hier wird die Ausgabe mit den Daten des Bereiches verbunden
        /// </summary>
              public void SchreibeRZ_Versicherungssumme()
        {
            SchreibeNummer(RZ_Versicherungssumme, "RZ_Versicherungssumme");
        }

        /// <summary>
        /// Hier wird die Ausgabe mit den Daten des Bereiches verbunden
        /// </summary>
              public void SchreibeTZ_Endalter()
        {
            SchreibeNummer(TZ_Endalter, "TZ_Endalter");
        }

        /// <summary>
        /// Hier wird die Ausgabe mit den Daten des Bereiches verbunden
        /// </summary>
              public void SchreibeTZ_Dauer()
        {
            SchreibeNummer(TZ_Dauer, "TZ_Dauer");
        }

        /// <summary>
        /// Hier wird die Ausgabe mit den Daten des Bereiches verbunden
        /// </summary>
              public void SchreibeTZ_Einschluss_Prozentsatz()
        {
            SchreibeNummer(TZ_Einschluss_Prozentsatz, "TZ_Einschluss_Prozentsatz");
        }

        /// <summary>
        /// Hier wird die Ausgabe mit den Daten des Bereiches verbunden
        /// </summary>
              public void SchreibeTZ_Versicherungssumme()
        {
            SchreibeNummer(TZ_Versicherungssumme, "TZ_Versicherungssumme");
        }
        /// <summary>
        /// Hier wird die Ausgabe mit den Daten des Bereiches verbunden
        /// </summary>
              public void SchreibeBU_Endalter()
        {
            SchreibeNummer(BU_Endalter, "BU_Endalter");
        }

        /// <summary>
        /// Hier wird die Ausgabe mit den Daten des Bereiches verbunden
        /// </summary>
              public void SchreibeBU_Dauer()
        {
            SchreibeNummer(BU_Dauer, "BU_Dauer");
        }

        /// <summary>
        /// Hier wird die Ausgabe mit den Daten des Bereiches verbunden
        /// </summary>
              public void SchreibeBU_50Prozent_Klausel()
        {
            // The method name has an underscore before Klausel, but the property name and the text
            // passed here do not. The text literal matches the property name.
            SchreibeNummer(BU_50ProzentKlausel, "BU_50ProzentKlausel");
        }

        /// <summary>
        /// Hier wird die Ausgabe mit den Daten des Bereiches verbunden
        /// </summary>
              public void SchreibeBU_Versicherungssumme()
        {
            // This method sits with the BU fields, but its field's declared position is 100–103.
            // Calling it in the order of this region does not follow position order.
            SchreibeNummer(BU_Versicherungssumme, "BU_Versicherungssumme");
        }
        /// <summary>
        /// Hier wird die Ausgabe mit den Daten des Bereiches verbunden
        /// </summary>
              public void SchreibeBR_Endalter()
        {
            SchreibeNummer(BR_Endalter, "BR_Endalter");
        }

        /// <summary>
        /// Hier wird die Ausgabe mit den Daten des Bereiches verbunden
        /// </summary>
              public void SchreibeBR_Dauer()
        {
            SchreibeNummer(BR_Dauer, "BR_Dauer");
        }

        /// <summary>
        /// Hier wird die Ausgabe mit den Daten des Bereiches verbunden
        /// </summary>
              public void SchreibeBR_Einschluss_Prozentsatz()
        {
            SchreibeNummer(BR_Einschluss_Prozentsatz, "BR_Einschluss_Prozentsatz");
        }

        /// <summary>
        /// Hier wird die Ausgabe mit den Daten des Bereiches verbunden
        /// </summary>
              public void SchreibeBR_Versicherungssumme()
        {
            SchreibeNummer(BR_Versicherungssumme, "BR_Versicherungssumme");
        }
        /// <summary>
        /// Hier wird die Ausgabe mit den Daten des Bereiches verbunden
        /// </summary>
              public void SchreibeUZ_Endalter()
        {
            SchreibeNummer(UZ_Endalter, "UZ_Endalter");
        }

        /// <summary>
        /// Hier wird die Ausgabe mit den Daten des Bereiches verbunden
        /// </summary>
              public void SchreibeUZ_Dauer()
        {
            SchreibeNummer(UZ_Dauer, "UZ_Dauer");
        }

        /// <summary>
        /// Hier wird die Ausgabe mit den Daten des Bereiches verbunden
        /// </summary>
              public void SchreibeUZ_Einschluss_Prozentsatz()
        {
            SchreibeNummer(UZ_Einschluss_Prozentsatz, "UZ_Einschluss_Prozentsatz");
        }

        /// <summary>
        /// Hier wird die Ausgabe mit den Daten des Bereiches verbunden
        /// </summary>
              public void SchreibeUZ_Versicherungssumme()
        {
            SchreibeNummer(UZ_Versicherungssumme, "UZ_Versicherungssumme");
        }
        /// <summary>
        /// Hier wird die Ausgabe mit den Daten des Bereiches verbunden
        /// </summary>
              public void SchreibeWR_Endalter()
        {
            // This region writes WR end age and duration before percentage and sum. That is the
            // reverse of the WR property declarations and their positions 64–76.
            SchreibeNummer(WR_Endalter, "WR_Endalter");
        }

        /// <summary>
        /// Hier wird die Ausgabe mit den Daten des Bereiches verbunden
        /// </summary>
              public void SchreibeWR_Dauer()
        {
            SchreibeNummer(WR_Dauer, "WR_Dauer");
        }

        /// <summary>
        /// Hier wird die Ausgabe mit den Daten des Bereiches verbunden
        /// </summary>
              public void SchreibeWR_Einschluss_Prozentsatz()
        {
            SchreibeNummer(WR_Einschluss_Prozentsatz, "WR_Einschluss_Prozentsatz");
        }

        /// <summary>
        /// Hier wird die Ausgabe mit den Daten des Bereiches verbunden
        /// </summary>
              public void SchreibeWR_Versicherungssumme()
        {
            SchreibeNummer(WR_Versicherungssumme, "WR_Versicherungssumme");
        }
        /// <summary>
        /// Hier wird die Ausgabe mit den Daten des Bereiches verbunden
        /// </summary>
              public void SchreibeBA_Endalter_Zahlung()
        {
            SchreibeNummer(BA_Endalter_Zahlung, "BA_Endalter_Zahlung");
        }

        /// <summary>
        /// Hier wird die Ausgabe mit den Daten des Bereiches verbunden
        /// </summary>
              public void SchreibeBA_Dauer_Zahlung()
        {
            SchreibeNummer(BA_Dauer_Zahlung, "BA_Dauer_Zahlung");
        }
        /// <summary>
        /// Hier wird die Ausgabe mit den Daten des Bereiches verbunden
        /// </summary>
              public void SchreibeRA_Endalter_Zahlung()
        {
            SchreibeNummer(RA_Endalter_Zahlung, "RA_Endalter_Zahlung");
        }

        /// <summary>
        /// Hier wird die Ausgabe mit den Daten des Bereiches verbunden
        /// </summary>
              public void SchreibeRA_Dauer_Zahlung()
        {
            SchreibeNummer(RA_Dauer_Zahlung, "RA_Dauer_Zahlung");
        }
        /// <summary>
        /// Hier wird die Ausgabe mit den Daten des Bereiches verbunden
        /// </summary>
              public void SchreibeRU_Endalter()
        {
            SchreibeNummer(RU_Endalter, "RU_Endalter");
        }

        /// <summary>
        /// Hier wird die Ausgabe mit den Daten des Bereiches verbunden
        /// </summary>
              public void SchreibeRU_Dauer()
        {
            SchreibeNummer(RU_Dauer, "RU_Dauer");
        }

        /// <summary>
        /// Hier wird die Ausgabe mit den Daten des Bereiches verbunden
        /// </summary>
              public void SchreibeRU_Einschluss_Prozentsatz()
        {
            SchreibeNummer(RU_Einschluss_Prozentsatz, "RU_Einschluss_Prozentsatz");
        }

        /// <summary>
        /// Hier wird die Ausgabe mit den Daten des Bereiches verbunden
        /// </summary>
              public void SchreibeRU_Versicherungssumme()
        {
            SchreibeNummer(RU_Versicherungssumme, "RU_Versicherungssumme");
        }
        /// <summary>
        /// Hier wird die Ausgabe mit den Daten des Bereiches verbunden
        /// </summary>
              public void SchreibeKarenzzeit()
        {
            // This writes only the years value. The months travel separately through
            // SchreibeKarenzzeit_Monaten as a string.
            SchreibeNummer(Karenzzeit, "Karenzzeit");
        }
        /// <summary>
        /// Hier wird die Ausgabe mit den Daten des Bereiches verbunden
        /// </summary>
              public void SchreibePB_Einschluss_Prozentsatz()
        {
            SchreibeNummer(PB_Einschluss_Prozentsatz, "PB_Einschluss_Prozentsatz");
        }
        /// <summary>
        /// Hier wird die Ausgabe mit den Daten des Bereiches verbunden
        /// </summary>
              public void SchreibePR1_Einschluss_Prozentsatz()
        {
            SchreibeNummer(PR1_Einschluss_Prozentsatz, "PR1_Einschluss_Prozentsatz");
        }

        /// <summary>
        /// Hier wird die Ausgabe mit den Daten des Bereiches verbunden
        /// </summary>
              public void SchreibePR1_Versicherungssumme()
        {
            SchreibeNummer(PR1_Versicherungssumme, "PR1_Versicherungssumme");
        }
        /// <summary>
        /// Hier wird die Ausgabe mit den Daten des Bereiches verbunden
        /// </summary>
              public void SchreibePR2_Einschluss_Prozentsatz()
        {
            SchreibeNummer(PR2_Einschluss_Prozentsatz, "PR2_Einschluss_Prozentsatz");
        }

        /// <summary>
        /// Hier wird die Ausgabe mit den Daten des Bereiches verbunden
        /// </summary>
              public void SchreibePR2_Versicherungssumme()
        {
            SchreibeNummer(PR2_Versicherungssumme, "PR2_Versicherungssumme");
        }
        /// <summary>
        /// Hier wird die Ausgabe mit den Daten des Bereiches verbunden
        /// </summary>
              public void SchreibeBUZRente_Maxmal()
        {
            // The method name has no underscore between BUZ and Rente, but the text passed here
            // uses the property name BUZ_Rente_Maxmal.
            SchreibeNummer(BUZ_Rente_Maxmal, "BUZ_Rente_Maxmal");
        }
        /// <summary>
        /// Hier wird die Ausgabe mit den Daten des Bereiches verbunden
        /// </summary>
              public void SchreibeHV_Medizinzuschlag()
        {
            SchreibeNummer(HV_Medizinzuschlag, "HV_Medizinzuschlag");
        }
        /// <summary>
        /// Hier wird die Ausgabe mit den Daten des Bereiches verbunden
        /// </summary>
              public void SchreibeBU_Medizinzuschlag()
        {
            SchreibeNummer(BU_Medizinzuschlag, "BU_Medizinzuschlag");
        }
        /// <summary>
        /// Hier wird die Ausgabe mit den Daten des Bereiches verbunden
        /// </summary>
              public void SchreibeUZ_Medizinzuschlag()
        {
            SchreibeNummer(UZ_Medizinzuschlag, "UZ_Medizinzuschlag");
        }
        /// <summary>
        /// Hier wird die Ausgabe mit den Daten des Bereiches verbunden
        /// </summary>
              public void SchreibeRZ_Medizinzuschlag()
        {
            SchreibeNummer(RZ_Medizinzuschlag, "RZ_Medizinzuschlag");
        }
        /// <summary>
        /// Hier wird die Ausgabe mit den Daten des Bereiches verbunden
        /// </summary>
              public void SchreibeTZ_Medizinzuschlag()
        {
            SchreibeNummer(TZ_Medizinzuschlag, "TZ_Medizinzuschlag");
        }
        /// <summary>
        /// Hier wird die Ausgabe mit den Daten des Bereiches verbunden
        /// </summary>
              public void SchreibePRZ_Medizinzuschlag()
        {
            SchreibeNummer(PRZ_Medizinzuschlag, "PRZ_Medizinzuschlag");
        }
        /// <summary>
        /// Hier wird die Ausgabe mit den Daten des Bereiches verbunden
        /// </summary>
              public void SchreibeSH_Medizinzuschlag()
        {
            SchreibeNummer(SH_Medizinzuschlag, "SH_Medizinzuschlag");
        }
        /// <summary>
        /// Hier wird die Ausgabe mit den Daten des Bereiches verbunden
        /// </summary>
              public void SchreibeSH_Berufsschlag()
        {
            // The method name ends in Berufsschlag, while the property and the text passed here
            // use Berufszuschlag. Callers have to use the method name as it stands.
            SchreibeNummer(SH_Berufszuschlag, "SH_Berufszuschlag");
        }
        /// <summary>
        /// Hier wird die Ausgabe mit den Daten des Bereiches verbunden
        /// </summary>
              public void SchreibeKarenzzeit_Monaten()
        {
            // Karenzzeit_Monaten goes through SchreibeString, so the months go out as the text
            // that was set, not through SchreibeNummer.
            SchreibeString(Karenzzeit_Monaten, "Karenzzeit_Monaten");
        }
        /// <summary>
        /// Hier wird die Ausgabe mit den Daten des Bereiches verbunden
        /// </summary>
              public void SchreibeLeerfeld()
        {
            // The filler is written through SchreibeString with whatever content the property
            // holds. Nothing in this class sets a default for it.
            SchreibeString(Leerfeld, "Leerfeld");
        }
        /// <summary>
        /// Hier wird die Ausgabe mit den Daten des Bereiches verbunden
        /// </summary>
              public void SchreibeUB_Endalter()
        {
            SchreibeNummer(UB_Endalter, "UB_Endalter");
        }

        /// <summary>
        /// Hier wird die Ausgabe mit den Daten des Bereiches verbunden
        /// </summary>
              public void SchreibeUB_Dauer()
        {
            SchreibeNummer(UB_Dauer, "UB_Dauer");
        }
        /// <summary>
        /// Hier wird die Ausgabe mit den Daten des Bereiches verbunden
        /// </summary>
              public void SchreibeUB_Versicherungssumme()
        {
            SchreibeNummer(UB_Versicherungssumme, "UB_Versicherungssumme");
        }


        /// <summary>
        /// Hier wird die Ausgabe mit den Daten des Bereiches verbunden
        /// </summary>
              public void SchreibeUR_Endalter()
        {
            SchreibeNummer(UR_Endalter, "UR_Endalter");
        }

        /// <summary>
        /// Hier wird die Ausgabe mit den Daten des Bereiches verbunden
        /// </summary>
              public void SchreibeUR_Dauer()
        {
            SchreibeNummer(UR_Dauer, "UR_Dauer");
        }

        /// <summary>
        /// Hier wird die Ausgabe mit den Daten des Bereiches verbunden
        /// </summary>
              public void SchreibeUR_Einschluss_Prozentsatz()
        {
            SchreibeNummer(UR_Einschluss_Prozentsatz, "UR_Einschluss_Prozentsatz");
        }

        /// <summary>
        /// Hier wird die Ausgabe mit den Daten des Bereiches verbunden
        /// </summary>
              public void SchreibeUR_Versicherungssumme()
        {
            SchreibeNummer(UR_Versicherungssumme, "UR_Versicherungssumme");
        }
        /// <summary>
        /// Hier wird die Ausgabe mit den Daten des Bereiches verbunden
        /// </summary>
              public void SchreibeSB_Endalter()
        {
            SchreibeNummer(SB_Endalter, "SB_Endalter");
        }

        /// <summary>
        /// Hier wird die Ausgabe mit den Daten des Bereiches verbunden
        /// </summary>
              public void SchreibeSB_Dauer()
        {
            SchreibeNummer(SB_Dauer, "SB_Dauer");
        }

        /// <summary>
        /// Hier wird die Ausgabe mit den Daten des Bereiches verbunden
        /// </summary>
              public void SchreibeSB_Versicherungssumme()
        {
            SchreibeNummer(SB_Versicherungssumme, "SB_Versicherungssumme");
        }
        /// <summary>
        /// Hier wird die Ausgabe mit den Daten des Bereiches verbunden
        /// </summary>
              public void SchreibeSR_Endalter()
        {
            SchreibeNummer(SR_Endalter, "SR_Endalter");
        }

        /// <summary>
        /// Hier wird die Ausgabe mit den Daten des Bereiches verbunden
        /// </summary>
              public void SchreibeSR_Dauer()
        {
            SchreibeNummer(SR_Dauer, "SR_Dauer");
        }

        /// <summary>
        /// Hier wird die Ausgabe mit den Daten des Bereiches verbunden
        /// </summary>
              public void SchreibeSR_Einschluss_Prozentsatz()
        {
            SchreibeNummer(SR_Einschluss_Prozentsatz, "SR_Einschluss_Prozentsatz");
        }

        /// <summary>
        /// Hier wird die Ausgabe mit den Daten des Bereiches verbunden
        /// </summary>
              public void SchreibeSR_Versicherungssumme()
        {
            SchreibeNummer(SR_Versicherungssumme, "SR_Versicherungssumme");
        }
        /// <summary>
        /// Hier wird die Ausgabe mit den Daten des Bereiches verbunden
        /// </summary>
              public void SchreibeUBUZ_Medizinzuschalg()
        {
            // The method name reads Medizinzuschalg, but the property name and the text literal
            // read Medizinzuschlag. Callers have to use the method name as it is spelled.
            SchreibeNummer(UBUZ_Medizinzuschlag, "UBUZ_Medizinzuschlag");
        }
        /// <summary>
        /// Hier wird die Ausgabe mit den Daten des Bereiches verbunden
        /// </summary>
              public void SchreibeUBUZ_Berufszuschlag()
        {
            SchreibeNummer(UBUZ_Berufszuschlag, "UBUZ_Berufszuschlag");
        }
        /// <summary>
        /// Hier wird die Ausgabe mit den Daten des Bereiches verbunden
        /// </summary>
              public void SchreibeSRente_Medizinzuschalg()
        {
            // The same spelling difference applies here: the method name differs from the property
            // name that is passed as text.
            SchreibeNummer(SRente_Medizinzuschlag, "SRente_Medizinzuschlag");
        }
        /// <summary>
        /// Hier wird die Ausgabe mit den Daten des Bereiches verbunden
        /// </summary>
              public void SchreibeSRente_Berufsschalg()
        {
            // The method name ends in Berufsschalg, while the property and the literal use
            // SRente_Berufszuschlag.
            SchreibeNummer(SRente_Berufszuschlag, "SRente_Berufszuschlag");
        }
        /// <summary>
        /// Hier wird die Ausgabe mit den Daten des Bereiches verbunden
        /// </summary>
              public void SchreibeLeerfeld2()
        {
            // Leerfeld2 and Leerfeld3 are written last. Their declared positions close the segment
            // at 500.
            SchreibeString(Leerfeld2, "Leerfeld2");
        }
        /// <summary>
        /// Hier wird die Ausgabe mit den Daten des Bereiches verbunden
        /// </summary>
              public void SchreibeLeerfeld3()
        {
            SchreibeString(Leerfeld3, "Leerfeld3");
        }
        #endregion

    }
}
