/*
 * Sets up a BT_BavOF calculator for pension-fund contracts, like the employee variant but without
 * calling SetMitarbeitertarifGewaehlt and without its own workflow list. Init runs in both
 * constructors. It creates Daten when TAA is null, sets the Pensionskasse route on the BAV product
 * if one exists, writes the module name and attaches fresh presets.
 */
using System;
using SYRIVO.Net.BL.BAV;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.BL.BavOF.Rechner;
using BT_BAV = SYRIVO.Net.DM.Bipro.Leben.BT_BAV;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

namespace SYRIVO.Net.BL.BavOF.Rechner
{
  public class BT_PensionskasseRechner : BT_BavOF
  {
    public BT_PensionskasseRechner()
      : base(null)
    {
      Init();
    }

    public BT_PensionskasseRechner(BT_Geschaeftsvorgang _daten)
      : base(_daten)
    {
      Init();
    }

    internal override BT_BavOF CreateVoreinstellungsBl()
    {
      return new BT_PensionskasseRechner(new BT_Antrag()) { Voreinstellungen = null, AktuellerBenutzer = AktuellerBenutzer };
    }

    private void Init()
    {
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

        // The route is set only when BavProdukt returns a product; with none, the module name and
        // presets are still set.
        produkt.BAV.Durchfuehrungsweg = BT_ST_Durchfuehrungsweg.Pensionskasse;
      }

      SetModulname();
      Voreinstellungen = new BT_VoreinstellungenOF();
    }

    protected override void SetModulname()
    {
      Daten.Modulname = SYRIVO.Net.Global.Version.Modul.BAV_Pensionskasse.ToString();
      SYRIVO.Net.Global.Logging.Log4BT.Applikation = Daten.Modulname;
    }
  }
}
