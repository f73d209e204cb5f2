/*
 * Gathers everything that age checks on a life product work with: the insured and co-insured
 * person, their entry and end ages, child ages, person kinds with their text phrases, and the
 * entry-age difference. The constructor stores its arguments and takes the main insurance from the
 * product. Only when that main insurance exists does it run Init, which fills all of these
 * settable properties in a fixed order. When the product or main insurance is null, they stay null
 * and the age difference stays 0. Derived checks read the properties after this base constructor
 * has finished. GrundTextHuelle and PersonZusatz build text fragments for messages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.Global.Version;
using SYRIVO.Net.DM.Basis;

namespace SYRIVO.Net.BL.LebenBasis
{
    public abstract class BT_LebenPruefung
    {
        public BT_Person VP { get; set; }

        public BT_Person MVP { get; set; }


        /// <summary>
        /// Set by BelegeEnumUndTexteFuerVP and passed by derived checks to the tariff limit lookup;
        /// stays null when there is no VP.
        /// </summary>
        public BT_TarifBegrenzungen.BT_PersonEnum? EnumVP { get; set; }

        public BT_TarifBegrenzungen.BT_PersonEnum? EnumMVP { get; set; }

        public string AnspracheTextVP { get; set; }

        public string AnspracheTextMVP { get; set; }


        public int? EintrittsalterVP { get; set; }

        public int? EintrittsalterMVP { get; set; }

        /// <summary>
        /// Die Angabe des Altersunterschieds im Jahren gibt die Differenz des Alters der Personen zum späteren Eintrittstermin an.
        /// </summary>
        public int AltersdifferenzVPzuMVPZumEintrittstermin { get; set; }

        public int? EintrittsalterKind { get; set; }

        public int? EndalterVP { get; set; }

        public int? EndalterMVP { get; set; }

        public int? EndalterVersorger { get; set; }

        public int? EndalterKind { get; set; }

        public DateTime? UebergangsDatumKind { get; set; }

        public Modul Modul { get; set; }

        public BT_Produkt Lebenprodukt { get; set; }

        public BT_Elementarprodukt LebenHv { get; set; }

        public BT_Rente Rente
        {
            // Null whenever the main insurance is not a BT_Rente.
            get { return LebenHv as BT_Rente; }
        }

        public BT_TarifBegrenzungen TarifBegrenzungen { get; set; }

        public IBT_Benutzer AktuellerBenutzer { get; set; }

        public BT_List<BT_Partner> PartnerListe { get; set; }

        // Listet die Personen auf, weil die PersID leer sein kann, nachinitalisierung im Schadenmodul 
        public IEnumerable<BT_Person> PersonenListe
        {
            get
            {
                // Keeps partners with a non-blank PartnerID, then only those that are BT_Person
                // instances; the LINQ call throws if PartnerListe is null.
                return PartnerListe.Where(_partner => !String.IsNullOrWhiteSpace(_partner.PartnerID)).OfType<BT_Person>();
            }
        }

        
        protected BT_LebenPruefung(
            BT_Produkt _lebenProdukt,
            BT_TarifBegrenzungen _tarifBegrenzungen,
            IBT_Benutzer _aktuellerBenutzer,
            BT_List<BT_Partner> _partnerListe,
            Modul _modul
            )
        {
            Lebenprodukt = _lebenProdukt;
            if (Lebenprodukt != null)
            {
                // LebenHv stays null without a product, and that skips Init below.
                LebenHv = Lebenprodukt.GetHauptVersicherung();
            }

            TarifBegrenzungen = _tarifBegrenzungen;
            AktuellerBenutzer = _aktuellerBenutzer;
            PartnerListe = _partnerListe;
            Modul = _modul;
            // Init dereferences LebenHv without further checks, so it may only run when a main
            // insurance exists.
            if (LebenHv != null)
            {
                Init();
            }
        }

        private void Init()
        {
            VP = LebenHv.GetVersichertePerson(PartnerListe);
            MVP = LebenHv.GetMitVersichertePerson(PartnerListe);
            
            if (MVP != null)
            {
                // Ages are only looked up when a birth date is known; otherwise EintrittsalterMVP
                // and EndalterMVP stay null.
                if (MVP.Geburtsdatum_DateTime != null)
                {
                    EintrittsalterMVP = LebenHv.GetEintrittsalterMVP(PartnerListe);
                    EndalterMVP = LebenHv.GetEndalterMVP(PartnerListe);
                }

            }
            if (VP != null)
            {
                if (VP.Geburtsdatum_DateTime != null)
                {
                    EintrittsalterVP = LebenHv.GetEintrittsalterVP(PartnerListe);
                    EndalterVP = LebenHv.GetEndalterVP(PartnerListe);
                    // This must run after the MVP block, because GetUebergangsDatumKind reads
                    // EintrittsalterMVP; in the other order it would always get null and return
                    // null.
                    var uebergangsDatum = GetUebergangsDatumKind();
                    if (uebergangsDatum != null)
                    {
                        EndalterVersorger = VP.Lebensalter(uebergangsDatum); // Wichtig! Der Endalter muss vom Übergansddatum gerechet werden
                        // The transition-date age replaces the end age taken from the main
                        // insurance just above.
                        EndalterVP = EndalterVersorger;
                    }
                }
            }
            // Child ages come from the MVP when there is a provider, and from the VP otherwise,
            // matching the kinds set in BelegeEnumUndTexteFuerVP/MVP.
            if (LebenHv.IstBieneMaja())
            {
                if (LebenHv.IstJuniorSchutzBriefEinVersorger())
                {
                    EintrittsalterKind = EintrittsalterMVP;
                    EndalterKind = LebenHv.GetEndalterMVP(PartnerListe);
                    UebergangsDatumKind = GetUebergangsDatumKind();
                }
                else
                {
                    EintrittsalterKind = EintrittsalterVP;
                    EndalterKind = LebenHv.GetEndalterVP(PartnerListe);
                }
            }

            BelegeEnumUndTexteFuerVP();
            BelegeEnumUndTexteFuerMVP();

            // Runs last because it reads EintrittsalterVP and EintrittsalterMVP set above.
            BelegeAltersdifferenz();
        }

        /// <summary>
        /// Stores the absolute difference of the two entry ages, for example VP 40 and MVP 35 give
        /// 5, and 35 and 40 give 5 too. If any person, birth date, the begin date or a positive age
        /// is missing, nothing is assigned and the property keeps its earlier value, 0 by default.
        /// </summary>
        private void BelegeAltersdifferenz()
        {
            if (VP != null && MVP != null)
            {
                if (VP.Geburtsdatum_DateTime != null && MVP.Geburtsdatum_DateTime != null)
                {
                    if (LebenHv.Beginn_DateTime != null)
                    {
                        var eintrittsAlterVP = EintrittsalterVP;
                        var eintrittsAlterMVP = EintrittsalterMVP;
                        if (eintrittsAlterVP != null && eintrittsAlterVP > 0 &&
                            eintrittsAlterMVP != null && eintrittsAlterMVP > 0)
                        {
                            // Wenn Alter VP = Alter MVP ist, dann ist der Unterschied gleich null: 0
                            if (eintrittsAlterVP == eintrittsAlterMVP)
                            {
                                AltersdifferenzVPzuMVPZumEintrittstermin = 0;
                            }

                            // Wenn Alter MVP > Alter VP ist, dann ist die Differenz: MVP - VP (Die MVP ist später geboren)
                            if (eintrittsAlterMVP > eintrittsAlterVP)
                            {
                                AltersdifferenzVPzuMVPZumEintrittstermin = (int) (eintrittsAlterMVP - eintrittsAlterVP);
                                // Returning here keeps the final line from overwriting the result
                                // with a negative difference.
                                return;
                            }

                            // Wenn Alter VP > Alter MVP ist, dann ist die Differenz: VP - MVP (Die VP ist jetzt jünger als die MVP)
                            AltersdifferenzVPzuMVPZumEintrittstermin = (int) (eintrittsAlterVP - eintrittsAlterMVP);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Picks the kind used for the tariff limit lookup and the phrase used in messages. For
        /// BieneMaja products the VP is the child or, when there is a provider, the provider.
        /// Otherwise it is the insured person, phrased as "1. VP" only for joint-life cover with an
        /// MVP present.
        /// </summary>
        private void BelegeEnumUndTexteFuerVP()
        {
            if (VP != null)
            {
                if (LebenHv.IstBieneMaja())
                {
                    // MVP ist nur gesetzt, wenn es ein Versorger gibt!
                    // Prüfung des Alters des Kindes anders als normal.
                    if (!LebenHv.IstJuniorSchutzBriefEinVersorger())
                    {
                        EnumVP = BT_TarifBegrenzungen.BT_PersonEnum.Kind;
                        AnspracheTextVP = "des versicherten Kindes";
                    }
                    else
                    {
                        EnumVP = BT_TarifBegrenzungen.BT_PersonEnum.Versorger;
                        AnspracheTextVP = "des mitversicherten Versorgers";
                    }
                }
                else
                {
                    EnumVP = BT_TarifBegrenzungen.BT_PersonEnum.VersichertePerson;
                    if (LebenHv.HatVerbundeneLeben() && MVP != null)
                    {
                        AnspracheTextVP = "der 1. VP";
                    }
                    else
                    {
                        AnspracheTextVP = "der versicherten Person";
                    }
                }

            }
        }

        private void BelegeEnumUndTexteFuerMVP()
        {
            // With a provider, the MVP is the child, so it gets the child kind and phrase.
            if (MVP != null)
            {
                if (LebenHv.IstJuniorSchutzBriefEinVersorger())
                {
                    //MVP=Versorger=kind
                    EnumMVP = BT_TarifBegrenzungen.BT_PersonEnum.Kind;
                    AnspracheTextMVP = "des versicherten Kindes";
                }
                else
                {
                    EnumMVP = BT_TarifBegrenzungen.BT_PersonEnum.Mitversicherter;
                    AnspracheTextMVP = "der mitversicherten Person";
                }
                

            }
        }

        /// <summary>
        /// Computes the begin date plus UebergangsalterKind years minus the provider's entry age.
        /// For example, begin 2020-01-01 with a transition age of 25 and a provider entry age of 5
        /// gives 2040-01-01. It returns null unless the product has a provider, a begin date, that
        /// entry age and BieneMajaDaten with a transition age.
        /// </summary>
        private DateTime? GetUebergangsDatumKind()
        {
            // Das Übergangsdatum ist für den Versorger relevant!

            var produkt = Lebenprodukt;
            var hv = LebenHv;
            if (produkt != null && hv != null)
            {
                if (hv.IstJuniorSchutzBriefEinVersorger())
                {
                    var eintrittsalterVersorger = EintrittsalterMVP;
                    var beginn = LebenHv.Beginn_DateTime;
                    if (beginn != null && eintrittsalterVersorger != null && produkt.BieneMajaDaten != null)
                    {
                        if (produkt.BieneMajaDaten.UebergangsalterKind != null)
                        {
                            return LebenHv.Beginn_DateTime.Value.
                                AddYears(produkt.BieneMajaDaten.UebergangsalterKind.Value).
                                AddYears(-eintrittsalterVersorger.Value);
                        }
                    }
                }

            }

            return null;
        }

        /// <summary>
        /// Returns a new line plus "Grund: " and the reason, or an empty string for a null or blank
        /// reason, so callers can append it unconditionally.
        /// </summary>
        public static string GrundTextHuelle(string _eigentlicherGrund)
        {
            if (!String.IsNullOrWhiteSpace(_eigentlicherGrund))
            {
                return string.Format("{0}Grund: {1}", Environment.NewLine, _eigentlicherGrund);
            }

            return string.Empty;
        }

        /// <summary>
        /// Gibt einen Zusatz an, wenn die BT_Person mit der VP oder MVP übererinstimmt
        /// </summary>
        /// <param name="_person">Die geprüfte Person</param>
        /// <returns>Zusatz als string, der an die Person angehängt werden kann</returns>
        public string PersonZusatz(BT_Person _person)
        {
            //Prüfung auf 2. VP
            if (_person != null && LebenHv != null && LebenHv.MitversichertePerson != null)
            {
                // Suffixes are only given when the main insurance has a co-insured person; the VP
                // test comes first, so a person matching both gets " (1. VP)".
                if (LebenHv.IstVersichertePerson(_person))
                {
                    return " (1. VP)";
                }
                else if (LebenHv.IstMitVersichertePerson(_person))
                {
                    return " (2. VP)";
                }
            }

            return string.Empty;
        }
    }
}
