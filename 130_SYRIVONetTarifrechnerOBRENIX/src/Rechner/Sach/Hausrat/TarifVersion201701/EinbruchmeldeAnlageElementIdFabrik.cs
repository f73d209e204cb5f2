using System;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Sach;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Sach.Hausrat.TarifVersion201701
{
    /// <summary>
    /// Stellt eine Fabrik dar, deren Methode die Elemend Id des Items aus der Tabelle Einbruchmeldeanlage des Tarifrechners Haustrat des Tarifdesigns 201701 bestimmen.
    /// </summary>
    internal class EinbruchmeldeanlageElementIdFabrik : IElementIdFabrik
    {
        /// <summary>
        /// Die Art der Alarmierung.
        /// </summary>
        private BT_EnumAlarmierungsartBasis alarmierungsArt;

        /// <summary>
        /// Die Sicherheitsstufe.
        /// </summary>
        private BT_EnumSicherheitsstufeBasis sicherheitsStufe;

        /// <summary>
        /// Die Art der Sicherung.
        /// </summary>
        private BT_EnumSicherungBasis sicherungsArt;

        /// <summary>
        /// Initialisiert eine neue Instanz der Klasse <see cref="EinbruchmeldeanlageElementIdFabrik"/>.
        /// </summary>
        /// <param name="produktZugriff">Ermöglicht Zugriff auf die BiPRO-Daten.</param>
        public EinbruchmeldeanlageElementIdFabrik(BiPROZugriffProduktHausrat produktZugriff)
        {
            // A null access object fails here, before any check reads product data.
            if (produktZugriff == null)
                throw new ArgumentNullException("produktZugriff");

            // All three values are checked first, so a missing one is reported with its own
            // message text before the fields are filled.
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktZugriff.GetEinbruchMeldeAnlageAlarmierungsArt(), HausratSpezifischeMeldungsTexte.EinbruchmeldeAnlageAlarmierungsArt);
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktZugriff.GetEinbruchMeldeAnlageSicherheitsstufe(), HausratSpezifischeMeldungsTexte.EinbruchmeldeAnlageSicherheitsstufe);
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktZugriff.GetEinbruchMeldeAnlageSicherungsart(), HausratSpezifischeMeldungsTexte.EinbruchmeldeAnlageSicherungsArt);

            this.alarmierungsArt = produktZugriff.GetEinbruchMeldeAnlageAlarmierungsArt();
            this.sicherheitsStufe = produktZugriff.GetEinbruchMeldeAnlageSicherheitsstufe();
            this.sicherungsArt = produktZugriff.GetEinbruchMeldeAnlageSicherungsart();
        }

        /// <summary>
        /// Bestimmt die Element Id der Zone für die verwendete Ausgangskonstellation.
        /// </summary>
        /// <returns>Die Element Id kann 7001000, 7001001, 7001002 oder 7001003 sein.</returns>
        public int BestimmeElementId()
        {
            // Base id of the alarm system table; the offsets 0 to 3 added below give the four
            // possible rows 7001000 to 7001003.
            int ergebnis = 7001000;

            // The order of these checks matters: any of the three "weak protection" cases yields
            // the base row 7001000 before the alarm type is looked at, whatever that type is.
            if (sicherungsArt == BT_EnumSicherungBasis.MindestsicherungBzwNicht_02 || sicherheitsStufe == BT_EnumSicherheitsstufeBasis.KeineSicherheitsstufe_01)
                return ergebnis = ergebnis + 0;

            if (sicherungsArt == BT_EnumSicherungBasis.MindestsicherungBzwWird_03)
                return ergebnis = ergebnis + 0;

            if (sicherheitsStufe == BT_EnumSicherheitsstufeBasis.NichtVdSAnerkannt_02)
                return ergebnis = ergebnis + 0;

            // From here on, only the alarm type decides the row: local alarm gives 7001001, remote
            // alarm 03 or 04 gives 7001002, and 05 gives 7001003.
            if (alarmierungsArt == BT_EnumAlarmierungsartBasis.AlleinigerOertlicherAlarm_01)
                return ergebnis = ergebnis + 1;

            if (alarmierungsArt == BT_EnumAlarmierungsartBasis.AlarmierungAlsFernalarm_03 || alarmierungsArt == BT_EnumAlarmierungsartBasis.AlarmierungAlsFernalarm_04)
                return ergebnis = ergebnis + 2;

            if (alarmierungsArt == BT_EnumAlarmierungsartBasis.AlarmierungAlsFernalarm_05)
                return ergebnis = ergebnis + 3;

            // Reached only when no rule above matches; the message carries all three input values.
            throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(HausratSpezifischeMeldungsTexte.KeineUntergruppeFürSicherung, this.sicherungsArt.Wert, this.sicherheitsStufe.Wert, this.alarmierungsArt.Wert);
        }
    }
}
