namespace SYRIVO.Net.BL.Suche {
    using System.Reflection;

    using SYRIVO.Net.DB;


    /// <summary>
    /// Die BT_BlzDataProvider-Klasse kapselt die Verbindung zur Datenbank, welche die Tabelle BLZ enthält.
    /// Die Klasse erbt von der BT_AdoDotNetDataProvider-Klasse.
    /// </summary>
    public class BT_BlzDataProvider : BT_AdoDotNetDataProvider {
        private Banken entitiesConnection;

        public BT_BlzDataProvider()
            : base(new System.Data.Entity.Core.Metadata.Edm.MetadataWorkspace(new string[] { "res://*/" }, new Assembly[] { Assembly.GetExecutingAssembly() })) {
        }

        public Banken BankenEntities {
            get {
                // The context is created once on first use and shares the provider's entity
                // connection.
                if (this.entitiesConnection == null) {
                    this.entitiesConnection = new Banken(this.EntityConnectionObjekt);
                }
                return this.entitiesConnection;
            }
        }
    }
}
