/*
 * Holds an error message plus a flag, false unless set, separating calculation errors from
 * exceptions.
 */
namespace SYRIVO.Service.REST
{
    public class Error_Return
    {
        public Error_Return()
        {
            IsPretty = false;
        }

        public bool IsPretty { get; set; }

        public string Err { get; set; }
    }
}
