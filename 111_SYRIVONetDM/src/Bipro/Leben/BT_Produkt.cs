using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Xml;
using System.Xml.Serialization;
using System.Linq;

using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;

using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;

namespace SYRIVO.Net.DM.Bipro.Leben
{
	/// <summary>
	/// Datenklasse BT_Produkt
	/// <para>(abgeleitet von: SYRIVO.Net.DM.Bipro.Tarifierung.BT_Produkt)</para>
	/// </summary>
	[Serializable()]
	[System.Runtime.Serialization.DataContractAttribute]
	[XmlType( "Produkt", Namespace = "http://www.bipro.net/namespace/leben" )]
	public partial class BT_Produkt : SYRIVO.Net.DM.Bipro.Tarifierung.BT_Produkt
	{
		#region Create Eigenschaften
		
		/// <summary>
		/// Private Variable: VorgabeBerechnung
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		private BT_List<BT_VorgabeBerechnung> m_VorgabeBerechnung;
		#endregion
		
		#region Properties fuer jedes Element in der Klasse BT_Produkt

		#endregion



        #region Funktionen

        /// <summary>
        /// Prüft ob in der Personenliste eine Schüler Person ist mit eine BU
        /// </summary>
        /// <param name="_personenListe"></param>
        /// <returns></returns>
        public bool HatSchuelerBU(System.Collections.Generic.IEnumerable<SYRIVO.Net.DM.Bipro.Partner.BT_Person> _personenListe)
        {
            if (_personenListe == null) { return false; }

            // The filter is deferred, so the Count() below and the Any() after it each walk the
            // person list again. A list that can only be enumerated once would be empty on the
            // second pass.
            var _studentenList = _personenListe.Where(r => r.IstSchueler());
            // This early exit has the same effect as Any() on an empty set. It makes the empty
            // case explicit.
            if (_studentenList.Count() < 1) { return false; }

            // A pupil only counts if they have a PartnerID and are the insured person of a
            // comfort-grade cover. Being a pupil without that cover returns false.
            return _studentenList.Any(_person => _person.PartnerID != null && this.HatKomfortBU(_person));
        } // HatSchuelerBU(System.Collections.Generic.IEnumerable<SYRIVO.Net.DM.Bipro.Partner.BT_Person> _personenListe)

        /// <summary>
        /// Prüft ob in der Personenliste eine Student Person ist mit eine BU
        /// </summary>
        /// <param name="_personenListe"></param>
        /// <returns></returns>
        public bool HatStudentBU(System.Collections.Generic.IEnumerable<SYRIVO.Net.DM.Bipro.Partner.BT_Person> _personenListe)
        {
            if (_personenListe == null) { return false; }

            // This selects on a different person predicate than HatSchuelerBU, but the cover check
            // that follows is the same.
            var _studentenList = _personenListe.Where(r => r.IstBerufStudentSchuelerBu());
            if (_studentenList.Count() < 1) { return false; }

            // A person without a PartnerID is skipped, even if they are a student with
            // comfort-grade cover.
            return _studentenList.Any(_person => _person.PartnerID != null && this.HatKomfortBU(_person));
        } // HatStudentBU(System.Collections.Generic.IEnumerable<SYRIVO.Net.DM.Bipro.Partner.BT_Person> _personenListe)


        /// <summary>
        /// Prüft ob auf der BeitragsListe eine Zuzahlung ist
        /// </summary>
        /// <returns></returns>
        public bool HatZuzahlungen()
        {
            // A top-up only counts if it is a one-off payment, has an amount, and has a collection
            // block with a start date. A regular payment of the top-up kind, or one with no date,
            // is ignored.
            return Beitrag.Any(_btrg => _btrg.ArtID == BT_EnumBeitragErweitert.Zuzahlung &&
                                        _btrg.Erhebung != null && _btrg.Erhebung.Von_DateTime.HasValue &&
                                        _btrg.Betrag != null &&
                                        _btrg.Zahlungsweise == BT_ST_Zahlungsweise.Einmalig_6);
        } // HatZuzahlungen()


        /// <summary>
        /// Prüft ob auf der BeitragsListe Zuzahlungen mit den selben Termin sind
        ///
        /// gibt true wenn es Zuzahlungen mit den selben Termin gibt
        /// </summary>
        /// <returns></returns>
        public bool HatZuzahlungenMitDenSelbenTermin()
        {
            // This filter must stay the same as the one in HatZuzahlungen. If it changes, one
            // method could report no top-ups while the other reports a duplicate date. Only a
            // one-off payment of the top-up kind that has an amount and a collection start date
            // counts. The date check is also what makes the later .Value call succeed.
            var _btrgList = Beitrag.Where(_btrg => _btrg.ArtID == BT_EnumBeitragErweitert.Zuzahlung &&
                                                   _btrg.Erhebung != null && _btrg.Erhebung.Von_DateTime.HasValue &&
                                                   _btrg.Betrag != null &&
                                                   _btrg.Zahlungsweise == BT_ST_Zahlungsweise.Einmalig_6);
            // The query is deferred, so each Count() runs the filter over Beitrag again. An empty
            // result skips the grouping and returns false.
            if (_btrgList.Count() > 0)
            {
                // Group the top-ups by due date. If there are fewer groups than top-ups, at least
                // two top-ups share a date. For example, three top-ups due on 1 Jan, 1 Jan and 1
                // Jul give two groups, so the result is true. The key uses the full DateTime
                // value, so two top-ups due on the same day at different times count as different
                // dates.
                if (_btrgList.GroupBy(_btrg2 => _btrg2.Erhebung.Von_DateTime.Value).Count() != _btrgList.Count())
                { return true; }
            }

            return false;
        } // HatZuzahlungenMitDenSelbenTermin()


        /// <summary>
        /// Prüft ob das Prodkt Zusatzversicherungen hat 
        /// </summary>
        /// <returns></returns>
        public bool HatZusatzversicherungen()
        { return Elementarprodukt.OfType<BT_Elementarprodukt>().Any(_ep => _ep.IstHauptversicherung == false); } // HatZusatzversicherungen()

        /// <summary>
        /// Prüft ob das Prodkt eine Hauptversicherung hat 
        /// </summary>
        /// <returns></returns>
        public bool HatHauptversicherung()
        { return Elementarprodukt.OfType<BT_Elementarprodukt>().Any(_ep => _ep.IstHauptversicherung == true); } // HatHauptversicherung()


        /// <summary>
        /// Prüft ob die HauptVersicherung eine BuzRente ist
        /// </summary>
        /// <returns></returns>
        public bool hatBuzRente()
        {
            bool _status = false;
            string _code = "";

            // The loop stops at the first matching product, and the result is false when the list
            // is empty.
            for (int i = 0; i < this.Elementarprodukt.Count; i++)
            {
                _code = Elementarprodukt[i].Bezeichnung;
                // The match is on the Bezeichnung text of every elementary product, not only the
                // main insurance. The comparison is case-sensitive and covers exactly these four
                // codes. A null Bezeichnung matches none of them.
                if (_code == "R" || _code == "Ra" || _code == "Rd" || _code == "RR")
                {
                    _status = true;
                    break;
                }
            }

            return _status;
        } // hatBuzRente()

        /// <summary>
        /// Prüft ob die HauptVersicherung eine BUZ ist
        /// </summary>
        /// <returns></returns>
        public bool hatBuz()
        {
            // True as soon as any work-capacity cover exists, whatever its grade and whether it is
            // main or rider. The capital-case HatBuz further down only counts BU_BU riders.
            return Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().FirstOrDefault() != null;
        } // hatBuz()

        /// <summary>
        /// Prüft ob ein Beitrag Befreiung vorhanden ist
        /// </summary>
        /// <returns></returns>
        public bool hatBeitragsbefreiung()
        { return this.GetErsteBeitragsbefreiung() != null; } // hatBeitragsbefreiung()


        /// <summary>
        /// prüfen ob das Elementarprodukt ein JuniorSchutzBrief ist
        /// </summary>
        /// <returns></returns>
        public bool HatJuniorSchutzBrief()
        {
            // True if any elementary product is either kind of junior protection letter.
            return this.Elementarprodukt.OfType<BT_Elementarprodukt>().Any(_ep => _ep.IstJuniorSchutzBriefEinVersorger() || _ep.IstJuniorSchutzBriefOhneVersorger());
        } // HatJuniorSchutzBrief()


        /// <summary>
        /// prüfen ob das Elementarprodukt ein JuniorSchutzBrief Einversorger ist
        /// </summary>
        /// <returns></returns>
        public bool HatJuniorSchutzBriefEinVersorger()
        {
            return this.Elementarprodukt.OfType<BT_Elementarprodukt>().Any(_ep => _ep.IstJuniorSchutzBriefEinVersorger());
        } // HatJuniorSchutzBriefEinVersorger()

        /// <summary>
        /// prüfen ob das Elementarprodukt ein JuniorSchutzBrief ohne Versorger ist
        /// </summary>
        /// <returns></returns>
        public bool HatJuniorSchutzBriefOhneVersorger()
        {
            return this.Elementarprodukt.OfType<BT_Elementarprodukt>().Any(_ep => _ep.IstJuniorSchutzBriefOhneVersorger());
        } // HatJuniorSchutzBriefOhneVersorger()

        /// <summary>
        /// prüfen, ob eine BerufsUnfaehigkeit Versicherung vorhanden ist
        /// </summary>
        /// <returns></returns>
        public bool HatBU()
        { return Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().Any(_ep => _ep.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.BU_BU); } // HatBU()


        /// <summary>
        /// prüfen, ob die Hauptversicherung eine Dienstunfaehigkeitsklausel hat
        /// </summary>
        /// <returns></returns>
        public bool HatDienstU(IEnumerable<BT_Person> _personenListe)
        {
            if (_personenListe == null) { return false; }

            // The person list is only checked for null and is not otherwise used. Any
            // work-capacity cover with the civil-service incapacity flag or the
            // IstLordatraDUKlausel clause counts, whoever it insures.
            if (Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().Any(bu => IstNblDUKlausel(bu) || bu.Dienstunfaehigkeit == true))
            {
                return true;
            }

            return false;
        } // HatDienstU(IEnumerable<BT_Person> _personenListe)

        /// <summary>
        /// prüfen, ob die Hauptversicherung eine BU für eine Person ist
        /// </summary>
        /// <returns></returns>
        public bool HatBU(BT_Person _person)
        {
            // A null person always gives false, without looking at the products.
            if (_person == null) { return false; }

            // The cover can be the main insurance or a rider. Only the grade and the insured
            // person are checked.
            return Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().Any(_ep => _ep.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.BU_BU &&
                                                                                    _ep.IstVersichertePerson(_person));
        } // HatBU()


        /// <summary>
        /// prüfen, ob die Hauptversicherung ein Komfort BU für eine Person ist
        /// </summary>
        /// <returns></returns>
        public bool HatKomfortBU(BT_Person _person)
        {
            if (_person == null) { return false; }

            // Unlike HatBuzC(BT_Person), this also counts comfort-grade cover that is the main
            // insurance.
            return Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().Any(_ep => _ep.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.KomfortBU &&
                                                                                    _ep.IstVersichertePerson(_person));
        } // HatKomfortBU()


        /// <summary>
        /// prüfen, ob eine Arbeitskraftabsicherung als Zusatzversicherung für eine Person vorhanden ist
        /// </summary>
        /// <returns></returns>
        public bool HatArbeitskraftAbsicherungen(BT_Person _person)
        {
            if (_person == null) { return false; }

            // Riders only, of any grade, for the given person.
            return Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().Any(_ep => _ep.IstHauptversicherung == false &&
                                                                                    _ep.IstVersichertePerson(_person));
        } // HatArbeitskraftAbsicherungen()


        /// <summary>
        /// Prüft, ob das Elementarprodukt ein Komfort BUZ ist
        /// </summary>
        /// <returns></returns>
        public bool HatKomfortBuz()
        {
            // This only counts riders. Comfort-grade cover as the main insurance does not count
            // here.
            return this.HatBuzC();
        } // HatKomfortBuz()

        /// <summary>
        /// Prüft, ob das Produkt Kapitalisierungstarife hat
        /// </summary>
        /// <returns></returns>
        public bool HatKapitalisierungstarife()
        {
            // With no main insurance the product has no capitalisation tariff.
            var _ep = this.GetHauptVersicherung();
            return _ep != null && _ep.IstKapitalisierungstarif();
        } // HatKapitalisierungstarife()

        /// <summary>
        /// Prüft, ob das Produkt ein "KB" Tarif ist (Sonderfall LORDATRA)
        /// </summary>
        /// <returns></returns>
        public bool HatKBtarif()
        {
            var _ep = this.GetHauptVersicherung();
            if (_ep != null)
            {
                // The KB case needs three things at once: a capitalisation main tariff, the
                // LORDATRA group company, and the staff-tariff variant M. A missing main insurance
                // returns false.
                if (_ep.IstKapitalisierungstarif() && GetKonzernGesellschaft() == BT_ST_Konzerngesellschaft.NBL)
                {
                    return Variante == BT_EnumVarianteErweitert.Mitarbeitertarif_M;
                }
                return false;
            }
            return false;
        } // HatKBtarif()

        /// <summary>
        /// Prüft, ob das Produkt Kapitallebenstarife hat
        /// </summary>
        /// <returns></returns>
        public bool HatKapitallebensTarif()
        {
            // With no main insurance the product has no capital life tariff.
            var _ep = this.GetHauptVersicherung();
            return _ep != null && _ep.IstKapitallebensTarif();
        } // HatKapitallebensTarif()

        /// <summary>
        /// Prüft, ob das Produkt ein Konzept-Steuer-Vorsorge-Tarif ist
        /// </summary>
        /// <returns></returns>
        public bool HatKonzeptTarif()
        {
            var _ep = this.GetHauptVersicherung();
            if (_ep == null) { return false; }
            // A product without a main insurance is never a concept tariff.
            return _ep.IstKonzeptTarif();
        } // HatKonzeptTarif()

        /// <summary>
        /// Prüft, ob das Produkt ein Leistungsdepot hat
        /// </summary>
        /// <returns></returns>
        public bool HatLeistungsdepot()
        {
            // With no main insurance the product has no benefit deposit.
            var _ep = this.GetHauptVersicherung();
            return _ep != null && _ep.IstLeistungsdepot();
        } // HatLeistungsdepot()

        /// <summary>
        /// Prüft, ob das Produkt ein Beitragsdepot hat
        /// </summary>
        /// <returns></returns>
        public bool HatBeitragsdepot()
        {
            // Only the presence of the deposit object counts, not its content or amount.
            return this.Beitragsdepot != null;
        } // HatBeitragsdepot()


        /// <summary>
        /// Prüft, ob ein Standard BUZ (VCAUSPRBU) vorhanden ist
        /// </summary>
        /// <returns></returns>
        public bool HatStandardBuz()
        {
            // Standard rider means grade BU_BU and not the main insurance. HatBuz() runs the same
            // test.
            return Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().Any(_ep => _ep.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.BU_BU &&
                                                                                   _ep.IstHauptversicherung == false);
        } // HatStandardBuz()

        /// <summary>
        /// Prüft, ob ein Basis BUZ (VCAUSPRBU) vorhanden ist
        /// </summary>
        /// <returns></returns>
        public bool HatBasisBuz()
        {
            // Basic rider means grade EM_EM and not the main insurance. HatBaz() runs the same
            // test.
            return Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().Any(_ep => _ep.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.EM_EM &&
                                                                                   _ep.IstHauptversicherung == false);
        } // HatBasisBuz()

        /// <summary>
        /// Prüft, ob ein Komfort BUZ (VCAUSPRBU) vorhanden ist
        /// </summary>
        /// <returns></returns>
        public bool HatBuzC()
        {
            return Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().Any(_ep => _ep.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.KomfortBU &&
                                                                                   _ep.IstHauptversicherung == false);
        } // HatBuzC()

        /// <summary>
        /// Prüft, ob ein HatBasis BUZ mit einer RenteBasis (VCAUSPRRTA = EM_EM)  vorhanden ist
        /// </summary>
        /// <returns></returns>
        public bool HatBasisRenteBuz()
        {
            // This combines HatBuz, which counts BU_BU riders only, with IstBasisRente. Despite
            // the name, it does not check for EM_EM or comfort grade.
            return this.HatBuz() && this.IstBasisRente();
        } // HatBasisRenteBuz()

        /// <summary>
        /// Prüft, ob ein Komfort BUZ mit einer RenteBasis (VCAUSPRRTA = EM_EM)  vorhanden ist
        /// </summary>
        /// <returns></returns>
        public bool HatBasisRenteBuzC()
        {
            // Requires a comfort-grade rider together with a basic pension main contract.
            return this.HatBuzC() && this.IstBasisRente();
        } // HatBasisRenteBuzC()

        /// <summary>
        /// Prüft, ob ein Komfort BUZ mit einer Zulagenrente (VCAZULUNGU = LORDATRA_BUZ_RENTE)  vorhanden ist
        /// </summary>
        /// <returns></returns>
        public bool HatZulagenRenteBuzC()
        {
            // Requires a comfort-grade rider together with an allowance pension.
            return this.HatBuzC() && this.IstZulagenRente();
        } // HatZulagenRenteBuzC()


        /// <summary>
        /// Prüft, ob ein Komfort BUZ (VCAUSPRBU) vorhanden ist
        /// </summary>
        /// <returns></returns>
        public bool HatBuzC(BT_Person _person)
        {
            // Riders only, comfort grade, insuring the given person. A null person gives false.
            if (_person == null) { return false; }

            return Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().Any(_ep => _ep.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.KomfortBU &&
                                                                                   _ep.IstHauptversicherung == false &&
                                                                                   _ep.IstVersichertePerson(_person));
        } // HatBuzC()

        /// <summary>
        /// Prüft, ob eine BUKarenzzeit (VCAKARZLTM > 0) vorhanden ist
        /// </summary>
        /// <returns></returns>
        public bool HatBUKarenzzeit()
        {
            // A waiting period counts only when years or months are positive. A period of 0 years
            // and 0 months counts as none. The cover can be main or rider, for any person.
            return Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().Any(_ep => _ep.Karenzzeit != null &&
                                                                                   (_ep.Karenzzeit.LaufzeitJahre > 0 ||
                                                                                    _ep.Karenzzeit.LaufzeitMonate > 0));
        } // HatBUKarenzzeit()

        /// <summary>
        /// Prüft, ob eine BUKarenzzeit für eine Person (VCAKARZLTM > 0) vorhanden ist
        /// </summary>
        /// <returns></returns>
        public bool HatBUKarenzzeit(BT_Person _person)
        {
            if (_person == null) { return false; }

            // Same as HatBUKarenzzeit() but limited to covers that insure the given person.
            return Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().Any(_ep => _ep.IstVersichertePerson(_person) &&
                                                                                    _ep.Karenzzeit != null &&
                                                                                    (_ep.Karenzzeit.LaufzeitJahre > 0 ||
                                                                                     _ep.Karenzzeit.LaufzeitMonate > 0));
        } // HatBUKarenzzeit()

        /// <summary>
        /// Prüft, ob eine BUZ mit Karenzzeit für eine Person vorhanden ist
        /// </summary>
        /// <returns></returns>
        public bool HatBuzmitKarenzzeit(BT_Person _person)
        {
            if (_person == null) { return false; }

            // Same as the person-specific HatBUKarenzzeit, but riders only.
            return Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().Any(_ep => _ep.IstHauptversicherung == false &&
                                                                                    _ep.IstVersichertePerson(_person) &&
                                                                                    _ep.Karenzzeit != null &&
                                                                                    (_ep.Karenzzeit.LaufzeitJahre > 0 ||
                                                                                     _ep.Karenzzeit.LaufzeitMonate > 0));
        } // HatBuzmitKarenzzeit()



        /// <summary>
        /// prüfen, ob eine BerufsUnfaehigkeit Versicherung vorhanden ist
        /// </summary>
        /// <returns></returns>
        public bool HatBuz()
        { return Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().Any(_ep => _ep.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.BU_BU &&
                                                                                  _ep.IstHauptversicherung == false); } // HatBuz()

        /// <summary>
        /// prüfen, ob eine BerufsUnfaehigkeit Versicherung für eine Person (VPEHAUPT = false) vorhanden ist
        /// </summary>
        /// <returns></returns>
        public bool HatBuz(BT_Person _person)
        {
            // Riders only, grade BU_BU, insuring the given person.
            if (_person == null) { return false; }

            return Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().Any(_ep => _ep.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.BU_BU &&
                                                                                   _ep.IstHauptversicherung == false &&
                                                                                   _ep.IstVersichertePerson(_person));
        } // HatBuz()


        /// <summary>
        /// prüfen, ob eine Basis - Zusatzversicherung Versicherung (Elementarprodukt.VCAUSPRBU = EM_EM) vorhanden ist
        /// </summary>
        /// <returns></returns>
        public bool HatBaz()
        { return Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().Any(_ep => _ep.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.EM_EM &&
                                                                                  _ep.IstHauptversicherung == false); } // HatBaz()

        /// <summary>
        /// prüfen, ob eine Basis - Zusatzversicherung Versicherung (Elementarprodukt.VCAUSPRBU = EM_EM) vorhanden ist
        /// </summary>
        /// <returns></returns>
        public bool HatBaz(BT_Person _person)
        {
            // Here the person is matched by PartnerID instead of IstVersichertePerson. The person
            // argument is not checked for null, so passing null throws once an EM_EM rider with an
            // insured person is found. Two persons whose PartnerIDs are both null also count as
            // the same person.
            return Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().Any(_ep => _ep.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.EM_EM &&
                                                                                    _ep.IstHauptversicherung == false &&
                                                                                    _ep.VersichertePerson != null &&
                                                                                    _ep.VersichertePerson.PartnerID == _person.PartnerID);
        } // HatBaz()


        /// <summary>
        /// prüfen, ob eine Erwerbsunfaehigkeit Versicherung (Elementarprodukt.VCAUSPRBU = EU_EU) vorhanden ist
        /// </summary>
        /// <returns></returns>
        public bool HatEuz()
        { return Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().Any(_ep => _ep.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.EU_EU && 
                                                                                  _ep.IstHauptversicherung == false); } // HatEuz()

        /// <summary>
        /// prüfen, ob eine Erwerbsunfaehigkeit Versicherung (Elementarprodukt.VCAUSPRBU = EU_EU) vorhanden ist
        /// </summary>
        /// <returns></returns>
        public bool HatEuz(BT_Person _person)
        {
            // Matches the insured person by PartnerID in the same way as HatBaz(BT_Person), with
            // the same behaviour when the person is null.
            return Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().Any(_ep => _ep.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.EU_EU &&
                                                                                   _ep.IstHauptversicherung == false &&
                                                                                   _ep.VersichertePerson != null &&
                                                                                   _ep.VersichertePerson.PartnerID == _person.PartnerID);
        } // HatEuz()


        /// <summary>
        /// Prüft, ob es eine BUZRente Absicherung gibt
        /// </summary>
        /// <returns></returns>
        public bool HatBuzRente()
        {
            // Riders only, paid as a pension. They must have one of the four grades: BU_BU,
            // comfort, EM_EM or the extended premium grade. EU_EU riders do not count here.
            return Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().Any(_ep => _ep.IstHauptversicherung == false &&
                                                                                  _ep.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Rente &&
                                                                                 (_ep.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.BU_BU || 
                                                                                  _ep.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.KomfortBU ||
                                                                                  _ep.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.EM_EM || 
                                                                                  _ep.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungErweitert.PremiumBU));
        } // HatBuzRente()
        #endregion
    } // BT_Produkt
} // SYRIVO.Net.DM.Bipro.Leben
