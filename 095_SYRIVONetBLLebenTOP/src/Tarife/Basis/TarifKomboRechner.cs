/*
 * Calculates one tariff with one supplementary combination and returns the resulting BT_Leben, or
 * null when any step fails. BerechneKombo first calculates with default data, and only if that
 * produces no messages does it run the simplex-based recalculation. The recalculation sets
 * promille rates, writes the simplex result into the tariff properties, builds new data from them
 * and calculates again. FondsRente tariffs run the recalculation a second time, starting from the
 * properties the first run left. _leben is replaced by each build step, and messages from a failed
 * calculation are added to Fehlermeldungen with a prefix naming the tariff.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.LebenTOP.Hilfsklassen;
using SYRIVO.Net.BL.LebenTOP.SimplexAlgorithmus;
using SYRIVO.Net.BL.LebenTOP.Tarife.Tarifgruppen;
using SYRIVO.Net.BL.LebenTOP.ZVKombos.ZvKombinationen;
using SYRIVO.Net.Global.Meldung;

namespace SYRIVO.Net.BL.LebenTOP.Tarife.Basis
{
    internal class TarifKomboRechner
    {
        #region Attrbute & Konstruktor

        private readonly ITarif _tarif;

        private readonly IZvKombination _zvKombo;

        public TarifKomboRechner(ITarif tarif, IZvKombination zvKombo)
        {
            _tarif = tarif;
            _zvKombo = zvKombo;
        }

        private BT_Leben _leben;

        #endregion

        public BT_Leben BerechneKombo()
        {
            if(!BerechneDefault())
            {
                return null;
            }

            if (!VersucheNeuZuBerechnen())
            {
                return null;
            }

            if (_tarif is FondsRente && !VersucheNeuZuBerechnen())
            {
                return null;
            }

            return _leben;
        }

        private bool BerechneDefault()
        {
            BestueckeLebenKomboDefault();

            var rueckgabe = false;

            var meldungen = _leben.RechneAngebot();

            // Any message from the default calculation counts as failure, so the messages are
            // reported and no recalculation is tried.
            if (meldungen == null ||  meldungen.Count() == 0 )
            {
                rueckgabe = true;
            }
            else
            {
                 AddMeldungen(meldungen);
            }


            return rueckgabe;
        }

        private void BestueckeLebenKomboDefault()
        {
            _leben = BelegeDatenDefault();

            _zvKombo.BelegeZvDatenDefault(_leben);
        }

        private bool VersucheNeuZuBerechnen()
        {
            // Exceptions from the simplex, the property writing or the offer calculation,
            // including the one thrown for a zero sum, become a plain false with no message added.
            try
            {
                return BerechneNeu() ;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private bool BerechneNeu()
        {
            BelegePromillesaetze();
            var simplex = new Simplex(_tarif, _zvKombo);
            var simplexErgebnis = simplex.Rechne();

            if (!simplexErgebnis.LoesungExistiert)
            {
                return false;
            }

            BestueckeTarifMitSimplexErgebnis(simplexErgebnis);

            BestueckeLebenKomboNeu();

            return AufrufLebenRechnung();
        }

        private bool AufrufLebenRechnung()
        {
            bool rueckgabe = false;

            var meldungen = _leben.RechneAngebot();

            // Unlike the default run, exactly one message whose text begins with "Der Vorgabewert
            // m" is tolerated, while two messages or one other message mean failure.
            if (meldungen == null || meldungen.Count() == 0 || 
                (meldungen.Count() == 1 && meldungen.First().Text.StartsWith("Der Vorgabewert m")))
            {
                rueckgabe = true;
            }
            else
            {
                AddMeldungen(meldungen);
            }

            return rueckgabe;
        }


        #region private Berechungsmethoden

        private void BestueckeLebenKomboNeu()
        {
            _leben = BelegeDatenNeu();

            _zvKombo.BelegeZvDatenNeu(_leben, _tarif.Properties.ProzentZvs);
        }

        private void BelegePromillesaetze()
        {
            var promillesaetze = new Promillesaetze(_tarif, _zvKombo);
            promillesaetze.BelegeSaetze();

            _tarif.Properties.Promillesaetze = promillesaetze;
        }

        private void BestueckeTarifMitSimplexErgebnis(SimplexErgebnis simplexErgebnis)
        {
            // Mue and Gamma are read with indices 1 to Om. For each index whose Mue is exactly
            // one, Gamma[index + 1, 1], rounded to a whole number, becomes the sum. With several
            // matches the last one wins, and with none the earlier value stays.
            for (var groesseOmega = 1; groesseOmega <= simplexErgebnis.Om; groesseOmega++)
            {
                if (simplexErgebnis.Mue[groesseOmega] == Decimal.One)
                {
                    _tarif.Properties.TempVersicherungssumme = Math.Round(simplexErgebnis.Gamma[groesseOmega + 1, 1]);
                }
            }

            // A zero sum is rejected by throwing, which VersucheNeuZuBerechnen turns into false.
            if (_tarif.Properties.TempVersicherungssumme == 0)
            {
                throw new Exception();
            }

            _zvKombo.TempErgebnisseAusSimplexAlgoInTarifSchreiben(_tarif, simplexErgebnis);
        }

        #endregion

        #region Methoden

        private BT_Leben BelegeDatenDefault()
        {
            return _tarif.BelegeDatenDefault();
        }

        private BT_Leben BelegeDatenNeu()
        {
            return _tarif.BelegeDatenNeu(_zvKombo);
        }

        #endregion
        private void AddMeldungen(IEnumerable<IBT_Meldung> meldungen)
        {
            foreach (var meldung in meldungen)
            {
                // Each message is prefixed with the description, then any stage, then the
                // surplus-use value and " + BUZ", followed by a colon and the text. KonzeptRente
                // shows its stage only when it is not 0.
                var x1 = _tarif.Properties.Bezeichnung + " ";

                if (_tarif is KonvKapital)
                {
                    x1 += (_tarif as KonvKapital).GetStufe() + " ";
                }

                if (_tarif is KonzeptKapital)
                {
                    x1 += (_tarif as KonzeptKapital).GetStufe() + " ";
                }

                if (_tarif is KonzeptRente && (_tarif as KonzeptRente).GetStufe() != 0)
                {
                    x1 += (_tarif as KonzeptRente).GetStufe() + " ";
                }

                x1 += _tarif.Properties.TempUeberschussVerwendung.Wert;

                if (_zvKombo.Buz)
                {
                    x1 += " + BUZ";
                }

                Fehlermeldungen.AddMeldung(x1 + ": " + meldung.Text);
            }
        }
    }
}
