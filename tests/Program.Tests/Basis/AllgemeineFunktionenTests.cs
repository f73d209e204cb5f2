using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.Global.Version;
using Xunit;

namespace Program.Tests.Basis
{
    public class AllgemeineFunktionenTests
    {
        [Fact]
        public void GetModuleNameFuerCalneDexDatei_liefert_Datenart_des_Moduls()
        {
            // The name is the CalneDex file data type the print jobs hand over with the PDF.
            Assert.Equal("SL_Firmendaten", BT_AllgemeineFunktionen.GetModuleNameFuerCalneDexDatei(Modul.LV_Firmendaten));
            // A module without a CalneDex data type gives an empty name.
            Assert.Equal("", BT_AllgemeineFunktionen.GetModuleNameFuerCalneDexDatei(Modul.KV_Zentator));
        }
    }
}
