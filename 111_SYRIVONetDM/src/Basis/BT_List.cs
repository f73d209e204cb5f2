namespace SYRIVO.Net.DM.Basis
{
    /// <summary>
    /// Basis-Liste, aus der Applikationen ihre Listen ableiten.
    /// </summary>
    public class BT_List<T>:System.Collections.Generic.List<T>
    {
    }
}
