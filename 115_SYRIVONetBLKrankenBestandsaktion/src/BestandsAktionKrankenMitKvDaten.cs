using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.BL.KrankenBestandsaktion.Daten;
using SYRIVO.Net.BL.KrankenBestandsaktion.Objecter;
using SYRIVO.Net.DM.Bipro.Tarifierung;

namespace SYRIVO.Net.BL.KrankenBestandsaktion
{
    /// <summary>
    /// Bestandsaktion-Klasse für Krankenprodukte mit KV-Daten.
    /// </summary>
    public class BestandsAktionKrankenMitKvDaten : BestandsAktionKranken<DatenBestandsAktionKranken>
    {
        /// <summary>
        /// Initialisiert eine neue Instanz der BestandsAktionKrankenMitKvDaten-Klasse.
        /// </summary>
        /// <param name="musterAntrag">Musterantrag für die Bestandsaktion.</param>
        /// <param name="benutzer">Der Benutzer.</param>
        public BestandsAktionKrankenMitKvDaten(BT_Antrag musterAntrag, IBT_Benutzer benutzer)
            : base(musterAntrag, benutzer)
        {
        }
    }
}
