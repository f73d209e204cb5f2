using System.Collections.Generic;

namespace SYRIVO.Net.BL.KrankenBestandsaktion.Stapelverarbeitung
{
    /// <summary>
    /// Bestandsaktion als Teil einer Stapelverarbeitung: liefert die erzeugten Dateien, statt sie zu packen.
    /// </summary>
    public interface IStapelverarbeitungKranken
    {
        IEnumerable<string> StartfürStapel(BestandsAktionAnfrage anfrage);
    }
}
