/*
 * Builds the "Anwartschaft" input group for one person's health product. A mandatory choice of the
 * Anwartschaft type is always added once a product exists. When the product's current Anwartschaft
 * is not "none" and it has no BET, one boolean field follows for each tariff the product holds,
 * such as full, stationary, dental, hospital daily allowance, TA or TS. Each field reads and
 * writes the product through GetWertProduktObj and SetWertProduktObj. The group contract number,
 * or 0, decides which tariffs the GruppenvertragTarife checks allow.
 */
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.BL.Kranken;
using SYRIVO.Net.Global;
using SYRIVO.Net.BL.Kranken.Auswahllisten;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.BL.Kranken.Gruppenversicherung;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Schnittstelle;
using System.Linq; 
using SYRIVO.Net.DM.Bipro.Tarifierung; 
using SYRIVO.Net.DM.Zendelio.Allgemein; 
using SYRIVO.Net.Global.Logging; 
using SYRIVO.Net.Global.Version; 

namespace SYRIVO.Net.BL.KrankenOF.Rechner.VollZusatz 
{  
 public partial class BT_VollZusatzOF : BT_KrankenOF 
 {
  private void AddAnwartschaftErfassungsfelder( BT_ErfassungsfeldInfo gruppe, BT_Person person) 
  { 
   // iVertragsnummer stays 0 when there is no group partner, and TryParse also yields 0 for text
   // that is not an integer. That 0 then goes to every GruppenvertragTarife check below.
   int iVertragsnummer = 0; if (person.Gruppenvertragspartner != null) 
   { 
    int.TryParse(person.Gruppenvertragspartner.Gruppenvertragsnummer, out iVertragsnummer); 
   }
   BT_KrankenProdukt produkt = HoleKrankenProdukt(person); 
   // Without a product nothing is added, not even the empty Anwartschaft group.
   if ( produkt == null ) 
    return; 
   BT_ErfassungsfeldInfo gruppeAnwartschaft = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeAnwartschaft", "Anwartschaft Krankheitskostenvollvers."); gruppeAnwartschaft.Uid = "AnwartschaftAufeine Krankheitskostenvollversicherung"; 
   // The group gets the Sack marker only when the request is not Angebot Plus.
   if (TAA.IstAngebotPlus() == false) 
   { 
    gruppeAnwartschaft.AddKennzeichen(BT_Kennzeichen.Sack); 
   } 
   gruppe.Add(gruppeAnwartschaft); 
   BT_ErfassungsfeldInfo<string> ki_AuswahlAnwartschaft = BT_ErfassungsfeldFabrik.InfoStringPflicht("AuswahlAnwartschaft", "Art der Anwartschaft"); 
   ki_AuswahlAnwartschaft.Uid = "AuswahlAnwartschaft"; 
   ki_AuswahlAnwartschaft.AuswahlListe = BT_AnwartschaftInfo.Liste(person, produkt).ToList(); 
   ki_AuswahlAnwartschaft.StandardWert = BT_AnwartschaftInfo.KeineAnwartschaft.Schluessel; 
   ki_AuswahlAnwartschaft.UpdateNoetig = true; 
   // With BET on the product and BE allowed by the group contract, the choice gets a warning
   // naming BE and the Sack marker, and the product is filled with the KeineAnwartschaft text.
   if (produkt.HatBET() && GruppenvertragTarife.IstTarifVersicherbar(iVertragsnummer, BT_Tarif.KV_TARIFE.BE)) 
   { 
    ki_AuswahlAnwartschaft.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Warnung, BT_ST_Meldung.Ohne_0, string.Format(SYRIVO.Net.BL.KrankenBasis.Properties.Resources.FehlerAnwartschaftMitTarif, BT_Tarif.KV_TARIFE.BE))); 
    ki_AuswahlAnwartschaft.AddKennzeichen(BT_Kennzeichen.Sack); 
    BT_AnwartschaftInfo.FuelleBipro(produkt, BT_AnwartschaftInfo.KeineAnwartschaft.Text); 
   } 
   ki_AuswahlAnwartschaft.AddTo(gruppeAnwartschaft, produkt, GetWertProduktObj, SetWertProduktObj, false); 
   // With BET, anwartschaft stays null, so none of the tariff fields below are built.
   BT_AnwartschaftInfo anwartschaft = ( (produkt.HatBET() == false) ? BT_AnwartschaftInfo.Create(produkt) : null );
   if (anwartschaft != null && anwartschaft.Anwartschaft != BT_ST_Anwartschaft.KeineAnwartschaft_0) 
   { 
    string vollTarif = BT_VollInfo.GetWert(produkt, GruppenvertragTarife.VollKostenTarife(iVertragsnummer)); 
    if (vollTarif != null) 
    { 
     // A TOP3PLUS value is written back to the product as TOP3 and then re-read from the full
     // list. The label therefore shows the value after that replacement, not the PLUS name.
     if (vollTarif == "TOP3PLUS") 
     { 
      BT_VollInfo.FuelleBipro(BT_Tarif.KV_TARIFE.TOP3.ToString(), produkt, BT_VollInfo.Alle()); 
      vollTarif = BT_VollInfo.GetWert(produkt, BT_VollInfo.Alle()); 
     } 
     // This check runs after the TOP3PLUS one, so it only matches when the value read at that
     // point is TOP6PLUS.
     if (vollTarif == "TOP6PLUS") 
     { 
      BT_VollInfo.FuelleBipro(BT_Tarif.KV_TARIFE.TOP6.ToString(), produkt, BT_VollInfo.Alle()); 
      vollTarif = BT_VollInfo.GetWert(produkt, BT_VollInfo.Alle()); 
     } 
     BT_ErfassungsfeldInfo<bool?> ki_VollTarif = BT_ErfassungsfeldFabrik.InfoBoolPflichtfeld("VollTarifAnwartschaft", "Vollversicherungstarif (" + vollTarif + ")"); 
     ki_VollTarif.Uid = "Vollversicherungstarif"; 
     ki_VollTarif.StandardWert = true; 
     ki_VollTarif.AddKennzeichen(BT_Kennzeichen.Sack); 
     ki_VollTarif.AddTo(gruppeAnwartschaft, produkt, GetWertProduktObj, SetWertProduktObj, false); 
    } 
    string stationTarif = BT_StationaerInfo.GetWert(produkt, GruppenvertragTarife.VollStationaer(iVertragsnummer)); 
    // GNOGO counts as no stationary tariff. In that case, or when no value is found, any NNPAM or
    // NNPZD on the product is removed.
    if (stationTarif != null && stationTarif != BT_Tarif.KV_TARIFE.GNOGO.ToString()) 
    { 
     BT_ErfassungsfeldInfo<bool?> ki_Stationaer = BT_ErfassungsfeldFabrik.InfoBoolPflichtfeld("StationaerTarifAnwartschaft", "Stationär Tarif (" + stationTarif + ")"); 
     ki_Stationaer.Uid = "StationaerTarif"; 
     ki_Stationaer.StandardWert = true; 
     ki_Stationaer.AddKennzeichen(BT_Kennzeichen.Sack); 
     ki_Stationaer.AddTo(gruppeAnwartschaft, produkt, GetWertProduktObj, SetWertProduktObj, false); 
    } 
    else if (produkt.HatTarif(BT_Tarif.KV_TARIFE.NNPAM) || produkt.HatTarif(BT_Tarif.KV_TARIFE.NNPZD)) 
    { 
     produkt.SetzeOderLoescheTarif(BT_Tarif.KV_TARIFE.NNPAM, false); 
     produkt.SetzeOderLoescheTarif(BT_Tarif.KV_TARIFE.NNPZD, false); 
    } 
    // The dental value is looked up in the full AlleVoll list, with no group contract filter,
    // unlike the full and stationary lookups.
    string zusatzTarif = BT_ZahnInfo.GetWert(produkt, BT_ZahnInfo.AlleVoll()); 
    if (zusatzTarif != null) 
    { 
     BT_ErfassungsfeldInfo<bool?> ki_Zahn = BT_ErfassungsfeldFabrik.InfoBoolPflichtfeld("ZahnTarifAnwartschaft", "Zahnzusatztarif (" + zusatzTarif + ")"); 
     ki_Zahn.Uid = "Zahnzusatztarif"; 
     ki_Zahn.StandardWert = true; 
     ki_Zahn.AddKennzeichen(BT_Kennzeichen.Sack); 
     ki_Zahn.AddTo(gruppeAnwartschaft, produkt, GetWertProduktObj, SetWertProduktObj, false); 
    } 
    // The hospital daily allowance field defaults to false and carries no Sack marker, unlike the
    // other tariff fields. Its label shows the tariff's TarifID.
    if (GruppenvertragTarife.IstTarifVersicherbar(iVertragsnummer, BT_Tarif.KV_TARIFE.KHT)) 
    { 
     BT_Tarif kh = produkt.HoleTarif(BT_Tarif.KV_TARIFE.KHT); 
     if ( kh != null ) 
     { 
      BT_ErfassungsfeldInfo<bool?> ki_TagegeldHausKrankenhaustagegeld = BT_ErfassungsfeldFabrik.InfoBoolPflichtfeld("KrankenhaustagegeldAnwartschaft", "Krankenhaustagegeld (" + kh.TarifID + ")"); 
      ki_TagegeldHausKrankenhaustagegeld.Uid = "Krankenhaustagegeld"; 
      ki_TagegeldHausKrankenhaustagegeld.StandardWert = false; 
      ki_TagegeldHausKrankenhaustagegeld.AddTo(gruppeAnwartschaft, produkt, GetWertProduktObj, SetWertProduktObj, false); 
     } 
    } 
    // The TA field needs both group contract permission and a TA value on the product.
    if (GruppenvertragTarife.IstTaVersicherbar(iVertragsnummer) && BT_TagegeldArbeiterInfo.GetWert(produkt, BT_TagegeldArbeiterInfo.Alle()) != null) 
    { 
     BT_ErfassungsfeldInfo<bool?> ki_TagegeldAnwTA = BT_ErfassungsfeldFabrik.InfoBoolPflichtfeld("KrankentagegeldAnwartschaft", "Krankentagegeld (TA)"); 
     ki_TagegeldAnwTA.Uid = "KrankentagegeldTA"; 
     ki_TagegeldAnwTA.StandardWert = true; 
     ki_TagegeldAnwTA.AddTo(gruppeAnwartschaft, produkt, GetWertProduktObj, SetWertProduktObj, false); 
    } 
    if (GruppenvertragTarife.IstTsVersicherbar(iVertragsnummer)) 
    { 
     string wert1 = BT_TagegeldSelbststInfo.GetKleinerenWert(produkt);
     string wert2 = BT_TagegeldSelbststInfo.GetGroesserenWert(produkt);
     // One of the two TS values is enough to add the field. For example, a smaller value of null
     // and a larger value that is set still shows it.
     if (wert1 != null || wert2 != null) 
     { 
      BT_ErfassungsfeldInfo<bool?> ki_TagegeldAnwTS = BT_ErfassungsfeldFabrik.InfoBoolPflichtfeld("KrankentagegeldAnwartschaft", "Krankentagegeld (TS)"); 
      ki_TagegeldAnwTS.Uid = "KrankentagegeldTS"; 
      ki_TagegeldAnwTS.StandardWert = true; 
      ki_TagegeldAnwTS.AddTo(gruppeAnwartschaft, produkt, GetWertProduktObj, SetWertProduktObj, false); 
     } 
    }
   } 
  }
  private bool IstKunde(BT_VersichertePerson vp) 
  { 
   // Compares the insured person's PartnerID with the current customer's, fetched anew on each
   // call.
   return vp.PartnerID == getKunde().PartnerID; 
  } 
  private bool IstPartner(BT_VersichertePerson vp) 
  { 
   // Same comparison as IstKunde, but against the partner returned by getPartner.
   return vp.PartnerID == getPartner().PartnerID; 
  }
 }
}
