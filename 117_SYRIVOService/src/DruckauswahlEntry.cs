/*
 * Defines two data contracts of identical shape, a string Key with a bool Val, which fill the
 * Druckauswahl and DruckauswahlAntrag lists. As separate types they get separate contract names,
 * and each constructor gives a new entry its own random _id.
 */
using System;

namespace SYRIVO.Service
{
    [System.Runtime.Serialization.DataContract]
    public class DruckauswahlEntry
    {
        public DruckauswahlEntry()
        {
            this._id = System.Guid.NewGuid();
        }

        [System.Runtime.Serialization.DataMember]
        public System.Guid _id { get; set; }

        /// <summary>
        /// Key is not checked or required to be unique; Val starts false.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public String Key { get; set; }

        [System.Runtime.Serialization.DataMember]
        public Boolean Val { get; set; }
    }

    [System.Runtime.Serialization.DataContract]
    public class DruckauswahlAntragEntry
    {
        public DruckauswahlAntragEntry()
        {
            this._id = System.Guid.NewGuid();
        }

        [System.Runtime.Serialization.DataMember]
        public System.Guid _id { get; set; }

        [System.Runtime.Serialization.DataMember]
        public String Key { get; set; }

        [System.Runtime.Serialization.DataMember]
        public Boolean Val { get; set; }
    }
}
