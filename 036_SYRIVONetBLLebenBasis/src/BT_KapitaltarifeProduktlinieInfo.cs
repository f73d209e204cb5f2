/*
 * Describes the three capital life insurance product lines (conventional, fund-linked,
 * capital-forming fund-linked) plus a reset choice, and connects them to the main insurance of a
 * product. Liste offers the lines allowed for the current user and product. Create finds the line
 * that matches a key or an existing product. FuelleBipro writes a chosen key back onto the
 * product, converting the main insurance to a capital-forming insurance first if necessary.
 */
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;


namespace SYRIVO.Net.BL.LebenBasis
{
    /// <summary>
    /// Each instance pairs the attribute set held by the base class with a product group and the
    /// name of the type the main insurance must have.
    /// </summary>
    public class BT_KapitaltarifeProduktlinieInfo : BT_ProduktAttributInfo
    {
        public BT_ST_Produktgruppe ProduktGruppe { get; set; }
        public string TypDerHV { get; set; }

        private BT_KapitaltarifeProduktlinieInfo(string _text, IEnumerable<BT_ST_Produktattribut> _produktAttribute, IEnumerable<BT_ST_WeiteresProduktAttribut> _weitereProduktAttribute, BT_ST_Produktgruppe _produktGruppe, string _typDerHV)
            : base(_text, _produktAttribute, _weitereProduktAttribute)
        {
            ProduktGruppe = _produktGruppe;
            TypDerHV = _typDerHV;
        }

        /// <summary>
        /// Marker compared against TypDerHV, so that FuelleBipro knows the main insurance has to be
        /// a BT_KapitalbildendeVersicherung.
        /// </summary>
        private static string KapitalbildendeVersicherung = "KapitalbildendeVersicherung";

        /// <summary>
        /// Every get builds a new instance, so two reads are never the same reference; the code
        /// compares instances through Schluessel instead.
        /// </summary>
        public static BT_KapitaltarifeProduktlinieInfo KapitalversicherungKonventionell 
        {
            get
            {
                return new BT_KapitaltarifeProduktlinieInfo("Konventionell",
                    new[] { BT_ST_Produktattribut.Regelung_84a_VVG }, 
                    null,
                    BT_ST_Produktgruppe.Ungebunden,
                    KapitalbildendeVersicherung
                    );
            }
        }
    
        public static BT_KapitaltarifeProduktlinieInfo KapitalversicherungFondsgebunden 
        {
            get
            {
                return new BT_KapitaltarifeProduktlinieInfo("Fondsgebunden",
                    new[] { BT_ST_Produktattribut.Fondsgebunden_01 },
                    null,
                    BT_ST_Produktgruppe.Ungebunden,
                    KapitalbildendeVersicherung
                    );
            }
        }

        public static BT_KapitaltarifeProduktlinieInfo VermoegenswirksameFondsgebunden
        {
            get
            {
                return new BT_KapitaltarifeProduktlinieInfo("Vermögenswirksame fondsgebunden",
                    new[] {BT_ST_Produktattribut.Fondsgebunden_01, BT_ST_Produktattribut.vermögenswirksam, BT_ST_Produktattribut.fuer_Sozialversicherungspflichtige}, 
                    null,
                    BT_ST_Produktgruppe.Ungebunden,
                    KapitalbildendeVersicherung
                    );
            }
        }

        /// <summary>
        /// Carries no attributes and is left out of Alle, so Create never returns it; FuelleBipro
        /// checks for its key on its own to reset the product.
        /// </summary>
        public static BT_KapitaltarifeProduktlinieInfo NullAuswahl
        {
            get
            {
                return new BT_KapitaltarifeProduktlinieInfo("NullAuswahl",
                    null, 
                    null,
                    BT_ST_Produktgruppe.Ungebunden,
                    KapitalbildendeVersicherung
                    );
            }
        }

        /// <summary>
        /// Only these three lines can be found by Create or offered by Liste; the order sets which
        /// one wins in FirstOrDefault.
        /// </summary>
        public static IEnumerable<BT_KapitaltarifeProduktlinieInfo> Alle()
        {                 
            yield return KapitalversicherungKonventionell;
            yield return KapitalversicherungFondsgebunden;
            yield return VermoegenswirksameFondsgebunden;
         }


        /// <summary>
        /// The product argument is not used here; the lookup depends on the key alone.
        /// </summary>
        public static BT_KapitaltarifeProduktlinieInfo Create(string _schluessel, BT_Produkt _produkt)
        {
            if (string.IsNullOrWhiteSpace(_schluessel))
            {
                return null;
            }

            return Alle().FirstOrDefault(_info => _info.Schluessel == _schluessel);
        }

        
        public static BT_KapitaltarifeProduktlinieInfo Create(BT_Produkt _produkt)
        {
            if (_produkt == null)
            {
                return null;
            }

            var hv = _produkt.GetHauptVersicherung();
            if (hv == null)
            {
                return null;
            }

            // Matching uses the base-class comparison against all lines together with the product
            // group; all three lines use Ungebunden, so the group test never separates them from
            // one another.
            return Alle().FirstOrDefault(_info => _info.Equals(Alle(), hv) && _info.ProduktGruppe == hv.Produktgruppe);
        }

        /// <summary>
        /// Steps in order: resolve the key, or treat it as a reset; stop if the product or its main
        /// insurance is missing; make sure the main insurance type is right; then apply the
        /// attributes and the group.
        /// </summary>
        public static void FuelleBipro(string _schluessel, ref BT_Produkt _lebenProdukt)
        {
            var produktImHintergrund = Create(_schluessel, _lebenProdukt);
            // This check must follow Create, because Create only searches Alle and cannot resolve
            // the reset key.
            bool wirdZurueckgesetzt = NullAuswahl.Schluessel.Equals(_schluessel);
            if (wirdZurueckgesetzt)
            {
                produktImHintergrund = NullAuswahl;
            }
            else
            {
                // For any other key, an unknown key leaves the product untouched.
                if (produktImHintergrund == null)
                {
                    return;
                }
            }

            if (_lebenProdukt == null)
            {
                return;
            }

            var hv = _lebenProdukt.GetHauptVersicherung();
            if (hv == null)
            {
                return;
            }

            //jetzt ... sicherstellen,  dass wir eine Kapitalversichrung abgesichert haben!
            if (produktImHintergrund.TypDerHV == KapitalbildendeVersicherung && !(hv is BT_KapitalbildendeVersicherung))
            {
                // The current main insurance is copied into a new capital-forming insurance, so
                // the attribute update below works on the right type.
                var kapitalVersicherung = KopiereElementarprodukt(hv, typeof(BT_KapitalbildendeVersicherung));
                // On reset, the attributes copied from the old insurance are removed, so none of
                // the earlier choice is kept.
                if (produktImHintergrund.Schluessel == NullAuswahl.Schluessel)
                {
                    kapitalVersicherung.Produktattribut.Clear();
                }

                var elementarprodukt = _lebenProdukt.Elementarprodukt as IList<SYRIVO.Net.DM.Bipro.Tarifierung.BT_Elementarprodukt>;
                elementarprodukt.Add(kapitalVersicherung);
                // The copy is added before the old insurance is removed, and hv is then read again
                // so that the next steps write to the element that is now in the product.
                elementarprodukt.Remove(hv);
                hv = _lebenProdukt.GetHauptVersicherung();
            }
             
            //hierbei update dann die gesetzten Schätzwerte anhand der Ziel-InfoObjekte
            produktImHintergrund.FuelleBiproProduktAttribut(Alle(), hv);

            hv.Produktgruppe = produktImHintergrund.ProduktGruppe;
            // Each call that gets this far clears this field.
            hv.UeberschussverwendungVorLeistung = null;
        }

        /// <summary>
        /// Nothing is returned unless the product is present and IstNlv holds; a missing user also
        /// gives an empty list, because every branch requires a user.
        /// </summary>
        public static IEnumerable<BT_AuswahlEintrag<string>> Liste(BT_Produkt _lebenProdukt, BT_Voreinstellung _voreinstellungsDaten, IBT_Benutzer _aktuellerBenutzer = null)
        {
            if (_lebenProdukt != null)
            {
                var hv = _lebenProdukt.GetHauptVersicherung();
                if (_lebenProdukt.IstNlv())
                {
                    // The conventional line is offered only to non-VWL main insurances whose user
                    // is not barred from it.
                    if(_aktuellerBenutzer != null && !_aktuellerBenutzer.IstTarifVorhanden(BT_Tarifezugriff.L_KeineKapitaltarifeKonventionell) && ! hv.IstVWL())
                    {
                        yield return KapitalversicherungKonventionell.AuswahlEintrag();
                    }

                    // With the lifelong-only restriction set, neither fund-linked variant is
                    // offered.
                    if (_aktuellerBenutzer != null && !_aktuellerBenutzer.IstTarifVorhanden(BT_Tarifezugriff.L_KapitalNurLebenslang))
                    {
                        if (!_aktuellerBenutzer.IstTarifVorhanden(BT_Tarifezugriff.L_KeineKapitaltarifeFondsgebunden) && !hv.IstVWL())
                        {
                            yield return KapitalversicherungFondsgebunden.AuswahlEintrag();
                        }

                        // The capital-forming variant is the only choice offered when the main
                        // insurance is VWL.
                        if (!_aktuellerBenutzer.IstTarifVorhanden(BT_Tarifezugriff.L_KeineVwl) && hv.IstVWL())
                        {
                            yield return VermoegenswirksameFondsgebunden.AuswahlEintrag();
                        }
                    }
                }
            }
        }
    }
}
