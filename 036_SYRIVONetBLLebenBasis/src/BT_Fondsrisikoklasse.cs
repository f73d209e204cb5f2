using System.Collections.Generic;
using System.Linq;

using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Bipro.Tarifierung;

namespace SYRIVO.Net.BL.LebenBasis
{
    /// <summary>
    /// Höchste Fondsrisikoklasse als Filter je Fondsanteil des Portfolios. Die Klasse ist eine Zahl;
    /// gewählt wird sie nur unter den Klassen, die Fonds der gefilterten Depots tragen.
    /// </summary>
    public class BT_Fondsrisikoklasse
    {
        private BT_Fondsrisikoklasse(int? _fondsrisikoklasse, string _text)
        {
            Fondsrisikoklasse = _fondsrisikoklasse;
            Text = _text;
        }

        public int? Fondsrisikoklasse { get; private set; }

        public string Text { get; private set; }

        public BT_AuswahlEintrag<int?> AuswahlEintrag
        {
            get { return new BT_AuswahlEintrag<int?>(Fondsrisikoklasse, Text); }
        }

        /// <summary>Fondsrisikoklasse des Fondsanteils an der Stelle _index, oder null.</summary>
        public static int? Get(BT_FondsPortfolio _fondsPortfolio, int _index)
        {
            BT_FondsAnteil fondsanteil = _fondsPortfolio == null ? null : _fondsPortfolio.FondsAnteil.ElementAtOrDefault(_index);
            return fondsanteil == null ? null : fondsanteil.Fondsrisikoklasse;
        }

        /// <summary>Setzt die Fondsrisikoklasse am Fondsanteil; null löscht sie, ohne einen Anteil anzulegen.</summary>
        public static void Set(int? _fondsrisikoklasse, BT_FondsPortfolio _fondsPortfolio, int _index)
        {
            if (_fondsPortfolio == null)
            {
                return;
            }

            BT_FondsAnteil fondsanteil = _fondsPortfolio.FondsAnteil.ElementAtOrDefault(_index);
            if (fondsanteil == null)
            {
                if (!_fondsrisikoklasse.HasValue)
                {
                    return;
                }
                fondsanteil = new BT_FondsAnteil();
                _fondsPortfolio.FondsAnteil.Add(fondsanteil);
            }
            fondsanteil.Fondsrisikoklasse = _fondsrisikoklasse;
        }

        public static List<BT_AuswahlEintrag<int?>> Auswahlliste(bool _mitNullauswahl)
        {
            List<BT_AuswahlEintrag<int?>> list = new List<BT_AuswahlEintrag<int?>>();
            // Only the empty choice is added; the classes are added by the caller when funds carry them.
            if (_mitNullauswahl)
            {
                list.Add(NullAuswahl.AuswahlEintrag);
            }
            return list;
        }

        public static readonly BT_Fondsrisikoklasse NullAuswahl = new BT_Fondsrisikoklasse(null, string.Empty);
        public static readonly BT_Fondsrisikoklasse FK3 = new BT_Fondsrisikoklasse(3, "FK 3");
        public static readonly BT_Fondsrisikoklasse FK4 = new BT_Fondsrisikoklasse(4, "FK 4");
        public static readonly BT_Fondsrisikoklasse FK5 = new BT_Fondsrisikoklasse(5, "FK 5");
        public static readonly BT_Fondsrisikoklasse FK6 = new BT_Fondsrisikoklasse(6, "FK 6");
    }
}
