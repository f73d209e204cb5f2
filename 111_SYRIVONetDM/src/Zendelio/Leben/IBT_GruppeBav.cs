/*
 * Links a group BAV record to its single BT_GruppeBavErgebnis.
 */
namespace SYRIVO.Net.DM.Zendelio.Leben
{
    public interface IBT_GruppeBav
    {
        BT_GruppeBavErgebnis GruppeBavErgebnis { get; set; }
    }
}
