/*
 * Bundles the insured and co-insured persons from the pension data with the current user. The
 * occupation group comes from the criteria for the insured person's occupation; when
 * BT_Berufkriterien.Create returns null, Berufsgruppe keeps its default enum value. BuDaten reads
 * the insured person and the user's rights from this object.
 */
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Zendelio.Allgemein;

namespace SYRIVO.Net.BL.LebenTOP.Vorgabe.Daten
{
    internal class Personendaten
    {
        public BT_Person VersichertePerson { get; private set; }
        public BT_Person MitVersichertePerson { get; private set; }
        public IBT_Benutzer AktuellerBenutzer { get; private set; }
        public BT_EnumBerufsgruppeBasis Berufsgruppe { get; private set; }

        public Personendaten(BT_BavBasis bav, IBT_Benutzer aktuellerBenutzer)
        {
            VersichertePerson = bav.VersichertePerson;
            AktuellerBenutzer = aktuellerBenutzer;
            MitVersichertePerson = bav.MitVersichertePerson;

            var berufkriterien = BT_Berufkriterien.Create(VersichertePerson.GetBeruf());
            if (berufkriterien != null)
            {
                Berufsgruppe = berufkriterien.Berufsgruppe;
            }
        }

    }
}
