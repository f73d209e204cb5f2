/*
 * Builds the input-field info for a basis pension product's preset value. When the preset mode
 * flag is not set, it also configures that field. For any preset type other than the BU pension
 * type, it sets the required and update flags from the tax-financed status. It then takes bounds
 * and error texts from a BT_Vorgabewert check, adds any maximum-contribution message, and binds
 * the field to the product through getter and setter delegates. In every other case the factory
 * result is returned unchanged.
 */
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;

namespace SYRIVO.Net.BL.LebenOF.Rechner.BasisRente
{
    public partial class BT_BasisRenteRechner : BT_LebenOF
    {
        /// <summary>
        /// The product is taken by ref so it can be passed on by ref to AddToMitRefLebenProdukt.
        /// </summary>
        private BT_ErfassungsfeldInfo<decimal?> VorgabewertEfiBasisRenteHinzu(
            ref BT_Produkt _lebenProdukt, BT_ErfassungsfeldInfo gruppe)
        {
            BT_ErfassungsfeldInfo<decimal?> VertragsgutErfassungsfeldInfo =
                BT_LebenEfiFactory.VorgabewertEfi(_lebenProdukt);

            if (!IstVoreinstellungBl)
            {
                BT_VorgabeArtInfo vorgabeArtInfo = BT_VorgabeArtInfo.Create(_lebenProdukt);
                // A null preset type or the BU pension type skips all configuration below.
                if(vorgabeArtInfo != null && vorgabeArtInfo.Schluessel != BT_VorgabeArtInfo.BURente.Schluessel)
                {
                    if (this.IstSteuerfinanzierteBasisRente)
                    {
                        VertragsgutErfassungsfeldInfo.AddKennzeichen(BT_Kennzeichen.Pflichtfeld);
                        VertragsgutErfassungsfeldInfo.UpdateNoetig = true;
                    }
                    else
                    {
                        // For a basis pension that is not tax-financed, no mandatory flag is added
                        // and no update is requested.
                        VertragsgutErfassungsfeldInfo.UpdateNoetig = false;
                    }

                    BT_Vorgabewert vorgabewertChecker = new BT_Vorgabewert(_lebenProdukt,
                        TarifBegrenzungen, AktuellerBenutzer, PartnerListe, GetModul(TAA));
                    VertragsgutErfassungsfeldInfo.Min = vorgabewertChecker.MinWert;
                    VertragsgutErfassungsfeldInfo.Max = vorgabewertChecker.MaxWert;

                    VertragsgutErfassungsfeldInfo.MinFehlerText = vorgabewertChecker.MinFehlertext;
                    VertragsgutErfassungsfeldInfo.MaxFehlerText = vorgabewertChecker.MaxFehlertext;
                    // Runs after both error texts are assigned, so it formats the texts just set,
                    // using the field's display text.
                    this.FormatiereMinMaxFehlerText(VertragsgutErfassungsfeldInfo, VertragsgutErfassungsfeldInfo.AnzeigeText);

                    // The result is added to the field only when a message is returned.
                    IBT_Meldung fehlermeldung = this.PruefeFoerderfaehigenHoechstbeitragBasisRente(_lebenProdukt);
                    if (fehlermeldung != null)
                    {
                        VertragsgutErfassungsfeldInfo.AddMeldung(fehlermeldung);
                    }

                    // The field is bound to the product only after its bounds, texts and messages
                    // are set.
                    VertragsgutErfassungsfeldInfo.AddToMitRefLebenProdukt(gruppe, ref _lebenProdukt,
                        getWertVersicherungsschutzObj,
                        setWertInVersicherungsschutz);
                }
            }

            return VertragsgutErfassungsfeldInfo;
        }
    }
}
