/*
 * Builds print blocks for a product document and appends them, in call order, to the shared
 * m_variantenListe. The first method adds one group-contract block. That block carries contract
 * number, partner name, member number, status checkboxes and an issuer name line, plus an optional
 * follow-page table. The second method adds one chained block per fund share of the main
 * insurance's investment portfolio, choosing the block template by the share's position. Both
 * methods attach the optional footer block to every block they create, and both return without
 * appending anything when their preconditions fail.
 */
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.Global.Konfiguration;
using SYRIVO.Net.Global.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

namespace SYRIVO.Net.BL.LebenDruck
{
   public partial class BT_LebenDruck : BT_LebenBasis
    {
        /// <summary>
        /// Appends at most one block, and only for group tariffs that are neither
        /// Unterstuetzungskasse nor Bestattungsversorgung products.
        /// </summary>
        public void AnhaengenBausteinBT000_100_A10(BT_Produkt _prod, BT_DruckInfo _fuss, Boolean _technischesDB = false)
        {
            // Gruppenvertrag
            _prod.GetHauptVersicherung();
            if (!GruppenTarif(_prod))
            {
                return;
            }
            if (_prod.IstUnterstuetzungskasse())
            {
                return;
            }
            if (_prod.IstBestattungsversorgung())
            {
                return;
            }


            BT_DruckInfoGruppen _alati = null;
            // The flag picks the template: "_100A10.3" (report variant 196) when true, "_100A10.2"
            // (variant 195) otherwise; both use spacing D7.
            if (_technischesDB)
            {
                _alati = new BT_DruckInfoGruppen("_100A10.3") { VariantenNrInReport = 196, Abstand = BT_BausteinAbstand.D7 };
            }
            else
            {
                _alati = new BT_DruckInfoGruppen("_100A10.2") { VariantenNrInReport = 195, Abstand = BT_BausteinAbstand.D7 };

            }
            // A null footer leaves FussBaustein at whatever default the block has.
            if (_fuss != null)
            {
                _alati.FussBaustein = _fuss;
            }
            List<BT_DruckVarWert> _druckVarWertsList = new List<BT_DruckVarWert>();
            // Only the first partner with a Gruppenvertragspartner entry is used; any further ones
            // are ignored.
            BT_Partner _gruppenvertagsPartner
                = TAA.Partner.FirstOrDefault(_p => _p.Gruppenvertragspartner != null);
            if (_gruppenvertagsPartner != null)
            {
                if (_gruppenvertagsPartner.Gruppenvertragspartner != null)
                {
                    // Blank values are written as empty fields with width 820, kept as form fields
                    // unless _antragCloud is set. Filled values get neither setting.
                    if (string.IsNullOrWhiteSpace(_gruppenvertagsPartner.Gruppenvertragspartner.Gruppenvertragsnummer))
                    {
                        _druckVarWertsList.Add(new BT_DruckVarWert("Gruppenvertragsnummer", "") { FormularfeldBleiben = !_antragCloud, FeldBreite = 820 });
                    }
                    else
                    {
                        _druckVarWertsList.Add(new BT_DruckVarWert("Gruppenvertragsnummer", _gruppenvertagsPartner.Gruppenvertragspartner.Gruppenvertragsnummer));
                    }
                    // The partner name depends on IstNbl(), so the same partner can print
                    // differently for the two product kinds.
                    if (string.IsNullOrWhiteSpace(_gruppenvertagsPartner.GetLebenGruppenvertragsPartnerName(_prod.IstNbl())))
                    {
                        _druckVarWertsList.Add(new BT_DruckVarWert("Vertragspartner", "") { FormularfeldBleiben = !_antragCloud, FeldBreite = 820 });
                    }
                    else
                    {
                        _druckVarWertsList.Add(new BT_DruckVarWert("Vertragspartner", _gruppenvertagsPartner.GetLebenGruppenvertragsPartnerName(_prod.IstNbl())));
                    }
                    if (string.IsNullOrWhiteSpace(_gruppenvertagsPartner.Gruppenvertragspartner.Mitgliedsnummer))
                    {
                        _druckVarWertsList.Add(new BT_DruckVarWert("Mitgliedsnummer", "") { FormularfeldBleiben = !_antragCloud, FeldBreite = 820 });
                    }
                    else
                    {
                        _druckVarWertsList.Add(new BT_DruckVarWert("Mitgliedsnummer", _gruppenvertagsPartner.Gruppenvertragspartner.Mitgliedsnummer));
                    }
                    // A status sets exactly one of the three checkboxes to 1, e.g. PP2 gives VN=0,
                    // VP=1, Fam=0. An enum value outside PP1–PP3 falls through the switch and adds
                    // no checkbox variables at all.
                    if (_gruppenvertagsPartner.Gruppenvertragspartner.Mitgliedsstatus.HasValue)
                    {
                        switch (_gruppenvertagsPartner.Gruppenvertragspartner.Mitgliedsstatus.Value)
                        {
                            case BT_ST_Mitgliedsstatus.PP1:
                                _druckVarWertsList.Add(new BT_DruckVarWert("KGruppenKlauselVN", 1) { Checkbox = true });
                                _druckVarWertsList.Add(new BT_DruckVarWert("KGruppenKlauselVP", 0) { Checkbox = true });
                                _druckVarWertsList.Add(new BT_DruckVarWert("KGruppenKlauselFam", 0) { Checkbox = true });
                                break;
                            case BT_ST_Mitgliedsstatus.PP2:
                                _druckVarWertsList.Add(new BT_DruckVarWert("KGruppenKlauselVN", 0) { Checkbox = true });
                                _druckVarWertsList.Add(new BT_DruckVarWert("KGruppenKlauselVP", 1) { Checkbox = true });
                                _druckVarWertsList.Add(new BT_DruckVarWert("KGruppenKlauselFam", 0) { Checkbox = true });
                                break;
                            case BT_ST_Mitgliedsstatus.PP3:
                                _druckVarWertsList.Add(new BT_DruckVarWert("KGruppenKlauselVN", 0) { Checkbox = true });
                                _druckVarWertsList.Add(new BT_DruckVarWert("KGruppenKlauselVP", 0) { Checkbox = true });
                                _druckVarWertsList.Add(new BT_DruckVarWert("KGruppenKlauselFam", 1) { Checkbox = true });
                                break;
                        }
                    }
                    else
                    {
                        // Without a status, all three checkboxes are 0 and, unlike the switch
                        // branch, are kept as form fields unless _antragCloud is set.
                        _druckVarWertsList.Add(new BT_DruckVarWert("KGruppenKlauselVN", 0) { Checkbox = true, FormularfeldBleiben = !_antragCloud });
                        _druckVarWertsList.Add(new BT_DruckVarWert("KGruppenKlauselVP", 0) { Checkbox = true, FormularfeldBleiben = !_antragCloud });
                        _druckVarWertsList.Add(new BT_DruckVarWert("KGruppenKlauselFam", 0) { Checkbox = true, FormularfeldBleiben = !_antragCloud });
                    }
                }
            }
            else
            {
                // No group partner: all six variables are emitted empty and kept as form fields
                // unless _antragCloud is set, matching the blank-value case above.
                _druckVarWertsList.Add(new BT_DruckVarWert("Gruppenvertragsnummer", "") { FormularfeldBleiben = !_antragCloud, FeldBreite = 820 });
                _druckVarWertsList.Add(new BT_DruckVarWert("Vertragspartner", "") { FormularfeldBleiben = !_antragCloud, FeldBreite = 820 });
                _druckVarWertsList.Add(new BT_DruckVarWert("Mitgliedsnummer", "") { FormularfeldBleiben = !_antragCloud, FeldBreite = 820 });
                _druckVarWertsList.Add(new BT_DruckVarWert("KGruppenKlauselVN", 0) { Checkbox = true, FormularfeldBleiben = !_antragCloud });
                _druckVarWertsList.Add(new BT_DruckVarWert("KGruppenKlauselVP", 0) { Checkbox = true, FormularfeldBleiben = !_antragCloud });
                _druckVarWertsList.Add(new BT_DruckVarWert("KGruppenKlauselFam", 0) { Checkbox = true, FormularfeldBleiben = !_antragCloud });
            }
            // The Z28 line is chosen by checking Durchfuehrungsweg first, so for Durchführungsweg1
            // or 2 the IstNbl() test is never reached. Other ways, and non-BAV products, fall back
            // to the IstNbl() choice.
            if (_prod.IstBav())
            {
                if (_prod.BAV.Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Durchführungsweg1)
                {
                    _druckVarWertsList.Add(new BT_DruckVarWert("BT000_100_Z28", "EVRIDEX Pensionsfonds AG"));
                }
                else if (_prod.BAV.Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Durchführungsweg2)
                {
                    _druckVarWertsList.Add(new BT_DruckVarWert("BT000_100_Z28", "EVRIDEX Pensionskasse AG"));
                }
                else if (_prod.IstNbl())
                {
                    _druckVarWertsList.Add(new BT_DruckVarWert("BT000_100_Z28", "EVRIDEX Beamten Lebensversicherung AG"));
                }
                else
                {
                    _druckVarWertsList.Add(new BT_DruckVarWert("BT000_100_Z28", "EVRIDEX Lebensversicherung AG"));
                }
            }
            else if (_prod.IstNbl())
            {
                _druckVarWertsList.Add(new BT_DruckVarWert("BT000_100_Z28", "EVRIDEX Beamten Lebensversicherung AG"));
            }
            else
            {
                _druckVarWertsList.Add(new BT_DruckVarWert("BT000_100_Z28", "EVRIDEX Lebensversicherung AG"));
            }
            // For these five product kinds a "TabelleVP" sub-element marked for follow pages is
            // added to the group. It has one AddDeleteZeile(2, 1) entry.
            if (_prod.IstDirektversicherung() || _prod.IstPensionskasse() || _prod.IstPensionszusage()
                || _prod.IstPensionsfonds() || _prod.IstPensionsfondsMitRiesterFoerderung())
            {
                BT_DruckInfoErweitert _tabelleVP = new BT_DruckInfoErweitert("TabelleVP") { ZusatzInfo = BT_BausteinZusatzInfo.FolgeSeiten };  
                _tabelleVP.AddDeleteZeile(2, 1);
                _alati.AddGruppeelemente(_tabelleVP);
            }
            // The variable list is attached only after all branches have filled it, then the
            // finished block is appended.
            _alati.VariablenListe = _druckVarWertsList;
            m_variantenListe.Add(_alati);
        }

        /// <summary>
        /// _anGruppeHaengen true means the blocks join a group already started elsewhere, so
        /// neither the first nor the last block is marked.
        /// </summary>
        public void AnhaengenBausteinBT000_100_A11(BT_Produkt _prod, BT_DruckInfo _fuss, Boolean _anGruppeHaengen)
        {
            // Nothing is appended unless a ProfiAuswahl depot exists and the main insurance has an
            // investment portfolio.
            if (!BT_PadInfo.ProfiAuswahlDepotVorhanden(_prod))
            {
                return;
            }

            BT_FondsPortfolio _fonds = _prod.GetHauptVersicherung().GetInvestmentanlagePortfolio();
            if (_fonds == null)
            {
                return;
            }

            // The first share uses "100A11.2a" (variant 200, spacing D7). Every block is created
            // with AnGruppeAnhaengen = true.
            BT_DruckInfo _alati = new BT_DruckInfo("100A11.2a") { VariantenNrInReport = 200, Abstand = BT_BausteinAbstand.D7, AnGruppeAnhaengen = true };
            if (_fuss != null)
            {
                _alati.FussBaustein = _fuss;
            }
            if (!_anGruppeHaengen)
            {
                _alati.ErsterBausteinInGruppe = true;
            }
            
            // Counts shares already emitted and selects each block's template. With 4 shares the
            // sequence is 2a, 2b, 2b, 2c; with 2 it is 2a, 2c; with 1 only 2a. An empty
            // FondsAnteil appends nothing.
            int _schleifen = 0;
            foreach (BT_FondsAnteil _fondsEinzeln in _fonds.FondsAnteil)
            {
                if (_schleifen > 0)
                {
                    // Middle shares get "100A11.2b" (variant 201), the last gets "100A11.2c"
                    // (variant 202), both with the tighter spacing D5. Each new block needs the
                    // footer set again.
                    if (_schleifen < _fonds.FondsAnteil.Count - 1)
                    {
                        _alati = new BT_DruckInfo("100A11.2b") { VariantenNrInReport = 201, Abstand = BT_BausteinAbstand.D5, AnGruppeAnhaengen = true };
                    }
                    else
                    {
                        _alati = new BT_DruckInfo("100A11.2c") { VariantenNrInReport = 202, Abstand = BT_BausteinAbstand.D5, AnGruppeAnhaengen = true };
                    }
                    if (_fuss != null)
                    {
                        _alati.FussBaustein = _fuss;
                    }
                }

                List<BT_DruckVarWert> _druckVarWertsList = new List<BT_DruckVarWert>();
                // The share is rendered as Prozentsatz's default string followed by " %", so its
                // formatting follows that type's ToString.
                _druckVarWertsList.Add(new BT_DruckVarWert("Anteil", _fondsEinzeln.Prozentsatz + " %"));
                _druckVarWertsList.Add(new BT_DruckVarWert("FondsNr", _fondsEinzeln.Fondsnummer.ToString()));
                _druckVarWertsList.Add(new BT_DruckVarWert("FondsName", _fondsEinzeln.Bezeichnung));
                // Incrementing before the test makes _schleifen equal the share count exactly on
                // the final element. With 3 shares the third block is the one marked
                // LetzterBausteinInGruppe. With a single share, the same block is both first and
                // last in the group.
                _schleifen++;
                if (!_anGruppeHaengen && _schleifen == _fonds.FondsAnteil.Count)
                {
                    _alati.LetzterBausteinInGruppe = true;
                }
                _alati.VariablenListe = _druckVarWertsList;
                // Each share becomes its own block in m_variantenListe, in portfolio order.
                m_variantenListe.Add(_alati);
            }
        }
    }
}
