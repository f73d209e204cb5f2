/*
 * Typed message contract for BerechneZahnZusatz, carrying a birth date and an integer mode as body
 * members.
 */
using System;
using System.ServiceModel;
using System.Runtime.Serialization;

namespace SYRIVO.Service.RD.WSKrankenSpezial
{
    [MessageContract]
    public class BerechneZahnZusatzRequest
    {
        [DataMember()]
        [MessageBodyMember()]
        public DateTime Geburtsdatum
        {
            get;
            set;
        }

        /// <summary>
        /// Modus is a plain int, and this contract does not restrict its values.
        /// </summary>
        [DataMember()]
        [MessageBodyMember()]
        public int Modus
        {
            get;
            set;
        }
    }
}
