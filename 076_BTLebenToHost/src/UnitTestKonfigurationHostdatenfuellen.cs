/*
 * Carries two settable version strings, with no logic or validation.
 */
namespace BT_LebenToHost
{
    public class UnitTestKonfigurationHostdatenfuellen
    {
        public string UnitTestHauptversion { get; set; }
        public string UnitTestServicepackVersion { get; set; }
        
    }
}
