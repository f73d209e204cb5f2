/*
 * Builds the usage block (BT_PKWNutzung) of a BiPRO car. The youngest age is written to both the
 * male and the female field and marked as known. The long overload also derives the mileage class
 * and sets the oldest-user age according to the circle of users.
 */
using BiPROEnumModell.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Fahrzeug;

namespace BiPROModellFabrik.Fabrik.Fahrzeug
{
    public static class BiPROPKWNutzungFabrik
    {
        /// <summary>
        /// Short form: only the youngest ages are set, and the "unknown" flag is false even when
        /// the age is null.
        /// </summary>
        public static BT_PKWNutzung ErzeugePKWNutzung(int? alterJüngsterNutzer)
        {
            return new BT_PKWNutzung
            {
                AlterJuengsterMaennlicherNutzer = alterJüngsterNutzer,
                AlterJuengsterWeiblicherNutzer = alterJüngsterNutzer,
                AlterJuengsterNutzerUnbekannt = false
            };
        }

        public static BT_PKWNutzung ErzeugePKWNutzung(int? alterJüngsterNutzer,
                                                    int? alterAeltesterNutzer,
                                                    bool? begleitetesFahrenNutzer,
                                                    SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Nutzerkreis? nutzerkreis,
                                                    int fahrleistung)
        {
            BT_PKWNutzung nutzung = new BT_PKWNutzung
            {
                JahresfahrleistungKlasse = FahrleistungKlasseHelper.GetFahrleistungKlasse(fahrleistung),
                BegleitetesFahrenNutzer = begleitetesFahrenNutzer,

                AlterJuengsterMaennlicherNutzer = alterJüngsterNutzer,
                AlterJuengsterWeiblicherNutzer = alterJüngsterNutzer,
                AlterJuengsterNutzerUnbekannt = false
            };

            //Setze Nutzerkreis nur, wenn er vorhanden ist
            if (nutzerkreis.HasValue)
            {
                // A null nutzerkreis adds nothing here and also matches none of the branches
                // below.
                nutzung.Nutzerkreis.Add(nutzerkreis.Value);
            }

            //Damit der WS Nutzerkreis und AeltesterNutzer konsistent bleibt,
            //feste Anbindung von AeltesterNutzer für FW und VN mit Kinder
            if (BT_ST_Nutzerkreis.beliebig == nutzerkreis || BT_ST_Nutzerkreis.Familienfahrer == nutzerkreis)
            {
                // For beliebig and Familienfahrer, the given oldest age is stored and marked as
                // known.
                nutzung.AlterAeltesterNutzer = alterAeltesterNutzer;
                nutzung.AlterAeltesterNutzerUnbekannt = false;
            }
            else if (BT_ST_Nutzerkreis.Versicherungsnehmer == nutzerkreis)
            {
                // For Versicherungsnehmer, the oldest age is copied from the youngest, so youngest
                // 30 gives oldest 30, and alterAeltesterNutzer is ignored. The "unknown" flag
                // keeps its default.
                nutzung.AlterAeltesterNutzer = alterJüngsterNutzer;
            }
            // For a null or any other circle of users, no oldest age is set.
            return nutzung;
        }
    }

}
