namespace SYRIVO.Net.Global.Meldung
{
    /// <summary>
    /// impementiert das Singleton Pattern
    /// Hilfsklasse implementiert das Singletonmuster um gesonderte
    /// Meldungsfabrikaten zu erstellen, aber trotzdem alle Anforderungen
    /// in der Factory in der Singletonfunktion zu erfüllen, 
    /// natürlich unter aufbrechen des Singletonmuster, wird jedoch dennoch
    /// von diesem Profitiert
    /// </summary>
    /// <typeparam name="Typ">Typ der konkreten Fabrik</typeparam>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.StyleCop.CSharp.MaintainabilityRules",
    "SA1402:FileMayOnlyContainASingleClass", Justification = "reviewed.")]
    public abstract class BT_MeldungsBasisFactory<Typ> : BT_Singleton<Typ>
         where Typ : new()
    {
        /// <summary>
        /// Standardkonstruktor
        /// </summary>
        public BT_MeldungsBasisFactory()
        {
        }
    }
}
