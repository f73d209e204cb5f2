using SYRIVO.Net.BL.Kranken;
using SYRIVO.Net.BL.KrankenBestandsaktion.Builder;

namespace SYRIVO.Net.BL.KrankenBestandsaktion.Daten
{
    /// <summary>
    /// Die Daten eines Kunden (eine Zeile der Bestandsdatei).
    /// </summary>
    public interface IDatenBestandsAktion
    {
        /// <summary>
        /// Setzt den Hinweistext der Zeile (z.B. eine Fehlermeldung).
        /// </summary>
        void SetInfo(string info);

        /// <summary>
        /// Liefert den Builder, der die Kundendaten in den Antrag überträgt.
        /// </summary>
        IKrankenDatenBuilder GetKrankenDatenBuilder(BT_Kranken krankenDaten);
    }
}
