/*
 * Finds the best sales product for one tariff under its Vorgaben. BerechneTarif builds default
 * data and returns null when broken insurance-year terms are requested but not allowed. Otherwise,
 * for each allowed surplus use of the main insurance, it stores that use in the tariff properties
 * and lets the tariff calculate every supplementary-insurance combination. Each result is copied
 * into a TopErgebnisse collector, which finally picks the best. _leben is rebuilt and replaced
 * along the way, so the instance carries state through a call.
 */
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.LebenTOP.Hilfsklassen;
using SYRIVO.Net.BL.LebenTOP.Tarife.Tarifgruppen;
using SYRIVO.Net.BL.LebenTOP.Vorgabe;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.LebenTOP.ZVKombos.ZvKombinationen;
using SYRIVO.Net.BL.LebenTOP.ZVKombos;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Leben;

namespace SYRIVO.Net.BL.LebenTOP.Tarife.Basis
{
    internal class TarifRechner
    {
        #region Private Felder

        private readonly ITarif _tarif;
        private readonly Vorgaben _vorgabe;

        private BT_Leben _leben;
        private TopErgebnisse _tempErgebnisse;

        #endregion

        #region Konstruktoren

        public TarifRechner(ITarif tarif)
        {
            _tarif = tarif;
            _vorgabe = tarif.Properties.Vorgabe;
        }

        #endregion

        #region Öffentliche Methoden, Eigenschaften

        public BT_Verkaufsprodukt BerechneTarif()
        {
            // A fresh collector per call keeps results of earlier BerechneTarif calls out of the
            // comparison.
            _tempErgebnisse = new TopErgebnisse();

            _leben = BelegeDatenDefault();

            //Wenn in EU 2012 keine gebrochen Beträge für RDL-Laufzeit zulässig sind, dies hier prüfen
            var gebrochenesVersicherungsjahr = new BT_GebrochenesVersicherungsjahr(_leben.LebenProdukt,
                                                                                   _leben.TarifBegrenzungen,
                                                                                   _leben.AktuellerBenutzer,
                                                                                   _leben.PartnerListe,
                                                                                   _leben.GetModul(_leben.TAA));

            if (_vorgabe.Optimierungseigenschaften.AblaufDerRueckdeckung ==
                BT_ST_AblaufRueckdeckung.gebrocheneLaufzeitenMoeglichAblaufDerRueckdeckung)
            {
                if (gebrochenesVersicherungsjahr.Erlaubt == false)
                {
                    return null;
                }
            }

            var zvHvKombos = new ErlaubteKombinationen();

            // The surplus use must be stored before BerechneTarifMitUeberschussverwendung rebuilds
            // the default data, because Tarifbelegung reads this property when it sets the main
            // insurance.
            foreach (var eintrag in zvHvKombos.ErlaubteUeberschussverwendungHv(_leben, _vorgabe.Daten))
            {
                //Wichtig für Epoc-Ergebnis
                _tarif.Properties.TempUeberschussVerwendung = eintrag;
                BerechneTarifMitUeberschussverwendung();
            }
            // Null when no combination produced a product with a positive net premium.
            return _tempErgebnisse.LiefereBestesVerkaufsprodukt(_vorgabe);
        }

        #endregion

        #region Private Methoden, Eigenschaften

        private void BerechneTarifMitUeberschussverwendung()
        {
            // Rebuilding the defaults makes each surplus use start from fresh data instead of from
            // the last combination's result.
            _leben = BelegeDatenDefault();

            var zvHvKombos = new ZusatzVsKombinationen(_leben, _vorgabe);

            foreach (IZvKombination kombo in zvHvKombos.GetKombis())
            {
                // A null result is allowed; BestueckeTempErgebnisse then adds nothing.
                _leben = _tarif.BerechneKombo(kombo);
                BestueckeTempErgebnisse();
            }
        }

        private BT_Leben BelegeDatenDefault()
        {
            return _tarif.BelegeDatenDefault();
        }

        private void BestueckeTempErgebnisse()
        {

            if (_leben == null || _leben.VerkaufsProdukt == null)
            {
                return;
            }

            // TopErgebnisse keeps the reference it gets, so the copy keeps each stored result
            // apart from the product held by _leben.
            var ergebnis = (BT_Verkaufsprodukt)_leben.VerkaufsProdukt.Clone(); //Deep-Copy wichtig!
            _tempErgebnisse.AddVerkaufsprodukt(ergebnis);
        }
        #endregion
    }
}
