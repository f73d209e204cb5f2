/*
 * Keeps the spouse's companion contract (BLPartnerVertrag) in step with this calculator. The
 * update routine mirrors this side's allowance data into the partner's view. It swaps the customer
 * objects between both TAA partner lists so each contract holds the other's customer instance, and
 * copies intermediaries, calculation mode, tax analysis, document selection, technical data and
 * the scan setting. It then puts the partner TAA into slot 0 of TAA.WeitereTAAs. A second routine
 * rebuilds the partner product's net history from entries this contract flags as the partner's,
 * and a third turns the partner product's total contribution into a yearly figure.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.Global.Logging;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

namespace SYRIVO.Net.BL.LebenOF.Rechner.ZulagenRente
{
    public partial class BT_ZulagenRenteRechner : BT_LebenOF
    {
        #region PartnerVertrag

        /// <summary>
        /// Es werden die Informationen aus KundeZulagenRente bzw.KundeZulagenRentePartner, LebenProdukt bzw. LebenProduktPartner zum BT_LebenOF,
        /// sowie die entsprechenden Informationen im PartnerVertrag aktualisiert
        /// </summary>
        private void PartnerVertragDatenAktualisieren()
        {
            // Nothing is synchronised unless a partner contract is both expected and present, so
            // the method is a no-op for single contracts.
            if (VertragFuerPartnerVorhanden && BLPartnerVertrag != null)
            {
                // The partner calculator is given the same current user, so later work on it runs
                // under the same identity.
                BLPartnerVertrag.AktuellerBenutzer = AktuellerBenutzer;

                //ZulagenRente aktualisieren
                var zulagenRente = BLPartnerVertrag.ZulagenRente;
                // Without allowance data on the partner side, the whole mirroring block is
                // skipped, but customer, intermediary and other data below are still synchronised.
                if (zulagenRente != null)
                {
                    // Despite the name, this is this contract's allowance data; the partner's is
                    // zulagenRente.ZulagenDaten.
                    BT_ZulagenDaten zulagenDatenPartnerVertrag = this.ZulagenDaten;

                    //ZulagenDaten
                    zulagenRente.ZulagenDaten.EinkommenVorjahr = zulagenDatenPartnerVertrag.EinkommenVorjahrPartner;
                    // Incomes are swapped crosswise: the partner contract's own prior-year income
                    // is what this contract stores as the partner's, and vice versa.
                    zulagenRente.ZulagenDaten.EinkommenVorjahrPartner = zulagenDatenPartnerVertrag.EinkommenVorjahr;
                    // Clearing before refilling makes the partner's child list an exact copy, so
                    // repeated calls never accumulate duplicates.
                    zulagenRente.ZulagenDaten.Kinder.Clear();
                    foreach (BT_Kind kind in zulagenDatenPartnerVertrag.Kinder)
                    {
                        // Children are cloned, so later edits on one contract do not change the
                        // other's child objects.
                        zulagenRente.ZulagenDaten.Kinder.Add(kind.Clone() as BT_Kind);
                    }
                    // The partner's own eligibility is derived from this side's view of the
                    // partner: false becomes indirect (mittelbar_1), while true and null both
                    // become unrestricted.
                    if (zulagenDatenPartnerVertrag.PartnerIstUnmittelbarFoerderberechtigt == false)
                    {
                        zulagenRente.ZulagenDaten.Foerderungsberechtigung = BT_ST_Foerderungsberechtigung.mittelbar_1;
                    }
                    else
                    {
                        zulagenRente.ZulagenDaten.Foerderungsberechtigung = BT_ST_Foerderungsberechtigung.uneingeschränkt_0;
                    }
                    // The reverse direction: this customer's eligibility becomes the partner
                    // contract's flag for its partner; values other than unrestricted or indirect
                    // leave the flag unknown (null).
                    if (zulagenDatenPartnerVertrag.Foerderungsberechtigung == BT_ST_Foerderungsberechtigung.uneingeschränkt_0)
                    {
                        zulagenRente.ZulagenDaten.PartnerIstUnmittelbarFoerderberechtigt = true;
                    }
                    else if (zulagenDatenPartnerVertrag.Foerderungsberechtigung == BT_ST_Foerderungsberechtigung.mittelbar_1)
                    {
                        zulagenRente.ZulagenDaten.PartnerIstUnmittelbarFoerderberechtigt = false;
                    }
                    else
                    {
                        zulagenRente.ZulagenDaten.PartnerIstUnmittelbarFoerderberechtigt = null;
                    }

                    // The simplified health questions choice is only inherited when the partner
                    // contract has none yet, so an existing choice there is kept.
                    if (!zulagenRente.ZulagenDaten.VereinfachteGesundheitsfragenGewuenscht.HasValue)
                    {
                        zulagenRente.ZulagenDaten.VereinfachteGesundheitsfragenGewuenscht = zulagenDatenPartnerVertrag.VereinfachteGesundheitsfragenGewuenscht;
                    }
                }

                BT_Person kundeVertrag = BLPartnerVertrag.KundeZulagenRente;
                // AntragsteollerZulagenRente aktualisieren
                if (kundeVertrag != null && KundeZulagenRente != null)
                {
                    // KundeZulagenRente-Referenzen aktualisieren
                    for (int i = 0; i < TAA.Partner.Count; i++)
                    {
                        // Entries in this TAA with the partner customer's ID are replaced by the
                        // partner contract's own object, so both contracts share one instance.
                        if (TAA.Partner[i] != null && TAA.Partner[i].PartnerID == kundeVertrag.PartnerID)
                        {
                            TAA.Partner[i] = kundeVertrag;
                        }
                    }
                    for (int i = 0; i < BLPartnerVertrag.TAA.Partner.Count; i++)
                    {
                        // Mirror step: in the partner TAA, this contract's customer entry is
                        // replaced by this contract's customer object.
                        if (BLPartnerVertrag.TAA.Partner[i] != null && BLPartnerVertrag.TAA.Partner[i].PartnerID == KundeZulagenRente.PartnerID)
                        {
                            // Only the first spouse relation is reused; if there is none, one is
                            // created. Either way it points to the partner contract's customer ID.
                            BT_Partnerbeziehung bez = KundeZulagenRente.Partnerbeziehung.FirstOrDefault(_bez => _bez.Art == BT_EnumPartnerbeziehungBasis.Ehepartner_01);
                            if (bez == null)
                            {
                                bez = new BT_Partnerbeziehung() { PartnerID = kundeVertrag.PartnerID, Art = BT_EnumPartnerbeziehungBasis.Ehepartner_01 };
                                KundeZulagenRente.Partnerbeziehung.Add(bez);
                            }
                            else
                            {
                                bez.PartnerID = kundeVertrag.PartnerID;
                            }
                            BLPartnerVertrag.TAA.Partner[i] = KundeZulagenRente;
                        }
                    }
                    foreach (BT_Partner partner in TAA.Partner)
                    {
                        // Copies partners known here but missing in the partner TAA, skipping the
                        // partner customer, which already lives there as the partner's own
                        // customer.
                        if (partner != null && partner.PartnerID != kundeVertrag.PartnerID && !BLPartnerVertrag.TAA.Partner.Exists(_partner => _partner.PartnerID == partner.PartnerID))
                        {
                            BLPartnerVertrag.TAA.Partner.Add(partner);
                        }
                    }

                    // Kinder des Antragstellers im KundeZulagenRente-Partner aktualisieren
                    IEnumerable<BT_Person> kinder = Daten.GetKinderZuPerson(KundeZulagenRente.PartnerID);
                    // Children of this customer only replace existing entries with the same ID;
                    // this loop adds no new entries to the partner TAA.
                    if (kinder != null)
                    {
                        foreach (BT_Person kind in kinder)
                        {
                            for (int i = 0; i < BLPartnerVertrag.TAA.Partner.Count; i++)
                            {
                                if (BLPartnerVertrag.TAA.Partner[i] != null && BLPartnerVertrag.TAA.Partner[i].PartnerID == kind.PartnerID)
                                {
                                    BLPartnerVertrag.TAA.Partner[i] = kind;
                                }
                            }
                        }
                    }
                }

                //Vermittler
                BLPartnerVertrag.Daten.Vermittler = Daten.Vermittler;

                // The intermediary list is assigned as the same list object, and each intermediary
                // partner entry in the partner TAA is replaced by this contract's partner object.
                foreach (BT_Vermittler vm in Daten.Vermittler)
                {
                    BT_Partner p = Daten.GetPartner(vm.PartnerID);

                    if (p != null)
                    {
                        for (int i = 0; i < BLPartnerVertrag.TAA.Partner.Count; i++)
                        {
                            if (BLPartnerVertrag.TAA.Partner[i] != null && BLPartnerVertrag.TAA.Partner[i].PartnerID == p.PartnerID)
                            {
                                BLPartnerVertrag.TAA.Partner[i] = p;
                            }
                        }
                    }
                }

                //Berechnungsmodus
                BLPartnerVertrag.TAA.Berechnungsmodus = TAA.Berechnungsmodus;

                //AnalyseDaten
                BT_AnalyseDaten adPartnerVertrag = BLPartnerVertrag.TAA.GetAnalyseDaten();
                //AnalyseDaten aktualisieren nur wenn AnalyseDaten vorhanden, Prüfung notwendig, wegen Kind Druck
                if (adPartnerVertrag != null)
                {
                    // Only the tax analysis is carried over; the rest of the partner's analysis
                    // data stays its own.
                    adPartnerVertrag.SteuerlicheAnalyse = AnalyseDaten.SteuerlicheAnalyse;
                }

                //Dokumentenauswahl
                BLPartnerVertrag.Daten.Dokumentenauswahl = this.Daten.Dokumentenauswahl;

                // The advice-form flag is passed through the partner calculator's setter rather
                // than set directly on its data.
                BLPartnerVertrag.SetBeratungsbogenJN(Daten.BeratungsbogenJN);

                //Technische Daten
                var tdFromRequestVertrag = Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_TechnischeDaten>().FirstOrDefault();
                // Technical data is only replaced when this request carries some; otherwise the
                // partner keeps its own.
                if (tdFromRequestVertrag != null)
                {
                    // All existing technical data entries are removed first, so the partner ends
                    // up with exactly one, and it is the same object as this request's.
                    BLPartnerVertrag.Daten.ZusaetzlicheGeschaeftsvorgangDaten.RemoveAll(_daten => _daten is BT_TechnischeDaten);
                    BLPartnerVertrag.Daten.ZusaetzlicheGeschaeftsvorgangDaten.Add(tdFromRequestVertrag);
                }

                // Slot 0 of WeitereTAAs must already exist; the partner TAA is always stored
                // there.
                TAA.WeitereTAAs[0] = BLPartnerVertrag.TAA;

                // Takes the scan-application setting from this TAA's presets, so presets must be
                // available at this point.
                BLPartnerVertrag.Voreinstellungsdaten.ScanAntrag = TAA.GetVoreinstellungsdaten().ScanAntrag;
            }
        }

        /// <summary>
        /// Copies the allowances and contributions that this contract's net history flags as the
        /// partner's into a fresh net history for the partner product. It reports incomplete data
        /// if either product is missing.
        /// </summary>
        private void BelegeZulagenDesPartnerVertrags()
        {
            //Zulage
            //Zulagen der LebenProdukte
            BT_Produkt produktVertrag = LebenProdukt;
            BT_Produkt produktVertragPartner = BLPartnerVertrag.LebenProdukt;
            if (produktVertrag != null && produktVertragPartner != null)
            {
                // Net histories are keyed by product ID, so both products get a new GUID if they
                // have none.
                if (string.IsNullOrWhiteSpace(produktVertrag.ID))
                {
                    produktVertrag.ID = Guid.NewGuid().ToString();
                }
                if (string.IsNullOrWhiteSpace(produktVertragPartner.ID))
                {
                    produktVertragPartner.ID = Guid.NewGuid().ToString();
                }

                //Die Zulage des LebenProdukt wird an den PartnerVertrag übertragen (kopiert).
                BT_NettoVerlauf nettoVerlauf = AnalyseDaten.GetNettoVerlauf(produktVertrag.ID);
                BT_AnalyseDaten adPartnerVertrag = BLPartnerVertrag.AnalyseDaten;
                // An existing history for the partner product is removed, so repeated runs leave
                // exactly one.
                BT_NettoVerlauf nvOld = adPartnerVertrag.GetNettoVerlauf(produktVertragPartner.ID);
                if (nvOld != null)
                {
                    adPartnerVertrag.NettoVerlauf.Remove(nvOld);
                }
                BT_NettoVerlauf nv;

                #region NettoVerlauf für PartnerVertrag

                nv = new BT_NettoVerlauf()
                {
                    ProduktID = new BT_List<string>() { produktVertragPartner.ID }
                };

                // The new history is attached before it is filled, so the partner product gets an
                // empty history even when this contract has none.
                adPartnerVertrag.NettoVerlauf.Add(nv);

                if (nettoVerlauf != null)
                {
                    // Only years with a positive partner-flagged contribution or a partner
                    // allowance produce an entry. Each such entry is yearly, carries the cloned
                    // partner allowance and January allowance, and gets copies of the partner
                    // contributions.
                    foreach (BT_Verlaufseintrag nettoEInkommen in nettoVerlauf.Verlaufseintrag)
                    {
                        // Die Zulage des Partners im nettoEinkommen ist mit Versorgungsbeitrag BeitragDesPartners == true gekennzeichnet.
                        IEnumerable<BT_Versorgungsbeitrag> vbeitraege = nettoEInkommen.Versorgungsbeitrag.Where(_beitrag => _beitrag.BeitragDesPartners == true && _beitrag.Betrag > 0);

                        if (vbeitraege.Any() || nettoEInkommen.PartnerZulage != null)
                        {
                            BT_Verlaufseintrag ve = new BT_Verlaufseintrag()
                            {
                                Jahr = nettoEInkommen.Jahr,
                                Zeitraum = BT_ST_Zahlungsweise.Jaehrlich_1
                            };
                            //In diesem Berechnungsumfang ist die Zulage unabhängig von der Zulagenberechtigung enthalten
                            //=> Zulagenberechtigung Partner wird hier nicht abgefragt.

                            if (nettoEInkommen.PartnerZulage != null)
                            {
                                ve.Zulage = nettoEInkommen.PartnerZulage.Clone() as BT_Zulage;
                            }

                            if (nettoEInkommen.PartnerZulageJanuar != null)
                            {
                                ve.ZulageJanuar = nettoEInkommen.PartnerZulageJanuar.Clone() as BT_Zulage;
                            }

                            foreach (BT_Versorgungsbeitrag vbeitrag in vbeitraege)
                            {
                                BT_Versorgungsbeitrag beitrag = vbeitrag.Clone() as BT_Versorgungsbeitrag;
                                if (beitrag != null)
                                {
                                    // Inside the partner contract these contributions are its own,
                                    // so the cloned copy drops the partner flag; the originals
                                    // here stay unchanged.
                                    beitrag.BeitragDesPartners = false;
                                    ve.Versorgungsbeitrag.Add(beitrag);
                                }
                            }
                            nv.Verlaufseintrag.Add(ve);
                        }
                    }
                }
                #endregion NettoVerlauf für PartnerVertrag
            }
            else
            {
                // Missing products are not thrown; the exception is handed to the error handler
                // under the calculation log area.
                ArgumentException ex = new ArgumentException("BelegeZulagenDesPartnerVertrags: LebenProdukt oder LebenProdukt des Ehegattenvertrages ist nicht belegt.");
                FehlerBiproDatenUnvollstaendigOderFehlerhaft(BT_LogBereich.Rechnung, ex);
            }
        }

        /// <summary>
        /// Ermittelt den Gesamtbeitrag des Partnervertrages / Ehegattenvertrages
        /// </summary>
        /// <returns>Gesamtbeitrag des Partnervertrages / Ehegattenvertrages</returns>
        private decimal? GetBeitragAnnoPartner()
        {
            // Stays null when there is no partner contract, no product or no positive
            // contribution, which lets callers tell "no partner amount" from zero.
            decimal? beitragAnnoPartner = null;
            BT_ZulagenRenteRechner blPartnervertrag = BLPartnerVertrag;
            if (blPartnervertrag != null && blPartnervertrag.LebenProdukt != null)
            {
                // Sums every total contribution (GesamtbeitragGemaessInkl_01) of the partner
                // product.
                decimal beitrag = blPartnervertrag.LebenProdukt.GetBeitrag(BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01).Sum();
                // Without a chosen payment mode, monthly is assumed. If IntZahlweise gives 12 for
                // monthly, a summed contribution of 50 yields 600 per year.
                int iZahlung = BT_DatenAllgemein.IntZahlweise(blPartnervertrag.LebenProdukt.GewuenschteZahlungsweise ?? BT_ST_Zahlungsweise.Monatlich_5);
                if (beitrag > 0)
                {
                    beitragAnnoPartner = beitrag * iZahlung;
                }
            }
            return beitragAnnoPartner;
        }
        #endregion
    }
}
