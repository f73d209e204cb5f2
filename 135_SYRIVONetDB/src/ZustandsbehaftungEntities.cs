namespace SYRIVO.Net.DB {
    using System;
    using System.Data.Entity.Core.EntityClient;
    using System.Data.Entity.Core.Objects;

    #region Contexts

    /// <summary>
    /// Entitydatenmodell der Datenbank ZustandsbehaftungDB: der Zustand einer Sitzung steht dort unter
    /// einer Guid als Schlüssel-Wert-Paare und wird über gespeicherte Prozeduren gelesen und geschrieben.
    /// </summary>
    public partial class ZustandsbehaftungEntities : ObjectContext
    {
        #region Constructors

        /// <summary>
        /// Initialize a new ZustandsbehaftungEntities object.
        /// </summary>
        public ZustandsbehaftungEntities(EntityConnection connection) :
                base(connection, "ZustandsbehaftungEntities")
        {
            OnContextCreated();
        }

        #endregion

        #region Partial Methods

        partial void OnContextCreated();

        #endregion

        #region Function Imports

        /// <summary>
        /// Erzeugt in der Datenbank eine neue Guid für einen Zustand; sie steht danach im Ausgabeparameter Guid.
        /// </summary>
        /// <param name="guid">Ausgabeparameter "Guid" (System.Guid).</param>
        public int ErzeugeGuid(ObjectParameter guid)
        {
            return base.ExecuteFunction("ErzeugeGuid", guid);
        }

        /// <summary>
        /// Schreibt den Wert unter dem Schlüssel in den Zustand mit der Id, nachdem die Prozedur den
        /// Zustand geprüft hat; der Zeitstempel der Änderung steht danach im Ausgabeparameter Zeitstempel.
        /// </summary>
        /// <param name="id">Die Id des Zustands.</param>
        /// <param name="schluessel">Der Schlüssel des Werts.</param>
        /// <param name="wert">Der Wert (XML-Fragment).</param>
        /// <param name="zeitstempel">Ausgabeparameter "Zeitstempel" (System.String).</param>
        public int BefuelleZustandCalneDexMitPruefung(Nullable<global::System.Guid> id, global::System.String schluessel, global::System.String wert, ObjectParameter zeitstempel)
        {
            ObjectParameter idParameter;
            if (id.HasValue)
            {
                idParameter = new ObjectParameter("Id", id);
            }
            else
            {
                idParameter = new ObjectParameter("Id", typeof(global::System.Guid));
            }

            ObjectParameter schluesselParameter;
            if (schluessel != null)
            {
                schluesselParameter = new ObjectParameter("Schluessel", schluessel);
            }
            else
            {
                schluesselParameter = new ObjectParameter("Schluessel", typeof(global::System.String));
            }

            ObjectParameter wertParameter;
            if (wert != null)
            {
                wertParameter = new ObjectParameter("Wert", wert);
            }
            else
            {
                wertParameter = new ObjectParameter("Wert", typeof(global::System.String));
            }

            return base.ExecuteFunction("BefuelleZustandCalneDexMitPruefung", idParameter, schluesselParameter, wertParameter, zeitstempel);
        }

        #endregion
    }

    #endregion
}
