/*
 * Rates a customer's retirement and disability provision as traffic-light statuses. Each rating is
 * appended as a recommendation to a collection supplied by the caller. Every StatusAmpel method
 * reads the customer's analysis data and derives figures such as the monthly provision gap, net
 * income, subsidies, marginal tax rate or existing contributions. It then chooses green, yellow or
 * red, and usually adds a message. StatusAmpelAlter returns its light as well. The Riester,
 * Basis-Rente and bAV methods take that light as ampelAlter, so it must be computed first; a green
 * value there yields a green recommendation once each method's own entry checks have passed.
 * GetNvcDruckDaten separately turns a stored XML text into a document.
 */
namespace SYRIVO.Net.BL.VersorgungBasis
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;
    using SYRIVO.Net.BL.Basis;
    using SYRIVO.Net.BL.SteuerRechner;
    using SYRIVO.Net.DM.Bipro.Analyse;
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using SYRIVO.Net.DM.Bipro.Leben;
    using SYRIVO.Net.DM.Bipro.Partner;
    using SYRIVO.Net.DM.Bipro.Tarifierung;
    using BT_DMErweiterungen = SYRIVO.Net.BL.SteuerRechner.BT_DMErweiterungen;

    /// <summary>
    /// Stellt Funktionalität zur Steuerung von Versorgunsbedarfsanalyse und
    /// Versorgungsvorschlag bereit.
    /// </summary>
    public partial class BT_VersorgungBasis : BT_Basis
    {
        /// <summary>
        /// Looks up the technical data value stored under "NVC_Druck" and parses it. It returns
        /// null when nothing usable is stored; malformed XML makes XDocument.Parse throw.
        /// </summary>
        protected XDocument GetNvcDruckDaten()
        {
            var xml = TechnischeDaten.GetWertZuSchluessel("NVC_Druck");
            // An empty or whitespace-only value would make XDocument.Parse throw, so those cases
            // return null instead.
            if (string.IsNullOrWhiteSpace(xml))
            {
                return null;
            }

            return XDocument.Parse(xml);
        }

        /// <summary>
        /// Compares the monthly retirement gap with the customer's monthly net income sum, held in
        /// kundeBeamtenEinkommen. A gap below 1 % of that income is green, below 35 % is yellow,
        /// and anything else is red. Example: with income 3000 the bounds are 30 and 1050, so a gap
        /// of 20 is green, 500 is yellow and 1050 is red. Exactly one recommendation is added, and
        /// the same light is returned for the product-level methods.
        /// </summary>
        private BT_Enumerationen.Statusampel StatusAmpelAlter(ICollection<BT_Handlungsempfehlung> empfehlungen)
        {
            var p = KundeAlsPerson;
            var AnalyseDaten = p.GetAnalysePartnerDaten();
            var istBeamter = p.IstBeamter();
            var kundeBeamtenEinkommen = p.SummeNettoeinkommen(BT_ST_Zahlungsweise.Monatlich_8);
            var luecke = BT_DMErweiterungenAnalysePartnerDaten.GetVersorgungsLuecke(
                AnalyseDaten,
                BT_ST_Versorgungsart.Alter,
                BT_ST_Zahlungsweise.Monatlich_8);

            // The comparisons are strict. With zero net income only a negative gap is green; a gap
            // of exactly 0 fails both tests and ends red.
            if (luecke < kundeBeamtenEinkommen * 0.01m)
            {
                // The "has existing provision" flag here counts any non-statutory retirement
                // provision, not one specific product.
                var he = new BT_Handlungsempfehlung(
                    BT_ST_Versorgungsart.Alter,
                    null,
                    "Altersvorsorge",
                    AnalyseDaten.HatNichtGesetzlicheVersorgung(BT_ST_Versorgungsart.Alter),
                    BT_Enumerationen.Statusampel.Gruen,
                    string.Empty);

                empfehlungen.Add(he);
                return BT_Enumerationen.Statusampel.Gruen;
            }

            // Reached only when the gap is at least 1 % of income, so this test marks the band
            // from 1 % up to just under 35 %.
            if (luecke < kundeBeamtenEinkommen * 0.35m)
            {
                var he = new BT_Handlungsempfehlung(
                    BT_ST_Versorgungsart.Alter,
                    null,
                    "Altersvorsorge",
                    AnalyseDaten.HatNichtGesetzlicheVersorgung(BT_ST_Versorgungsart.Alter),
                    BT_Enumerationen.Statusampel.Gelb,
                    "Es besteht eine Versorgungslücke");
                empfehlungen.Add(he);
                return BT_Enumerationen.Statusampel.Gelb;
            }
            else
            {
                var he = new BT_Handlungsempfehlung(
                    BT_ST_Versorgungsart.Alter,
                    null,
                    "Altersvorsorge",
                    AnalyseDaten.HatNichtGesetzlicheVersorgung(BT_ST_Versorgungsart.Alter),
                    BT_Enumerationen.Statusampel.Rot,
                    "Es besteht eine Versorgungslücke");
                empfehlungen.Add(he);
                return BT_Enumerationen.Statusampel.Rot;
            }
        }

        /// <summary>
        /// Uses the same 1 % gap test as StatusAmpelAlter but has no 35 % band. Beyond 1 %, the
        /// light depends only on whether genuine private contracts exist: yellow if they do, red if
        /// not.
        /// </summary>
        private void StatusAmpelRenteKapital(ICollection<BT_Handlungsempfehlung> empfehlungen)
        {
            var p = KundeAlsPerson;
            var AnalyseDaten = p.GetAnalysePartnerDaten();
            string umfang = "Renten- und Kapitalversicherung";
            var kundeBeamtenEinkommen = p.SummeNettoeinkommen(BT_ST_Zahlungsweise.Monatlich_8);
            var luecke = BT_DMErweiterungenAnalysePartnerDaten.GetVersorgungsLuecke(
                AnalyseDaten,
                BT_ST_Versorgungsart.Alter,
                BT_ST_Zahlungsweise.Monatlich_8);
            // Only whether at least one such contract exists matters; its amounts are not used.
            var existiertEchtePrivateVersorgung = AnalyseDaten.AbfrageBestehendeEchtePrivateVersorgungsVertraege().Any();

            // kleine versorgungslücke?
            if (luecke < kundeBeamtenEinkommen * 0.01m)
            {
                // The green case passes the computed existence flag. The yellow and red branches
                // below pass true and false directly, which match that flag in their branches.
                var he = new BT_Handlungsempfehlung(
                     BT_ST_Versorgungsart.Alter,
                     BT_ST_RechtlicheGestaltung.PrivateVersicherung,
                     umfang,
                     existiertEchtePrivateVersorgung,
                     BT_Enumerationen.Statusampel.Gruen,
                     string.Empty);
                empfehlungen.Add(he);
                return;
            }

            if (existiertEchtePrivateVersorgung)
            {
                var he = new BT_Handlungsempfehlung(
                     BT_ST_Versorgungsart.Alter,
                     BT_ST_RechtlicheGestaltung.PrivateVersicherung,
                     umfang,
                     true,
                     BT_Enumerationen.Statusampel.Gelb,
                     "Es besteht eine Versorgungslücke");
                empfehlungen.Add(he);
                return;
            }
            else
            {
                var he = new BT_Handlungsempfehlung(
                     BT_ST_Versorgungsart.Alter,
                     BT_ST_RechtlicheGestaltung.PrivateVersicherung,
                     umfang,
                     false,
                     BT_Enumerationen.Statusampel.Rot,
                     string.Empty);
                empfehlungen.Add(he);
                return;
            }
        }

        /// <summary>
        /// Adds nothing when the customer is not eligible for subsidies. Otherwise it computes the
        /// existing annual own contribution plus the yearly allowances for customer and partner.
        /// The result is green when ampelAlter is green, when there is no gap, or when that sum
        /// already reaches the contribution limit for maximum tax benefit. All other cases are
        /// yellow.
        /// </summary>
        private void StatusAmpelRiester(ICollection<BT_Handlungsempfehlung> empfehlungen, BT_Enumerationen.Statusampel? ampelAlter)
        {
            var p = KundeAlsPerson;
            var AnalyseDaten = p.GetAnalysePartnerDaten();
            // The same calculator serves the eligibility check and the allowance calculation
            // further down.
            var zr = new BT_ZulagenRechner(Daten);

            if (!zr.IstPersonZulagenFaehig(p))
            {
                return;
            }

            var besitztProdukt = AnalyseDaten.BestehenderVertrag
                .OfType<BT_LebenVertrag>()
                .Any(x => x.Produktattribut.Contains(BT_ST_Produktattribut.Riesterrente_20));

            // Ownership can also come from an existing monthly ZulagenRente provision when no
            // contract carries the Riester product attribute.
            if (!besitztProdukt)
            {
                besitztProdukt = AnalyseDaten
                    .GetMonatlicheVersorgung(BT_ST_Versorgungsart.Alter, BT_ST_RechtlicheGestaltung.ZulagenRente) > 0;
            }

            decimal vorhandenerBeitrag = AnalyseDaten
                .GetJaehrlicherGesBeitrag(BT_ST_RechtlicheGestaltung.ZulagenRente);

            // The customer's record uses the actual existing contribution, with a start date one
            // year before the next first of the month.
            BT_ZulagenRechnerDaten d1 = new BT_ZulagenRechnerDaten
            {
                BeitragAnno = vorhandenerBeitrag,
                BeitragEnum = BT_BeitragEnum.EigenBeitrag,
                Beginn = BT_AllgemeineFunktionen.NaechsterMonatsErster().AddYears(-1),
                Person = p,
            };

            BT_ZulagenRechnerDaten d2 = null;

            // A partner record is built only for an indirectly eligible spouse or partner;
            // otherwise d2 stays null in BerechneZulage. Its contribution is set to the yearly
            // minimum own contribution, not to a recorded amount.
            if (zr.IstPersonMittelbarZulagenFaehig(EhegatteBzwLebenspartner))
            {
                d2 = new BT_ZulagenRechnerDaten
                {
                    // aus dem Beitrag im Riesterrechner werden bis zur Mindesthöhe der jeweilige Beitrag gefüllt
                    BeitragAnno = BT_ZulagenGroessen.MinEigenBeitrag(BT_ST_Zahlungsweise.Jaehrlich_1),
                    BeitragEnum = BT_BeitragEnum.EigenBeitrag,
                    Beginn = d1.Beginn,
                    ZulagenDaten = new BT_ZulagenDaten { Foerderungsberechtigung = BT_ST_Foerderungsberechtigung.partner },
                    Person = EhegatteBzwLebenspartner,
                };
            }

            // Riester-Grundzulage für Person
            // Riester-Kinderzulage für Person
            // Riester-Erhöhter-Kinderzulage für Person
            // Riester-Kindererziehungszulage für Person
            int jahr = BT_AllgemeineFunktionen.NaechsterMonatsErster().Year;

            var erg = zr.BerechneZulage(d1, d2, jahr);

            // All three terms are yearly values: the own contribution, the customer's basic and
            // child allowances, and the partner's total allowance.
            decimal eigenbeitragMitZulagen = vorhandenerBeitrag + erg.GrundUndKinderZulageKunde(BT_ST_Zahlungsweise.Jaehrlich_1) + erg.GesZulagePartner(BT_ST_Zahlungsweise.Jaehrlich_1);

            // This check comes after the allowance calculation, so BerechneZulage runs even when
            // the result is green.
            if (ampelAlter == BT_Enumerationen.Statusampel.Gruen)
            {
                var he = new BT_Handlungsempfehlung(
                     BT_ST_Versorgungsart.Alter,
              BT_ST_RechtlicheGestaltung.ZulagenRente,
                     "Riester-Rente",
                     besitztProdukt,
                     BT_Enumerationen.Statusampel.Gruen,
                     string.Empty);
                empfehlungen.Add(he);
                return;
            }

            BT_DMErweiterungen.SummeBruttoeinkommen(p, BT_ST_Zahlungsweise.Jaehrlich_1, null, null, null);
            // The gap is monthly, while the limit check below works on yearly amounts. The +1
            // treats sums within one unit of the limit as exhausted: with a limit of 2100, a sum
            // of 2099.50 becomes 2100.50 and counts as green.
            decimal luecke = BT_DMErweiterungenAnalysePartnerDaten.GetVersorgungsLuecke(
                AnalyseDaten,
                BT_ST_Versorgungsart.Alter,
                BT_ST_Zahlungsweise.Monatlich_8);

            // Keine Lücke oder Förderung bereits ausgeschöpft
            if (luecke <= 0 ||
                eigenbeitragMitZulagen + 1 > BT_ZulagenGroessen.GesBeitragFuerMaxSteuer(jahr, BT_ST_Zahlungsweise.Jaehrlich_1, null))
            {
                var he = new BT_Handlungsempfehlung(
                     BT_ST_Versorgungsart.Alter,
                     BT_ST_RechtlicheGestaltung.ZulagenRente,
                     "Riester-Rente",
                     besitztProdukt,
                     BT_Enumerationen.Statusampel.Gruen,
                     string.Empty);
                empfehlungen.Add(he);
                return;
            }

            // Reached only with a positive gap and the subsidy limit not yet reached.
            var he2 = new BT_Handlungsempfehlung(
                BT_ST_Versorgungsart.Alter,
                BT_ST_RechtlicheGestaltung.ZulagenRente,
                "Riester-Rente",
                besitztProdukt,
                BT_Enumerationen.Statusampel.Gelb,
                "Die maximale Förderung ist noch nicht ausgeschöpft.");
            empfehlungen.Add(he2);
            return;
        }

        /// <summary>
        /// Rates the Basis-Rente in a fixed order of checks. A green ampelAlter gives green.
        /// Otherwise a marginal tax rate above 35 without an owned product gives red. An existing
        /// yearly contribution more than 100 below the maximum contribution without partner gives
        /// yellow. Anything else is green, flagged as owned.
        /// </summary>
        private void StatusAmpelBasisRente(ICollection<BT_Handlungsempfehlung> empfehlungen, BT_Enumerationen.Statusampel? ampelAlter)
        {
            var kart = BT_ST_Versorgungsart.Alter;
            var rgest = BT_ST_RechtlicheGestaltung.BasisRente;

            BT_Person p = KundeAlsPerson;
            BT_AnalysePartnerDaten AnalyseDaten = p.GetAnalysePartnerDaten();
            var rechner = new BT_SteuerRechner(Daten);
            // The rate comes from CalcGrenzSteuerSatz(1000) and is compared with 35 further down.
            decimal steuerSatzBei1000Euro = rechner.CalcGrenzSteuerSatz(1000);
            decimal vorhandeneVersorgung = AnalyseDaten
                .GetMonatlicheVersorgung(BT_ST_Versorgungsart.Alter, BT_ST_RechtlicheGestaltung.BasisRente);
            decimal vorhandenerBeitrag = AnalyseDaten.GetJaehrlicherGesBeitrag(BT_ST_RechtlicheGestaltung.BasisRente);
            // The limit is taken for the current calendar year, unlike the Riester year, which
            // follows the next first of the month.
            decimal beitragsgroesseOhnePartner = rechner
                .MaxBasisBeitragOhnePartner(BT_ST_Zahlungsweise.Jaehrlich_1, DateTime.Today.Year);

            bool besitztProdukt = AnalyseDaten.BestehenderVertrag.OfType<BT_LebenVertrag>()
                .Any(_lVtrg => _lVtrg.Produktattribut.Contains(BT_ST_Produktattribut.Basisrente_21));

            // A recorded monthly Basis-Rente provision also counts as ownership, even without a
            // contract carrying the product attribute.
            if (vorhandeneVersorgung > 0)
            {
                besitztProdukt = true;
            }

            // Gibt es eine Lücke?
            if (ampelAlter == BT_Enumerationen.Statusampel.Gruen)
            {
                var he = new BT_Handlungsempfehlung(
                    kart,
                    rgest,
                    "Rürup-Rente",
                    besitztProdukt,
                    BT_Enumerationen.Statusampel.Gruen,
                    string.Empty);
                empfehlungen.Add(he);
                return;
            }

            // Strictly greater, so a rate of exactly 35 does not trigger red. Customers who
            // already own the product skip this branch whatever their rate.
            if (steuerSatzBei1000Euro > 35 && !besitztProdukt)
            {
                var he = new BT_Handlungsempfehlung(
                    kart,
                    rgest,
                    "Rürup-Rente",
                    false,
                    BT_Enumerationen.Statusampel.Rot,
                    "Es besteht eine Versorgungslücke");
                empfehlungen.Add(he);
                return;
            }

            // Example: with a maximum of 20000, a contribution of 19950 gives 20050, which is not
            // below the maximum, so the result is green. A contribution of 19800 gives 19900 and
            // is yellow.
            if (vorhandenerBeitrag + 100 < beitragsgroesseOhnePartner)
            {
                var he = new BT_Handlungsempfehlung(
                    kart,
                    rgest,
                    "Rürup-Rente",
                    besitztProdukt,
                    BT_Enumerationen.Statusampel.Gelb,
                    "Es besteht eine Versorgungslücke");
                empfehlungen.Add(he);
                return;
            }

            // Reached only when the contribution is within 100 of the maximum or above it.
            var he3 = new BT_Handlungsempfehlung(
                kart,
                rgest,
                "Rürup-Rente",
                true,
                BT_Enumerationen.Statusampel.Gruen,
                string.Empty);
            empfehlungen.Add(he3);
        }

        private void StatusAmpelBav(ICollection<BT_Handlungsempfehlung> empfehlungen, BT_Enumerationen.Statusampel? ampelAlter)
        {
            // in dem OD wird dieses Produkt noch nicht vollständig genutzt. Beschränkung auf die Faktenfinderphase
            var kart = BT_ST_Versorgungsart.Alter;
            // The value is used as it stands for every recommendation of this method.
            var rgest = BT_ST_RechtlicheGestaltung.BetrieblicheAltersvorsorgeNachARTIKEl;

            BT_Person p = KundeAlsPerson;
            BT_AnalysePartnerDaten AnalyseDaten = p.GetAnalysePartnerDaten();

            // The monthly bAV provision matters only for the zero test that decides red.
            decimal vorhandeneVersorgung = AnalyseDaten.GetMonatlicheBavVersorgung(kart);
            decimal vorhandenerEigenBeitragAnno, vorhandenerArbeitgeberBeitragAnno, vorhandenerSonstBeitragAnno;
            var bestlebVtgs = AnalyseDaten.GetBestehenderLebenVertrag();
            // The three yearly amounts, own, employer and other contributions, are filled through
            // out parameters from the existing life contracts. They are used only for the
            // maximum-contribution check.
            BerechneBeitraegeBav(bestlebVtgs, out vorhandenerEigenBeitragAnno, out vorhandenerArbeitgeberBeitragAnno, out vorhandenerSonstBeitragAnno);

            bool besitztProdukt = AnalyseDaten.AbfrageBestehendeBavVertraege().Any();

            bool istOeD = p.IstOeffentlicherDienst();
            // Public-service customers without an existing bAV contract get no recommendation from
            // this method at all.
            if (istOeD && !besitztProdukt)
            {
                return;
            }

            // Valide Deckungssumme bereits bemerkt (grün)?
            if (ampelAlter == BT_Enumerationen.Statusampel.Gruen ||
                IstMaxBavBeitragErreicht(vorhandenerEigenBeitragAnno, vorhandenerArbeitgeberBeitragAnno, vorhandenerSonstBeitragAnno))
            {
                var he = new BT_Handlungsempfehlung(
                 kart,
                 rgest,
                 "Betriebliche Altersversorgung",
                 besitztProdukt,
                 BT_Enumerationen.Statusampel.Gruen,
                 string.Empty);
                empfehlungen.Add(he);
                return;
            }

            // Only an exact zero provision is red. Any positive provision that is still below the
            // maximum leads to the yellow result below.
            if (vorhandeneVersorgung == 0)
            {
                var he = new BT_Handlungsempfehlung(
                         kart,
                         rgest,
                         "Betriebliche Altersversorgung",
                         besitztProdukt,
                         BT_Enumerationen.Statusampel.Rot,
                         string.Empty);
                empfehlungen.Add(he);
                return;
            }

            var he1 = new BT_Handlungsempfehlung(
                            kart,
                            rgest,
                            "Betriebliche Altersversorgung",
                            true,
                            BT_Enumerationen.Statusampel.Gelb,
                            "Die maximale Förderung ist noch nicht ausgeschöpft.");
            empfehlungen.Add(he1);
        }

        /// <summary>
        /// Rates disability income protection by comparing the net disability provision with
        /// monthly net income. When there is no net provision, or the gross provision equals the
        /// statutory share, the birth-date rule decides between yellow and red. Otherwise the
        /// result is yellow below income and green at or above it. Every call adds exactly one
        /// recommendation.
        /// </summary>
        private void StatusAmpelBerufsunfaehigkeit(ICollection<BT_Handlungsempfehlung> empfehlungen)
        {
            BT_ST_Versorgungsart kart = BT_ST_Versorgungsart.Berufsunfaehigkeit;

            BT_Person p = KundeAlsPerson;
            BT_AnalysePartnerDaten AnalyseDaten = p.GetAnalysePartnerDaten();

            decimal nettoeinkommen = p.SummeNettoeinkommen(BT_ST_Zahlungsweise.Monatlich_8);

            decimal nettoVersorgung = AnalyseDaten.GetNettoVersorgungsSumme(kart);

            decimal bruttoVersorgung = AnalyseDaten.GetBruttoVersorgungsSumme(kart);

            BT_GesetzlicherVersorgungsbaustein gvb = AnalyseDaten.GetGesetzlicheVersorgung(kart);
            // Without a statutory module the share is 0, so a gross provision of 0 would also
            // match the equality test below.
            decimal vorhandenerGesEinkommensAnteil = gvb?.Wert ?? 0;

            // Geburtsdatum bis einschließlich 01.01.1961
            bool istBuRenteFaehig = p.Geburtsdatum_DateTime.HasValue && p.Geburtsdatum_DateTime.Value.Date <= new DateTime(1961, 1, 1);

            // Civil servants get the label "Dienstunfähigkeit", everyone else
            // "Einkommenssicherung".
            string umfang = p.IstBeamter() ? "Dienstunfähigkeit" : "Einkommenssicherung";

            // Alter des Kunden zum nächsten Monatsersten
            var kundenAlter = p.Geburtsdatum_DateTime.HasValue ? 
                BT_AllgemeineFunktionen.Lebensalter(p.Geburtsdatum_DateTime.Value, BT_AllgemeineFunktionen.NaechsterMonatsErster()) : -1;

            bool besitztProdukt = AnalyseDaten.BestehenderVertrag.OfType<BT_BuVertrag>().Any();

            // Either condition means nothing beyond the statutory share covers disability.
            // Example: gross 800 with a statutory share of 800 lands here even though net
            // provision is positive.
            if (nettoVersorgung == 0 || bruttoVersorgung == vorhandenerGesEinkommensAnteil)
            {
                // BU-fähig?
                if (istBuRenteFaehig)
                {
                    var he = new BT_Handlungsempfehlung(
                     kart,
                     default(BT_ST_RechtlicheGestaltung?),
                     umfang,
                     besitztProdukt,
                     BT_Enumerationen.Statusampel.Gelb,
                     "Es besteht eine Versorgungslücke");
                    empfehlungen.Add(he);
                    return;
                }

                var heOhne = new BT_Handlungsempfehlung(
                 kart,
                 default(BT_ST_RechtlicheGestaltung?),
                 umfang,
                 besitztProdukt,
                 BT_Enumerationen.Statusampel.Rot,
                 string.Empty);
                empfehlungen.Add(heOhne);
                return;
            }

            // Einkommenssicherung?
            if (nettoVersorgung < nettoeinkommen)
            {
                var he = new BT_Handlungsempfehlung(
                              kart,
                              default(BT_ST_RechtlicheGestaltung?),
                              umfang,
                               besitztProdukt,
                               BT_Enumerationen.Statusampel.Gelb,
                               "Es besteht eine Versorgungslücke");
                empfehlungen.Add(he);
                return;
            }

            // Volle Versorgung
            if (nettoVersorgung >= nettoeinkommen)
            {
                var he = new BT_Handlungsempfehlung(
                    kart,
                    default(BT_ST_RechtlicheGestaltung?),
                    umfang,
                    besitztProdukt,
                    BT_Enumerationen.Statusampel.Gruen,
                    string.Empty);
                empfehlungen.Add(he);
                return;
            }
        }
    }
}
