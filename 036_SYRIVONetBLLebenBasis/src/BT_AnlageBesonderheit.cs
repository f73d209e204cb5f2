using System.Collections.Generic;
using System.Linq;

using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Bipro.Tarifierung;

namespace SYRIVO.Net.BL.LebenBasis
{
    /// <summary>
    /// Besonderheit der Anlage (ETF, Nachhaltigkeit, keine) als Filter je Fondsanteil des Portfolios,
    /// wie <see cref="BT_AnlageRegion"/> für die Region.
    /// </summary>
    public class BT_AnlageBesonderheit : BT_InfoBasis
    {
        private BT_AnlageBesonderheit(string _text, BT_ST_AnlageBesonderheit? _anlageBesonderheit)
            : base(_text)
        {
            if (_anlageBesonderheit.HasValue)
            {
                // Only real features get a key; NullAuswahl keeps a null key.
                this.Schluessel = _anlageBesonderheit.ToString();
                this.AnlageBesonderheit = _anlageBesonderheit;
            }
        }

        public string Schluessel { get; set; }

        public BT_ST_AnlageBesonderheit? AnlageBesonderheit { get; set; }

        /// <summary>Schlüssel der Besonderheit des Fondsanteils an der Stelle _index, oder null.</summary>
        public static string GetSchluessel(BT_FondsPortfolio _fondsPortfolio, int _index)
        {
            BT_FondsAnteil fondsanteil = _fondsPortfolio == null ? null : _fondsPortfolio.FondsAnteil.ElementAtOrDefault(_index);
            if (fondsanteil == null || !fondsanteil.AnlageBesonderheit.HasValue)
            {
                return null;
            }
            BT_AnlageBesonderheit info = Get(fondsanteil.AnlageBesonderheit.ToString());
            return info == null ? null : info.Schluessel;
        }

        public static BT_AnlageBesonderheit Get(string _schluessel)
        {
            return Alle().FirstOrDefault(_info => _info.Schluessel == _schluessel);
        }

        /// <summary>Setzt die Besonderheit am Fondsanteil; ein unbekannter Schlüssel löscht sie.</summary>
        public static void Set(string _schluessel, BT_FondsPortfolio _fondsPortfolio, int _index)
        {
            if (_fondsPortfolio == null)
            {
                return;
            }

            BT_AnlageBesonderheit info = Get(_schluessel);
            BT_FondsAnteil fondsanteil = _fondsPortfolio.FondsAnteil.ElementAtOrDefault(_index);
            if (info == null)
            {
                // Clearing never creates a slot.
                if (fondsanteil != null)
                {
                    fondsanteil.AnlageBesonderheit = null;
                }
                return;
            }

            if (fondsanteil == null)
            {
                fondsanteil = new BT_FondsAnteil();
                _fondsPortfolio.FondsAnteil.Add(fondsanteil);
            }
            fondsanteil.AnlageBesonderheit = info.AnlageBesonderheit;
        }

        public static List<BT_AuswahlEintrag<string>> Auswahlliste(bool _mitNullauswahl)
        {
            List<BT_AuswahlEintrag<string>> list = new List<BT_AuswahlEintrag<string>>();
            // Only the empty choice is added; the features are added by the caller when funds carry them.
            if (_mitNullauswahl)
            {
                list.Add(NullAuswahl.AuswahlEintrag);
            }
            return list;
        }

        public BT_AuswahlEintrag<string> AuswahlEintrag
        {
            get { return new BT_AuswahlEintrag<string>(Schluessel, this.Text); }
        }

        public static readonly BT_AnlageBesonderheit NullAuswahl = new BT_AnlageBesonderheit(string.Empty, null);
        public static readonly BT_AnlageBesonderheit KeineBesonderheit = new BT_AnlageBesonderheit("keine Besonderheit", BT_ST_AnlageBesonderheit.Keine);
        public static readonly BT_AnlageBesonderheit ETF = new BT_AnlageBesonderheit("ETF", BT_ST_AnlageBesonderheit.ExchangeTradedFund);
        public static readonly BT_AnlageBesonderheit Nachhaltigkeit = new BT_AnlageBesonderheit("Nachhaltigkeit", BT_ST_AnlageBesonderheit.Nachhaltigkeit);

        public static IEnumerable<BT_AnlageBesonderheit> Alle()
        {
            yield return KeineBesonderheit;
            yield return ETF;
            yield return Nachhaltigkeit;
        }
    }
}
