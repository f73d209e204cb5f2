/*
 * Declares two parameterless string-returning operations that an implementing facade provides for
 * removing or saving the current Bestandsaktion Leben.
 */
using SYRIVO.Net.DM;

namespace SYRIVO.Net.BL.BestandsaktionLebenOF
{
    /// <summary>
    /// Bestandsaktionen Leben
    /// </summary>
    public interface IBT_BestandsaktionenLebenOF
    {
        #region Produktiv

        #region Facade

        string EntferneAktuelleBestandsaktionLeben();

        string SpeichereAktuelleBestandsaktionLeben();

        #endregion

        #endregion
    }
}
