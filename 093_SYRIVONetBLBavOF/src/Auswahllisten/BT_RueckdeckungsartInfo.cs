/*
 * Offers the reinsurance-type choice as a select list and maps it onto a product's contract.
 * Choosing Tarifoptimierung creates or keeps a tariff-optimization object, and any other choice
 * removes it. Create reads the choice back from whether that object exists. Both directions
 * compare by Text, and each static property builds a fresh instance, so entries match by value,
 * never by reference.
 */
using System.Collections.Generic;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

namespace SYRIVO.Net.BL.BavOF.Auswahllisten
{
    public class BT_RueckdeckungsartInfo : BT_InfoBasis
    {
        private BT_RueckdeckungsartInfo(string _text)
            : base(_text)
        {
        }

        public static BT_RueckdeckungsartInfo Tarifoptimierung
        {
            get { return new BT_RueckdeckungsartInfo("Tarifoptimierung"); }
        }
        public static BT_RueckdeckungsartInfo Tarifvorgabe
        {
            get { return new BT_RueckdeckungsartInfo("Tarifvorgabe"); }
        }

        /// <summary>
        /// Uses Text as both key and display text, so the string FuelleBipro receives is the same
        /// Text it compares against.
        /// </summary>
        public BT_AuswahlEintrag<string> Auswahleintrag
        {
            get { return new BT_AuswahlEintrag<string>(Text, Text); }
        }

        /// <summary>
        /// With topAnbieten true the list holds two entries, Tarifoptimierung first; otherwise only
        /// Tarifvorgabe can be chosen.
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> GetAuswahllisteRueckdeckungsart(bool topAnbieten)
        {
            if (topAnbieten)
            {
                return new List<BT_AuswahlEintrag<string>>() { Tarifoptimierung.Auswahleintrag, Tarifvorgabe.Auswahleintrag };
            }
            return new List<BT_AuswahlEintrag<string>>() { Tarifvorgabe.Auswahleintrag };
        }

        static internal void FuelleBipro(string auswahl, BT_Produkt produkt)
        {
            // When the product has no contract, a new one is created and attached to the
            // product, so the choice is stored there.
            BT_Zusage zusage = produkt.BAV.Zusage;
            if (zusage == null)
            {
                zusage = new BT_Zusage();
                produkt.BAV.Zusage = zusage;
            }
            if (auswahl == Tarifoptimierung.Text)
            {
                if (zusage.TarifOptimierung == null)
                    zusage.TarifOptimierung = new BT_TarifOptimierung();
                // Sets the group company to a fixed value on every call, overwriting one already
                // present on an existing optimization object.
                zusage.TarifOptimierung.Konzern = BT_ST_Konzerngesellschaft.MIBENIX;
            }
            else
            {
                // Any other string, including null or an unknown value, drops the optimization,
                // which Create later reads as Tarifvorgabe.
                zusage.TarifOptimierung = null;
            }
        }

        static internal BT_RueckdeckungsartInfo Create(BT_Produkt produkt)
        {
            BT_Zusage zusage = produkt.BAV.Zusage;
            // A missing contract returns null rather than a default, since nothing has been chosen
            // yet.
            if (zusage == null)
                return null;
            if (zusage.TarifOptimierung == null)
            {
                return Tarifvorgabe;
            }
            return Tarifoptimierung;
        }
    }
}
