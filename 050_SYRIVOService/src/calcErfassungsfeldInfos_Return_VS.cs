/*
 * Subclasses calcReturn without adding members, giving VorsorgeInfo results their own type.
 */
namespace SYRIVO.Service
{
    using SYRIVO.Net.Service.Leben;

    public class calcErfassungsfeldInfos_Return_VS : SYRIVO.Net.Service.Leben.calcReturn
    {
    }
}
