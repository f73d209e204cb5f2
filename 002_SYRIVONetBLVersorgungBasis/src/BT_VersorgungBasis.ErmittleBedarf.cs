/*
 * Builds traffic-light status entries (BT_Handlungsempfehlung) for the customer's insurance needs,
 * grouped into areas: mobility and all-round protection, livelihood protection, household and
 * property, and future provision. Each public ErmittleBedarf method creates a fresh list, calls a
 * fixed sequence of helpers that append entries to it, and returns the list, so the call order
 * sets the order of entries. The helpers read shared state from AnalysePartnerDatenKunde,
 * AnalyseDaten, Analyse and KundeAlsPerson. The private predicates and the BAV contribution
 * summing near the end hold the rules that decide which case applies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Kranken;
using SYRIVO.Net.DM.Zendelio.Leben;

namespace SYRIVO.Net.BL.VersorgungBasis
{
    /// <summary>
    /// Klasse zum Ermitteln der Statusampeln für den Kundenwunschbedarf
    /// </summary>
    public partial class BT_VersorgungBasis : BT_Basis
    {
        #region Ermittlung Bedarf Absicherung

        /// <summary>
        /// The cases are tested in order, and the first match adds exactly one entry. An owner with
        /// no contracts gets red, not covered. An owner with any contract lacking Elementar gets
        /// yellow. An owner whose contracts all have Elementar gets green. A non-owner with
        /// contracts gets green. A non-owner without contracts gets no entry.
        /// </summary>
        private void AddStatusampelWohngebaeude(ICollection<BT_Handlungsempfehlung> handlungsEmpfehlungen)
        {
            List<BT_WohngebaeudeVertrag> wohngebaeudeVertraege = AnalysePartnerDatenKunde.GetWohngebaeudeVertraege();
            // HatEigentum is evaluated up to three times in this method, and each call queries
            // Analyse again.
            if (HatEigentum() && !wohngebaeudeVertraege.Any())
            {
                BT_Handlungsempfehlung handlungsempfehlung = new BT_Handlungsempfehlung(
                    BT_ST_RisikoSparte.Wohngebaeude,
                    "Wohngebäude",
                    false,
                    BT_Enumerationen.Statusampel.Rot,
                    String.Empty);
                handlungsEmpfehlungen.Add(handlungsempfehlung);
                return;
            }
            if (HatEigentum())
            {
                // A null Elementar counts as missing. Example: an owner with two contracts, one
                // Elementar true and one null, gets yellow, because this check runs before the
                // green one.
                if (wohngebaeudeVertraege.Any(x => (x.Elementar == null || x.Elementar == false)))
                {
                    BT_Handlungsempfehlung handlungsempfehlung = new BT_Handlungsempfehlung(
                        BT_ST_RisikoSparte.Wohngebaeude,
                        "Wohngebäude",
                        true,
                        BT_Enumerationen.Statusampel.Gelb,
                        String.Empty);
                    handlungsEmpfehlungen.Add(handlungsempfehlung);
                    return;
                }
            }
            if (HatEigentum())
            {
                // This is reached only when the owner has contracts and every one has Elementar
                // true, so the condition always holds here.
                if (wohngebaeudeVertraege.Any(x => x.Elementar == true))
                {
                    BT_Handlungsempfehlung handlungsempfehlung = new BT_Handlungsempfehlung(
                        BT_ST_RisikoSparte.Wohngebaeude,
                        "Wohngebäude",
                        true,
                        BT_Enumerationen.Statusampel.Gruen,
                        String.Empty);
                    handlungsEmpfehlungen.Add(handlungsempfehlung);
                    return;
                }
            }
            // Owners always return in one of the three branches above, so only non-owners reach
            // this check.
            if (wohngebaeudeVertraege.Any())
            {
                BT_Handlungsempfehlung handlungsempfehlung = new BT_Handlungsempfehlung(
                        BT_ST_RisikoSparte.Wohngebaeude,
                        "Wohngebäude",
                        true,
                        BT_Enumerationen.Statusampel.Gruen,
                        String.Empty);
                handlungsEmpfehlungen.Add(handlungsempfehlung);
            }
        }

        /// <summary>
        /// Only the rented-property flag decides whether an entry is made; without it, no entry is
        /// added even if glass contracts exist.
        /// </summary>
        private void AddStatusampelGebaeudeGlas(ICollection<BT_Handlungsempfehlung> handlungsEmpfehlungen)
        {
            List<BT_KompositVertrag> gebaeudeGlasVertraege = AnalysePartnerDatenKunde.GetKompositVertraege(BT_ST_RisikoSparte.GebaeudeGlas);
            // A null Eigentum, or a flag that is null or false, both count as no rented property.
            bool vermieteteImmobilieVorhanden = AnalyseDaten.Eigentum != null && (AnalyseDaten.Eigentum.VermieteteImmobilieVorhanden) == true;
            // A missing glass contract for a rented property gives yellow, not red.
            if (vermieteteImmobilieVorhanden && !gebaeudeGlasVertraege.Any())
            {
                BT_Handlungsempfehlung handlungsempfehlung = new BT_Handlungsempfehlung(
                    BT_ST_RisikoSparte.GebaeudeGlas,
                    "Gebäude-Glas",
                    false,
                    BT_Enumerationen.Statusampel.Gelb,
                    String.Empty);
                handlungsEmpfehlungen.Add(handlungsempfehlung);
                return;
            }

            if (vermieteteImmobilieVorhanden && gebaeudeGlasVertraege.Any())
            {
                BT_Handlungsempfehlung handlungsempfehlung = new BT_Handlungsempfehlung(
                    BT_ST_RisikoSparte.GebaeudeGlas,
                    "Gebäude-Glas",
                    true,
                    BT_Enumerationen.Statusampel.Gruen,
                    String.Empty);
                handlungsEmpfehlungen.Add(handlungsempfehlung);
            }
        }

        /// <summary>
        /// Adds a green entry, labelled with the given sparte text, only when at least one
        /// composite contract exists for the given line. It adds nothing otherwise, so a missing
        /// contract never produces a red or yellow entry. ErmittleBedarfHabUndGut calls it for
        /// luggage, jewellery and fur, and musical instruments.
        /// </summary>
        private void AddStatusampelHaftpflichversicherung(ICollection<BT_Handlungsempfehlung> handlungsEmpfehlungen, BT_ST_RisikoSparte risikosparte, string sparte)
        {
            if (AnalysePartnerDatenKunde.GetKompositVertraege(risikosparte).Any())
            {
                BT_Handlungsempfehlung handlungsempfehlung = new BT_Handlungsempfehlung(
                    risikosparte,
                    sparte,
                    true,
                    BT_Enumerationen.Statusampel.Gruen,
                    String.Empty);
                handlungsEmpfehlungen.Add(handlungsempfehlung);
            }
        }

        #endregion Ermittlung Bedarf Absicherung

        #region Ermittlung Bausteine

        #region Ermittlung Bedarf Rundumschutz (RuS)

        /// <summary>
        /// Statusampeln für Rundumschutz Mobil ermitteln
        /// </summary>
        /// <returns>Statusampeln für Rundumschutz Mobil</returns>
        public List<BT_Handlungsempfehlung> ErmittleBedarfRundumSchutzMobil()
        {
            List<BT_Handlungsempfehlung> handlungsempfehlungen = new List<BT_Handlungsempfehlung>();
            // When no partner data is loaded, the method returns an empty list and none of the
            // helpers run.
            if (AnalysePartnerDatenKunde != null)
            {
                AddStatusampelKfz(handlungsempfehlungen);
                AddStatusampelMoped(handlungsempfehlungen);
                AddStatusampelMotorrad(handlungsempfehlungen);
                AddStatusampelOldtimer(handlungsempfehlungen);
                AddStatusampelUnfallKapital(handlungsempfehlungen);
                AddStatusampelUnfallRente(handlungsempfehlungen);
                AddStatusampelAssistance(handlungsempfehlungen);
                AddStatusampelPrivatRechtsschutz(handlungsempfehlungen);
                AddStatusampelBerufRechtsschutz(handlungsempfehlungen);
                AddStatusampelVerkehrRechtsschutz(handlungsempfehlungen);
                AddStatusampelGrundstueckMietRechtsschutz(handlungsempfehlungen);
                AddStatusampelStrafrechtsschutz(handlungsempfehlungen);
            }
            return handlungsempfehlungen;
        }

        #endregion Ermittlung Bedarf Rundumschutz (RuS)

        #region Ermittlung Bedarf Existenzsicherung

        /// <summary>
        /// Statusampeln für Existenzsicherung ermitteln
        /// </summary>
        /// <returns>Statusampeln für Existenzsicherung</returns>
        public List<BT_Handlungsempfehlung> ErmittleBedarfExistenzsicherheit()
        {
            // Liability checks come first, then the hospital daily allowance, disability, sick pay
            // and death benefit checks, in this fixed order.
            List<BT_Handlungsempfehlung> handlungsEmpfehlungen = new List<BT_Handlungsempfehlung>();
            AddStatusampelPrivathaftpflicht(handlungsEmpfehlungen);
            AddStatusampelHausUndGrundbesitzer(handlungsEmpfehlungen);
            AddStatusampelGewaesserschaden(handlungsEmpfehlungen);
            AddStatusampelBauherren(handlungsEmpfehlungen);
            AddStatusampelDiensthaftpflicht(handlungsEmpfehlungen);
            AddStatusampelVermoegensschadenhaftpflicht(handlungsEmpfehlungen);
            AddStatusampelHundehalter(handlungsEmpfehlungen);
            AddStatusampelPferdehalter(handlungsEmpfehlungen);
            AddStatusampelJagdhaftpflicht(handlungsEmpfehlungen);
            AddStatusampelWassersportHaftpflicht(handlungsEmpfehlungen);

            // pkvsonstigen stays empty for a civil servant. The sick-pay check below then receives
            // an empty list of other private health contracts.
            List<BT_PkvVertrag> pkvsonstigen = new List<BT_PkvVertrag>();

            // For non-civil servants, the list collects existing private health contracts of type
            // PKV_sonstige or FreieHeilfuersorge, and only these customers get the hospital daily
            // allowance check.
            if (!KundeAlsPerson.IstBeamter())
            {
                pkvsonstigen.AddRange(
                    AnalysePartnerDatenKunde.BestehendePrivateKrankenVertraege()
                        .Where(x => (x.ArtID == BT_ST_KVVersicherungart.PKV_sonstige) ||
                                    (x.ArtID == BT_ST_KVVersicherungart.FreieHeilfuersorge)));

                AddStatusampelPkvZusatz(handlungsEmpfehlungen,
                    pkvsonstigen,
                    BT_ST_KVZusatzProduktattribut.Krankenhaustagegeld_Branchenfremd);
            }

            StatusAmpelBerufsunfaehigkeit(handlungsEmpfehlungen);
            // This runs for every customer and reuses pkvsonstigen as filled above, so it must
            // stay after that block.
            AddStatusampelPkvZusatz(handlungsEmpfehlungen,
                pkvsonstigen,
                BT_ST_KVZusatzProduktattribut.Krankentagegeld);

            // The death benefit entry is only considered when HatHinterbliebene finds dependants.
            if (HatHinterbliebene(KundeAlsPerson))
            {
                AddStatusampelTodesfallleistung(handlungsEmpfehlungen);
            }

            return handlungsEmpfehlungen;
        }

        #endregion Ermittlung Bedarf Existenzsicherung

        #region Ermittlung Bedarf Hab und Gut

        /// <summary>
        /// Statusampeln für Hab und Gut ermitteln
        /// </summary>
        /// <returns>Statusampeln für Hab und Gut</returns>
        public List<BT_Handlungsempfehlung> ErmittleBedarfHabUndGut()
        {
            List<BT_Handlungsempfehlung> handlungsempfehlungen = new List<BT_Handlungsempfehlung>();
            // Each call appends to the same list; the three generic calls below reuse one helper
            // with a different line and label.
            AddStatusampelHausrat(handlungsempfehlungen);
            AddStatusampelHaushaltGlas(handlungsempfehlungen);
            AddStatusampelWohngebaeude(handlungsempfehlungen);
            AddStatusampelGebaeudeGlas(handlungsempfehlungen);
            AddStatusampelFeuerversicherung(handlungsempfehlungen);
            AddStatusampelBauleistung(handlungsempfehlungen);
            AddStatusampelHaftpflichversicherung(handlungsempfehlungen, BT_ST_RisikoSparte.Reisegepaeck, "Reisegepäck");
            AddStatusampelHaftpflichversicherung(handlungsempfehlungen, BT_ST_RisikoSparte.SchmuckPelz, "Schmuck und Pelz");
            AddStatusampelHaftpflichversicherung(handlungsempfehlungen, BT_ST_RisikoSparte.Musikinstrumente, "Musikinstrumente");
            AddStatusampelPferdetransport(handlungsempfehlungen);
            AddStatusampelWassersportKasko(handlungsempfehlungen);
            return handlungsempfehlungen;
        }

        #endregion Ermittlung Bedarf Hab und Gut

        #region Ermittlung Bedarf Zukunftssicherung

        /// <summary>
        /// Statusampeln für Zukunftssicherung ermitteln
        /// </summary>
        /// <returns>Statusampeln für Zukunftssicherung</returns>
        public List<BT_Handlungsempfehlung> ErmittleBedarfZukunftssicherheit()
        {
            List<BT_Handlungsempfehlung> handlungsempfehlungen = new List<BT_Handlungsempfehlung>();
            // StatusAmpelAlter must run first, because the ampel it returns is passed into the
            // BAV, Riester and base pension checks. The health entries are appended last.
            BT_Enumerationen.Statusampel ampelAlter = StatusAmpelAlter(handlungsempfehlungen);
            StatusAmpelBav(handlungsempfehlungen, ampelAlter);
            StatusAmpelRenteKapital(handlungsempfehlungen);
            StatusAmpelRiester(handlungsempfehlungen, ampelAlter);
            StatusAmpelBasisRente(handlungsempfehlungen, ampelAlter);
            handlungsempfehlungen.AddRange(StatusampelnGesundheit());
            return handlungsempfehlungen;
        }

        #endregion Ermittlung Bedarf Zukunftssicherung

        #endregion Ermittlung Bausteine

        #region Sonstige Hilfsfunktionen

        /// <summary>
        /// Returns true when the current home is not a rented flat and is self-used, or when any
        /// rented property is recorded. Example: a customer living in a rented flat who owns one
        /// rented-out property gets true through the second check.
        /// </summary>
        private bool HatEigentum()
        {
            // A null housing situation skips the first check and leaves the result to the
            // rented-property query.
            BT_Immobilie wohnsituation = Analyse.GetWohnsituation();
            if (wohnsituation != null)
            {
                if (wohnsituation.Immobilientyp != BT_ST_Immobilientyp.ID_0_Mietwohnung
                    && wohnsituation.Eigentum == BT_ST_Gebaeudeeigentum.ID_0_Selbstgenutzt)
                {
                    return true;
                }
            }
            if (Analyse.AbfrageVermieteteImmobilien().Any())
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns false only when the marital status is widowed, single or married and the count
        /// of tax-relevant children is zero or less. Any other status, or at least one child, gives
        /// true. Example: married with no children gives false; married with one child gives true.
        /// </summary>
        private bool HatHinterbliebene(BT_Person kunde)
        {
            if ((kunde.Familienstand == BT_ST_Familienstand.Verwitwet_4
                        || kunde.Familienstand == BT_ST_Familienstand.Ledig_1
                        || kunde.Familienstand == BT_ST_Familienstand.Verheiratet_2)
                        && AnzahlSteuerlicheKinderKunde() <= 0
                )
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns true for a company pension through direct insurance, pension fund or pension
        /// fund institution (Direktversicherung, Pensionsfonds, Pensionskasse). A contract without
        /// BAV data gives false.
        /// </summary>
        private bool IstDvPkPf(BT_LebenVertrag lebenVertrag)
        {
            if (lebenVertrag.BAV != null &&
                (lebenVertrag.BAV.Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Direktversicherung ||
                 lebenVertrag.BAV.Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Pensionsfonds ||
                 lebenVertrag.BAV.Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Pensionskasse))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns true for support fund or direct pension promise (Unterstuetzungskasse,
        /// Pensionszusage). A contract without BAV data gives false.
        /// </summary>
        private bool IstUkPz(BT_LebenVertrag lebenVertrag)
        {
            if (lebenVertrag.BAV != null &&
                (lebenVertrag.BAV.Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Unterstuetzungskasse ||
                 lebenVertrag.BAV.Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Pensionszusage))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Sums annual company pension contributions into three totals, which start at zero. The
        /// paragraph 40b attribute is checked first, so such a contract counts only there, whatever
        /// its Durchfuehrungsweg. Each contract adds to at most one total, and contracts matching
        /// no branch are ignored.
        /// </summary>
        private void BerechneBeitraegeBav(List<BT_LebenVertrag> lebenVertraege, out decimal beitragDvPkPfAnno, out decimal beitragUkPzAnno, out decimal beitrag40bAnno)
        {
            beitragDvPkPfAnno = 0;
            beitragUkPzAnno = 0;
            beitrag40bAnno = 0;
            foreach (BT_LebenVertrag lebenVertrag in lebenVertraege)
            {
                if (lebenVertrag.FirmenProduktAttribut.Contains(BT_ST_FirmenProduktAttribut.Paragraph_40b))
                {
                    // When the total contribution is zero, it falls back to employee plus employer
                    // contributions.
                    decimal beitrag40b = lebenVertrag.GetBeitragAnno(BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01);
                    if (beitrag40b == 0)
                    {
                        beitrag40b = lebenVertrag.GetBeitragAnno(BT_EnumBeitragErweitert.Arbeitnehmerbeitrag) + lebenVertrag.GetBeitragAnno(BT_EnumBeitragErweitert.Arbeitgeberbeitrag);
                    }
                    beitrag40bAnno += beitrag40b;
                }
                else if (IstDvPkPf(lebenVertrag))
                {
                    decimal beitragDvPkPf = lebenVertrag.GetBeitragAnno(BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01);
                    if (beitragDvPkPf == 0)
                    {
                        // Example: a direct insurance with total 0, employee 600 and employer 240
                        // adds 840 to the DV/PK/PF total.
                        beitragDvPkPf = lebenVertrag.GetBeitragAnno(BT_EnumBeitragErweitert.Arbeitnehmerbeitrag) + lebenVertrag.GetBeitragAnno(BT_EnumBeitragErweitert.Arbeitgeberbeitrag);
                    }
                    beitragDvPkPfAnno += beitragDvPkPf;
                }
                else if (IstUkPz(lebenVertrag))
                {
                    decimal beitragUkPz = lebenVertrag.GetBeitragAnno(BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01);
                    if (beitragUkPz == 0)
                    {
                        // Unlike the other two branches, the fallback here uses only the employee
                        // contribution.
                        beitragUkPz = lebenVertrag.GetBeitragAnno(BT_EnumBeitragErweitert.Arbeitnehmerbeitrag);
                    }
                    beitragUkPzAnno += beitragUkPz;
                }
            }
        }

        /// <summary>
        /// Returns true only when all three totals reach their limits. One total below its limit
        /// gives false. Limits are fetched for the first of next month with monthly payment; the
        /// 40b limit takes only the payment mode.
        /// </summary>
        private bool IstMaxBavBeitragErreicht(decimal beitragDvPkPfAnno, decimal beitragUkPzAnno, decimal beitrag40bAnno)
        {
            if ((beitragDvPkPfAnno >= SYRIVO.Net.BL.SteuerRechner.BT_Steuergroessen.MaxBavBeitrag(
                BT_AllgemeineFunktionen.NaechsterMonatsErster(), BT_ST_Zahlungsweise.Monatlich_8)) &&
                (beitragUkPzAnno >= SYRIVO.Net.BL.SteuerRechner.BT_Steuergroessen.MaxBavBeitrag(
                BT_AllgemeineFunktionen.NaechsterMonatsErster(), BT_ST_Zahlungsweise.Monatlich_8)) &&
                (beitrag40bAnno >= SYRIVO.Net.BL.SteuerRechner.BT_Steuergroessen.MaxBeitrag40b(
                BT_ST_Zahlungsweise.Monatlich_8)))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns true only when the current home is not a rented flat, has one of the three
        /// listed ownership types, and has an oil tank flagged true. A null housing situation or a
        /// null tank flag gives false. Rented-out properties are not considered.
        /// </summary>
        private bool BenoetigtGewaesserhaftpflicht()
        {
            BT_Immobilie wohnsituation = Analyse.GetWohnsituation();
            if (wohnsituation != null)
            {
                if (wohnsituation.Immobilientyp != BT_ST_Immobilientyp.ID_0_Mietwohnung
                    && (wohnsituation.Eigentum == BT_ST_Gebaeudeeigentum.ID_0_Selbstgenutzt
                        || wohnsituation.Eigentum == BT_ST_Gebaeudeeigentum.TeilEigentum_02
                        || wohnsituation.Eigentum == BT_ST_Gebaeudeeigentum.ZurVermietungBestimmt_und_nicht_eigen_genutzt)
                    && wohnsituation.OeltankVorhanden == true)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns true only when a new build is planned, the planned building exists with a
        /// Baujahr, and 1 January of that year lies before now plus one year. Example: a Baujahr of
        /// next year gives true after 1 January of the current year, a Baujahr two years ahead
        /// gives false, and a Baujahr in the past gives true.
        /// </summary>
        private bool BenoetigtNeubauversicherungen()
        {
            BT_AnalyseDaten analyseDaten = AnalyseDaten;
            if (analyseDaten.Eigentum != null && analyseDaten.Eigentum.NeubauGeplant == true)
            {
                BT_Immobilie geplanterNeubau = Analyse.GetGeplanterNeubau();
                if (geplanterNeubau != null)
                {
                    if (geplanterNeubau.Baujahr.HasValue)
                    {
                        // The comparison uses local DateTime.Now, so the result can change with
                        // the day the analysis runs.
                        DateTime geplantesBaujahr = new DateTime((int)geplanterNeubau.Baujahr, 1, 1);
                        DateTime idealeBautermin = DateTime.Now.AddYears(1);
                        return DateTime.Compare(geplantesBaujahr, idealeBautermin) < 0;
                    }
                }
            }
            return false;
        }

        #endregion Sonstige Hilfsfunktionen

        #region Methoden die nicht implementiert sind

        /// <summary>
        /// Statusampeln für verschiedene Bedarfe Absicherung ermitteln
        /// </summary>
        /// <returns>Statusampeln Absicherung</returns>
        public List<BT_Handlungsempfehlung> Statusampeln()
        {
            // Returns a new empty list on every call, so callers receive no entries.
            return new List<BT_Handlungsempfehlung>();
        }

        /// <summary>
        /// Bedarf Risiko ermitteln
        /// Methode nicht implementiert
        /// </summary>
        /// <returns>Statusampeln für Risiko</returns>
        public List<BT_Handlungsempfehlung> ErmittleKundenBedarfRisiko()
        {
            // Returns a new empty list on every call.
            return new List<BT_Handlungsempfehlung>();
        }

        /// <summary>
        /// Bedarf Unfall ermitteln
        /// Methode nicht implementiert
        /// </summary>
        /// <returns>Statusampeln für Unfall</returns>
        public List<BT_Handlungsempfehlung> ErmittleKundenBedarfUnfall()
        {
            // Returns a new empty list on every call.
            return new List<BT_Handlungsempfehlung>();
        }

        /// <summary>
        /// Bedarf Rechtsschutz ermitteln
        /// Methode nicht implementiert
        /// </summary>
        /// <returns>Statusampeln für Rechtsschutz</returns>
        public List<BT_Handlungsempfehlung> ErmittleKundenBedarfRechtsschutz()
        {
            // Returns a new empty list on every call.
            return new List<BT_Handlungsempfehlung>();
        }

        #endregion Methoden die nicht implementiert sind
    }
}
