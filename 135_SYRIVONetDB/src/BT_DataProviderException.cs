using System;
using System.Runtime.Serialization;

namespace SYRIVO.Net.DB
{
    /// <summary>
    /// Fehler beim Aufbau oder bei der Verwendung einer Datenbankverbindung durch einen Datenprovider.
    /// </summary>
    [Serializable]
    public class BT_DataProviderException : Exception
    {
        /// <summary>
        /// Erzeugt die Ausnahme mit der Fehlermeldung.
        /// </summary>
        /// <param name="_meldung">Die Fehlermeldung.</param>
        public BT_DataProviderException(string _meldung)
            : base(_meldung)
        {
        }

        /// <summary>
        /// Konstruktor für die Deserialisierung.
        /// </summary>
        protected BT_DataProviderException(SerializationInfo _info, StreamingContext _context)
            : base(_info, _context)
        {
        }
    }
}
