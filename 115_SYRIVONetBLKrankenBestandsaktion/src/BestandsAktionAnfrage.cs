using System;

namespace SYRIVO.Net.BL.KrankenBestandsaktion
{
    public class BestandsAktionAnfrage
    {
        public byte[] CsvInput { get; set; }

        /// <summary>
        /// By default a request calculates, prints and adds the general terms; ZentaTor has to be
        /// requested explicitly.
        /// </summary>
        private Aktionstyp _aktionsTyp = Aktionstyp.Rechnen | Aktionstyp.Drucken | Aktionstyp.Meltenex;
        public Aktionstyp Aktionen
        {
            get { return _aktionsTyp; }
            set { _aktionsTyp = value; }
        }

        /// <summary>
        /// These are bit flags that can be combined.
        /// </summary>
        [Flags]
        public enum Aktionstyp : int
        {
            Rechnen = 0x0001,
            Drucken = 0x0002,
            Meltenex = 0x0004,
            ZentaTor = 0x0008
        }
    }
}
