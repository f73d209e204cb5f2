using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Kraftfahrt;

namespace ProduktModell.Privat.Allgemein
{
    /// <summary>
    /// Beinhaltet Funktionalität, die für verschiedene Sparten benötigt wird.
    /// </summary>
    public abstract class Allgemeine
    {
        /// <summary>
        /// Prüft, ob ein Wert null ist. Dieser dient als Hilfsfunktion, wenn geprüft wird ob 
        /// ein übergebener Wert bekannt ist und in BiPRO gesetzt werden soll (z.B. Zuzahlung).
        /// </summary>
        /// <param name="wert">Der zu prüfende Wert</param>
        /// <returns>True falls der Wert nicht null ist und somit in BiPRO geschrieben werden soll</returns>
        protected bool SollEingeschlossenWerden<T>(T wert)
        {
            // Only null is excluded; 0, false and enum defaults count as values to be written.
            return (wert != null);
        }

        /// <summary>
        /// Erstellt eine neue Kondition und erweitert damit den Produktbaustein.
        /// </summary>
        /// <param name="produktbaustein">Der Produktbaustein.</param>
        /// <param name="artDerKondition">Die Art der Kondition</param>
        /// <param name="wert">Der Wert</param>
        /// <param name="kategorie">Die Kategorie</param>
        /// <param name="werteinheit">Die Werteinheit</param>
        /// <returns>Die erstellte und zum Produktbaustein hinzugefügte Kondition.</returns>
        protected static BT_Kondition ErweitereProduktBausteinUmKondition(
            BT_Produktbaustein produktbaustein,
            BT_EnumKonditionBasis artDerKondition,
            decimal? wert,
            BT_EnumKategorieIDBasis kategorie,
            BT_ST_Werteinheit werteinheit)
        {
            // The condition is added to the component before category, value and unit are set, so
            // the returned object and the list entry are the same instance.
            var kondition = ErweitereProduktBausteinUmKondition(produktbaustein, artDerKondition);
            kondition.KategorieID = kategorie;
            kondition.Wert = wert;
            kondition.Werteinheit = werteinheit;
            return kondition;
        }

        /// <summary>
        /// Erstellt eine neue Kondition und erweitert damit den Produktbaustein.
        /// </summary>
        /// <param name="produktbaustein">Der Produktbaustein.</param>
        /// <param name="artDerKondition">Die Art der Kondition</param>
        /// <returns>Die erstellte und zum Produktbaustein hinzugefügte Kondition.</returns>
        internal static BT_Kondition ErweitereProduktBausteinUmKondition(
            BT_Produktbaustein produktbaustein,
            BT_EnumKonditionBasis artDerKondition)
        {
            BT_Kondition kondition = new BT_Kondition
            {
                ArtID = artDerKondition
            }; 

            // Each call appends a new condition, even when one of the same kind is already
            // present.
            if (produktbaustein.Kondition == null)
            {
                produktbaustein.Kondition = new BT_List<BT_Kondition>();
            }

            produktbaustein.Kondition.Add(kondition);

            return kondition;
        }
        
        
        /// <summary>
        /// Erzeugt einen Beitrag, der nur den Gesamtbeitrag inkl. Steuer beinhaltet.
        /// </summary>
        /// <returns>Den erstellten Beitrag.</returns>
        protected BT_Beitrag ErzeugeBeitragUndSteuerelement()
        {
            BT_Beitrag beitrag = new BT_Beitrag
            {
                ArtID = BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01,
                Zahlungsweise = BT_ST_Zahlungsweise.Jaehrlich_1
            };

            // The tax rate is fixed at 19 and the premium is yearly, so the premium is assumed to
            // contain only that one tax.
            var steuer = new BT_Steuer
            {
                ArtID = BT_ST_Steuerart.Versicherungsteuer_1,
                Satz = 19
            };

            beitrag.Steuer.Add(steuer);

            return beitrag;
        }

        /// <summary>
        /// Erzeugt einen Beitrag für den Unfallmeldestecker.
        /// </summary>
        /// <returns>Den erstellten Beitrag.</returns>
        protected BT_Beitrag ErzeugeBeitragUnfallmeldestecker()
        {
            // This is a one-off net premium with the same fixed tax rate of 19; Steuer is used
            // without a null check.
            BT_Beitrag beitrag = new BT_Beitrag
            {
                ArtID = BT_EnumBeitragErweitert.NettoBeitragUnfallmeldestecker,
                Zahlungsweise = BT_ST_Zahlungsweise.Einmalig_6
            };

            var steuer = new BT_Steuer
            {
                ArtID = BT_ST_Steuerart.Versicherungsteuer_1,
                Satz = 19
            };

            beitrag.Steuer.Add(steuer);

            return beitrag;
        }

    }
}
