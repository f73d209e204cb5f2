/*
 * Computes legal-protection premium components, each as a Zwischenergebnis, by writing a table
 * element id into the shared DatenFürBeitragstabellenzugriff object and handing it to the
 * inherited standardRechenModul. Most methods are one-step lookups: they set a fixed id and call
 * either the euro-basis calculation or the surcharge/discount calculation, always with DIN1319
 * rounding. A few ids come from the caller or from an IElementIdFabrik instead. The rented-unit
 * and plot methods add their own arithmetic after the lookup: per-mille on rent, a minimum
 * surcharge, or a multiplier based on area. They then fold the incoming running total into
 * Ergebnis and record it in BasisAddition.
 */
using SYRIVO.Net.TarifrechnerOBRENIX.Persistenz;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.RechtsSchutz
{
    /// <summary>
    /// Several ids are shared by more than one method: 1011000, 1001000, 1002000, 1017000, 1006000,
    /// 1007000, 1007100 and 1016000 each appear at least twice. Changing an id in one method
    /// therefore does not change the others that use the same value.
    /// </summary>
    internal class RechtsSchutzRechenFunktionen : AllgemeineRechenfunktionen
    {
        /// <summary>
        /// Takes the running total first and the access data second, the reverse of most euro-basis
        /// methods here. It returns the surcharge or discount that
        /// BerechneZuAbschlagLautBeitragstabelle derives from zwischensumme under element 7003000.
        /// </summary>
        internal Zwischenergebnis BerechneAllInNachlass(decimal zwischensumme,
            DatenFürBeitragstabellenzugriff datenFürBeitragsTabellenZugriff)
        {
            // The id is written into the caller's object before the call, so the lookup receives
            // this element. Any id set earlier on the same object is overwritten.
            datenFürBeitragsTabellenZugriff.ElementId = 7003000;

            return standardRechenModul.BerechneZuAbschlagLautBeitragstabelle(zwischensumme,
                datenFürBeitragsTabellenZugriff,
                ERundungsart.DIN1319);
        }

        internal Zwischenergebnis BerechneArbeitsRechtsschutz(DatenFürBeitragstabellenzugriff
                datenFürBeitragsTabellenZugriff,
            decimal zwischensumme)
        {
            datenFürBeitragsTabellenZugriff.ElementId = 1002000;

            // zwischensumme is passed through unchanged as the euro-basis call's second argument.
            // The Grundbeitrag methods below pass 0 in that position instead.
            return standardRechenModul.BerechneBeitragAufEurobasis(datenFürBeitragsTabellenZugriff,
                zwischensumme,
                ERundungsart.DIN1319);
        }

        internal Zwischenergebnis BerechneArbeitsRechtsschutzFamilieTOP(DatenFürBeitragstabellenzugriff
                datenFürBeitragsTabellenZugriff,
            decimal zwischensumme)
        {
            datenFürBeitragsTabellenZugriff.ElementId = 1001000;

            return standardRechenModul.BerechneBeitragAufEurobasis(datenFürBeitragsTabellenZugriff,
                zwischensumme,
                ERundungsart.DIN1319);
        }

        internal Zwischenergebnis BerechneBeitragGarageUndAbstellplatz(DatenFürBeitragstabellenzugriff
                datenFürBeitragsTabellenZugriff,
            decimal zwischensumme)
        {
            datenFürBeitragsTabellenZugriff.ElementId = 1017000;

            return standardRechenModul.BerechneBeitragAufEurobasis(datenFürBeitragsTabellenZugriff,
                zwischensumme,
                ERundungsart.DIN1319);
        }

        /// <summary>
        /// Unlike its neighbours, this method never assigns ElementId. The lookup uses whatever id
        /// the caller already placed on datenFürBeitragsTabellenZugriff, and the caller must set it
        /// beforehand.
        /// </summary>
        internal Zwischenergebnis BerechneBeitragMieterUndEigentümer(
            DatenFürBeitragstabellenzugriff datenFürBeitragsTabellenZugriff,
            bool beitragsfrei,
            decimal zwischensumme)
        {
            // When beitragsfrei is true, no table access happens at all. The result comes from the
            // base-class helper, which is given the Wohnsitz message text.
            if (beitragsfrei)
            {
                return ErstelleRechenergebnisBeitragsfrei(
                    RechtsSchutzSpezifischeMeldungsTexte.LeistungsartWohnsitz);
            }

            return standardRechenModul.BerechneBeitragAufEurobasis(datenFürBeitragsTabellenZugriff,
                zwischensumme,
                ERundungsart.DIN1319);
        }

        /// <summary>
        /// Takes no running total, so the euro-basis call gets a literal 0m. It uses the same
        /// element 1011000 as BerechneGrundbeitragFahrerRechtsSchutz and
        /// BerechneStrafRechtsSchutzFA.
        /// </summary>
        internal Zwischenergebnis BerechneBeitragTorrania(DatenFürBeitragstabellenzugriff datenFürBeitragsTabellenZugriff)
        {
            datenFürBeitragsTabellenZugriff.ElementId = 1011000;
            return standardRechenModul.BerechneBeitragAufEurobasis(datenFürBeitragsTabellenZugriff, 0m,
                ERundungsart.DIN1319);
        }

        internal Zwischenergebnis BerechneBerufsRechtsschutz(DatenFürBeitragstabellenzugriff
                datenFürBeitragsTabellenZugriff,
            decimal zwischensumme)
        {
            datenFürBeitragsTabellenZugriff.ElementId = 1006000;

            return standardRechenModul.BerechneBeitragAufEurobasis(datenFürBeitragsTabellenZugriff,
                zwischensumme,
                ERundungsart.DIN1319);
        }

        /// <summary>
        /// Same shape as BerechneAllInNachlass, with the running total passed first, but it looks
        /// up element 7003500 instead.
        /// </summary>
        internal Zwischenergebnis BerechneCrossSellingNachlass(decimal zwischensumme,
            DatenFürBeitragstabellenzugriff datenFürBeitragsTabellenZugriff)
        {
            datenFürBeitragsTabellenZugriff.ElementId = 7003500;

            return standardRechenModul.BerechneZuAbschlagLautBeitragstabelle(zwischensumme,
                datenFürBeitragsTabellenZugriff,
                ERundungsart.DIN1319);
        }

        /// <summary>
        /// A Grundbeitrag variant: with 0 as the euro-basis argument, the result depends only on
        /// the table entry for the id set below and the rest of the access data.
        /// </summary>
        internal Zwischenergebnis BerechneGrundbeitragFahrerRechtsSchutz(DatenFürBeitragstabellenzugriff
            datenFürBeitragsTabellenZugriff)
        {
            datenFürBeitragsTabellenZugriff.ElementId = 1011000;
            return standardRechenModul.BerechneBeitragAufEurobasis(datenFürBeitragsTabellenZugriff, 0,
                ERundungsart.DIN1319);
        }

        /// <summary>
        /// Element 1019000 is used only here in this class.
        /// </summary>
        internal Zwischenergebnis BerechneGrundbeitragMieterUndEigentümerXXLBaustein(DatenFürBeitragstabellenzugriff
                datenFürBeitragsTabellenZugriff)
        {
            datenFürBeitragsTabellenZugriff.ElementId = 1019000;

            return standardRechenModul.BerechneBeitragAufEurobasis(datenFürBeitragsTabellenZugriff,
                0,
                ERundungsart.DIN1319);
        }

        internal Zwischenergebnis BerechneGrundbeitragPrivatBerufsRechtsSchutz(DatenFürBeitragstabellenzugriff
            datenFürBeitragsTabellenZugriff)
        {
            datenFürBeitragsTabellenZugriff.ElementId = 1001000;
            return standardRechenModul.BerechneBeitragAufEurobasis(datenFürBeitragsTabellenZugriff, 0,
                ERundungsart.DIN1319);
        }

        internal Zwischenergebnis BerechneGrundbeitragPrivatBerufsRechtsSchutzXXLBaustein(
            DatenFürBeitragstabellenzugriff
                datenFürBeitragsTabellenZugriff)
        {
            datenFürBeitragsTabellenZugriff.ElementId = 1005200;
            return standardRechenModul.BerechneBeitragAufEurobasis(datenFürBeitragsTabellenZugriff, 0,
                ERundungsart.DIN1319);
        }

        internal Zwischenergebnis BerechneGrundbeitragPrivatBerufVerkehrsRechtsSchutzECO(
            DatenFürBeitragstabellenzugriff datenFürBeitragsTabellenZugriff)
        {
            datenFürBeitragsTabellenZugriff.ElementId = 1101000;
            return standardRechenModul.BerechneBeitragAufEurobasis(datenFürBeitragsTabellenZugriff, 0,
                ERundungsart.DIN1319);
        }

        /// <summary>
        /// Shares element 1001000 with BerechneGrundbeitragPrivatBerufsRechtsSchutz and
        /// BerechneArbeitsRechtsschutzFamilieTOP, so all three read the same table element.
        /// </summary>
        internal Zwischenergebnis BerechneGrundbeitragPrivatBerufVerkehrsRechtsSchutzTOPFamilie
            (DatenFürBeitragstabellenzugriff
                datenFürBeitragsTabellenZugriff)
        {
            datenFürBeitragsTabellenZugriff.ElementId = 1001000;
            return standardRechenModul.BerechneBeitragAufEurobasis(datenFürBeitragsTabellenZugriff, 0,
                ERundungsart.DIN1319);
        }

        /// <summary>
        /// Shares element 1002000 with BerechneArbeitsRechtsschutz. That method passes a running
        /// total, while this one passes 0.
        /// </summary>
        internal Zwischenergebnis BerechneGrundbeitragPrivatBerufVerkehrsRechtsSchutzTOPSingle
            (DatenFürBeitragstabellenzugriff
                datenFürBeitragsTabellenZugriff)
        {
            datenFürBeitragsTabellenZugriff.ElementId = 1002000;
            return standardRechenModul.BerechneBeitragAufEurobasis(datenFürBeitragsTabellenZugriff, 0,
                ERundungsart.DIN1319);
        }

        internal Zwischenergebnis BerechneGrundbeitragPrivatBerufVerkehrsRechtsSchutzXXLBaustein(
            DatenFürBeitragstabellenzugriff datenFürBeitragsTabellenZugriff)
        {
            datenFürBeitragsTabellenZugriff.ElementId = 1003000;
            return standardRechenModul.BerechneBeitragAufEurobasis(datenFürBeitragsTabellenZugriff, 0,
                ERundungsart.DIN1319);
        }

        internal Zwischenergebnis BerechneGrundbeitragRechtsSchutzAb50(DatenFürBeitragstabellenzugriff
            datenFürBeitragsTabellenZugriff)
        {
            datenFürBeitragsTabellenZugriff.ElementId = 1005000;
            return standardRechenModul.BerechneBeitragAufEurobasis(datenFürBeitragsTabellenZugriff, 0,
                ERundungsart.DIN1319);
        }

        internal Zwischenergebnis BerechneGrundbeitragRechtsSchutzAb50VerkehrXXLBaustein(
            DatenFürBeitragstabellenzugriff
                datenFürBeitragsTabellenZugriff)
        {
            datenFürBeitragsTabellenZugriff.ElementId = 1007100;
            return standardRechenModul.BerechneBeitragAufEurobasis(datenFürBeitragsTabellenZugriff, 0,
                ERundungsart.DIN1319);
        }

        internal Zwischenergebnis BerechneGrundbeitragRechtsSchutzAb50XXLBaustein(
            DatenFürBeitragstabellenzugriff
                datenFürBeitragsTabellenZugriff)
        {
            datenFürBeitragsTabellenZugriff.ElementId = 1005100;
            return standardRechenModul.BerechneBeitragAufEurobasis(datenFürBeitragsTabellenZugriff, 0,
                ERundungsart.DIN1319);
        }

        internal Zwischenergebnis BerechneGrundbeitragVerkehrsRechtsSchutzAllePKWVN(
            DatenFürBeitragstabellenzugriff datenFürBeitragsTabellenZugriff)
        {
            datenFürBeitragsTabellenZugriff.ElementId = 1017000;
            return standardRechenModul.BerechneBeitragAufEurobasis(datenFürBeitragsTabellenZugriff, 0,
                ERundungsart.DIN1319);
        }

        /// <summary>
        /// The only fixed-shape method whose id comes straight from a parameter. Whatever value
        /// elementId holds is written unchecked, and zwischensumme is passed through.
        /// </summary>
        internal Zwischenergebnis BerechneGrundbeitragVerkehrsRechtsSchutzFahrzeug(DatenFürBeitragstabellenzugriff
            datenFürBeitragsTabellenZugriff,
            decimal zwischensumme,
            int elementId)
        {
            datenFürBeitragsTabellenZugriff.ElementId = elementId;
            return standardRechenModul.BerechneBeitragAufEurobasis(datenFürBeitragsTabellenZugriff, zwischensumme,
                ERundungsart.DIN1319);
        }

        internal Zwischenergebnis BerechneGrundbeitragVerkehrsRechtsSchutzFürFamilie
            (DatenFürBeitragstabellenzugriff
                datenFürBeitragsTabellenZugriff)
        {
            datenFürBeitragsTabellenZugriff.ElementId = 1014000;
            return standardRechenModul.BerechneBeitragAufEurobasis(datenFürBeitragsTabellenZugriff, 0,
                ERundungsart.DIN1319);
        }

        internal Zwischenergebnis BerechneGrundbeitragVerkehrsRechtsSchutzXXLBaustein(DatenFürBeitragstabellenzugriff
            datenFürBeitragsTabellenZugriff)
        {
            datenFürBeitragsTabellenZugriff.ElementId = 1016000;
            return standardRechenModul.BerechneBeitragAufEurobasis(datenFürBeitragsTabellenZugriff, 0,
                ERundungsart.DIN1319);
        }

        /// <summary>
        /// The id is chosen at run time by elementIdFabrik.BestimmeElementId. If zwischensumme is
        /// omitted, it defaults to 0.0m, which makes this a Grundbeitrag-style call.
        /// </summary>
        internal Zwischenergebnis BerechneRechtsSchutzFA(DatenFürBeitragstabellenzugriff datenFürBeitragsTabellenZugriff,
            IElementIdFabrik elementIdFabrik,
            decimal zwischensumme = 0.0m)
        {
            datenFürBeitragsTabellenZugriff.ElementId = elementIdFabrik.BestimmeElementId();

            return standardRechenModul.BerechneBeitragAufEurobasis(datenFürBeitragsTabellenZugriff, zwischensumme,
                ERundungsart.DIN1319);
        }

        /// <summary>
        /// Optional zwischensumme defaults to 0.0m. Element 1011000 is also used by the Torrania
        /// and Fahrer methods.
        /// </summary>
        internal Zwischenergebnis BerechneStrafRechtsSchutzFA(DatenFürBeitragstabellenzugriff
                datenFürBeitragsTabellenZugriff,
            decimal zwischensumme = 0.0m)
        {
            datenFürBeitragsTabellenZugriff.ElementId = 1011000;

            return standardRechenModul.BerechneBeitragAufEurobasis(datenFürBeitragsTabellenZugriff,
                zwischensumme,
                ERundungsart.DIN1319);
        }

        internal Zwischenergebnis BerechneWohnungsUndGrundstücksRechtsSchutzFA
        (DatenFürBeitragstabellenzugriff datenFürBeitragsTabellenZugriff,
            decimal zwischensumme = 0.0m)
        {
            datenFürBeitragsTabellenZugriff.ElementId = 1012000;

            return standardRechenModul.BerechneBeitragAufEurobasis(datenFürBeitragsTabellenZugriff,
                zwischensumme,
                ERundungsart.DIN1319);
        }

        internal Zwischenergebnis BerechneVerkehrsRechtsschutz(DatenFürBeitragstabellenzugriff
                datenFürBeitragsTabellenZugriff,
            decimal zwischensumme)
        {
            datenFürBeitragsTabellenZugriff.ElementId = 1007000;

            return standardRechenModul.BerechneBeitragAufEurobasis(datenFürBeitragsTabellenZugriff,
                zwischensumme,
                ERundungsart.DIN1319);
        }

        /// <summary>
        /// Uses element 1007100, the same as
        /// BerechneGrundbeitragRechtsSchutzAb50VerkehrXXLBaustein, but passes the caller's running
        /// total instead of 0.
        /// </summary>
        internal Zwischenergebnis BerechneXXLZumZusatzVerkehrsRechtsSchutzFA(
            DatenFürBeitragstabellenzugriff datenFürBeitragsTabellenZugriff,
            decimal zwischensumme)
        {
            datenFürBeitragsTabellenZugriff.ElementId = 1007100;
            return standardRechenModul.BerechneBeitragAufEurobasis(datenFürBeitragsTabellenZugriff,
                zwischensumme,
                ERundungsart.DIN1319);
        }

        internal Zwischenergebnis BerechneZusatzBerufsRechtsSchutzFA(DatenFürBeitragstabellenzugriff
                datenFürBeitragsTabellenZugriff,
            decimal zwischensumme)
        {
            datenFürBeitragsTabellenZugriff.ElementId = 1006000;

            return standardRechenModul.BerechneBeitragAufEurobasis(datenFürBeitragsTabellenZugriff,
                zwischensumme,
                ERundungsart.DIN1319);
        }

        internal Zwischenergebnis BerechneZusatzVerkehrsRechtsSchutzFA
            (DatenFürBeitragstabellenzugriff
                datenFürBeitragsTabellenZugriff,
                decimal zwischensumme)
        {
            datenFürBeitragsTabellenZugriff.ElementId = 1007000;

            return standardRechenModul.BerechneBeitragAufEurobasis(datenFürBeitragsTabellenZugriff,
                zwischensumme,
                ERundungsart.DIN1319);
        }

        /// <summary>
        /// Works in three steps: a per-mille premium on jahresbruttomiete under element 1016000,
        /// then a minimum surcharge from mindestZuschlagFabrik, then the running total added on
        /// top. The mindestZuschlagFabrik is asked only once per call.
        /// </summary>
        internal Zwischenergebnis ErmittleBeitragVermieteteWohneinheitGewerblich
        (
            DatenFürBeitragstabellenzugriff datenFürBeitragsTabellenZugriff,
            decimal jahresbruttomiete,
            decimal zwischensumme,
            IMindestbeitragFabrik mindestZuschlagFabrik)
        {
            datenFürBeitragsTabellenZugriff.ElementId = 1016000;
            // The per-mille basis here is the annual gross rent, not zwischensumme. The running
            // total is added only at the end, so it does not feed into the per-mille amount.
            var zw1 = standardRechenModul.BerechneBeitragAufPromillebasis(
                jahresbruttomiete,
                datenFürBeitragsTabellenZugriff,
                ERundungsart.DIN1319);
            // A static call on StandardRechenmodul, not on the inherited instance. It receives the
            // per-mille result and the minimum value, so the minimum step always runs after the
            // rent calculation.
            var zw2 = StandardRechenmodul.ErweitereBerechnungUmMindestzuschlag(zw1,
                mindestZuschlagFabrik.BestimmeMindestbeitrag());
            // The additions below are made on the object returned by ErstelleKopie rather than on
            // zw2 itself.
            var zw3 =
                zw2.ErstelleKopie();
            // Example: a post-minimum Ergebnis of 150 with zwischensumme 400 gives 550.
            // BasisAddition then records the 400 that was folded in.
            zw3.Ergebnis += zwischensumme;
            zw3.BasisAddition = zwischensumme;
            return zw3;
        }

        /// <summary>
        /// Picks the basis by rent. Above 12000 the premium is per-mille on jahresbruttomiete,
        /// otherwise it is a euro-basis lookup with 0. Both branches use element 1013000 and then
        /// add zwischensumme.
        /// </summary>
        internal Zwischenergebnis ErmittleBeitragVermieteteWohneinheitZuWohnzwecken(DatenFürBeitragstabellenzugriff
                datenFürBeitragsTabellenZugriff,
            decimal jahresbruttomiete,
            decimal zwischensumme)
        {
            datenFürBeitragsTabellenZugriff.ElementId = 1013000;
            // The comparison is strict: a rent of exactly 12000 takes the euro-basis branch and
            // 12000.01 takes the per-mille branch. There is no minimum-surcharge step in either
            // branch.
            if (jahresbruttomiete > 12000)
            {
                var zw1 = standardRechenModul.BerechneBeitragAufPromillebasis(
                    jahresbruttomiete,
                    datenFürBeitragsTabellenZugriff,
                    ERundungsart.DIN1319);
                // Unlike the commercial variant, the total is added directly to the object
                // returned by the calculation, with no ErstelleKopie call first.
                zw1.Ergebnis += zwischensumme;
                zw1.BasisAddition = zwischensumme;
                return zw1;
            }
            else
            {
                var zw1 = standardRechenModul.BerechneBeitragAufEurobasis(
                    datenFürBeitragsTabellenZugriff,
                    0,
                    ERundungsart.DIN1319);
                // Same folding as the per-mille branch. With a table result of 90 and
                // zwischensumme 300, Ergebnis becomes 390 and BasisAddition becomes 300.
                zw1.Ergebnis += zwischensumme;
                zw1.BasisAddition = zwischensumme;
                return zw1;
            }
        }

        /// <summary>
        /// Prices an undeveloped plot by multiplying a per-unit table amount under element 1018000
        /// by the number of started 2500-unit blocks of fläche. The running total is added
        /// afterwards.
        /// </summary>
        internal Zwischenergebnis ErmittleGrundBeitragUnbebautesGrundstück(DatenFürBeitragstabellenzugriff
                datenFürBeitragsTabellenZugriff,
            decimal fläche, decimal zwischensumme)
        {
            datenFürBeitragsTabellenZugriff.ElementId = 1018000;
            // With 0 as the euro-basis argument, zw1 holds the amount for a single block. It is
            // read again after the multiplication so zw1 itself is not changed.
            var zw1 = standardRechenModul.BerechneBeitragAufEurobasis(
                datenFürBeitragsTabellenZugriff,
                0, ERundungsart.DIN1319);
            var zw2 =
                zw1.ErstelleKopie();
            // Ceiling counts partially used blocks as whole ones. For example, 6000 / 2500 = 2.4
            // becomes 3, 2500 gives exactly 1, 2501 gives 2, and a fläche of 0 gives 0.
            decimal fläche1 = System.Math.Ceiling(fläche / 2500);
            // Ergebnis is replaced rather than added to, so the single-block amount copied from
            // zw1 is overwritten. With a per-block amount of 40 and fläche 6000, the result is 40
            // × 3 = 120.
            zw2.Ergebnis = zw1.Ergebnis * fläche1;
            // The running total is added after the multiplication, so it is not scaled by the
            // block count. Continuing the example with zwischensumme 200 gives Ergebnis 320 and
            // BasisAddition 200, and a fläche of 0 leaves exactly the running total.
            zw2.Ergebnis += zwischensumme;
            zw2.BasisAddition = zwischensumme;
            return zw2;
        }
    }
}
