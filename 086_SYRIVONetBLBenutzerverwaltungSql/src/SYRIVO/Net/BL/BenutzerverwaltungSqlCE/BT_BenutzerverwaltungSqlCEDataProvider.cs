/*
 * Supplies an Entity Framework context for the user-administration model, built on the shared
 * ADO.NET data provider base. Entitaeten creates one Entities instance from the inherited
 * EntityConnectionObjekt on first access and returns that cached instance after that.
 * generiereWorkspace loads the model metadata from resources embedded in this assembly.
 */
using System.Data.Entity.Core.EntityClient;
using System.Data.Entity.Core.Metadata.Edm;
using System.Reflection;
using SYRIVO.Net.BL.BenutzerverwaltungSqlCEEntities.EntityFrameworkModell;

namespace SYRIVO.Net.BL.BenutzerverwaltungSqlCE
{
    public class BT_BenutzerverwaltungSqlCEDataProvider : SYRIVO.Net.DB.BT_AdoDotNetDataProvider
    {
        private Entities _mConnection = null;
        public Entities Verbindung
        {
            get
            {
                return _mConnection;
            }
            set
            {
                _mConnection = value;
            }

        }

        public Entities Entitaeten
        {
            get
            {
                // Setting Verbindung to null makes the next read build a fresh context.
                if (this.Verbindung == null)
                {
                    this.Verbindung = new Entities(this.EntityConnectionObjekt);
                }
                return Verbindung;
            }
        }

        public BT_BenutzerverwaltungSqlCEDataProvider()
            : base()
        {
        }

        protected override void generiereWorkspace()
        {
            this.WorkSpace = new MetadataWorkspace(
                new string[] { "res://*/" },
                new Assembly[] { Assembly.GetExecutingAssembly() });
        }

    }
}
