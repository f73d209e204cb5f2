/*
 * Builds the "SHB" premium-waiver entry for a life product and attaches it: a non-main
 * BT_ArbeitskraftAbsicherung of Art Beitragsbefreiung and Auspraegung DreadDisease_DD.
 * ErzeugeBeitragsbefreiungSHB creates the object for one person. SetSHBTeilchen adds it to the
 * product's Elementarprodukt list with a monthly payment mode, but only when the product has a
 * main insurance. GetUeberschussverwendungFuerSHB chooses the surplus use for it. The constructor
 * looks up the existing SHB entries for VP and MVP once.
 */
using System;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;

namespace SYRIVO.Net.BL.LebenBasis
{
    public class BT_ZVS_SHB : BT_LebenPruefung
    {
        #region [+Konstanten]

        /// <summary>
        /// Written into Bezeichnung of every entry that ErzeugeBeitragsbefreiungSHB creates.
        /// </summary>
        public const string Tarifbezeichnung = "SHB";
        public const string Feldtext = "SchnellHilfe-Zusatzversicherung Beitragsbefreiung";

        #endregion [-Konstanten]

        #region [+Properties]

        /// <summary>
        /// Set once in the constructor from the product as it was then. Nothing shown here
        /// refreshes it after SHB entries are added or removed.
        /// </summary>
        public BT_ArbeitskraftAbsicherung SHBVP { get; set; }

        public BT_ArbeitskraftAbsicherung SHBMVP { get; set; }

        #endregion [-Properties]

        #region [+Konstruktoren]

        public BT_ZVS_SHB(BT_Produkt _lebenProdukt, BT_TarifBegrenzungen _tarifBegrenzungen, IBT_Benutzer _aktuellerBenutzer, BT_List<BT_Partner> _partnerListe, Global.Version.Modul _modul)
            : base(_lebenProdukt, _tarifBegrenzungen, _aktuellerBenutzer, _partnerListe, _modul)
        {
            // The base constructor runs before this body, so Lebenprodukt, VP and MVP are already
            // set when these lookups run.
            SHBVP = Lebenprodukt.GetSchnellHilfeRenteSHB(VP);
            SHBMVP = Lebenprodukt.GetSchnellHilfeRenteSHB(MVP);
        }

        #endregion [-Konstruktoren]

        #region [+Methoden]

        ///<summary>
        ///---------------------------------------------------------------------------------------
        /// Procedure 	: ErzeugeBeitragsbefreiungSHB 
        /// DateTime  	: 23.10.2015 16:44
        ///---------------------------------------------------------------------------------------
        ///</summary>
        public static BT_ArbeitskraftAbsicherung ErzeugeBeitragsbefreiungSHB(BT_Person _person, BT_Produkt _lebenProdukt)
        {
            // _person must not be null, because its PartnerID is read here. Only that ID goes into
            // VersichertePerson, not the person object.
            var personenbezogeneBeitragsbefreiung = new BT_ArbeitskraftAbsicherung
            {
                IstHauptversicherung = false,
                Art = BT_EnumUnfaehigkeitsZusatzArtBasis.Beitragsbefreiung,
                Auspraegung = BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.DreadDisease_DD,
                Bezeichnung = Tarifbezeichnung,
                DynamisierungDerHauptversicherungImLeistungsfall = false,
                VersichertePerson = new BT_VersichertePerson { PartnerID = _person.PartnerID },
                Produktgruppe = BT_ST_Produktgruppe.Sonstige_99
            };
            
            // A null product is accepted. The entry is still built, but Beginn_DateTime keeps its
            // default.
            if (_lebenProdukt != null)
            {
                personenbezogeneBeitragsbefreiung.Beginn_DateTime = _lebenProdukt.Beginn_DateTime;
            }

            return personenbezogeneBeitragsbefreiung;
        }


        ///<summary>
        ///---------------------------------------------------------------------------------------
        /// Procedure 	: GetUeberschussverwendungFuerSHB 
        /// DateTime  	: 23.10.2015 16:44
        ///---------------------------------------------------------------------------------------
        ///</summary>
        public static BT_EnumUeberschussverwendungBasis GetUeberschussverwendungFuerSHB(BT_Produkt _produkt, BT_Person _person)
        {
            // This default is returned when the product has no premium-waiver entry for the
            // person.
            var result = BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08;
            // _produkt must not be null here. Only UeberschussverwendungVorLeistung is taken from
            // the entry that is found.
            var lebensVersicherung = _produkt.GetBeitragsbefreiung(_person);
            if (lebensVersicherung != null)
            {
                result = lebensVersicherung.UeberschussverwendungVorLeistung;
            }

            return result;
        }

        ///<summary>
        ///---------------------------------------------------------------------------------------
        /// Procedure 	: SetSHBTeilchen 
        /// DateTime  	: 23.10.2015 16:44
        ///---------------------------------------------------------------------------------------
        ///</summary>
        public static void SetSHBTeilchen(BT_Produkt _produkt, BT_Person _person)
        {
            // Without a main insurance nothing is added, so callers must not assume an SHB entry
            // exists afterwards.
            if (_produkt.GetHauptVersicherung() == null)
            {
                return;
            }

            var beitagsbefreiungSHB = ErzeugeBeitragsbefreiungSHB(_person, _produkt);
            // The monthly payment mode is set only on this path. Entries made directly through
            // ErzeugeBeitragsbefreiungSHB do not get it.
            beitagsbefreiungSHB.GewuenschteZahlungsweise = BT_ST_Zahlungsweise.Monatlich_8;
            // No check for an existing SHB entry is made here. ErzeugeSHR checks for a
            // DreadDisease_DD waiver before calling.
            _produkt.Elementarprodukt.Add(beitagsbefreiungSHB);
        }

        #endregion [-Methoden]
    }
}
