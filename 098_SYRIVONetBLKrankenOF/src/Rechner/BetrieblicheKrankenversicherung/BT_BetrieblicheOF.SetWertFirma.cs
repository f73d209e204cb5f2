/*
 * Writes one entry-field value, chosen by its key, into the employer and group data of the
 * calculator. Keys starting with "EAG-" carry an age and set the head count of the person group
 * whose age range contains it. Every other key goes through the switch, which sets the firm name,
 * address, contact-person details, the mini-jobber flag, the industry and the
 * contribution-calculation mode. Before the switch, a firm without any address gets a business
 * address in Germany, so the street and house-number keys find a target. Null text values mostly
 * leave existing data untouched.
 */
using System;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Kranken;
using SYRIVO.Net.BL.KrankenOF;
using SYRIVO.Net.BL.KrankenOF.Rechner;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Vertrag;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;


namespace SYRIVO.Net.BL.KrankenOF.Rechner.BetrieblicheKrankenversicherung
{
    public sealed partial class BT_BetrieblicheOF : BT_KrankenOF
    {
        private void SetWertFirma(BT_ErfassungsfeldInfo efi)
        {
            //Prüfung, ob es sich um einen Eigenanteilguteschein handelt.
            if (efi.Schluessel.StartsWith("EAG-"))
            {
                // Alter extrahieren
                int alter;
                // In CSV mode the method ends here, so an "EAG-" key changes nothing at all, not
                // even the default address.
                if (_beitragsberechnung == "CSV")
                    return;
                // The age is the rest of the key, e.g. "EAG-35" gives 35; a non-numeric rest ends
                // the method.
                if (!int.TryParse(efi.Schluessel.Replace("EAG-", string.Empty), out alter))
                    return;

                // Without a number the head count stays as it is. The key then falls through to
                // the address step and matches no case.
                int? anzahlpersonen = efi.WertZahl();
                if (anzahlpersonen != null)
                    //Finden und mit dem Wert belegen
                    TAA.Personengruppen.Find(gruppe => gruppe.AlterAb <= alter && gruppe.AlterBis >= alter).AnzahlPersonen =
                        anzahlpersonen.Value;
            }
            // This runs for every key that gets past the checks above, so even a name entry can
            // create the default address.
            if (_firma.Anschrift.Count < 1)
            {
                _firma.Anschrift.Add(new BT_Partneranschrift
                {
                    Adresstyp = BT_ST_Adresstyp.geschaeftlich,
                    Land = BT_ST_Laenderkennzeichen.Deutschland
                });
            }
            var anschrift = _firma.Anschrift.FirstOrDefault();


            switch (efi.Schluessel)
            {
                case "NameFirma":
                    string name = efi.WertText();
                    // A null name keeps the current one, while an empty string is stored.
                    if (name == null)
                        return;
                    _firma.Name = name;
                    return;
                case "Strasse":
                    string strasse = efi.WertText();
                    if (strasse == null || anschrift == null)
                        return;
                    anschrift.Strasse = strasse;
                    return;
                case "Hausnummer":
                    string hausnummer = efi.WertText();
                    if (hausnummer == null || anschrift == null)
                        return;
                    anschrift.Hausnummer = hausnummer;
                    return;
                case "ArbeitgeberAnsprechpartner":
                    // The text is passed on without a null check, so TAA decides what null means
                    // here.
                    TAA.SetAnsprechpartnerName(_firma, efi.WertText());
                    return;
                case "FunktionDesAnsprechpartners":
                    TAA.SetAnsprechpartnerFunktion(_firma, efi.WertText());
                    return;
                case "ZeileTelefontypnummer1":
                    // If there is no contact person, the phone, e-mail and homepage keys change
                    // nothing.
                    var ansprechpartner = Ansprechpartner;
                    if (ansprechpartner == null)
                        return;
                    var ansprechpartnert = ansprechpartner.GetTelefonKommunikationsverbindung();
                    if (ansprechpartnert == null)
                    {
                        // A new phone connection is added to the contact person's connection list.
                        ansprechpartnert = new BT_Kommunikationsverbindung { ArtID = BT_ST_Kommunikationstyp.Telefon };
                        // The new connection goes into the contact person's list, so the row value
                        // set below is kept with that person.
                        ansprechpartner.Kommunikationsverbindung.Add(ansprechpartnert);
                    }
                    ansprechpartnert.SetTelefontypnummerausZeile(efi);
                    break;
                case "Telefon":
                    string Telefonnummer = efi.WertText();
                    if (Telefonnummer == null)
                        return;
                    var mainans = Ansprechpartner;
                    if (mainans == null)
                        return;
                    mainans.SetTelefonGeschaeftlich(Telefonnummer);
                    break;
                case "EMail":
                    var ansprechpartnerEMail = Ansprechpartner;
                    if (ansprechpartnerEMail == null)
                        return;
                    string eMail = efi.WertText();
                    // The e-mail, null included, goes to both the contact person and the firm.
                    ansprechpartnerEMail.SetEMail(eMail);
                    _firma.SetEMail(eMail);
                    break;
                case "Homepage":
                    var ansprechpartnerHomepage = Ansprechpartner;
                    if (ansprechpartnerHomepage == null)
                        return;
                    string homepage = efi.WertText();
                    ansprechpartnerHomepage.SetHomepage(homepage);
                    break;
                case "HatMiniJobber":
                    // A missing value counts as false, and false leaves the financing entries
                    // unchanged.
                    HatMiniJobber = (efi.WertBool() ?? false);
                    if (HatMiniJobber)
                    {
                        // Tariffs are deleted before entries are removed, so the number i + 1
                        // still matches the list position, e.g. index 0 is financing number 1.
                        for (int i = 0; i < TAA.Finanzierung.Count; i++)
                        {
                            if (TAA.Finanzierung[i].FinanzierungArt == BT_ST_Finanzierungsform.NichtFestgelegt)
                                continue;
                            LoescheTarifeUeberFinanzierungNum(i + 1);
                        }
                        // Only entries whose form is not yet set remain.
                        TAA.Finanzierung.RemoveAll(f => f.FinanzierungArt != BT_ST_Finanzierungsform.NichtFestgelegt);
                        // If nothing remains, a single entry with a fresh Guid and an unset form
                        // replaces the list.
                        if (TAA.Finanzierung == null || !TAA.Finanzierung.Any())
                        {
                            TAA.Finanzierung = new BT_List<BT_Finanzierung>
                            {
                                new BT_Finanzierung
                                {
                                    FinanzierungID = Guid.NewGuid().ToString(),
                                    FinanzierungArt = BT_ST_Finanzierungsform.NichtFestgelegt
                                }
                            };
                        }
                    }
                    break;
                case "BrancheOberbegriff":
                    var wertOberBegriff = efi.WertText();
                    if (string.IsNullOrEmpty(wertOberBegriff))
                        return;
                    // The text is looked up as an industry item and cast; empty or null text keeps
                    // the previous industry.
                    Branche = (BT_EnumBerufsBrancheBasis)BT_EnumBerufsBrancheBasis.GetEnumItem(wertOberBegriff);
                    break;
                case "BrancheSpeziell":
                    var wertSpeziell = efi.WertText();
                    if (string.IsNullOrEmpty(wertSpeziell))
                        return;
                    SpezielleBranche = (BT_EnumBerufsBrancheBasis)BT_EnumBerufsBrancheBasis.GetEnumItem(wertSpeziell);
                    break;
                case "BrancheSonstige":
                    var wertSonstige = efi.WertText();
                    if (string.IsNullOrEmpty(wertSonstige))
                        return;
                    SonstigeBranche = wertSonstige;
                    break;
                case "Beitragsberechnung":
                    var wertBeitragsberechnung = efi.WertText();
                    // Unlike the other keys, a null value is assigned as well and so overwrites
                    // the mode.
                    Beitragsberechnung = wertBeitragsberechnung;
                    break;


            }
        }
    }
}
