/*
 * Writes values from a tree of entry fields (BT_ErfassungsfeldInfo, keyed by Schluessel, with
 * children in KindInfos) into the calculator's data objects, and reads some of them back.
 * SetWertEinstellungen walks a tab's children and dispatches by key. Program settings go down
 * through nested expanders to SetWertProgrammeinstellungen. Tariff-selection, HGB and
 * tariff-optimisation groups go to VoreinstellungsBl, and a nested "GruppeVoreinstellungen" group
 * is handled recursively. The tariff setters change the BT_TarifOptimierung returned by
 * GetTarifOptimierung; its TarifAuswahl list treats a stored bisex ID as also standing for its
 * unisex partner, and GetWertEfiTarifauswahl reads the list back by the same rule.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.BAV;
using SYRIVO.Net.BL.BAV.Datenklassen;
using SYRIVO.Net.BL.Basis.Auswahllisten;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.BavOF.Auswahllisten;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.LebenBasis.Auswahllisten;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.LebenOF;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

namespace SYRIVO.Net.BL.BavOF.Rechner
{
    public partial class BT_PensionszusageRechner : BT_PensionszusageBasisOF
    {
        /// <summary>
        /// Walks only the direct children of efiTab; deeper levels are reached through the called
        /// handlers or the recursive call for "GruppeVoreinstellungen". Children with unknown keys
        /// are ignored, and an empty KindInfos leaves all state untouched.
        /// </summary>
        private void SetWertEinstellungen(BT_ErfassungsfeldInfo efiTab)
        {
            foreach (BT_ErfassungsfeldInfo efiExpander in efiTab.KindInfos)
            {
                switch (efiExpander.Schluessel)
                {
                    case "nld_varx1":
                        SetWertExpanderBenutzersteuerung(efiExpander);
                        break;
                    case "GruppeVoreinstellungen":
                        // Recursion: the nested group is treated like a tab, so its own children
                        // are dispatched by this same switch.
                        SetWertEinstellungen(efiExpander);
                        break;
                    case "GruppeTopTarifauswahl":
                        // These three groups are handed to VoreinstellungsBl rather than to the
                        // methods of this class.
                        VoreinstellungsBl.SetWertExpanderTarifauswahl(efiExpander);
                        break;
                    case "GruppeHgbParameter":
                        VoreinstellungsBl.SetWertGruppeHgbParameter(efiExpander);
                        break;
                    case "GruppeTopVoreinstellung":
                        VoreinstellungsBl.SetWertExpanderTarifoptimierungEinstellung(efiExpander);
                        break;
                }
            }
        }

        /// <summary>
        /// Only the "GruppeProgrammeinstellungen" child is handled. Its fields go one by one to
        /// SetWertEfiProgrammeinstellungen, which reacts only to
        /// "BeratungsbogenVoreinstellungTabAllgemein".
        /// </summary>
        private void SetWertExpanderBenutzersteuerung(BT_ErfassungsfeldInfo expander)
        {
            foreach (BT_ErfassungsfeldInfo efi in expander.KindInfos)
            {
                switch (efi.Schluessel)
                {
                    case "GruppeProgrammeinstellungen":
                        SetWertExpanderProgrammeinstellungen(efi);
                        break;
                }
            }
        }

        private void SetWertExpanderProgrammeinstellungen(BT_ErfassungsfeldInfo efiExpander)
        {
            foreach (BT_ErfassungsfeldInfo efi in efiExpander.KindInfos)
            {
                SetWertEfiProgrammeinstellungen(efi);
            }
        }

        private void SetWertEfiProgrammeinstellungen(BT_ErfassungsfeldInfo efi)
        {
            switch (efi.Schluessel)
            {
                case "BeratungsbogenVoreinstellungTabAllgemein":
                    SetWertProgrammeinstellungen(efi);
                    break;
            }
        }

        /// <summary>
        /// Applies SetWertEfiTarifauswahl to each child of the expander.
        /// </summary>
        private void SetWertExpanderTarifauswahl(BT_ErfassungsfeldInfo efiExpander)
        {
            foreach (BT_ErfassungsfeldInfo efi in efiExpander.KindInfos)
            {
                SetWertEfiTarifauswahl(efi);
            }
        }

        /// <summary>
        /// Syncs tariff checkboxes into TarifAuswahl. Only the children of fields keyed
        /// "alleAuswaehlen" are read. Each grandchild's key is a tariff ID, and its bool value says
        /// whether that tariff is selected. A null value counts as unchecked and leads to removal.
        /// </summary>
        private void SetWertEfiTarifauswahl(BT_ErfassungsfeldInfo efi)
        {
            BT_RueckdeckungsartInfo rdaInfo = BT_RueckdeckungsartInfo.Create(BavProdukt());
            // GetTarifOptimierung receives true when the product has no Rueckdeckungsart info or
            // its key equals the Tarifoptimierung key; otherwise it receives false.
            BT_TarifOptimierung econZ = GetTarifOptimierung(rdaInfo == null || rdaInfo.Schluessel == BT_RueckdeckungsartInfo.Tarifoptimierung.Schluessel);
            // Pairs of bisex and unisex tariff keys, used so that a stored bisex ID also counts as
            // its unisex tariff being selected.
            List<BT_BisexUnisex> lstBisexUnisex = BT_TarifAuspraegungInfo.BisexUnisexTarife;

            foreach (BT_ErfassungsfeldInfo efiAlleAuswaehlen in efi.KindInfos)
            {
                if (efiAlleAuswaehlen.Schluessel == "alleAuswaehlen")
                {
                    foreach (BT_ErfassungsfeldInfo efiTarif in efiAlleAuswaehlen.KindInfos)
                    {
                        bool? boolWert = efiTarif.WertBool();
                        if (boolWert ?? false)
                        {
                            // Example: with a pair (unisex U, bisex B) and TarifAuswahl holding B,
                            // checking U adds nothing because B already stands for it. With
                            // TarifAuswahl empty, checking U adds an entry with ArtID U. A checked
                            // key already in the list is never added twice.
                            if (!econZ.TarifAuswahl.Any(x => x.ArtID == efiTarif.Schluessel))
                            {
                                BT_BisexUnisex tarifBisexUnisex = lstBisexUnisex.FirstOrDefault(x => x.SchluesselUnisex == efiTarif.Schluessel);
                                if (tarifBisexUnisex == null || !econZ.TarifAuswahl.Any(x => x.ArtID == tarifBisexUnisex.SchluesselBisex)) //dem Bisex den Unisex hinzufügen wenn noch nicht vorhanden
                                {
                                    econZ.TarifAuswahl.Add(new BT_TarifArt {ArtID = efiTarif.Schluessel});
                                }
                            }
                        }
                        else
                        {
                            // On uncheck, the exact ID is looked up first. Only if it is absent is
                            // the bisex partner of a unisex key looked up, so unchecking U in the
                            // example above removes B. At most one entry is removed per field.
                            BT_TarifArt existingElement = econZ.TarifAuswahl.FirstOrDefault(x => x.ArtID == efiTarif.Schluessel);
                            if (existingElement == null)
                            {
                                BT_BisexUnisex tarifBisexUnisex = lstBisexUnisex.FirstOrDefault(x => x.SchluesselUnisex == efiTarif.Schluessel);
                                if (tarifBisexUnisex != null)
                                {
                                    existingElement = econZ.TarifAuswahl.FirstOrDefault(x => x.ArtID == tarifBisexUnisex.SchluesselBisex);
                                }
                            }

                            if (existingElement != null)
                            {
                                econZ.TarifAuswahl.Remove(existingElement);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// GetTarifOptimierung(false) is called once per child field, and its result is passed to
        /// the per-field setter as object.
        /// </summary>
        private void SetWertExpanderTarifoptimierungEinstellung(BT_ErfassungsfeldInfo efiExpander)
        {
            foreach (BT_ErfassungsfeldInfo efi in efiExpander.KindInfos)
            {
                SetWertEfiTarifoptimierungEinstellung(efi, GetTarifOptimierung(false));
            }
        }

        /// <summary>
        /// Writes one optimisation setting into tarifopt by key, and returns without change when
        /// bipro is not a BT_TarifOptimierung. Ueberschuss is created before the deactivation
        /// check, so even a deactivated field leaves a non-null Ueberschuss. The portfolio cases
        /// below rely on this when they access tarifopt.Ueberschuss directly.
        /// </summary>
        private void SetWertEfiTarifoptimierungEinstellung(BT_ErfassungsfeldInfo efi, object bipro)
        {
            BT_TarifOptimierung tarifopt = bipro as BT_TarifOptimierung;
            if (tarifopt == null) return;
            if (tarifopt.Ueberschuss == null) tarifopt.Ueberschuss = new BT_TopUeberschuss();
            BT_TopUeberschuss superu = tarifopt.Ueberschuss;
            // Fields flagged Deaktiviert are not written. The Portfolioart case below sets this
            // flag on the sibling FondsAnlageIn field.
            if (efi.HatKennzeichen(BT_Kennzeichen.Deaktiviert))
            {
                return;
            }
            switch (efi.Schluessel)
            {
                case "UeberschuesseJaNein":
                    superu.UeberschussErlaubt = efi.WertBool();
                    break;
                case "Ueberschussverwendung":
                    BT_UeberschussInfo.FuelleBipro(efi.WertText(), tarifopt);
                    break;
                case "TopTodesfallleistung":
                    // True only for the exact text "AlleJahre"; any other text, including null,
                    // stores false.
                    tarifopt.TodAlleJahre = efi.WertText() == "AlleJahre" ? true : false;
                    break;
                case "KonzeptWertsteigerung":
                    superu.KonzeptHochrechnungszins = efi.WertZahl();
                    break;
                case "Index":
                    BT_IndexInfo.FuelleBipro(efi.WertText(), superu);
                    break;
                case "Indexbeteiligung":
                    BT_IndexbeteiligungInfo.FuelleBipro(efi.WertDezimal(), superu);
                    break;
                case "DaxWertsteigerung":
                    superu.DaxHochrechnungszins = efi.WertZahl();
                    break;
                case "Invest":
                    superu.InvestBonusErlaubt = efi.WertBool();
                    break;
                case "InvestWertsteigerung":
                    superu.InvestBonusHochrechnungszins = efi.WertZahl();
                    break;
                case "FondsWertsteigerung":
                    superu.FondsHochrechnungszins = efi.WertZahl();
                    break;
                case "TopGarantiefonds":
                    BT_GarantiefondsInfo.SetGarantieFonds(efi.WertZahl(), tarifopt);
                    break;
                case "WertsicherungInvestGarant":
                    BT_WertsicherungInfo.FuelleBipro(efi.WertZahl(), tarifopt, true);
                    break;
                case "BeitragsgarantieStufe":
                    superu.Beitragsgarantiestufe = efi.WertZahl();
                    break;
                case "Ablaufmanagement":
                    BT_AblaufmanagementInfo.FuelleBipro(efi.WertText(), tarifopt);
                    break;
                case "TopEinstellungKarenzzeit":
                    // The Bu object and its Wartezeit are created on demand, here and in the other
                    // BU cases, so these settings can arrive in any order.
                    if (tarifopt.Bu == null) tarifopt.Bu = new BT_TopBu();
                    if (tarifopt.Bu.Wartezeit == null) tarifopt.Bu.Wartezeit = new BT_Dauer();
                    tarifopt.Bu.Wartezeit.LaufzeitJahre = efi.WertZahl();
                    break;
                case "BuBedingungen":
                    BT_BUBedingungen.FuelleBipro(tarifopt, efi.WertText());
                    break;
                case "MaxEndalterBuJaNein":
                    if (tarifopt.Bu == null) tarifopt.Bu = new BT_TopBu();
                    tarifopt.Bu.MaxEndalter = efi.WertBool();
                    break;
                case "MaxEndalterBu":
                    if (tarifopt.Bu == null) tarifopt.Bu = new BT_TopBu();
                    tarifopt.Bu.Endalter = efi.WertZahl();
                    break;
                case "BeitragsbefreiungJaNein":
                    if (tarifopt.Bu == null) tarifopt.Bu = new BT_TopBu();
                    // The entered value is kept unless the check below finds that the contract
                    // begins after the highest BU entry age.
                    bool? beitragJnBu = efi.WertBool();

                    {
                        // Applies only when IstProduktBl is true and the insured person has a
                        // birth date. Otherwise, or when tarifopt has no Beginn date, the entered
                        // value is stored unchanged.
                        if (IstProduktBl)
                        {
                            BT_Person person = VersichertePerson;

                            if (person != null && person.Geburtsdatum_DateTime != null)
                            {
                                DateTime maxEnde = person.Geburtsdatum_DateTime.Value;

                                // maxEnde is the birth date plus the highest BUZ entry age in
                                // years. Example: with an entry age of 55, a contract beginning
                                // after the person's 55th birthday forces Beitragsbefreiung to
                                // false. A beginning on or before that birthday keeps the entered
                                // value.
                                maxEnde = maxEnde.AddYears(BT_ZVS_Buz.HoechsteintrittsalterBuz(LebenProdukt, AktuellerBenutzer));

                                if (tarifopt.Beginn_DateTime != null && maxEnde < tarifopt.Beginn_DateTime)
                                {
                                    beitragJnBu = false;
                                }

                            }
                        }
                    }

                    tarifopt.Bu.Beitragsbefreiung = beitragJnBu;
                    break;
                case "Portfolioart":
                    {
                        // The shared BLLebenOF setter and getter work on a BT_Produkt, so a
                        // temporary product from ErstelleTmpProdukt takes the field's value, which
                        // is then read back as a portfolio type key. The (string) cast throws if
                        // the getter returns a non-string object.
                        BT_Produkt tmpProdukt = ErstelleTmpProdukt();

                        BLLebenOF.setWertInUeberschussInvest(efi, ref tmpProdukt);

                        string obj = (string)BLLebenOF.getWertVersicherungsschutzObj(efi, tmpProdukt);

                        // A Profi selection replaces the Investmentanlage with a ProfiAuswahlDepot
                        // portfolio. It also deactivates the sibling FondsAnlageIn field, so the
                        // Deaktiviert check skips that field whenever it is processed after this
                        // point.
                        if (obj == BT_PortfolioartInfo.ProfiAuswahlDepot.Schluessel)
                        {
                            tarifopt.Ueberschuss.Investmentanlage = null;
                            tarifopt.Ueberschuss.ProfiAuswahlDepot = new BT_FondsPortfolio()
                            {
                               Portfolioart = BT_PortfolioartInfo.ProfiAuswahlDepot.Portfolioart
                             };
                            var efiEx = efi.ElternInfo.KindInfos.Where(x => x.Schluessel == "FondsAnlageIn").FirstOrDefault();
                            if (efiEx != null)
                                efiEx.AddKennzeichen(BT_Kennzeichen.Deaktiviert);
                        }
                        else
                        {
                          // Any other key clears the Profi depot. Einzelfonds, Depot and
                          // Vermoegensverwaltung each get a fresh Investmentanlage of their type,
                          // replacing any earlier one along with its Depotnummer. An unmatched key
                          // leaves Investmentanlage as it was.
                          tarifopt.Ueberschuss.ProfiAuswahlDepot = null;

                          if (obj == BT_PortfolioartInfo.Einzelfonds.Schluessel)
                          {
                            tarifopt.Ueberschuss.Investmentanlage = new BT_FondsPortfolio()
                            {
                                Portfolioart = BT_PortfolioartInfo.Einzelfonds.Portfolioart
                            };
                          }
                          else if (obj == BT_PortfolioartInfo.Depot.Schluessel)
                          {
                            tarifopt.Ueberschuss.Investmentanlage = new BT_FondsPortfolio()
                            {
                                Portfolioart = BT_PortfolioartInfo.Depot.Portfolioart
                            };
                          }
                          else if (obj == BT_PortfolioartInfo.Vermoegensverwaltung.Schluessel)
                          {
                            tarifopt.Ueberschuss.Investmentanlage = new BT_FondsPortfolio
                            {
                                Portfolioart = BT_PortfolioartInfo.Vermoegensverwaltung.Portfolioart
                            };
                          }
                        }
                    }
                    break;
                case "EinzelfondsDepots":
                case "ProfiAuswahlDepots":
                    {
                        // The portfolios already chosen via Portfolioart are put on the temporary
                        // product's main insurance before the shared setter runs, so the setter
                        // sees them on that product. A null portfolio is skipped.
                        BT_Produkt tmpProdukt = ErstelleTmpProdukt();
                        BT_Elementarprodukt hv = tmpProdukt.GetHauptVersicherung();

                        if(tarifopt.Ueberschuss.Investmentanlage != null)
                            hv.FondsPortfolio.Add(tarifopt.Ueberschuss.Investmentanlage);

                        if(tarifopt.Ueberschuss.ProfiAuswahlDepot != null)
                            hv.FondsPortfolio.Add(tarifopt.Ueberschuss.ProfiAuswahlDepot);

                        BLLebenOF.setWertInUeberschussInvest(efi, ref tmpProdukt);
                        break;
                    }
                case "FondsAnlageIn":
                  {
                    // Follows the same pattern as Portfolioart: the temporary product takes the
                    // value, and the depot number is read back. The (int?) cast throws if the
                    // getter returns an object that is neither null nor an int.
                    BT_Produkt tmpProdukt = ErstelleTmpProdukt();

                     BLLebenOF.setWertInUeberschussInvest(efi, ref tmpProdukt);

                      int? fondsAnlageIn = (int?)BLLebenOF.getWertVersicherungsschutzObj(efi, tmpProdukt);

                      // Created here when Portfolioart has not set one yet, so the depot number
                      // always has a portfolio to land on.
                      if (tarifopt.Ueberschuss.Investmentanlage == null)
                        tarifopt.Ueberschuss.Investmentanlage = new BT_FondsPortfolio();

                      tarifopt.Ueberschuss.Investmentanlage.Depotnummer = fondsAnlageIn;

                      // The portfolio is attached to the temporary main insurance so that
                      // GetStandardvorbelegung works on a product that carries the chosen fund.
                      tmpProdukt.GetHauptVersicherung().FondsPortfolio.Add(tarifopt.Ueberschuss.Investmentanlage);

                      // Prüfung auf Initialisierung der Wertsteigerung...
                      decimal? defaultWert = BT_WertsteigerungInfo.GetStandardvorbelegung(tmpProdukt.GetHauptVersicherung());
                      // Choosing a fund target sets the fund growth rate to the product default
                      // only when no FondsWertsteigerung value has been set yet.
                      if (tarifopt.Ueberschuss.FondsHochrechnungszins == null)
                          tarifopt.Ueberschuss.FondsHochrechnungszins = defaultWert;
                    break;
                  }
                case "TopVerrentungTeildynamischeBonusrente":
                    tarifopt.VerrentungTeildynamischeBonusrente = efi.WertBool();
                    break;
                case "Berufsstand":
                    // The occupational group is written onto the insured person, not into
                    // tarifopt. The same holds for the person-related keys below, which go through
                    // BLLebenOF.setWertPersonObj.
                    BT_BerufsstandInfo.FuelleBipro(efi.WertText(), VersichertePerson);
                    break;
                case "Beruf":
                case "HoechsteBerufsausbildung":
                case "HoechsterBildungsabschluss":
                case "AnteilBuerotaetigkeit":
                case "Leitungsfunktion":
                case "Nikotinkonsum":
                    BLLebenOF.setWertPersonObj(efi, VersichertePerson);
                    break;
            }
        }

        /// <summary>
        /// Reverse of SetWertEfiTarifauswahl: returns boxed true when TarifAuswahl holds the
        /// field's key, or holds a bisex ID whose unisex partner is the field's key; otherwise it
        /// returns false. Example: with B stored, both the B and the U checkbox read as checked.
        /// GetTarifOptimierung(true) is used whatever the product's Rueckdeckungsart.
        /// </summary>
        private object GetWertEfiTarifauswahl(BT_ErfassungsfeldInfo efi)
        {
            BT_TarifOptimierung econZ = GetTarifOptimierung(true);
            List<BT_BisexUnisex> lstBisexUnisex = BT_TarifAuspraegungInfo.BisexUnisexTarife;
            foreach (BT_TarifArt tarif in econZ.TarifAuswahl)
            {
               if (tarif.ArtID == efi.Schluessel) return true;

               BT_BisexUnisex bisexUnisex = lstBisexUnisex.FirstOrDefault(x => x.SchluesselBisex == tarif.ArtID);
               if (bisexUnisex != null && bisexUnisex.SchluesselUnisex == efi.Schluessel) return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the program settings value for the two listed keys and null for any other key.
        /// </summary>
        private object GetWertEfiProgrammeinstellungen(BT_ErfassungsfeldInfo efi)
        {
            switch (efi.Schluessel)
            {
                case "BeratungsbogenVoreinstellung":
                case "BeratungsbogenVoreinstellungTabAllgemein":
                    return GetWertProgrammeinstellungen(efi);
            }
            return null;
        }
    }
}
