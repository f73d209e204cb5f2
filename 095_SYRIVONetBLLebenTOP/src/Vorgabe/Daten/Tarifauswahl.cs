using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Leben;

namespace SYRIVO.Net.BL.LebenTOP.Vorgabe.Daten
{
    /// <summary>
    /// The tariff choice of the optimisation: the chosen tariffs, the attributes a tariff must
    /// carry, and the guaranteed pension increase read from the benefit presets (old-age pension
    /// and disability pension). Tariffs are calculated in the current tariff generation.
    /// </summary>
    internal class Tarifauswahl
    {
        public List<BT_TarifArt> TarifauswahlListe { get; private set; }
        public List<BT_ST_Produktattribut> Produktattribute { get; private set; }
        public List<BT_ST_WeiteresProduktAttribut> WeitereProduktattribute { get; private set; }
        public bool GarantierteRentensteigerung { get; private set; }
        public bool GarantierteRentensteigerungBuz { get; private set; }
        public decimal? Rentensteigerungssatz { get; private set; }
        public BT_EnumTarifgenerationErweitert Tarifgeneration { get; private set; }

        public Tarifauswahl(BT_BavBasis bav)
        {
            var top = bav.BavProdukt().BAV.Zusage.TarifOptimierung;
            TarifauswahlListe = top.TarifAuswahl ?? new List<BT_TarifArt>();
            Produktattribute = top.Produktattribut;
            WeitereProduktattribute = top.WeiteresProduktAttribut;
            Tarifgeneration = BT_LebenBasis.AktuelleTarifgeneration;

            // A preset increase with a rate above 0 means a guaranteed increase is wished; the
            // old-age rate wins over the disability rate.
            var alter = Steigerungssatz(top, BT_ST_Versorgungsart.Alter);
            var invaliditaet = Steigerungssatz(top, BT_ST_Versorgungsart.Berufsunfaehigkeit);
            GarantierteRentensteigerung = alter != null;
            GarantierteRentensteigerungBuz = invaliditaet != null;
            Rentensteigerungssatz = alter ?? invaliditaet;
        }

        private static decimal? Steigerungssatz(BT_TarifOptimierung top, BT_ST_Versorgungsart art)
        {
            var verlauf = top.Vorgabe.FirstOrDefault(v => v.ArtID == art && v.LeistungsErhoehung != null
                                                         && v.LeistungsErhoehung.Wert > 0);
            return verlauf == null ? null : verlauf.LeistungsErhoehung.Wert;
        }

        /// <summary>
        /// The increase is kept only where the matching benefit is wished as a pension.
        /// </summary>
        public void KorrigiereGarRentensteigerung(GewuenschteLeistungen wunsch)
        {
            GarantierteRentensteigerung = GarantierteRentensteigerung && wunsch.AblaufleistungRente;
            GarantierteRentensteigerungBuz = GarantierteRentensteigerungBuz && wunsch.InvalidenleistungRente;
        }
    }
}
