/*
 * Sets up a BT_BavOF calculator for pension-fund contracts that calls SetMitarbeitertarifGewaehlt
 * with true on the product. Both constructors pass their data to the base and then run Init. Init
 * creates Daten when TAA is null, gives the BAV product the Pensionskasse route, writes the module
 * name and attaches fresh presets. CreateVoreinstellungsBl builds a second instance for the
 * presets, and GetWorkFlow lists four pages.
 */
using System;
using System.Collections.Generic;
using SYRIVO.Net.BL.BAV;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.Global;
using SYRIVO.Net.BL.BavOF.Rechner;
using BT_BAV = SYRIVO.Net.DM.Bipro.Leben.BT_BAV;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

namespace SYRIVO.Net.BL.BavOF.Rechner
{
  public class BT_PensionskasseMitarbeiterRechner : BT_BavOF
  {
    public BT_PensionskasseMitarbeiterRechner()
      : base(null)
    {
      Init();
    }

    public BT_PensionskasseMitarbeiterRechner(BT_Geschaeftsvorgang _daten)
      : base(_daten)
    {
      Init();
    }

    internal override BT_BavOF CreateVoreinstellungsBl()
    {
      // The object initializer runs after the constructor, so the Voreinstellungen that Init set
      // are cleared again on this copy, while the current user is carried over from this instance.
      return new BT_PensionskasseMitarbeiterRechner(new BT_Antrag()) { Voreinstellungen = null, AktuellerBenutzer = AktuellerBenutzer };
    }

    private void Init()
    {
      // Daten is replaced only when TAA is null; otherwise the data handed to the constructor
      // stays in place.
      if (TAA == null)
      {
        Daten = new BT_Antrag();
      }

      BT_Produkt produkt = BavProdukt();
      if (produkt != null)
      {
        if (produkt.BAV == null)
        {
          produkt.BAV = new BT_BAV();
        }

        produkt.BAV.Durchfuehrungsweg = BT_ST_Durchfuehrungsweg.Pensionskasse;
        SetMitarbeitertarifGewaehlt(produkt, true);
      }

      SetModulname();
      Voreinstellungen = new BT_VoreinstellungenOF();
    }

    protected override void SetModulname()
    {
      Daten.Modulname = SYRIVO.Net.Global.Version.Modul.BAV_PensionskasseMitarbeiter.ToString();
      SYRIVO.Net.Global.Logging.Log4BT.Applikation = Daten.Modulname;
    }

    public virtual List<WorkFlowSchrittDaten> GetWorkFlow()
    {
      // A new list is built on each call, and only the first page, Einstellungen, is flagged as a
      // presets page.
      return new List<WorkFlowSchrittDaten>()
                   {
                     new WorkFlowSchrittDaten { WorkFlowSchritt = BT_Enumerationen.BT_WorkFlowSchritt.EfiSeite, DisplayName = "Einstellungen", IstVoreinstellungsSeite = true, EfiName = "Allgemein" },
                     new WorkFlowSchrittDaten { WorkFlowSchritt = BT_Enumerationen.BT_WorkFlowSchritt.EfiSeite, DisplayName = "VersorgungPlus", IstVoreinstellungsSeite = false, EfiName = "Produkt" },
                     new WorkFlowSchrittDaten { WorkFlowSchritt = BT_Enumerationen.BT_WorkFlowSchritt.EfiSeite, DisplayName = "Steuer/SV", IstVoreinstellungsSeite = false, EfiName = "Analyse" },
                     new WorkFlowSchrittDaten { WorkFlowSchritt = BT_Enumerationen.BT_WorkFlowSchritt.EfiSeite, DisplayName = "Ausgabe", IstVoreinstellungsSeite = false, EfiName = "Ausgabe" }
                   };
    }
  }
}
