/*
 * Handles entry fields for a life-insurance business object: it sets a product discount, routes a
 * manual risk surcharge to the matching elementary products, reassigns the policyholder when a
 * birth date changes, and returns ZVS field values. For the surcharge,
 * SetEfisManuellerRisikozuschlag picks products by the field key and wraps each with the person in
 * a Tuple. SetWertManuellerRisikozuschlagObj then unpacks that tuple and chooses a value unit.
 * SetWertManuellerRisikozuschlag checks for nulls and sends the field's text or decimal value on.
 * GetWertZvsObj dispatches on the runtime type of its argument; the person overload wraps
 * LebenProdukt with the person and defers to the tuple overload.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using System.IO;
using System.Management;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Service.Config;

namespace SYRIVO.Net.BL.LebenOF
{
    public partial class BT_LebenOF : SYRIVO.Net.BL.Leben.BT_Leben, SYRIVO.Net.BL.Basis.IBT_Oberflaechensteuerung, SYRIVO.Net.BL.Basis.IBT_Druck
    {

        /// <summary>
        /// Setzt den Rabatt für das Lebensprodukt.
        /// 
        /// Ist kein Rabatt angegeben oder handelt es sich um einen Einzeltarif, wird die Rabattierung entfernt.
        /// </summary>
        public void SetRabatt(DM.Bipro.Leben.BT_Produkt _lebenProdukt, string _rabatt)
        {

            // Contains is a substring test, so any text that includes "Einzeltarif" clears the
            // discount, not just the exact word; a null or empty string clears it too.
            if (string.IsNullOrEmpty(_rabatt) || _rabatt.Contains("Einzeltarif"))
            {
                _lebenProdukt.SetRabattierung(null);
            }
            else
            {
                _lebenProdukt.SetRabattierung(_rabatt);
            }
        }

        /// <summary>
        /// Accepts either a Tuple of Leben.BT_Elementarprodukt and person or a Tuple of
        /// Kranken.BT_Tarif and person; for any other object both product and person stay null and
        /// the downstream call returns without doing anything.
        /// </summary>
        public void SetWertManuellerRisikozuschlagObj(DM.Schnittstelle.BT_ErfassungsfeldInfo _erfassungInfo, object _produktUndPerson)
        {
            DM.Bipro.Tarifierung.BT_Elementarprodukt elementarPr = null;
            DM.Bipro.Partner.BT_Person perso = null;

            /////Mit Elementarproduktdowncast Leben
            DM.Bipro.Leben.BT_Elementarprodukt el = null;
            // The as-cast needs these exact type arguments because Tuple is not covariant, so
            // callers must write the type arguments out even when the first item is a subtype such
            // as BT_ArbeitskraftAbsicherung.
            Tuple<DM.Bipro.Leben.BT_Elementarprodukt, DM.Bipro.Partner.BT_Person> tupll = _produktUndPerson as Tuple<DM.Bipro.Leben.BT_Elementarprodukt, DM.Bipro.Partner.BT_Person>;
            if (tupll != null)
            {
                el = tupll.Item1;
                // Both the Leben elementary product and the Kranken tariff are stored in the
                // common Tarifierung base variable, so the rest of the method treats them alike;
                // el and tarif are kept only for the unit decision.
                elementarPr = el;
                perso = tupll.Item2;
            }

            //Kranken
            DM.Bipro.Kranken.BT_Tarif tarif = null;
            Tuple<DM.Bipro.Kranken.BT_Tarif, DM.Bipro.Partner.BT_Person> tuplk = _produktUndPerson as Tuple<DM.Bipro.Kranken.BT_Tarif, DM.Bipro.Partner.BT_Person>;
            if (tuplk != null)
            {
                tarif = tuplk.Item1;
                elementarPr = tarif;
                perso = tuplk.Item2;
            }

            // Only the HV and Vorabanfrage keys change the unit; NP, BU, UBU and SH keep currency.
            BT_ST_Werteinheit? wertEinheit = BT_ST_Werteinheit.Waehrung;
            if (_erfassungInfo.Schluessel == "ManuellerRisikozuschlagHV")
            {
                // Default wert ist Manueller Zuschlag in Tsd.
                wertEinheit = BT_ST_Werteinheit.Promille_11;
                // Example: key "ManuellerRisikozuschlagHV" with a Leben product whose
                // IstBerufsunfaehigkeit is true gives currency; a plain main insurance keeps
                // Promille_11. Any Kranken tariff also gives currency.
                if (tarif != null || (el != null && (el.IstBerufsunfaehigkeit() || el.IstPflegeRente() || el.IstNES())))
                    wertEinheit = BT_ST_Werteinheit.Waehrung;
            }
            if (_erfassungInfo.Schluessel == "ManuellerRisikozuschlagVorabanfrage")
            {
                // A null unit is passed through to the advance-enquiry setter.
                wertEinheit = null;
            }
            SetWertManuellerRisikozuschlag(elementarPr, perso, _erfassungInfo, wertEinheit);
        }

        /// <summary>
        /// Returns silently if the product, the person or the field info is null, so callers may
        /// pass unresolved products without checking.
        /// </summary>
        public void SetWertManuellerRisikozuschlag(DM.Bipro.Tarifierung.BT_Elementarprodukt ep, DM.Bipro.Partner.BT_Person person, DM.Schnittstelle.BT_ErfassungsfeldInfo _efi, BT_ST_Werteinheit? _wertEinheit)
        {

            if (ep == null)
            {
                return;
            }
            if (person == null)
            {
                return;
            }
            if (_efi == null)
            {
                return;
            }

            // The advance-enquiry key reads the field as text; every other key reads it as a
            // decimal.
            if (_efi.Schluessel == "ManuellerRisikozuschlagVorabanfrage")
                SetzeVorabanfrageManuellenRisikozuschlag(ep, person, _wertEinheit, _efi.WertText());
            else
                SetzeWertManuellenRisikozuschlag(ep, person, _wertEinheit, _efi.WertDezimal());
        }



        public void SetEfisManuellerRisikozuschlag(DM.Schnittstelle.BT_ErfassungsfeldInfo _efi, DM.Bipro.Leben.BT_Produkt _produkt, DM.Bipro.Partner.BT_Person _person)
        {

            // The main insurance is fetched before the switch for every key, even keys that do not
            // use it; a null _produkt throws here.
            DM.Bipro.Leben.BT_Elementarprodukt hvNP = _produkt.GetHauptVersicherung();

            switch (_efi.Schluessel)
            {
                // These three keys all write to the main insurance of the product for the given
                // person.
                case "ManuellerRisikozuschlagHV":
                case "ManuellerRisikozuschlagNP":
                case "ManuellerRisikozuschlagVorabanfrage":
                    Tuple< DM.Bipro.Leben.BT_Elementarprodukt, DM.Bipro.Partner.BT_Person> tueple = new Tuple<DM.Bipro.Leben.BT_Elementarprodukt, DM.Bipro.Partner.BT_Person>(hvNP, _person);
                    SetWertManuellerRisikozuschlagObj(_efi, tueple);
                    break;
                // The one BU field value is applied in turn to each BU-related product that exists
                // for the person; each lookup is null-checked on its own, so any subset may be
                // updated.
                case "ManuellerRisikozuschlagBU":
                    /////////////////////
                    // BU   /////////////
                    /////////////////////
                    DM.Bipro.Leben.BT_ArbeitskraftAbsicherung buROderRaOderRd = _produkt.GetBeitragsbefreiung(_person);
                    if (buROderRaOderRd != null) 
                    {
                        Tuple< DM.Bipro.Leben.BT_Elementarprodukt, DM.Bipro.Partner.BT_Person> tueple2 = new Tuple<DM.Bipro.Leben.BT_Elementarprodukt, DM.Bipro.Partner.BT_Person>(buROderRaOderRd, _person);
                        SetWertManuellerRisikozuschlagObj(_efi, tueple2);
                    }
                    DM.Bipro.Leben.BT_ArbeitskraftAbsicherung buProd = _produkt.GetBuzRenteROderRaOderRd(_person);
                    if (buProd != null) {
                        Tuple< DM.Bipro.Leben.BT_Elementarprodukt, DM.Bipro.Partner.BT_Person> tueple2 = new Tuple<DM.Bipro.Leben.BT_Elementarprodukt, DM.Bipro.Partner.BT_Person>(buProd, _person);
                        SetWertManuellerRisikozuschlagObj(_efi, tueple2);

                        //// Deckungsabschnitt BU Tagegeld
                        DM.Bipro.Kranken.BT_Tarif tg6Prod = LebenBasis.BT_ZVS_TG6.GetTG6(TAA.GetKrankenProdukt());
                        if(tg6Prod!=null)
                        {
                            Tuple< DM.Bipro.Kranken.BT_Tarif, DM.Bipro.Partner.BT_Person> tueple2k = new Tuple<DM.Bipro.Kranken.BT_Tarif, DM.Bipro.Partner.BT_Person>(tg6Prod, _person);
                            SetWertManuellerRisikozuschlagObj(_efi, tueple2k);
                        }
                    }
                    DM.Bipro.Leben.BT_ArbeitskraftAbsicherung buRenteProd = _produkt.GetBuzRenteRR(_person);
                    if (buRenteProd != null) {
                        Tuple< DM.Bipro.Leben.BT_Elementarprodukt, DM.Bipro.Partner.BT_Person> tueple2 = new Tuple<DM.Bipro.Leben.BT_Elementarprodukt, DM.Bipro.Partner.BT_Person>(buRenteProd, _person);
                        SetWertManuellerRisikozuschlagObj(_efi, tueple2);
                    }
                    break;
                // Applies the value to the UB contribution waiver and to the UR accident pension,
                // whichever of them exist.
                case "ManuellerRisikozuschlagUBU":
                    /////////////////////
                    // UB   /////////////
                    /////////////////////
                    DM.Bipro.Leben.BT_ArbeitskraftAbsicherung ubProd = _produkt.GetUnfallbeitragsbefreiungUB(_person);
                    if (ubProd != null) {
                        Tuple< DM.Bipro.Leben.BT_Elementarprodukt, DM.Bipro.Partner.BT_Person> tueple3 = new Tuple<DM.Bipro.Leben.BT_Elementarprodukt, DM.Bipro.Partner.BT_Person>(ubProd, _person);
                        SetWertManuellerRisikozuschlagObj(_efi, tueple3);
                    }
                    DM.Bipro.Leben.BT_ArbeitskraftAbsicherung ubRenteProd = _produkt.GetUnfallrenteUR(_person);
                    if (ubRenteProd != null) {
                        Tuple< DM.Bipro.Leben.BT_Elementarprodukt, DM.Bipro.Partner.BT_Person> tueple4 = new Tuple<DM.Bipro.Leben.BT_Elementarprodukt, DM.Bipro.Partner.BT_Person>(ubRenteProd, _person);
                        SetWertManuellerRisikozuschlagObj(_efi, tueple4);
                    }
                    break;
                // Applies the value to each of SHB, SHR and SH that exists for the person.
                case "ManuellerRisikozuschlagSH":
                    /////////////////////
                    // SH   /////////////
                    /////////////////////
                    DM.Bipro.Leben.BT_ArbeitskraftAbsicherung shbProd = _produkt.GetSchnellHilfeRenteSHB(_person);
                    if (shbProd != null) {
                        Tuple< DM.Bipro.Leben.BT_Elementarprodukt, DM.Bipro.Partner.BT_Person> tueple5 = new Tuple<DM.Bipro.Leben.BT_Elementarprodukt, DM.Bipro.Partner.BT_Person>(shbProd, _person);
                        SetWertManuellerRisikozuschlagObj(_efi, tueple5);
                    }
                    DM.Bipro.Leben.BT_ArbeitskraftAbsicherung shrProd = _produkt.GetSchnellHilfeRenteSHR(_person);
                    if (shrProd != null) {
                        Tuple< DM.Bipro.Leben.BT_Elementarprodukt, DM.Bipro.Partner.BT_Person> tueple6 = new Tuple<DM.Bipro.Leben.BT_Elementarprodukt, DM.Bipro.Partner.BT_Person>(shrProd, _person);
                        SetWertManuellerRisikozuschlagObj(_efi, tueple6);
                    }
                    DM.Bipro.Leben.BT_ArbeitskraftAbsicherung shProd = _produkt.GetSchnellHilfeSH(_person);
                    if (shProd != null) {
                        Tuple< DM.Bipro.Leben.BT_Elementarprodukt, DM.Bipro.Partner.BT_Person> tueple7 = new Tuple<DM.Bipro.Leben.BT_Elementarprodukt, DM.Bipro.Partner.BT_Person>(shProd, _person);
                        SetWertManuellerRisikozuschlagObj(_efi, tueple7);
                    }
                    break;
                // Keys not listed here are ignored.
                default:
                    break;
            }
        }
        
        /// <summary>
        /// Sonderbehandlung für minderjährige Versicherungsnehmer
        /// 
        /// Wird das Geburtsdatum geändert und ist der Kunde unter 18 und zugleich VP, wird eine neue Person
        /// angelegt und als Versicherungsnehmer gesetzt. Ist der Kunde volljährig und nicht VP, werden sein
        /// Geburtsdatum aus den TechnischenDaten und der Partner aus dem TAA gelöscht und die VP als
        /// Versicherungsnehmer gesetzt.
        /// </summary>
        public void SonderbehandlungBeiMinderjaehrigemVP(DM.Schnittstelle.BT_ErfassungsfeldInfo _efi, ref DM.Bipro.Partner.BT_Person _vp, ref DM.Bipro.Partner.BT_Person _kunde)
        {
            // Acts only on an updated "GebDat" field with a date; _vp and _kunde are dereferenced
            // without checks once that holds, so they must not be null then.
            if (_efi == null)
            {
                return;
            }
            if(_efi.Schluessel == "GebDat" && _efi.IstAktualisiert())
            {
                DateTime? dgeb = _efi.WertDatum();
                if (dgeb != null)
                {
                    // Example: a date giving age 17 while VP and customer share a PartnerID runs
                    // the first branch; age 18 with differing PartnerIDs runs the second; age 17
                    // with differing IDs or age 18 with the same ID changes nothing.
                    int lael = Basis.BT_AllgemeineFunktionen.Lebensalter((DateTime)dgeb);
                    if(lael<18 && _vp.PartnerID.Equals(_kunde.PartnerID))
                    {
                        // Jugendlicher unter 18 ist VP ==> Kind als VP
                        DM.Bipro.Partner.BT_Person vp_neu = this.TAA.NeuePersonErstellenUndHinzufuegen();
                        this.TAA.SetVersicherungsNehmer(vp_neu);
                    }
                    else if(lael>=18 && !_vp.PartnerID.Equals(_kunde.PartnerID))
                    {
                        // kein Jugendlicher unter 18 ist VP ==> Erwachsener ist VP
                        this.TechnischeDaten.LoescheEintrag(_kunde.PartnerID + "Geburtsdatum");
                        TAA.LoeschePartner(_kunde.PartnerID);
                        TAA.SetVersicherungsNehmer(_vp);
                    }
                }
            }
        }


        /// <summary>
        /// Type checks run in order and null matches none of them, so null and any other type
        /// return null.
        /// </summary>
        public object GetWertZvsObj(DM.Schnittstelle.BT_ErfassungsfeldInfo _erfassungInfo, object _object)
        {
            if (_object is DM.Bipro.Partner.BT_Person)
            {
                return GetWertZvs(_erfassungInfo, _object as DM.Bipro.Partner.BT_Person);
            }
            else if (_object is DM.Bipro.Komposit.BT_SUHVersicherung)
            {
                return GetWertZvs(_erfassungInfo, _object as DM.Bipro.Komposit.BT_SUHVersicherung);
            }
            else if (_object is Tuple<DM.Bipro.Leben.BT_Produkt,DM.Bipro.Partner.BT_Person>)
            {

                return GetWertZvs(_erfassungInfo, _object as Tuple<DM.Bipro.Leben.BT_Produkt,DM.Bipro.Partner.BT_Person>);
            }
            return null;
        }


        /// <summary>
        /// Returns null for a null field info, an unknown key, or when the info object cannot be
        /// created for the key.
        /// </summary>
        public object GetWertZvs(DM.Schnittstelle.BT_ErfassungsfeldInfo _erfassungInfo,DM.Bipro.Komposit.BT_SUHVersicherung _produkt)
        {
            if (_erfassungInfo == null)
            {
                return null;
            }

            switch (_erfassungInfo.Schluessel)
            {
                case "Dauer":
                    // Only the "Dauer" case uses the _produkt parameter; the Invaliditaet and
                    // Dynamik cases build their info from the VerkaufsProdukt property instead.
                    Unfall.BT_DauerHandwerkerschutzInfo _dauerInfo = Unfall.BT_DauerHandwerkerschutzInfo.Create(_produkt);
                    if (_dauerInfo != null)
                    {
                        return _dauerInfo.Text;
                    }
                    break;
                // Grundsumme and Hoechstsumme each create their own BT_InvaliditaetInfo from
                // VerkaufsProdukt and return one property of it.
                case "InvaliditaetGrundsumme":
                    Unfall.BT_InvaliditaetInfo invaliditaetInfo = Unfall.BT_InvaliditaetInfo.Create(VerkaufsProdukt);
                    if (invaliditaetInfo != null)
                    {
                        return invaliditaetInfo.Grundsumme;
                    }
                    break;
                case "InvaliditaetHoechstsumme":
                    Unfall.BT_InvaliditaetInfo invaliditaetHoechstsummeInfo = Unfall.BT_InvaliditaetInfo.Create(VerkaufsProdukt);
                    if (invaliditaetHoechstsummeInfo != null)
                    {
                        return invaliditaetHoechstsummeInfo.Hoechstsumme;
                    }
                    break;
                case "DynamikHandwerkerschutz":
                    Unfall.BT_DynamikHandwerkerInfo dynHaWeInfo = Unfall.BT_DynamikHandwerkerInfo.Create(VerkaufsProdukt);
                    if (dynHaWeInfo != null)
                    { 
                        return dynHaWeInfo.Text;
                    }
                    break;
                // These two keys are answered by static BT_Unfall calls and do not depend on the
                // product.
                case "Risikogruppe":
                    return Unfall.BT_Unfall.GetRisikogruppe();
                case "Aktivschaden":
                    return Unfall.BT_Unfall.GetAktivschadenHilfe();

                default:
                    break;
            }
            return null;
        }

        /// <summary>
        /// Returns null if either argument is null.
        /// </summary>
        public object GetWertZvs(DM.Schnittstelle.BT_ErfassungsfeldInfo _erfassungInfo, DM.Bipro.Partner.BT_Person _person)
        {
            if (_erfassungInfo == null)
            {
                return null;
            }

            if (_person == null)
            {
                return null;
            }
                // The person is paired with this object's LebenProdukt so that person-based fields
                // are served by the product-person tuple overload.
                Tuple<DM.Bipro.Leben.BT_Produkt,DM.Bipro.Partner.BT_Person> tp = new Tuple<DM.Bipro.Leben.BT_Produkt,DM.Bipro.Partner.BT_Person>(LebenProdukt, _person);
                return GetWertZvs(_erfassungInfo, tp);

        }

    }
}
