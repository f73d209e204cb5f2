using System;

using SYRIVO.Net.DM.Zendelio.Leben;


namespace SYRIVO.Net.BL.BAV.XmlDaten.XmlGenerator
{
    /// <summary>
    /// Maps each benefit type of a promise to the generator that builds its XML node. Callers must
    /// handle a null result, which means no node at all.
    /// </summary>
    public static class BT_XmlGeneratorVersorgungsartFactory
    {
        /// <summary>
        /// Für eine bestimmte Versorgungsart wird das Objekt zur Bildung des passenden Knotens generiert
        /// </summary>
        /// <param name="versorgung">Versorgung, für die der Knoten gebildet werden soll</param>
        /// <param name="zusage">Zusage, in der die Versorgung enthalten ist</param>
        /// <param name="istTaldaza">Gibt an, ob Knoten für TALDAZA gebildet werden soll</param>
        /// <returns>Generator des Knotens oder <value>null</value> falls kein Knoten gebildet werden soll</returns>
        public static BT_XmlGeneratorVersorgungsart GetVersorgungsartKnotenGenerator(BT_Versorgung versorgung, BT_Zusage zusage, bool istTaldaza)
        {
            // The order of the type checks only matters if one benefit class derives from another.
            // A subclass must be tested before its base.
            if (versorgung is BT_AltersVersorgung)
                return new BT_XmlGeneratorVersorgungsartAlter(versorgung, zusage, istTaldaza);
            if (versorgung is BT_InvalidenVersorgung)
                return new BT_XmlGeneratorVersorgungsartInvaliden(versorgung, zusage, istTaldaza);
            if (versorgung is BT_WitwenVersorgung)
                return new BT_XmlGeneratorVersorgungsartWitwen(versorgung, zusage, istTaldaza);
            // Orphan benefits are known but deliberately produce no node. This is why null is
            // returned rather than an exception.
            if (versorgung is BT_WaisenVersorgung)
                return null;

            // Any other benefit type fails loudly. It is not skipped silently.
            throw new NotImplementedException("Diese Versorgungsart wird nicht unterstützt.");
        }
    }
}
