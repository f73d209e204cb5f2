namespace SYRIVO.Net.DB
{
    /// <summary>
    /// Datenprovider für die XPath-Tabellen der MELTENEX-Abbildung (XPathMap, XPath).
    /// </summary>
    public class BT_AVBXPathesDataProvider : BT_AdoDotNetDataProvider
    {
        /// <summary>
        /// Entity Framework Datenbankverbindung
        /// </summary>
        private MELTENEXMapperEntities m_Connection;

        /// <summary>
        /// Entity Framework Datenbankverbindung
        /// </summary>
        public MELTENEXMapperEntities MapperEntities
        {
            get
            {
                return m_Connection ?? (m_Connection = new MELTENEXMapperEntities(EntityConnectionObjekt));
            }
        }
    }
}
