using System;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.BL.KrankenBestandsaktion.Daten;
using SYRIVO.Net.BL.KrankenBestandsaktion.Objecter;
using SYRIVO.Net.DM.Bipro.Tarifierung;

namespace SYRIVO.Net.BL.KrankenBestandsaktion
{
    /// <summary>
    /// Bestandsaktion-Klasse für Krankenprodukte mit LV-Daten.
    /// </summary>
    public class BestandsAktionKrankenMitLvDaten : BestandsAktionKranken<DatenBestandsAktionLeben>
    {
        /// <summary>
        /// Initialisiert eine neue Instanz der BestandsAktionKrankenMitLvDaten-Klasse.
        /// </summary>
        /// <param name="musterAntrag">Musterantrag für die Bestandsaktion.</param>
        /// <exception cref="System.ArgumentException">
        /// Musterantrag enthält keine Bestandsaktiondaten.
        /// </exception>
        /// <param name="benutzer">Der Benutzer.</param>
        public BestandsAktionKrankenMitLvDaten(
            BT_Antrag musterAntrag, IBT_Benutzer benutzer)
            : base(musterAntrag, benutzer)
        {
            // The LV variant needs the Bestandsaktion data on the template; failing here in the
            // constructor stops an unusable instance from being created. The base constructor has
            // already run by this point, so a null musterAntrag fails there or in
            // BestandsaktionDaten.
            if (KrankenDatenUtil.BestandsaktionDaten(musterAntrag) == null)
            {
                throw new ArgumentException(
                    "Keine Bestandsaktiondaten im Template enthalten.", "musterAntrag");
            }
        }
    }
}
