/*
 * Collects calculated sales products as candidates and picks the best one. A product is kept only
 * if its first Produkt has a positive net premium for its payment mode. The choice compares each
 * kept entry with the current best through Vergleichsfunktionen under the given Vorgaben.
 */
using System.Collections.Generic;
using SYRIVO.Net.BL.LebenTOP.Vorgabe;
using SYRIVO.Net.DM.Bipro.Tarifierung;

namespace SYRIVO.Net.BL.LebenTOP.Hilfsklassen
{
    internal class TopErgebnisse
    {
        #region Private Felder

        private readonly List<BT_Verkaufsprodukt> _verkaufsprodukte;

        #endregion

        #region Konstruktoren

        public TopErgebnisse()
        {
            _verkaufsprodukte = new List<BT_Verkaufsprodukt>();
        }

        #endregion

        #region Öffentliche Methoden, Eigenschaften

        public void AddVerkaufsprodukt(BT_Verkaufsprodukt verkaufsprodukt)
        {
            // Entries are silently dropped if they are null, have no Produkt, or have a first
            // Produkt that is null or has a premium of zero or less.
            if (verkaufsprodukt != null && verkaufsprodukt.Produkt.Count > 0)
            {
                var produkt = verkaufsprodukt.Produkt[0];

                if (produkt != null && produkt.Get_NettobeitragGemaessZahlweise() > 0.0M)
                {
                    _verkaufsprodukte.Add(verkaufsprodukt);
                }
            }
        }

        public void  AddVerkaufsprodukte(List<BT_Verkaufsprodukt> verkaufsprodukte)
        {
            foreach (var verkaufsprodukt in verkaufsprodukte)
            {
                AddVerkaufsprodukt(verkaufsprodukt);
            }
        }

        public List<BT_Verkaufsprodukt> GetErgebnisseVerkaufsprodukt()
        {
            return _verkaufsprodukte;
        }

        public BT_Verkaufsprodukt LiefereBestesVerkaufsprodukt(Vorgaben vorgabe)
        {
            if (_verkaufsprodukte == null || _verkaufsprodukte.Count == 0)
            {
                return null;
            }

            // Starts from the first entry. A later entry replaces the current best only when
            // IstErstesBesserAlsZweites returns true, so otherwise earlier entries keep their
            // place.
            var bestes = _verkaufsprodukte[0];
            foreach (var v in _verkaufsprodukte)
            {
                if (Vergleichsfunktionen.IstErstesBesserAlsZweites(v, bestes, vorgabe))
                {
                    bestes = v;
                }
            }
            return bestes;
        }

        #endregion
    }
}
