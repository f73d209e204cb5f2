using System.Data.Entity.Core.Objects;

namespace SYRIVO.Net.DB
{
    public class BT_BenutzerverwaltungDataProvider : BT_AdoDotNetDataProvider
    {
        #region private Mitglieder
        /// <summary>
        /// Die Verbindung zur Datenbank
        /// </summary>
        private BenutzerverwaltungEntities _mConnection;
        #endregion

        /// <summary>
        /// Die Variable die das Entitydatenmodell für die Benutzerverwaltung enthält. Alle neuen Programme sollten diese Eigenschaft verwenden, um
        /// die Verbindung zur Datenbank aufzubauen. Konstante Punkt für den Zugriff auf die Datenbank.
        /// </summary>
        public BenutzerverwaltungEntities Entities
        {
            get
            {
                // Creates the context lazily once and reuses it, so all callers of this provider
                // share one context and its change tracking over the same entity connection.
                if (_mConnection == null)
                    _mConnection = new BenutzerverwaltungEntities(EntityConnectionObjekt);
                
                return _mConnection;
            }
        }
    }
}
