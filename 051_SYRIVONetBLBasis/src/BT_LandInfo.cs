/*
 * Keeps static lookup tables that tie each BT_ST_Laenderkennzeichen value to a country
 * abbreviation, each abbreviation to a German country name, and selected values to German
 * nationality adjectives, and turns them into BT_AuswahlEintrag lists for selection controls. Each
 * table is built on its first request and then cached in a static field. The build is guarded by a
 * null test, a lock on that table's own object and a second null test, so concurrent first callers
 * create it only once. The combined country list joins the abbreviation table with the name table,
 * pads each abbreviation with tabs through HilfsfunktionTabulator and moves Deutschland to the
 * front; GetListeLand returns either that list or a reduced one. LaenderKuerzelToEnum works the
 * opposite way and resolves an enum name, a nationality adjective or an abbreviation back to an
 * enum value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.Basis
{
    /// <summary>
    /// Stellt Basisinformationen für Länder bereit.
    /// Diese werden aus der XMetafie erzeugt.
    /// </summary>
    public class BT_LandInfo : BT_InfoMitSchluessel
    {
        #region Konstruktoren
        /// <summary>
        /// Initialisiert eine Instanz.
        /// </summary>
        private BT_LandInfo( string _text,
                            string _schluessel)
            : base( _text, _schluessel) { }
        #endregion

        #region Listen und zugehörige Locks
        /// <summary>
        /// Lock für Länderkuerzelliste.
        /// </summary>
        private static readonly object lockLaenderKuerzelListe = new object();
        /// <summary>
        /// Lock für Länderkürzel und Namen.
        /// </summary>
        private static readonly object lockLaenderKuerzelUndNamen = new object();
        /// <summary>
        /// Lock für Ländernamen.
        /// </summary>
        private static readonly object lockLaenderNamen = new object();
        /// <summary>
        /// Lock für Nationalitäten
        /// </summary>
        private static readonly object lockNationalitaeten = new object();
        /// <summary>
        /// Lock für Nationalitäten als string.
        /// </summary>
        private static readonly object lockNationalitaetenListe = new object();

        /// <summary>
        /// Verknüpfung der Länderkennzeichen mit ihren Kürzeln der X-Metafie.
        /// </summary>
        private static List<KeyValuePair<BT_ST_Laenderkennzeichen, string>> laenderKuerzelListe;

        /// <summary>
        /// Liste der Länderkürzel und deren Namen.
        /// </summary>
        private static List<BT_AuswahlEintrag<string>> laenderKuerzelUndNamen;
	    
        /// <summary>
        /// Liste länderkürzel und ihre Namen
        /// </summary>
        private static List<KeyValuePair<string, string>> laenderNamen;
	
        /// <summary>
        /// Nationalitäten
        /// </summary>
        private static List<BT_AuswahlEintrag<BT_ST_Laenderkennzeichen>> nationalitaeten;

        /// <summary>
        /// Nationalitäten als String
        /// </summary>
        private static List<BT_AuswahlEintrag<string>> nationalitaetenListe;
        #endregion

        #region statische Methoden
        /// <summary>
        /// Gibt eine KeyValueList mit Länderkürzeln zurück.
        /// Diese werden aus der XMetafie erzeugt.
        /// Die Sortierung entspricht der XMetafie.
        /// </summary>
        /// <returns></returns>
        public static List<KeyValuePair<BT_ST_Laenderkennzeichen, string>> GetLaenderKuerzelListe()
        {
            // This first null test runs without a lock. Once the list exists, every later caller
            // returns it at once and never touches the lock object.
            if (laenderKuerzelListe == null)
            {
                // Only callers that saw null get this far. The lock makes them build the list one
                // after another, never at the same time.
                lock (lockLaenderKuerzelListe)
                {
                    // This second test runs inside the lock. A thread that waited here while
                    // another thread built the list now finds the field set, skips the build and
                    // returns the existing instance.
                    if (laenderKuerzelListe == null)
                    {
                        // Pairs each enum value with the abbreviation that the rest of this class
                        // uses as the join key into GetLaenderNamen. The abbreviation usually
                        // equals the part after the underscore in the enum name, but not always.
                        // DemokratischeRepublik_ZRE is paired with "CGO", so
                        // LaenderKuerzelToEnum("CGO") yields DemokratischeRepublik_ZRE, while
                        // "ZRE" matches no abbreviation here. The order written here is kept in
                        // this list; GetLaenderKuerzelUndNamen sorts its own derived list and does
                        // not depend on it.
                        laenderKuerzelListe = new List<KeyValuePair<BT_ST_Laenderkennzeichen, string>>()
            {new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Aethiopien_ETH, "ETH"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Afghanistan_AFG, "AFG"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Albanien_AL, "AL"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Alderney_GBA, "GBA"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Algerien_DZ, "DZ"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Andorra_AND, "AND"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Argentinien_RA, "RA"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Armenien_AM, "AM"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Aserbaidschan_AZ, "AZ"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Australien_AUS, "AUS"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Bahamas_BS, "BS"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Bahrain_BRN, "BRN"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Bangladesch_BD, "BD"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Barbados_BDS, "BDS"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Belgien_B, "B"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Belize_BH, "BH"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Benin_DY, "DY"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Bolivien_BOL, "BOL"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.BosnienUndHerzegowina_BIH, "BIH"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Botswana_BW, "BW"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Brasilien_BR, "BR"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Brunei_BRU, "BRU"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Bulgarien_BG, "BG"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.BurkinaFaso_BF, "BF"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Burundi_RU, "RU"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Chile_RCH, "RCH"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.CostaRica_CR, "CR"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Daenemark_DK, "DK"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.DemokratischeRepublik_ZRE, "CGO"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Deutschland_D, "D"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Dominica_WD, "WD"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.DominikanischeRepublik_DOM, "DOM"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Ecuador_EC, "EC"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.ElSalvador_ES, "ES"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Elfenbeinkueste_CI, "CI"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Eritrea_ER, "ER"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Estland_EST, "EST"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Faeroeer_FR, "FR"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Fidschi_FJI, "FJI"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Finnland_FIN, "FIN"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Frankreich_F, "F"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Gabun_G, "G"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Gambia_WAG, "WAG"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Georgien_GE, "GE"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Ghana_GH, "GH"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Gibraltar_GBZ, "GBZ"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Grenada_WG, "WG"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Griechenland_GR, "GR"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Guatemala_GCA, "GCA"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Guernsey_GBG, "GBG"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Guinea_RG, "RG"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Guyana_GUY, "GUY"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Haiti_RH, "RH"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Honduras_HN, "HN"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Indien_IND, "IND"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Indonesien_RI, "RI"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.InselMan_GBM, "GBM"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Irak_IRQ, "IRQ"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Iran_IR, "IR"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Irland_IRL, "IRL"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Island_IS, "IS"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Israel_IL, "IL"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Italien_I, "I"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Jamaika_JA, "JA"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Japan_J, "J"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Jemen_YAR, "YAR"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Jersey_GBJ, "GBJ"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Jordanien_HKJ, "HKJ"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Jungferninseln_BVI, "BVI"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Kambodscha_K, "K"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Kamerun_CAM, "CAM"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Kanada_CDN, "CDN"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Kasachstan_KZ, "KZ"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Katar_Q, "Q"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Kenia_EAK, "EAK"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Kirgisistan_KS, "KS"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Kolumbien_CO, "CO"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Kroatien_HR, "HR"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Kuba_CU, "CU"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Kuwait_KWT, "KWT"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Laos_LAO, "LAO"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Lesotho_LS, "LS"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Lettland_LV, "LV"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Libanon_RL, "RL"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Liberia_LB, "LB"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Libyen_LAR, "LAR"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Liechtenstein_FL, "FL"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Litauen_LT, "LT"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Luxemburg_L, "L"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Madagaskar_RM, "RM"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Malawi_MW, "MW"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Malaysia_MAL, "MAL"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Mali_RMM, "RMM"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Malta_M, "M"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Marokko_MA, "MA"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Mauretanien_RIM, "RIM"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Mauritius_MS, "MS"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Mazedonien_MK, "MK"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Mexiko_MEX, "MEX"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Moldawien_MD, "MD"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Monaco_MC, "MC"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Mongolei_MGL, "MGL"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Montenegro_MNE, "MNE"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Mosambik_MOC, "MOC"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Myanmar_BUR, "BUR"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Namibia_NAM, "NAM"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Nauru_NAU, "NAU"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Nepal_NEP, "NEP"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Neuseeland_NZ, "NZ"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Nicaragua_NIC, "NIC"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.NiederlaendischeAntillen_NA, "NA"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Niederlande_NL, "NL"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Niger_RN, "RN"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Nigeria_WAN, "WAN"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Nordkorea_KP, "KP"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Norwegen_N, "N"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Oesterreich_A, "A"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Pakistan_PK, "PK"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Panama_PA, "PA"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.PapuaNeuguinea_PNG, "PNG"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Paraguay_PY, "PY"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Peru_PE, "PE"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Philippinen_RP, "RP"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Polen_PL, "PL"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Portugal_P, "P"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.RepublikChinaTaiwan_RC, "RC"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.RepublikKongo_RCB, "RCB"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Ruanda_RWA, "RWA"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Rumaenien_RO, "RO"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Russland_RUS, "RUS"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Sambia_RNR, "RNR"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Samoa_WS, "WS"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.SanMarino_RSM, "RSM"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Sansibar_EAZ, "EAZ"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.SaudiArabien_SA, "SA"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Schweden_S, "S"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Schweiz_CH, "CH"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Senegal_SN, "SN"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Serbien_SRB, "SRB"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Seychellen_SY, "SY"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.SierraLeone_WAL, "WAL"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Simbabwe_ZW, "ZW"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Singapur_SGP, "SGP"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Slowakei_SK, "SK"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Slowenien_SLO, "SLO"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Somalia_SO, "SO"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Sowjetunion_SU, "SU"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Spanien_E, "E"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.SriLanka_CL, "CL"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.StLucia_WL, "WL"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.StVincentUndDieGrenadinen_WV, "WV"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Sudan_SUD, "SUD"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Suedafrika_ZA, "ZA"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Suedkorea_ROK, "ROK"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Suriname_SME, "SME"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Swasiland_SD, "SD"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Syrien_SYR, "SYR"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Tadschikistan_TJ, "TJ"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Tansania_EAT, "EAT"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Thailand_T, "T"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Togo_TG, "TG"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.TrinidadUndTobago_TT, "TT"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Tschad_TD, "TD"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Tschechien_CZ, "CZ"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Tuerkei_TR, "TR"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Tunesien_TN, "TN"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Turkmenistan_TM, "TM"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Uganda_EAU, "EAU"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Ukraine_UA, "UA"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Ungarn_H, "H"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Uruguay_ROU, "ROU"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Usbekistan_UZ, "UZ"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Vatikanstaat_V, "V"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Venezuela_YV, "YV"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.VereinigteArabische_UAE, "UAE"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.VereinigteStaatenVon_USA, "USA"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.VereinigtesKoenigreich_GB, "GB"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Vietnam_VN, "VN"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Weissrussland_BY, "BY"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Zentralafrikanische_RCA, "RCA"),
            new KeyValuePair<BT_ST_Laenderkennzeichen, string>(BT_ST_Laenderkennzeichen.Zypern_CY, "CY")};
                    }
                }
            }

            // Every caller gets this one cached List instance, not a copy. A change that one
            // caller makes to it is therefore seen by GetLaenderKuerzelUndNamen, GetListeLand,
            // LaenderKuerzelToEnum and all later callers.
            return laenderKuerzelListe;
        }

        /// <summary>
        /// Gibt eine Liste der Länderkürzel und deren Namen zurück.
        /// </summary>
        /// <returns></returns>
        public static List<BT_AuswahlEintrag<string>> GetLaenderKuerzelUndNamen()
        {

            // Uses the same lazy, double-checked initialisation as the abbreviation list, but with
            // its own lock object, so building this list does not block readers of the other
            // tables.
            if (laenderKuerzelUndNamen == null)
            {
                // Inside this lock the method calls GetLaenderNamen and GetLaenderKuerzelListe,
                // and each of them takes its own lock. Neither of them calls back into this
                // method, so the locks only ever nest in this one direction.
                lock (lockLaenderKuerzelUndNamen)
                {
                    // A thread that waited on the lock while another thread finished the list
                    // skips the rebuild here and returns the existing instance.
                    if (laenderKuerzelUndNamen == null)
                    {
                        // The names list is fetched once into a local, so the filter and the entry
                        // factory below both search the same instance.
                        List<KeyValuePair<string, string>> laendernamen = GetLaenderNamen();

                        // Builds the entries in four steps: keep the abbreviation pairs whose
                        // abbreviation is a key in the names list, turn each into an entry with
                        // ErzeugeLandAuswahleintrag, sort by the display text in Wert, and put the
                        // result into a list. The filter matters because the factory uses First,
                        // which throws when no name matches. Kuba_CU carries "CU", but the names
                        // list only has "C" for Kuba, so Kuba is left out instead of causing an
                        // exception. Wert starts with the abbreviation, so the sort is led by the
                        // abbreviations, not by the German names.
                        laenderKuerzelUndNamen = GetLaenderKuerzelListe()
                            .Where(x => laendernamen.Any(y => y.Key == x.Value))
                            .Select(y => { return ErzeugeLandAuswahleintrag(y, laendernamen); })
                            .OrderBy(auswahlEintrag => auswahlEintrag.Wert)
                            .ToList();

                        // Deutschland als erstes in die Liste:
                        BT_AuswahlEintrag<string> d = laenderKuerzelUndNamen.Where(x => x.Schluessel == BT_ST_Laenderkennzeichen.Deutschland_D.ToString()).FirstOrDefault();
                        // The lookup just above compares Schluessel with "Deutschland_D", because
                        // the factory stores the enum member's name as the key, not the
                        // abbreviation "D". Deutschland always passes the name filter, since "D"
                        // is a key in the names list, so an entry is found here.
                        if (d != null)
                        {
                            // Remove and then Insert at index 0 move the single Deutschland entry
                            // from its sorted place to the front without duplicating it. The other
                            // entries keep their sorted order.
                            laenderKuerzelUndNamen.Remove(d);
                            // After this step index 0 holds Deutschland, followed by all other
                            // countries in sorted order. This is the order that GetListeLand
                            // passes on when its flag is not set.
                            laenderKuerzelUndNamen.Insert(0, d);
                        }
                    }
                }
            }

            // Returns the shared cached instance. A caller that reorders or edits this list
            // changes what every later caller of this method and of GetListeLand receives.
            return laenderKuerzelUndNamen;
        }

        /// <summary>
        /// Liefert eine Liste von Instanzen der Klasse <see cref="BT_AuswahlEintrag{T}"/> - je 1 Element für jedes Land.
        /// 
        /// Die "Anzeige" setzt sich zusammen aus Kürzel + Anzahl Tabstopps + Tabstopp + Trennzeichen + Tabstopp + Name. Dies alles ist 
        /// ein String.
        /// Bsp: "D" + "\t\t\t" + "\t-\t" + "Deutschland"
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> GetListeLand(bool _istBavArbeitgeber, bool _istDv)
        {
            // With _istBavArbeitgeber set, the result is a short list that is built anew on every
            // call instead of the cached full list. _istDv only matters in this branch and is
            // ignored otherwise.
            if (_istBavArbeitgeber)
            {
                // Collects the finished entries. This list is not sorted, so its order is the
                // order in which the abbreviation pairs are added below.
                List<BT_AuswahlEintrag<string>> umsetzungSpezial = new List<BT_AuswahlEintrag<string>>();
                // Holds the enum/abbreviation pairs to convert. FirstOrDefault on a KeyValuePair
                // returns a default pair rather than null when nothing matches, but both values
                // looked up here occur in the abbreviation list, so real pairs are added.
                List<KeyValuePair<BT_ST_Laenderkennzeichen, string>> listeKuerzelSpezial = new List<KeyValuePair<BT_ST_Laenderkennzeichen, string>>();
                // Deutschland is always the first entry and, without _istDv, the only one.
                listeKuerzelSpezial.Add(GetLaenderKuerzelListe().Where(x => x.Key == BT_ST_Laenderkennzeichen.Deutschland_D).FirstOrDefault());

                // Setting _istDv adds Schweiz as a second entry, after Deutschland.
                if (_istDv)
                {
                    // Looks up Schweiz_CH in the same cached abbreviation list as Deutschland, so
                    // the pair carries the abbreviation "CH".
                    listeKuerzelSpezial.Add(GetLaenderKuerzelListe().Where(x => x.Key == BT_ST_Laenderkennzeichen.Schweiz_CH).FirstOrDefault());
                }
                // Converts each pair with the same factory as the full list, so the display text
                // has the same tab layout. For example, GetListeLand(true, true) gives the keys
                // "Deutschland_D" and "Schweiz_CH" with the texts "D\t\t\t\t-\tDeutschland" and
                // "CH\t\t\t-\tSchweiz".
                foreach (var kuerzel in listeKuerzelSpezial)
                {
                    // GetLaenderNamen is called once per pair but returns the cached list after
                    // its first build. "D" and "CH" both have names there, so First inside the
                    // factory finds a match and does not throw.
                    umsetzungSpezial.Add(ErzeugeLandAuswahleintrag(kuerzel, GetLaenderNamen()));
                }
                    // Returns the fresh list. Changing it does not touch the cached full list, and
                    // the next call builds another new one.
                    return umsetzungSpezial;
            }
            // Without the flag the caller gets the shared cached list from
            // GetLaenderKuerzelUndNamen, with Deutschland first and the rest sorted.
            return GetLaenderKuerzelUndNamen();
        }

        /// <summary>
        /// Erzeugt den Auswahleintrag eines Landes aus Kürzel (mit Tabstopps), Trennzeichen und Ländername.
        /// </summary>
        /// <param name="_land">Länderkennzeichen mit Kürzel.</param>
        /// <param name="_getLaenderNamen">Liste der Länderkürzel mit Namen.</param>
        /// <returns></returns>
        private static BT_AuswahlEintrag<string> ErzeugeLandAuswahleintrag(KeyValuePair<BT_ST_Laenderkennzeichen, string> _land, List<KeyValuePair<string, string>> _getLaenderNamen)
        {
            // The display text is the tab-padded abbreviation, then the fixed separator
            // tab-dash-tab, then the German name looked up by abbreviation. For Aethiopien_ETH
            // with "ETH" this gives "ETH\t\t" + "\t-\t" + "Äthiopien", and "IL" gives
            // "IL\t\t\t\t-\tIsrael". First throws InvalidOperationException when the abbreviation
            // has no entry in the names list, which is why GetLaenderKuerzelUndNamen filters such
            // pairs out beforehand.
            string anzeige = HilfsfunktionTabulator(_land.Value) + "\t-\t" + _getLaenderNamen.First(_x => _x.Key == _land.Value).Value;
            // The key is the enum member's name, such as "Deutschland_D", not the abbreviation.
            // GetLaenderKuerzelUndNamen relies on this when it looks for Deutschland, and
            // LaenderKuerzelToEnum resolves such a key in its enum-name step.
            return new BT_AuswahlEintrag<string>(_land.Key.ToString(), anzeige);
        }

        /// <summary>
        /// prüft ob falsches Tabulatoren Tastzeichen genutzt wurde bei AuswahlListe Land. Diese wird sonst evtl nicht korrekt dargestellt.
        /// Bsp.: im ComboBox Übersichtsliste.
        /// </summary>
        /// <param name="_s"></param>
        /// <returns></returns>
        private static string HilfsfunktionTabulator(string _s)
        {
            // Appends tabs to an abbreviation so that the separator and name written after it
            // start at a similar column in a list, as the summary describes. The number of tabs
            // depends on the abbreviation's length and on a few codes named below.
            string umsetzung = _s;
            // Null, empty or whitespace-only input is returned unchanged, with no tabs added.
            if (!string.IsNullOrWhiteSpace(umsetzung))
            {

                // A one-character code gets three tabs.
                if (umsetzung.Length == 1)
                {
                    // For example, "D" becomes "D\t\t\t", and ErzeugeLandAuswahleintrag then
                    // appends "\t-\tDeutschland".
                    umsetzung += "\t\t\t";
                }
                else if (umsetzung.Length == 2)
                {
                    // A two-character code gets two tabs. "IL" is the only exception: it gets
                    // three, the same as a one-character code.
                    if (umsetzung == "IL")
                    {
                        // "IL" becomes "IL\t\t\t".
                        umsetzung += "\t\t\t";
                    }
                    else
                    {
                        // For example, "CH" becomes "CH\t\t".
                        umsetzung += "\t\t";
                    }
                }
                else if (umsetzung.Length == 3)
                {
                    // A three-character code gets one tab, except the codes in this list, which
                    // get two. Codes of four or more characters fall through every branch and come
                    // back without tabs, but no abbreviation in GetLaenderKuerzelListe is that
                    // long.
                    if (umsetzung == "EAT" || umsetzung == "EST" || umsetzung == "ETH" || umsetzung == "FIN" || umsetzung == "FJI" || umsetzung == "GBJ" || umsetzung == "IND" || umsetzung == "IRL" || umsetzung == "IRQ" || umsetzung == "LAR" || umsetzung == "NIC" || umsetzung == "RIM" || umsetzung == "SYR")
                    {
                        // For example, "ETH" becomes "ETH\t\t".
                        umsetzung += "\t\t";
                    }
                    else
                    {
                        // For example, "USA" becomes "USA\t" and "CDN" becomes "CDN\t".
                        umsetzung += "\t";
                    }
                }
            }
            // Returns the padded or untouched string. The caller adds the separator and name after
            // it, so these tabs are never the end of the display text.
            return umsetzung;
        }

        /// <summary>
        /// Wandelt einen String in die entsprechende Länderkennzeichen-Instanz um. Anderenfalls wird <b>null</b> geliefert.
        /// </summary>
        /// <param name="_kuerzel">Der String auf Basis der Länder-Kürzel.</param>
        /// <returns>Die Instanz des Länderkennzeichens oder <b>null</b>.</returns>
        public static BT_ST_Laenderkennzeichen? LaenderKuerzelToEnum(string _kuerzel)
        {
            // Null, empty and whitespace-only input cannot match any of the three steps below, so
            // it returns null at once.
            if (string.IsNullOrWhiteSpace(_kuerzel))
            {
                // A null result means "no country recognised". The caller has to handle it,
                // because the return type is a nullable enum.
                return null;
            }

            // Step one is an exact, case-sensitive match on an enum member name, such as
            // "Schweiz_CH" or a key produced by ErzeugeLandAuswahleintrag. Contains on the name
            // array uses default string equality, so "schweiz_ch" does not match here.
            if (Enum.GetNames(typeof(BT_ST_Laenderkennzeichen)).Contains(_kuerzel)) // Der Enum String ist direkt vorhanden.
            {
                // Enum.Parse cannot fail here, because the exact name was just found among the
                // enum's names.
                return (BT_ST_Laenderkennzeichen)Enum.Parse(typeof(BT_ST_Laenderkennzeichen), _kuerzel);
            }
            // Step two is an exact match on a nationality adjective from Nationalitaeten. For
            // example, "deutsch" gives Deutschland_D and "sonstige" gives Sonstige_998. The
            // comparison uses ==, so it is case-sensitive and "Deutsch" does not match.
            BT_AuswahlEintrag<BT_ST_Laenderkennzeichen> b = Nationalitaeten.Where(_eintrag => _eintrag.Wert == _kuerzel).FirstOrDefault();
            // Entries are reference objects compared with null, so a missing adjective moves on to
            // the abbreviation step.
            if(b != null)
            {
                // Returns the enum value stored as the entry's key.
                return b.Schluessel;
            }

            // Step three is a case-insensitive match, under the current culture, on the
            // abbreviations in GetLaenderKuerzelListe, so "ch" gives Schweiz_CH. Only that list is
            // searched, not GetLaenderNamen, so a key found only in the names list, such as "JOR",
            // does not resolve.
            var landFound = (from kp in GetLaenderKuerzelListe()
                             where kp.Value.ToString().Equals(_kuerzel, System.StringComparison.CurrentCultureIgnoreCase)
                             select kp);

            // If no abbreviation matches, none of the three steps matched and the result is null.
            if (!landFound.Any()) return null;

            // Returns the enum value of the first pair in list order that has this abbreviation.
            // The query runs a second time here after Any, and both runs read the same cached
            // list.
            return landFound.First().Key;
        }

        /// <summary>
        /// Gibt eine Liste der deutschen Länderkürzel mit den Namen zurück.
        /// </summary>
        /// <returns></returns>
        public static List<KeyValuePair<string, string>> GetLaenderNamen()
        {
            // Uses the same lazy, double-checked initialisation as the other tables, with its own
            // lock object.
            if (laenderNamen == null)
            {
                // Serialises the first builders so the names list is created only once.
                lock (lockLaenderNamen)
                {
                    // A waiting thread that finds the list already built skips the rebuild.
                    if (laenderNamen == null)
                    {
                        // Maps abbreviations to German country names and is the lookup side of the
                        // join in GetLaenderKuerzelUndNamen and ErzeugeLandAuswahleintrag. It
                        // holds keys that GetLaenderKuerzelListe never uses, such as "ADN" or
                        // "HK", and those are simply never looked up. It also lacks some
                        // abbreviations that the other list uses, such as "CU", and those
                        // countries drop out of the combined list. Lookups go by key only, so
                        // neither the order here nor a name repeated under another key, such as
                        // "Malta" for "M" and "GBY", changes a result.
                        laenderNamen = new List<KeyValuePair<string, string>>
            () { new KeyValuePair<string, string>("D", "Deutschland"),
            new KeyValuePair<string, string>("A", "Österreich"),
            new KeyValuePair<string, string>("ADN", "Aden"),
            new KeyValuePair<string, string>("AL", "Albanien"),
            new KeyValuePair<string, string>("AM", "Armenien"),
            new KeyValuePair<string, string>("AND", "Andorra"),
            new KeyValuePair<string, string>("AUS", "Australien"),
            new KeyValuePair<string, string>("B", "Belgien"),
            new KeyValuePair<string, string>("BD", "Bangladesch"),
            new KeyValuePair<string, string>("BDS", "Barbados"),
            new KeyValuePair<string, string>("BG", "Bulgarien"),
            new KeyValuePair<string, string>("BH", "Belize / British Honduras"),
            new KeyValuePair<string, string>("BIH", "Republik Bosnien-Herzegowina"),
            new KeyValuePair<string, string>("BL", "Basutoland"),
            new KeyValuePair<string, string>("BP", "Betschuanaland"),
            new KeyValuePair<string, string>("BR", "Brasilien"),
            new KeyValuePair<string, string>("BRG", "British Guayana"),
            new KeyValuePair<string, string>("BRN", "Bahrain"),
            new KeyValuePair<string, string>("BRU", "Brunei"),
            new KeyValuePair<string, string>("BS", "Bahamas"),
            new KeyValuePair<string, string>("BUR", "Birma"),
            new KeyValuePair<string, string>("BY", "Republik Weißrussland"),
            new KeyValuePair<string, string>("C", "Kuba"),
            new KeyValuePair<string, string>("CDN", "Kanada"),
            new KeyValuePair<string, string>("CGO", "Demokratische Republik Kongo"),
            new KeyValuePair<string, string>("CH", "Schweiz"),
            new KeyValuePair<string, string>("CI", "Cote d'Ivoire / Elfenbeinküste"),
            new KeyValuePair<string, string>("CL", "Ceylon / Sri Lanka"),
            new KeyValuePair<string, string>("CO", "Kolumbien"),
            new KeyValuePair<string, string>("CR", "Costa Rica"),
            new KeyValuePair<string, string>("CY", "Zypern"),
            new KeyValuePair<string, string>("CZ", "Tschechische Republik"),
            new KeyValuePair<string, string>("DK", "Dänemark"),
            new KeyValuePair<string, string>("DOM", "Dominikanische Republik"),
            new KeyValuePair<string, string>("DY", "Benin / Dahome"),
            new KeyValuePair<string, string>("DZ", "Algerien"),
            new KeyValuePair<string, string>("E", "Spanien"),
            new KeyValuePair<string, string>("EAK", "Kenia"),
            new KeyValuePair<string, string>("EAT", "Tansania"),
            new KeyValuePair<string, string>("EAU", "Uganda"),
            new KeyValuePair<string, string>("EC", "Ekuador"),
            new KeyValuePair<string, string>("ES", "El Salvador"),
            new KeyValuePair<string, string>("ET", "Ägypten"),
            new KeyValuePair<string, string>("ETH", "Äthiopien"),
            new KeyValuePair<string, string>("EW", "Republik Estland"),
            new KeyValuePair<string, string>("F", "Frankreich"),
            new KeyValuePair<string, string>("FJI", "Fidschi"),
            new KeyValuePair<string, string>("FL", "Liechtenstein"),
            new KeyValuePair<string, string>("FR", "Färöer"),
            new KeyValuePair<string, string>("GB", "Vereinigtes Königreich (Großbritannien)"),
            new KeyValuePair<string, string>("GBA", "Alderney"),
            new KeyValuePair<string, string>("GBG", "Guernsey"),
            new KeyValuePair<string, string>("GBJ", "Jersey"),
            new KeyValuePair<string, string>("GBM", "Insel Man"),
            new KeyValuePair<string, string>("GBY", "Malta"),
            new KeyValuePair<string, string>("GBZ", "Gibraltar"),
            new KeyValuePair<string, string>("GCA", "Guatemala"),
            new KeyValuePair<string, string>("GH", "Ghana"),
            new KeyValuePair<string, string>("GO", "Republik Georgien"),
            new KeyValuePair<string, string>("GR", "Griechenland"),
            new KeyValuePair<string, string>("GUY", "Guyana"),
            new KeyValuePair<string, string>("H", "Ungarn"),
            new KeyValuePair<string, string>("HK", "Hongkong"),
            new KeyValuePair<string, string>("HR", "Republik Kroatien"),
            new KeyValuePair<string, string>("I", "Italien"),
            new KeyValuePair<string, string>("IL", "Israel"),
            new KeyValuePair<string, string>("IND", "Indien"),
            new KeyValuePair<string, string>("IR", "Iran"),
            new KeyValuePair<string, string>("IRL", "Irland"),
            new KeyValuePair<string, string>("IRQ", "Irak"),
            new KeyValuePair<string, string>("IS", "Island"),
            new KeyValuePair<string, string>("J", "Japan"),
            new KeyValuePair<string, string>("JA", "Jamaika / Britische Antillen"),
            new KeyValuePair<string, string>("JOR", "Jordanien"),
            new KeyValuePair<string, string>("K", "Kambodscha / Kamputschea"),
            new KeyValuePair<string, string>("KAZ", "Republik Kasachstan"),
            new KeyValuePair<string, string>("KGZ", "Kirgisische Republik"),
            new KeyValuePair<string, string>("KWT", "Kuwait"),
            new KeyValuePair<string, string>("L", "Luxemburg"),
            new KeyValuePair<string, string>("LAO", "Laos"),
            new KeyValuePair<string, string>("LAR", "Libysch-Arabische Dschamahiri"),
            new KeyValuePair<string, string>("LS", "Lesotho"),
            new KeyValuePair<string, string>("LV", "Republik Lettland"),
            new KeyValuePair<string, string>("M", "Malta"),
            new KeyValuePair<string, string>("MA", "Marokko"),
            new KeyValuePair<string, string>("MAL", "Malaysia"),
            new KeyValuePair<string, string>("MC", "Monaco"),
            new KeyValuePair<string, string>("MD", "Republik Moldawien"),
            new KeyValuePair<string, string>("MEX", "Mexiko"),
            new KeyValuePair<string, string>("MK", "Republik Makedonien"),
            new KeyValuePair<string, string>("MOC", "Mozambique"),
            new KeyValuePair<string, string>("MS", "Mauritius"),
            new KeyValuePair<string, string>("MW", "Malawi"),
            new KeyValuePair<string, string>("N", "Norwegen"),
            new KeyValuePair<string, string>("NA", "Niederländische Antillen"),
            new KeyValuePair<string, string>("NF", "Neufundland"),
            new KeyValuePair<string, string>("NGN", "Neuguinea"),
            new KeyValuePair<string, string>("NIC", "Nicaragua"),
            new KeyValuePair<string, string>("NIG", "Niger"),
            new KeyValuePair<string, string>("NL", "Niederlande"),
            new KeyValuePair<string, string>("NP", "Nyassaland"),
            new KeyValuePair<string, string>("NZ", "Neuseeland"),
            new KeyValuePair<string, string>("P", "Portugal"),
            new KeyValuePair<string, string>("PA", "Panama"),
            new KeyValuePair<string, string>("PAK", "Pakistan"),
            new KeyValuePair<string, string>("PE", "Peru"),
            new KeyValuePair<string, string>("PI", "Philippinen"),
            new KeyValuePair<string, string>("PL", "Polen"),
            new KeyValuePair<string, string>("PTM", "Malaysia"),
            new KeyValuePair<string, string>("PY", "Paraguay"),
            new KeyValuePair<string, string>("R", "Rumänien"),
            new KeyValuePair<string, string>("RA", "Argentinien"),
            new KeyValuePair<string, string>("RB", "Bolivien"),
            new KeyValuePair<string, string>("RC", "China / Taiwan"),
            new KeyValuePair<string, string>("RCA", "Zentralafrika"),
            new KeyValuePair<string, string>("RCB", "Kongo (Brazzaville)"),
            new KeyValuePair<string, string>("RCH", "Chile"),
            new KeyValuePair<string, string>("RH", "Haiti"),
            new KeyValuePair<string, string>("RI", "Indonesien"),
            new KeyValuePair<string, string>("RIM", "Mauretanien"),
            new KeyValuePair<string, string>("RL", "Libanon"),
            new KeyValuePair<string, string>("RM", "Madagaskar"),
            new KeyValuePair<string, string>("RMM", "Mali"),
            new KeyValuePair<string, string>("RN", "Niger"),
            new KeyValuePair<string, string>("RO", "Rumänien"),
            new KeyValuePair<string, string>("ROK", "Korea (Republik)"),
            new KeyValuePair<string, string>("ROU", "Uruguay"),
            new KeyValuePair<string, string>("RP", "Philippinen"),
            new KeyValuePair<string, string>("RSM", "San Marino"),
            new KeyValuePair<string, string>("RSR", "Süd-Rhodesien"),
            new KeyValuePair<string, string>("RU", "Burundi"),
            new KeyValuePair<string, string>("RUS", "Russische Föderation"),
            new KeyValuePair<string, string>("RWA", "Ruanda"),
            new KeyValuePair<string, string>("S", "Schweden"),
            new KeyValuePair<string, string>("SD", "Swaziland"),
            new KeyValuePair<string, string>("SF", "Finnland"),
            new KeyValuePair<string, string>("SGP", "Singapur"),
            new KeyValuePair<string, string>("SLO", "Republik Slowenien"),
            new KeyValuePair<string, string>("SME", "Surinam"),
            new KeyValuePair<string, string>("SN", "Senegal"),
            new KeyValuePair<string, string>("SP", "Somalia"),
            new KeyValuePair<string, string>("SQ", "Slowakische Republik"),
            new KeyValuePair<string, string>("SR", "Süd-Rhodesien"),
            new KeyValuePair<string, string>("SWA", "Südwestafrika"),
            new KeyValuePair<string, string>("SY", "Seychellen"),
            new KeyValuePair<string, string>("SYR", "Syrien"),
            new KeyValuePair<string, string>("T", "Thailand"),
            new KeyValuePair<string, string>("TAD", "Republik Tadschikistan"),
            new KeyValuePair<string, string>("TC", "Kamerun"),
            new KeyValuePair<string, string>("TG", "Togo"),
            new KeyValuePair<string, string>("TMN", "Turkmenistan"),
            new KeyValuePair<string, string>("TN", "Tunesien"),
            new KeyValuePair<string, string>("TR", "Türkei"),
            new KeyValuePair<string, string>("TT", "Trinidad und Tobago"),
            new KeyValuePair<string, string>("U", "Uruguay"),
            new KeyValuePair<string, string>("UA", "Republik Ukraine"),
            new KeyValuePair<string, string>("USA", "Vereinigte Staaten von Amerika"),
            new KeyValuePair<string, string>("UZB", "Republik Usbekistan"),
            new KeyValuePair<string, string>("V", "Vatikan"),
            new KeyValuePair<string, string>("VN", "Vietnam"),
            new KeyValuePair<string, string>("WAG", "Gambia"),
            new KeyValuePair<string, string>("WAL", "Sierra Leone"),
            new KeyValuePair<string, string>("WAN", "Nigeria"),
            new KeyValuePair<string, string>("WD", "Dominica (Windward-Insel)"),
            new KeyValuePair<string, string>("WG", "Grenada"),
            new KeyValuePair<string, string>("WL", "Santa Lucia (Windward-Insel)"),
            new KeyValuePair<string, string>("WS", "Samoa"),
            new KeyValuePair<string, string>("WV", "St. Vincent und die Grenadinen"),
            new KeyValuePair<string, string>("YV", "Venezuela"),
            new KeyValuePair<string, string>("Z", "Sambia"),
            new KeyValuePair<string, string>("ZA", "Südafrikanische Union"),
            new KeyValuePair<string, string>("ZW", "Zimbabwe"),
            new KeyValuePair<string, string>("AFG", "Afghanistan"),
            new KeyValuePair<string, string>("ANG", "Angola"),
            new KeyValuePair<string, string>("AZ", "Aserbaidschan"),
            new KeyValuePair<string, string>("BF", "Burkina Faso"),
            new KeyValuePair<string, string>("BOL", "Bolivien"),
            new KeyValuePair<string, string>("ER", "Eritrea"),
            new KeyValuePair<string, string>("EST", "Estland"),
            new KeyValuePair<string, string>("FIN", "Finnland"),
            new KeyValuePair<string, string>("GE", "Georgien"),
            new KeyValuePair<string, string>("HN", "Honduras"),
            new KeyValuePair<string, string>("KS", "Kirgisistan"),
            new KeyValuePair<string, string>("KSA", "Königreich Saudi-Arabien"),
            new KeyValuePair<string, string>("KZ", "Kasachstan"),
            new KeyValuePair<string, string>("LT", "Litauen"),
            new KeyValuePair<string, string>("MGL", "Mongolei"),
            new KeyValuePair<string, string>("MYA", "Myanmar"),
            new KeyValuePair<string, string>("NAM", "Namibia"),
            new KeyValuePair<string, string>("OM", "Oman"),
            new KeyValuePair<string, string>("PK", "Pakistan"),
            new KeyValuePair<string, string>("Q", "Katar"),
            new KeyValuePair<string, string>("RT", "Togo"),
            new KeyValuePair<string, string>("SK", "Slowakische Republik"),
            new KeyValuePair<string, string>("SU", "Sowjetunion (ehemalige)"),
            new KeyValuePair<string, string>("TD", "Tadschikistan"),
            new KeyValuePair<string, string>("THA", "Tadschikistan"),
            new KeyValuePair<string, string>("TI", "Tadschikistan"),
            new KeyValuePair<string, string>("TM", "Turkmenistan"),
            new KeyValuePair<string, string>("UAE", "Vereinigte Arabische Emirate"),
            new KeyValuePair<string, string>("UZ", "Usbekistan"),
            new KeyValuePair<string, string>("SRB", "Serbien")};
                    }
                }
            }

            // Returns the shared cached instance, which GetLaenderKuerzelUndNamen and GetListeLand
            // both read.
            return laenderNamen;
        }
        #endregion

        #region Static Properties
            /// <summary>
            /// Nationalitäten
            /// </summary>
        public static List<BT_AuswahlEintrag<BT_ST_Laenderkennzeichen>> Nationalitaeten
        {
            // The list is built once on its first read and reused after that, with the same
            // double-checked pattern and its own lock.
            get
            {
                // Once the list exists, reads return it without locking.
                if (nationalitaeten == null)
                {
                    // Only callers that saw null take this lock, so the list is created once.
                    lock (lockNationalitaeten)
                    {
                        // A thread that waited on the lock finds the list already set and skips
                        // the rebuild.
                        if (nationalitaeten == null)
                        {
                            // Links enum values to German nationality adjectives: Schluessel holds
                            // the enum value and Wert the adjective, which is the value
                            // LaenderKuerzelToEnum matches. This list keeps the order written
                            // here, with "deutsch" first and the catch-all Sonstige_998 "sonstige"
                            // last. NationalitaetenListe builds and sorts its own list from it.
                            nationalitaeten = new List<BT_AuswahlEintrag<BT_ST_Laenderkennzeichen>>()
          {new BT_AuswahlEintrag<BT_ST_Laenderkennzeichen>(BT_ST_Laenderkennzeichen.Deutschland_D, "deutsch"),
          new BT_AuswahlEintrag<BT_ST_Laenderkennzeichen>(BT_ST_Laenderkennzeichen.Tuerkei_TR, "türkisch"),
          new BT_AuswahlEintrag<BT_ST_Laenderkennzeichen>(BT_ST_Laenderkennzeichen.Italien_I, "italienisch"),
          new BT_AuswahlEintrag<BT_ST_Laenderkennzeichen>(BT_ST_Laenderkennzeichen.Griechenland_GR, "griechisch"),
          new BT_AuswahlEintrag<BT_ST_Laenderkennzeichen>(BT_ST_Laenderkennzeichen.Spanien_E, "spanisch"),
          new BT_AuswahlEintrag<BT_ST_Laenderkennzeichen>(BT_ST_Laenderkennzeichen.Oesterreich_A, "österreichisch"),
          new BT_AuswahlEintrag<BT_ST_Laenderkennzeichen>(BT_ST_Laenderkennzeichen.Frankreich_F, "französisch"),
          new BT_AuswahlEintrag<BT_ST_Laenderkennzeichen>(BT_ST_Laenderkennzeichen.VereinigtesKoenigreich_GB, "britisch"),
          new BT_AuswahlEintrag<BT_ST_Laenderkennzeichen>(BT_ST_Laenderkennzeichen.Niederlande_NL, "niederländisch"),
          new BT_AuswahlEintrag<BT_ST_Laenderkennzeichen>(BT_ST_Laenderkennzeichen.Kroatien_HR, "kroatisch"),
          new BT_AuswahlEintrag<BT_ST_Laenderkennzeichen>(BT_ST_Laenderkennzeichen.Slowenien_SLO, "slowenisch"),
          new BT_AuswahlEintrag<BT_ST_Laenderkennzeichen>(BT_ST_Laenderkennzeichen.Mazedonien_MK, "mazedonisch"),
          new BT_AuswahlEintrag<BT_ST_Laenderkennzeichen>(BT_ST_Laenderkennzeichen.BosnienUndHerzegowina_BIH, "bosnisch"),
          new BT_AuswahlEintrag<BT_ST_Laenderkennzeichen>(BT_ST_Laenderkennzeichen.VereinigteStaatenVon_USA, "US-amerikanisch"),
          new BT_AuswahlEintrag<BT_ST_Laenderkennzeichen>(BT_ST_Laenderkennzeichen.Russland_RUS, "russisch"),
          new BT_AuswahlEintrag<BT_ST_Laenderkennzeichen>(BT_ST_Laenderkennzeichen.Polen_PL, "polnisch"),
          new BT_AuswahlEintrag<BT_ST_Laenderkennzeichen>(BT_ST_Laenderkennzeichen.Kanada_CDN, "kanadisch"),
          new BT_AuswahlEintrag<BT_ST_Laenderkennzeichen>(BT_ST_Laenderkennzeichen.Ungarn_H, "ungarisch"),
          new BT_AuswahlEintrag<BT_ST_Laenderkennzeichen>(BT_ST_Laenderkennzeichen.Tschechien_CZ, "tschechisch"),
          new BT_AuswahlEintrag<BT_ST_Laenderkennzeichen>(BT_ST_Laenderkennzeichen.Bulgarien_BG, "bulgarisch"),
          new BT_AuswahlEintrag<BT_ST_Laenderkennzeichen>(BT_ST_Laenderkennzeichen.Rumaenien_RO, "rumänisch"),
          new BT_AuswahlEintrag<BT_ST_Laenderkennzeichen>(BT_ST_Laenderkennzeichen.Belgien_B, "belgisch"),
          new BT_AuswahlEintrag<BT_ST_Laenderkennzeichen>(BT_ST_Laenderkennzeichen.Daenemark_DK, "dänisch"),
          new BT_AuswahlEintrag<BT_ST_Laenderkennzeichen>(BT_ST_Laenderkennzeichen.Irland_IRL, "irisch"),
          new BT_AuswahlEintrag<BT_ST_Laenderkennzeichen>(BT_ST_Laenderkennzeichen.Norwegen_N, "norwegisch"),
          new BT_AuswahlEintrag<BT_ST_Laenderkennzeichen>(BT_ST_Laenderkennzeichen.Portugal_P, "portugiesisch"),
          new BT_AuswahlEintrag<BT_ST_Laenderkennzeichen>(BT_ST_Laenderkennzeichen.Schweden_S, "schwedisch"),
          new BT_AuswahlEintrag<BT_ST_Laenderkennzeichen>(BT_ST_Laenderkennzeichen.Finnland_FIN, "finnisch"),
          new BT_AuswahlEintrag<BT_ST_Laenderkennzeichen>(BT_ST_Laenderkennzeichen.Schweiz_CH, "schweizerisch"),
          new BT_AuswahlEintrag<BT_ST_Laenderkennzeichen>(BT_ST_Laenderkennzeichen.Indien_IND, "indisch"),
          new BT_AuswahlEintrag<BT_ST_Laenderkennzeichen>(BT_ST_Laenderkennzeichen.Sonstige_998, "sonstige"), };
                        }
                    }
                }

                // Returns the shared instance that both LaenderKuerzelToEnum and
                // NationalitaetenListe read.
                return nationalitaeten;
            }
        }

        /// <summary>
        /// Nationalitäten Liste
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> NationalitaetenListe
        {
            // The string-keyed list is derived from Nationalitaeten instead of being kept as a
            // separate table, so both always hold the same nationalities.
            get
            {
                // Once the list exists, reads return it without locking.
                if (nationalitaetenListe == null)
                {
                    // Reading Nationalitaeten inside this lock may take lockNationalitaeten. The
                    // shown code never asks for this lock while holding that one, so the two locks
                    // nest in one direction only.
                    lock (lockNationalitaetenListe)
                    {
                        // A thread that waited on the lock finds the list already built and skips
                        // to the return at the end.
                        if (nationalitaetenListe == null)
                        {
                            // Each entry's key becomes the enum member's name, such as
                            // "Deutschland_D", the adjective stays as Wert, and the list is sorted
                            // by adjective. So "belgisch" now comes before "deutsch", although
                            // Nationalitaeten starts with "deutsch". Unlike
                            // GetLaenderKuerzelUndNamen, nothing is moved to the front afterwards,
                            // so "sonstige" sits in its alphabetical place between "slowenisch"
                            // and "spanisch".
                            nationalitaetenListe = Nationalitaeten
                            .Select(_eintrag => { return new BT_AuswahlEintrag<string>(_eintrag.Schluessel.ToString(), _eintrag.Wert); })
                            .OrderBy(_eintrag => _eintrag.Wert).ToList();

                            // The thread that built the list returns it directly from inside the
                            // lock.
                            return nationalitaetenListe;
                        }
                    }
                }
                // Every other path, cached or after waiting on the lock, returns the shared list
                // from here.
                return nationalitaetenListe;
            }
        }
        #endregion

    }
}
