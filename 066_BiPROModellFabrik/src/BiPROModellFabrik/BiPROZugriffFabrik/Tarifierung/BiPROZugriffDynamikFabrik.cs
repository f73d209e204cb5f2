/*
 * Creates the Dynamik for the Unfall-Torrania product and attaches it through the product
 * accessor. The empty base class gives the product-specific Dynamik factories a common parent.
 */
using SYRIVO.Net.DM.Bipro.Tarifierung;
using BiPROModellFabrik.Modell.Fabrik.Tarifierung;
using OBRENIX.Businesslogik.BiPROZugriffInterfaces.Tarifierung;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces;

using SYRIVO.Net.DM.Bipro.Datentypen;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Unfall;

using SYRIVO.Net.DM.Basis;

namespace BiPROModellFabrik.BiPROZugriffFabrik.Tarifierung
{
    public class BiPROZugriffDynamikFabrik
    {
    }

    /// <summary>
    /// Builds the yearly dynamic increase for accident Torrania.
    /// </summary>
    public class BiPROZugriffDynamikFabrikTorrania : BiPROZugriffDynamikFabrik
    {
        /// <summary>
        /// Hiermit wird eine Dynamik für Unfall Torrania erzeugt.
        /// </summary>
        public static IBiPROZugriffDynamik ErzeugeDynamik(IBiPROZugriffUnfallTorrania zugriffIUnfallProdukt)
        {
            // Frequency and value are fixed here: every call yields a yearly Dynamik with Wert
            // 0.5, whatever product is passed in.
            IBiPROZugriffDynamik zugriff = new OBRENIX.Businesslogik.BiPROZugriff.Tarifierung.BiPROZugriffDynamik(new BT_Dynamik()
            {
                Frequenz = BT_EnumFrequenzBasis.jaehrlich,
                Wert = 0.5m
            });

            // AddDynamik registers the accessor, so it is already part of the product when it is
            // returned.
            zugriffIUnfallProdukt.AddDynamik(zugriff);

            return zugriff;
        }
    }
}
