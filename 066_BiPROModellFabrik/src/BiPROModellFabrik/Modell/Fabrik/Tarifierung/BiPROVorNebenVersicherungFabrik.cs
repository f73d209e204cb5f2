/*
 * Creates prior/other insurance access objects. One is empty but still gets an empty insurer
 * object; the other has an insurer PartnerID and a line of business and is added to the
 * VorNebenVersicherung list of the TAA data.
 */
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using OBRENIX.Businesslogik.BiPROZugriff.Allgemein;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces;

namespace BiPROModellFabrik.Modell.Fabrik.Tarifierung
{
    public static class BiPROVorNebenVersicherungFabrik
    {
        public static IBiPROZugriffVorNebenVersicherung ErzeugeVorNebenVersicherung()
        {
            // The empty insurer is set up front, so Versicherungsunternehmen is never null on a
            // newly created object.
            return new BiPROZugriffVorNebenVersicherung(
                new BT_VorNebenVersicherung()
                {
                    Versicherungsunternehmen = new BT_Versicherungsunternehmen()
                });
        }

        public static IBiPROZugriffVorNebenVersicherung ErzeugeVorNebenVersicherung(IBiPROZugriffTAA zugriffTaa,
                                                                                    BT_ST_Sparte sparte, string partnerId)
        {
            var unternehmen = new BT_Versicherungsunternehmen()
                                  {
                                      PartnerID = partnerId
                                  };
            var vnersicherung = new BT_VorNebenVersicherung()
                                    {
                                        Versicherungsunternehmen = unternehmen,
                                        Sparte = sparte
                                    };

            IBiPROZugriffVorNebenVersicherung zugriff = new BiPROZugriffVorNebenVersicherung(vnersicherung);
            // Each call appends a new entry, so calling twice with the same arguments leaves two
            // entries in the list.
            zugriffTaa.TaaDaten.VorNebenVersicherung.Add(zugriff.VorNebenVersicherung);

            return zugriff;
        }
    }
}
