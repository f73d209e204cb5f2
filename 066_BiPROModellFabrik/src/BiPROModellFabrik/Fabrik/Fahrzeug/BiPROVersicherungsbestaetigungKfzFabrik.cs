/*
 * Builds a motor insurance confirmation with one field set, recording whether the vehicle owner
 * differs from the policyholder; a null input is passed through as is.
 */
namespace BiPROModellFabrik.Fabrik.Fahrzeug
{
    using SYRIVO.Net.DM.Bipro.Fahrzeug;

    public static class BiPROVersicherungsbestaetigungKfzFabrik
    {
        public static BT_VersicherungsbestaetigungKfz ErzeugeVersicherungsbestaetigungKfz(bool? halterAbweichendVonVersicherungsnehmerHalter)
        {
            BT_VersicherungsbestaetigungKfz vbKfz = new BT_VersicherungsbestaetigungKfz
            {
                HalterAbweichendVonVersicherungsnehmer = halterAbweichendVonVersicherungsnehmerHalter,
            };

            return vbKfz;
        }
    }
}
