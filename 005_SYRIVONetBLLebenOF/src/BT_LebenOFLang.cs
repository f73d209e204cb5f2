using System.Xml.Serialization;
using System.Management;


namespace SYRIVO.Net.BL.LebenOF
{
    public partial class BT_LebenOF
    {
    }
}
