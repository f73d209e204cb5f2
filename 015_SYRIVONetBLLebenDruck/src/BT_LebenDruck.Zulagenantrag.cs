/*
 * Builds the print data for one child block of a subsidy application form as two variant groups,
 * appending both to the shared m_variantenListe in order. The first group (report variant 100)
 * carries the child's identity and Kindergeld data. The second (report variant 101) carries the
 * application date and a consent section. Each missing value becomes an empty entry flagged
 * FormularfeldBleiben. Its FeldName gets the suffix _i, so repeated calls with different indexes
 * produce distinct names such as GN056_Name1 and GN056_Name2.
 */
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Druck;

namespace SYRIVO.Net.BL.LebenDruck
{
    /// <summary>
    /// Leben-Drucksachen
    /// </summary>
    public partial class BT_LebenDruck : BT_LebenBasis
    {
        #region Zulagenantrag
        #region 1_8_C1.2

        /// <summary>
        /// Adds two groups per call, so calling it once per child with a rising _i yields one pair
        /// per child. _partnerId is compared with the Kindergeld-entitled partner's ID. It is also
        /// compared with _zuordnungsId to decide the consent section.
        /// </summary>
        public void LiefereBausteinBT001_800_C1(BT_Person _kind, int _i, string _partnerId, string _zuordnungsId)
        {
            // The helper is built from the current TAA and queried several times below. Each query
            // repeats the lookup, so every answer depends on the helper returning the same result
            // for the same child.
            var zulagenantragHelper = new BT_ZulagenantragHelper(TAA);

            #region 1_8_C1.2a Variante01
            // This group starts on a new page and is identified in the report by variant number
            // 100.
            var varianteA = new BT_DruckInfoGruppen("1_8_C1.2a")
            {
                VariantenNrInReport = 100,
                BausteinAufNeuerSeite = true,
                ZusatzInfo = BT_BausteinZusatzInfo.BausteinVariable
            };

            var variablenListe = new List<BT_DruckVarWert>();
            // VSNR is always emitted empty and kept as a field, with its own width of 620,
            // whatever child is passed.
            variablenListe.Add(new BT_DruckVarWert("VSNR", "") { FormularfeldBleiben = true, FeldBreite = 620, FeldName = "GN056_VSNR" + _i });

            //Kind
            ////Wenn keine Identnummer einegetragen ist, dann das Formularfeld bleiben lassen.
            if (_kind != null)
            {
                // Whitespace-only values count as missing here and in every name check below, so "
                // " yields an empty kept field rather than printed blanks.
                if (string.IsNullOrWhiteSpace(_kind.Steueridentifikationsnummer))
                {
                    variablenListe.Add(new BT_DruckVarWert("IdentNr", "") { FormularfeldBleiben = true, FeldBreite = 800, FeldName = "GN056_IdentNr" + _i });
                }
                else
                {
                    variablenListe.Add(new BT_DruckVarWert("IdentNr", _kind.Steueridentifikationsnummer));
                }

                if (_kind.Geschlecht != null)
                {
                    // Male sets KMann to 1 and KFrau to 0, and female does the reverse. Any other
                    // enum value falls to default and is treated exactly like a null gender.
                    switch (_kind.Geschlecht)
                    {
                        case BT_ST_Geschlecht.Maennlich_1:
                            variablenListe.Add(new BT_DruckVarWert("KMann", 1) { Checkbox = true });
                            variablenListe.Add(new BT_DruckVarWert("KFrau", 0) { Checkbox = true });
                            break;
                        case BT_ST_Geschlecht.Weiblich_2:
                            variablenListe.Add(new BT_DruckVarWert("KFrau", 1) { Checkbox = true });
                            variablenListe.Add(new BT_DruckVarWert("KMann", 0) { Checkbox = true });
                            break;
                        default:
                            // Both checkboxes stay unticked and remain fillable, each under its
                            // own indexed field name.
                            variablenListe.Add(new BT_DruckVarWert("KFrau", 0) { Checkbox = true, FormularfeldBleiben = true, FeldName = "GN056_KFrau" + _i });
                            variablenListe.Add(new BT_DruckVarWert("KMann", 0) { Checkbox = true, FormularfeldBleiben = true, FeldName = "GN056_KMann" + _i });
                            break;
                    }
                }
                else
                {
                    variablenListe.Add(new BT_DruckVarWert("KFrau", 0) { Checkbox = true, FormularfeldBleiben = true, FeldName = "GN056_KFrau" + _i });
                    variablenListe.Add(new BT_DruckVarWert("KMann", 0) { Checkbox = true, FormularfeldBleiben = true, FeldName = "GN056_KMann" + _i });
                }

                //Bei leerem Namen Formularfeld bleiben lassen.
                if (string.IsNullOrWhiteSpace(_kind.Name))
                {
                    variablenListe.Add(new BT_DruckVarWert("Name", "") { FeldBreite = 800, FormularfeldBleiben = true, FeldName = "GN056_Name" + _i });
                }
                else
                {
                    variablenListe.Add(new BT_DruckVarWert("Name", _kind.Name));
                }

                if (string.IsNullOrWhiteSpace(_kind.Vorname))
                {
                    variablenListe.Add(new BT_DruckVarWert("VName", "") { FeldBreite = 800, FormularfeldBleiben = true, FeldName = "GN056_VName" + _i });
                }
                else
                {
                    variablenListe.Add(new BT_DruckVarWert("VName", _kind.Vorname));
                }

                if (string.IsNullOrWhiteSpace(_kind.Namenszusatz1))
                {
                    variablenListe.Add(new BT_DruckVarWert("Zusatz", "") { FeldBreite = 800, FormularfeldBleiben = true, FeldName = "GN056_Zusatz" + _i });
                }
                else
                {
                    variablenListe.Add(new BT_DruckVarWert("Zusatz", _kind.Namenszusatz1));
                }

                if (string.IsNullOrWhiteSpace(_kind.Namenszusatz2))
                {
                    variablenListe.Add(new BT_DruckVarWert("VorSatz", "") { FeldBreite = 800, FormularfeldBleiben = true, FeldName = "GN056_VorSatz" + _i });
                }
                else
                {
                    variablenListe.Add(new BT_DruckVarWert("VorSatz", _kind.Namenszusatz2));
                }

                // A missing birth date is passed as null rather than "", unlike the text fields. A
                // present one is formatted day first, for example the fifth of March becomes
                // "05.03.yyyy".
                variablenListe.Add(_kind.Geburtsdatum_DateTime == null ? new BT_DruckVarWert("GebDat", null) { FeldBreite = 800, FormularfeldBleiben = true, FeldName = "GN056_GebDat" + _i } : new BT_DruckVarWert("GebDat", (_kind.Geburtsdatum_DateTime.Value.ToString("dd.MM.yyyy"))));
                
                // The Familienkasse lookup runs twice: once for the emptiness test and once for
                // the printed value.
                if (string.IsNullOrWhiteSpace(zulagenantragHelper.GetZustaendigeFamilienkasse(_kind)))
                {
                    variablenListe.Add(new BT_DruckVarWert("FamKas", "") { FeldBreite = 800, FormularfeldBleiben = true, FeldName = "GN056_FamKas" + _i });
                }
                else
                {
                    variablenListe.Add(new BT_DruckVarWert("FamKas", zulagenantragHelper.GetZustaendigeFamilienkasse(_kind)));
                }
               
                // Only the first BT_SteuerlichesKind among the child's additional partner data is
                // used, and any further entries are ignored.
                var steuerlichKind = _kind.ZusaetzlichePartnerdaten.OfType<BT_SteuerlichesKind>().FirstOrDefault();

                if (steuerlichKind != null && !string.IsNullOrWhiteSpace(steuerlichKind.Kindergeldnummer))
                {
                    variablenListe.Add(new BT_DruckVarWert("KGNr", steuerlichKind.Kindergeldnummer));
                }
                else
                {
                    variablenListe.Add(new BT_DruckVarWert("KGNr", "") { FeldBreite = 800, FormularfeldBleiben = true, FeldName = "GN056_KGNr" + _i });
                }

                // Both Kindergeld dates must be present. If only the start or only the end is set,
                // the period stays an empty field, otherwise it prints as "dd.MM.yyyy -
                // dd.MM.yyyy".
                if (steuerlichKind != null && steuerlichKind.KindergeldVon_DateTime.HasValue && steuerlichKind.KindergeldBis_DateTime.HasValue)
                {
                    variablenListe.Add(new BT_DruckVarWert("ZeitRaum", steuerlichKind.KindergeldVon_DateTime.Value.ToString("dd.MM.yyyy") + " - " + steuerlichKind.KindergeldBis_DateTime.Value.ToString("dd.MM.yyyy")));
                }
                else
                {
                    variablenListe.Add(new BT_DruckVarWert("ZeitRaum", "") { FeldBreite = 800, FormularfeldBleiben = true, FeldName = "GN056_ZeitRaum" + _i });
                }
                
                //Wenn der Antragsteller bezugsberechtigt ist, auch die Felder für Kindergeldberechtigte bleiben lassen.
                var partnerKg = "";
                // partnerKg stays "" when no Kindergeld-entitled partner is found, which routes to
                // the final else below.
                if (zulagenantragHelper.GetKindergeldBerechtigte(_kind) != null)
                {
                    partnerKg = zulagenantragHelper.GetKindergeldBerechtigte(_kind).PartnerID;
                }

                // When the applicant is the entitled partner, that person's name is left empty. If
                // _partnerId were "" and nobody is entitled, this branch is taken too, with the
                // same output as the final else.
                if (partnerKg == _partnerId)
                {
                    variablenListe.Add(new BT_DruckVarWert("KGBName", "") { FeldBreite = 800, FormularfeldBleiben = true, FeldName = "GN056_KGBName" + _i });
                    variablenListe.Add(new BT_DruckVarWert("KGBVName", "") { FeldBreite = 800, FormularfeldBleiben = true, FeldName = "GN056_KGBVName" + _i });
                }
                else if (!string.IsNullOrWhiteSpace(partnerKg))
                {
                    // A non-empty partnerKg implies the helper returned a partner above, and these
                    // repeated calls rely on it doing so again.
                    if (string.IsNullOrWhiteSpace(zulagenantragHelper.GetKindergeldBerechtigte(_kind).Name))
                    {
                        variablenListe.Add(new BT_DruckVarWert("KGBName", "") { FeldBreite = 800, FormularfeldBleiben = true, FeldName = "GN056_KGBName" + _i });
                    }
                    else
                    {
                        variablenListe.Add(new BT_DruckVarWert("KGBName", zulagenantragHelper.GetKindergeldBerechtigte(_kind).Name));
                    }

                    if (string.IsNullOrWhiteSpace(zulagenantragHelper.GetKindergeldBerechtigte(_kind).Vorname))
                    {
                        variablenListe.Add(new BT_DruckVarWert("KGBVName", "") { FeldBreite = 800, FormularfeldBleiben = true, FeldName = "GN056_KGBVName" + _i });
                    }
                    else
                    {
                        variablenListe.Add(new BT_DruckVarWert("KGBVName", zulagenantragHelper.GetKindergeldBerechtigte(_kind).Vorname));
                    }
                }
                else
                {
                    variablenListe.Add(new BT_DruckVarWert("KGBName", "") { FeldBreite = 800, FormularfeldBleiben = true, FeldName = "GN056_KGBName" + _i });
                    variablenListe.Add(new BT_DruckVarWert("KGBVName", "") { FeldBreite = 800, FormularfeldBleiben = true, FeldName = "GN056_KGBVName" + _i });
                }

            }
            else
            {
                // Without a child, all thirteen child fields are emitted empty and kept. KMann
                // comes before KFrau here, and FamKas gets null instead of "".
                variablenListe.Add(new BT_DruckVarWert("IdentNr", "") { FormularfeldBleiben = true, FeldBreite = 800, FeldName = "GN056_IdentNr" + _i });
                variablenListe.Add(new BT_DruckVarWert("KMann", 0) { Checkbox = true, FormularfeldBleiben = true, FeldName = "GN056_KMann" + _i });
                variablenListe.Add(new BT_DruckVarWert("KFrau", 0) { Checkbox = true, FormularfeldBleiben = true, FeldName = "GN056_KFrau" + _i });
                variablenListe.Add(new BT_DruckVarWert("Name", "") { FeldBreite = 800, FormularfeldBleiben = true, FeldName = "GN056_Name" + _i });
                variablenListe.Add(new BT_DruckVarWert("VName", "") { FeldBreite = 800, FormularfeldBleiben = true, FeldName = "GN056_VName" + _i });
                variablenListe.Add(new BT_DruckVarWert("Zusatz", "") { FeldBreite = 800, FormularfeldBleiben = true, FeldName = "GN056_Zusatz" + _i });
                variablenListe.Add(new BT_DruckVarWert("VorSatz", "") { FeldBreite = 800, FormularfeldBleiben = true, FeldName = "GN056_VorSatz" + _i });
                variablenListe.Add(new BT_DruckVarWert("GebDat", null) { FeldBreite = 800, FormularfeldBleiben = true, FeldName = "GN056_GebDat" + _i });
                variablenListe.Add(new BT_DruckVarWert("FamKas", null) { FeldBreite = 800, FormularfeldBleiben = true, FeldName = "GN056_FamKas" + _i });
                variablenListe.Add(new BT_DruckVarWert("KGNr", "") { FeldBreite = 800, FormularfeldBleiben = true, FeldName = "GN056_KGNr" + _i });
                variablenListe.Add(new BT_DruckVarWert("ZeitRaum", "") { FeldBreite = 800, FormularfeldBleiben = true, FeldName = "GN056_ZeitRaum" + _i });
                variablenListe.Add(new BT_DruckVarWert("KGBName", "") { FeldBreite = 800, FormularfeldBleiben = true, FeldName = "GN056_KGBName" + _i });
                variablenListe.Add(new BT_DruckVarWert("KGBVName", "") { FeldBreite = 800, FormularfeldBleiben = true, FeldName = "GN056_KGBVName" + _i });
            }

            // Attaching the list and then appending keeps variant 100 ahead of variant 101 in
            // m_variantenListe.
            varianteA.VariablenListe = variablenListe;
            m_variantenListe.Add(varianteA);

            #endregion

            #region 1_8_C1.2b Freitexte variante01


            //Freitexte

            var freitextVar01 = new BT_DruckInfoGruppen("1_8_C1.2b")
            {
                VariantenNrInReport = 101,
                ZusatzInfo = BT_BausteinZusatzInfo.BausteinVariable,
                Abstand = BT_BausteinAbstand.Platzhalter
            };

            // A fresh list is needed because the previous one now belongs to varianteA. Adding to
            // it would change that group's variables.
            variablenListe = new List<BT_DruckVarWert>();

            //Datum des Antrags
            if (TAA is BT_Antrag && ((BT_Antrag)TAA).Antragsdatum_DateTime.HasValue)
            {
                variablenListe.Add(new BT_DruckVarWert("Datum", ((BT_Antrag)TAA).Antragsdatum_DateTime.Value.ToString("dd.MM.yyyy")));
            }
            else
            {
                variablenListe.Add(new BT_DruckVarWert("Datum", "") { FormularfeldBleiben = true, FeldBreite = 380 });
            }

            #region Einwilligung EP

            // The section is removed only when the assignment ID equals the applicant's partner ID
            // and the customer is female. Then a GN056EP element flagged DeleteObj is added to the
            // group, and no KZustimmung variable is emitted at all.
            if (_zuordnungsId == _partnerId && (Kunde as BT_Person).Geschlecht == BT_ST_Geschlecht.Weiblich_2)
            {
                //Wenn Frau und wird in der Gruppe angezeigt, dann den Baustein löschen.
                var levelEintrag = new BT_DruckInfoErweitert("GN056EP") { ZusatzInfo = BT_BausteinZusatzInfo.BausteinTrenner, DeleteObj = true };
                freitextVar01.AddGruppeelemente(levelEintrag);
            }

            else
            {
                // In every other case the consent checkbox is ticked. GN056EP is kept as an
                // indexed field with the quick info "Ehefrau/Lebenspartner".
                variablenListe.Add(new BT_DruckVarWert("KZustimmung", 1) { Checkbox = true });
                variablenListe.Add(new BT_DruckVarWert("GN056EP", null) { FeldName = "GN056_GN056EP" + _i, FeldQuickInfo = "Ehefrau/Lebenspartner" });
            }

            #endregion

            // This list holds Datum plus, outside the removal case, KZustimmung and GN056EP.
            freitextVar01.VariablenListe = variablenListe;

            m_variantenListe.Add(freitextVar01);

            #endregion
        }


        #endregion
        #endregion
    }
}
