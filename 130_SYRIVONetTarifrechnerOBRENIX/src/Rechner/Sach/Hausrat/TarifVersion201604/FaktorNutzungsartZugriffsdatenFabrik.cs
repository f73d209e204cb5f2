using System;

using SYRIVO.Net.DM.Zendelio.Sach;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Sach;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Sach.Hausrat;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Sach.Hausrat.TarifVersion201604
{
    /// <summary>
    /// Diese Klasse ermittelt die ID, Gruppe und Untergruppe für den Faktor "Nutzungsart"
    /// der Hausrat-Sparte. Sie setzt auf die Struktur BiPRO (VuNr 200) des Hausrats auf.
    /// </summary>
    /// <remarks> 
    /// OBRENIX Hausrat-Tarif
    /// Rechengrundlage Version 2004.03
    /// Bezeichnung aus der Rechengrundlage:
    /// 1009 Nutzungsart
    /// </remarks>
    internal class FaktorNutzungsartZugriffsdatenFabrik : IBeitragstabellenZugriffsdatenFabrik
    {
        #region Felder

        /// <summary>
        /// Nullable because the dwelling type is only required for permanently inhabited use; other
        /// uses never read it.
        /// </summary>
        private BT_ST_Gebaeudeeinheit? gebäudeeinheit;
        private BT_ST_Benutzung nutzungsart;

        #endregion

        #region Konstuktoren

        /// <summary>
        /// Konstruktor der Klasse FaktorNutzungsartZugriffsdatenFabrik.
        /// </summary>
        /// <param name="produktZugriff">
        /// Der Produktzugriff auf Basis BiPRO der zu verrechnenden Bedingungsstruktur.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// Wird geworfen, wenn folgendes Argument fehlt:
        ///  - produktZugriff
        /// </exception>
        public FaktorNutzungsartZugriffsdatenFabrik(BiPROZugriffProduktHausrat produktZugriff)
        {
            if (produktZugriff == null)
            {
                throw new ArgumentNullException("produktZugriff");
            }

            // Checked before Value is read, so missing use gives the tariff message and not an
            // InvalidOperationException.
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktZugriff.GetNutzungsart(), SachSpezifischeMeldungsTexte.Nutzungsart);
            nutzungsart = produktZugriff.GetNutzungsart().Value;
            // Not checked here, because holiday and vacant furnished use do not depend on the
            // dwelling type.
            gebäudeeinheit = produktZugriff.GetArtDerWohnung();
        }

        #endregion

        #region Bestimme Id, Gruppe, Untergruppe

        /// <summary>
        /// Bestimmt die ElementId der Hausrat-Sparte.
        /// Hier: 5008000.
        /// </summary>
        /// <returns>Die ElementId des Hausrats.</returns>
        public int BestimmeElementId()
        {
            return 5008000;
        }

        /// <summary>
        /// Bestimmt die Gruppe anhand der Art der Nutzung und der Gebäudeeinheiten
        /// aus der Rechengrundlage.
        /// </summary>
        /// <returns>Die durch die Rechengrundlage festgelegte Gruppe.</returns>
        public int BestimmeGruppe()
        {
            // Groups: 1 house, 2 flat, 3 vacant furnished, 4 holiday home; any other use throws.
            switch (nutzungsart)
            {
                case BT_ST_Benutzung.StaendigBewohnt:
                    return BestimmeGruppeStändigBewohnt();
                case BT_ST_Benutzung.Ferienwohnung_03:
                    return 4;
                case BT_ST_Benutzung.LeerstehendMöbliert_02:
                    return 3;
                default:
                    // The message includes the dwelling type, which may be null for uses that
                    // never required it.
                    throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(HausratSpezifischeMeldungsTexte.KeineElementIdFürGebäudeeinheitUndNutzungsart, nutzungsart, gebäudeeinheit);
            }
        }

        /// <summary>
        /// Diese Untergruppe gibt es für die Hausrat-Sparte nicht.
        /// </summary>
        /// <returns>Der Wert 0.</returns>
        public int BestimmeUntergruppe()
        {
            return 0;
        }

        /// <summary>
        /// Bestimmt die Gruppe für die Art der Nutzung STÄNDIG_BEWOHNT anhand der Gebäudeeinheit.
        /// </summary>
        /// <returns>Die durch die Rechengrundlage bestimmte Gruppe.</returns>
        private int BestimmeGruppeStändigBewohnt()
        {
            // Only this branch needs the dwelling type, so its absence is reported only for
            // permanently inhabited use.
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(gebäudeeinheit, SachSpezifischeMeldungsTexte.Gebäudeteil);

            if (gebäudeeinheit.Value == BT_ST_Gebaeudeeinheit.WohnungInMehrfamilienhaus)
            {
                return 2;
            }
            if (gebäudeeinheit.Value == BT_ST_Gebaeudeeinheit.Einfamilienhaus)
            {
                return 1;
            }

            // Permanent use in any other dwelling type has no group in the table.
            throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(HausratSpezifischeMeldungsTexte.KeineElementIdFürGebäudeeinheitUndNutzungsart, nutzungsart, gebäudeeinheit);
        }

        #endregion
    }
}
