/*
 * Writes values entered in form fields into the partner, bank and tax data of an application, and
 * removes or adds related partners and accounts when certain flags change. SetWertBankverbindung
 * picks a branch by the field key, checks the parsed value and stores it on the bank connection it
 * is given. It passes IBAN country and number parts to SetInternationaleIBAN, which builds a
 * domestic DE IBAN and derives account number and BLZ from it, or keeps a foreign IBAN in the
 * extension's InternationaleIBAN. The instance methods share TechnischeDaten and the Kunde's
 * premium account with the rest of the class. The static methods work only on the objects passed
 * in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.Global;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Basis;
using System.Xml.Linq;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

namespace SYRIVO.Net.BL.BasisOF
{
    public partial class BT_BasisOF : BT_Basis, IBT_Oberflaechensteuerung
    {
        /// <summary>
        /// A true value adds a GesetzlicherVertreter_13 relation from the adult to the child unless
        /// one already exists. A false value removes every relation of that kind from the adult,
        /// including those pointing to other children.
        /// </summary>
        public void SetWertIstErziehungsberechtigt( BT_ErfassungsfeldInfo _erfassungsfeldinfo, BT_Person _erwachsen, BT_Person _kind )
        {
            // The flag in TechnischeDaten is set after both a true and a false answer, but not
            // when the field holds no boolean value.
            bool? resultAbgeschlossen = _erfassungsfeldinfo.WertBool( );
            if ( resultAbgeschlossen != null )
            {
                if ( resultAbgeschlossen == true )
                {
                    // The existence check keeps a second click on true from adding a duplicate
                    // relation to the same child.
                    if ( !_erwachsen.IstGesetzlicherVertreterVon( _kind.PartnerID ) )
                    _erwachsen.Partnerbeziehung.Add( new BT_Partnerbeziehung( ) 
                    {
                        Art = BT_EnumPartnerbeziehungBasis.GesetzlicherVertreter_13,
                        PartnerID = _kind.PartnerID
                    } );
                }
                else
                {
                    _erwachsen.Partnerbeziehung.RemoveAll( pb => pb.Art == BT_EnumPartnerbeziehungBasis.GesetzlicherVertreter_13 );
                }

                TechnischeDaten.SetzeWertZuSchluessel( "SchonAufIstErziehnungsberechtigtKlickt", "true" );
            }
        }


        /// <summary>
        /// Removes the beneficial owner from the application. If an application's premium payer
        /// points to that owner, the payer is first moved to the policyholder. A legal entity is
        /// removed together with its contact persons. A partner that is neither a BT_Person nor a
        /// BT_JuristischePerson stays in place.
        /// </summary>
        public static void removeWirtschaftlichBerechtigter( BT_TAA _taa )
        {
            BT_Partner wb = _taa.GetWirtschaftlichBerechtigten();

            if ( wb != null )
            {
                // Only a BT_Antrag has a Beitragszahler, so other BT_TAA kinds skip this step.
                BT_Antrag taaAntrag = _taa as BT_Antrag;

                if ( taaAntrag != null && taaAntrag.Beitragszahler != null && taaAntrag.Beitragszahler.PartnerID == wb.PartnerID )
                {
                    // This must happen before the owner is removed, so the payer never refers to a
                    // partner that no longer exists.
                    taaAntrag.Beitragszahler.PartnerID = _taa.Versicherungsnehmer.PartnerID;
                }

                if ( wb is BT_Person )
                {
                    _taa.Partner.Remove( wb );
                }
                else if ( wb is BT_JuristischePerson )
                {
                    List<BT_Person> juristischePersonListe = _taa.GetAnsprechpartner(wb.PartnerID);

                    if ( juristischePersonListe != null )
                    {
                        foreach ( BT_Person jp in juristischePersonListe )
                        {
                            // The contact persons go through LoeschePartner by ID, while the
                            // entity itself is removed from the Partner list directly below.
                            _taa.LoeschePartner( jp.PartnerID );
                        }
                    }

                    _taa.Partner.Remove( wb );
                }
            }
        }


        /// <summary>
        /// Works on the first life product only. It picks the beneficiary for death benefits, or
        /// the policyholder when there is no such entitlement. True removes every
        /// Praemienzahlungskonto_01 entry from that partner. False adds one empty entry unless one
        /// already exists. Without a product nothing changes.
        /// </summary>
        public static void SetWertAuszahlungskontoIdentisch( bool _auszahlungskontoIndentisch, BT_TAA _taa ) 
        {
            BT_Produkt produkt = _taa.GetErstesLebenProdultVonTAA();

            if( produkt != null )
            {
                BT_Bezugsrecht bezugsrecht = produkt.GetBezugsrecht( BT_ST_Leistungsfall.Todesfall );
                BT_Partner partner;

                if ( bezugsrecht != null )
                {
                    partner = _taa.GetPartner( bezugsrecht.Bezugsberechtigter );
                }
                else
                {
                    partner = _taa.GetVersicherungsnehmer();
                }

                if ( _auszahlungskontoIndentisch != false )
                {
                    partner.Bankverbindung.RemoveAll( _bv => _bv.Bankverbindung == BT_ST_TypDerBankverbindung.Praemienzahlungskonto_01 );
                }
                else
                {
                    if ( !partner.Bankverbindung.Any( _bv => _bv.Bankverbindung == BT_ST_TypDerBankverbindung.Praemienzahlungskonto_01 ) )
                    {
                        partner.Bankverbindung.Add( new BT_Bankverbindung()
                        {
                            Bankverbindung = BT_ST_TypDerBankverbindung.Praemienzahlungskonto_01
                        } );

                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Puts one form field value into the given bank connection. Keys with and without the
        /// Auszahlung suffix write the same property, so the caller decides which account is
        /// changed. Unknown keys, a null argument or IstSetterNichtAufrufen returning true leave
        /// everything as it was.
        /// </summary>
        public void SetWertBankverbindung( BT_ErfassungsfeldInfo _erfassungsfeldInfo, BT_Bankverbindung _bankverbindung )
        {
            if ( _erfassungsfeldInfo == null )
                return;

            if ( _bankverbindung == null )
                return;

            if ( _erfassungsfeldInfo.IstSetterNichtAufrufen() )
                return;

            switch ( _erfassungsfeldInfo.Schluessel )
            {
                case "Kontonummer":
                case "KontonummerAuszahlung":
                    decimal? resultKontonummer = _erfassungsfeldInfo.WertDezimal( );
                    if ( resultKontonummer != null )
                    {
                        // Accepts the value only if it lies in [10^(min-1), 10^max), min and max
                        // being the field lengths for Kontonummer on BT_Bankverbindung. With min 1
                        // and max 10, for example, 1 through 9999999999 pass. Out-of-range input
                        // is dropped silently and the old value stays.
                        if ( resultKontonummer < Convert.ToDecimal( Math.Pow( 10.0, Convert.ToDouble( GetMaxFeldlaenge( "Kontonummer" , typeof( BT_Bankverbindung ) ) ) ) ) && resultKontonummer >= Convert.ToDecimal( Math.Pow( 10.0 , Convert.ToDouble( GetMinFeldlaenge( "Kontonummer" , typeof( BT_Bankverbindung ) ) ) - 1 ) ) )
                        {
                            _bankverbindung.Kontonummer = resultKontonummer.ToString();
                        }
                    }
                    break;
                case "BLZ":
                case "BLZAuszahlung":
                    // A Nullable whose value is missing gives an empty string from ToString, so
                    // BLZ is never null here. Because the value is read as a decimal, leading
                    // zeros are lost: an entry of 01234567 becomes "1234567" with seven digits.
                    decimal? resultBLZ = _erfassungsfeldInfo.WertDezimal();

                    String BLZ = resultBLZ.ToString();

                    if ( BLZ != null )
                    { 
                        BLZ = BLZ.Replace( " ", "" );
                    }

                    // Only the digit count is checked, against the Bankleitzahl field lengths. If
                    // both limits are 8, for example, "12345678" is stored and "1234567" is
                    // ignored, so the old value stays.
                    if ( BLZ != null && BLZ.Length <= Convert.ToInt32( GetMaxFeldlaenge( "Bankleitzahl", typeof( BT_Bankverbindung ) ) ) && BLZ.Length >= Convert.ToInt32( GetMinFeldlaenge( "Bankleitzahl" , typeof( BT_Bankverbindung ) ) ) )
                    {
                        _bankverbindung.Bankleitzahl = BLZ;
                    }
                    break;
                case "Institut":
                case "InstitutAuszahlung":
                    // An empty string is not null, so it overwrites the stored Institut.
                    String resultInstitut = _erfassungsfeldInfo.WertText();

                    if ( resultInstitut != null )
                    {
                        _bankverbindung.Institut = resultInstitut;
                    }
                    break;
                case "KontoinhaberAuszahlung":
                    // Only the payout variant has a key for the account holder.
                    String resultKontoinhaberAuszahlung = _erfassungsfeldInfo.WertText();

                    if ( resultKontoinhaberAuszahlung != null )
                    {
                        _bankverbindung.Kontoinhaber = resultKontoinhaberAuszahlung;
                    }
                    break;
                case "IBAN":
                case "IBANAuszahlung":
                    String IBAN = _erfassungsfeldInfo.WertText();

                    if ( IBAN == null )
                    {
                        break;
                    }

                    // Spaces are removed before comparing and checking length. For example, "DE12
                    // 3456 7890 1234 5678 90" becomes 22 characters and passes.
                    IBAN = IBAN.Replace( " ", "" );

                    // Unchanged input is skipped, so re-entering the same IBAN does not derive
                    // account data again or touch TechnischeDaten.
                    if ( String.IsNullOrEmpty( _bankverbindung.IBAN ) || _bankverbindung.IBAN != IBAN )
                    {
                        if ( IBAN.Length >= 22 /*22 = IBAN + DE = min 22 Zeichen */)
                        {
                            _bankverbindung.IBAN = IBAN;

                            // When a full IBAN is entered, the IBANErzeugen entry is dropped, and
                            // account number and BLZ are then taken from the IBAN itself.
                            TechnischeDaten.LoescheEintrag( "IBANErzeugen" );

                            BT_Bankverbindungsmethoden.SetKontonummerBLZVonIban( _bankverbindung );
                        }
                    }
                    break;
                case "IBANLand" :
                case "IBANLandAuszahlung" :
                    String IBANLand = _erfassungsfeldInfo.WertText();

                    // Empty input is ignored, so the stored country part is kept.
                    if ( String.IsNullOrEmpty( IBANLand ) )
                        break;

                    // Only one part is passed to SetInternationaleIBAN at a time. The other
                    // argument is null, which picks the country branch there.
                    SetInternationaleIBAN( _bankverbindung , IBANLand , null );
                    break;
                case "IBANNummer" :
                case "IBANNummerAuszahlung" :
                    String IBANNummer = _erfassungsfeldInfo.WertText();

                    if ( String.IsNullOrEmpty( IBANNummer ) )
                        break;

                    // The country argument is null here, so SetInternationaleIBAN takes its number
                    // branch.
                    SetInternationaleIBAN( _bankverbindung , null , IBANNummer );
                    break;
                case "BIC":
                case "BICAuszahlung":
                    String BIC = _erfassungsfeldInfo.WertText();

                    if ( BIC != null )
                    { 
                        BIC = BIC.Replace( " ", "" );
                    }

                    // After spaces are removed, 8 to 11 characters are accepted. For example,
                    // "ABCD EF GH" becomes "ABCDEFGH" and is stored. Null or empty input clears
                    // the BIC, and other lengths are ignored.
                    if ( BIC != null && BIC.Count() > 7 && BIC.Count() < 12 )
                    {
                        _bankverbindung.BIC = BIC;
                    }
                    else if(String.IsNullOrEmpty( BIC ))
                    {
                        _bankverbindung.BIC = null;
                    }
                    break;
                case "SEPAistGewuenscht":
                    bool? resultSEPAGewuenscht = _erfassungsfeldInfo.WertBool();

                    if ( resultSEPAGewuenscht != null )
                    {
                        // The extension is created on first use, and the flag is written in both
                        // branches.
                        if ( _bankverbindung.Erweiterung == null )
                        {
                            _bankverbindung.Erweiterung = new BT_BankverbindungErweiterung();
                            ( _bankverbindung.Erweiterung as BT_BankverbindungErweiterung ).SEPAMandat = resultSEPAGewuenscht;
                        }
                        else
                        {
                            ( (BT_BankverbindungErweiterung)_bankverbindung.Erweiterung ).SEPAMandat = resultSEPAGewuenscht;
                        }

                        // This looks up the customer's first premium payment account, which is
                        // cleared together with this connection when SEPA is declined.
                        BT_Bankverbindung bankverbindungKunde = Kunde.Bankverbindung.FirstOrDefault( _bv => _bv.Bankverbindung == BT_ST_TypDerBankverbindung.Praemienzahlungskonto_01 );

                        // Both false and any other non-true value remove IBAN and BIC, from this
                        // connection and from the customer's premium account.
                        if ( resultSEPAGewuenscht != true )
                        {
                            _bankverbindung.BIC = null;
                            _bankverbindung.IBAN = null;

                            if ( bankverbindungKunde != null )
                            {
                                bankverbindungKunde.BIC = null;
                                bankverbindungKunde.IBAN = null;
                            }
                        }
                    }
                    break;

                case "SEPAGueltigkeitsdatum" :
                    DateTime? result = _erfassungsfeldInfo.WertDatum();

                    // An unreadable or empty date is ignored, so the stored start date stays.
                    if( result != null )
                    {
                        if ( _bankverbindung.Erweiterung == null )
                        {
                            _bankverbindung.Erweiterung = new BT_BankverbindungErweiterung();
                            ( _bankverbindung.Erweiterung as BT_BankverbindungErweiterung ).SEPAMandatGueltigAb_DateTime = result;
                        }
                        else
                        {
                            ( (BT_BankverbindungErweiterung)_bankverbindung.Erweiterung).SEPAMandatGueltigAb_DateTime = result;
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Handles three flags for further tax residences, stored on rows 0, 1 and 2 of
        /// SteuerdatenImAusland. True for flag 1 or 2 makes sure there are at least 2 or 3 rows.
        /// False cuts the list back to 1 or 2 rows. The technical data argument is not read.
        /// </summary>
        public static void SetWertWeitererStaatDerSteueransaessigkeit( BT_ErfassungsfeldInfo _erfassungsfeldInfo, BT_Person _person, BT_TechnischeDaten _technischedaten )
        {
            if ( _erfassungsfeldInfo .Schluessel == "WeitererStaatderSteueransaessigkeit1" )
            {
                bool? result = _erfassungsfeldInfo.WertBool();

                // For the first flag, Besteuerung is created with one empty row, so that row can
                // receive the flag.
                if ( _person.Besteuerung == null )
                {
                    _person.Besteuerung = new BT_Besteuerung()
                    {
                        SteuerdatenImAusland = new BT_List<BT_SteuerdatenImAusland>()
                        {
                            new BT_SteuerdatenImAusland()
                        }
                    };
                }

                // The first row holds flag 1. If the list is empty, nothing is stored and no rows
                // are added.
                BT_SteuerdatenImAusland zeilenEins = _person.Besteuerung.SteuerdatenImAusland.FirstOrDefault();

                if ( zeilenEins != null && result != null )
                {
                    zeilenEins.WeiteresLandVorhanden = result;

                    if ( result == true )
                    {
                        if ( _person.Besteuerung.SteuerdatenImAusland.Count == 1 )
                        {
                            _person.Besteuerung.SteuerdatenImAusland.Add( new BT_SteuerdatenImAusland() );
                        }
                        else if ( _person.Besteuerung.SteuerdatenImAusland.Count == 0 )
                        {
                            _person.Besteuerung.SteuerdatenImAusland.Add( new BT_SteuerdatenImAusland() );
                            _person.Besteuerung.SteuerdatenImAusland.Add( new BT_SteuerdatenImAusland() );
                        }
                    }
                    else if ( result == false )
                    {
                        if ( _person.Besteuerung.SteuerdatenImAusland.Count > 1 )
                        {
                            // With three rows, RemoveRange(1, 2) leaves only row 0, which drops
                            // the data of the further countries.
                            _person.Besteuerung.SteuerdatenImAusland.RemoveRange( 1, _person.Besteuerung.SteuerdatenImAusland.Count - 1 );
                        }
                    }
                }
            }
            else if ( _erfassungsfeldInfo.Schluessel == "WeitererStaatderSteueransaessigkeit2" )
            {
                bool? result = _erfassungsfeldInfo.WertBool();

                if ( result != null )
                {
                    if ( result == true )
                    {
                        // The three branches bring a list of 0, 1 or 2 rows up to exactly 3. A
                        // list that already has more rows is left as it is.
                        if ( _person.Besteuerung.SteuerdatenImAusland.Count == 2 )
                        {
                            _person.Besteuerung.SteuerdatenImAusland.Add( new BT_SteuerdatenImAusland() );
                        }
                        else if ( _person.Besteuerung.SteuerdatenImAusland.Count == 0 )
                        {
                            _person.Besteuerung.SteuerdatenImAusland.Add( new BT_SteuerdatenImAusland() );
                            _person.Besteuerung.SteuerdatenImAusland.Add( new BT_SteuerdatenImAusland() );
                            _person.Besteuerung.SteuerdatenImAusland.Add( new BT_SteuerdatenImAusland() );
                        }
                        else if ( _person.Besteuerung.SteuerdatenImAusland.Count == 1 )
                        {
                            _person.Besteuerung.SteuerdatenImAusland.Add( new BT_SteuerdatenImAusland() );
                            _person.Besteuerung.SteuerdatenImAusland.Add( new BT_SteuerdatenImAusland() );
                        }
                    }
                    else if ( result == false )
                    {
                        if ( _person.Besteuerung.SteuerdatenImAusland.Count > 2 )
                        {
                            // With four rows, RemoveRange(2, 2) leaves rows 0 and 1.
                            _person.Besteuerung.SteuerdatenImAusland.RemoveRange( 2, _person.Besteuerung.SteuerdatenImAusland.Count - 2 );
                        }
                    }

                    // Row 1 receives flag 2 only after the list has been resized.
                    _person.Besteuerung.SteuerdatenImAusland[1].WeiteresLandVorhanden = result;
                }
            }
            else if ( _erfassungsfeldInfo.Schluessel == "WeitererStaatderSteueransaessigkeit3" )
            {
                bool? result = _erfassungsfeldInfo.WertBool();
                
                if ( result != null && _person.Besteuerung != null )
                {
                    if ( _person.Besteuerung.SteuerdatenImAusland.Count > 2 )
                    {
                        // The third flag is stored whenever a third row exists. No fourth row is
                        // ever added.
                        _person.Besteuerung.SteuerdatenImAusland[2].WeiteresLandVorhanden = result;
                    }
                }
            }
        }

        /// <summary>
        /// Takes either a country code or the number part. The bank extension is created if it is
        /// missing. DE fills the domestic IBAN and clears InternationaleIBAN. Any other country
        /// clears the domestic fields and keeps the country as the first two characters of
        /// InternationaleIBAN. If both arguments are empty, only the extension is ensured.
        /// </summary>
        public void SetInternationaleIBAN( BT_Bankverbindung _bankverbindung , String _land , String _nummer )
        {
            if ( _bankverbindung != null )
            {
                BT_BankverbindungErweiterung bankverbindungErweiterung = _bankverbindung.Erweiterung as BT_BankverbindungErweiterung;
                if ( bankverbindungErweiterung == null )
                {
                    bankverbindungErweiterung = new BT_BankverbindungErweiterung();
                    _bankverbindung.Erweiterung = bankverbindungErweiterung;
                }

                if ( !String.IsNullOrEmpty( _land ) )
                {
                    if ( _land == "DE" )
                    {
                        bankverbindungErweiterung.InternationaleIBAN = null;

                        if ( String.IsNullOrEmpty( _bankverbindung.IBAN ) )
                        {
                            // An empty IBAN becomes the country code padded with spaces. The early
                            // return skips deriving account data, because there is no number yet.
                            _bankverbindung.IBAN = _land + "                    ";
                            return;
                        }
                        else if ( BT_Bankverbindungsmethoden.HatLandKennzeichen( _bankverbindung.IBAN ) )
                        {
                            // Only the two-letter prefix is replaced by the new country code.
                            _bankverbindung.IBAN = _land + _bankverbindung.IBAN.Substring( 2 );
                        }
                        else
                        {
                             // An IBAN without a country code gets one in front. For example,
                             // "12345678901234567890" becomes "DE12345678901234567890".
                             _bankverbindung.IBAN = _land + _bankverbindung.IBAN;
                        }

                        // After the DE IBAN is rebuilt, account number and BLZ are derived from it
                        // again.
                        BT_Bankverbindungsmethoden.SetKontonummerBLZVonIban( _bankverbindung );
                    }
                    else
                    {
                        // Choosing a foreign country clears all domestic account fields, so none
                        // of the DE values remain beside the international number.
                        _bankverbindung.IBAN = null;
                        _bankverbindung.Institut = null;
                        _bankverbindung.BIC = null;
                        _bankverbindung.Kontonummer = null;
                        _bankverbindung.Bankleitzahl = null;

                        if ( String.IsNullOrEmpty( bankverbindungErweiterung.InternationaleIBAN ) )
                        {
                            bankverbindungErweiterung.InternationaleIBAN = _land;
                        }
                        else if ( BT_Bankverbindungsmethoden.HatLandKennzeichen( bankverbindungErweiterung.InternationaleIBAN ) )
                        {
                            // For example, "FR1234" with the country AT becomes "AT1234", because
                            // only the two-letter prefix is replaced.
                            bankverbindungErweiterung.InternationaleIBAN = _land + bankverbindungErweiterung.InternationaleIBAN.Substring( 2 );
                        }
                        else
                        {
                            bankverbindungErweiterung.InternationaleIBAN = _land + bankverbindungErweiterung.InternationaleIBAN;
                        }
                    }
                }
                else if ( !String.IsNullOrEmpty( _nummer ) )
                {
                    if ( !String.IsNullOrEmpty( bankverbindungErweiterung.InternationaleIBAN ) )
                    {
                        // The country prefix already entered is kept, and everything after it is
                        // replaced. For example, "FR" plus "7612345" gives "FR7612345".
                        bankverbindungErweiterung.InternationaleIBAN = bankverbindungErweiterung.InternationaleIBAN.Substring( 0, 2 ) + _nummer;
                    }
                    else if ( _nummer.Length >= 20 )
                    {
                        _bankverbindung.IBAN = "DE" + _nummer;
                        BT_Bankverbindungsmethoden.SetKontonummerBLZVonIban( _bankverbindung );
                    }
                }
            }
        }

        /// <summary>
        /// The explicit interface implementation forwards to the base class, so it can only be
        /// reached through an IBT_Oberflaechensteuerung reference.
        /// </summary>
        void IBT_Oberflaechensteuerung.SetzeAnwendungsart(BT_ST_Herkunft _herkunft)
        {
            base.SetzeAnwendungsart(_herkunft);
        }
    }
}
