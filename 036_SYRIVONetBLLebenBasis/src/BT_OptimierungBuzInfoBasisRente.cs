/*
 * Offers two choices for disability-cover optimisation on a basis pension product and stores the
 * choice as calculation presets in the product's VorgabeBerechnung list. GetBuzOptimierung reads
 * the choice back from those presets, and SetBuzOptimierung writes it. Writing the maximum choice
 * adds a MaximaleRente preset. Any other value instead ensures a GarantierteRente preset and
 * copies its reference id onto every pension-type ArbeitskraftAbsicherung element.
 * KorrigiereBestueckungBasisRenteBuzOptimierung uses the getter to decide whether to drop
 * GarantierteRente presets. Alle and Liste return both choices in the same order.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

namespace SYRIVO.Net.BL.LebenBasis
{
    public class BT_OptimierungBuzInfoBasisRente : BT_InfoMitSchluessel
    {
        private BT_OptimierungBuzInfoBasisRente(string _text, string _schluessel)
            : base(_text, _schluessel)
        { }

        /// <summary>
        /// Each read builds a new instance, so the code compares choices by Schluessel rather than
        /// by reference.
        /// </summary>
        public static BT_OptimierungBuzInfoBasisRente Keine
        { get { return new BT_OptimierungBuzInfoBasisRente("keine", "keineSchluessel"); } }

        public static BT_OptimierungBuzInfoBasisRente MaximaleBURente
        { get { return new BT_OptimierungBuzInfoBasisRente("Maximale BU-Rente", "maximaleBuSchluessel"); } }

        public static IEnumerable<BT_OptimierungBuzInfoBasisRente> Alle()
        {
            yield return Keine;
            yield return MaximaleBURente;
        }

        public static string GetBuzOptimierung(BT_Produkt _lebenProdukt)
        {
            // A null product, or one without a MaximaleRente preset in the ArbeitskraftAbsicherung
            // context, yields Keine's key.
            string result = Keine.Schluessel;

            if (_lebenProdukt == null)
                return result;

            if (_lebenProdukt.VorgabeBerechnung.Any(_vb => _vb.ArtID == BT_EnumVorgabeBerechnungErweitert.MaximaleRente &&
                                                           _vb.Kontext == BT_EnumVorgabeBerechnungKontextBasis.ArbeitskraftAbsicherung))
                return MaximaleBURente.Schluessel;

            return result;
        }

        public static void SetBuzOptimierung(string _buzOptimierung, BT_Produkt _lebenProdukt)
        {
            // Any value other than MaximaleBURente's key, including null or Keine's key, takes the
            // else branch. The product is dereferenced without a null check, so it must not be
            // null.
            if (_buzOptimierung != null &&
                _buzOptimierung == MaximaleBURente.Schluessel)
            {
                // The add is skipped when a matching preset exists, so repeated calls leave only
                // one MaximaleRente preset.
                if (!_lebenProdukt.VorgabeBerechnung.Any(_e => _e.ArtID == BT_EnumVorgabeBerechnungErweitert.MaximaleRente &&
                                                               _e.Kontext == BT_EnumVorgabeBerechnungKontextBasis.ArbeitskraftAbsicherung))
                {
                    BT_VorgabeBerechnung vb = new BT_VorgabeBerechnung
                    {
                        ArtID = BT_EnumVorgabeBerechnungErweitert.MaximaleRente, 
                        Kontext = BT_EnumVorgabeBerechnungKontextBasis.ArbeitskraftAbsicherung,
                    };
                    _lebenProdukt.VorgabeBerechnung.Add(vb);
                }
            }
            else
            {
                // After this removal, GetBuzOptimierung reports Keine for the product.
                _lebenProdukt.VorgabeBerechnung.RemoveAll(_vb => _vb.ArtID == BT_EnumVorgabeBerechnungErweitert.MaximaleRente &&
                                                                 _vb.Kontext == BT_EnumVorgabeBerechnungKontextBasis.ArbeitskraftAbsicherung);
                string guidGarantierteRente = null;

                // If several GarantierteRente presets match, the last one's ReferenzAufObjektID
                // wins. If that reference is null, the id stays null and another preset is added
                // below.
                foreach (BT_VorgabeBerechnung vbGarantierteRente in _lebenProdukt.VorgabeBerechnung)
                {
                    if (vbGarantierteRente.ArtID == BT_EnumVorgabeBerechnungBasis.GarantierteRente &&
                        vbGarantierteRente.Kontext == BT_EnumVorgabeBerechnungKontextBasis.ArbeitskraftAbsicherung)
                    {
                        guidGarantierteRente = vbGarantierteRente.ReferenzAufObjektID;
                    }
                }

                if (guidGarantierteRente == null)
                {
                    // A new GUID string becomes the link between the new preset and the benefit
                    // entries updated in the loop below.
                    guidGarantierteRente = System.Guid.NewGuid().ToString();

                    BT_VorgabeBerechnung vb = new BT_VorgabeBerechnung
                    {
                        ArtID = BT_EnumVorgabeBerechnungBasis.GarantierteRente,
                        Kontext = BT_EnumVorgabeBerechnungKontextBasis.ArbeitskraftAbsicherung,
                        ReferenzAufObjektID = guidGarantierteRente
                    };
                    _lebenProdukt.VorgabeBerechnung.Add(vb);
                }

                // Only elements whose Art is Rente are linked; other elements keep their benefit
                // entries unchanged.
                foreach (BT_ArbeitskraftAbsicherung buz in _lebenProdukt.Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().Where(_buz => _buz.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Rente))
                {
                    // Lookup order is an existing GarantierteRente entry, then the first entry
                    // with a null ArtID, then a newly added GarantierteRente entry. An untyped
                    // entry that is reused keeps its null ArtID.
                    BT_VersicherungssummeOderLeistung vsol = buz.VersicherungssummeOderLeistung.FirstOrDefault(_vsol => _vsol.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente);
                    
                    if (vsol == null)
                        vsol = buz.VersicherungssummeOderLeistung.FirstOrDefault(_vsol => _vsol.ArtID == null);
                    
                    if (vsol == null)
                    {
                        vsol = new BT_VersicherungssummeOderLeistung()
                        {
                            ArtID = BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente,
                        };
                        buz.VersicherungssummeOderLeistung.Add(vsol);
                    }

                    // Every matching element ends up pointing at the same preset id.
                    vsol.ObjektID = guidGarantierteRente;
                }
            }
        }

        public static void KorrigiereBestueckungBasisRenteBuzOptimierung(BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt == null)
                return;

            // Products that are not basis pensions are left untouched.
            if (!_lebenProdukt.IstBasisRente())
                return;

            if (GetBuzOptimierung(_lebenProdukt) == MaximaleBURente.Schluessel)
            {
                // GarantierteRente presets in this context are removed only when the maximum
                // choice is set and the preset kind is not BURente.
                if (BT_VorgabeArtInfo.VorgabeArtSchluessel(_lebenProdukt) != BT_VorgabeArtInfo.BURente.Schluessel)
                {
                    _lebenProdukt.VorgabeBerechnung.RemoveAll(_vb => _vb.Kontext == BT_EnumVorgabeBerechnungKontextBasis.ArbeitskraftAbsicherung &&
                                                                     _vb.ArtID == BT_EnumVorgabeBerechnungBasis.GarantierteRente);

                    foreach (BT_ArbeitskraftAbsicherung buz in _lebenProdukt.Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().Where(_buz => _buz.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Rente))
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Yields selection entries in the same order as Alle, Keine first.
        /// </summary>
        public static IEnumerable<BT_AuswahlEintrag<string>> Liste()
        {
            yield return Keine.AuswahlEintrag();
            yield return MaximaleBURente.AuswahlEintrag();
        }
    }
}
