/*
 * Runs a tariff optimisation for a TAA and attaches the best products to its BAV commitment. Each
 * run builds the requirements from the input and the current user, then computes every tariff in a
 * generated list. It adds fallback passes when the death-benefit route applies or nothing was
 * found, then ranks all products and stores up to five as ranked results. _vorgabe is replaced on
 * each run, and the fallback passes change it temporarily. _ergebnisse and
 * _ergebnisVerkaufsprodukte are created once per instance, and Optimiere does not reset them.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.LebenTOP.Hilfsklassen;
using SYRIVO.Net.BL.LebenTOP.Tarife.Tarifauswahl;
using SYRIVO.Net.BL.LebenTOP.Tarife.Tarifgruppen;
using SYRIVO.Net.BL.LebenTOP.Vorgabe;
using SYRIVO.Net.BL.VersorgungBasis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Zendelio.Leben;

namespace SYRIVO.Net.BL.LebenTOP
{
    public class Optimierungsmodul
    {
        /// <summary>
        /// Set at the start of each Optimiere run; every calculation method below reads it, so none
        /// of them may be called before that.
        /// </summary>
        private Vorgaben _vorgabe;
        private readonly TopErgebnisse _ergebnisse;
        private readonly List<BT_Verkaufsprodukt> _ergebnisVerkaufsprodukte;
        /// <summary>
        /// Chooses between Parallel.ForEach and a plain loop in AufrufTarifberechnung.
        /// </summary>
        private readonly bool _parallel;

        // constructor with optional parameter parallel
        public Optimierungsmodul(bool parallel = true)
        {
            _parallel = parallel;
            _ergebnisse = new TopErgebnisse();
            _ergebnisVerkaufsprodukte = new List<BT_Verkaufsprodukt>();
        }

        /// <summary>
        /// Wraps the TAA in a BAV base object so the private overload can read the requirements and
        /// receive the results.
        /// </summary>
        public List<string> Optimiere(BT_TAA taa, IBT_Benutzer aktuellerBenutzer)
        {
            var bav = new BavBasis.BT_BavBasis(taa);
            return Optimiere(bav, aktuellerBenutzer);
        }

        private List<string> Optimiere(BavBasis.BT_BavBasis bav, IBT_Benutzer aktuellerBenutzer)
        {
            // Cleared first so that messages from an earlier run are not returned with this one.
            Fehlermeldungen.LoescheMeldungen();
            _vorgabe = new Vorgaben(bav, aktuellerBenutzer);

            // Order matters: sorting needs the results of all passes, and filling needs the sorted
            // list.
            BerechneTarife();
            SortiereErgebnisse();
            BefuelleTopErgebnisse(bav);

            return Fehlermeldungen.GetMeldungen();
        }

        private void BerechneTarife()
        {
            // Tariflist Hauptterminal gennerieren und je Tarif berechnen
            List<ITarif> tarifListe = TariflistenFactory.ErzeugeListe(_vorgabe);
            // When the factory finds no tariff for the wishes as given, one retry is made with a
            // corrected maturity wish.
            if (tarifListe.Count == 0)
            {
                tarifListe = KorrigiereTarifListe();
            }

            if (tarifListe.Count == 0)
            {
                // Sorting and filling still run afterwards, but only on results this instance
                // already holds.
                Fehlermeldungen.AddMeldung("Keine passenden Tarife ausgewählt.");
                return;
            }

            // The first pass always runs; each of the three following passes checks its own
            // condition and adds to the same _ergebnisse, so products from every pass compete in
            // the ranking.
            AufrufTarifberechnung(tarifListe);
            AufrufTarifberechnungOhneTodeswunsch(tarifListe);
            AufrufTarifberechnungOhneTodeswunschFallsKeinErgebnis(tarifListe);
            AufrufBerechnungMitAblaufwunschFallsKeinErgebnis();
        }

        private List<ITarif> KorrigiereTarifListe()
        {
            var tarifListe = new List<ITarif>();
            // Only applies when no maturity benefit is wished and the route is by premium;
            // otherwise an empty list is returned. The maturity wish of 1 set here stays in
            // _vorgabe for the rest of the run.
            if (!_vorgabe.Wunsch.Ablaufleistung && _vorgabe.Optimierungseigenschaften.Optimierungsweg == BT_ST_AusfinanzierungArt.beitrag)
            {
                _vorgabe.SetzeAblaufwunsch(1M);
                tarifListe = TariflistenFactory.ErzeugeListe(_vorgabe);
            }
            return tarifListe;
        }

        private void AufrufTarifberechnung(IEnumerable<ITarif> tarifListe)
        {
            // Tarifberechnung
            if (_parallel)
            {
                // Tarifberechnung parallel
                var tarifAusfuehrung = Parallel.ForEach<ITarif, List<BT_Verkaufsprodukt>>(tarifListe,
                    () => new List<BT_Verkaufsprodukt>(), (tarif, loop, vp) =>
                    {
                        vp.Add(tarif.BerechneTarif());
                        return vp;
                    },
                    (finalResult) =>
                    {
                        _ergebnisse.AddVerkaufsprodukte(finalResult);
                    }
                );
                // Parallel.ForEach returns only after all iterations and localFinally calls have
                // finished, so every result is already in _ergebnisse here.
                return;
            }

            // Tarifberechnung einzel
            foreach (ITarif tarif in tarifListe)
            {
                var verkaufsprodukt = tarif.BerechneTarif();
                _ergebnisse.AddVerkaufsprodukt(verkaufsprodukt);
            }
        }

        /// <summary>
        /// Extra pass for the death-benefit route when both a death and a maturity benefit are
        /// wished: it computes again without the death wish, then restores it, so both variants are
        /// ranked together.
        /// </summary>
        private void AufrufTarifberechnungOhneTodeswunsch(IEnumerable<ITarif> tarifListe)
        {
            // Tarifberechnung ohne Todeswunsch
            if (_vorgabe.Optimierungseigenschaften.Optimierungsweg == BT_ST_AusfinanzierungArt.Tod
                && _vorgabe.Wunsch.Todesfallleistung
                && _vorgabe.Wunsch.Ablaufleistung)
            {
                _vorgabe.LoescheTodeswunsch();
                AufrufTarifberechnung(tarifListe);
                _vorgabe.BestueckeTodeswunsch();
            }
        }

        /// <summary>
        /// Fallback for the death-benefit route with a maturity wish when no pass produced
        /// anything. The route switch to all benefits is not undone. Three passes follow, without
        /// the death wish, without the BU wish, and without both. All three run even if the first
        /// one finds products, and each restores the wishes it removed.
        /// </summary>
        private void AufrufTarifberechnungOhneTodeswunschFallsKeinErgebnis(IEnumerable<ITarif> tarifListe)
        {
            //Aufruf falls kein Ergebnis herausgekommen ist
            if (_vorgabe.Optimierungseigenschaften.Optimierungsweg == BT_ST_AusfinanzierungArt.Tod
                && _vorgabe.Wunsch.Ablaufleistung
                && _ergebnisse.GetErgebnisseVerkaufsprodukt().Count == 0)
            {
                _vorgabe.AendereOptimierungswegInAlleLeistungen();
                _vorgabe.LoescheTodeswunsch();
                AufrufTarifberechnung(tarifListe);
                _vorgabe.BestueckeTodeswunsch();

                _vorgabe.LoescheBuWunsch();
                AufrufTarifberechnung(tarifListe);
                _vorgabe.BestueckeBuWunsch();

                //Berechnung ohne todes- und Buwunsch
                _vorgabe.LoescheTodeswunsch();
                _vorgabe.LoescheBuWunsch();
                AufrufTarifberechnung(tarifListe);
                _vorgabe.BestueckeTodeswunsch();
                _vorgabe.BestueckeBuWunsch();
            }
        }

        /// <summary>
        /// Last resort when still empty: KorrigiereTarifListe returns an empty list unless its
        /// premium-route condition holds, and in that case the call computes nothing.
        /// </summary>
        private void AufrufBerechnungMitAblaufwunschFallsKeinErgebnis()
        {
            //Aufruf falls kein Ergebnis herausgekommen ist
            if (_ergebnisse.GetErgebnisseVerkaufsprodukt().Count == 0)
            {
                var tarifListe = KorrigiereTarifListe();
                AufrufTarifberechnung(tarifListe);
            }
        }

        /// <summary>
        /// Insertion sort: each new product moves past entries that are better than it and is
        /// inserted after the last such entry. Example: with [A, B] sorted and new C, if A beats C
        /// but B does not, the loop breaks at i = 1, index is 1, and the list becomes [A, C, B].
        /// </summary>
        private void SortiereErgebnisse()
        {
            // Ergebisse sortieren
            foreach (var vp in _ergebnisse.GetErgebnisseVerkaufsprodukt())
            {
                var index = 0;
                for (int i = 0; i < _ergebnisVerkaufsprodukte.Count; i++)
                {
                    if (!Vergleichsfunktionen.IstErstesBesserAlsZweites(_ergebnisVerkaufsprodukte[i], vp, _vorgabe))
                    {
                        break;
                    }
                    index = i + 1;
                }
                _ergebnisVerkaufsprodukte.Insert(index, vp);
            }
        }

        private void BefuelleTopErgebnisse(BavBasis.BT_BavBasis bav)
        {
            // A null BAV is replaced by a fresh one, so the results are attached to an object the
            // caller never sees.
            if (bav == null)
            {
                bav = new BavBasis.BT_BavBasis();
            }

            // Missing containers are created so the code below never meets null. The new BAV,
            // Zusage and TarifOptimierung objects are attached to the product.
            var bavProdukt = bav.BavProdukt() ?? new SYRIVO.Net.DM.Bipro.Leben.BT_Produkt();
            if (bavProdukt.BAV == null)
            {
                bavProdukt.BAV = new BT_BAV();
            }
            var zusage = bavProdukt.BAV.Zusage ?? (bavProdukt.BAV.Zusage = new BT_Zusage());
            var to = zusage.TarifOptimierung ?? (zusage.TarifOptimierung = new BT_TarifOptimierung());

            // Ergebnis bestücken
            for (int i = 0; i < System.Math.Min(_ergebnisVerkaufsprodukte.Count,5);i++)
            {
                // Assumes every ranked product has at least one entry in Produkt.
                var hauptProdukt = _ergebnisVerkaufsprodukte[i].Produkt[0];
                decimal? beitrag = 0;
                if (hauptProdukt != null)
                {
                    beitrag = hauptProdukt.Get_NettobeitragGemaessZahlweise();
                }

                if (beitrag == 0)
                {
                    break;
                }

                // Ranks are 1-based and follow the sorted order.
                var result = BestueckeTopErgebnis(_ergebnisVerkaufsprodukte[i], i + 1);
                to.Ergebnis.Add(result);
            }
        }

        private static BT_TopErgebnis BestueckeTopErgebnis(BT_Verkaufsprodukt ergebnisVerkaufsprodukt, int rang)
        {
            // The same new GUID is written to the result and to the product, which links the two
            // by ID.
            var verkaufsproduktId = System.Guid.NewGuid().ToString();
            var result = new BT_TopErgebnis
            {
                Verkaufsprodukt = ergebnisVerkaufsprodukt,
                VerkaufsproduktID = verkaufsproduktId,
                Rang = rang
            };
            ergebnisVerkaufsprodukt.ID = verkaufsproduktId;
            return result;
        }
    }
}
