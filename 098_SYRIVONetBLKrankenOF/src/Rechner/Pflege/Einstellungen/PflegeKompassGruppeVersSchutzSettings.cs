/*
 * Builds the default-settings tree for the care compass calculator, but only when the owner is a
 * BT_PflegeKompassOF. SetVarianten resets the product-visited state, fetches one product per
 * variant and adds three groups, Variante 1 to 3. AddVariantenEfis fills each group against its
 * own product. The offer switch is always added, while the tariff switches and daily-rate defaults
 * appear only when the calculator reports the variant as offered. Depending on the product's
 * Kurzbeschreibung, it either adds fixed-rate fields for PTF1 to PTF3 and PTS, or writes preset
 * tariffs directly on the product. In both cases it then sets the matching
 * EinstellungenVariante…Erfasst flag on the calculator.
 */
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.BL.Kranken;
using SYRIVO.Net.BL.KrankenOF.Rechner.Pflege.Kompass;
using SYRIVO.Net.BL.KrankenOF.Tabs.Einstellungen;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Kranken.Auswahllisten;

namespace SYRIVO.Net.BL.KrankenOF.Rechner.Pflege.Einstellungen
{
    public class PflegeKompassGruppeVersSchutzSettings : KvGruppeVersSchutzSettings
    {
        private BT_PflegeKompassOF pflegeOf
        {
            get { return of as BT_PflegeKompassOF; }
        }

        public PflegeKompassGruppeVersSchutzSettings(BT_KrankenOF _of) : base(_of) { }

        protected override void SetVoreinstellungen(BT_ErfassungsfeldInfo efi)
        {
            if (pflegeOf == null)
                return;
            SetVarianten(efi);
        }

        /// <summary>
        /// WarSchonAufProdukt is cleared and WarSchonAufProduktFuerPerson is called before
        /// HoleKompassProdukteFuerVoreinstellungen hands back one product per variant.
        /// </summary>
        protected void SetVarianten(BT_ErfassungsfeldInfo efi)
        {
            pflegeOf.WarSchonAufProdukt = false;
            pflegeOf.WarSchonAufProduktFuerPerson(string.Empty, true);

            pflegeOf.HoleKompassProdukteFuerVoreinstellungen(out var produktPTF1, out var produktPTF2, out var produktPTF3);

            // The group number and the integer passed to AddVariantenEfis must agree, because that
            // integer selects all the variant-specific defaults below.
            var efiVariante1 = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeVariante1", "Variante 1");
            efi.Add(efiVariante1);
            AddVariantenEfis(efiVariante1, produktPTF1, 1);

            var efiVariante2 = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeVariante2", "Variante 2");
            efi.Add(efiVariante2);
            AddVariantenEfis(efiVariante2, produktPTF2, 2);

            var efiVariante3 = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeVariante3", "Variante 3");
            efi.Add(efiVariante3);
            AddVariantenEfis(efiVariante3, produktPTF3, 3);
        }

        /// <summary>
        /// _variante is expected to be 1, 2 or 3 and is cast straight to BT_KompassEnum, so the
        /// enum's numeric values must line up with these numbers. If the variant is not offered,
        /// the group holds only its offer switch.
        /// </summary>
        protected void AddVariantenEfis(BT_ErfassungsfeldInfo _gruppe, BT_KrankenProdukt _produkt, int _variante)
        {
            var eVarianteAnbieten = BT_KrankenEfiFactory.KompassVarianteAnbietenEfi(_variante);
            eVarianteAnbieten.AddTo(_gruppe, _produkt, pflegeOf.GetWertVoreinstellungenObj, pflegeOf.SetWertVoreinstellungenObj, false);

            if (!pflegeOf.KompassVarianteAnbieten((BT_KrankenBasis.BT_KompassEnum)(_variante)))
                return;



            var eTarifNPVJN = BT_KrankenEfiFactory.TarifNPVJNEfi;
            eTarifNPVJN.AnzeigeText += " (geförderter PflegeBahr)";
            // Variants 1 and 2 default to true and variant 3 to false.
            eTarifNPVJN.StandardWert = (_variante == 1 || _variante == 2 );
            eTarifNPVJN.AddTo(_gruppe, _produkt, pflegeOf.GetWertVoreinstellungenObj, pflegeOf.SetWertVoreinstellungenObj,false);


            var eTarifPTFPTSJN = BT_KrankenEfiFactory.TarifPFTPTSJNEfi;
            // The opposite pattern to the NPV switch: variant 1 defaults to false, variants 2 and
            // 3 to true. StandardWert is also passed explicitly as the bound default.
            eTarifPTFPTSJN.StandardWert = !(_variante == 1);
            eTarifPTFPTSJN.UpdateNoetig = true;
            eTarifPTFPTSJN.AddTo(_gruppe, _produkt, pflegeOf.GetWertVoreinstellungenObj, eTarifPTFPTSJN.StandardWert, pflegeOf.SetWertVoreinstellungenObj, false);

            if(pflegeOf.GetKompassVariantePTFPTSAnbieten(_variante) == true) //nur bei existenten ptf => == true
            {
                var eDummyVorgabeTagesatzhoehe = BT_KrankenEfiFactory.VorgabeTagegeldhoeheEfi;
                // Variant 1 defaults to Bedarfsgerecht, and variants 2 and 3 default to
                // Individuell. Any other number keeps whatever StandardWert the factory set.
                switch (_variante)
                {
                    case 1: eDummyVorgabeTagesatzhoehe.StandardWert = BT_VorgabeTagegeldInfo.Bedarfsgerecht.Text;
                        break;
                    case 2:
                    case 3: eDummyVorgabeTagesatzhoehe.StandardWert = BT_VorgabeTagegeldInfo.Individuell.Text;
                        break;

                }
                eDummyVorgabeTagesatzhoehe.AddTo(_gruppe, _produkt, pflegeOf.GetWertVoreinstellungenObj, eDummyVorgabeTagesatzhoehe.StandardWert, pflegeOf.SetWertVoreinstellungenObj, false);

                //Hier wird das PTF erst gesetzt
                if (_produkt.Kurzbeschreibung != null)
                {
                    // Kurzbeschreibung is compared against the Vorgabe keys. Standard or the
                    // Individuell key adds the fixed-rate fields, the AnalogNPV key writes preset
                    // tariffs, and any other value adds nothing further.
                    if ((_produkt.Kurzbeschreibung == BT_Kranken.BT_BedarfsgerechteVorgabeArt.Standard) || (_produkt.Kurzbeschreibung == BT_VorgabeTagegeldInfo.Individuell.Schluessel))
                    {
                        var eFesteinstellungenPTF1 = BT_KrankenEfiFactory.FesteinstellungPTF1Efi;
                        // Each of PTF1, PTF2 and PTF3 is bound with 0 as its default value.
                        eFesteinstellungenPTF1.AddTo(_gruppe, _produkt, pflegeOf.GetWertVoreinstellungenObj, 0, pflegeOf.SetWertVoreinstellungenObj, false);


                        var eFesteinstellungenPTF2 = BT_KrankenEfiFactory.FesteinstellungPTF2Efi;
                        eFesteinstellungenPTF2.AddTo(_gruppe, _produkt, pflegeOf.GetWertVoreinstellungenObj, 0, pflegeOf.SetWertVoreinstellungenObj, false);

                        var eFesteinstellungenPTF3 = BT_KrankenEfiFactory.FesteinstellungPTF3Efi;
                        eFesteinstellungenPTF3.AddTo(_gruppe, _produkt, pflegeOf.GetWertVoreinstellungenObj, 0, pflegeOf.SetWertVoreinstellungenObj, false);
                        // The PTS default depends on the variant: 1 gives 21, 2 gives 30 and 3
                        // gives 50. An unexpected variant keeps the initial 0.
                        int? ptsHoehe = 0;
                        switch (_variante) //Variante 1 / 2 / 3
                        {
                            case 1:
                                ptsHoehe = 21;
                                break;
                            case 2:
                                ptsHoehe = 30;
                                break;
                            case 3:
                                ptsHoehe = 50;
                                break;
                        }
                        var eFesteinstellungenPTS = BT_KrankenEfiFactory.FesteinstellungPTSEfi;
                        eFesteinstellungenPTS.AddTo(_gruppe, _produkt, pflegeOf.GetWertVoreinstellungenObj, ptsHoehe, pflegeOf.SetWertVoreinstellungenObj, false);

                        // Records on the calculator that this variant's settings were captured;
                        // the AnalogNPV branch sets the same flags.
                        switch (_variante)
                        {
                            case 1:
                                pflegeOf.EinstellungenVariante1Erfasst = true;
                                break;
                            case 2:
                                pflegeOf.EinstellungenVariante2Erfasst = true;
                                break;
                            case 3:
                                pflegeOf.EinstellungenVariante3Erfasst = true;
                                break;
                        }
                    }
                    else if (( (_produkt.Kurzbeschreibung != null) && (_produkt.Kurzbeschreibung == BT_VorgabeTagegeldInfo.AnalogNPV.Schluessel) ))
                    {
                        // No PTF fields are shown in this branch. SetzeOderLoescheTarifUndTagegeld
                        // sets the tariffs on the product directly, passing 4, 6 and 30 for PTF1,
                        // PTF2 and PTF3, each with 1 and false. Only PTS is added as a field, and
                        // it defaults to 30.
                        pflegeOf.SetzeOderLoescheTarifUndTagegeld(_produkt, BT_Tarif.KV_TARIFE.PTF1, 4, 1, false);
                        pflegeOf.SetzeOderLoescheTarifUndTagegeld(_produkt, BT_Tarif.KV_TARIFE.PTF2, 6, 1, false);
                        pflegeOf.SetzeOderLoescheTarifUndTagegeld(_produkt, BT_Tarif.KV_TARIFE.PTF3, 30, 1, false);

                        var eFesteinstellungenPTS = BT_KrankenEfiFactory.FesteinstellungPTSEfi;
                        eFesteinstellungenPTS.AddTo(_gruppe, _produkt, pflegeOf.GetWertVoreinstellungenObj, 30, pflegeOf.SetWertVoreinstellungenObj, false);

                        switch (_variante)
                        {
                            case 1:
                                pflegeOf.EinstellungenVariante1Erfasst = true;
                                break;
                            case 2:
                                pflegeOf.EinstellungenVariante2Erfasst = true;
                                break;
                            case 3:
                                pflegeOf.EinstellungenVariante3Erfasst = true;
                                break;
                        }
                    }
                }
            }
        }


       
    }
}
