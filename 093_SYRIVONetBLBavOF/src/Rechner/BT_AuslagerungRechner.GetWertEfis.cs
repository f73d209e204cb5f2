/*
 * Reads the current value of a keyed input field from the Auslagerung model, the Bilanzfoermig
 * Taldaza data and the BAV and Raldator products, decides whether a Rentengarantiezeit field may
 * be edited, tests a permission rule for a teildynamische Bonusrente, and runs the calculation
 * that produces screen output. Each GetWertEfi method switches on efi.Schluessel and returns a
 * selection-list key taken from an Info object's Schluessel, a raw model value, or null when the
 * source object or the key is missing. ErzeugeBildschirmausgabe calls its steps in a fixed order:
 * it sets the building block label, then runs the Gutachten, past service and transfer steps, then
 * the Taldaza calculation, and runs the Raldator calculation only when no error has been
 * collected. The collected messages are then turned into efis, and an error efi replaces the
 * output with an empty screen.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SYRIVO.Net.BL.BAV;
using SYRIVO.Net.BL.BAV.XmlDaten;
using SYRIVO.Net.BL.Bav.Auswahllisten;
using SYRIVO.Net.BL.BavOF.Auswahllisten;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;
using BT_DMErweiterungen = SYRIVO.Net.BL.BAV.BT_DMErweiterungen;
using BT_RaldatorRechner = SYRIVO.Net.BL.BavOF.Rechner.BT_AuslagerungRechner;

namespace SYRIVO.Net.BL.BavOF.Rechner
{
    public partial class BT_AuslagerungRechner : BT_PensionszusageBasisOF
    {
        #region Private Methods

        /// <summary>
        /// Selection-list fields return the Schluessel of an Info object built from the Auslagerung
        /// or its FinanzierungTaldaza, AlterVorgabe returns the raw Betrag, and any other key
        /// yields null.
        /// </summary>
        private Object GetWertEfiFinanzierungTaldaza(BT_ErfassungsfeldInfo efi)
        {
            // Without an Auslagerung, every key yields null, so the fields stay empty.
            BT_Auslagerung auslagerung = GetAuslagerung(false);

            if (auslagerung == null)
            {
                return null;
            }

            // taldaza may be null here. It is handed unchecked to the Info factories, and only
            // AlterVorgabe tests it itself.
            BT_FinanzierungTaldaza taldaza = auslagerung.FinanzierungTaldaza;

            String key = efi.Schluessel;
            switch (key)
            {
                case "AuslagerungTaldaza":
                    // This one is built from the whole Auslagerung rather than from taldaza.
                    BT_FinanzierungTaldazaInfo stornPflInfo = BT_FinanzierungTaldazaInfo.Create(auslagerung);

                    if (stornPflInfo != null)
                    {
                        // The Schluessel is the selection-list key shown in the field, not the
                        // Info object.
                        return stornPflInfo.Schluessel;
                    }
                    // A null Info breaks out of the switch and reaches the final return null.
                    break;
                case "Altersleistung":
                    BT_ZahlungsweiseZugesagtLeistungInfo zugesagtLeistungInfo = BT_ZahlungsweiseZugesagtLeistungInfo.Create(taldaza);

                    if (zugesagtLeistungInfo != null)
                    {
                        return zugesagtLeistungInfo.Schluessel;
                    }
                    break;
                case "FinanzierungPastService":
                    BT_FinanzierungPastServiceInfo finanzierungPastServiceInfo = BT_FinanzierungPastServiceInfo.Create(taldaza);

                    if (finanzierungPastServiceInfo != null)
                    {
                        return finanzierungPastServiceInfo.Schluessel;
                    }
                    break;
                case "AlterVorgabe":
                    // With no FinanzierungTaldaza, the break leads to the final null instead of a
                    // Betrag.
                    if (taldaza == null)
                    {
                        break;
                    }
                    return taldaza.Betrag;

                // Unknown keys return null directly, which is the same result as the break paths.
                default:
                    return null;
            }

            return null;
        }

           
        /// <summary>
        /// Works like the Taldaza variant but reads FinanzierungRaldator, and it takes ZusageArt
        /// from the Raldator product. The switch has no default, so unknown keys reach the final
        /// return null.
        /// </summary>
        private Object GetWertEfiFinanzierungRaldator(BT_ErfassungsfeldInfo efi)
        {
            BT_Auslagerung auslagerung = GetAuslagerung(false);

            if (auslagerung == null)
            {
                return null;
            }

            BT_FinanzierungRaldator raldator = auslagerung.FinanzierungRaldator;

            String key = efi.Schluessel;

            switch (key)
            {
                    case "ZusageArt":
                        // GetRaldatorProdukt is passed to the factory as it is, and a null Info
                        // leads to the final null.
                        BT_ZusageArtInfo zusageartInfo = BT_ZusageArtInfo.Create(GetRaldatorProdukt());

                        if (zusageartInfo != null)
                        {
                              // WeitereZusageArt takes precedence. When it holds a value, its enum
                              // text is returned; otherwise the text of ZusageArt is returned.
                              return zusageartInfo.WeitereZusageArt.HasValue 
                                        ? zusageartInfo.WeitereZusageArt.ToString()
                                        : zusageartInfo.ZusageArt.ToString();
                        }
                        break;

                    case "FinanzierungLfdZuwendung":
                        BT_FinanzierungLaufendeZuwendungenInfo finanzLfd = BT_FinanzierungLaufendeZuwendungenInfo.Create(raldator);

                        if (finanzLfd != null)
                        {
                            return finanzLfd.Schluessel;
                        }
                        break;
                   
                    case "AlterVorgabe":
                        if (raldator == null)
                        {
                            break;
                        }
                        // Returned unconverted as an object; a missing FinanzierungRaldator gives
                        // null through the break above.
                        return raldator.Betrag;

            }

            return null;
        }

      
       /// <summary>
       /// The Auslagerung isn't checked for null here. It is handed as it is to the static helpers,
       /// and only the ZusageArt case tests it itself.
       /// </summary>
       private Object GetWertEfiFinanzierungLeistungsempfaenger(BT_ErfassungsfeldInfo efi)
       {
           BT_Auslagerung auslagerung = GetAuslagerung(false);

           String key = efi.Schluessel;
           switch (key)
           {
               case "AuslagerungLeistungsempfaenger":
                   // CreateLeistungsempfaenger returns a BT_FinanzierungTaldazaInfo, the same Info
                   // type the Taldaza field uses, built for this field.
                   BT_FinanzierungTaldazaInfo LstEmpfInfo = BT_FinanzierungTaldazaInfo.CreateLeistungsempfaenger(auslagerung);

                   if (LstEmpfInfo != null)
                   {
                       return LstEmpfInfo.Schluessel;
                   }
                   break;

               case "ZusageArt":

                   BT_ZusageArtInfo zusageartInfo = null;

                   // The product depends on which kind of Auslagerung is chosen. An
                   // AuslagerungTaldaza other than Keine selects BavProdukt. Otherwise
                   // AuslagerungRaldator == true selects the Raldator product. Example: Taldaza
                   // Keine with Raldator true uses the Raldator product, and Taldaza Keine with
                   // Raldator false or null leaves zusageartInfo null.
                   if (   (auslagerung != null) 
                       && (auslagerung.AuslagerungTaldaza != null)
                       && (auslagerung.AuslagerungTaldaza != BT_ST_FinanzierungTaldaza.Keine))
                   {
                       zusageartInfo = BT_ZusageArtInfo.Create(BavProdukt());
                   }
                   else
                   {
                       if (auslagerung != null && auslagerung.AuslagerungRaldator != null)
                       {
                           // AuslagerungRaldator is a nullable bool, so both null and false leave
                           // zusageartInfo null and the case returns null.
                           if(auslagerung.AuslagerungRaldator == true)
                           {
                               zusageartInfo = BT_ZusageArtInfo.Create(GetRaldatorProdukt());
                           }

                       }
                   }

                   if (zusageartInfo != null)
                   {
                       // Same precedence as in the Raldator method: WeitereZusageArt wins over
                       // ZusageArt when it has a value.
                       if (zusageartInfo.WeitereZusageArt.HasValue)
                       {
                           return zusageartInfo.WeitereZusageArt.ToString();
                       }
                       else
                       {
                           return zusageartInfo.ZusageArt.ToString();
                       }
                   }
                   break;


               case "FinanzierungPastService":
                   // Here the factory receives the Auslagerung, whereas the Taldaza method passes
                   // its FinanzierungTaldaza.
                   BT_FinanzierungPastServiceInfo finanzierungPastServiceInfo = BT_FinanzierungPastServiceInfo.Create(auslagerung);

                   if (finanzierungPastServiceInfo != null)
                   {
                       return finanzierungPastServiceInfo.Schluessel;
                   }
                   break;

                case "AlterVorgabe":
                    // The amount comes from a static helper on the Auslagerung, with no local null
                    // check.
                    return BT_FinanzierungPastServiceInfo.GetFinanzierungPastServiceBeitrag(auslagerung);
                
           }

           return null;
       }

        /// <summary>
        /// Needs a TaldazaBilanzfoermig object, otherwise every key is null. Most values come from
        /// that object, its Rueckdeckungsversicherung and its Ratenzahlung. Anlagestrategie,
        /// TarifArt, TarifAuspraegung and TarifStufe instead come from the Auslagerung, the BAV
        /// product or its elementary product.
        /// </summary>
        private Object GetWertEfiTaldazaBilanzfoermig(BT_ErfassungsfeldInfo efi)
        {
            BT_TaldazaBilanzfoermig taldazaBilanzfoermig = GetTaldazaBilanzfoermig(false);

            if (taldazaBilanzfoermig == null)
            {
                return null;
            }

            String key = efi.Schluessel;
            switch (key)
            {
                case "Anlagestrategie":
                    // The Anlagestrategie is read from the Auslagerung's FinanzierungTaldaza, not
                    // from the Bilanzfoermig object.
                    BT_AnlagestrategieInfo anlagestrategieInfo = BT_AnlagestrategieInfo.Create(GetAuslagerung(false).FinanzierungTaldaza);

                    if (anlagestrategieInfo != null)
                    {
                        return anlagestrategieInfo.Schluessel;
                    }

                    return null;

                case "TarifArt":

                    // TarifArt shows the product's desired Zahlungsweise as enum text and is null
                    // when none is set.
                    BT_ST_Zahlungsweise? gewuenschteZahlungsweise = BavProdukt().GewuenschteZahlungsweise;

                    if (gewuenschteZahlungsweise.HasValue)
                    {
                        return gewuenschteZahlungsweise.ToString();
                    }

                    return null;

                case "TarifAuspraegung":

                    // BavElementarProdukt is used here, while TarifStufe below uses the whole
                    // product.
                    BT_TarifTaldazaBilanzInfo tarifTaldazaBilanzInfo = BT_TarifTaldazaBilanzInfo.Create(BavElementarProdukt());
                    if (tarifTaldazaBilanzInfo != null)
                    {
                        return tarifTaldazaBilanzInfo.Schluessel;
                    }

                    return null;

                case "TarifStufe":
                    BT_TarifstufeInfo tarifstufe = BT_TarifstufeInfo.Create(BavProdukt());
                    if (tarifstufe != null)
                    {
                        return tarifstufe.Schluessel;
                    }
                    return null;

                case "Abschlusskosten":
                    // Abschlusskosten, Betreuungskosten and KalkVersinzung return the raw stored
                    // values without conversion.
                    return taldazaBilanzfoermig.Abschlusskosten;

                case "Betreuungskosten":
                    return taldazaBilanzfoermig.Betreuungskosten;

                case "KalkVersinzung":
                    return taldazaBilanzfoermig.Kalkulationszins;

                case "BeruecksichtigungJaNein":
                    // Returns a bool that is true exactly when a Rueckdeckungsversicherung exists.
                    // The Rdv fields below are null when it is false.
                    return taldazaBilanzfoermig.Rueckdeckungsversicherung != null;

                case "Versicherer":
                    BT_Rueckdeckungsversicherung vsb = taldazaBilanzfoermig.Rueckdeckungsversicherung;

                    // The name needs both the Rueckdeckungsversicherung and its
                    // Versicherungsunternehmen, otherwise the result is null.
                    if (   (vsb != null) 
                        && (vsb.Versicherungsunternehmen != null))
                    {
                        return vsb.Versicherungsunternehmen.Name;
                    }

                    return null;

                case "Vsnr":
                    vsb = taldazaBilanzfoermig.Rueckdeckungsversicherung;

                    if (   (vsb != null)
                        && (vsb.Vertragsnummer != null))
                    {
                        return vsb.Vertragsnummer.Versicherungsscheinnummer;
                    }

                    return null;

                case "AnrechenbarerWert":

                    // The Rueckdeckungsversicherung may be null here and is passed to the factory
                    // unchecked.
                    BT_AnrechenbarerWertInfo anrechenbarerWertInfo = BT_AnrechenbarerWertInfo.Create(taldazaBilanzfoermig.Rueckdeckungsversicherung);
                    if (anrechenbarerWertInfo != null)
                    {
                        return anrechenbarerWertInfo.Schluessel;
                    }
                    return null;

                case "Bewertung":
                    BT_BewertungInfo bewertungInfo = BT_BewertungInfo.Create(taldazaBilanzfoermig);
                    if (bewertungInfo != null)
                    {
                        return bewertungInfo.Schluessel;
                    }
                    return null;

                case "BetragRdv":
                    vsb = taldazaBilanzfoermig.Rueckdeckungsversicherung;

                    // BetragRdv and StandRdv read the same VerlaufsEintrag: one returns its
                    // amount, the other its date.
                    if (   (vsb != null)
                        && (vsb.VerlaufsEintrag != null))
                    {
                        return vsb.VerlaufsEintrag.Betrag;
                    }

                    break;

                case "StandRdv":
                    vsb = taldazaBilanzfoermig.Rueckdeckungsversicherung;

                    if ((vsb != null) 
                        && (vsb.VerlaufsEintrag != null))
                    {
                        // Termin_DateTime is returned as the value of the StandRdv field.
                        return vsb.VerlaufsEintrag.Termin_DateTime;
                    }

                    break;

                case "ZinsRdv":
                    vsb = taldazaBilanzfoermig.Rueckdeckungsversicherung;

                    if (vsb != null)
                    {
                        return vsb.Kalkulationszins;
                    }

                    break;

                case "AbschlusskostenRdv":
                    vsb = taldazaBilanzfoermig.Rueckdeckungsversicherung;

                    if (vsb != null)
                    {
                        return vsb.Abschlusskosten;
                    }

                    break;

                case "VerteilungEinmalbeitrag":
                    // The field shows the number of instalments, Anzahl, and is null when no
                    // Ratenzahlung exists.
                    BT_Ratenzahlung rz = taldazaBilanzfoermig.Ratenzahlung;

                    if (rz != null)
                    {
                        return rz.Anzahl;
                    }

                    break;

                case "RatenVorgabeArt":
                    BT_RatenVorgabeArtInfo ratenVorgabeArtInfo = BT_RatenVorgabeArtInfo.Create(taldazaBilanzfoermig);

                     if (ratenVorgabeArtInfo != null)
                    {
                        return ratenVorgabeArtInfo.Schluessel;
                    }
                    return null;

                case "BetragRate1":
                     rz = taldazaBilanzfoermig.Ratenzahlung;

                    if (rz != null)
                    {
                        // Only the first rate is returned. An empty Rate list yields the default
                        // value of its element type through FirstOrDefault.
                        return rz.Rate.FirstOrDefault();
                    }

                    break;

                case "Teilzahlung":
                    if (taldazaBilanzfoermig != null)
                    {
                        return taldazaBilanzfoermig.TeilzahlungEinloesebeitrag;
                    }
                    break;


                    
            }

            // Keys without a case, and the break paths for missing Rdv or Ratenzahlung data, end
            // here with null.
            return null;
        }

        /// <summary>
        /// There is no early null return here. Keys not handled in the switch fall through to
        /// BLLebenOF.GetWertVersicherungsschutz with the BAV product, so general insurance fields
        /// are read there. A case that returns null never reaches that fallback.
        /// </summary>
        private Object GetWertEfiTaldazaVersicherungsfoermig(BT_ErfassungsfeldInfo efi)
        {

            BT_Person person = VersichertePerson;

            BT_Produkt produkt = BavProdukt();

            // The Hauptversicherung is used only by the Zahlweise case.
            BT_Elementarprodukt elementarprodukt = produkt.GetHauptVersicherung();


            String key = efi.Schluessel;
            switch (key)
            {
                case "Anlagestrategie":

                    BT_Auslagerung auslagerung = GetAuslagerung(false);
                    // Both the Auslagerung and its FinanzierungTaldaza must exist. The Info is
                    // then built from a second GetAuslagerung(false) call.
                    if ((auslagerung != null) && (auslagerung.FinanzierungTaldaza != null))
                    {
                        BT_AnlagestrategieInfo anlagestrategieInfo = BT_AnlagestrategieInfo.Create(GetAuslagerung(false).FinanzierungTaldaza);

                        if (anlagestrategieInfo != null)
                        {
                            return anlagestrategieInfo.Schluessel;
                        }
                        return null;
                    }
                    return null;

                case "TarifArt":

                    // The same CreateAuslagerungRaldator factory as in the Raldator method is used
                    // here, applied to the BAV product.
                    BT_TarifArtInfo tarifArtInfo = BT_TarifArtInfo.CreateAuslagerungRaldator(produkt);
                    if (tarifArtInfo != null)
                    {
                        return tarifArtInfo.Schluessel;
                    }

                    return null;

                case "TarifAuspraegung":

                    // First the allowed entries are listed for product and person, then Create
                    // picks the entry matching the product. The result is null when no entry
                    // applies.
                    BT_TarifAuspraegungInfo taInfo = BT_TarifAuspraegungInfo
                        .Create(produkt,
                                BT_TarifAuspraegungInfo.ListeTaldazaVersicherungsfoermig(
                                                        produkt,
                                                        person,
                                                        false));

                    if (taInfo != null)
                    {

                        return taInfo.Schluessel;
                    }


                    return null;

                case "Rentengarantiezeit":
                     // This key uses the class's own GetWertVersicherungsschutz(efi) instead of
                     // the BLLebenOF fallback at the end.
                     return GetWertVersicherungsschutz(efi);
                    

                case "TarifStufe":
                    BT_TarifstufeInfo tarifStufeInfo = BT_TarifstufeInfo.Create(produkt);

                    if (tarifStufeInfo != null)
                    {
                        return tarifStufeInfo.Schluessel;
                    }

                    return null;

                case "Zahlweise":

                    // Zahlweise comes from the Hauptversicherung, while the Bilanzfoermig TarifArt
                    // uses the product's Zahlungsweise.
                    if (elementarprodukt.GewuenschteZahlungsweise.HasValue)
                    {
                        return elementarprodukt.GewuenschteZahlungsweise.ToString();
                    }

                    return null;

                case "BeitragDauerJaNein":
                   // Returns the stored BeitragszahldauerGewuenscht value directly.
                   return BeitragszahldauerGewuenscht;


                case "BeitragDauer":
                    return BT_DauerInfo.GetBeitragsDauer(produkt);
            }

            // The fallback for every key that no case above handles.
            return BLLebenOF.GetWertVersicherungsschutz(efi, produkt);
        }

        /// <summary>
        /// Requires a Raldator product, otherwise every key is null. Tariff fields are read here,
        /// while the four Versicherungsschutz keys and all unknown keys go to a second calculator
        /// built from the first entry of TAA.WeitereTAAs. Without such an entry they yield null.
        /// </summary>
        private Object GetWertEfiRueckdeckungRaldator(BT_ErfassungsfeldInfo efi)
        {
            BT_Produkt raldatorProdukt = GetRaldatorProdukt();

            if (raldatorProdukt == null)
            {
                return null;
            }

            BT_Elementarprodukt elementarprodukt = raldatorProdukt.GetHauptVersicherung();

            String key = efi.Schluessel;

            switch (key)
            {
                case "Anlagestrategie":

                    BT_Auslagerung auslagerung = GetAuslagerung(false);
                    // Both the Auslagerung and FinanzierungRaldator must exist; otherwise the case
                    // returns null.
                    if ((auslagerung != null) && (auslagerung.FinanzierungRaldator != null))
                    {
                        BT_AnlagestrategieInfo anlagestrategieInfo = BT_AnlagestrategieInfo.Create(auslagerung.FinanzierungRaldator);

                        if (anlagestrategieInfo != null)
                        {
                            return anlagestrategieInfo.Schluessel;
                        }
                        return null;
                    }
                    return null;

                case "TarifArt":

                    BT_TarifArtInfo tarifArtInfo = BT_TarifArtInfo.CreateAuslagerungRaldator(raldatorProdukt);
                    if (tarifArtInfo != null)
                    {
                        return tarifArtInfo.Schluessel;
                    }

                    return null;

                case "TarifAuspraegung":

                    // The allowed Tarifauspraegung entries depend on the current user, the
                    // Raldator product and the insured person. Create then selects the product's
                    // entry from that list.
                    List<BT_AuswahlEintrag<String>> list = BT_TarifAuspraegungInfo.ListeRaldatorAuslagerung(AktuellerBenutzer, raldatorProdukt, this.VersichertePerson, false);

                    BT_TarifAuspraegungInfo taInfo = BT_TarifAuspraegungInfo.Create(raldatorProdukt, list);

                    if (taInfo != null)
                    {

                        return taInfo.Schluessel;
                    }

                    return null;

                case "TarifStufe":
                    BT_TarifstufeInfo tarifStufeInfo = BT_TarifstufeInfo.Create(raldatorProdukt);

                    if (tarifStufeInfo != null)
                    {
                        return tarifStufeInfo.Schluessel;
                    }
                    return null;

                // These four keys share one path through the second calculator's
                // GetWertVersicherungsschutz.
                case "HinterbliebenenRenteArt":
                case "HinterbliebenenRenteWert":
                case "Rentengarantiezeit":
                case "Zahlweise":


                    // Only the first further TAA is used; any further entries are ignored.
                    BT_Geschaeftsvorgang first = TAA.WeitereTAAs.FirstOrDefault();

                    if (first != null)
                    {
                        // BT_RaldatorRechner is an alias for this same BT_AuslagerungRechner type,
                        // so the value comes from another instance of this class built for that
                        // Geschaeftsvorgang.
                        BT_RaldatorRechner raldatorRechner = CreateRaldatorOf(first);
                        return raldatorRechner.GetWertVersicherungsschutz(efi);
                    }
                    return null;

                default:
                    BT_Geschaeftsvorgang first1 = TAA.WeitereTAAs.FirstOrDefault();

                    if (first1 != null)
                    {
                        BT_RaldatorRechner raldatorRechner = CreateRaldatorOf(first1);
                        // The second calculator's BLLebenOF is used, but with this calculator's
                        // Raldator product.
                        return raldatorRechner.BLLebenOF.GetWertVersicherungsschutz(efi, raldatorProdukt);
                    }
                    return null;
            }
        }

       

        /// <summary>
        /// Builds the Rentengarantiezeit efi. When IstRgzAenderbar allows changes, Min and Max come
        /// from BT_RentengarantiezeitHV and the field returns early. Otherwise the current value is
        /// read from the Raldator or the Versicherungsschutz source and the field gets the
        /// NurAnzeige Kennzeichen.
        /// </summary>
        private BT_ErfassungsfeldInfo<int?> GetEfiRentengarantiezeitAuslagerung(BT_Produkt produkt, Boolean istRaldator)
        {
            BT_Person vp = VersichertePerson;

            BT_ErfassungsfeldInfo<int?> info = BT_BavEFIs.Rentengarantiezeit();
          
            if (IstRgzAenderbar(produkt, vp, AktuellerBenutzer))
            {
                // The module is taken from the TAA and passed with the tariff limits, user and
                // partner list to the limit helper.
                Global.Version.Modul modul = GetModul(TAA);
                var hv = new BT_RentengarantiezeitHV(produkt, base.TarifBegrenzungen, AktuellerBenutzer, PartnerListe, modul);
                info.Min = hv.MinWert;
                info.Max = hv.MaxWert;
                // A new editable field starts at the smallest allowed guarantee period.
                info.StandardWert = info.Min;
                return info;
            }
            else
            {
                // Wert starts at 0 before the setter below fills it from the chosen source.
                info.Wert = 0;

                if (istRaldator)
                {
                    // istRaldator selects the source: the Raldator Rueckdeckung values or this
                    // calculator's Versicherungsschutz.
                    SetWertEfiRueckdeckungRaldator(info);
                }
                else
                {
                    SetWertVersicherungsschutz(info);
                }

                // The NurAnzeige Kennzeichen is added only in this non-editable branch.
                info.AddKennzeichen(BT_Kennzeichen.NurAnzeige);              
            }
          
            return info;
        }

        /// <summary>
        /// Returns true only when a Hauptversicherung exists and one rule holds. For an immediately
        /// starting pension the user needs the Bav_ZeroGrenzen or L_BAVErweiterteGrenzen right. For
        /// a deferred pension HatBolz alone also suffices. Example: a deferred Bolz product with a
        /// user lacking both rights gives true, while an immediately starting pension for that user
        /// gives false.
        /// </summary>
        private static Boolean IstRgzAenderbar(BT_Produkt produkt, BT_Person vp, IBT_Benutzer aktuellerBenutzer)
        {
            BT_Elementarprodukt elementarprodukt = produkt.GetHauptVersicherung();

            if (elementarprodukt != null)
            {
                if (elementarprodukt.IstSofortbeginnendeRente())
                {
                    if (aktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.Bav_ZeroGrenzen)
                              || aktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.L_BAVErweiterteGrenzen))
                    {
                        return true;
                    }
                }
            }

            if (elementarprodukt != null)
            {
                if (elementarprodukt.IstAufgeschoben())
                {
                    // Only for the deferred case does HatBolz make the field editable without
                    // either right.
                    if (produkt.HatBolz()
                        || aktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.Bav_ZeroGrenzen)
                        || aktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.L_BAVErweiterteGrenzen))
                    {
                        return true;
                    }
                }
            }


            // Also reached when there is no Hauptversicherung.
            return false;
        }

        /// <summary>
        /// A null product or person gives false. Pension recipients and other persons follow
        /// separate rules below, and the Tarif right
        /// bAV_AuslagerungRaldatorLzTeildynamischeBonusrente can stand in for an active employee
        /// position in some branches.
        /// </summary>
        private static bool IstTeildynamischeBonusrenteErlaubt(BT_Produkt raldatorProdukt, BT_Person vp, IBT_Benutzer aktuellerBenutzer)
        {
            if (raldatorProdukt == null || vp == null)
            {
                return false;
            }

            // Stays null when the person has no Berufstaetigkeit, so the employee check below is
            // false.
            BT_ST_StellungImBetrieb? _STellungImBetrieb = null;
            if (vp.Berufstaetigkeit != null)
            {
                _STellungImBetrieb = vp.Berufstaetigkeit.StellungImBetrieb;
            }

            bool istBolz = raldatorProdukt.HatBolz();
            bool istLeistungszusage = raldatorProdukt.HatLeistungszusage();
            // Comparing a null nullable enum with Arbeitnehmer gives false, so a missing position
            // counts as not an active employee.
            bool istStellungImBetriebAktiverArbeitnehmer = _STellungImBetrieb == BT_ST_StellungImBetrieb.Arbeitnehmer;

            //Rentenempfänger
            if (vp.HatStatusRentner())
            {
                // A pension recipient with Bolz needs either the Arbeitnehmer position or the
                // Tarif right.
                if (istBolz)
                {
                    if ((istStellungImBetriebAktiverArbeitnehmer)
                        || aktuellerBenutzer.IstTarifVorhanden(BT_Tarifezugriff.bAV_AuslagerungRaldatorLzTeildynamischeBonusrente))
                    {
                        return true;
                    }
                }
                else
                {
                    // mit Leistungszusage
                    if (istLeistungszusage)
                    {
                        // With a Leistungszusage but no Bolz, both the position and the Tarif
                        // right are needed, or the Bav_ZeroGrenzen right alone. Example:
                        // Arbeitnehmer without the Tarif right and without Bav_ZeroGrenzen gives
                        // false. A pension recipient with neither Bolz nor a Leistungszusage
                        // always gets false.
                        if (istStellungImBetriebAktiverArbeitnehmer
                           && aktuellerBenutzer.IstTarifVorhanden(BT_Tarifezugriff.bAV_AuslagerungRaldatorLzTeildynamischeBonusrente))
                        {
                            return true;
                        }

                        if (aktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.Bav_ZeroGrenzen))
                        {
                            return true;
                        }
                    }
                }
            }
            else
            {
                // For persons who are not pension recipients, the Rueckdeckungsvariante of the
                // product's FinanzierungRaldator is read.
                BT_Auslagerung auslagerung = raldatorProdukt.GetAuslagerung();

                BT_ST_Anlagestrategie? anlagestrategie = null;

                if (auslagerung != null && auslagerung.FinanzierungRaldator != null)
                {
                    anlagestrategie = auslagerung.FinanzierungRaldator.Rueckdeckungsvariante;
                }

                // Bolz allows it for these persons regardless of strategy, position or rights.
                if (istBolz)
                {
                    return true;
                }

                if (istLeistungszusage)
                {
                    // A null anlagestrategie, from a missing Auslagerung or FinanzierungRaldator,
                    // is not equal to KeineRueckdeckung, so it passes this test. The position or
                    // the Tarif right is then still needed.
                    if ((anlagestrategie != BT_ST_Anlagestrategie.KeineRueckdeckung)
                        && (istStellungImBetriebAktiverArbeitnehmer
                            || aktuellerBenutzer.IstTarifVorhanden(BT_Tarifezugriff.bAV_AuslagerungRaldatorLzTeildynamischeBonusrente)))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        #endregion Private Methods

        #region Public Methods

        /// <summary>
        /// Returns the output objects for tabSchluessel together with the message efis. When any
        /// efi has the Schluessel "Fehler", the output part is LeereBildschirmausgabe and only the
        /// messages carry information.
        /// </summary>
        public Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>> ErzeugeBildschirmausgabe(String tabSchluessel)
        {

            Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>> result = null;

            List<BT_ErfassungsfeldInfo> fehlerEfis = new List<BT_ErfassungsfeldInfo>();

            List<IBT_Meldung> meldungen = new List<IBT_Meldung>();

            BT_Produkt produkt = BavProdukt();
            BT_Elementarprodukt element = produkt.GetHauptVersicherung();

            // Runs first, before the label and the calculations below.
            SetProduktbausteinIds(produkt);

            //Bezeichnung des Tarifbausteins
            if (produkt.IstTaldazaBilanzfoermig())
            {   
                // For a Bilanzfoermig product, the label comes from a cost object built from the
                // tariff Info and the element's Variante. It is filled in with the Bilanzfoermig
                // data.
                BT_KostenTaldazaBilanz kosten = BT_KostenTaldazaBilanz.Create(
                    BT_TarifTaldazaBilanzInfo.Create(element),
                    element.Variante);

                if (kosten != null)
                {
                    element.Bezeichnung = kosten.GetTarifstring(GetTaldazaBilanzfoermig(false));
                }
            }

            // A label still missing, because the product is not Bilanzfoermig or kosten was null,
            // is set to the fixed text below.
            if (element.Bezeichnung == null)
            {
                element.Bezeichnung = "ABC0000";
            }

            SetzeKollektivesGeburtsdatumMvp();

            // This is the only step here, apart from the Taldaza and Raldator calculations, that
            // receives the meldungen list, so its messages also count in the error check before
            // Raldator.
            AufrufGutachten(meldungen);

            // BerechnePastService runs before the Altersrentenbarwert for past service is set with
            // TopArt EStB.
            BerechnePastService();

            SetzeAltersrentenbarwertPastService(BT_ST_TopArt.EStB);

            BT_UebertragungsvarianteInfo.SetzeUebertragungen(GetZusage(false), VersichertePerson);

            // Versicherungsfoermig is tested first. BestueckeBiproTaldazaBilanz does not receive
            // meldungen, so it adds nothing to the error check.
            if (produkt.IstTaldazaVersicherungsfoermig())
            {
                BerechneTaldazaVersicherungsfoermig(meldungen);
            }
            else if (produkt.IstTaldazaBilanzfoermig())
            {
                BestueckeBiproTaldazaBilanz(element);
            }

            //RALDATOR nur wenn TALDAZA fehlerfrei
            if (!BT_DMErweiterungen.HatFehler(meldungen))
            {
                // Raldator runs only when no error was collected and at least one further TAA
                // exists; otherwise its results are not produced.
                if (TAA.WeitereTAAs.FirstOrDefault() != null)
                {
                    BerechneRaldator(meldungen);
                }
            }

            // Meldung der Berechnung zurückliefern
            fehlerEfis.AddRange(BT_BasisOF.Meldungen2Efi(meldungen));

            // Any error efi replaces the whole output with the empty screen, while the same efi
            // list is returned in both branches.
            if (fehlerEfis.Any(x => x.Schluessel == "Fehler"))
            {
                result = new Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>>(LeereBildschirmausgabe, fehlerEfis);
            }

            else
            {
                result = new Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>>(ErzeugeAusgabeObjekte(tabSchluessel), fehlerEfis);
            }

            // Die interne Meldungsliste leeren
            Meldungen.Clear();

            return result;
        }
        #endregion
    }
}
