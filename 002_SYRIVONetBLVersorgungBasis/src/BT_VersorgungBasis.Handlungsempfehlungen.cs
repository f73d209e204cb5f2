/*
 * Builds traffic-light recommendations (Statusampel) for individual insurance lines and appends
 * them to a collection the caller passes in. Each method reads the customer's analysis data, such
 * as ownership flags, existing composite, accident and legal-protection contracts, and income, and
 * adds at most one BT_Handlungsempfehlung. Red means cover is missing where it is expected, yellow
 * means cover is missing but optional or too low, and green means cover is sufficient. The boolean
 * constructor argument is true in the branches that found matching cover. The methods only read
 * class data and write to the passed collection, so the order in which they are called affects
 * only the order of the entries.
 */
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.SteuerRechner;

namespace SYRIVO.Net.BL.VersorgungBasis
{
    public partial class BT_VersorgungBasis
    {
        /// <summary>
        /// Adds nothing unless the customer owns horses. A null Eigentum record counts as owning
        /// none. Horse owners get red without a horse-transport composite contract and green with
        /// at least one.
        /// </summary>
        private void AddStatusampelPferdetransport(ICollection<BT_Handlungsempfehlung> handlungsEmpfehlungen)
        {
            var kompositVertraege = AnalysePartnerDatenKunde.GetKompositVertraege(BT_ST_RisikoSparte.PferdeTransport);
            bool istPferdBesitzer = AnalyseDaten.Eigentum != null && AnalyseDaten.Eigentum.PferdeVorhanden == true;
            if( istPferdBesitzer && !kompositVertraege.Any() )
            {
                var empfehlung = new BT_Handlungsempfehlung(BT_ST_RisikoSparte.PferdeTransport, "Pferde-Transport", false, BT_Enumerationen.Statusampel.Rot, string.Empty);
                handlungsEmpfehlungen.Add(empfehlung);
            }
            else if( istPferdBesitzer && kompositVertraege.Any() )
            {
                var empfehlung = new BT_Handlungsempfehlung(BT_ST_RisikoSparte.PferdeTransport, "Pferde-Transport", true, BT_Enumerationen.Statusampel.Gruen, string.Empty);
                handlungsEmpfehlungen.Add(empfehlung);
            }
        }

        /// <summary>
        /// Always adds exactly one entry. Without private-liability contracts the entry is red.
        /// Otherwise the Vertragssumme of all those contracts is summed and compared against
        /// 10,000,000.
        /// </summary>
        private void AddStatusampelPrivathaftpflicht(ICollection<BT_Handlungsempfehlung> handlungsEmpfehlungen)
        {
            var kompositVertraege = AnalysePartnerDatenKunde.GetKompositVertraege(BT_ST_RisikoSparte.PrivatHaftpflicht);
            BT_Handlungsempfehlung empfehlung;
            if( !kompositVertraege.Any() )
            {
                empfehlung = new BT_Handlungsempfehlung(BT_ST_RisikoSparte.PrivatHaftpflicht, "Privat-Haftpflicht", false, BT_Enumerationen.Statusampel.Rot, string.Empty);
                handlungsEmpfehlungen.Add(empfehlung);
            }
            else
            {
                // Cover from several contracts is combined. For example, 5,000,000 plus 3,000,000
                // gives 8,000,000 and a yellow entry, while 5,000,000 plus 5,000,000 reaches the
                // threshold and is green because the test is strictly less-than.
                var summeDeckungssummen = kompositVertraege.Sum(x => x.Vertragssumme);
                if( summeDeckungssummen < 10000000m )
                {
                    empfehlung = new BT_Handlungsempfehlung(BT_ST_RisikoSparte.PrivatHaftpflicht, "Privat-Haftpflicht", true, BT_Enumerationen.Statusampel.Gelb, "Die Deckungssumme ist nicht ausreichend.");
                    handlungsEmpfehlungen.Add(empfehlung);
                    // Returning here keeps the green entry below from being added as well.
                    return;
                }

                empfehlung = new BT_Handlungsempfehlung(BT_ST_RisikoSparte.PrivatHaftpflicht, "Privat-Haftpflicht", true, BT_Enumerationen.Statusampel.Gruen, string.Empty);
                handlungsEmpfehlungen.Add(empfehlung);

            }
        }

        /// <summary>
        /// Always adds one entry: red without accident contracts, green if the highest accident sum
        /// is at least eight times the yearly gross income, yellow otherwise. For example, a gross
        /// income of 50,000 sets the threshold at 400,000, so a highest sum of 300,000 gives
        /// yellow.
        /// </summary>
        private void AddStatusampelUnfallKapital(ICollection<BT_Handlungsempfehlung> empfehlungen)
        {
            var versorgungsart = BT_ST_Versorgungsart.Unfall;
            var person = KundeAlsPerson;
            var analysePerson = person.GetAnalysePartnerDaten();
            var besteheneVertraege = analysePerson.AbfrageBestehendeUnfallVertraege();
            // Jaehrlich_1 is passed so that the income is a yearly figure, matching the
            // eightfold-yearly rule stated in the yellow text.
            var summeBrutto = person.SummeBruttoeinkommen(BT_ST_Zahlungsweise.Jaehrlich_1, null, null, null);
            var hoeheDerLeistung = analysePerson.GetUnfallHoechstSumme();
            string bezeichnung = "Unfallversicherung (Kapitalleistung)";

            // The contract check comes first, so the income comparison is only reached when at
            // least one accident contract exists. With a gross income of 0 the threshold becomes
            // 0.
            if( !besteheneVertraege.Any() )
            {
                var empfehlung = new BT_Handlungsempfehlung(versorgungsart, null, bezeichnung, false, BT_Enumerationen.Statusampel.Rot, string.Empty);
                empfehlungen.Add(empfehlung);
                return;
            }

            if( hoeheDerLeistung >= 8 * summeBrutto )
            {
                var empfehlung = new BT_Handlungsempfehlung(versorgungsart, null, bezeichnung, true, BT_Enumerationen.Statusampel.Gruen, string.Empty);
                empfehlungen.Add(empfehlung);
                return;
            }

            var empfehlungGelb = new BT_Handlungsempfehlung(versorgungsart, null, bezeichnung, true, BT_Enumerationen.Statusampel.Gelb, @"Die Kapital-Leistung aus der Unfallversicherung sollte bei 100 % Invalidität das achtfache Jahresbruttoeinkommen betragen.");
            empfehlungen.Add(empfehlungGelb);
        }

        /// <summary>
        /// Same three-way pattern as the capital check, but it compares the accident pension from
        /// GetUnfallRente with the net income summed for Monatlich_8. For example, a net income of
        /// 2,500 and a pension of 2,000 give yellow, while a pension of 2,500 gives green because
        /// the comparison is greater-or-equal.
        /// </summary>
        private void AddStatusampelUnfallRente(ICollection<BT_Handlungsempfehlung> empfehlungen)
        {
            var versorgungsart = BT_ST_Versorgungsart.Unfall;
            var person = KundeAlsPerson;
            var analysePerson = person.GetAnalysePartnerDaten();
            var besteheneVertraege = analysePerson.AbfrageBestehendeUnfallVertraege();
            var nettoeinkommen = person.SummeNettoeinkommen(BT_ST_Zahlungsweise.Monatlich_8);
            var hoeheDerLeistung = analysePerson.GetUnfallRente();

            if( !besteheneVertraege.Any() )
            {
                var empfehlung = new BT_Handlungsempfehlung(versorgungsart, null, @"Unfallversicherung (Rentenleistung)", false, BT_Enumerationen.Statusampel.Rot, string.Empty);
                empfehlungen.Add(empfehlung);
                return;
            }

            // Everything passed the existence check above, so the Gelb case below always has at
            // least one contract and passes true.
            if( hoeheDerLeistung >= nettoeinkommen )
            {
                var empfehlung = new BT_Handlungsempfehlung(versorgungsart, null, @"Unfallversicherung (Rentenleistung)", true, BT_Enumerationen.Statusampel.Gruen, string.Empty);
                empfehlungen.Add(empfehlung);
                return;
            }

            var empfehlungGelb = new BT_Handlungsempfehlung(versorgungsart, null, @"Unfallversicherung (Rentenleistung)", true, BT_Enumerationen.Statusampel.Gelb, @"Die Unfallrente sollte bei 100 % Invalidität Ihrem Nettoeinkommen entsprechen.");
            empfehlungen.Add(empfehlungGelb);
        }

        /// <summary>
        /// Never produces red. It is green as soon as any accident contract has AssistanceLeistung
        /// set to true. Otherwise it is yellow with the contract flag false, both when no accident
        /// contract exists and when existing ones lack assistance.
        /// </summary>
        private void AddStatusampelAssistance(ICollection<BT_Handlungsempfehlung> empfehlungen)
        {
            var versorgungsart = BT_ST_Versorgungsart.Unfall;
            // OfType keeps only entries of BestehenderVertrag that are BT_UnfallVertrag, so other
            // contract kinds never count toward assistance.
            var besteheneVertraege = KundeAlsPerson.GetAnalysePartnerDaten().BestehenderVertrag.OfType<BT_UnfallVertrag>();

            if( besteheneVertraege.Any(x => x.AssistanceLeistung == true) )
            {
                var empfehlung = new BT_Handlungsempfehlung(versorgungsart, null, "Unfallversicherung (Assistance)", true, BT_Enumerationen.Statusampel.Gruen, string.Empty);
                empfehlungen.Add(empfehlung);
            }
            else
            {
                var empfehlung = new BT_Handlungsempfehlung(versorgungsart, null, @"Unfallversicherung (Assistance)", false, BT_Enumerationen.Statusampel.Gelb,
                    @"Assistance-Leistungen sorgen für professionelle Hilfe nach einem Unfall für Sie oder Ihre Familie zu Hause.");
                empfehlungen.Add(empfehlung);
            }
        }

        /// <summary>
        /// Shared helper for legal-protection lines. The caller decides which contracts count by
        /// filtering the sequence, and this method only tests whether any remain. Missing cover is
        /// yellow, never red, and exactly one entry is always added under the given spartenText.
        /// </summary>
        private void AddStatusampelRechtsschutz(ICollection<BT_Handlungsempfehlung> handlungsEmpfehlungen, string spartenText, 
            IEnumerable<BT_RechtschutzVertrag> rechtsschutzVertraege)
        {
            if( rechtsschutzVertraege.Any() )
            {
                var empfehlung = new BT_Handlungsempfehlung(BT_ST_RisikoSparte.Rechtschutz, spartenText, true, BT_Enumerationen.Statusampel.Gruen, string.Empty);
                handlungsEmpfehlungen.Add(empfehlung);
            }
            else
            {
                var empfehlung = new BT_Handlungsempfehlung(BT_ST_RisikoSparte.Rechtschutz, spartenText, false, BT_Enumerationen.Statusampel.Gelb, string.Empty);
                handlungsEmpfehlungen.Add(empfehlung);
            }
        }

        /// <summary>
        /// Adds nothing for customers without dogs or without an Eigentum record. Dog owners get
        /// red without an animal-owner liability composite contract and green with one.
        /// </summary>
        private void AddStatusampelHundehalter(ICollection<BT_Handlungsempfehlung> handlungsEmpfehlungen)
        {
            var eigentum = AnalyseDaten;
            var kompVertraege = AnalysePartnerDatenKunde.GetKompositVertraege(BT_ST_RisikoSparte.TierhalterHaftpflicht);
            bool istHundeBesitzer = eigentum.Eigentum != null && eigentum.Eigentum.HundeVorhanden == true;
            if( istHundeBesitzer && !kompVertraege.Any() )
            {
                var empfehlung = new BT_Handlungsempfehlung(BT_ST_RisikoSparte.TierhalterHaftpflicht, "Hundehalter-Haftpflicht", false, BT_Enumerationen.Statusampel.Rot, string.Empty);
                handlungsEmpfehlungen.Add(empfehlung);
            }
            else if( istHundeBesitzer && kompVertraege.Any() )
            {
                var empfehlung = new BT_Handlungsempfehlung(BT_ST_RisikoSparte.TierhalterHaftpflicht, "Hundehalter-Haftpflicht", true, BT_Enumerationen.Statusampel.Gruen, string.Empty);
                handlungsEmpfehlungen.Add(empfehlung);
            }
        }

        /// <summary>
        /// Gated on the same PferdeVorhanden flag as the horse-transport check, so a horse owner
        /// receives both a transport entry and a holder-liability entry, each judged on its own
        /// line.
        /// </summary>
        private void AddStatusampelPferdehalter(ICollection<BT_Handlungsempfehlung> handlungsEmpfehlungen)
        {
            var eigentum = AnalyseDaten;
            var kompVertraege = AnalysePartnerDatenKunde.GetKompositVertraege(BT_ST_RisikoSparte.Pferdehalter);
            bool istPferdeBesitzer = eigentum.Eigentum != null && eigentum.Eigentum.PferdeVorhanden == true;
            if( istPferdeBesitzer && !kompVertraege.Any() )
            {
                var empfehlung = new BT_Handlungsempfehlung(BT_ST_RisikoSparte.Pferdehalter, "Pferdehalter-Haftpflicht", false, BT_Enumerationen.Statusampel.Rot, string.Empty);
                handlungsEmpfehlungen.Add(empfehlung);
            }
            else if( istPferdeBesitzer && kompVertraege.Any() )
            {
                var empfehlung = new BT_Handlungsempfehlung(BT_ST_RisikoSparte.Pferdehalter, "Pferdehalter-Haftpflicht", true, BT_Enumerationen.Statusampel.Gruen, string.Empty);
                handlungsEmpfehlungen.Add(empfehlung);
            }
        }

        /// <summary>
        /// Where is deferred, so the Verkehr filter runs when the helper calls Any. Only contracts
        /// whose Verkehr flag is true lead to green.
        /// </summary>
        private void AddStatusampelVerkehrRechtsschutz(ICollection<BT_Handlungsempfehlung> handlungsEmpfehlungen)
        {
            var verkehrsRechtsschutzvertrage = AnalysePartnerDatenKunde.GetRechtsschutzVertraege().Where(x => x.Verkehr == true);
            AddStatusampelRechtsschutz(handlungsEmpfehlungen, "Verkehr-Rechtsschutz", verkehrsRechtsschutzvertrage);
        }

        /// <summary>
        /// Only ever adds a yellow entry, and only when the customer is in public service or a
        /// civil servant (IstBeamter) and has no property-damage liability contract. Covered or
        /// non-public-service customers get no entry, not a green one.
        /// </summary>
        private void AddStatusampelVermoegensschadenhaftpflicht(ICollection<BT_Handlungsempfehlung> handlungsEmpfehlungen)
        {
            var person = KundeAlsPerson;
            bool istOeffentlicherDienst = person.IstOeffentlicherDienst() || person.IstBeamter();
            var kompositVertraege = AnalysePartnerDatenKunde.GetKompositVertraege(BT_ST_RisikoSparte.VermoegensschadenHaftpflicht);
            if( istOeffentlicherDienst && !kompositVertraege.Any() )
            {
                var empfehlung = new BT_Handlungsempfehlung(BT_ST_RisikoSparte.VermoegensschadenHaftpflicht, "Vermögensschaden-Haftpflicht (ÖD)", false, BT_Enumerationen.Statusampel.Gelb, string.Empty);
                handlungsEmpfehlungen.Add(empfehlung);
            }
        }

        /// <summary>
        /// Owning either a motorboat or a sailboat is enough to trigger the check. Boat owners get
        /// red without a water-sports liability contract and green with one, and customers without
        /// boats get nothing.
        /// </summary>
        private void AddStatusampelWassersportHaftpflicht(ICollection<BT_Handlungsempfehlung> handlungsEmpfehlungen)
        {
            var eigentum = AnalyseDaten;
            var kompositVertraege = AnalysePartnerDatenKunde.GetKompositVertraege(BT_ST_RisikoSparte.WassersportHaftpflicht);
            bool istBooteBesitzer = eigentum.Eigentum != null && 
                (eigentum.Eigentum.MotorbooteVorhanden == true || eigentum.Eigentum.SegelbooteVorhanden == true);
            if( istBooteBesitzer && !kompositVertraege.Any() )
            {
                var empfehlung = new BT_Handlungsempfehlung(BT_ST_RisikoSparte.WassersportHaftpflicht, "Wassersport-Haftpflicht", false, BT_Enumerationen.Statusampel.Rot, string.Empty);
                handlungsEmpfehlungen.Add(empfehlung);
            }
            else if( istBooteBesitzer && kompositVertraege.Any() )
            {
                var empfehlung = new BT_Handlungsempfehlung(BT_ST_RisikoSparte.WassersportHaftpflicht, "Wassersport-Haftpflicht", true, BT_Enumerationen.Statusampel.Gruen, string.Empty);
                handlungsEmpfehlungen.Add(empfehlung);
            }
        }

        /// <summary>
        /// Uses the same boat-ownership gate as the liability check, but missing hull cover is
        /// rated yellow rather than red.
        /// </summary>
        private void AddStatusampelWassersportKasko(ICollection<BT_Handlungsempfehlung> handlungsEmpfehlungen)
        {
            var eigentum = AnalyseDaten;
            var kompositVertraege = AnalysePartnerDatenKunde.GetKompositVertraege(BT_ST_RisikoSparte.WassersportKasko);
            bool istBooteBesitzer = eigentum.Eigentum != null && 
                (eigentum.Eigentum.MotorbooteVorhanden == true || eigentum.Eigentum.SegelbooteVorhanden == true);
            if( istBooteBesitzer && !kompositVertraege.Any() )
            {
                var empfehlung = new BT_Handlungsempfehlung(BT_ST_RisikoSparte.WassersportKasko, "Wassersport-Kasko", false, BT_Enumerationen.Statusampel.Gelb, string.Empty);
                handlungsEmpfehlungen.Add(empfehlung);
            }
            else if( istBooteBesitzer && kompositVertraege.Any() )
            {
                var empfehlung = new BT_Handlungsempfehlung(BT_ST_RisikoSparte.WassersportKasko, "Wassersport-Kasko", true, BT_Enumerationen.Statusampel.Gruen, string.Empty);
                handlungsEmpfehlungen.Add(empfehlung);
            }
        }
    }
}
