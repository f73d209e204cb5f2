/*
 * Maps the group-company codes 2, 5 and 13 to their BT_ST_Konzerngesellschaft values; any other
 * code, null included, returns null, as the base class does.
 */
using SYRIVO.Net.DM.Zendelio.Allgemein;

namespace BiPROEnumModell.Allgemein.Oase
{
    /// <summary>
    /// Hilfsklasse für die Belgung der Konzernorgansiation.
    /// </summary>
    public class OaseKonzerngesellschaftHelper : KonzerngesellschaftHelper
    {
        public override BT_ST_Konzerngesellschaft? GetKonzerngesellschaft(int? kg)
        {
            switch (kg)
            {
                case 2:
                    return BT_ST_Konzerngesellschaft.VEMA;
                case 5:
                    return BT_ST_Konzerngesellschaft.Oase;
                case 13:
                    return BT_ST_Konzerngesellschaft.VEMAF;
            }
            return null;
        }
    }
}
