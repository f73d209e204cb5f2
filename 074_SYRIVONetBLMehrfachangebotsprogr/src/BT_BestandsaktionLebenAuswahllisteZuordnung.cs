/*
 * Reads and writes a product assignment string kept on the first BT_BestandsaktionDaten entry of a
 * business transaction's additional data, and builds the selection list of assignments a user may
 * pick from. Create and FuelleBiPro work on the passed transaction, while Auswahlliste draws its
 * entries from the shared, lazily resolved DatenService.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.BL.BestandsaktionLeben;
using SYRIVO.Net.BL.BestandsaktionLebenBasis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Basis;



namespace SYRIVO.Net.BL.MehrfachangebotsprogrammOF
{
    public static class BT_BestandsaktionLebenAuswahllisteZuordnung
    {
        #region Properties

        private static BT_IBestandsaktionMelleNortenService dataService;

        /// <summary>
        /// Resolved through the factory with the configured data basis on the first read; a value
        /// assigned through the setter is returned instead, so a replacement must be set before the
        /// first read to take effect.
        /// </summary>
        public static BT_IBestandsaktionMelleNortenService DatenService
        {
            get
            {
                if (dataService == null)
                {
                    DatenService = BT_BestandsaktionLebenBasisFactory
                        .ResolveMelleNortenService(BT_DatenbasisKonfiguration.DatenbasisKonfiguration);
                }

                return dataService;
            }
            set { dataService = value; }
        }

        private static BT_BestandsaktionLeben bestandsaktionLeben;

        public static BT_BestandsaktionLeben BestandsaktionLeben
        {
            get { return bestandsaktionLeben ?? (bestandsaktionLeben = new BT_BestandsaktionLeben()); }
        }


        #endregion

        /// <summary>
        /// Returns the Produktzuordnung of the first BT_BestandsaktionDaten entry, or an empty
        /// string when daten is null or holds no such entry.
        /// </summary>
        public static string Create(BT_Geschaeftsvorgang daten)
        {
            try
            {
                if (daten != null)
                {
                    var zusaetzlik = daten.ZusaetzlicheGeschaeftsvorgangDaten
                        .Where(item => item is BT_BestandsaktionDaten).FirstOrDefault();
                    if (zusaetzlik != null)
                    {
                        var tmpDaten = zusaetzlik as BT_BestandsaktionDaten;
                        if (tmpDaten != null)
                        {
                            return tmpDaten.Produktzuordnung;
                        }
                    }
                }
                return string.Empty;
            }
            catch (Exception ex)
            {
                // Failures are logged under the product version area and then passed on to the
                // caller.
                Log4BT.Fehler(BT_LogBereich.Produktversion, ex);
                throw ex;
            }
        }

        /// <summary>
        /// Stores wert on the first BT_BestandsaktionDaten entry, adding one when none exists; a
        /// repeated call overwrites that entry instead of adding a second.
        /// </summary>
        public static void FuelleBiPro(string wert, BT_Geschaeftsvorgang daten)
        {
            try
            {
                // A null transaction or an empty wert leaves the data untouched, so an existing
                // assignment cannot be cleared through this method.
                if (daten != null && !string.IsNullOrEmpty(wert))
                {
                    var zusaetzlik = daten.ZusaetzlicheGeschaeftsvorgangDaten
                        .Where(item => item is BT_BestandsaktionDaten).FirstOrDefault();
                    if (zusaetzlik == null)
                    {
                        zusaetzlik = new BT_BestandsaktionDaten();
                        (zusaetzlik as BT_BestandsaktionDaten).Produktzuordnung = wert;
                        daten.ZusaetzlicheGeschaeftsvorgangDaten.Add(zusaetzlik);
                    }
                    else
                    {
                        (zusaetzlik as BT_BestandsaktionDaten).Produktzuordnung = wert;
                    }
                }
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Produktversion, ex);
                throw ex;
            }
        }

        /// <summary>
        /// Each entry uses Name as its key and Anzeigename as its shown text; if Zuordnungen
        /// returns null, an empty list is returned.
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> Auswahlliste()
        {
            var rVal = new BT_List<BT_AuswahlEintrag<string>>();
            var erg = DatenService.Zuordnungen();
            if (erg != null)
            {
                foreach (var item in erg)
                {
                    // An entry is kept only when both texts are non-empty and the filter below
                    // returns false for its name.
                    if (!string.IsNullOrEmpty(item.Name) && !string.IsNullOrEmpty(item.Anzeigename) && !IstInAusschlussliste(item.Name))
                    {
                        rVal.Add(new BT_AuswahlEintrag<string>(item.Name, item.Anzeigename));
                    }
                }
            }
            return rVal;
        }

        /// <summary>
        /// Returns false for exactly four names and for null or empty input, and true for every
        /// other name, so only those four pass the filter in Auswahlliste. The comparison is
        /// ordinal and case-sensitive: "privatrente" returns true and is dropped.
        /// </summary>
        private static bool IstInAusschlussliste(string name)
        {
            if (!string.IsNullOrEmpty(name))
            {
                if (name.Equals("Bestattungsvorsorge"))
                    return false;
                if (name.Equals("Berufsunfaehigkeit"))
                    return false;
                if (name.Equals("Kinderversorgung"))
                    return false;
                if (name.Equals("PrivatRente"))
                    return false;
                return true;
            }

            return false;
        }
    }
}
