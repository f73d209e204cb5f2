/*
 * Holds one static class of public string constants used as keys, and most values simply repeat
 * the constant's own name. Warning 1591, which flags public members that lack XML documentation
 * comments, is switched off so the undocumented constants below build without it.
 */
#pragma warning disable 1591

namespace SYRIVO.Net.BL.BT_LebensplanerOF
{
    
    /// <summary>
    /// Enthält alle Efi-Schlüsselkonstanten für diese Namensbasis
    /// </summary>
    public static class BT_LebensplanerEfiSchluessel
    {        
        /// <summary>
        /// Being const, each value is copied into the compiled code of every caller at build time,
        /// so a changed string reaches other assemblies only after they are rebuilt.
        /// </summary>
        public const string TabStartseite = "TabStartseite";
        public const string TabGrafik = "TabGrafik";
        public const string GruppeAbsicherung = "GruppeAbsicherung";
        public const string TabErgebnisuebersicht = "TabErgebnisuebersicht";
        public const string TabErgebnis = "TabErgebnis";
        /// <summary>
        /// The unnumbered key and the numbered ones from 2 to 4 are four separate strings, and no
        /// key ends in 1 here, unlike LebensplanText1 further down.
        /// </summary>
        public const string SchnellCheckText = "SchnellCheckText";
        public const string SchnellCheckText2 = "SchnellCheckText2";
        public const string SchnellCheckText3 = "SchnellCheckText3";
        public const string SchnellCheckText4 = "SchnellCheckText4";
        public const string GruppeAnredeName = "GruppeAnredeName";
        public const string GruppeSchnellCheck = "GruppeSchnellCheck";
        public const string Lebenssituation = "Lebenssituation";
        public const string LebenSituationFamilienStandRadioGruppeSchluessel = "LebenSituationFamilienStandRadioGruppeSchluessel";
        public const string LebenssituationWeitere = "LebenssituationWeitere";
        public const string LebenssituationSingle = "LebenssituationSingle";
        public const string LebenssituationSingleMitKindern = "LebenssituationSingleMitKindern";
        public const string LebenssituationPaar = "LebenssituationPaar";
        public const string LebenssituationPaarMitKinder = "LebenssituationPaarMitKinder";
        public const string LebenssituationRentner = "LebenssituationRentner";
        public const string LebenssituationAuto = "LebenssituationAuto";
        public const string LebenssituationHaus = "LebenssituationHaus";
        public const string LebenssituationTier = "LebenssituationTier";
        /// <summary>
        /// Unlike most constants here, the value differs from the name: VorsorgeUeberschrift
        /// resolves to "Vorsorge", without the "Ueberschrift" suffix that LebensplanUeberschrift
        /// keeps.
        /// </summary>
        public const string VorsorgeUeberschrift = "Vorsorge";        
        public const string VorsorgeBerufsleben = "VorsorgeBerufsleben";
        public const string VorsorgeBerufsleben2 = "VorsorgeBerufsleben2";
        public const string VorsorgeRuhestand = "VorsorgeRuhestand";
        public const string VorsorgeRuhestand2 = "VorsorgeRuhestand2";
        public const string LebensplanUeberschrift = "LebensplanUeberschrift";
        public const string LebensplanText1= "LebensplanText1";
        public const string LebensplanText2 = "LebensplanText2";
        public const string LebensplanText3 = "LebensplanText3";
        /// <summary>
        /// Same pattern as VorsorgeUeberschrift: the constant RealitaetUeberschrift holds only
        /// "Realitaet".
        /// </summary>
        public const string RealitaetUeberschrift= "Realitaet";
        public const string RealitaetText = "RealitaetText";        
        public const string Absicherung = "Absicherung";
        /// <summary>
        /// Twelve keys share the Sicherheitsfragen prefix; the Auto, Haus and Tier ones have the
        /// same endings as the Lebenssituation keys but different string values.
        /// </summary>
        public const string SicherheitsfragenArbeitskraft = "SicherheitsfragenArbeitskraft";
        public const string SicherheitsfragenSchadensersatz = "SicherheitsfragenSchadensersatz";
        public const string SicherheitsfragenTod = "SicherheitsfragenTod";
        public const string SicherheitsfragenKrankheit = "SicherheitsfragenKrankheit";
        public const string SicherheitsfragenUnfall = "SicherheitsfragenUnfall";
        public const string SicherheitsfragenAlter = "SicherheitsfragenAlter";
        public const string SicherheitsfragenPflege = "SicherheitsfragenPflege";
        public const string SicherheitsfragenWohnungseinrichtung = "SicherheitsfragenWohnungseinrichtung";
        public const string SicherheitsfragenAuto = "SicherheitsfragenAuto";
        public const string SicherheitsfragenHaus = "SicherheitsfragenHaus";
        public const string SicherheitsfragenTier = "SicherheitsfragenTier";
        public const string SicherheitsfragenJuristisch = "SicherheitsfragenJuristisch";
    }
}
