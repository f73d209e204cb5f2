/*
 * Prepares the product of the preset BL for a chosen setting. Depending on whether the key is
 * "SBU", it makes the main insurance a BT_ArbeitskraftAbsicherung or a BT_Rente, sets the BAV
 * implementation path, overwrites the attributes with the compact preset for the key, and then
 * passes the setting to SetWertVersicherungen. VoreinstellungsBL must be assigned before
 * InitVoreinstellungsBl is called.
 */
using SYRIVO.Net.BL.BAV;
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Schnittstelle;
using BT_BAV = SYRIVO.Net.DM.Bipro.Leben.BT_BAV;


namespace SYRIVO.Net.BL.BavOF
{
    /// <summary>
    /// Hilfsmittel für Voreinstellungen im Antrag
    /// </summary>
    internal class BT_VoreinstellungenOF
    {
        /// <summary>
        /// BAV Voreinstellungs-Bl. muss einmalig vorher erstellt werden
        /// </summary>
        public BT_BavOF VoreinstellungsBL { get; set; }

        /// <summary>
        /// Initialisiert Kompakt/Orginal für die Voreinstellungs-BL
        /// </summary>
        public void InitVoreinstellungsBl(BT_ErfassungsfeldInfo einstellung, BT_ST_Durchfuehrungsweg? _durchfuehrungsweg)
        {
            BT_Produkt produkt = VoreinstellungsBL.BavProdukt();

            BT_Elementarprodukt elementarprodukt = VoreinstellungsBL.BavElementarProdukt();

            // The result is checked for null further down, and the attributes are only overwritten
            // when a preset exists for the key.
            var kompaktProduktInfo = BT_KompaktVorbelegungInfo.Create(einstellung.Schluessel);

            // The key "SBU" requires an ArbeitskraftAbsicherung as main insurance; if one already
            // exists, it is kept unchanged.
            if (einstellung.Schluessel == "SBU")
            {
                if (!(elementarprodukt is BT_ArbeitskraftAbsicherung))
                {
                    elementarprodukt = new BT_ArbeitskraftAbsicherung();

                    BT_BavBasis.InitHv(elementarprodukt, produkt);

                    // alte Rente entfernen
                    produkt.Elementarprodukt.RemoveAll(x => x is BT_Rente && ((BT_Rente)x).IstHauptversicherung == true);

                    // The new main insurance is added only after the old main pension was removed,
                    // so only one main insurance of these two kinds remains.
                    produkt.Elementarprodukt.Add(elementarprodukt);
                }
            }
            else if (elementarprodukt is BT_ArbeitskraftAbsicherung)
            {
                elementarprodukt = new BT_Rente();

                BT_BavBasis.InitHv(elementarprodukt, produkt);

                // alte SBU entfernen
                produkt.Elementarprodukt.RemoveAll(x => x is BT_ArbeitskraftAbsicherung && ((BT_ArbeitskraftAbsicherung)x).IstHauptversicherung == true);

                produkt.Elementarprodukt.Add(elementarprodukt);
            }

            if (produkt != null)
            {
                if (produkt.BAV == null)
                {
                    produkt.BAV = new BT_BAV();
                }

                // The value is overwritten on every call, so a null argument clears an existing
                // implementation path.
                produkt.BAV.Durchfuehrungsweg = _durchfuehrungsweg;
            }

            if (elementarprodukt != null && kompaktProduktInfo != null)
            {
                // Unlike FuelleBipro, this clears all attributes, including those that no compact
                // tariff uses.
                elementarprodukt.Produktattribut.Clear();
                if (kompaktProduktInfo.ProduktAttribute != null)
                {
                    elementarprodukt.Produktattribut.AddRange(kompaktProduktInfo.ProduktAttribute);
                }
                elementarprodukt.WeiteresProduktAttribut.Clear();
                if (kompaktProduktInfo.WeitereProduktAttribute != null)
                {
                    elementarprodukt.WeiteresProduktAttribut.AddRange(kompaktProduktInfo.WeitereProduktAttribute);
                }
            }

            // This is called last so that it sees the main insurance and attributes set above.
            VoreinstellungsBL.SetWertVersicherungen(einstellung);
        }
    }
}
