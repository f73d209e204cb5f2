/*
 * Defines string keys for input fields and sections, and each key's value equals its own constant
 * name. The keys fall into blocks: a Vermittler group, fields for defining a Berechtigung,
 * headings with Alle/Aktuelle pairs for Rechte, Depots and Tarife, and a group for assigning a
 * Berechtigung from a list.
 */
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;

namespace SYRIVO.Net.BL.BenutzerverwaltungOF
{
    /// <summary>
    /// The class holds only const fields, so each value is copied into referencing assemblies when
    /// they compile; changing a value needs those assemblies rebuilt.
    /// </summary>
    public static class BT_BerechtigungErfassungsfeld
    {
        //Felder
        public const string GruppeVermittler = "GruppeVermittler";
        public const string Vermittlernummer = "Vermittlernummer";
        public const string VermittlernummerNurLesen = "VermittlernummerNurLesen";
        public const string Agenturname = "Agenturname";
        public const string Email = "Email";

        /// <summary>
        /// BerechtigungGueltigAb and BerechtigungGueltigBis are separate keys, one for each end of
        /// the validity period.
        /// </summary>
        public const string GruppeBerechtigungDefinieren = "GruppeBerechtigungDefinieren";
        public const string BezeichnungBerechtigung = "BezeichnungBerechtigung";
        public const string KennungKennwort = "KennungKennwort";
        public const string BeschreibungBerechtigung = "BeschreibungBerechtigung";
        public const string ZielgruppeBerechtigung = "ZielgruppeBerechtigung";
        public const string BerechtigungGueltigAb = "BerechtigungGueltigAb";
        public const string BerechtigungGueltigBis = "BerechtigungGueltigBis";

        public const string UeberschriftRechte = "UeberschriftRechte";

        public const string AlleRechte = "AlleRechte";
        public const string AktuelleRechte = "AktuelleRechte";

        public const string UeberschriftDepots = "UeberschriftDepots";

        public const string AlleDepots = "AlleDepots";
        public const string AktuelleDepots = "AktuelleDepots";

        public const string UeberschriftTarife = "UeberschriftTarife";

        public const string AlleTarife = "AlleTarife";
        public const string AktuelleTarife = "AktuelleTarife";

        public const string GruppeBerechtigungZuweisen = "GruppeBerechtigungZuweisen";
        public const string BerechtigungListe = "BerechtigungListe";
    }
}
