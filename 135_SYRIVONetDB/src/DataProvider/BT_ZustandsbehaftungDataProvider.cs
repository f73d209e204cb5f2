
namespace SYRIVO.Net.DB.DataProvider
{
    /// <summary>
    /// Datenprovider für die Datenbank ZustandsebehaftungDB.
    /// </summary>
    public class BT_ZustandsbehaftungDataProvider : BT_AdoDotNetDataProvider
    {
        /// <summary>
        /// Entity Framework Datenbankverbindung
        /// </summary>
        ZustandsbehaftungEntities m_Connection;
        /// <summary>
        /// Entity Framework Datenbankverbindung
        /// </summary>
        public ZustandsbehaftungEntities MapperEntities
        {
            get
            {
                // Created on first access and then reused, so every caller shares one context
                // bound to the inherited EntityConnectionObjekt.
                return m_Connection ?? (m_Connection = new ZustandsbehaftungEntities(EntityConnectionObjekt));
            }
        }


    }
}
