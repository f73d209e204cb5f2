/*
 * Maps one product attribute code to its plain name and back, in the string tables shared through
 * MapBasedConverter.
 */
namespace SYRIVO.Net.BL.MELTENEX
{
    public class ProduktAttributConverter : MapBasedConverter<string, string>
    {
        static ProduktAttributConverter()
        {
            _map["Bestattungsversorgung_07"] = "Bestattungsversorgung";
            _mapBack["Bestattungsversorgung"] = "Bestattungsversorgung_07";
        }
    }
}
