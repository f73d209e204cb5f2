using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.KrankenOF;
using SYRIVO.Net.DM.Bipro.Allgemein;

namespace SV_WSKrankenSpezial
{
    public class Druckanfragen
    {
        /// <summary>
        /// Returns true with an empty message when there is nothing to print. Otherwise success
        /// means the print step returned a null or empty message; any text is passed back in
        /// _meldung as the reason for failure.
        /// </summary>
        public static bool PruefeDruckanfragen(BT_Geschaeftsvorgang _daten, out string _meldung)
        {
            _meldung = string.Empty;
            if (_daten == null)
            {
                return true;    // es gibt gar keine Schablonen im Geschaeftsvorgang
            }

            // A null list and an empty list are treated alike: neither is an error.
            List<BT_Dokumentanforderung> _dokumentAnforderung = _daten.Dokumentanforderung;
            if (_dokumentAnforderung == null || _dokumentAnforderung.Count == 0)
            {
                return true;    // es gibt gar keine Schablonen im Geschaeftsvorgang
            }

            _meldung = BestueckeMitDokumenten(_daten, _dokumentAnforderung);

            if (!string.IsNullOrEmpty(_meldung))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Ermittle die angeforderte Dokumentart und erzeuge die Druckausgabe.
        /// </summary>
        /// <param name="_daten">Geschäftsvorgang</param>
        /// <param name="_dokumentAnforderung">Dokumentanforderungen des Geschäftsvorgangs</param>
        /// <returns>Meldung der Druckausgabe</returns>
        private static string BestueckeMitDokumenten(BT_Geschaeftsvorgang _daten, List<BT_Dokumentanforderung> _dokumentAnforderung)
        {
            // The "as" cast yields null when the transaction is not a BT_TAA, and that null is
            // what the constructor then receives.
            BT_KrankenOF _kra = new BT_KrankenOF(_daten as SYRIVO.Net.DM.Bipro.Tarifierung.BT_TAA);
            // Only one document type is printed, even if several are requested. The checks run in
            // order and each match overwrites the last, so the priority is MELTENEX >
            // Angebotsanforderung > Angebot > AntragVVG > Antrag. Reordering the checks changes
            // which document wins.
            string _save = "";
            // Requests with a null ArtID are skipped, not treated as errors.
            if (_dokumentAnforderung.Any(_dokument => (_dokument.ArtID != null) && _dokument.ArtID.Contains(SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_DokumentartID.Antrag)))//Antrag
            {
                _save = "Antrag";
            }
            if (_dokumentAnforderung.Any(_dokument => (_dokument.ArtID != null) && _dokument.ArtID.Contains(SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_DokumentartID.AntragVVG)))//AntragVVG
            {
                _save = "AntragVVG";
            }
            if (_dokumentAnforderung.Any(_dokument => (_dokument.ArtID != null) && _dokument.ArtID.Contains(SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_DokumentartID.Angebot)))//Angebot
            {
                _save = "Angebot";
            }
            if (_dokumentAnforderung.Any(_dokument => (_dokument.ArtID != null) && _dokument.ArtID.Contains(SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_DokumentartID.Angebotsanforderung)))//Angebotsanforderung
            {
                _save = "Angebotsanforderung";
            }
            if (_dokumentAnforderung.Any(_dokument => (_dokument.ArtID != null) && _dokument.ArtID.Contains(SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_DokumentartID.MELTENEX)))//MELTENEX
            {
                _save = "MELTENEX";
            }
          

            // If no request matched, _save keeps its initial value.
            return _kra.ErzeugeDruckausgabe(_daten, _save);

        }

    }
}
