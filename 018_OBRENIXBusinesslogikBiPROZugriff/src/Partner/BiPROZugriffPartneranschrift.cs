/*
 * Wraps a BT_Partneranschrift and writes postcode and town into it; a null input is ignored, so
 * the stored value stays.
 */
using SYRIVO.Net.DM.Bipro.Partner;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Partner;

namespace OBRENIX.Businesslogik.BiPROZugriff.Partner
{
    public class BiPROZugriffPartneranschrift : IBiPROZugriffPartneranschrift
    {
        public BT_Partneranschrift Adresse { get; }

        public BiPROZugriffPartneranschrift(BT_Partneranschrift adresse)
        {
            Adresse = adresse;
        }

        public void SetPostleitzahl(string postleitzahl)
        {
            if (postleitzahl != null)
                Adresse.Postleitzahl = postleitzahl;
        }

        public void SetOrt(string ort)
        {
            if (ort != null)
            {
                // Towns longer than 30 characters are cut to the first 30; a 34-character name
                // keeps characters 0 to 29.
                if (ort.Length > 30)
                    ort = ort.Substring(0, 30);
                Adresse.Ort = ort;
            }
        }
    }
}
