/*
 * Calculates an offer for a company-pension product by preparing the product and the insured
 * person, running the life calculation, and then post-processing its messages and target values.
 * RechneAngebot validates first and returns early on errors. When the survivor pension is given as
 * an archived annual amount, BerechneHinterbliebenenProzentsatz first searches for the percentage
 * that reproduces that amount, running the life calculation repeatedly. Target values on the
 * product and on the survivor pension object are shared state that these calculations overwrite,
 * so they are saved beforehand and then restored or replaced depending on the messages returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;

using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Partner;

using SYRIVO.Net.DM.Schnittstelle;

using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.BL.Benutzerverwaltung;

using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.LebenBasis;

using SYRIVO.Helper.Common;

namespace SYRIVO.Net.BL.BAV
{
    public partial class BT_BAV : BT_BavBasis, IBT_BiproLebenWebservice
    {
        //#############################################################################################
        //
        // Methoden
        //
        //#############################################################################################
        public IEnumerable<IBT_Meldung> RechneAngebot()
        {
            BT_Leben BLLeben_vorAngebot = getBlLebenVorRechnung();

            IEnumerable<IBT_Meldung> TarifMeldungen = null;
            // Tariff corrections run only when a consumer is set; their messages are kept aside
            // and merged only if validation passes.
            if (ConsumerId != null)
            {
                TarifMeldungen = BLLeben_vorAngebot.KorrigiereKomplett();
            }

            LebenProdukt.KorrigiereAnBeitrag();

            // Any error from validation ends the calculation here and the tariff messages are
            // dropped.
            IEnumerable<IBT_Meldung> Meldungen = Pruefen(false);

            if (Meldungen.HatFehler())
            {
                return Meldungen;
            }

            if (TarifMeldungen != null && TarifMeldungen.Any() == true)
            {
                Meldungen = Meldungen.Concat(TarifMeldungen);
            }

            //BT000347851 Beruf unter aktuelle Tätigkeit auch in die SF.Berufsschlüssel schreiben (für Risikoanalyse wegen Beruf-Krit)
            BT_Person person = VersichertePerson;

            // Without an occupation the key is cleared rather than left at a previous value; if
            // the occupation yields no criteria object the key is left unchanged.
            if (person.Berufstaetigkeit == null
                || person.Berufstaetigkeit.Beruf == null)
            {
                person.SetBerufsschluessel(null);
            }
            else
            {
                BT_Berufkriterien Berufkriterien = BT_Berufkriterien.Create(person.Berufstaetigkeit.Beruf);
                if (Berufkriterien != null)
                {
                    person.SetBerufsschluessel(Berufkriterien.Berufsschluessel);
                }
            }

            SetzeArbeitgeberUndVersicherungsnehmer();
            //Hinterbliebenenrente wird bei der Berechnung angepasst, deshalb muss der alte Vorgabewert aufbewahrt werden

            BT_Rente rente = LebenElementarProduktHV as BT_Rente;
            Decimal? _vorgabewertHR = null;
            List<IBT_Meldung> hinterbliebenenRenteMeldungen = null;
            
            // Only an archived survivor pension amount triggers the percentage search, because the
            // search overwrites both its kind and its value.
            if(rente != null && rente.Hinterbliebenenversorgung != null && rente.Hinterbliebenenversorgung.VorgabeArt == BT_ST_VorgabeArt.Archivwert)
            {
                _vorgabewertHR = rente.Hinterbliebenenversorgung.VorgabeWert;
                hinterbliebenenRenteMeldungen = BerechneHinterbliebenenProzentsatz();

                // On failure the archived kind and amount are put back, so the object is unchanged
                // for the caller.
                if (hinterbliebenenRenteMeldungen.HatFehler())
                {
                    rente.Hinterbliebenenversorgung.VorgabeArt = BT_ST_VorgabeArt.Archivwert;
                    rente.Hinterbliebenenversorgung.VorgabeWert = _vorgabewertHR;
                }
            }

            Decimal? jahresrenteSkepulieren = null;
            // The product's annual pension target is saved because the offer calculation may
            // change it.
            if(VorgabeArt == BT_VorgabeArtInfo.JahresrenteGesamtBezogenAufRente.Schluessel)
            {
                jahresrenteSkepulieren = BT_Vorgabewert.GetVorgabeWert(LebenProdukt);
            }

            List<IBT_Meldung> meldung = new List<IBT_Meldung>();
            // If the survivor search failed, its error messages replace the offer calculation
            // entirely.
            if (hinterbliebenenRenteMeldungen == null || hinterbliebenenRenteMeldungen.HatFehler() == false)
            {
                meldung.AddRange(BLLeben_vorAngebot.RechneAngebot());
                Daten = BLLeben_vorAngebot.Daten;
                MeldungGarantieleistungKannNichtErreichtWerden(meldung);
            }
            else
            {
                meldung = hinterbliebenenRenteMeldungen;
            }

            //Vorgabewert wieder herstellen
            BT_Produkt produkt = LebenProdukt;
            if (VorgabeArt == BT_VorgabeArtInfo.JahresrenteGesamtBezogenAufRente.Schluessel)
            {
                // The saved target is written back unless the calculation returned a hint whose
                // text starts with "Der Vorgabewert".
                if (!meldung.Any(x => x.ArtID == BT_ST_Meldungsart.Hinweis && x.Text.StartsWith("Der Vorgabewert")))
                {
                    BT_Vorgabewert.SetVorgabeWert(jahresrenteSkepulieren, produkt);
                }
            }
            if (VorgabeArt == BT_VorgabeArtInfo.BruttoBeitrag.Schluessel)
            {
                // For a gross-contribution target, a mixed-financed product with such a hint gets
                // its contribution corrected again; only an error result from that correction is
                // reported.
                if (meldung.Any(x => x.ArtID == BT_ST_Meldungsart.Hinweis && x.Text.StartsWith("Der Vorgabewert")) && produkt.IstMischfinanzierteBav())
                {
                    IBT_Meldung result = produkt.KorrigiereAnBeitrag();
                    if (result != null && result.ArtID == BT_ST_Meldungsart.Fehler)
                    {
                        meldung.Add(result);
                    }

                }
            }

            if (hinterbliebenenRenteMeldungen != null && !(hinterbliebenenRenteMeldungen.HatFehler()))
            {
                rente = LebenElementarProduktHV as BT_Rente;
                // The new guaranteed monthly survivor pension is turned into an annual amount for
                // comparison with the archived one.
                Decimal? _vorgabeNeuHR = Convert.ToDecimal(base.HinterbliebenenrenteMonatlichGarantiert(LebenProdukt, 0)) * 12;
                // Accepted deviation is 98.5% to 101.5%; for example an archived 1200 and a new
                // 1220 give about 1.0167, which is outside, so the hint is raised. A null archived
                // value gives a null ratio, both comparisons are false and the else branch runs.
                if (_vorgabeNeuHR / _vorgabewertHR > ((decimal)101.5 / 100) || _vorgabeNeuHR / _vorgabewertHR < (decimal)98.5/100)
                {
                    // The hint goes to the inherited Meldungen collection, not to the local list
                    // meldung.
                    base.Meldungen.Add(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.Allgemein, Resource.HinweisHinterbliebenenrenteAngepasst));

                    // Only serial offers store the new amount as the archived value; otherwise the
                    // object keeps the percentage kind set by the search.
                    if (IstSerienangebotBAV)
                    {
                        rente.Hinterbliebenenversorgung.VorgabeArt = BT_ST_VorgabeArt.Archivwert;
                        rente.Hinterbliebenenversorgung.VorgabeWert = _vorgabeNeuHR;
                    }
                }
                else
                {
                    // Within tolerance the archived amount is restored and the search messages are
                    // reported.
                    rente.Hinterbliebenenversorgung.VorgabeArt = BT_ST_VorgabeArt.Archivwert;
                    rente.Hinterbliebenenversorgung.VorgabeWert = _vorgabewertHR;

                    meldung.AddRange(hinterbliebenenRenteMeldungen);
                }
            }

            // Any hint with no error leads to a contribution check, whose failure is reported as a
            // general calculation error.
            if (meldung.Any(meld => meld.ArtID == BT_ST_Meldungsart.Hinweis))
            {
                if (!meldung.Any(meld => meld.ArtID == BT_ST_Meldungsart.Fehler))
                {
                    var pruefeBavBeitrag = PruefeBavBeitrag(false);

                    if (pruefeBavBeitrag != null && pruefeBavBeitrag.ArtID == BT_ST_Meldungsart.Fehler)
                    {
                        meldung.Add(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Allgemein, Resource.FehlerRechnungNichtMgl));
                    }
                }
            }

            /////////////////////////////////////////////////
            // Rechnungsergebnis bereitstellen
            ////////////////////////////////////////////////
            return Meldungen.Concat(meldung);
            
        }

        /// <summary>
        /// Rewrites, in place, the text of the first matching failure message when the product has
        /// a disability rider that is not the main insurance.
        /// </summary>
        private void MeldungGarantieleistungKannNichtErreichtWerden(IEnumerable<IBT_Meldung> meldungen)
        {
            if (LebenProdukt.Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().Any(x => x.IstHauptversicherung == false))
            {
                // Both prefixes begin with a space and are matched exactly.
                var meldung = meldungen.ToList().FirstOrDefault(x => x.Text.StartsWith(" Auch die automatische") || x.Text.StartsWith(" Ergebnisse können nicht"));
                if (meldung != null)
                {
                    // The text is replaced only for a pension payment mode or a Pensionskasse
                    // product.
                    if (LebenElementarProduktHV.GewuenschteZahlungsweise == BT_ST_Zahlungsweise.Rente
                        || LebenProdukt.IstPensionskasse())
                    {
                        meldung.Text = "Es konnte kein Angebot berechnet werden. Versuchen Sie den Vorgabewert der Zusatzversicherung zu reduzieren.";
                    }
                }
            }
        }

        /// <summary>
        /// Searches for the survivor percentage between 1 and 100 whose guaranteed monthly survivor
        /// pension matches the archived annual amount divided by 12, using linear interpolation
        /// between a lower bound x and an upper bound y with their results x_value and y_value.
        /// </summary>
        private List<IBT_Meldung> BerechneHinterbliebenenProzentsatz()
        {
            int anzahlMonate = 12;
            decimal? x = 1;
            decimal? y = 100;
            decimal? y_value = null;
            decimal? x_value = null;
            BT_Hinterbliebenenversorgung hrObject = null;
            BT_Rente rente = LebenElementarProduktHV as BT_Rente;
            var monatsrente = rente.Hinterbliebenenversorgung.VorgabeWert;

            decimal? vorgabe = BT_Vorgabewert.GetVorgabeWert(LebenProdukt);
            monatsrente = monatsrente / anzahlMonate;
            // At most 30 passes; each pass recalculates only a bound whose value was reset to
            // null.
            for (int i = 0; i < 30; i++)
            {
                // A previous run may have changed the product target, so it is put back before
                // each calculation.
                if (vorgabe != BT_Vorgabewert.GetVorgabeWert(LebenProdukt))
                {
                    BT_Vorgabewert.SetVorgabeWert(vorgabe, LebenProdukt);
                }
                if (x_value == null)
                {
                    hrObject = ((BT_Rente)LebenElementarProduktHV).Hinterbliebenenversorgung;
                    hrObject.VorgabeArt = BT_ST_VorgabeArt.JahresrenteGesamtBezogenaufenthHinterbliebenenrente;
                    hrObject.VorgabeWert = x;

                    BlLeben.RechneAngebot();

                    // The first calculation error stops the search and only the error messages are
                    // returned.
                    if (BlLeben.Meldungen.Any(meld => meld.ArtID == BT_ST_Meldungsart.Fehler))
                    {
                        return BlLeben.Meldungen.Where(meld => meld.ArtID == BT_ST_Meldungsart.Fehler).ToList();
                    }

                    Daten = BlLeben.Daten;
                    x_value = SucheBetragDecimal(LebenProdukt, 0, BT_EnumLeistungsArtVerlaufEintragErweitert.GarantierteMonatliche_115, null, null);
                }
                if (y_value == null)
                {
                    hrObject = ((BT_Rente)LebenElementarProduktHV).Hinterbliebenenversorgung;
                    hrObject.VorgabeArt = BT_ST_VorgabeArt.JahresrenteGesamtBezogenaufenthHinterbliebenenrente;
                    hrObject.VorgabeWert = y;

                    BlLeben.RechneAngebot();
                    if (BlLeben.Meldungen.Any(meld => meld.ArtID == BT_ST_Meldungsart.Fehler))
                    {
                        return BlLeben.Meldungen.Where(meld => meld.ArtID == BT_ST_Meldungsart.Fehler).ToList();
                    }

                    Daten = BlLeben.Daten;
                    y_value = SucheBetragDecimal(LebenProdukt, 0, BT_EnumLeistungsArtVerlaufEintragErweitert.GarantierteMonatliche_115, null, null);
                }
                // faktor is the amount per percent at the upper bound, used below to choose which
                // bound to move.
                var faktor = y_value / y;
                if (x_value == y_value)
                {
                    // Equal results with bounds at most 0.01 apart mean no further progress is
                    // possible.
                    if (((y - x) <= (decimal)0.01))
                    {
                        break;
                    }
                }

                var diff = y_value - x_value;
                var delta = y - x;
                // Example: target annual 2400 gives monthly 200; x=1 yields 10 and y=100 yields
                // 400, so the slope is 390/99, about 3.94, and the estimate is 1 + 190/3.94, about
                // 49.23.
                var Steigung = diff / delta;

                // A flat slope would divide by zero in the interpolation.
                if (Steigung == 0)
                {
                    break;
                }

                //Annahme: x_value ist kleiner als die gewünschte Rente und y_value ist größer als die gewünschte Rente
                //        <100%                                        >100%
                var diffH = x + ((monatsrente - x_value) / Steigung);

                // In the example the slope 3.94 is below faktor 4.0, so y becomes 49.23 and is
                // recalculated next pass.
                if (Steigung >= faktor)
                {
                    // A bound within 0.1% of the target is accepted and left on the survivor
                    // object.
                    if (x_value >= monatsrente * (decimal)(0.999)
                        && x_value <= monatsrente * (decimal)(1.001))
                    {
                        hrObject.VorgabeWert = x;
                        break;
                    }

                    // New bounds are rounded to two decimals and clamped to 1..100.
                    x = Math.Round((decimal)(diffH), 2);
                    if (x > 100) x = 100;
                    if (x < 1) x = 1;
                    x_value = null;
                }
                else
                {
                    if (y_value >= monatsrente * (decimal)(0.999)
                        && y_value <= monatsrente * (decimal)(1.001))
                    {
                        hrObject.VorgabeWert = y;
                        break;
                    }

                    y = Math.Round((decimal)(diffH), 2);
                    if (y > 100) y = 100;
                    if (y < 1) y = 1;
                    y_value = null;
                }

                // Equal bounds end the search; on any exit without acceptance the object holds the
                // last percentage calculated.
                if (x == y) break;

                // Swapping keeps x below y together with their results.
                if (x > y)
                {
                    var tmp = x;
                    x = y;
                    y = tmp;
                    var tmp2 = x_value;
                    x_value = y_value;
                    y_value = tmp2;
                }
            }

            // Stores the percentage left on the object, which is the accepted bound when one was found.
            HinterbliebenenStufe = rente.Hinterbliebenenversorgung.VorgabeWert;
            // Returns the messages of the last life calculation run.
            return BlLeben.Meldungen.ToList();
        }
    }
}
