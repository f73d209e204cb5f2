/*
 * Picks the element id of the XXL legal protection module from four product flags. The flags are
 * tested in a fixed order and the first set flag wins, so when several are set the earlier one
 * decides. With none set, an error is raised.
 */
using System;

using SYRIVO.Net.TarifrechnerOBRENIX.Persistenz;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.RechtsSchutz;

using SYRIVO.Net.DM.Bipro.Datentypen;

using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.RechtsSchutz;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;

namespace SYRIVO.Net.TarifrechnerOBRENIX.RechnerFA.RechtsSchutz.Übergreifend.TarifVersion201601
{
    class XXLBausteinElementIdFabrik : IElementIdFabrik
    {
        private BiPROZugriffProduktRechtsSchutz produktdaten;

        public XXLBausteinElementIdFabrik(BiPROZugriffProduktRechtsSchutz produktdaten)
        {
            if (produktdaten == null)
            { throw new ArgumentNullException("produktdaten"); }

            this.produktdaten = produktdaten;
        }

        public int BestimmeElementId()
        {
            // Order matters: if both the private-and-occupational flag and the private,
            // occupational and traffic flag are set, 1003100 is returned.
            if (produktdaten.GetIstXxlPrivatBerufFAVorhanden())
            { return 1003100; }
            if (produktdaten.GetIstXxlPrivatBerufVerkehrFAVorhanden())
            { return 1017000; }
            if (produktdaten.GetIstXxlVerkehrFürFamilieFAVorhanden())
            { return 1016000; }
            if (produktdaten.GetIstXxlPrivatAb50FAVorhanden())
            { return 1005100; }
            throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(RechtsSchutzSpezifischeMeldungsTexte.FAKeineElementIDFürXXLBaustein);
        }
    }
}
