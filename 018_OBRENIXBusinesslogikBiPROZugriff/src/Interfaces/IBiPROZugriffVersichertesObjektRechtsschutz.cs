using SYRIVO.Net.DM.Zendelio.Rechtsschutz;

namespace OBRENIX.Businesslogik.BiPROZugriff.Interfaces
{
    /// <summary>
    /// Wraps the legal-protection insured-object record and its link to an object by ID.
    /// </summary>
    public interface IBiPROZugriffVersichertesObjektRechtsschutz
    {
        /// <summary>
        /// Get the BT_VersichertesObjekt with its children
        /// </summary>
        BT_VersichertesObjekt VersichertesObjektRechtsschutz { get; }

        /// <summary>
        /// Must match an existing object ID for the lookup through the TAA.
        /// </summary>
        void SetGegenstandID(string gegenstandID);
    }
}
