/*
 * Abstract base for the Unfall product models. It fixes the line to Unfall_030 and, when values
 * are written into a SUH insurance, appends the Deckungen of the concrete product.
 */
using System.Collections.Generic;
using SYRIVO.Net.DM.Bipro.Komposit;
using SYRIVO.Net.DM.Zendelio.Unfall;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using BiPROModellFabrik.Modell.Fabrik.Tarifierung;
using SYRIVO.Net.DM.Bipro.Datentypen;
using BiPROModellFabrik.ProduktModell.Privat.Allgemein;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Unfall;

namespace BiPROModellFabrik.ProduktModell.Privat.Unfall
{
    /// <summary>
    /// Modell zur Befüllung des BiPROModelles Unfall
    /// </summary>
    public abstract class ProduktUnfall<T> : ProduktSUHAllgemein<T> where T : IBiPROZugriffUnfall
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        public ProduktUnfall() : base()
        {
            // This runs after the base constructor, so derived Unfall products start with this
            // line unless they change it themselves.
            SparteDesProduktes = BT_ST_Sparte.Unfall_030;
        }

        /// <summary>
        /// Füge Werte zum BiPROModell hinzu
        /// </summary>
        /// <param name="produkt">BT_Unfallversicherung</param>
        protected virtual void FügeWerteZuBiPROModellHinzu(BT_SUHVersicherung produkt)
        {
            // Base values are written first, and the Deckungen are appended after them.
            base.FügeWerteZuBiPROModellHinzu(produkt);
            // AddRange is where a lazily produced ErstelleDeckungen sequence is actually run, so
            // any flags it reads must be set before this call.
            produkt.Elementarprodukt.AddRange(ErstelleDeckungen());
        }
    }
}
