using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.VersorgungBasis;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Druck;

namespace SYRIVO.Net.BL.AnalyseDruck
{
    /// <summary>
    /// Zusammenführung aller analyserelevanten Daten
    /// </summary>
    public partial class BT_AnalyseDruck : BT_VersorgungBasis
    {
        #region Analyse mit ersten Balken-Grafiken

        private BT_DruckInfoErweitert ErzeugeGrafikLückeAlterBuTod(BT_Versorgungsbaustein alterWunsch,
            BT_Versorgungsbaustein todWunsch, BT_VersorgungsSumme alterSumme, BT_VersorgungsSumme buSumme,
            BT_VersorgungsSumme todSumme)
        {
            // A positive target is required, because every bar height is scaled against it.
            if (alterWunsch == null || alterWunsch.Wert == null || alterWunsch.Wert <= 0)
                return null;

            var isPerson = KundeAlsPerson != null;
            var istMitTod = todWunsch != null && todWunsch.Wert > 0;

            // Template name and variant number must stay paired. The variants with a death bar
            // fill slots 6 and 7 as well.
            var info = new BT_DruckInfoErweitert(istMitTod ? "BT060A000" : "BT060A001")
                           {
                               VariantenNrInReport = (istMitTod ? 600 : 601),
                               ZusatzInfo = BT_BausteinZusatzInfo.ZiGruppenBalkenObjekt,
                               Abstand = BT_BausteinAbstand.BzGruppenObjekt
                           };

            // A missing sum counts as zero, which still draws a minimum-height bar and shows the
            // full target as the gap.
            var alterWert = (alterSumme != null && alterSumme.NettoWert != null)
                                ? Math.Round(alterSumme.NettoWert.Value)
                                : decimal.Zero;
            var buWert = (buSumme != null && buSumme.NettoWert != null)
                             ? Math.Round(buSumme.NettoWert.Value)
                             : decimal.Zero;
            // The death sum uses Wert, not NettoWert as the other sums do.
            var todWert = (todSumme != null && todSumme.Wert != null) ? Math.Round(todSumme.Wert.Value) : decimal.Zero;
            var ziel = Math.Round(alterWunsch.Wert.Value);
            // die Maximalhöhe wird durch die maximale Leiste bestimmt (je höher, desto mehr wird auf mehr gestapelt)
            var maxHöhe = new List<decimal> { ziel, todWert, alterWert, buWert }.Max();
            // wenn die Lücke für die Altersversorgung zu gering ist, bleibt die Maximalhöhe nahe am Ziel
            if (maxHöhe / ziel > 1.5m)
                maxHöhe = ziel * 1.5m;
            // Werte ausgeben und Balken zeigen
            var pos = SchreibeBalkenZiel(ziel, maxHöhe, 250, 1, info);
            // Slots 2/3 hold retirement and 4/5 hold income loss.
            SchreibeBalkenLücke(ziel, alterWert, pos, maxHöhe, 37, 250, 2, info);
            SchreibeBalkenLücke(ziel, buWert, pos, maxHöhe, 37, 250, 4, info);
            if (istMitTod)
                SchreibeBalkenLücke(ziel, todWert, pos, maxHöhe, 37, 250, 6, info);
            return info;
        }


        private BT_DruckInfoErweitert ErzeugeGrafikLückeKrankenPflege(BT_Versorgungsbaustein wunschKranken, BT_Versorgungsbaustein wunschPflege)
        {
            // The care target is mandatory; the health target is optional.
            if (wunschPflege == null || wunschPflege.Wert == null || wunschPflege.Wert <= 0)
                return null;

            var analyseD = AnalysePartnerDatenKunde;
            var istMitKranken = wunschKranken != null && wunschKranken.Wert > 0;

            var info = new BT_DruckInfoErweitert(istMitKranken ? "BT061A000" : "BT061A001")
                           {
                               VariantenNrInReport = (istMitKranken ? 610 : 611),
                               ZusatzInfo = BT_BausteinZusatzInfo.ZiGruppenBalkenObjekt,
                               Abstand = BT_BausteinAbstand.BzGruppenObjekt
                           };

            var kkSumme = analyseD != null ? analyseD.GetVersorgungsSumme(BT_ST_Versorgungsart.Krankentagegeld) : null;
            var krankhausSumme = analyseD != null
                                     ? analyseD.GetVersorgungsSumme(BT_ST_Versorgungsart.KrankenhausSumme)
                                     : null;

            // Health insurance is compared with the health target and the hospital sum with the
            // care target.
            var kkWert = (kkSumme != null && kkSumme.NettoWert != null) ? Math.Round(kkSumme.NettoWert.Value) : decimal.Zero;
            var krkHausWert = (krankhausSumme != null &&
                               krankhausSumme.NettoWert != null)
                                  ? Math.Round(krankhausSumme.NettoWert.Value)
                                  : decimal.Zero;
            var ziel1 = (wunschKranken != null && wunschKranken.Wert != null) ? Math.Round(wunschKranken.Wert.Value) : decimal.Zero;
            var ziel2 = Math.Round(wunschPflege.Wert.Value);

            // die Maximalhöhe wird durch die maximale Leiste bestimmt (je höher, desto mehr wird auf mehr gestapelt)
            var maxHöhe = new List<decimal> { ziel1, ziel2, krkHausWert, kkWert }.Max();

            // wenn die Lücke für die Krankenversorgung zu gering ist, bleibt die Maximalhöhe nahe am Ziel
            if (istMitKranken)
            {
                // Only reached when the health target is above zero, so the division is defined.
                if (maxHöhe / ziel1 > 1.5m)
                    maxHöhe = ziel1 * 1.5m;

                // Werte ausgeben und Balken zeigen
                var pos1 = SchreibeBalkenZiel(ziel1, maxHöhe, 250, 1, info);
                SchreibeBalkenLücke(ziel1, kkWert, pos1, maxHöhe, 37, 250, 2, info);
                // The care chart is rescaled from the uncapped maximum, so the cap applied to the
                // health bars does not carry over.
                maxHöhe = new List<decimal> { ziel1, ziel2, krkHausWert, kkWert }.Max();
            }

            // wenn die Lücke für die Pflegeversorgung zu gering ist, bleibt die Maximalhöhe nahe am Ziel
            if (maxHöhe / ziel2 > 1.5m)
                maxHöhe = ziel2 * 1.5m;

            // Werte ausgeben und Balken zeigen
            var pos2 = SchreibeBalkenZiel(ziel2, maxHöhe, 250, 5, info);

            // Care uses slots 5 to 7 and health uses 1 to 3; slot 4 stays unused in this chart.
            SchreibeBalkenLücke(ziel2, krkHausWert, pos2, maxHöhe, 37, 250, 6, info);

            return info;
        }

        private BT_DruckInfoErweitert ErzeugeGrafikLückeKvBuTod(BT_Versorgungsbaustein wunschKranken,
            BT_Versorgungsbaustein todWunsch, BT_VersorgungsSumme kvSumme, BT_VersorgungsSumme buSumme,
            BT_VersorgungsSumme todSumme)
        {
            // An unset flag counts as not captured, so no chart is produced.
            var mitTgA = AnalyseDaten.GetTeilanalyseErfassung(BT_ST_TeilanalyseArt.Existenzsicherheit) ?? false;
            if (!mitTgA)
                return null;
            var isPerson = KundeAlsPerson != null;
            var istMitBu = wunschKranken != null && wunschKranken.Wert > 0;

            var istMitTod = todWunsch != null && todWunsch.Wert > 0;

            BT_DruckInfoErweitert info;

            // Without an income-loss target, slots 2 and 3 stay unfilled and the report uses the
            // ExB variants 622/623.
            if (!istMitBu)
                info = new BT_DruckInfoErweitert(istMitTod ? "Dia_ExB1" : "Dia_ExB2")
                           {
                               VariantenNrInReport = (istMitTod ? 622 : 623),
                               ZusatzInfo = BT_BausteinZusatzInfo.ZiGruppenBalkenObjekt,
                               Abstand = BT_BausteinAbstand.BzGruppenObjekt
                           };
            else
                info = new BT_DruckInfoErweitert(istMitTod ? "Dia_Ex_1" : "Dia_Ex_2")
                           {
                               VariantenNrInReport = (istMitTod ? 620 : 621),
                               ZusatzInfo = BT_BausteinZusatzInfo.ZiGruppenBalkenObjekt,
                               Abstand = BT_BausteinAbstand.BzGruppenObjekt
                           };

            var kvSummeWert = (kvSumme != null && kvSumme.NettoWert != null)
                                  ? Math.Round(kvSumme.NettoWert.Value)
                                  : decimal.Zero;
            var buWert = (buSumme != null && buSumme.NettoWert != null)
                             ? Math.Round(buSumme.NettoWert.Value)
                             : decimal.Zero;
            var todWert = (todSumme != null && todSumme.Wert != null) ? Math.Round(todSumme.Wert.Value) : decimal.Zero;
            // The health target from the partner data takes precedence over the passed income-loss
            // target.
            var ziel = Math.Round(AnalysePartnerDatenKunde.GetGewuenschteVersorgungWert(BT_ST_Versorgungsart.Krankentagegeld) ?? 0);

            // Fallback: falls kein Ziel für KV vorhanden ist, aber die BU-Lücke schon
            // (wenn keines der Felder mit Werten >0 gefüllt ist, wird gar kein Diagramm erzeugt)
            if (ziel == 0 && wunschKranken != null && wunschKranken.Wert > 0)
                ziel = wunschKranken.Wert != null ? wunschKranken.Wert.Value : 1;
            
            // Without any target the chart is dropped, which also avoids dividing by zero when
            // scaling.
            if (ziel == 0) return null;

            // die Maximalhöhe wird durch die maximale Leiste bestimmt (je höher, desto mehr wird auf mehr gestapelt)
            var maxHöhe = new List<decimal> { ziel, todWert, kvSummeWert, buWert }.Max();
            // wenn die Lücke für die Krankenversorgung zu gering ist, bleibt die Maximalhöhe nahe am Ziel
            if (maxHöhe / ziel > 1.5m)
                maxHöhe = ziel * 1.5m;
            // Werte ausgeben und Balken zeigen
            var pos = SchreibeBalkenZiel(ziel, maxHöhe, 250, 1, info);
            // The health-insurance bar is only drawn when an income-loss target is present; the
            // income-loss bar in slots 4/5 is always drawn.
            if (istMitBu)
                SchreibeBalkenLücke(ziel, kvSummeWert, pos, maxHöhe, 37, 250, 2, info);
            SchreibeBalkenLücke(ziel, buWert, pos, maxHöhe, 37, 250, 4, info);
            if (istMitTod)
                SchreibeBalkenLücke(ziel, todWert, pos, maxHöhe, 37, 250, 6, info);
            return info;
        }

        /// <summary>
        /// Retirement-only chart with one target bar and one gap bar (slots 1 to 3).
        /// </summary>
        private BT_DruckInfoErweitert ErzeugeGrafikLückeAlter(BT_Versorgungsbaustein alterWunsch, BT_VersorgungsSumme alterSumme)
        {
            // Besides a positive target, the retirement part of the analysis must be captured.
            if (alterWunsch == null || alterWunsch.Wert == null || alterWunsch.Wert <= 0)
                return null;

            var mitTgA = AnalyseDaten.GetTeilanalyseErfassung(BT_ST_TeilanalyseArt.Zukunftssicherheit) ?? false;
            if (!mitTgA) 
                return null;

            var info = new BT_DruckInfoErweitert("Dia_Alter")
            {
                VariantenNrInReport = 624,
                ZusatzInfo = BT_BausteinZusatzInfo.ZiGruppenBalkenObjekt,
                Abstand = BT_BausteinAbstand.BzGruppenObjekt
            };

            var alterWert = (alterSumme != null && alterSumme.NettoWert != null) ? Math.Round(alterSumme.NettoWert.Value) : decimal.Zero;
            var ziel = Math.Round(alterWunsch.Wert.Value);
            // die Maximalhöhe wird durch die maximale Leiste bestimmt (je höher, desto mehr wird auf mehr gestapelt)
            var maxHöhe = new List<decimal> { ziel, alterWert }.Max();
            // wenn die Lücke für die Altersversorgung zu gering ist, bleibt die Maximalhöhe nahe am Ziel
            if (maxHöhe / ziel > 1.5m)
                maxHöhe = ziel * 1.5m;
            // Werte ausgeben und Balken zeigen
            var pos = SchreibeBalkenZiel(ziel, maxHöhe, 250, 1, info);
            SchreibeBalkenLücke(ziel, alterWert, pos, maxHöhe, 37, 250, 2, info);
            return info;
        }

        /// <summary>
        /// Returns the pixel height that the gap bars use as their reference. Because of the 1.5
        /// cap, the target bar is always between 166 and max (250) high.
        /// </summary>
        private int SchreibeBalkenZiel(decimal ziel, decimal maxHöhe, int max, int pos, BT_DruckInfoErweitert info)
        {
            // Balkenhöhe des Zielbalkens
            var height = (int)((max * Math.Min(ziel, maxHöhe)) / maxHöhe);
            // Wert-Feld und Balken setzen
            info.VariablenListe.Add(new BT_DruckVarWert("BT006A000_Z0" + pos, ziel.ToString("N0", _nfi) + " EUR"));
            info.AddGruppenObjektHoehe("BT006A000_H0" + pos, height);
            return height;
        }

        /// <summary>
        /// Draws one gap bar against the target bar. Slot pos gets the open gap and slot pos+1 gets
        /// the existing coverage, so callers step pos by 2. Example: max 250, maxHöhe 2000, target
        /// height 250, aktuell 500 gives 62 filled and 188 open; aktuell 1950 gives 243, which is
        /// clamped to 213 filled and 37 open.
        /// </summary>
        private void SchreibeBalkenLücke(decimal ziel, decimal aktuell, int zielHöhe, decimal maxHöhe, int min, int max, int pos, BT_DruckInfoErweitert info)
        {
            // Balkenhöhe für das gefüllte Feld ermitteln
            var height = (int)(max * Math.Min(aktuell, maxHöhe) / maxHöhe);
            // wenn der Balken gar zu klein ist, mindestens die übergebene Minimalhöhe wählen
            if (height < zielHöhe) height = Math.Min(Math.Max(height, min), zielHöhe - min);
            // Balkenhöhe für das leere Feld ermitteln
            var height1 = height > zielHöhe ? 0 : zielHöhe - height;
            // Werte-Felder und Balken setzen
            var v = info.VariablenListe;
            // The gap label stays empty when nothing is left open, so an existing amount at or
            // above the target never prints a difference.
            v.Add(new BT_DruckVarWert("BT006A000_Z0" + pos, height1 > 0 ? (ziel - aktuell).ToString("N0", _nfi) + " EUR" : string.Empty));
            info.AddGruppenObjektHoehe("BT006A000_H0" + pos, height1);
            // The increment moves to the existing-coverage slot, and the height on the next line
            // uses it too.
            v.Add(new BT_DruckVarWert("BT006A000_Z0" + (++pos), aktuell.ToString("N0", _nfi) + " EUR"));
            info.AddGruppenObjektHoehe("BT006A000_H0" + pos, height);
        }

        #endregion
    }
}
