/*
 * Builds the input fields for stationary care (PTS) on a person's health product and adds them to
 * an entry-field group, together with helpers that select care products and test child
 * relationships to the partner identified by VN_ID. AddPtsErfassungsfelder looks up the product,
 * makes sure its extension object exists, then adds a heading and a daily-rate field whose
 * default, maximum and entry-age check are all derived from that product.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.BL.Kranken;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.BL.KrankenBasis.Plausibilitäten;
using static SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.BL.AntragKranken;
using SYRIVO.Net.DM.Zendelio.Kranken;
using Resources = SYRIVO.Net.BL.KrankenBasis.Properties.Resources;


namespace SYRIVO.Net.BL.KrankenOF.Rechner.Pflege
{
    public partial class BT_PflegeRechnerOF : BT_KrankenOF
    {
        /// <summary>
        /// When versicherungGewuenscht is false, both the heading and the rate field are still
        /// added, but hidden without a setter, and the rate value is cleared.
        /// </summary>
        protected void AddPtsErfassungsfelder(BT_ErfassungsfeldInfo gruppe, BT_Person person, bool versicherungGewuenscht = true)
        {
            // Returns without adding anything if the group, the person or their health product is
            // missing.
            if (gruppe == null || person == null) return;

            var kp = HoleKrankenProdukt(person);
            if (kp == null) return;


            // Any extension that is not a BT_KrankenProduktErweiterung, including null, is
            // replaced with a new empty one.
            if (kp.Erweiterung is BT_KrankenProduktErweiterung == false)
                kp.Erweiterung = new BT_KrankenProduktErweiterung();

            var ueberschrift = BT_ErfassungsfeldFabrik.InfoUeberschriftFett(nameof(Resources.TextPTSUeberschrift), "Stationäre Pflegebedürftigkeit");
            if (!versicherungGewuenscht)
                ueberschrift.AddUnsichtbarUndKeinSetter();
            gruppe.Add(ueberschrift);


            // Uses the age at the product's start date, or the age on the first of next month if
            // that age is null.
            var tagessatzInfo = BT_KrankenEfiFactory.PflegestufePTSEfi(person.Lebensalter(kp.Beginn_DateTime) ?? person.Lebensalter(BT_AllgemeineFunktionen.NaechsterMonatsErster()));
            tagessatzInfo.AnzeigeText = Resources.TextPTSTagessatz;
            tagessatzInfo.Einheit = "EUR";
            tagessatzInfo.StandardWert = GetStandardwertPflegetagegeld(kp, KV_TARIFE.PTS);
            tagessatzInfo.UpdateNoetig = true;
            if (!versicherungGewuenscht)
            {
                tagessatzInfo.AddUnsichtbarUndKeinSetter();
                tagessatzInfo.Wert = null;
            }

            // A PTF tariff with no daily amount counts as 0 when reducing the shared cap.
            var autischStufe1SummandForMax = kp.HoleTagegeld(TarifPTF_meltenexZugang) ?? 0;
            var autischStufe2SummandForMax = kp.HoleTagegeld(TarifPTF_aat2) ?? 0;
            var autischStufe3SummandForMax = kp.HoleTagegeld(TarifPTF_aat3) ?? 0;

            // The PTS maximum is lowered only when the cap left after the three PTF amounts is
            // tighter; e.g. cap 200 minus 30, 20 and 0 gives 150, which replaces a higher Max.
            if (((BT_KrankenBegrenzungen.MaxTagessatzPTFplusPTS - autischStufe1SummandForMax - autischStufe2SummandForMax - autischStufe3SummandForMax)
                < tagessatzInfo.Max))
            {
                tagessatzInfo.Max = BT_KrankenBegrenzungen.MaxTagessatzPTFplusPTS - autischStufe1SummandForMax - autischStufe2SummandForMax - autischStufe3SummandForMax;
                // The error text joins the PTS limit message and the combined PTF plus PTS cap
                // message on separate lines.
                tagessatzInfo.MaxFehlerText = string.Format(SYRIVO.Net.BL.KrankenBasis.Properties.Resources.FehlerTagessatzZuGross, KV_TARIFE.PTS, tagessatzInfo.Max) +
                    "\n" +
                    string.Format(Resources.MaxTagessatzPTFplusPTS, BT_KrankenBegrenzungen.MaxTagessatzPTFplusPTS);
            }

            PruefeEintrittsalter(tagessatzInfo, kp, KV_TARIFE.PTS);

            tagessatzInfo.AddTo(gruppe, kp, GetWertProduktObj, tagessatzInfo.StandardWert, SetWertProduktObj);
        }

        private bool IstPflegeAbsicherungGewuenscht(BT_Person _p)
        {
            return HoleKrankenProdukt(_p) != null && _p.GetAbsicherungGewuenscht(BT_ST_Versorgungsart.Pflege);

        }

        private IEnumerable<BT_KrankenProdukt> HolePflegeProdukte(BT_Verkaufsprodukt _vp)
        {
            // Keeps only health products whose first insured person wants care cover and that
            // already have a Beitrag.
            return _vp.Produkt.OfType<BT_KrankenProdukt>().Where(_kp => GetAbsicherungGewuenscht(_kp.VersichertePerson.FirstOrDefault(), BT_ST_Versorgungsart.Pflege) && _kp.Beitrag != null);
        }

        private bool IstKindbeziehungZumVN(BT_Partnerbeziehung _bez)
        {
            // Accepts child, foster child or stepchild relationships, and only when they point to
            // VN_ID.
            return (_bez.Art == BT_EnumPartnerbeziehungBasis.Kind_03 || _bez.Art == BT_EnumPartnerbeziehungBasis.Pflegekind_05 || _bez.Art == BT_EnumPartnerbeziehungBasis.Stiefkind_04) && _bez.PartnerID == VN_ID;
        }

        private bool IstKindDesVN(BT_Partner _x)
        {
            // Same relationship kinds as IstKindbeziehungZumVN, but true if any of the partner's
            // relationships matches.
            return _x.Partnerbeziehung.Any(_y => _y.PartnerID.Equals(VN_ID) && _y.Art != null && (_y.Art == BT_EnumPartnerbeziehungBasis.Kind_03 || _y.Art == BT_EnumPartnerbeziehungBasis.Pflegekind_05 || _y.Art == BT_EnumPartnerbeziehungBasis.Stiefkind_04));
        }
    }
}
