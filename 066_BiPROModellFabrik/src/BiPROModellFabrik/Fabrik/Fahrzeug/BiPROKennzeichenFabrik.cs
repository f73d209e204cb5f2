/*
 * Builds licence plate objects and adds one plate-type entry to each; operating months are filled
 * in only for seasonal plates.
 */
namespace BiPROModellFabrik.Fabrik.Fahrzeug
{
    using BiPROEnumModell.Allgemein;
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using SYRIVO.Net.DM.Bipro.Fahrzeug;

    public static class BiPROKennzeichenFabrik
    {
        public static BT_Kennzeichen ErzeugeKennzeichen()
        {
            BT_Kennzeichen result = new BT_Kennzeichen();
            result.Kennzeichenart.Add(new BT_Kennzeichenart());

            return result;
        }

        public static BT_Kennzeichen ErzeugeKennzeichen(BT_ST_Kennzeichenart? kennzeichenart, int? betriebszeitraumVon, int? betriebszeitraumBis)
        {
            BT_Kennzeichen result = null;

            // Only AmtlichesSaisonkennzeichen_ZS takes the month range; for any other plate type,
            // including null, betriebszeitraumVon and betriebszeitraumBis are ignored.
            if (BT_ST_Kennzeichenart.AmtlichesSaisonkennzeichen_ZS == kennzeichenart)
            {
                result = new BT_Kennzeichen
                {
                    BetriebszeitraumVon = MonatHelper.GetMonat(betriebszeitraumVon),
                    BetriebszeitraumBis = MonatHelper.GetMonat(betriebszeitraumBis)
                };
            }
            else
            {
                result = new BT_Kennzeichen();
            }

            // The requested type is recorded even when it is null, so a plate-type entry is added
            // in every case.
            result.Kennzeichenart.Add(new BT_Kennzeichenart { MerkmalKennzeichenart = kennzeichenart });

            return result;
        }
    }
}
