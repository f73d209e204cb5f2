/*
 * Typed two-way conversion on top of IKonvertierer: TextZuFeld turns a string into the type, and
 * FeldZuText turns the type back into a string.
 */
namespace SYRIVO.Net.Global.IO.Csv.Objecter.Converter
{
    public interface IKonvertierer<ZuKonvertierenderTyp> : IKonvertierer
    {
        ZuKonvertierenderTyp TextZuFeld (string von);
        string FeldZuText (ZuKonvertierenderTyp von);
    }
}
