/*
 * Data contract holding an identifier and three collections of field infos for transfer.
 */
using SYRIVO.Net.DM.Schnittstelle;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace SYRIVO.Service.TALNETIX.Profi
{
    [DataContract]
    public class Profi_Daten
    {
        /// <summary>
        /// A new instance gets a fresh Guid; DataContractSerializer does not run this constructor
        /// when deserializing, so received objects keep their serialized Id.
        /// </summary>
        public Profi_Daten()
        {            
            Id = System.Guid.NewGuid();
        }

        [DataMember]
        public System.Guid Id { get; set; }        

        [DataMember]
        public ObservableCollection<BT_ErfassungsfeldInfo> Betriebe{get;set;}

        [DataMember]
        public ObservableCollection<BT_ErfassungsfeldInfo> Deckungen { get; set; }

        [DataMember]
        public ObservableCollection<BT_ErfassungsfeldInfo> Meldungen { get; set; }
    }
}
