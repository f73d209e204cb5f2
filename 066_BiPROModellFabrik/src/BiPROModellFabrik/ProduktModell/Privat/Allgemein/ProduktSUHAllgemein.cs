using BiPROModellFabrik.ProduktModell.Privat.Allgemein;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces;
using SYRIVO.Net.DM.Bipro.Komposit;
using System.Collections.Generic;

namespace BiPROModellFabrik.ProduktModell.Privat.Allgemein
{
    /// <summary>
    /// Modell, um BiPROModell Schadensund Unfallversicherung zu erstellen
    /// </summary>
    public abstract class ProduktSUHAllgemein<T> : global::ProduktModell.Privat.Allgemein.ProduktAllgemein<T> where T : IBiPROZugriffSUHProdukt
    {
        /// <summary>
        /// Methode erzeugt die Deckung der Schaden-Unfall-Haftpflicht-Modelle
        /// </summary>
        public abstract IEnumerable<BT_Deckung> ErstelleDeckungen();

        /// <summary>
        /// Konstruktor
        /// </summary>
        public ProduktSUHAllgemein() : base()
        {
        }

        /// <summary>
        /// Füge Werte zum BiPROModell hinzu
        /// </summary>
        /// <param name="produkt">BT_SUHVersicherung</param>
        protected virtual void FügeWerteZuBiPROModellHinzu(BT_SUHVersicherung produkt)
        {
            // Adds nothing of its own; subclasses override it and call it to keep the general
            // values.
            base.FügeWerteZuBiPROModellHinzu(produkt);
        }
    }
}
