/*
 * Reads and writes values for input fields identified by the key in
 * BT_ErfassungsfeldInfo.Schluessel. Each read switches on that key and pulls a value from a TAA, a
 * bank connection, a phone entry, a provider change, a contact or a person. Keys the code does not
 * handle, and most null inputs, give null. The methods ending in Obj take an untyped argument. A
 * non-null argument of the wrong type is logged and thrown as a BT_Exception; otherwise the
 * argument is cast and passed to the typed method. Several TAA keys read members of this class
 * (Antrag, TAA, Kunde, VersicherungsNehmer, PartnerListe) rather than the TAA passed in.
 */
using System;
using System.Linq;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

namespace SYRIVO.Net.BL.BasisOF
{
	/// <summary>
	/// BT_Oberflaechensteuerung ist die Steuerungszentrale für die BT_UIFLs.
	/// </summary>
	public partial class BT_BasisOF : BT_Basis, IBT_Oberflaechensteuerung
	{
        /// <summary>
        /// A null argument is passed on, and GetWertNamedesMitglieds then returns null for it. Only
        /// a non-null object that is not a BT_Person is logged and raised as a BT_Exception.
        /// </summary>
        public object GetWertNamedesMitgliedsObj(BT_ErfassungsfeldInfo _erfassungsfeldinfo, object _person)
        {
            BT_Person _p = _person as BT_Person;
            if ((_person != null) && (_p == null))
            {
                BT_Exception ex = new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "GetWertNamedesMitgliedsObj benötigt BT_Person"), null);
                Log4BT.Fehler(BT_LogBereich.BT_LogBasisOF, ex, "GetWertNamedesMitgliedsObj benötigt BT_Person");
                throw ex;
            }
            else
            {
                return GetWertNamedesMitglieds(_erfassungsfeldinfo, _p);
            }
        }

        /// <summary>
        /// Same type guard as the other Obj wrappers. A null bank connection reaches
        /// GetWertBankverbindung, which returns null for it.
        /// </summary>
        public object GetWertBankverbindungObj(BT_ErfassungsfeldInfo _erfassungsfeldInfo, object _bankverbindung)
        {
            BT_Bankverbindung b = _bankverbindung as BT_Bankverbindung;
            if ((_bankverbindung != null) && (b == null))
            {
                BT_Exception ex = new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "getWertBankverbindung benötigt BT_Bankverbindung"), null);
                Log4BT.Fehler(BT_LogBereich.BT_LogBasisOF, ex, "getWertBankverbindung benötigt BT_Bankverbindung");
                throw ex;
            }
            else
            {
                return GetWertBankverbindung(_erfassungsfeldInfo, b);
            }
        }

        /// <summary>
        /// A null bank connection is not rejected here; it is passed on to SetWertBankverbindung as
        /// null.
        /// </summary>
        public void SetWertBankverbindungObj(BT_ErfassungsfeldInfo _info, object _bankverbindung)
        {
            BT_Bankverbindung b = _bankverbindung as BT_Bankverbindung;
            if ((_bankverbindung != null) && (b == null))
            {
                BT_Exception ex = new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "setWertBankverbindung benötigt BT_Bankverbindung"), null);
                Log4BT.Fehler(BT_LogBereich.BT_LogBasisOF, ex, "setWertBankverbindung benötigt BT_Bankverbindung");
                throw ex;
            }
            else
            {
                SetWertBankverbindung(_info, b);
            }
        }

	    /// <summary>
	    /// Null field info, a null TAA or an unknown key all return null. Cases that break instead
	    /// of returning also end in the final return null. Results are boxed strings, decimals,
	    /// booleans, dates or partner IDs, depending on the key.
	    /// </summary>
	    public object GetWertTAA(BT_ErfassungsfeldInfo _erfassungsfeldInfo, BT_TAA _taa)
	    {
            if (_erfassungsfeldInfo == null)
            {
                return null;
            }
            if (_taa == null)
            {
                return null;
            }

	        switch (_erfassungsfeldInfo.Schluessel)
	        {
                case "Zahlweise":
	                // The payment frequency comes only from health products. A TAA without health
	                // content yields null before any product is searched.
	                if (!_taa.HatKranken())
	                    return null;
	                // Takes the first sales product that holds at least one BT_KrankenProdukt. The
	                // frequency of that product's first health product is returned as text.
	                var vp = _taa.Verkaufsprodukt.FirstOrDefault(_vp => _vp.Produkt.OfType<BT_KrankenProdukt>().Any());
	                if (vp != null)
	                {
	                    return
	                        vp.Produkt.OfType<BT_KrankenProdukt>().FirstOrDefault().GewuenschteZahlungsweise.ToString();
	                }
                    else
                    {
                        return null;
                    }
                case "Zahlweg":
                   return _taa.Zahlungsart == null ? null : _taa.Zahlungsart.ToString();
                case "Versicherungsnummer":
                    // Looks for an original insurance that ended because of a successor product.
                    // The policy number comes from that insurance's first contract number;
                    // otherwise the case breaks to null.
                    BT_VorNebenVersicherung vorsicherung = _taa.VorNebenVersicherung.Where(vv => vv.ArtID == BT_ST_Fremdversicherungsart.Originaerversicherung && vv.Abgangsgrund == BT_ST_Abgangsgrund.NACHSFOLGEPRODUKT).FirstOrDefault();
                    if (vorsicherung != null)
                    {
                        BT_Vertragsnummer v = vorsicherung.Vertragsnummer.FirstOrDefault();
                        if (v != null)
                        {
                            return v.Versicherungsscheinnummer;
                        }
                    }
                    break;
                case "Gesamtbeitrag":
                    // Only the first sales product and its first life product are looked at. Later
                    // sales products are never summed in.
                    BT_Verkaufsprodukt verkaufsprodukt = _taa.Verkaufsprodukt.FirstOrDefault();
                    if (verkaufsprodukt != null)
                    {
                        BT_Produkt produktLeben = verkaufsprodukt.Produkt.OfType<BT_Produkt>().FirstOrDefault();
                        if (produktLeben != null)
                        {
                            BT_Elementarprodukt hauptvers = produktLeben.GetHauptVersicherung();
                            if (hauptvers != null)
                            {
                                // Sums every amount of the main insurance on the
                                // GesamtbeitragGemaessInkl_01 basis. For example, amounts 30.50
                                // and 12.00 give 42.50; an empty sequence gives 0. Without a main
                                // insurance the case breaks to null.
                                decimal gesamtbeitragDerHauptversicherung = 0;
                                foreach (decimal beitrag in hauptvers.GetBeitrag(BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01))
                                {
                                    gesamtbeitragDerHauptversicherung = gesamtbeitragDerHauptversicherung + beitrag;
                                }
                                return gesamtbeitragDerHauptversicherung;
                            }
                        }
                    }
                    break; 
                case "VnIstVP":
                    // Returns a boxed bool telling whether the policyholder's partner ID is the
                    // first insured person.
                    return _taa.PersonIstErsteVP(_taa.Versicherungsnehmer.PartnerID);
                    
                case "NameKontoinhaber":
                    // GetBeitragszahler is called twice: once for the null test and once to build
                    // the name string.
                    return _taa.GetBeitragszahler() == null ? null : _taa.GetBeitragszahler().NamensString(true);
                  
	            case "VnIstKontoinhaber":
	                // A value is produced only when the payer has a premium payment account
	                // (Praemienzahlungskonto_01); otherwise the result is null.
	                BT_Partner beitragszahler = _taa.GetBeitragszahler();
	                if (beitragszahler != null
	                    && beitragszahler.GetBankverbindung(BT_ST_TypDerBankverbindung.Praemienzahlungskonto_01)
	                        != null)
	                {
	                    // In a KV action the answer depends only on whether the payer is an
	                    // employer, so the later checks are skipped.
	                    if (_taa.IstKvAktion())
	                    {
                            return beitragszahler.IstArbeitgeber() ? "Firma" : "Arbeitnehmer";    
	                    }
	                    // "Versicherungsnehmer" needs the payer to be the policyholder and no life
	                    // product to be a Unterstuetzungskasse or Direktversicherung. For example,
	                    // a policyholder who pays for a Direktversicherung falls through to the
	                    // next test.
	                    if (_taa.Versicherungsnehmer.PartnerID == beitragszahler.PartnerID &&
	                        !_taa.GetLebenProdukte().Any(lp => lp.IstUnterstuetzungskasse() || lp.IstDirektversicherung())
                            )
	                    {
	                        return "Versicherungsnehmer";
	                    }
	                    else if (
	                        !(GetVersichertePersonen().Any(p => p.PartnerID == beitragszahler.PartnerID) ||
	                          beitragszahler.IstArbeitgeber()))
	                    {
	                        return "anderePerson";
	                    }
	                    else
	                    {
	                        // A payer who is an insured person or an employer is returned as their
	                        // own partner ID rather than a fixed label.
	                        return beitragszahler.PartnerID;    
	                    }
	                }
	                return null;

                case "VNistKontoinhaberAuszahlung":
                    // The guard checks whether any partner in PartnerListe has a claims payout
                    // account. The account itself is then read from the payer, or from the
                    // policyholder when there is no payer.
                    if (PartnerListe.Any(p => p.Bankverbindung.Any(b => b.Bankverbindung == BT_ST_TypDerBankverbindung.AuszahlungskontoSchaden_02)))
                    {
                        BT_Bankverbindung b = (_taa.GetBeitragszahler() ?? _taa.GetVersicherungsnehmer()).
                                                 GetBankverbindung(
                                                     BT_ST_TypDerBankverbindung.AuszahlungskontoSchaden_02);
                        if (b != null)
                        {
                            // A payout account with no separate account holder counts as the
                            // policyholder's own.
                            return b.Kontoinhaber == null ? "Versicherungsnehmer" : "anderePerson";
                        }
                    }
                    return null;
                case "Berechtigter":
                    // No beneficial owner maps to "VN", a natural person to "PP" and a legal
                    // person to "JP". Any other partner type breaks to null.
                    if (_taa.GetWirtschaftlichBerechtigten() == null)
                    {
                        return "VN";
                    }
                    if (_taa.GetWirtschaftlichBerechtigten() is BT_Person)
                    {
                        return "PP";
                    }
                    else if (_taa.GetWirtschaftlichBerechtigten() is BT_JuristischePerson)
                    {
                        return "JP";
                    }
                    break;
                case "Anbieterwechsel":
                    // Reads the additional data of the Antrag member, not of the TAA parameter.
                    // Returns a boxed bool.
                    BT_AnbieterWechsel anbieterWechsel = Antrag.ZusaetzlicheAntragsdaten.OfType<BT_AnbieterWechsel>().FirstOrDefault();
                    return anbieterWechsel != null;

                case "KundeVersichern":
                    // Uses the TAA and Kunde members. True when any life elementary product
                    // insures the customer.
                    return TAA.GetLebenElementarProdukte().Any(ep => ep.VersichertePerson.PartnerID == Kunde.PartnerID);

                case "EinePersionHatPep":
                    var antrag = _taa as BT_Antrag;
                    // The cast to object lets the conditional join null with the boolean PEP flag.
                    // A TAA that is not a BT_Antrag gives null.
                    return antrag == null ? null : (object)antrag.PersonMitPEP;
                case "VermoegensHerkunft":
                    if (_taa is BT_Antrag)
                    {
                        // The type test is made on the parameter, but the value is read from the
                        // Antrag member.
                        return Antrag.HerkunftVermoegenswerte.ToString();
                    }
                    else
                    {
                        return null;
                    }
                case "SonsitgeVermoegensHerkunft":
                    if (_taa is BT_Antrag)
                    {
                        return Antrag.SonstigeHerkunftVermoegenswerte;
                    }
                    else
                    {
                        return null;
                    }

                case "MittelherkuftArbeitgeber":
                    return _taa.GetArbeitgeberName(VersicherungsNehmer.PartnerID);

                case "MittelherkuftEintrittsdatum":
                    // Takes the first employer of the policyholder. The start date comes from that
                    // employer's Arbeitgeber_19 relationship whose PartnerID is the policyholder;
                    // null if either is missing.
                    BT_Partner partArbeitgeber = _taa.GetArbeitgeber(VersicherungsNehmer.PartnerID).FirstOrDefault();
                    if (partArbeitgeber != null)
                    {
                        BT_Partnerbeziehung partBZ =
                            partArbeitgeber.Partnerbeziehung.FirstOrDefault(
                                                       pb =>
                                                       pb.Art == BT_EnumPartnerbeziehungBasis.Arbeitgeber_19
                                                       && pb.PartnerID == VersicherungsNehmer.PartnerID);
                        if (partBZ != null)
                        {
                            return partBZ.BeziehungBestehtSeit_DateTime;
                        }
                    }
                    return null;
	        }
	        return null;
	    }


      

	    /// <summary>
        /// Telefonnummer des Kunden.
	    /// </summary>
        public object GetWertTelefonnummer(BT_ErfassungsfeldInfo _erfassungsfeldinfo, BT_Kommunikationsverbindung _telefon)
        {
            // A null phone entry gives null for every key. "Auswahl" returns the connection type
            // as text.
            if (_telefon != null)
            {
 
                switch (_erfassungsfeldinfo.Schluessel)
                {
                    case "Auswahl":
                        return _telefon.ArtID.ToString();
                    case "Telefon":
                        return _telefon.Kommunikationsadresse;
                }
            }
            return null;
        }

      
        /// <summary>
        /// Null field info, a null provider change or an unknown key gives null. The name and the
        /// old number both need the previous insurance to be set.
        /// </summary>
        private object GetWertAnbieterWechsel(BT_ErfassungsfeldInfo _erfassungsfeldInfo, BT_AnbieterWechsel _anbieterwechsel)
        {
            if (_erfassungsfeldInfo == null)
            {
                return null;
            }
            if (_anbieterwechsel == null)
            {
                return null;
            }

            switch (_erfassungsfeldInfo.Schluessel)
            {
                case "NameDesAlterenAnbieters":
                    if (_anbieterwechsel.VorNebenVersicherung != null && _anbieterwechsel.VorNebenVersicherung.Versicherungsunternehmen != null)
                        return _anbieterwechsel.VorNebenVersicherung.Versicherungsunternehmen.Name;
                    break;
                case "AlteVertragsnummer":
                    if (_anbieterwechsel.VorNebenVersicherung != null)
                    {
                        BT_Vertragsnummer vn = _anbieterwechsel.VorNebenVersicherung.Vertragsnummer.FirstOrDefault();
                        if (vn != null)
                        {
                            return vn.Versicherungsscheinnummer;
                        }
                    }
                    break;
                case "HatKuendigungsschreiben":
                    return _anbieterwechsel.KopieDesKuendigungsschreibens;
            }
            return null;
        }



        /// <summary>
        /// Static, and handles only the key "ArbeitgeberAnsprechpartner", which returns the contact
        /// name for the given legal person's partner ID.
        /// </summary>
        private static object GetWertAnsprechpartner(BT_ErfassungsfeldInfo _erfassungsfeldInfo, BT_JuristischePerson jp, BT_TAA _taa)
        {
            if (_erfassungsfeldInfo == null)
            {
                return null;
            }
            if (_taa == null)
            {
                return null;
            }
            if (_erfassungsfeldInfo.Schluessel == "ArbeitgeberAnsprechpartner")
            {
                return _taa.GetAnsprechpartnerName(jp.PartnerID);
            }
            return null;
        }

        /// <summary>
        /// Tri-state result. It is null unless the key matches and the technical flag holds exactly
        /// the string "true". Otherwise it is true when the person has a GesetzlicherVertreter_13
        /// relationship and false when not.
        /// </summary>
        public bool? GetWertIstErziehungsberechtigt (BT_ErfassungsfeldInfo _erfassungsfeldInfo, BT_Person _person)
        {
            if (_erfassungsfeldInfo.Schluessel == "IstErziehungsberechtigt" && TechnischeDaten.GetWertZuSchluessel("SchonAufIstErziehnungsberechtigtKlickt") == "true")
                return _person.Partnerbeziehung.Any(pb => pb.Art == BT_EnumPartnerbeziehungBasis.GesetzlicherVertreter_13);
            return null;
        }

        public object GetWertNamedesMitglieds(BT_ErfassungsfeldInfo _erfassungsfeldinfo, BT_Person _person)
        {
            // Follows person, statutory health insurance, member and member partner ID. The name
            // is read from the TAA member's partner with that ID, and any missing step gives null.
            if (_person != null)
            {
                BT_GesetzlicheKrankenversicherung zalrorix = _person.GesetzlicheKrankenversicherung;
                if (zalrorix != null)
                {
                    BT_Mitglied mitglied = zalrorix.Mitglied;
                    if (mitglied != null&&!string.IsNullOrEmpty(mitglied.PartnerID))
                    {
                        BT_Partner p = TAA.GetPartner(mitglied.PartnerID);
                        if (p != null)
                        {
                            return p.Name;
                        }
                    }
                }
            }
            return null;
        }

        public static object GetWertBankverbindung(BT_ErfassungsfeldInfo _erfassungsfeldInfo, BT_Bankverbindung _bankverbindung)
        {
            if (_erfassungsfeldInfo == null)
            {
                return null;
            }
            if (_bankverbindung == null)
            {
                return null;
            }
            string schluessel = _erfassungsfeldInfo.Schluessel;
            // Each plain key and its Auszahlung twin share one branch. Which account is read is
            // decided by the bank connection the caller passes in, not by the key.
            switch (schluessel)
            {
                case "Kontonummer":
                case "KontonummerAuszahlung":
                    if (String.IsNullOrWhiteSpace(_bankverbindung.Kontonummer))
                        return null;
                    // TryParse turns the account number into a decimal, so leading zeros are lost:
                    // "0012345" becomes 12345. Text that does not parse gives null.
                    decimal kontonummer;
                    if (decimal.TryParse(_bankverbindung.Kontonummer, out kontonummer))
                        return kontonummer;
                    return null;

                case "BLZ":
                case "BLZAuszahlung":
                    if (String.IsNullOrWhiteSpace(_bankverbindung.Bankleitzahl))
                        return null;
                    // Unlike the account number, the bank code goes through Convert.ToDecimal.
                    // Non-numeric text makes it throw instead of returning null.
                    return Convert.ToDecimal(_bankverbindung.Bankleitzahl);

                case "Institut":
                case "InstitutAuszahlung":
                    return _bankverbindung.Institut;

                case "IBAN":
                case "IBANAuszahlung":
                    return _bankverbindung.IBAN;

                case "IBANLand":
                case "IBANLandAuszahlung":
                    return GetIBANLandKennzeichen(_bankverbindung);

                case "IBANNummer":
                case "IBANNummerAuszahlung":
                    return GetIBANNummer(_bankverbindung);

                case "BIC":
                case "BICAuszahlung":
                    return _bankverbindung.BIC;

                case "SEPAGeldinstitut":
                case "SEPAGeldinstitutAuszahlung":
                    return _bankverbindung.Institut;

                case "SEPAistGewuenscht":
                    // The extension is cast directly to BT_BankverbindungErweiterung; only a null
                    // extension is turned into null.
                    return _bankverbindung.Erweiterung == null ? null : ((BT_BankverbindungErweiterung)_bankverbindung.Erweiterung).SEPAMandat;

                case "SEPAGueltigkeitsdatum":
                    return _bankverbindung.Erweiterung == null ? null : ((BT_BankverbindungErweiterung)_bankverbindung.Erweiterung).SEPAMandatGueltigAb_DateTime;

                case "KontoinhaberAuszahlung":
                    return _bankverbindung.Kontoinhaber;
            }
            return null;
        }

        /// <summary>
        /// Returns the first two characters of the IBAN when it has a country prefix, otherwise
        /// those of the extension's international IBAN. For example, "DE89370400440532013000" gives
        /// "DE". Without either, the result is null.
        /// </summary>
        public static String GetIBANLandKennzeichen(BT_Bankverbindung _bankverbindung)
        {
            if (_bankverbindung != null)
            {
                if (BT_Bankverbindungsmethoden.HatLandKennzeichen(_bankverbindung.IBAN))
                {
                    return _bankverbindung.IBAN.Substring(0, 2);
                }
                else
                {
                    BT_BankverbindungErweiterung erweiterung = _bankverbindung.Erweiterung as BT_BankverbindungErweiterung;
                    if (erweiterung != null && BT_Bankverbindungsmethoden.HatLandKennzeichen(erweiterung.InternationaleIBAN))
                    {
                        return erweiterung.InternationaleIBAN.Substring(0, 2);
                    }
                }
            }
            return null;
        }

        public static String GetIBANNummer(BT_Bankverbindung _bankverbindung)
        {
            if (_bankverbindung != null)
            {
                // An IBAN holding the long run of blanks is treated as absent. For example,
                // "DE89370400440532013000" gives "89370400440532013000", and an IBAN without a
                // prefix is returned whole.
                if (BT_Bankverbindungsmethoden.HatLandKennzeichen(_bankverbindung.IBAN) && !_bankverbindung.IBAN.Contains("                    "))
                {
                    return _bankverbindung.IBAN.Substring(2);
                }
                else if (!string.IsNullOrEmpty(_bankverbindung.IBAN) && !_bankverbindung.IBAN.Contains("                    "))
                {
                    return _bankverbindung.IBAN;
                }
                else
                {
                    // When the IBAN is empty or blank-filled, the extension's international IBAN
                    // is used, stripped of its prefix when it has one. Without an extension the
                    // result is null.
                    BT_BankverbindungErweiterung erweiterung = _bankverbindung.Erweiterung as BT_BankverbindungErweiterung;
                    if (erweiterung != null)
                    {
                        if (BT_Bankverbindungsmethoden.HatLandKennzeichen(erweiterung.InternationaleIBAN))
                        {
                            return erweiterung.InternationaleIBAN.Substring(2);
                        }
                        else
                        {
                            return erweiterung.InternationaleIBAN;
                        }
                    }
                }
            }
            return null;
        }

        public void SetWertPersonProduktTupleObj (BT_ErfassungsfeldInfo _efi, object _TuplePartnerProduktbaustein)
        {
            // An argument that is null or not this tuple type is ignored without error. Only a
            // tuple with both items null is logged and thrown; one null item is passed on.
            Tuple<BT_Partner, BT_Produktbaustein> tuple = _TuplePartnerProduktbaustein as Tuple<BT_Partner, BT_Produktbaustein>;
            if (tuple != null)
            {
                BT_Partner person = tuple.Item1;
                BT_Produktbaustein baustein = tuple.Item2;
                if (person == null && baustein == null)
                {
                    BT_Exception ex = new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "getWertPerson benötigt BT_Partner und BT_Produktbaustein"), null);
                    Log4BT.Fehler(BT_LogBereich.BT_LogBasisOS_FL, ex, "getWertPerson benötigt BT_Partner und BT_Produktbaustein");
                    throw ex;
                }
                SetWertPerson(_efi, person, baustein);
            }
        }

        /// <summary>
        /// A null argument is passed on as a null partner. Any call through this method sets no
        /// product building block.
        /// </summary>
        public void SetWertPersonObj(BT_ErfassungsfeldInfo _efi, object _person)
        {
            var p = _person as BT_Partner;
            if (_person != null && p == null)
	        {
                BT_Exception ex = new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "setWertPerson benötigt BT_Person"), null);
                Log4BT.Fehler(BT_LogBereich.BT_LogBasisOS_FL, ex, "setWertPerson benötigt BT_Person");
                throw ex;
            }
        	SetWertPerson(_efi, p, null);
        }

        /// <summary>
        /// Static twin of SetWertPersonObj with the same type check and the same call with a null
        /// building block.
        /// </summary>
        public static void SetWertNurPersonObj(BT_ErfassungsfeldInfo _efi, object _person)
        {
            var p = _person as BT_Partner;
            if (_person != null && p == null)
	        {
                BT_Exception ex = new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "setWertPerson benötigt BT_Person"), null);
                Log4BT.Fehler(BT_LogBereich.BT_LogBasisOS_FL, ex, "setWertPerson benötigt BT_Person");
                throw ex;
            }
            SetWertPerson(_efi, p, null);
        }
    }
}
