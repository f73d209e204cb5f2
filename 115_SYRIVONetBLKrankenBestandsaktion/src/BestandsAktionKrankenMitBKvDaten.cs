/*
 * Runs the same batch recalculation for records of type DatenBetrieblicheKranken, which are read
 * from an XLSX workbook instead of CSV. Everything after loading is inherited. The result file is
 * still written as CSV, and the SG2A step is skipped because its exact type check does not match
 * this record type.
 */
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
    public class BestandsAktionKrankenMitBKvDaten : BestandsAktionKranken<DatenBetrieblicheKranken>
    {
        public BestandsAktionKrankenMitBKvDaten(BT_Antrag musterAntrag, IBT_Benutzer benutzer)
            : base(musterAntrag, benutzer)
        { }

        /// <summary>
        /// The base class's loading step calls this override through the virtual call, so Start and
        /// StartfürStapel both read anfrage.CsvInput as a workbook. XLSX format errors and all
        /// other errors are wrapped with different message ids. Both keep the inner message text.
        /// </summary>
        public override IList<DatenBetrieblicheKranken> LadeKundendaten(byte[] ba)
        {
            if (ba == null)
            {
                throw new ArgumentNullException("ba");
            }

            try
            {
                var bestückeLgeKundendaten = new ObjektVonXlsxBestücker<DatenBetrieblicheKranken>();
                return bestückeLgeKundendaten.BestückeObjektVonCsv(ba);
            }
            catch (XlsxFileException exception)
            {
                throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.unbekannt,
                    string.Format("Beim Laden der Kundendaten ist ein Fehler aufgetreten.\n{0}", exception.Message)), exception);
            }
            catch (Exception exception)
            {
                throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.BM_INVALID_FILE,
                    string.Format("Beim Laden der Kundendaten ist ein Fehler aufgetreten.\n{0}", exception.Message)), exception);
            }
        }
    }
}
