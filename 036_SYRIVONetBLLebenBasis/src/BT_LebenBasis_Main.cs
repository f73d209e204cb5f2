#region Using
using SYRIVO.Net.BL.Basis;
#endregion
namespace SYRIVO.Net.BL.LebenBasis
{
    public partial class BT_LebenBasis : BT_Basis
    {
        /// <summary>Schlüssel der technischen Daten des Vorgangs.</summary>
        public static class BT_TechnBasisSchluessel
        {
            /// <summary>Erster Aufruf eines Rechners; der erste Aufbau der Reiter setzt ihn zurück.</summary>
            public const string ErstAufruf = "ErstAufruf";
        }

        /// <summary>
        /// Produkte, für die eine Vorabanfrage gestellt werden kann
        /// </summary>
        public enum BT_EnumProdukteVorabanfrage
        {
            /// <summary>
            /// Values are explicit, starting at zero; if they are stored or exchanged as integers,
            /// changing or reordering them alters the meaning of existing data.
            /// </summary>
            Berufsunfähigkeitsversicherung = 0,
            Krankentagegeldversicherung = 1,
            Risikoversicherung = 2,
            Kapitalversicherung = 3,
            Pflegeversicherung = 4,
            Grundfähigkeitsversicherung = 5,
            KindervorsorgeVersicherung = 6,
            DreadDisease = 7,
            BUZPlus = 8,
            JuniorSchutzBriefOhneVersorger,
            BU_OPT = 10,
            EnteRisiko = 32,
            JuniorSchutzbrief = 33,
            Todesfallleistung = 34,
            Ablaufleistung = 35,
            Risikolebensversicherung = 36,
            Basis = 37,
            BR = 38,
            SPE = 39,
        }
    }
}
