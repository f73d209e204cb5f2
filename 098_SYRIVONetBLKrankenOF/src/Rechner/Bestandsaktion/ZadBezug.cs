/*
 * Internal two-value enum choosing between the company and the employee.
 */
namespace SYRIVO.Net.BL.KrankenOF.Rechner.Bestandsaktion
{
    internal enum ZadBezug
    {
        Firma,
        Arbeitnehmer,
    }
}
