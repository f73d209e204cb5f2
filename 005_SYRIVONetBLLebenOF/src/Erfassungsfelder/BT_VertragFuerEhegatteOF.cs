/*
 * Translates between the spouse-contract selection list and the state of a Zulagen-Rente
 * calculator. Create reads the calculator's VertragFuerPartnerVorhanden flag and the main
 * contract's ZulagePartnerBeruecksichtigen value, and returns the matching predefined entry.
 * FuelleBipro goes the other way: it looks up the entry by its text and stores its
 * ZulagePartnerBeruecksichtigen on the Zulagen data. It then hands its VertragFuerEhegatte flag to
 * SetVertragFuerEhegatte, which builds or drops the partner contract linked through the main TAA's
 * WeitereTAAs.
 */
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Bipro.Partner;

namespace SYRIVO.Net.BL.LebenOF.Erfassungsfelder
{
    public class BT_VertragFuerEhegatteOF : BT_VertragFuerEhegatte
    {
        #region Methoden

        /// <summary>
        /// Returns null if any link from calculator to Zulagen data is missing, or if no entry
        /// matches.
        /// </summary>
        public static BT_VertragFuerEhegatte Create(LebenOF.Rechner.ZulagenRente.BT_ZulagenRenteRechner _zulagenRenteRechner)
        {
            if (_zulagenRenteRechner == null)
                return null;

            DM.Bipro.Leben.BT_Produkt lebenProdukt = _zulagenRenteRechner.LebenProdukt;
            if (lebenProdukt == null)
                return null;

            DM.Bipro.Leben.BT_ZulagenRente zulagenRenteHV = lebenProdukt.GetZulagenRenteHV();
            if (zulagenRenteHV == null)
                return null;

            DM.Bipro.Leben.BT_ZulagenDaten zulagenDaten = zulagenRenteHV.ZulagenDaten;
            if (zulagenDaten == null)
                return null;

            return Alle().FirstOrDefault
            (
                _info =>
                {
                    bool? vorhanden = _info.VertragFuerEhegatte;
                    // An entry whose VertragFuerEhegatte is null never matches, because the
                    // calculator flag is a plain bool.
                    if (vorhanden == _zulagenRenteRechner.VertragFuerPartnerVorhanden && vorhanden.HasValue)
                    {
                        bool? zpb = _info.ZulagePartnerBeruecksichtigen;
                        bool? zulagePartnerBeruecksichtigen = zulagenDaten.ZulagePartnerBeruecksichtigen;
                        // Nullable comparison: two nulls count as equal, so with the flag true and
                        // ZulagePartnerBeruecksichtigen null on both sides, the entry matches.
                        if (zpb != zulagePartnerBeruecksichtigen)
                            return false;

                        return zpb.HasValue == zulagePartnerBeruecksichtigen.HasValue;
                    }

                    return false;
                }
            );
        }

        public static void FuelleBipro(LebenOF.Rechner.ZulagenRente.BT_ZulagenRenteRechner _zulagenRenteRechner, string _eintrag, BT_Person _person)
        {
            // The entry is looked up by its display text before any check on the calculator.
            var ebi = Alle().FirstOrDefault(_info => _info.Text == _eintrag);
            if (ebi == null)
                return;

            if (_zulagenRenteRechner == null )
                return;
            DM.Bipro.Leben.BT_Produkt lebenProdukt = _zulagenRenteRechner.LebenProdukt;
            if (lebenProdukt == null)
                return;
            DM.Bipro.Leben.BT_ZulagenRente zulagenRenteHV = lebenProdukt.GetZulagenRenteHV();
            
            if (zulagenRenteHV == null || zulagenRenteHV.ZulagenDaten == null )
                return;

            // An empty selection clears the partner flag and passes null on, which makes
            // SetVertragFuerEhegatte clear all further TAAs.
            if (string.IsNullOrEmpty(_eintrag))
            {
                zulagenRenteHV.ZulagenDaten.ZulagePartnerBeruecksichtigen = null;
                SetVertragFuerEhegatte(_zulagenRenteRechner, null, _person);
                return;
            }

            zulagenRenteHV.ZulagenDaten.ZulagePartnerBeruecksichtigen = ebi.ZulagePartnerBeruecksichtigen;
            SetVertragFuerEhegatte(_zulagenRenteRechner, ebi.VertragFuerEhegatte, _person);
        }

        public static void SetVertragFuerEhegatte(SYRIVO.Net.BL.LebenOF.Rechner.ZulagenRente.BT_ZulagenRenteRechner _zulagenRenteRechner, bool? _gewuenscht, BT_Person _person)
        {
            if (_zulagenRenteRechner == null)
                return;

            // Only an explicit true builds a partner contract; false and null both take the else
            // branch.
            if (_gewuenscht == true)
            {
                // If a partner contract already exists nothing is rebuilt, so repeated calls add
                // no second TAA.
                if (!_zulagenRenteRechner.VertragFuerPartnerVorhanden)
                {
                    // Uses the existing spouse or life partner of the given person and creates one
                    // only when none is found.
                    BT_Person lebenspartner = _zulagenRenteRechner.TAA.GetLebenspartnerEhepartner(_person.PartnerID) ?? _zulagenRenteRechner.TAA.ErstelleEhegattenOderLebenspartner(_person);
                    _zulagenRenteRechner.BLPartnerVertrag = BT_LebenFactory.CreateZulagenRente(lebenspartner);

                    // Personen aus Haupt-TAA kopieren
                    // Hinweis: Es dürfen noch keine Referenzen des Hauptvertrags existieren - außer datenquelle
                    foreach (BT_Partner partner in _zulagenRenteRechner.TAA.Partner)
                    {
                        // Adds each main-TAA partner whose PartnerID the new TAA lacks; the same
                        // objects are added, so both TAAs share them.
                        if (!_zulagenRenteRechner.BLPartnerVertrag.TAA.Partner.Exists(_partner => _partner != null && _partner.PartnerID == partner.PartnerID))
                            _zulagenRenteRechner.BLPartnerVertrag.TAA.Partner.Add(partner);
                    }

                    _zulagenRenteRechner.BLPartnerVertrag.AktuellerBenutzer = _zulagenRenteRechner.AktuellerBenutzer;
                    var t = _zulagenRenteRechner.LebenProdukt.Beginn_DateTime;
                    // The start date is copied only when the main product has one.
                    if (t != null)
                        _zulagenRenteRechner.BLPartnerVertrag.SetVersicherungsbeginn(t, _zulagenRenteRechner.BLPartnerVertrag.LebenProdukt);

                    // This link is what the else branch undoes by clearing WeitereTAAs.
                    _zulagenRenteRechner.TAA.WeitereTAAs.Add(_zulagenRenteRechner.BLPartnerVertrag.TAA);
                }
            }
            else
            {
                _zulagenRenteRechner.TAA.WeitereTAAs.Clear();
            }
        }

        public static IEnumerable<DM.Schnittstelle.BT_AuswahlEintrag<string>> Liste()
        {
            yield return BT_VertragFuerEhegatte.Gewünscht.AuswahlEintrag;
            yield return BT_VertragFuerEhegatte.NichtGewünscht.AuswahlEintrag;
            yield return BT_VertragFuerEhegatte.Vorhanden.AuswahlEintrag;
        }

        #endregion
    }
}
