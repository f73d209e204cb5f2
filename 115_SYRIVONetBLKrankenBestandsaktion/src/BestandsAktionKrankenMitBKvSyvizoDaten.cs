using System;
using System.Collections.Generic;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.BL.KrankenBestandsaktion.Daten;
using SYRIVO.Net.BL.KrankenBestandsaktion.Native;
using SYRIVO.Net.BL.KrankenBestandsaktion.Objecter;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Tarifierung;

namespace SYRIVO.Net.BL.KrankenBestandsaktion
{
    /// <summary>
    /// Bestandsaktion-Klasse für Krankenprodukte mit KV-Daten.
    /// </summary>
    public class BestandsAktionKrankenMitBKvSyvizoDaten : BestandsAktionKranken<DatenBetrieblicheKrankenSyvizo>
    {
        /// <summary>
        /// Initialisiert eine neue Instanz der BestandsAktionKrankenMitBKvSyvizoDaten-Klasse.
        /// </summary>
        /// <param name="musterAntrag">Musterantrag für die Bestandsaktion.</param>
        /// <param name="benutzer">Der Benutzer.</param>
        public BestandsAktionKrankenMitBKvSyvizoDaten(BT_Antrag musterAntrag, IBT_Benutzer benutzer)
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
        public override IList<DatenBetrieblicheKrankenSyvizo> LadeKundendaten(byte[] ba)
        {
            // A null array is rejected before parsing, so callers get an ArgumentNullException
            // instead of a BT_Exception wrapping a parser error.
            if (ba == null)
            {
                throw new ArgumentNullException("ba");
            }

            // Both failure paths carry the same message text; only the Meldung category differs,
            // so callers can tell input problems from technical ones.
            try
            {
                // The loader is generic over the data type, so every row comes back as
                // DatenBetrieblicheKrankenSyvizo without further mapping.
                var d = new ObjektVonXlsxBestückerZentatorStapelSyvizo<DatenBetrieblicheKrankenSyvizo>();
                return d.BestückeObjektVonCsv(ba);
            }
            catch (XlsxFileException ex)
            {
                // An XlsxFileException means the file content itself could not be read, so it is
                // reported as a functional error the user can correct.
                throw new BT_Exception(
                    BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                        BT_ST_Meldungsart.Fehler,
                        BT_ST_Meldung.FachlicheMeldung,
                        "Beim Laden der Kundendaten ist ein Fehler aufgetreten.\n" + ex.Message),
                    ex);
            }
            catch (Exception ex)
            {
                // Every other exception is reported as a technical error; the original exception
                // stays attached as the inner exception for diagnosis.
                throw new BT_Exception(
                    BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                        BT_ST_Meldungsart.Fehler,
                        BT_ST_Meldung.Technisch_Allgemeiner_Fehler,
                        "Beim Laden der Kundendaten ist ein Fehler aufgetreten.\n" + ex.Message),
                    ex);
            }
        }
    }
}
