/*
 * Builds file-name parts for life-insurance products from a product, a TAA object and a download
 * directory. The product constructor derives the Modul from the TAA through BT_Basis.GetModul. The
 * Modulnamen property maps that Modul to a short code, and for the general bAV module it uses the
 * product's Durchfuehrungsweg instead. LiefereVollstaendigenDateinamen currently returns exactly
 * that code.
 */
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Druckausgabesteuerung;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.Global.Version;
using System;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.Leben.Allgemein
{
    /// <summary>
    /// Erzeugt einen Dateinamen für Leben-Produkte.
    /// </summary>
    internal class BT_DateinameLV : BT_Dateiname
    {
        #region Properties
        /// <summary>
        /// Set by the product constructor from the TAA; Modulnamen switches on it, so changing it
        /// afterwards changes the resulting name.
        /// </summary>
        public Modul Modul { get; set; }
        public BT_Produkt Lebenprodukt { get; set; }

        public BT_TAA Taa { get; set; }

        private String DownloadVerzeichnis { get; set; }
        #endregion

        #region Konstruktoren
        public BT_DateinameLV(String _dateiname) : base(_dateiname)
        { }

        /// <summary>
        /// Stores product and TAA and derives the Modul from the TAA. The download directory is
        /// passed both to the base constructor and to DownloadVerzeichnis.
        /// </summary>
        public BT_DateinameLV(BT_Produkt _lebenProdukt, BT_TAA _taa, String _verzeichnisDownload) : base(_verzeichnisDownload)
        {
            Lebenprodukt = _lebenProdukt;
            Taa = _taa;

            Modul = BT_Basis.GetModul(_taa);

            DownloadVerzeichnis = _verzeichnisDownload;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Für die bAV wird der Namen des Durchfüghrungsweges verwendet
        ///  - DV = Direktversicherung
        ///  - PK = Pensionskasse
        ///  - UK = Unterstützungskasse
        /// </summary>
        public String Modulnamen
        {
            get
            {
                String modul = null;

                // The specific bAV modules map directly to fixed codes, while the general
                // Modul.BAV decides by the product's Durchfuehrungsweg.
                switch (Modul)
                {
                    case Modul.BAV_SteuerSV:
                        modul = "bAVSteuerSv";
                        break;
                    case Modul.BAV_Direktversicherung:
                        modul = "DV";
                        break;
                    case Modul.BAV_Pensionskasse:
                        modul = "PK";
                        break;
                    case Modul.BAV_Unterstützungskasse:
                        modul = "UK";
                        break;
                    case Modul.BAV:
                        // Without a product, without BAV data or with another Durchfuehrungsweg,
                        // modul stays null here and falls through to the enum name below.
                        if (Lebenprodukt != null && Lebenprodukt.BAV != null)
                        {
                            if (Lebenprodukt.BAV.Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Direktversicherung)
                            {
                                modul = "DV";
                            }
                            else if (Lebenprodukt.BAV.Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Pensionskasse)
                            {
                                modul = "PK";
                            }
                            else if (Lebenprodukt.BAV.Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Unterstuetzungskasse)
                            {
                                modul = "UK";
                            }
                        }

                        break;
                    default:
                        break;
                }

                // Any case not mapped above yields the enum member name. For example, Modul.BAV
                // with no BAV data on the product gives "BAV", while Modul.BAV with
                // Durchfuehrungsweg Pensionskasse already gave "PK" above.
                if (modul == null)
                    modul = Modul.ToString();


                return modul;
            }
        }

        public String VornameNachname()
        {
            if (Lebenprodukt != null && Lebenprodukt.IstBav())
            {
                BT_Elementarprodukt hv = Lebenprodukt.GetHauptVersicherung();

                if (hv != null && hv.VersichertePerson != null)
                {
                    var partnerId = hv.VersichertePerson.PartnerID;
                }
            }

            return "TODO";
        }

        /// <summary>
        /// The full name currently consists only of the module code from Modulnamen, for example
        /// "DV" for a Direktversicherung.
        /// </summary>
        public String LiefereVollstaendigenDateinamen
        {
            get
            {
                return Modulnamen;
            }
        }

        public String LiefereVerkuerztenDateinamen
        {
            get
            {
                return null;
            }
        }

        #endregion
    }
}
