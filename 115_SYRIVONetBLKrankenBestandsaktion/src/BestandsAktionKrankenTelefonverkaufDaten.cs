using System;
using System.Collections.Generic;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.BL.KrankenBestandsaktion.Daten;
using SYRIVO.Net.BL.KrankenBestandsaktion.Native;
using SYRIVO.Net.BL.KrankenBestandsaktion.Objecter;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.DM.Bipro.Tarifierung;

namespace SYRIVO.Net.BL.KrankenBestandsaktion
{
    /// <summary>
    /// Bestandsaktion-Klasse für Krankenprodukte.
    /// </summary>
    public class BestandsAktionKrankenTelefonverkaufDaten : BestandsAktionKranken<DatenTelefonverkaufKranken>
    {
        /// <summary>
        /// Initialisiert eine neue Instanz der BestandsAktionKrankenTelefonverkaufDaten-Klasse.
        /// </summary>
        /// <param name="musterAntrag">Musterantrag für die Bestandsaktion.</param>
        /// <param name="benutzer">Der Benutzer.</param>
        public BestandsAktionKrankenTelefonverkaufDaten(BT_Antrag musterAntrag, IBT_Benutzer benutzer)
            : base(musterAntrag, benutzer)
        {
        }

        /// <summary>
        /// Lädt die Kundendaten aus der angegebenen Datei.
        /// </summary>
        /// <param name="ba">Das byte-Array, das die Kundendaten-Datei darstellt.</param>
        /// <returns>
        /// Die Liste mit den Kundendaten.
        /// </returns>
        /// <exception cref="System.ArgumentNullException">
        /// Der Parameter <paramref name="ba"/> hat den Wert <see cref="System.Null"/>.
        /// </exception>
        /// <exception cref="SYRIVO.Net.Global.Meldung.BT_Exception">Fehler beim Laden der Kundendaten.</exception>
        public override IList<DatenTelefonverkaufKranken> LadeKundendaten(byte[] ba)
        {
            // A null array is rejected before parsing, so callers get an ArgumentNullException
            // instead of a wrapped parser error.
            if (ba == null)
            {
                throw new ArgumentNullException("ba");
            }

            try
            {
                // This variant uses the telephone-sales loader; the only other difference from the
                // Syvizo loader is the target data type.
                var d = new ObjektVonXlsxBestückerTelefonverkauf<DatenTelefonverkaufKranken>();
                return d.BestückeObjektVonCsv(ba);
            }
            catch (XlsxFileException ex)
            {
                // File-content errors are reported as functional, so the user sees them as a
                // problem with the uploaded file.
                throw new BT_Exception(
                    BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                        BT_ST_Meldungsart.Fehler,
                        BT_ST_Meldung.FachlicheMeldung,
                        string.Format("Beim Laden der Kundendaten ist ein Fehler aufgetreten.\n{0}", ex.Message)),
                    ex);
            }
            catch (Exception ex)
            {
                // Anything else counts as technical; the message repeats the inner text, and the
                // exception is also kept as the inner exception.
                throw new BT_Exception(
                    BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                        BT_ST_Meldungsart.Fehler,
                        BT_ST_Meldung.Technisch_Allgemeiner_Fehler,
                        string.Format("Beim Laden der Kundendaten ist ein Fehler aufgetreten.\n{0}", ex.Message)),
                    ex);
            }
        }
    }
}
