/*
 * Sets up the Vollversicherung variant of the health calculator on top of BT_VollZusatzOF: the
 * parameterless constructor starts from a new BT_Antrag and the other wraps an existing BT_TAA.
 * Both constructors run Initialisiere, which stamps the module version and name on the business
 * case and points logging at that name.
 */
using SYRIVO.Net.BL.BasisOF; using SYRIVO.Net.BL.KrankenBasis; using SYRIVO.Net.Global; using SYRIVO.Net.BL.Kranken; using SYRIVO.Net.DM.Bipro.Allgemein; using SYRIVO.Net.DM.Bipro.Datentypen; using SYRIVO.Net.DM.Bipro.Kranken; using SYRIVO.Net.DM.Bipro.Partner; using SYRIVO.Net.DM.Schnittstelle; using System; using System.Collections.Generic; using System.Linq; using System.Text; using SYRIVO.Net.DM.Basis;  using SYRIVO.Net.DM.Bipro.Tarifierung; using SYRIVO.Net.DM.Zendelio.Allgemein; using SYRIVO.Net.Global.Logging; using SYRIVO.Net.Global.Version; 

namespace SYRIVO.Net.BL.KrankenOF.Rechner.VollZusatz 
{  
 public class BT_VollOF : BT_VollZusatzOF 
 { 
  #region Konstruktor{  
  public BT_VollOF() : base(new BT_Antrag() ) 
  { 
   Initialisiere( Daten ); 
   // The customer is flagged as a person to be insured, and two separate calculator data entries
   // are attached to the business case.
   BT_Person kunde = getKunde();
   SetPersonVersichernJN(true, kunde);
   Daten.ZusaetzlicheGeschaeftsvorgangDaten.Add(new DM.Zendelio.Kranken.BT_PflegerechnerDaten() ); 
   Daten.ZusaetzlicheGeschaeftsvorgangDaten.Add(new DM.Zendelio.Kranken.BT_PflegerechnerDaten() ); 
  }
  public BT_VollOF( BT_TAA _taa) : base(_taa) 
  { 
   Initialisiere( _taa ); 
   m_voreinstellungBL = null;
  }
  private void Initialisiere( BT_Geschaeftsvorgang _gevo )
  {
   Erfassungsversion = BT_Version.GetModulVersion(Modul.KV_VollZusatz);
   _gevo.Modulname = Modul.KV_VollZusatz.ToString();
   // The log application is read from the module name assigned on the previous line, so these two
   // lines must stay in this order.
   Log4BT.Applikation = _gevo.Modulname;
   SetzeInfoVersionKundenrechner( false );
  } 
  #endregion Konstruktor}   
 }
}
