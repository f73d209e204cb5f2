/*
 * Calculator for the over-50 private legal protection product, with allowed deductibles of 0, 150
 * and 250. Its product step runs seven steps in a fixed order: basic premium, the optional
 * occupational and traffic additions, home and property, extended criminal law, then the XXL
 * additions for private and for traffic cover. Each optional step checks its own flag in the
 * product data. If the flag is set, the step passes the running result to a calculation function
 * and appends the returned intermediate result to the calculation path, so later steps build on
 * earlier ones.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

using SYRIVO.Net.TarifrechnerOBRENIX.Persistenz;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.RechtsSchutz;

using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.RechtsSchutz;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;

using SYRIVO.Net.TarifrechnerOBRENIX.RechnerFA.RechtsSchutz.Übergreifend.TarifVersion201601;

namespace SYRIVO.Net.TarifrechnerOBRENIX.RechnerFA.RechtsSchutz.PrivatRechtsSchutzAb50.TarifVersion201601
{
    class Produktrechner : AllgemeinerRechtsSchutzFARechner
    {
        public Produktrechner(BiPROZugriffProdukt produktDaten)
            : base(produktDaten)
        {
            rechtsSchutzZugriff = new BiPROZugriffProduktRechtsSchutz(produktDaten);
            zulässigeSelbstbehalte = new ReadOnlyCollection<int>(new List<int>() { 0, 150, 250 });
        }
        protected override void BerechneRechtsSchutzFAProdukt()
        {
            BerechneGrundbeitragRechtsSchutzFA();
            BerechneGrundbeitragZusatzBerufsRechtsSchutzFA();
            BerechneGrundbeitragZusatzVerkehrsRechtsSchutzFA();
            BerechneWohnungsUndGrundstücksRechtsSchutzFA();
            BerechneErweiterterStrafRechtsSchutzFA();
            BerechneXXLZumPrivatRechtsSchutzAb50();
            BerechneXXLZumZusatzVerkehrsRechtsSchutzAb50();
        }

        private void BerechneGrundbeitragZusatzBerufsRechtsSchutzFA()
        {
            if (rechtsSchutzZugriff.GetIstZusatzBerufsRechtsschutzAb50FAVorhanden())
            {
                // The addition receives the previous result and replaces letztesZwischenErgebnis,
                // so it depends on the basic premium having run before it.
                letztesZwischenErgebnis = rechenFunktionen.BerechneZusatzBerufsRechtsSchutzFA(zugriffsDatenMitVersichertenkreis, letztesZwischenErgebnis.Ergebnis);
                rechenWeg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
            }
        }

        private void BerechneGrundbeitragZusatzVerkehrsRechtsSchutzFA()
        {
            if (rechtsSchutzZugriff.GetIstZusatzVerkehrsRechtsschutzAb50FAVorhanden())
            {
                letztesZwischenErgebnis = rechenFunktionen.BerechneZusatzVerkehrsRechtsSchutzFA(zugriffsDatenMitVersichertenkreis, letztesZwischenErgebnis.Ergebnis);
                rechenWeg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
            }
        }

        private void BerechneXXLZumZusatzVerkehrsRechtsSchutzAb50()
        {
            if (rechtsSchutzZugriff.GetIstXxlVerkehrAb50FAVorhanden())
            {
                // Unlike the two additions above, this one is computed with
                // datenFürBeitragstabellenZugriff instead of zugriffsDatenMitVersichertenkreis.
                letztesZwischenErgebnis = rechenFunktionen.BerechneXXLZumZusatzVerkehrsRechtsSchutzFA(datenFürBeitragstabellenZugriff, letztesZwischenErgebnis.Ergebnis);
                rechenWeg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
            }
        }
        private void BerechneXXLZumPrivatRechtsSchutzAb50()
        {
            if (rechtsSchutzZugriff.GetIstXxlPrivatAb50FAVorhanden())
            {
                // XXLBausteinElementIdFabrik maps this flag to 1005100 only when none of the three
                // flags it tests first is set.
                BerechneXXLRechtsSchutzFA();
            }
           
        }
    }      
}
