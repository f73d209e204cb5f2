/*
 * Finds or creates the application check kept among the current application's additional
 * application data, selected by its kind. The instance method works on TAA as BT_Antrag. It makes
 * sure the list exists and returns the first check whose ArtID is null or equals the requested
 * kind. Failing that, a non-DM request clones a DM check, and otherwise a new empty check is
 * created. Each clone or new check is added to the list, so later calls find it. The static method
 * does the same lookup on a given application, adds nothing and returns null when nothing matches.
 */
using System.Linq;
using SYRIVO.Net.BL.Antrag;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Zendelio.Kranken;

namespace SYRIVO.Net.BL.AntragKranken
{
    /// <summary>
    /// Geschäftslogik für Kranken-Anträge
    /// </summary>
    public partial class BT_BLAntragKranken : BT_BLAntrag
   {
        #region SucheErstelleAntragspruefung
        /// <summary>
        /// Sucht bzw. Erstellt die Antragsprüfung für den aktuellen Antrag
        /// </summary>
        /// <param name="_art">DM-Art der Antragsprüfung</param>
        /// <returns>Antragsprüfung des aktuellen Antrags</returns>
        public BT_Antragspruefung SucheErstelleAntragspruefung(BT_ST_ArtAntragspruefung _art = BT_ST_ArtAntragspruefung.DM)
        {
            #region Declarations
            BT_Antragspruefung l_Result = null;
            #endregion

            #region Code
            // Creating the list here lets the Add calls below work on an application whose list
            // was null.
            if ((TAA as BT_Antrag).ZusaetzlicheAntragsdaten == null)
            {
                (TAA as BT_Antrag).ZusaetzlicheAntragsdaten = new BT_List<BT_ZusaetzlicheAntragsdaten>();
            }

            if ((TAA as BT_Antrag).ZusaetzlicheAntragsdaten.Count != 0)
            {
                // A check with ArtID null matches any requested kind, and the first match in list
                // order wins. For example, a null-kind check placed before one of the requested
                // kind is the one returned.
                BT_ZusaetzlicheAntragsdaten l_list = (TAA as BT_Antrag).ZusaetzlicheAntragsdaten.FirstOrDefault(
                    (BT_ZusaetzlicheAntragsdaten _z) => (_z is BT_Antragspruefung) && (((_z as BT_Antragspruefung).ArtID == null) || ((_z as BT_Antragspruefung).ArtID == _art)));

                if (l_list != null)
                {
                    l_Result = l_list as BT_Antragspruefung;
                }
                else
                {
                    // Es kann vom DM Antrag ein Clone erzeugt werden
                    if (_art != BT_ST_ArtAntragspruefung.DM)
                    {
                        // A null-kind check would already have matched above, so in effect only a
                        // check of kind DM is found here as the template.
                        l_list = (TAA as BT_Antrag).ZusaetzlicheAntragsdaten.FirstOrDefault(
                        (BT_ZusaetzlicheAntragsdaten _z) => (_z is BT_Antragspruefung) && (((_z as BT_Antragspruefung).ArtID == null) || 
                            ((_z as BT_Antragspruefung).ArtID == BT_ST_ArtAntragspruefung.DM)));

                        if (l_list != null)
                        {
                            // The clone gets the requested kind and is added, so the next call
                            // with this kind finds it in the first search.
                            l_Result = l_list.Clone() as BT_Antragspruefung;
                            l_Result.ArtID = _art;
                            ((TAA as BT_Antrag).ZusaetzlicheAntragsdaten).Add(l_Result);
                        }
                    }

                    
                }
            }

            // Reached for an empty list, or when there is neither a match nor a DM template. For
            // example, a DM request on an empty list creates and adds a new DM check.
            if (l_Result == null)
            {
                l_Result = new BT_Antragspruefung();
                l_Result.ArtID = _art;
                ((TAA as BT_Antrag).ZusaetzlicheAntragsdaten).Add(l_Result);
            }

            return l_Result;
            #endregion
        }
        #endregion SucheErstelleAntragspruefung

        /// <summary>
        /// Sucht die Antragsprüfung für den aktuellen Antrag
        /// </summary>
        /// <param name="_antrag">Antrag, in dem gesucht wird</param>
        /// <param name="_art">DM-Art der Antragsprüfung</param>
        /// <returns>Antragsprüfung des Antrags oder null</returns>
        public static BT_Antragspruefung SucheAntragspruefung(BT_Antrag _antrag, BT_ST_ArtAntragspruefung _art = BT_ST_ArtAntragspruefung.DM)
        {
            #region Code
            // A null or empty list yields null at once. Otherwise the same matching applies as in
            // the instance method, null-kind checks included.
            if (_antrag.ZusaetzlicheAntragsdaten != null && _antrag.ZusaetzlicheAntragsdaten.Count > 0)
            {
                BT_ZusaetzlicheAntragsdaten l_list = _antrag.ZusaetzlicheAntragsdaten.FirstOrDefault(
                    (BT_ZusaetzlicheAntragsdaten _z) => (_z is BT_Antragspruefung) && (((_z as BT_Antragspruefung).ArtID == null) || ((_z as BT_Antragspruefung).ArtID == _art)));

                if (l_list != null)
                {
                    return l_list as BT_Antragspruefung;

                }
            }

            return null;
            #endregion
        }


    }
}
