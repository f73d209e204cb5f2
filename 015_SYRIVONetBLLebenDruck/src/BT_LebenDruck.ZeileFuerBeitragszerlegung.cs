/*
 * Builds one print row for the premium breakdown of a single elementary product. The row is a
 * fixed layout block plus a list of named report variables. The method takes the total premium for
 * the requested payment mode, derives an end date from the product start and the premium duration,
 * and fills the occupational and medical surcharge fields. Depending on the caption, surcharges go
 * into either the second-person or the primary fields, and the other set is filled with empty
 * strings. The two ref flags are only ever set to true, so a caller can reuse them across several
 * products to learn whether any row showed a surcharge.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using SYRIVO.Net.Global;
using SYRIVO.Net.DM;
using SYRIVO.Net.BL;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.BasisDruck;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.BL.VersorgungBasis;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck : BT_LebenBasis
    {
        /// <summary>
        /// The caller owns the two flags and must initialise them, since this method never resets
        /// either one to false. _ueb must not be null, because Contains is called on it.
        /// </summary>
        public BT_DruckInfoErweitert LiefereZeileFuerBeitragszerlegung(BT_Elementarprodukt _elProd, ref Boolean _esGibtBerufsZuschlag,
            ref Boolean _esGibtMedZuschlag, String _ueb, BT_ST_Zahlungsweise? _zw)
        {
            BT_DruckInfoErweitert vInfo = new BT_DruckInfoErweitert("AV_BtrgZc");
            List<BT_DruckVarWert> liste = new List<BT_DruckVarWert>();
            vInfo.VariantenNrInReport = 182;
            vInfo.Abstand = BT_BausteinAbstand.Standard;
            vInfo.AnGruppeAnhaengen = true;
            vInfo.ZusatzInfo = BT_BausteinZusatzInfo.MitUebernahmePunkt;

            // The caption variable is added first and unconditionally, before any premium or
            // surcharge data.
            liste.Add(new BT_DruckVarWert("HV-TXT", _ueb));

            // When the product has no premiums at all, neither HV-Btrg nor HV-Datum is added to
            // the list. The placeholder values below are written only when premiums exist but none
            // of them matches.
            if (_elProd.Beitrag.Count > 0)
            {
                // Only the first premium that matches both the requested payment mode and the
                // inclusive-total type is used, and any further matches are ignored.
                BT_Beitrag vBeitr = _elProd.Beitrag.FirstOrDefault(beitr => beitr.Zahlungsweise == _zw && 
                    beitr.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01);
                if (vBeitr != null && vBeitr.Betrag != null)
                {
                    // The N2 format follows the current culture, so 1234.5 prints as "1.234,50"
                    // under de-DE.
                    liste.Add(new BT_DruckVarWert("HV-Btrg", vBeitr.Betrag.Value.ToString("N2")));
                    // The end date is the start plus the duration's years and then its months,
                    // with missing months counted as zero. For example, a start of 01.03.2020 with
                    // 25 years and 6 months gives 01.09.2045. Beginn_DateTime must be set here,
                    // because .Value throws on an empty nullable.
                    if (vBeitr.Dauer != null && vBeitr.Dauer.LaufzeitJahre != null)
                        liste.Add(new BT_DruckVarWert("HV-Datum", _elProd.Beginn_DateTime.Value.
                        AddYears(vBeitr.Dauer.LaufzeitJahre ?? 0).AddMonths(vBeitr.Dauer.LaufzeitMonate ?? 0).
                        ToString("dd.MM.yyyy")));
                    else
                        liste.Add(new BT_DruckVarWert("HV-Datum", ""));
                }
                else
                {
                    liste.Add(new BT_DruckVarWert("HV-Btrg", "<kein Beitrag>"));
                    liste.Add(new BT_DruckVarWert("HV-Datum", ""));
                }
            }

            // Both queries are deferred, so every later Count() and First() re-runs the filter
            // over the product's conditions.
            var kondBCAbschl = _elProd.Kondition.Where(_p => _p.ArtID == BT_EnumKonditionErweitert.BerufsZuschlagAbschlag 
                && _p.KategorieID == BT_EnumKategorieIDBasis.Zuschlag);
            var kondMedCAbschl = _elProd.Kondition.Where(_p => _p.ArtID == BT_EnumKonditionBasis.RisikoZuAbschlag 
                && _p.KategorieID == BT_EnumKategorieIDBasis.Zuschlag);

            // The unit suffix is per mille only for a death or accident cover that is not the main
            // insurance, and percent otherwise.
            String vProz = " %";
            if (_elProd is BT_TodesfallAbsicherung || _elProd is BT_UnfallAbsicherung)
                if (_elProd.IstHauptversicherung == false)
                    vProz = " ‰";

            // The caption test is a case-sensitive substring match and selects the
            // second-insured-person fields.
            if (_ueb.Contains("2.VP"))
            {
                if (kondBCAbschl.Count() > 0)
                {
                    // Only the first matching surcharge condition counts. If its value is null,
                    // the fields stay empty and the flag is left unchanged.
                    if (kondBCAbschl.First().Wert != null)
                    {
                        // N1 prints one decimal place, so a surcharge of 25 appears as "25,0" or
                        // "25.0" depending on culture.
                        liste.Add(new BT_DruckVarWert("BZschl2", kondBCAbschl.First().Wert.Value.ToString("N1")));
                        liste.Add(new BT_DruckVarWert("ProzZe2", vProz));
                        _esGibtBerufsZuschlag = true;
                    }
                    else
                    {
                        liste.Add(new BT_DruckVarWert("BZschl2", ""));
                        liste.Add(new BT_DruckVarWert("ProzZe2", ""));
                    }
                }
                else
                {
                    liste.Add(new BT_DruckVarWert("BZschl2", ""));
                    liste.Add(new BT_DruckVarWert("ProzZe2", ""));
                }

                if (kondMedCAbschl.Count() > 0)
                {
                    if (kondMedCAbschl.First().Wert != null)
                    {
                        liste.Add(new BT_DruckVarWert("MZschl2", kondMedCAbschl.First().Wert.Value.ToString("N1")));
                        liste.Add(new BT_DruckVarWert("MProzZe2", vProz));
                        _esGibtMedZuschlag = true;
                    }
                    else
                    {
                        liste.Add(new BT_DruckVarWert("MZschl2", ""));
                        liste.Add(new BT_DruckVarWert("MProzZe2", ""));
                    }
                }
                else
                {
                    liste.Add(new BT_DruckVarWert("MZschl2", ""));
                    liste.Add(new BT_DruckVarWert("MProzZe2", ""));
                }

                // The primary-person surcharge fields are blanked so the report always receives
                // all eight surcharge variables.
                liste.Add(new BT_DruckVarWert("BZschl", ""));
                liste.Add(new BT_DruckVarWert("ProzZe", ""));
                liste.Add(new BT_DruckVarWert("MZschl", ""));
                liste.Add(new BT_DruckVarWert("MProzZe", ""));
            }
            else
            {
                // This mirrors the second-person branch: the second-person fields are blanked
                // here, and the primary fields get the values.
                liste.Add(new BT_DruckVarWert("BZschl2", ""));
                liste.Add(new BT_DruckVarWert("ProzZe2", ""));
                liste.Add(new BT_DruckVarWert("MZschl2", ""));
                liste.Add(new BT_DruckVarWert("MProzZe2", ""));

                if (kondBCAbschl.Count() > 0)
                {
                    if (kondBCAbschl.First().Wert != null)
                    {
                        liste.Add(new BT_DruckVarWert("BZschl", kondBCAbschl.First().Wert.Value.ToString("N1")));
                        liste.Add(new BT_DruckVarWert("ProzZe", vProz));
                        _esGibtBerufsZuschlag = true;
                    }
                    else
                    {
                        liste.Add(new BT_DruckVarWert("BZschl", ""));
                        liste.Add(new BT_DruckVarWert("ProzZe", ""));
                    }
                }
                else
                {       
                    liste.Add(new BT_DruckVarWert("BZschl", ""));
                    liste.Add(new BT_DruckVarWert("ProzZe", ""));
                }

                if (kondMedCAbschl.Count() > 0)
                {
                    if (kondMedCAbschl.First().Wert != null)
                    {
                        liste.Add(new BT_DruckVarWert("MZschl", kondMedCAbschl.First().Wert.Value.ToString("N1")));
                        liste.Add(new BT_DruckVarWert("MProzZe", vProz));
                        _esGibtMedZuschlag = true;
                    }
                    else
                    {
                        liste.Add(new BT_DruckVarWert("MZschl", ""));
                        liste.Add(new BT_DruckVarWert("MProzZe", ""));
                    }
                }
                else
                {
                    liste.Add(new BT_DruckVarWert("MZschl", ""));
                    liste.Add(new BT_DruckVarWert("MProzZe", ""));
                }
            }

            
            // The variable list is attached only after all entries are added, so the row carries
            // every name written above.
            vInfo.VariablenListe = liste;

            return vInfo;
        }
    }
}
