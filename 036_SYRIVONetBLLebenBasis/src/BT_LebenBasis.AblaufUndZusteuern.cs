/*
 * Keeps a life product's term (Dauer), expiry date, end age and premium payment term in step, and
 * decides whether the steering markers X171 to X177 apply. AktualisiereDauer goes from a new term
 * to end age and expiry, DauerAusEndalterSetzen goes from the main insurance's end age or
 * pension-start rule back to a term, and AktualisiereAblauf goes from a given expiry date to a
 * term. Where these paths keep the previous term, they snapshot it before changing the term and
 * then let BT_BeitragszahlungsdauerHV decide whether the payment term must follow. The X-methods
 * only read the product and PartnerListe and return a boolean, false for a null product.
 */
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Leben;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM;
using System;
using System.Linq;
using SYRIVO.Net.DM.Basis;

namespace SYRIVO.Net.BL.LebenBasis
{
    public partial class BT_LebenBasis : BT_Basis
    {
        #region öffentliche Methoden
        /// <summary>
        /// Aktualisiert die Dauer im Lebenprodukt inkl. Hauptvertrag und der Beitragszahlungsdauer im Lebenprodukt inkl. Hauptvertrag, falls die Dauer geändert wird.
        /// </summary>
        /// <param name="_jahre">Laufzeitjahre</param>
        /// <param name="_monate">Laufzeitmonate</param>
        /// <param name="_lebenProdukt">Lebenprodukt</param>
        public void AktualisiereDauer(int? _jahre, int? _monate, BT_Produkt _lebenProdukt)
        {
            // The previous term is captured before SetDauer changes the product, so
            // MussBzdAngepasstWerden can compare old and new; it is null when the product had no
            // term yet.
            BT_Dauer alteDauer = _lebenProdukt.Dauer != null ? new BT_Dauer(_lebenProdukt.Dauer) : null;
            //aktualisiere Dauer Lebenprodukt
            _lebenProdukt.SetDauer(_jahre, _monate);
            // Both derivations run after SetDauer, so they work from the new term rather than the
            // old one.
            EndalterAusDauerSetzen(_lebenProdukt);
            AblaufAusDauerSetzen(_lebenProdukt, PartnerListe);

            //bzd ist maßnahme (also dauer ohne beitrag), wie wird der bzd (falls vorhanden) gesetzt (analog bedingungen in tarifierung1)
            if (BT_BeitragszahlungsdauerHV.MussBzdAngepasstWerden(alteDauer, _lebenProdukt))
                BT_BeitragszahlungsdauerHV.SetBeitragszahlungsDauer(_lebenProdukt, _jahre, _monate);
        }

        /// <summary>
        /// Methode setzt die Dauer aus dem hauptversicherung endaler
        /// </summary>
        /// <param name="_lebenProdukt"></param>
        public void DauerAusEndalterSetzen(BT_Produkt _lebenProdukt)
        {
            // Without a product or a main insurance there is nothing to derive, and the method
            // returns with the term unchanged.
            if (_lebenProdukt == null)
                return;
            BT_Elementarprodukt hv = _lebenProdukt.GetHauptVersicherung();
            if (hv == null)
                return;
            // A null key or the Ganzjaehrig key selects the end-age calculation below; any other
            // key selects the expiry-date route in the else branch.
            string rentenbeginnSchluessel = BT_RentenbeginnInfo.CreateSchluessel(hv);


            //nur wenn ganzjahrig oder kesin bitis aktif ise endalter ile hesaplamak mantiklidir...
            if (rentenbeginnSchluessel == null || rentenbeginnSchluessel == BT_RentenbeginnInfo.Ganzjaehrig.Schluessel)
            {
                BT_Person person;
                // For a junior protection letter with one provider, the co-insured person supplies
                // the age; otherwise the person is found in PersonenListe by the main insurance's
                // insured PartnerID, and a missing insured person makes the lookup yield null.
                if (hv.IstJuniorSchutzBriefEinVersorger() && this.MitVersichertePerson != null)
                    person = MitVersichertePerson;
                else
                    person = this.PersonenListe.FirstOrDefault(x => hv.VersichertePerson != null && x.PartnerID == hv.VersichertePerson.PartnerID);

                // Without a person or an end age on the main insurance, the term is left as it is.
                if (person != null && hv.Endalter != null)
                {
                    BT_Dauer alteDauer = new BT_Dauer(_lebenProdukt.Dauer);
                    int? laufzeit;
                    if (person.Geburtsdatum_DateTime != null && hv.Beginn_DateTime != null)
                    {
                        // The term is end age minus age at the main insurance's begin. Example:
                        // end age 67 and age 30 at begin give a term of 37 years. A null age makes
                        // the lifted subtraction null.
                        int? lebensalterBegin = person.Lebensalter(hv.Beginn_DateTime.Value);
                        laufzeit = hv.Endalter - lebensalterBegin;
                        _lebenProdukt.SetDauer(laufzeit);

                        // The payment term follows the term only when MussBzdAngepasstWerden
                        // reports it must, comparing against the snapshot taken above.
                        if (BT_BeitragszahlungsdauerHV.MussBzdAngepasstWerden(alteDauer, _lebenProdukt))
                            BT_BeitragszahlungsdauerHV.SetBeitragszahlungsDauer(_lebenProdukt, laufzeit);


                        #region dauer von agilplus setzen
                        // Each BU-type labour protection component gets its own term in years from
                        // its own end age minus the same begin age. Example: component end age 60
                        // and begin age 30 give 30 years. A missing Dauer object is created first.
                        for (int i = 0; i < _lebenProdukt.Elementarprodukt.Count; i++)
                        {
                            if (_lebenProdukt.Elementarprodukt[i] is BT_ArbeitskraftAbsicherung && ((BT_ArbeitskraftAbsicherung)_lebenProdukt.Elementarprodukt[i]).IstBuz())
                            {
                                //hole dauer von ele_akv
                                if (_lebenProdukt.Elementarprodukt[i].Dauer == null)
                                    _lebenProdukt.Elementarprodukt[i].Dauer = new BT_Dauer();
                                _lebenProdukt.Elementarprodukt[i].Dauer.LaufzeitJahre = ((BT_ArbeitskraftAbsicherung)_lebenProdukt.Elementarprodukt[i]).Endalter - lebensalterBegin;
                            }
                        }
                        #endregion
                        // Returning here keeps the no-birth-date branch below from running once
                        // the age-based term has been set.
                        return;
                    }
                    // Reached when either the birth date or the begin date is missing; only a
                    // missing birth date changes anything, and the end age itself is then taken as
                    // the term in years.
                    if (person.Geburtsdatum_DateTime == null)
                    {
                        _lebenProdukt.SetDauer(hv.Endalter, null);
                        if (BT_BeitragszahlungsdauerHV.MussBzdAngepasstWerden(alteDauer, _lebenProdukt))
                        {
                            BT_BeitragszahlungsdauerHV.SetBeitragszahlungsDauer(_lebenProdukt, hv.Endalter, null);
                            return;
                        }
                    }
                }
            }
            else
            {
                // For other pension-start rules, the term runs from the main insurance's begin to
                // the expiry date the rule yields for VersichertePerson; this path makes no
                // payment-term check.
                var ablaufDatum = BT_RentenbeginnInfo.GetAblaufdatum(this.VersichertePerson, _lebenProdukt, hv);
                var dauer = BT_AllgemeineFunktionen.BerechneDauer(hv.Beginn_DateTime, ablaufDatum);
                _lebenProdukt.SetDauer(dauer);
            }
        }

        /// <summary>
        /// Methode setzt den Ablauf des Versicherungsnehmens für Rentenzeitpunkt
        /// </summary>
        /// <param name="_wert"></param>
        /// <param name="_produkt"></param>
        /// <param name="_person"></param>
        public void SetzeRentenbeginn(string _wert, BT_Produkt _produkt, BT_Person _person)
        {
            // FuelleBipro receives the value together with the expiry and end-age update methods
            // as callbacks; which of them run is decided inside FuelleBipro.
            BT_RentenbeginnInfo.FuelleBipro(_wert, _produkt, _person, AktualisiereAblauf, AktualisiereEndalterDerHV,
                this.AktualisiereEndalterFuerElementarprodukt);

            BT_Elementarprodukt m_ep = _produkt.GetHauptVersicherung();

            // A dynamic on the main insurance has its expiry moved to the date on which the person
            // reaches the same age on the main insurance's expiry date.
            BT_Dynamik dynamic = BT_DynamikHV.GetDynamikHV(_produkt);
            if (dynamic != null)
            {
                if (dynamic.Ablauf_DateTime != null)
                {
                    // Example: the person is 55 at the dynamic's expiry and 60 at the main
                    // insurance's expiry, so the dynamic expiry becomes the main expiry shifted
                    // back five years.
                    DateTime? Ablauf = GetAblaufdatumImLebensjahr(_person.Lebensalter(dynamic.Ablauf_DateTime.Value),
                        m_ep, _person);
                    dynamic.Ablauf_DateTime = Ablauf;
                }
            }
        }

        /// <summary>
        /// ermittelt das Enddatum im angegebenes Lebensalter
        /// </summary>
        /// <param name="_lebensJahr">lebensalter</param>
        /// <param name="_ep">Elementarprodukt</param>
        /// <param name="_person">Person</param>
        /// <returns>Ablaufdatum im angegebenem Lebensalter</returns>
        public static DateTime? GetAblaufdatumImLebensjahr(int? _lebensJahr, BT_Elementarprodukt _ep, BT_Person _person)
        {
            // Shifts the component's expiry by whole years so the person's age on the result
            // equals the requested age; day and month are kept. A null age, expiry or computed age
            // yields null.
            if (_lebensJahr == null) return null;

            DateTime? Date = _ep.Ablauf_DateTime;

            if (Date == null)
                return null;

            int? Diff = _person.Lebensalter(Date.Value);

            if (Diff == null) return null;

            // Example: the person is 62 on the expiry date and 65 is requested, so three years are
            // added. AddYears turns 29 February into 28 February in a non-leap year.
            return Date.Value.AddYears(_lebensJahr.Value - Diff.Value);
        }

        /// <summary>
        /// Sets the expiry on the product and its main insurance, then recalculates the term from
        /// begin to expiry; without a begin date only the expiry changes.
        /// </summary>
        public static void AktualisiereAblauf(BT_Produkt _lebenProdukt, DateTime? _ablaufDatum)
        {
            _lebenProdukt.Ablauf_DateTime = _ablaufDatum;
            _lebenProdukt.GetHauptVersicherung().Ablauf_DateTime = _ablaufDatum;

            if (_lebenProdukt.Beginn_DateTime == null)
                return;

            var dauer = BT_AllgemeineFunktionen.BerechneDauer(_lebenProdukt.Beginn_DateTime, _lebenProdukt.Ablauf_DateTime);
            // The snapshot is taken after the new expiry is set but before SetDauer, so it still
            // holds the term belonging to the old expiry.
            var alteDauer = _lebenProdukt.Dauer != null ? new BT_Dauer(_lebenProdukt.Dauer) : null;
            _lebenProdukt.SetDauer(dauer.LaufzeitJahre, dauer.LaufzeitMonate);

            //bzd ist maßnahme (also dauer ohne beitrag), wie wird der bzd (falls vorhanden) gesetzt (analog bedingungen in tarifierung1)
            if (BT_BeitragszahlungsdauerHV.MussBzdAngepasstWerden(alteDauer, _lebenProdukt))
               BT_BeitragszahlungsdauerHV.SetBeitragszahlungsDauer(_lebenProdukt, dauer.LaufzeitJahre, dauer.LaufzeitMonate);
        }

        /// <summary>
        /// Derives the expiry from the main insurance's term; nothing happens unless the product,
        /// its main insurance and that insurance's begin date are all present.
        /// </summary>
        public static void AblaufAusDauerSetzen(BT_Produkt _lebenProdukt, BT_List<BT_Partner> _partnerListe)
        {
            if (_lebenProdukt == null)
                return;

            BT_Elementarprodukt a_ep = _lebenProdukt.GetHauptVersicherung();

            if (a_ep == null)
                return;

            if (a_ep.Beginn_DateTime != null)
            {
                // For an immediately starting main insurance, the expiry equals the begin for a
                // conversion tariff and is one month after the begin otherwise. The term is
                // cleared on both product and main insurance, and the method returns before the
                // term-based update.
                if (a_ep.IstSofortbeginnend())
                {
                    if (_lebenProdukt.IstUmwandlungsTarif())
                        a_ep.Ablauf_DateTime = a_ep.Beginn_DateTime;
                    else
                        a_ep.Ablauf_DateTime = a_ep.Beginn_DateTime.Value.AddMonths(1);
                    _lebenProdukt.Ablauf_DateTime = a_ep.Ablauf_DateTime;
                    _lebenProdukt.Dauer = null;
                    a_ep.Dauer = null;
                    return;
                }

                // A missing term, or one without years, is first filled from the end age using the
                // partner list, so that AblaufDatumAktualisieren has a term to work with.
                if (a_ep.Dauer == null || a_ep.Dauer.LaufzeitJahre == null)
                    a_ep.SetDauerAusEndalter(_partnerListe);

                _lebenProdukt.AblaufDatumAktualisieren();
            }

        }

        /// <summary>
        /// Methode prüft, ob das Zusteuerungsmerkmal X171 zu setzen ist.
        /// </summary>
        /// <param name="_lebenProdukt">Lebenprodukt</param>
        /// <returns>true -> X171 ist zuzusteuern, false -> X171 ist nicht zusteuern</returns>
        public bool X171Zusteuern(BT_Produkt _lebenProdukt)
        {
            // Requires an Nlv product whose labour protection main insurance has an insured person
            // found in PartnerListe; every other case returns false.
            if (_lebenProdukt == null)
                return false;


            if (_lebenProdukt.IstNlv())
            {
                BT_ArbeitskraftAbsicherung akv = _lebenProdukt.GetArbeitskraftAbsicherungHV();
                if (akv != null)
                {
                    BT_Person vp = akv.GetVersichertePerson(PartnerListe);

                    if (vp != null)
                    {
                        bool istSchuelerOderStudentBu = akv.IstSchuelerOderStudentBU(vp);
                        // True when the main insurance is any one of the five listed SBU/IBU
                        // variants, including Einsteiger-BU.
                        bool istSbuIbu = akv.IstSbuc(_lebenProdukt) || akv.IstSbuDC() || akv.IstEinsteigerBU() ||
                                         akv.IstIbuc(_lebenProdukt) || akv.IstIbuDC();

                        bool istEinzelMitarbeiterRabataierter =  _lebenProdukt.IstEinzelTarif() || _lebenProdukt.IstRabattierterTarifK1() || _lebenProdukt.IstRabattierterTarifK2() || _lebenProdukt.IstMitarbeiterTarif();

                        // All conditions must hold: not a pupil or student BU, TrixiJN exactly
                        // true (null counts as false), a listed BU variant and a single,
                        // discounted K1/K2 or employee tariff.
                        return
                            !istSchuelerOderStudentBu && akv.TrixiJN == true && istSbuIbu && istEinzelMitarbeiterRabataierter;

                    }
                }

            }
            return false;
        }

        /// <summary>
        /// Methode prüft, ob das Zusteuerungsmerkmal X172 zu setzen ist.
        /// </summary>
        /// <param name="_lebenProdukt">Lebenprodukt</param>
        /// <returns>true -> X172 ist zuzusteuern, false -> X172 ist nicht zusteuern</returns>
        public bool X172Zusteuern(BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt == null)
                return false;


            if (_lebenProdukt.IstNlv())
            {
                BT_ArbeitskraftAbsicherung akv = _lebenProdukt.GetArbeitskraftAbsicherungHV();
                if (akv != null)
                {
                    // Unlike X171, no insured-person lookup is made; an Nlv product with an SBU-P
                    // labour protection main insurance, TrixiJN true and one of the four tariff
                    // kinds is enough.
                    return akv.TrixiJN == true && akv.IstSbuP() && (_lebenProdukt.IstEinzelTarif() || _lebenProdukt.IstRabattierterTarifK1() || _lebenProdukt.IstRabattierterTarifK2() || _lebenProdukt.IstMitarbeiterTarif());
                }

            }
            return false;
        }

        /// <summary>
        /// Methode prüft, ob das Zusteuerungsmerkmal X173 zu setzen ist.
        /// </summary>
        /// <param name="_lebenProdukt">Lebenprodukt</param>
        /// <returns>true -> X173 ist zuzusteuern, false -> X173 ist nicht zusteuern</returns>
        public bool X173Zusteuern(BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt == null)
                return false;


            // Applies to Nbl products, and the tariff check covers only single and discounted
            // K1/K2 tariffs, without the employee tariff.
            if (_lebenProdukt.IstNbl())
            {
                BT_ArbeitskraftAbsicherung akv = _lebenProdukt.GetArbeitskraftAbsicherungHV();
                if (akv != null)
                {
                    // The comfort variant is required together with either SBU or Einsteiger-BU.
                    bool istKomfortUndSbu = akv.IstKomfortvariante() && (akv.IstSbu() || akv.IstEinsteigerBU());
                    bool istEinzelMitarbeiterRabataierter = _lebenProdukt.IstEinzelTarif() || _lebenProdukt.IstRabattierterTarifK1() || _lebenProdukt.IstRabattierterTarifK2();

                    return akv.TrixiJN == true && istKomfortUndSbu && istEinzelMitarbeiterRabataierter;

                }

            }
            return false;
        }

        /// <summary>
        /// Methode prüft, ob das Zusteuerungsmerkmal X174 zu setzen ist.
        /// </summary>
        /// <param name="_lebenProdukt">Lebenprodukt</param>
        /// <returns>true -> X174 ist zuzusteuern, false -> X174 ist nicht zusteuern</returns>
        public bool X174Zusteuern(BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt == null)
                return false;


            if (_lebenProdukt.IstNlv())
            {
                BT_ArbeitskraftAbsicherung akv = _lebenProdukt.GetArbeitskraftAbsicherungHV();
                if (akv != null)
                {
                    BT_Person vp = akv.GetVersichertePerson(PartnerListe);

                    if (vp != null)
                    {
                        bool istSchuelerOderStudentBu = akv.IstSchuelerOderStudentBU(vp);

                        bool istEinzelMitarbeiterRabataierter = _lebenProdukt.IstEinzelTarif() || _lebenProdukt.IstRabattierterTarifK1() || _lebenProdukt.IstRabattierterTarifK2() || _lebenProdukt.IstMitarbeiterTarif();

                        // Uses the opposite pupil/student condition to X171 and has no check on
                        // the BU variant, so for the same tariff and TrixiJN only the
                        // pupil/student result decides between the two.
                        return
                            istSchuelerOderStudentBu && akv.TrixiJN == true && istEinzelMitarbeiterRabataierter;

                    }
                }

            }
            return false;
        }

        /// <summary>
        /// Methode prüft, ob das Zusteuerungsmerkmal X175 zu setzen ist.
        /// </summary>
        /// <param name="_lebenProdukt">Lebenprodukt</param>
        /// <returns>true -> X175 ist zuzusteuern, false -> X175 ist nicht zusteuern</returns>
        public bool X175Zusteuern(BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt == null)
                return false;


            if (_lebenProdukt.IstNlv())
            {
                // Here the main insurance may be of any kind; an IBU or SBU main insurance
                // excludes the marker straight away.
                BT_Elementarprodukt akv = _lebenProdukt.GetHauptVersicherung();
                if (akv != null)
                {
                    if (akv.IstIbu() || akv.IstSbu())
                        return false;

                    // The insured person is checked first, then the co-insured person; the first
                    // person with at least one labour protection rider decides the result.
                    BT_Person vp = akv.GetVersichertePerson(PartnerListe);

                    if (vp != null)
                    {

                        // A pupil/student occupation ends the check with false, without looking at
                        // the co-insured person.
                        if (vp.IstBerufSchuelerStudentSchuelerBu())
                            return false;

                        var versicherungen = _lebenProdukt.GetZusatzVersicherungenArbeitskraftAbsicherung(vp);

                        // A basic pension main insurance with more than one labour protection
                        // rider for this person excludes the marker.
                        if (akv.IstBasisRente() && versicherungen.Count > 1)
                            return false;

                        if (versicherungen.Count > 0)
                        {
                            // Only the first rider counts: it must have TrixiJN true and be BUZ-C.
                            // An empty rider list falls through to the co-insured person.
                            var zv = versicherungen.FirstOrDefault();

                            if (zv != null)
                                return zv.TrixiJN == true && zv.IstBuzC();
                        }
                        
                    }

                    // The co-insured person is checked under the same rules when the insured
                    // person gave no result.
                    BT_Person mvp = akv.GetMitVersichertePerson(PartnerListe);

                    if (mvp != null)
                    {
                        if (mvp.IstBerufSchuelerStudentSchuelerBu())
                            return false;

                        var versicherungen = _lebenProdukt.GetZusatzVersicherungenArbeitskraftAbsicherung(mvp);

                        if (akv.IstBasisRente() && versicherungen.Count > 1)
                            return false;

                        if (versicherungen.Count > 0)
                        {
                            var zv = versicherungen.FirstOrDefault();

                            if (zv != null)
                                return zv.TrixiJN == true && zv.IstBuzC();
                        }
                        
                    }



            }

            }
            return false;
        }


        /// <summary>
        /// Methode prüft, ob das Zusteuerungsmerkmal X176 zu setzen ist.
        /// </summary>
        /// <param name="_lebenProdukt">Lebenprodukt</param>
        /// <returns>true -> X176 ist zuzusteuern, false -> X176 ist nicht zusteuern</returns>
        public bool X176Zusteuern(BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt == null)
                return false;


            // Unlike X175, Nbl products qualify as well, and the pupil/student condition is
            // required here rather than excluded.
            if (_lebenProdukt.IstNlv() || _lebenProdukt.IstNbl())
            {
                BT_Elementarprodukt akv = _lebenProdukt.GetHauptVersicherung();
                if (akv != null)
                {
                    BT_Person vp = akv.GetVersichertePerson(PartnerListe);

                    if (vp != null)
                    {

                        var versicherungen = _lebenProdukt.GetZusatzVersicherungenArbeitskraftAbsicherung(vp);

                        // For the insured person the occupation check is
                        // IstBerufSchuelerStudentSchuelerBu; if there are no riders or the check
                        // fails, the co-insured person is examined next.
                        if (versicherungen.Count > 0 && vp.IstBerufSchuelerStudentSchuelerBu())
                        {
                            var zv = versicherungen.FirstOrDefault();

                            if (zv != null)
                                return zv.TrixiJN == true && zv.IstBuzC();
                        }
                        
                    }

                    BT_Person mvp = akv.GetMitVersichertePerson(PartnerListe);

                    if (mvp != null)
                    {
                        var versicherungen = _lebenProdukt.GetZusatzVersicherungenArbeitskraftAbsicherung(mvp);

                        // For the co-insured person the check is IstSchuelerStudent instead, and
                        // the first rider again decides the result.
                        if (versicherungen.Count > 0 && mvp.IstSchuelerStudent())
                        {
                            var zv = versicherungen.FirstOrDefault();

                            if (zv != null)
                                return zv.TrixiJN == true && zv.IstBuzC();
                        }
                    }
                }

            }

            return false;
        }

        /// <summary>
        /// Methode prüft, ob das Zusteuerungsmerkmal X177 zu setzen ist.
        /// </summary>
        /// <param name="_lebenProdukt">Lebenprodukt</param>
        /// <returns>true -> X177 ist zuzusteuern, false -> X177 ist nicht zusteuern</returns>
        public bool X177Zusteuern(BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt == null)
                return false;

            BT_Elementarprodukt akv = _lebenProdukt.GetHauptVersicherung();

            // Only an Nlv product whose main insurance is a basic pension qualifies.
            if (akv!= null && _lebenProdukt.IstNlv())
            {
                if (akv != null && akv.IstBasisRente())
                {
                    BT_Person vp = akv.GetVersichertePerson(PartnerListe);

                    if (vp != null)
                    {
                        // As in X175, a pupil/student insured person ends the check with false,
                        // but there is no limit on the number of riders.
                        if (vp.IstBerufSchuelerStudentSchuelerBu())
                            return false;

                        var versicherungen = _lebenProdukt.GetZusatzVersicherungenArbeitskraftAbsicherung(vp);

                        if (versicherungen.Count > 0)
                        {
                            var zv = versicherungen.FirstOrDefault();

                            if (zv != null)
                                return zv.TrixiJN == true && zv.IstBuzC();
                        }
                    }

                    // If the insured person has no riders, the co-insured person decides under the
                    // same rules.
                    BT_Person mvp = akv.GetMitVersichertePerson(PartnerListe);

                    if (mvp != null)
                    {
                        if (mvp.IstBerufSchuelerStudentSchuelerBu())
                            return false;

                        var versicherungen = _lebenProdukt.GetZusatzVersicherungenArbeitskraftAbsicherung(mvp);

                        if (versicherungen.Count > 0)
                        {
                            var zv = versicherungen.FirstOrDefault();

                            if (zv != null)
                                return zv.TrixiJN == true && zv.IstBuzC();
                        }
                    }
                }
            }
            // Reached when neither person has a labour protection rider or the product does not
            // qualify.
            return false;
        }
        
        #endregion
    }
}
