/*
 * Immutable pair of a bisex and a unisex key string, set once in the constructor.
 */
namespace SYRIVO.Net.BL.BAV.Datenklassen
{
    public class BT_BisexUnisex
    {
        public string SchluesselBisex { get; private set; }
        public string SchluesselUnisex { get; private set; }

        public BT_BisexUnisex(string schluesselBisex, string schluesselUnisex)
        {
            SchluesselBisex = schluesselBisex;
            SchluesselUnisex = schluesselUnisex;
        }

        /// <summary>
        /// Joins both keys with a comma and a space; for example, A and B give "A, B".
        /// </summary>
        public override string ToString()
        {
            return SchluesselBisex + ", " + SchluesselUnisex;
        }

    }
}
