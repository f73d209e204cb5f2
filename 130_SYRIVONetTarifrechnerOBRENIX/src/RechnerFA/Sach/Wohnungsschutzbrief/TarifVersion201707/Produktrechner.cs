/*
 * Computes the home protection letter premium for this tariff version. It reuses the household
 * contents product access and the shared step chain, but uses the household glass calculation
 * functions, one base contribution step and no extras. Each step reads letztesZwischenergebnis, so
 * the order in BerechneProdukt matters.
 */
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.Persistenz.SQLServer;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Sach.HaushaltGlas;
using SYRIVO.Net.TarifrechnerOBRENIX.RechnerFA.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.RechnerFA.Sach.Übergreifend.AbTarifVersion201707;

namespace SYRIVO.Net.TarifrechnerOBRENIX.RechnerFA.Sach.Wohnungsschutzbrief.TarifVersion201707
{
    internal class Produktrechner : AllgemeinerSachFAProduktrechner
    {
        public Produktrechner(BiPROZugriffProdukt produktDaten) : base(produktDaten)
        {
            hausratZugriff = new BiPROZugriff.Sach.BiPROZugriffProduktHausrat(produktDaten);
        }

        public override void BerechneProdukt()
        {
            // The base contribution step casts rechenfunktionen to this type, so it must run
            // inside this block.
            using ( rechenfunktionen = new HaushaltGlasRechenFunktionen() )
            {
                InitialisiereProduktBerechnung();
                BerechneGrundbeitrag();
                BerechneZuschlagBeitragsbefreiungBeiArbeitslosigkeit();
                BerechneDauernachlass();
                SetzeBenannteZwischensumme(letztesZwischenergebnis.Ergebnis, AllgemeineMeldungstexte.Jahresnettobeitrag);
                BerechneMonatsnettobeitrag();
                BerechneStückprovision();
                BerechneVersicherungssteuer();
                SetzeBeiträgeVorNachlass(letztesZwischenergebnis.Ergebnis);
                BerechneAdditiveNachlässe();
                BerechneBruttobeiträgeNachZahlweisen(letztesZwischenergebnis.Ergebnis);
                SchliesseBerechnungAb();
            }
        }

        private void BerechneGrundbeitrag()
        {
            // The direct cast throws if rechenfunktionen holds another type. The base contribution
            // is not rounded and becomes the first running result of the chain.
            letztesZwischenergebnis = ((HaushaltGlasRechenFunktionen)rechenfunktionen).BerechneGrundbeitrag( datenFürBeitragstabellenZugriff , ERundungsart.NichtRunden );
            rechenWeg.FügeRechenschrittHinzu( letztesZwischenergebnis );
        }

    }
}
