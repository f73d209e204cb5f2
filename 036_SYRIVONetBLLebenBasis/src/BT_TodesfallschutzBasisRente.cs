/*
 * Offers, resolves and stores a Todesfallschutz option for a Basisrente product. Each option is a
 * display text plus a set of BT_ST_Produktattribut values, built fresh on every property access.
 * Alle fixes which options exist for a product and in what order. Liste narrows these down to what
 * the product type and the current user's tariffs and rights allow. Create turns a key or a sales
 * product back into an option, and FuelleBipro resolves a key against the basic-pension product
 * and writes the option's attributes through its main insurance.
 */
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.LebenBasis
{
    public class BT_TodesfallschutzBasisRente : BT_ProduktAttributInfo
    {
        private BT_TodesfallschutzBasisRente(string _text, IEnumerable<BT_ST_Produktattribut> _produktAttribute)
            : base(_text, _produktAttribute)
        {
        }

        /* -- Infos -- */
        #region Infos

        public static BT_TodesfallschutzBasisRente Keiner
        {
            // Keiner passes null attributes, so it carries no product attribute.
            get { return new BT_TodesfallschutzBasisRente("keiner", null); }
        }

        public static BT_TodesfallschutzBasisRente BeitragsRueckgewaehrUndRentengarantiezeit
        {
            get
            {
                // This option and VertragswertUndRentengarantiezeit carry the same attribute pair,
                // so where a check cannot tell them apart, the order from Alle decides which one
                // is picked.
                return new BT_TodesfallschutzBasisRente("Beitragsrückgewähr und Rentengarantiezeit"
                    , new[] { BT_ST_Produktattribut.Versorgungswert, BT_ST_Produktattribut.GarantiebetragLvsProRente });
            }
        }

        public static BT_TodesfallschutzBasisRente VertragswertUndRentengarantiezeit
        {
            get
            {
                return new BT_TodesfallschutzBasisRente("Vertragswert und Rentengarantiezeit"
                    , new[] { BT_ST_Produktattribut.Versorgungswert, BT_ST_Produktattribut.GarantiebetragLvsProRente });
            }
        }

        public static BT_TodesfallschutzBasisRente VertragswertUndVertragswertRentenbeginnAbzglGeleisteterRenten
        {
            get
            {
                return new BT_TodesfallschutzBasisRente("Vertragswert und Vertragswert zu Rentenbeginn abzüglich geleisteter Renten"
                    , new[] { BT_ST_Produktattribut.Versorgungswert });
            }
        }

        public static BT_TodesfallschutzBasisRente NurRgz
        {
            get { return new BT_TodesfallschutzBasisRente("RGZ", new[] { BT_ST_Produktattribut.GarantiebetragLvsProRente }); }
        }

        #endregion Infos

        /* -- Methoden -- */
        #region Methoden

        #region Public

        public static BT_TodesfallschutzBasisRente Create(string _tarifSchluessel, BT_Produkt _basisRenteProdukt)
        {
            // Blank keys return null at once; a null product also gives null, because Alle then
            // yields nothing.
            if (string.IsNullOrWhiteSpace(_tarifSchluessel))
            {
                return null;
            }
            return BT_TodesfallschutzBasisRente.Alle(_basisRenteProdukt).FirstOrDefault(_info => _info.Schluessel == _tarifSchluessel);
        }

        public static BT_TodesfallschutzBasisRente Create(BT_Verkaufsprodukt _vkProdukt)
        {
            if (_vkProdukt == null || !_vkProdukt.Produkt.Any())
            {
                return null;
            }
            // Unlike FuelleBipro, this takes the first life product from GetLebenProdukte rather
            // than searching for one that holds a basic pension.
            List<BT_Produkt> lebenProdukte = _vkProdukt.GetLebenProdukte();
            if (lebenProdukte == null)
            {
                return null;
            }
            BT_Produkt basisRenteProdukt = lebenProdukte.FirstOrDefault();
            if (basisRenteProdukt == null)
            {
                return null;
            }

            BT_Elementarprodukt basisRenteHv = basisRenteProdukt.GetHauptVersicherung();

            // Picks the first option, in Alle's order, for which the base Equals overload returns
            // true when given all of the product's options and the main insurance. Alle is built
            // again for that argument on each candidate.
            return BT_TodesfallschutzBasisRente.Alle(basisRenteProdukt).FirstOrDefault(_info => _info.Equals(BT_TodesfallschutzBasisRente.Alle(basisRenteProdukt), basisRenteHv));
        }

        private static void Produkte(BT_Verkaufsprodukt _vkProd, out BT_Produkt _basisRenteProdukt, out BT_Elementarprodukt _basisRenteHv)
        {
            // Takes the first product that has a BT_Rente element product reporting IstBasisRente,
            // together with its main insurance; both outputs are null when no such product exists.
            var alleLebenProdukte = _vkProd.Produkt.OfType<BT_Produkt>().ToList();
            _basisRenteProdukt = alleLebenProdukte.FirstOrDefault(
                _prod => _prod.Elementarprodukt.Exists(
                    _elProd => _elProd is BT_Rente && ((BT_Rente)_elProd).IstBasisRente()));

            if (_basisRenteProdukt != null)
            {
                _basisRenteHv = _basisRenteProdukt.GetHauptVersicherung();
            }
            else
            {
                _basisRenteHv = null;
            }
        }

        public static void FuelleBipro(string _schluessel, BT_Verkaufsprodukt _vkProdukt)
        {
            BT_Produkt basisRenteProdukt;
            BT_Elementarprodukt basisRenteHv;

            if (_vkProdukt == null)
            {
                return;
            }
            Produkte(_vkProdukt, out basisRenteProdukt, out basisRenteHv);

            // With no basic-pension product, Alle(null) is empty, so this gives null and nothing
            // is written.
            var tdSchutzBasisRente =
                BT_TodesfallschutzBasisRente.Create(_schluessel, basisRenteProdukt);

            if (tdSchutzBasisRente != null && _vkProdukt.Produkt.Any())
            {
                // Writes the chosen option's attributes through the main insurance, passing the
                // product's full option list to the base method as well.
                tdSchutzBasisRente.FuelleBiproProduktAttribut(BT_TodesfallschutzBasisRente.Alle(basisRenteProdukt), basisRenteHv);

                var rente = basisRenteHv as BT_Rente;
                // Only after a successful write: a pension main insurance without a survivor
                // pension has its Hinterbliebenenversorgung set to null.
                if(rente != null && !rente.HatHinterbliebenenrente())
                {
                    rente.Hinterbliebenenversorgung = null;
                }
            }
        }

        public static IEnumerable<BT_AuswahlEintrag<string>> Liste(BT_Produkt _lebenProdukt, IBT_Benutzer _aktuellerBenutzer = null)
        {
            var hauptVersicherung = _lebenProdukt.GetHauptVersicherung();
            var ddd = new List<BT_AuswahlEintrag<string>>();
            // Becomes true when the user holds the tariff
            // L_KeinBeitragsRueckgewaehrUndRentengarantiezeit; with no user it stays false, which
            // lets the Rentengarantiezeit options below through.
            bool aktuellerBenutzerHatBgRente = false;
            if (_aktuellerBenutzer != null)
            {
                aktuellerBenutzerHatBgRente = _aktuellerBenutzer.IstTarifVorhanden(BT_Tarifezugriff.L_KeinBeitragsRueckgewaehrUndRentengarantiezeit);
            }

            // Vorteilsrente and DAX pensions return early, so neither ever gets Keiner. A
            // Vorteilsrente gets exactly one option, and a DAX pension gets one or none.
            if (hauptVersicherung.IstVorteilsRente())
            {
                ddd.Add(BT_TodesfallschutzBasisRente.VertragswertUndVertragswertRentenbeginnAbzglGeleisteterRenten.AuswahlEintrag());

                return ddd;
            }
            if (hauptVersicherung.IstDaxRente())
            {
                if (!aktuellerBenutzerHatBgRente)
                {
                    ddd.Add(BT_TodesfallschutzBasisRente.BeitragsRueckgewaehrUndRentengarantiezeit.AuswahlEintrag());
                }

                return ddd;
            }
            // An NLV product whose main insurance is neither conventional nor fund-linked gets
            // nothing from this block, and immediate-start pensions get neither Rentengarantiezeit
            // option.
            if (hauptVersicherung.IstFondsgebunden() || _lebenProdukt.IstNlv())
            {
                if (!hauptVersicherung.IstSofortbeginnend() && !aktuellerBenutzerHatBgRente)
                {
                    if (hauptVersicherung.IstKonventionell())
                    {
                        ddd.Add(BT_TodesfallschutzBasisRente.BeitragsRueckgewaehrUndRentengarantiezeit.AuswahlEintrag());
                    }
                    else if (hauptVersicherung.IstFondsgebunden())
                    {
                        ddd.Add(BT_TodesfallschutzBasisRente.VertragswertUndRentengarantiezeit.AuswahlEintrag());
                    }
                }
            }
            // Keiner needs a user, so with a null user it is never offered. It is also withheld
            // for immediate-start pensions, users with the L_HonorartarifeErlaubt right,
            // InvestGarant with L_KeinNFRxx78S, conventional main insurances and the
            // FondsgebundeneBasisRente product line.
            if (_aktuellerBenutzer != null && !_aktuellerBenutzer.IstTarifVorhanden(BT_Tarifezugriff.L_KeinHinterbliebenenschutzInfoBasisRenteKeiner))
            {
                if (!hauptVersicherung.IstSofortbeginnend() && !_aktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.L_HonorartarifeErlaubt))
                {
                    if (!(hauptVersicherung.IstInvestGarant() && _aktuellerBenutzer.IstTarifVorhanden(BT_Tarifezugriff.L_KeinNFRxx78S)))
                    {
                        // Bei  FBR soll der Zusatz Todesfallschutz nur bei Produkt "VIP-Paket Rürup" immer erscheinen
                        bool produktVipPaket = false;
                        // A product line that cannot be determined leaves produktVipPaket false.
                        var lebenProduktLinie = BT_ProduktlinieInfo.Create(_lebenProdukt);
                        if (lebenProduktLinie != null && lebenProduktLinie.Schluessel == BT_ProduktlinieInfo.FondsgebundeneBasisRente.Schluessel)
                        {
                            produktVipPaket = true;
                        }
                        if (!hauptVersicherung.IstKonventionell() && !produktVipPaket)
                        {
                            ddd.Add(BT_TodesfallschutzBasisRente.Keiner.AuswahlEintrag());
                        }
                    }
                }
            }
            // NurRgz is never added here, although Alle includes it so it can still be resolved by
            // key; the list can also come back empty.
            return ddd;
        }

        /// <summary>
        /// Runs lazily: GetHauptVersicherung is called only once enumeration passes the first
        /// option, so a FirstOrDefault that matches that option never touches the main insurance.
        /// </summary>
        public static IEnumerable<BT_TodesfallschutzBasisRente> Alle(BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt == null)
            {
                yield break;
            }

            yield return BT_TodesfallschutzBasisRente.VertragswertUndVertragswertRentenbeginnAbzglGeleisteterRenten;

            var hauptVersicherung = _lebenProdukt.GetHauptVersicherung();

            // Fund-linked main insurances list the Vertragswert option first and conventional ones
            // the Beitragsrückgewähr option first. A main insurance that is neither gets neither
            // option, so it yields three options in all.
            if (hauptVersicherung.IstFondsgebunden())
            {
                yield return BT_TodesfallschutzBasisRente.VertragswertUndRentengarantiezeit;
                yield return BT_TodesfallschutzBasisRente.BeitragsRueckgewaehrUndRentengarantiezeit;
            }
            else if (hauptVersicherung.IstKonventionell())
            {
                yield return BT_TodesfallschutzBasisRente.BeitragsRueckgewaehrUndRentengarantiezeit;
                yield return BT_TodesfallschutzBasisRente.VertragswertUndRentengarantiezeit;
            }
            
            // Keiner and NurRgz are yielded for every non-null product.
            yield return BT_TodesfallschutzBasisRente.Keiner;
            
            yield return BT_TodesfallschutzBasisRente.NurRgz;
        }
        #endregion
        #endregion
    }
}
