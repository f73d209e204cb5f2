/*
 * Copies the supplementary coverages of one insured person, plus surcharges of the main coverage,
 * into a flat host record, and fills a host segment from a mapping table held in the project
 * resources. fuellenZusatzversicherungen reads the shared fields produkt and hauptversicherung, so
 * both must be set before it is called. Each supplementary product passes through two independent
 * if/else chains and two further surcharge checks, so one product can fill several field groups.
 * Fields are overwritten per product, so a later matching product replaces values from an earlier
 * one. getWerteinheit decides, per product, whether a pension is stored as a percentage or as a
 * monthly amount.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.BL.Leben;
using LebenToHost.Properties;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace BT_LebenToHost
{
    public partial class BT_Hostdatenfuellen
    {
        /// <summary>
        /// Fills the BU, BR, RA, RU, UB, UR, SB and SR field groups and the surcharge fields of
        /// zusatzversicherungen from the supplementary products of VP. Fields that no product
        /// matches keep whatever value the record already had, except the ones this method resets
        /// explicitly.
        /// </summary>
        public void fuellenZusatzversicherungen(BT_Person VP, BT_Zusatzversicherungen zusatzversicherungen)
        {
            // Products are handled in the order GetZusatzVersicherungen returns them. That order
            // matters: a BuzRenteRa product processed after a BuzB product sets BU_Endalter and
            // BU_Dauer back to 0.
            foreach (BT_Elementarprodukt _zv in produkt.GetZusatzVersicherungen(VP))
            {
                // First chain: at most one of its four branches applies per product. Products that
                // also count as UB are kept out of the BU fields here. Products that count as UR
                // are kept out of the BR fields and are mapped later by the UR branch of the
                // second chain.
                if (_zv.IstBuzB() && !_zv.IstUB())
                {
                    zusatzversicherungen.BU_Endalter = Convert.ToDouble(_zv.Endalter);
                    zusatzversicherungen.BU_Dauer = Convert.ToDouble(_zv.Dauer.LaufzeitJahre);
                    // The host flag is the inverse of IstEuz: an Euz product gives 0, and any
                    // other product gives 1.
                    zusatzversicherungen.BU_50ProzentKlausel = _zv.IstEuz() ? 0 : 1;
                    zusatzversicherungen.BU_Versicherungssumme = Convert.ToDouble(_zv.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.Versicherungssumme));
                    // The as-cast yields null for products that are not a
                    // BT_ArbeitskraftAbsicherung. The null checks then skip the waiting period,
                    // and Karenzzeit keeps its previous value.
                    BT_ArbeitskraftAbsicherung _unfaehigkeitsZusatzVersicherung = _zv as BT_ArbeitskraftAbsicherung;
                    if (_unfaehigkeitsZusatzVersicherung != null && _unfaehigkeitsZusatzVersicherung.Karenzzeit != null && _unfaehigkeitsZusatzVersicherung.Karenzzeit.LaufzeitJahre != null)
                    {
                        zusatzversicherungen.Karenzzeit = Convert.ToDouble(_unfaehigkeitsZusatzVersicherung.Karenzzeit.LaufzeitJahre);
                        // Only whole years are taken from the waiting period, so the months part
                        // sent to the host is fixed at "00".
                        zusatzversicherungen.Karenzzeit_Monaten = "00";
                    }
                }
                else if (_zv.IstBuzRenteR() && !_zv.IstUnfallBUZusatzVersicherungUR())
                {

                    zusatzversicherungen.BR_Endalter = Convert.ToDouble(_zv.Endalter);
                    zusatzversicherungen.BR_Dauer =
                        Convert.ToDouble(_zv.Dauer.LaufzeitJahre);
                    // The unit of the first GarantierteRente entry decides the target field. A
                    // percentage unit goes to the inclusion percentage. Anything else, including
                    // no unit at all (null), goes to the amount field.
                    var _werteinheit = getWerteinheit(_zv, BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente);
                    if (_werteinheit == BT_ST_Werteinheit.Prozent_10)
                    {
                        zusatzversicherungen.BR_Einschluss_Prozentsatz =
                            Convert.ToDouble(_zv.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente));
                    }
                    else
                    {
                        // The pension amount is requested for the monthly payment mode, so the
                        // host receives a monthly figure whatever payment mode the product itself
                        // uses.
                        zusatzversicherungen.BR_Versicherungssumme =
                            Convert.ToDouble(_zv.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente,
                                                                                        BT_ST_Zahlungsweise.Monatlich_8));
                    }
                }
                else if (_zv.IstBuzRenteRa())
                {
                    // BU_Endalter, BU_Dauer, BR_Endalter and RA_Dauer_Zahlung are cleared first.
                    // This means the values below come only from this product, and it wipes any BU
                    // values that an earlier product set.
                    zusatzversicherungen.BU_Endalter = 0;
                    zusatzversicherungen.BU_Dauer = 0;
                    zusatzversicherungen.BR_Endalter = 0;
                    zusatzversicherungen.RA_Dauer_Zahlung = 0;

                    if (_zv.Dauer != null)
                    {
                        // With whole insurance years, the term in years serves as both the BR term
                        // and the RA payment term. With a broken year, only RA_Endalter_Zahlung is
                        // set, and RA_Dauer_Zahlung stays at the 0 set above.
                        if (!_zv.HatGebrochenesVersJahr())
                        {
                            zusatzversicherungen.BR_Dauer = Convert.ToDouble(_zv.Dauer.LaufzeitJahre);
                            zusatzversicherungen.RA_Dauer_Zahlung = Convert.ToDouble(_zv.Dauer.LaufzeitJahre);
                        }
                        else
                        {
                            if (_zv is BT_ArbeitskraftAbsicherung)
                            {
                                // The end age of payment is the start age (end age minus term)
                                // plus the deviating benefit period. Example: Endalter 67, Dauer
                                // 30 and AbweichendeLeistungsdauer 20 give 67 − 30 + 20 = 57.
                                zusatzversicherungen.RA_Endalter_Zahlung =
                                    Convert.ToDouble(
                                    _zv.Endalter - _zv.Dauer.LaufzeitJahre +
                                    (_zv as BT_ArbeitskraftAbsicherung).AbweichendeLeistungsdauer.LaufzeitJahre);
                            }
                        }
                    }
                    var _werteinheit = getWerteinheit(_zv, BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente);
                    if (_werteinheit==BT_ST_Werteinheit.Prozent_10)
                    {
                        zusatzversicherungen.BR_Einschluss_Prozentsatz =
                            Convert.ToDouble(_zv.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente));
                    }
                    else
                    {
                        zusatzversicherungen.BR_Versicherungssumme =
                            Convert.ToDouble(_zv.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente,
                                                                                        BT_ST_Zahlungsweise.Monatlich_8));
                    }

                }
                else if (_zv.IstBuzRenteRd())
                {
                    // BR_Endalter is cleared for this variant. BR_Dauer is only replaced when a
                    // Dauer exists; otherwise it keeps its previous value.
                    zusatzversicherungen.BR_Endalter = 0;
                    if (_zv.Dauer != null)
                    {
                        zusatzversicherungen.BR_Dauer = Convert.ToDouble(_zv.Dauer.LaufzeitJahre);
                    }
                    var _werteinheit = getWerteinheit(_zv, BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente);
                    if (_werteinheit == BT_ST_Werteinheit.Prozent_10)
                    {
                        zusatzversicherungen.BR_Einschluss_Prozentsatz =
                            Convert.ToDouble(_zv.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente));

                    }
                    else
                    {
                        zusatzversicherungen.BR_Versicherungssumme =
                            Convert.ToDouble(_zv.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente,
                                                                                        BT_ST_Zahlungsweise.Monatlich_8));
                    }
                }

                #region  Non-BUZ ZUs
                // Second chain, evaluated independently of the first. A product already mapped
                // above can also land in one of these branches. This first branch takes only
                // capital-type DreadDisease products.
                if (_zv is BT_ArbeitskraftAbsicherung && (_zv as BT_ArbeitskraftAbsicherung).Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.DreadDisease_DD && (_zv as BT_ArbeitskraftAbsicherung).Art == BT_EnumUnfaehigkeitsZusatzArtErweitert.Kapital)
                {
                    zusatzversicherungen.RU_Endalter =
                        Convert.ToDouble(_zv.Endalter);
                    zusatzversicherungen.RU_Dauer =
                        Convert.ToDouble(_zv.Dauer.LaufzeitJahre);

                    // The percentage decision reads the GarantierteRente entry, but the amount
                    // branch below reads the Sofortleistung entry with no payment mode. So the
                    // unit and the amount can come from different entries.
                    var _werteinheit = getWerteinheit(_zv, BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente);
                    if (_werteinheit == BT_ST_Werteinheit.Prozent_10)
                    {
                        zusatzversicherungen.RU_Einschluss_Prozentsatz = Convert.ToDouble(_zv.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente));
                    }
                    else
                    {
                        zusatzversicherungen.RU_Versicherungssumme = Convert.ToDouble(_zv.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.Sofortleistung));
                    }

                    // The medical surcharge is the first condition of kind RisikoZuAbschlag in
                    // category Zuschlag. If none matches, SH_Medizinzuschlag keeps its previous
                    // value.
                    BT_Kondition _medKondition = _zv.Kondition.Where(k => k.ArtID == BT_EnumKonditionBasis.RisikoZuAbschlag && k.KategorieID == BT_EnumKategorieIDBasis.Zuschlag).FirstOrDefault();
                    if (_medKondition != null)
                    {
                        zusatzversicherungen.SH_Medizinzuschlag = Convert.ToDouble(_medKondition.Wert);
                    }
                    // The occupational surcharge uses the same lookup with kind
                    // BerufsZuschlagAbschlag, and only the first match is used.
                    BT_Kondition _berufKondition = _zv.Kondition.Where(k => k.ArtID == BT_EnumKonditionErweitert.BerufsZuschlagAbschlag && k.KategorieID == BT_EnumKategorieIDBasis.Zuschlag).FirstOrDefault();
                    if (_berufKondition != null)
                    {
                        zusatzversicherungen.SH_Berufszuschlag = Convert.ToDouble(_berufKondition.Wert);
                    }
                }

                else if (_zv is BT_ArbeitskraftAbsicherung && (_zv as BT_ArbeitskraftAbsicherung).Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Beitragsbefreiung && (_zv as BT_ArbeitskraftAbsicherung).Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.UnfallBU_UBU)
                {
                    // Reached only for BT_ArbeitskraftAbsicherung products that combine
                    // Beitragsbefreiung with the UnfallBU_UBU variant, and only if the
                    // DreadDisease branch did not match.
                    zusatzversicherungen.UB_Endalter =
                                            Convert.ToDouble(_zv.Endalter);
                    zusatzversicherungen.UB_Dauer =
                        Convert.ToDouble(_zv.Dauer.LaufzeitJahre);
                    zusatzversicherungen.UB_Versicherungssumme =
                        Convert.ToDouble(_zv.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.Versicherungssumme));
                }

                else if (_zv.IstUnfallBUZusatzVersicherungUR())
                {
                    // These are the UR products that the BR branch of the first chain excluded.
                    // They get their own end age, term and pension fields.
                    zusatzversicherungen.UR_Endalter =
                        Convert.ToDouble(_zv.Endalter);
                    zusatzversicherungen.UR_Dauer =
                        Convert.ToDouble(_zv.Dauer.LaufzeitJahre);
                    // Same percentage-or-monthly-amount rule as for the BR pension, written to the
                    // UR fields.
                    var _werteinheit = getWerteinheit(_zv, BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente);
                    if (_werteinheit == BT_ST_Werteinheit.Prozent_10)
                    {
                        zusatzversicherungen.UR_Einschluss_Prozentsatz = Convert.ToDouble(_zv.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente));
                    }
                    else
                    {
                        zusatzversicherungen.UR_Versicherungssumme =
                            Convert.ToDouble(_zv.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente,
                                                                                        BT_ST_Zahlungsweise.Monatlich_8));

                    }
                }

                else if (_zv.IstSchnellHilfeB())
                {
                    // Lump-sum variant: only end age, term and the Versicherungssumme entry are
                    // copied, with no unit check.
                    zusatzversicherungen.SB_Endalter =
                        Convert.ToDouble(_zv.Endalter);
                    zusatzversicherungen.SB_Dauer =
                        Convert.ToDouble(_zv.Dauer.LaufzeitJahre);
                    zusatzversicherungen.SB_Versicherungssumme =
                        Convert.ToDouble(_zv.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.Versicherungssumme));
                }

                else if (_zv.IstSchnellHilfeR())
                {
                    zusatzversicherungen.SR_Endalter =
                        Convert.ToDouble(_zv.Endalter);
                    zusatzversicherungen.SR_Dauer =
                        Convert.ToDouble(_zv.Dauer.LaufzeitJahre);
                    // Pension variant: percentage or monthly amount is chosen by the unit of the
                    // GarantierteRente entry, as in the other pension branches.
                    var _werteinheit = getWerteinheit(_zv, BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente);
                    if (_werteinheit == BT_ST_Werteinheit.Prozent_10)
                    {
                        zusatzversicherungen.SR_Einschluss_Prozentsatz = Convert.ToDouble(_zv.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente));

                    }
                    else
                    {
                        zusatzversicherungen.SR_Versicherungssumme = Convert.ToDouble(_zv.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente, BT_ST_Zahlungsweise.Monatlich_8));

                    }
                    // Surcharges for this variant go to the SRente fields, using the same
                    // first-match lookup as the other surcharge blocks.
                    BT_Kondition _medKondition = _zv.Kondition.Where(k => k.ArtID == BT_EnumKonditionBasis.RisikoZuAbschlag && k.KategorieID == BT_EnumKategorieIDBasis.Zuschlag).FirstOrDefault();
                    if (_medKondition != null)
                    {
                        zusatzversicherungen.SRente_Medizinzuschlag = Convert.ToDouble(_medKondition.Wert);
                    }
                    BT_Kondition _berufKondition = _zv.Kondition.Where(k => k.ArtID == BT_EnumKonditionErweitert.BerufsZuschlagAbschlag && k.KategorieID == BT_EnumKategorieIDBasis.Zuschlag).FirstOrDefault();
                    if (_berufKondition != null)
                    {
                        zusatzversicherungen.SRente_Berufszuschlag = Convert.ToDouble(_berufKondition.Wert);
                    }

                }
                #endregion

                // Runs for every product, whichever branches above applied, so UBUZ surcharges are
                // picked up even when no UB or UR fields were set.
                if (_zv.IstUBuz())
                {
                    BT_Kondition _medKondition = _zv.Kondition.Where(k => k.ArtID == BT_EnumKonditionBasis.RisikoZuAbschlag && k.KategorieID == BT_EnumKategorieIDBasis.Zuschlag).FirstOrDefault();
                    if (_medKondition != null)
                    {
                        zusatzversicherungen.UBUZ_Medizinzuschlag = Convert.ToDouble(_medKondition.Wert);
                    }
                    BT_Kondition _berufKondition = _zv.Kondition.Where(k => k.ArtID == BT_EnumKonditionErweitert.BerufsZuschlagAbschlag && k.KategorieID == BT_EnumKategorieIDBasis.Zuschlag).FirstOrDefault();
                    if (_berufKondition != null)
                    {
                        zusatzversicherungen.UBUZ_Berufszuschlag = Convert.ToDouble(_berufKondition.Wert);
                    }
                }

                // For BUZ products only the medical surcharge is copied; no occupational surcharge
                // is read here.
                if (_zv.IstBuz())
                {
                    BT_Kondition _medKondition = _zv.Kondition.Where(
                        k => k.ArtID == BT_EnumKonditionBasis.RisikoZuAbschlag && k.KategorieID == BT_EnumKategorieIDBasis.Zuschlag).
                        FirstOrDefault();
                    if (_medKondition != null)
                    {
                        zusatzversicherungen.BU_Medizinzuschlag = Convert.ToDouble(_medKondition.Wert);
                    }
                }
            } // end: foreach

            //Hauptversicherung

            zusatzversicherungen.BUZ_Rente_Maxmal = 0;

            // After the loop, only the medical surcharge of the main coverage is copied, using the
            // same first-match rule as for the supplementary products.
            BT_Kondition _medKondition2 = hauptversicherung.Kondition.Where(k => k.ArtID == BT_EnumKonditionBasis.RisikoZuAbschlag && k.KategorieID == BT_EnumKategorieIDBasis.Zuschlag).FirstOrDefault();
            if (_medKondition2 != null)
            {
                zusatzversicherungen.HV_Medizinzuschlag = Convert.ToDouble(_medKondition2.Wert);
            }


        }  // end: fuellenZusatzversicherungen

        /// <summary>
        /// Returns the unit of the first entry of the given type. It returns null when the product
        /// has no such entry or when that entry has no unit. A null result never equals Prozent_10,
        /// so callers then write the amount field.
        /// </summary>
        static BT_ST_Werteinheit? getWerteinheit(BT_Elementarprodukt _versicherung, BT_EnumVersicherungssummeOderLeistungBasis _typ)
        {
            List<BT_VersicherungssummeOderLeistung> _vsl = _versicherung.GetVersicherungssummeOderLeistungObjekte(_typ);

            if (_vsl.Any())
            {
                if (_vsl.FirstOrDefault().Werteinheit != null)
                {
                    return _vsl.FirstOrDefault().Werteinheit;
                }
            }
            return null;
        }



        /// <summary>
        /// Fills xpzus from the mapping table, using the question groups of the person's first risk
        /// assessment. When person is null, nothing is set, including Koerperlich_Taetig.
        /// </summary>
        public void fuellenXPZus_Segment(BT_Person person, BT_XPzus_Segment xpzus)
        {
            if (person != null)
            {
                //// Belegungsübersicht einlesen
                BT_List<BT_Fragenkomplex> fragenkomplex = person.GetRisikopruefung().FirstOrDefault().Fragenkomplex;
                // The mapping table is a resource string, wrapped into a UTF-8 stream so that it
                // can be read row by row like a file.
                var _dateiinhalt = new System.IO.StreamReader(new System.IO.MemoryStream(Encoding.UTF8.GetBytes(Resources.Belegung_HOST_CalneDex_Zentator)));
                // The first row is read before the loop; each later row comes from the reads below
                // or from SetVariableValue.
                var _datensatz = GetZelleAusTabelle(_dateiinhalt);

                // The table is read as a cursor: SetVariableValue receives the reader and the
                // current row by ref and must advance it, otherwise this loop never reaches the
                // end of stream. Rows with fewer than four cells or an empty path are skipped by
                // reading the next row here.
                // GetZelleAusTabelle and SetVariableValue leave the row null only at the end of the
                // stream, so the last row read is still processed before the loop ends.
                while (_datensatz != null)
                {
                    // Cells used per row: target data object, data path, variable name and value.
                    // Any cells beyond the fourth are ignored.
                    if (_datensatz.Count() > 3)
                    {
                        string _datenObjekt = _datensatz[0];
                        string _datenPfad = _datensatz[1];
                        string _variable = _datensatz[2];
                        string _wert = _datensatz[3];
                        if (!String.IsNullOrEmpty(_datenPfad))
                        {
                            // The reader is passed along so that the callee can read the next row
                            // itself and hand it back through the ref parameter.
                            SetVariableValue(_dateiinhalt, _datenObjekt, _datenPfad, _variable, _wert, fragenkomplex, xpzus, ref _datensatz);
                        }
                        else
                        {
                            _datensatz = GetZelleAusTabelle(_dateiinhalt);
                        }
                    }
                    else
                    {
                        _datensatz = GetZelleAusTabelle(_dateiinhalt);
                    }

                }
                // Set unconditionally after the table has been applied, so it overrides any value
                // a table row wrote to this field.
                xpzus.Koerperlich_Taetig = "N";

            }

        } //end fuellenXPZus_Segment

    } //end class BT_Hostdatenfuellen
}
