/*
 * Describes access to one vehicle treated as an insured object. It inherits the BT_Gegenstand and
 * its identifier from IBiPROZugriffGegenstand and adds vehicle attributes such as classes, plate,
 * power, engine size, users and registration. Most attributes come as a Get/Set pair whose getter
 * returns a nullable type, so an absent value reads as null. A few values can be reached both as a
 * property and as a Get/Set pair, and some have only a getter.
 */
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Fahrzeug;
using SYRIVO.Net.DM.Zendelio.Kraftfahrt;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Allgemein;
using OBRENIX.Businesslogik.BiPROZugriff.Partner;
using System;

namespace OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Fahrzeug
{
    public interface IBiPROZugriffFahrzeug : IBiPROZugriffGegenstand
    {
        /// <summary>
        /// Altersklasse, Wagniskennziffer and WeitereFahrzeugart can be read both as properties and
        /// through the Get methods below, and the first and third can also be written both ways. A
        /// change to how one route stores the value needs the matching change in the other.
        /// </summary>
        int? Altersklasse { get; set; }

        string Wagniskennziffer { get; set; }

		BT_ST_Fahrzeugart? Fahrzeugart { get; set; }

        BT_ST_WeitereFahrzeugart? WeitereFahrzeugart { get; set; }

        /// <summary>
        /// Halter is get-only and returns the concrete BiPROZugriffPerson class rather than an
        /// interface.
        /// </summary>
        BiPROZugriffPerson Halter { get; }
		int? GetAltersklasse();

        void SetAltersklasse(int? altersklasse);

        BT_ST_WeitereFahrzeugart? GetWeitereFahrzeugart();

        void SetWeitereFahrzeugart(BT_ST_WeitereFahrzeugart? fahrzeugart);

        int? GetFahrzeugGesamtNeuwert();

        void SetFahrzeugGesamtNeuwert(int? neuwert);

        bool? GetHalterAbweichendVonVersicherungsnehmer();

        /// <summary>
        /// The setter takes a plain bool while the getter returns bool?, so through this setter the
        /// value can be changed but not reset to null. SetLeistungKW, SetAlterÄltesterNutzer,
        /// SetAlterJüngsterNutzer, SetBegleitetesFahren,
        /// SetSummeDerZuschlagspflichtigenSonderausstattung and SetFahrzeugverwendung follow the
        /// same pattern.
        /// </summary>
        void SetHalterAbweichendVonVersicherungsnehmer(bool abweichend);

        BT_Kennzeichen GetKennzeichen();

        BT_ST_Kennzeichenart? GetKennzeichenart();

        void SetKennzeichenart(BT_ST_Kennzeichenart? kennzeichenart);

        BT_ST_Monat? GetSaisonKennzeichenVon();

        void SetSaisonKennzeichenVon(BT_ST_Monat? monat);

        BT_ST_Monat? GetSaisonKennzeichenBis();

        void SetSaisonKennzeichenBis(BT_ST_Monat? monat);

        string GetWagniskennziffer();

        int? GetLeistungKW();

        void SetLeistungKW(int kw);

        int? GetMotorLeistung();

        void SetMotorLeistung(int? kw);

        BT_ST_MotorLeistungKlasse? GetMotorLeistungKlasse();

        void SetMotorLeistungKlasse(BT_ST_MotorLeistungKlasse? motorLeistungKlasse);

        string GetHerstellername();

        void SetHerstellername(string herstellername);

        int? GetHubraum();

        BT_ST_HubraumKlasse? GetHubraumKlasse();

        void SetHubraumKlasse(BT_ST_HubraumKlasse? hubraumKlasse);

        string GetAmtlichesKennzeichen();

        void SetAmtlichesKennzeichen(string amtlichesKennzeichen);

        bool? GetAmtlichesKennzeichenNichtBekannt();

        void SetAmtlichesKennzeichenNichtBekannt(bool? amtlichesKennzeichenNichtBekannt);

        string GetFahrzeugidentifizierungsnummer();

        void SetFahrzeugidentifizierungsnummer(string fin);

        bool? GetFahrzeugidentifikationsnummerNichtBekannt();

        void SetFahrzeugidentifikationsnummerNichtBekannt(bool? finNichtBekannt);

        int? GetAlterÄltesterNutzer();

        void SetAlterÄltesterNutzer(int alter);

        int? GetAlterJüngsterNutzer();

        void SetAlterJüngsterNutzer(int alter);

        BT_ST_AltersgruppeJuengsterFahrer? GetAltersgruppeJuengsterFahrer();

        void SetAltersgruppeJuengsterFahrer(BT_ST_AltersgruppeJuengsterFahrer? altersgruppe);

        /// <summary>
        /// Seat count, body type, weight class, mileage class, payload, total weight, HSN, TSN,
        /// engine size and the plate object have only getters here.
        /// </summary>
        int? GetAnzahlPlätze();

        BT_EnumAufbautenBasis GetAufbauArt();

        bool? GetBegleitetesFahren();

        void SetBegleitetesFahren(bool istBegleitet);

        int? GetSummeDerZuschlagspflichtigenSonderausstattung();

        void SetSummeDerZuschlagspflichtigenSonderausstattung(int summe);

        BT_ST_Fahrzeugverwendung? GetFahrzeugverwendung();

        void SetFahrzeugverwendung(BT_ST_Fahrzeugverwendung verwendung);

        int? GetGewichtsKlasse();

        int? GetKilometerklasse();

        BT_List<BT_ST_Nutzerkreis> GetNutzerkreis();

        /// <summary>
        /// Reading returns a BT_List of BT_ST_Nutzerkreis, but writing takes a single value under a
        /// different name. This signature does not fix whether that value is added to the list or
        /// replaces it.
        /// </summary>
        void SetMehrnutzer(BT_ST_Nutzerkreis nutzerkreis);

        decimal? GetNutzlast();

        decimal? GetZulässigesGesamtgewicht();

        string GetHSN();

        string GetTSN();

        bool? GetErstbesitz();

        void SetErstbesitz(bool? erstbesitz);

        DateTime? GetErstzulassung();

        void SetErstzulassung(DateTime? erstzulassung);
		/// <summary>
		/// Returns a plain bool, unlike the bool? of GetHalterAbweichendVonVersicherungsnehmer.
		/// </summary>
		bool HatSonstigenAbweichendenHalter();
    }
}
