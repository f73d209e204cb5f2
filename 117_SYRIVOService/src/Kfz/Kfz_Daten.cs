/*
 * Holds only a Guid identity, set fresh on construction and carried through data-contract
 * serialization.
 */
using System;
using System.Runtime.Serialization;

namespace SYRIVO.Service.Kfz
{
    [DataContract]
    public class Kfz_Daten
    {
        public Kfz_Daten()
        {
            this._id = System.Guid.NewGuid();
        }

        [DataMember()]
        public System.Guid _id { get; set; }
    }
}
