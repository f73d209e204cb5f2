/*
 * Implements the bAV analysis calculator on top of BT_BavOF. Construction makes sure a BT_Analyse
 * data object exists, sets the module name and installs fresh OF presets, in that order.
 * GetWorkFlow returns the fixed page sequence of the analysis. ZielPdfDateiname builds the output
 * file name from the customer name, the literal "bAVSteuerSv_", an abbreviation of the
 * implementation path and the contribution amount. The shared helpers then add a date/GUID part
 * and adjust the name.
 */
using System;
using System.Collections.Generic;

using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Basis;

using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.Global.Version;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.BL.BAV;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;

namespace SYRIVO.Net.BL.BavOF.Rechner
{
    /// <summary>
    /// Klasse für den Analyserechner
    /// </summary>
    public class BT_AnalyseRechner : BT_BavOF
    {

        public BT_AnalyseRechner()
            : base(null)
        {
            // Init runs after the base constructor has taken the passed data, so it only fills in
            // what is still missing around that data.
            Init();
        }

        public BT_AnalyseRechner(BT_Geschaeftsvorgang _daten)
            : base(_daten)
        {
            Init();
        }
        
        #region Properties
        /// <summary>
        /// Overrides the base flag so that every instance of this calculator reports true.
        /// </summary>
        public override bool IstAnalyseRechner
        {
            get
            {
                return true;
            }
        }
       
        #endregion
        private void Init()
        {
            // The data is replaced by an empty BT_Analyse only when no analysis is present, so
            // passed-in analysis data is kept. This must come before SetModulname, which writes
            // into Daten.
            if (this.Analyse == null)
            {
                this.Daten = new BT_Analyse();
            }
            
            SetModulname();

            // The presets are replaced by a new object on every Init, whatever was set before.
            this.Voreinstellungen = new BT_VoreinstellungenOF();
        }

        protected override void SetModulname()
        {
            // The module name is the enum member name of Modul.Analyse. Log4BT.Applikation is set
            // through the type, so it is shared, and the calculator set up last decides the value.
            this.Daten.Modulname = Modul.Analyse.ToString();  // Name des Moduls (Pfad zu Metypen)

            Log4BT.Applikation = this.Daten.Modulname;
        }

        public override List<WorkFlowSchrittDaten> GetWorkFlow()
        {
            // Every step uses the default enum value as WorkFlowSchritt, so steps differ only by
            // DisplayName and EfiName. These pairs need not match, for example "Steuer/SV" maps to
            // "Analyse" and "Prüfung" maps to "Gesundheit".
            var ret = new List<Basis.WorkFlowSchrittDaten>();

            var ausgewaehlterWfs = new WorkFlowSchrittDaten()
            {
                WorkFlowSchritt = default(Basis.BT_Enumerationen.BT_WorkFlowSchritt),
                DisplayName = "Einstellungen",
                IstVoreinstellungsSeite = false,
                EfiName = "Allgemein"
            };
            ret.Add(ausgewaehlterWfs);

            ausgewaehlterWfs = new WorkFlowSchrittDaten()
            {
                WorkFlowSchritt = default(Basis.BT_Enumerationen.BT_WorkFlowSchritt),
                DisplayName = "Steuer/SV",
                IstVoreinstellungsSeite = false,
                EfiName = "Analyse"
            };
            ret.Add(ausgewaehlterWfs);

            ausgewaehlterWfs = new WorkFlowSchrittDaten()
            {
                WorkFlowSchritt = default(Basis.BT_Enumerationen.BT_WorkFlowSchritt),
                DisplayName = "Versorgung",
                IstVoreinstellungsSeite = false,
                EfiName = "Produkt"
            };
            ret.Add(ausgewaehlterWfs);

            ausgewaehlterWfs = new WorkFlowSchrittDaten()
            {
                WorkFlowSchritt = default(Basis.BT_Enumerationen.BT_WorkFlowSchritt),
                DisplayName = "Ausgabe",
                IstVoreinstellungsSeite = false,
                EfiName = "Ausgabe"
            };
            ret.Add(ausgewaehlterWfs);

            ausgewaehlterWfs = new WorkFlowSchrittDaten()
            {
                WorkFlowSchritt = default(Basis.BT_Enumerationen.BT_WorkFlowSchritt),
                DisplayName = "Prüfung",
                IstVoreinstellungsSeite = false,
                EfiName = "Gesundheit"
            };
            ret.Add(ausgewaehlterWfs);

            // When the setting is true there are 8 steps, with "Beratungsbogen" placed between
            // "Prüfung" and "Antrag". In every other case there are 7.
            if (this.Programmeinstellung.BeratungsbogenJN == true) //nur wenn Programmeinstellung Beratungsbogen auf J steht, Beratungsbogenseite anzeigen
            {
                ausgewaehlterWfs = new WorkFlowSchrittDaten()
                {
                    WorkFlowSchritt = default(Basis.BT_Enumerationen.BT_WorkFlowSchritt),
                    DisplayName = "Beratungsbogen",
                    IstVoreinstellungsSeite = false,
                    EfiName = "Beratung"
                };
                ret.Add(ausgewaehlterWfs);
            }

            ausgewaehlterWfs = new WorkFlowSchrittDaten()
            {
                WorkFlowSchritt = default(Basis.BT_Enumerationen.BT_WorkFlowSchritt),
                DisplayName = "Antrag",
                IstVoreinstellungsSeite = false,
                EfiName = "Antrag"
            };
            ret.Add(ausgewaehlterWfs);

            ausgewaehlterWfs = new WorkFlowSchrittDaten()
            {
                WorkFlowSchritt = default(Basis.BT_Enumerationen.BT_WorkFlowSchritt),
                DisplayName = "Abschluss",
                IstVoreinstellungsSeite = false,
                EfiName = "Abschluss"
            };
            ret.Add(ausgewaehlterWfs);

            return ret;
        }

        public override string ZielPdfDateiname
        {
            get
            {
                var partner = this.KundeAlsPerson;
                string dateiname = "";

                // Starts from an empty string, so the name part returned by the helper becomes the
                // prefix of the file name.
                dateiname = GetNameVornameFuerZielPdfDateiname(dateiname, partner.PartnerID);   //holt Schlüssel aus dem aktiven Kunden

                dateiname += "bAVSteuerSv_";
                // Without a desired bAV contract, only the name prefix and "bAVSteuerSv_" go into
                // the shared helpers below.
                var bav = GetGewuenschterBavVertrag();
                if (bav != null)
                {
                    // Implementation paths other than these three add no abbreviation.
                    var durchfuehrungsweg = bav.GetDurchfuehrungsweg();
                    if (durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Direktversicherung)
                    {
                        dateiname += "DV_";
                    }
                    else if (durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Unterstuetzungskasse)
                    {
                        dateiname += "UK_";
                    }
                    else if (durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Pensionskasse)
                    {
                        dateiname += "PK_";
                    }
                    // A missing contribution counts as 0. Zero or negative amounts add no amount
                    // segment at all.
                    var beitragBav = bav.GetBeitragBavAnalyse(partner) ?? 0;
                    if (beitragBav > 0)
                    {
                        // A whole amount uses "#", so 150 becomes "150EUR_". A fractional amount
                        // keeps two decimals in the current culture, so 150.5 becomes "150,50EUR_"
                        // under German culture. The guard above keeps "#" from producing an empty
                        // string for 0.
                        if (Math.Floor(beitragBav) == beitragBav)
                        {
                            dateiname += string.Format("{0:#}EUR_", beitragBav);
                        }
                        else
                        {
                            dateiname += string.Format("{0:#.00}EUR_", beitragBav);
                        }
                    }
                }
                // The two shared helpers run last and in this order, so the second one sees the
                // full name, including whatever the first one appends.
                dateiname = BT_AllgemeineFunktionen.GetDatumGuidFuerZielPdfDateiname(dateiname);

                dateiname = BT_AllgemeineFunktionen.KonformenDateinamenHerstellen(dateiname);

                return dateiname;
            }
        }

    }
}
