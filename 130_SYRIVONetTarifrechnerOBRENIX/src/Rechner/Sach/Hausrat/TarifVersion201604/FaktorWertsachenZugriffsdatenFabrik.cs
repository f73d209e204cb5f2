using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Sach;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Sach;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Sach.Hausrat;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Sach.Hausrat.TarifVersion201604
{
    /// <summary>
    /// Diese Klasse ermittelt Id, Gruppe und Untergruppe des Faktors "Wertsachen" des Hausrats.
    /// Sie setzt auf die Struktur BiPRO (VuNr 200) des Hausrats auf.
    /// </summary>
    /// <remarks> 
    /// OBRENIX Hausrat-Tarif
    /// Rechengrundlage Version 2004.03
    /// Bezeichnung aus der Rechengrundlage:
    /// FA/83 Guthaben Sparbuch a)
    /// FA/84 Verdoppelung b)
    /// </remarks>
    internal class FaktorWertsachenZugriffsdatenFabrik : IBeitragstabellenZugriffsdatenFabrik
    {
        #region Felder

        /// <summary>
        /// Percent steps of 5 from 25 to 95; the listed percentage is itself the group for the
        /// Komfort package.
        /// </summary>
        private static readonly IList<int> zulässigeWerte = new ReadOnlyCollection<int>(new List<int> { 25, 30, 35, 40, 45, 50, 55, 60, 65, 70, 75, 80, 85, 90, 95 });

        private BT_EnumAlarmierungsartBasis alarmierungsArt;
        private BT_EnumPaketBasis paket;
        private BT_EnumSicherheitsstufeBasis sicherheitsStufe;
        private BT_EnumSicherungBasis sicherungsArt;
        /// <summary>
        /// Nullable on purpose: no increase means the Komfort default group 30.
        /// </summary>
        private decimal? wertsachenErhöhung;

        #endregion

        #region Konstruktor

        /// <summary>
        /// Konstruktor der Klasse FaktorWersachenZugriffsdatenFabrik.
        /// </summary>
        /// <param name="produktZugriff">
        /// Der Produktzugriff auf Basis BiPRO der zu verrechnenden Bedingungsstruktur.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// Wird geworfen, wenn das folgende Argument fehlt:
        ///  - produktZugriff
        /// </exception>
        public FaktorWertsachenZugriffsdatenFabrik(BiPROZugriffProduktHausrat produktZugriff)
        {
            if (produktZugriff == null)
            {
                throw new ArgumentNullException("produktZugriff");
            }
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktZugriff.GetEinbruchMeldeAnlageAlarmierungsArt(), HausratSpezifischeMeldungsTexte.EinbruchmeldeAnlageAlarmierungsArt);
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktZugriff.GetEinbruchMeldeAnlageSicherheitsstufe(), HausratSpezifischeMeldungsTexte.EinbruchmeldeAnlageSicherheitsstufe);
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktZugriff.GetEinbruchMeldeAnlageSicherungsart(), HausratSpezifischeMeldungsTexte.EinbruchmeldeAnlageSicherungsArt);
            // The increase is not checked because null is a valid input handled by
            // BestimmeGruppeKomfort.
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktZugriff.GetPaket(), AllgemeineMeldungstexte.Paket);

            alarmierungsArt = produktZugriff.GetEinbruchMeldeAnlageAlarmierungsArt();
            sicherheitsStufe = produktZugriff.GetEinbruchMeldeAnlageSicherheitsstufe();
            sicherungsArt = produktZugriff.GetEinbruchMeldeAnlageSicherungsart();
            paket = produktZugriff.GetPaket();
            wertsachenErhöhung = produktZugriff.GetWertsachenInProzentDerVersicherungssumme();

        }

        #endregion

        #region Bestimme Id, Gruppe, Untergruppe

        /// <summary>
        /// Bestimmt die ElementId des Faktors "Wertsachen".
        /// Hier: 5002000.
        /// </summary>
        /// <returns>Die ElementId des Faktors "Wertsachen".</returns>
        public int BestimmeElementId()
        {
            return 5002000;
        }

        /// <summary>
        /// Bestimmt die Gruppe anhand des Paket aus der Rechengrundlage.
        /// </summary>
        /// <returns>Die durch die Rechengrundlage festgelegte Gruppe.</returns>
        /// <exception cref="BiPROZugriffsException">
        /// Wird geworfen, falls im Element des Paketes ein verbotener Wert angegeben ist.
        /// </exception>
        public int BestimmeGruppe()
        {
            // Kompakt ignores the increase and always gets group 25; only Komfort uses the
            // percentage.
            if (paket == BT_EnumPaketErweitert.Komfort)
            {
                return BestimmeGruppeKomfort();
            }

            if (paket == BT_EnumPaketErweitert.Kompakt)
            {
                return BestimmeGruppeKompakt();
            }

            // Any package other than Komfort or Kompakt has no group.
            throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(
                HausratSpezifischeMeldungsTexte.KeineGruppeFürPaketInWersachenerhöhung, paket.Wert);
        }

        /// <summary>
        /// Bestimmt die Untergruppe für das Merkmal Wertsachenerhöhung aus der Rechengrundlage.
        /// </summary>
        /// <returns>Die durch die Rechengrundlage festgelegte Untergruppe.</returns>
        /// <exception cref="BiPROZugriffsException">
        /// Wird geworfen, falls für Sicherungsart, Sicherheitsstufe und Alarmierungsart
        /// der Einbruchmeldeanlage keine Untergruppe festgelegt ist.
        /// </exception>
        public int BestimmeUntergruppe()
        {
            // Checked first so that missing protection or no security level gives subgroup 1
            // regardless of the alarm type.
            if (sicherungsArt == BT_EnumSicherungBasis.MindestsicherungBzwNicht_02 || 
                sicherheitsStufe == BT_EnumSicherheitsstufeBasis.KeineSicherheitsstufe_01)
            {
                return 1;
            }

                // Comes before the level and alarm checks, so this protection type gives 6
                // whatever they are.
                if (sicherungsArt == BT_EnumSicherungBasis.MindestsicherungBzwWird_03)
            {
                 return 6;
            }

            // A non-VdS level gives 2 before the alarm type is considered.
            if (sicherheitsStufe == BT_EnumSicherheitsstufeBasis.NichtVdSAnerkannt_02)
            {
                return 2;
            }

            // Reached only with a recognised level; the alarm type then decides subgroups 3 to 5.
            if (alarmierungsArt == BT_EnumAlarmierungsartBasis.AlleinigerOertlicherAlarm_01)
            {
                return 3;
            }   
    
            if (alarmierungsArt == BT_EnumAlarmierungsartBasis.AlarmierungAlsFernalarm_03
                || alarmierungsArt == BT_EnumAlarmierungsartBasis.AlarmierungAlsFernalarm_04)
            {
                return 4;
            }

            if (alarmierungsArt == BT_EnumAlarmierungsartBasis.AlarmierungAlsFernalarm_05)
            {
                return 5;
            }

            // Reached when no rule matched, for example a recognised level with an alarm type not
            // listed above.
            throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(
                HausratSpezifischeMeldungsTexte.KeineUntergruppeFürSicherung, sicherungsArt.Wert, sicherheitsStufe.Wert, alarmierungsArt.Wert);
        }

        /// <summary>
        /// Bestimmt die Gruppe zu den Paket Kompakt.
        /// </summary>
        /// <returns>Die durch die Rechengrundlage festgelegte Gruppe.</returns>
        private static int BestimmeGruppeKompakt()
        {
            // Zu beachten: gültig von 01.02.2011 bis 31.01.2012 gültige Rechengrundlage
            // Statt der Entscheidungstabelle FAF/62A ist hier SZ/D3 anzuwenden.
            return 25;
        }

        /// <summary>
        /// Bestimme die Gruppe zu den Paket Komfort und die Untergruppen.
        /// </summary>
        /// <returns>Die durch die Rechengrundlage festgelegte Gruppe.</returns>
        /// <exception cref="BiPROZugriffsException">
        /// Wird geworfen, falls im Element der Wertsacheerhöhung ein verbotener Wert angegeben ist
        /// und optional wird eine Untergruppe erzeugt.
        /// </exception>
        private int BestimmeGruppeKomfort()
        {
            // No increase given means the base Komfort group 30.
            if (wertsachenErhöhung == null)
            {
                return 30;
            }

            // Zu beachten: Wert ist FAF/100B in dem BiPRO-Element 5002001 (Wertsachenerhöhung) ein Prozentswert mit Nachkommawert
            int entscheidungstabelle = Convert.ToInt32(wertsachenErhöhung, AllgemeinesPrüfungsModul.Kultur);
    
            // In der Rechengrundlage steht die Formel FAF/100B - Z/25, hier dann die Prüfung als Prüfung der Liste.
            if (!zulässigeWerte.Contains(entscheidungstabelle))
            {
                // A fractional percentage is rounded to the nearest integer with ties to even
                // first, so 42.5 becomes 42 and is rejected while 44.6 becomes 45 and passes.
                throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(
                    HausratSpezifischeMeldungsTexte.ZulässigeWerteFürWertsachenerhöhung, entscheidungstabelle, string.Join(", ", zulässigeWerte));
            }

            // The group equals the percentage, for example 40 gives group 40.
            return entscheidungstabelle;
        }

        #endregion

    }
}
