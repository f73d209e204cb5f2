/*
 * Sets up a BT_BavOF calculator for the Unterstuetzungskasse route. Init is called by both
 * constructors. It creates Daten when TAA is null and creates the BAV part of the product if it is
 * missing. It then sets the route and passes the Schluessel of K2 with the product to
 * BT_TarifstufeInfo.FuelleBipro. Finally it records the module name and attaches fresh presets.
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
  public class BT_UKasseRechner : BT_BavOF
  {
    public BT_UKasseRechner()
      : base(null)
    {
      Init();
    }

    public BT_UKasseRechner(BT_Geschaeftsvorgang _daten)
      : base(_daten)
    {
      Init();
    }

    internal override BT_BavOF CreateVoreinstellungsBl()
    {
      return new BT_UKasseRechner(new BT_Antrag()) { Voreinstellungen = null, AktuellerBenutzer = AktuellerBenutzer };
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

        produkt.BAV.Durchfuehrungsweg = BT_ST_Durchfuehrungsweg.Unterstuetzungskasse;
        BT_TarifstufeInfo.FuelleBipro(BT_TarifstufeInfo.K2.Schluessel, produkt);
      }

      SetModulname();
      Voreinstellungen = new BT_VoreinstellungenOF();
    }

    protected override void SetModulname()
    {
      // The module name is also written to Log4BT.Applikation, a static member, so the calculator
      // initialised last sets the value for everyone.
      Daten.Modulname = SYRIVO.Net.Global.Version.Modul.BAV_Unterstützungskasse.ToString();
      SYRIVO.Net.Global.Logging.Log4BT.Applikation = Daten.Modulname;
    }
  }
}
