/*
 * Extends the general sales product access so that one product can be removed from the Torrania
 * sales product. Before the product itself is taken out of the product list, any policyholder
 * partner data belonging to its line is cleared. Accident products remove accident application
 * data, and legal protection products remove legal protection partner data.
 */
using OBRENIX.Businesslogik.BiPROZugriff.Allgemein;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Rechtsschutz;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Unfall;
using System.Collections.Generic;

namespace OBRENIX.Businesslogik.BiPROZugriff.Kraftfahrt
{
     /// <summary>
     /// Torrania sales product that can remove a single product together with the policyholder's
     /// extra partner data belonging to it.
     /// </summary>
     public class BiPROZugriffVerkaufsproduktTorrania : BiPROZugriffVerkaufsprodukt, IBiPROZugriffVerkaufsproduktTorrania
     {
          public BiPROZugriffVerkaufsproduktTorrania(BT_Verkaufsprodukt verkaufsprodukt, IBiPROZugriffAntrag antragszugriff)
               : base(verkaufsprodukt, antragszugriff)
          {

          }

          /// <summary>
          /// A null zugriffProdukt makes both steps do nothing. A non-null wrapper with a null
          /// Produkt still clears the partner data while the product list stays unchanged.
          /// </summary>
          public void LöscheProdukt(IBiPROZugriffProdukt zugriffProdukt)
          {
               // The partner data is cleared first, while the wrapper is still intact. The
               // policyholder is read from that wrapper.
               LöscheZusätzlichePartnerdaten(zugriffProdukt);

               if (zugriffProdukt != null && (zugriffProdukt.Produkt != null))
               {
                    // Remove takes out the first entry equal to this product. If the product is
                    // not in the list, the list is left as it is.
                    VerkaufsproduktDaten.Produkt.Remove(zugriffProdukt.Produkt);
               }
          }

          private void LöscheZusätzlichePartnerdaten(IBiPROZugriffProdukt zugriffProdukt)
          {
               if (zugriffProdukt != null)
               {
                    BT_Person VN = zugriffProdukt.GetVersicherungsnehmerAlsPerson();
                    // Only accident and legal protection products clear partner data. For any
                    // other product type, the policyholder's extra partner data is left untouched.
                    if (zugriffProdukt is IBiPROZugriffUnfallTorrania)
                    {
                         (VN.ZusaetzlichePartnerdaten).RemoveAll(item => item is SYRIVO.Net.DM.Bipro.Unfall.BT_AntragsdatenUnfall);
                    }
                    else if (zugriffProdukt is IBiPROZugriffRechtsschutzTorrania)
                    {
                         (VN.ZusaetzlichePartnerdaten).RemoveAll(item => item is SYRIVO.Net.DM.Zendelio.Rechtsschutz.BT_PartnerdatenRechtsschutz);
                    }
               }
          }
     }
}
