using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Haftpflicht;
using OBRENIX.Businesslogik.Plausi.Allgemein;
using OBRENIX.Businesslogik.Plausi.Haftpflicht.FATablet;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.Global.Meldung;

namespace OBRENIX.Businesslogik.Plausi.Haftpflicht
{
    /// <summary>
    /// Einstieg in die Plausibilisierung eines Haftpflichtproduktes: jede Methode füllt die
    /// Meldungsliste und liefert kein Ergebnis.
    /// </summary>
    public interface IHaftpflichtPlausi
    {
        /// <summary>
        /// Führt die Prüfungen für im Außendienst (FA-Tablet) erfasste Haftpflichtverträge aus.
        /// Unterstützt werden Privat- und Hundehaftpflicht.
        /// </summary>
        void ValidiereFA(IBiPROZugriffHaftpflicht produktZugriff);
    }

    /// <summary>
    /// Wird von jeder produktspezifischen Prüfklasse implementiert; ein Aufruf führt alle Prüfungen
    /// des Produktes aus.
    /// </summary>
    internal interface IHaftpflichtPlausiFabrik
    {
        void ValidiereHaftpflicht();
    }

    public class HaftpflichtPlausi : IHaftpflichtPlausi
    {
        /// <summary>
        /// Muss vor dem Validieren gesetzt sein. Die Prüfungen fügen ihre Meldungen dieser Liste hinzu.
        /// </summary>
        public BT_List<IBT_Meldung> meldungsListe { get; set; }

        public void ValidiereFA(IBiPROZugriffHaftpflicht produktZugriff)
        {
            IHaftpflichtPlausiFabrik haftpflichtPlausiFabrik = new PlausiHaftpflichtFabrikFA().createPlausi(produktZugriff, meldungsListe);
            haftpflichtPlausiFabrik.ValidiereHaftpflicht();
        }
    }

    /// <summary>
    /// Basis der Haftpflichtprüfungen. Hält den Zugriff typisiert als Haftpflichtprodukt, damit
    /// Unterklassen die haftpflichtspezifischen Getter ohne Cast aufrufen können.
    /// </summary>
    internal abstract class PlausiAllgemeinHaftpflicht : PlausiAllgemein
    {
        protected IBiPROZugriffHaftpflicht HaftpflichtProduktZugriff { get; }

        public PlausiAllgemeinHaftpflicht(IBiPROZugriffHaftpflicht produktZugriff, BT_List<IBT_Meldung> meldungsListe)
            : base(produktZugriff, meldungsListe)
        {
            this.HaftpflichtProduktZugriff = produktZugriff;
        }
    }
}
