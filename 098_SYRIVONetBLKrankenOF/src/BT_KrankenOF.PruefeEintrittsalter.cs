/*
 * The partial class adds form-side helpers to the health-insurance business class. It picks a
 * default daily allowance per tariff from a product preset or from the base class's suggestion. It
 * runs the base entry-age check and reports a failure on the tariff field. It also derives two
 * flags from the care data's fixed-rates setting.
 */
namespace SYRIVO.Net.BL.KrankenOF
{
    using SYRIVO.Net.BL.Basis;
    using SYRIVO.Net.BL.BasisOF;
    using SYRIVO.Net.BL.Kranken;
    using SYRIVO.Net.DM.Bipro.Kranken;
    using static SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif;
    using SYRIVO.Net.DM.Bipro.Partner;
    using SYRIVO.Net.DM.Zendelio.Kranken;
    using SYRIVO.Net.DM.Schnittstelle;
    using SYRIVO.Net.Global;
    using SYRIVO.Net.Global.Meldung;
    using System.Collections.Generic;
    using System.Linq;

    public partial class BT_KrankenOF : BT_Kranken, IBT_Oberflaechensteuerung, IBT_Druck
    {
        /// <summary>
        /// A given preset always wins, even when it has no value for the tariff. Only without a
        /// preset is the person-based suggestion used. In both paths a missing value yields 0.
        /// </summary>
        private int GetStandardwertTagegeld(KV_TARIFE tarif, BT_Person person, BT_KrankenProdukt produktVoreinstellung = null, BT_PflegerechnerDaten pflegedaten = null)
        {
            if (produktVoreinstellung != null)
            {
                int? standardwert = produktVoreinstellung.HoleTagegeld(tarif);
                if (standardwert == null)
                {
                    return 0;
                }
                return (int)standardwert;
            }
            Dictionary<KV_TARIFE, int> vorSchlag = base.GetVorschlag(person, pflegedaten);

            // This guard keeps the indexer below from throwing when the suggestion has no entry
            // for the tariff.
            if (!vorSchlag.Any(eintrag => { return eintrag.Key == tarif; }))
            {
                return 0;
            }

            return vorSchlag[tarif];
        }

        public bool PruefeEintrittsalter(BT_ErfassungsfeldInfo efiTarif, BT_KrankenProdukt produkt, KV_TARIFE tarif, string maxMsg = "", string tarBez = "")
        {
            string warnung; 
            // The base check fills warning. On failure, the field is flagged as an unrated error
            // and the warning is attached as a real-time-test message.
            if (base.PruefeEintrittsalter(out warnung,produkt, tarif, maxMsg, tarBez))
            {
                return true;
            }
            else
            {
                // Fehler setzen
                efiTarif.AddKennzeichen(BT_Kennzeichen.UnbewerteterFehler);
                BT_DMSchnittstelleErweiterungen.AddMeldung(efiTarif, BT_Singleton<BT_MeldungsFactory>.
                    Instance.GetBT_Meldung(BT_ST_Meldungsart.Echtzeittests, (BT_ST_Meldung?)BT_ST_Meldung.Keine, warnung));
            }
            return false;
        }

        public bool FestesLand
        {
            get
            {
                // In Pflegekompass mode, both this flag and FesteWerte are false.
                if (IstPflegeKompass())
                {
                    return false;
                }
                // True only when TagessaetzeFestJN equals false.
                return (this.PflegeDaten.TagessaetzeFestJN == false) ? true : false;
            }
        }

        public bool FesteWerte
        {
            get
            {
                if (IstPflegeKompass())
                {
                    return false;
                }
                return (this.PflegeDaten.TagessaetzeFestJN == true)?true:false;
            }
        }

        public object GetWertProduktObj(BT_ErfassungsfeldInfo _erfassungsfeldInfo, object _produkt)
        {
            // Any object that is not a BT_KrankenProdukt reaches GetWertProdukt as null.
            BT_KrankenProdukt produkt = _produkt as BT_KrankenProdukt;
            return GetWertProdukt(_erfassungsfeldInfo, produkt);
        }
    }
}
