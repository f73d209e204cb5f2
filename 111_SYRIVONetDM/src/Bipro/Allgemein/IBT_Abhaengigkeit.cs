/*
 * Describes a condition as a string left operand, an optional operator and a BT_Antwort right
 * operand.
 */
using System.Xml.Serialization;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Bipro.Allgemein
{
    public interface IBT_Abhaengigkeit
    {
        string LinkerOperand
        {
            get;
            set;
        }


        BT_ST_Operator? Operator
        {
            get;
            set;
        }

        BT_Antwort RechterOperand
        {
            get;
            set;
        }
    }
}
