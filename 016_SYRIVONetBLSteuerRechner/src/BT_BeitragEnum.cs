/*
 * Declares three enum choices; a default or unassigned value is GesBeitrag, which has the number
 * zero.
 */
namespace SYRIVO.Net.BL.SteuerRechner
{
    public enum BT_BeitragEnum
    {
        GesBeitrag,
        EigenBeitrag,
        in_ZR_eingeben,
    }
} 
