using System;
using System.Linq;
using SYRIVO.Helper.Common;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.Persistenz.SQLServer;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein
{
    /// <summary>
    /// Ermittelt den Schlüssel der Konzerngesellschaft für die Tabellenzugriffe. Die Gesellschaft des
    /// Produktes wird über ihr BiPRO-Kürzel (z.B. "NRV") in der Tabelle KONZERNGESELLSCHAFT gesucht
    /// (Spalte BESCHREIBUNG); geliefert wird deren ID.
    /// </summary>
    internal class KonzerngesellschaftFabrik : IKonzerngesellschaftFabrik
    {
        private readonly string kürzel;

        /// <param name="produktdaten">Darf nicht null sein; die Konzerngesellschaft muss gesetzt sein.</param>
        public KonzerngesellschaftFabrik(BiPROZugriffProdukt produktdaten)
        {
            if (produktdaten == null)
            {
                throw new ArgumentNullException(nameof(produktdaten));
            }

            BT_ST_Konzerngesellschaft? konzerngesellschaft = produktdaten.GetKonzerngesellschaft();
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(konzerngesellschaft, AllgemeineMeldungstexte.Konzerngesellschaft);
            kürzel = EnumUtility.ConvertToEnumString(konzerngesellschaft.Value);
        }

        public int BestimmeKonzerngesellschaft()
        {
            using (var tarifrechnerDB = new TarifrechnerOBRENIXEntitäten())
            {
                KONZERNGESELLSCHAFT eintrag = tarifrechnerDB.KONZERNGESELLSCHAFT.FirstOrDefault(k => k.BESCHREIBUNG == kürzel);
                if (eintrag == null)
                {
                    throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(AllgemeineMeldungstexte.FehlendeInformationInBiPROModell,
                        AllgemeineMeldungstexte.Konzerngesellschaft + " " + kürzel);
                }
                return eintrag.ID;
            }
        }
    }
}
