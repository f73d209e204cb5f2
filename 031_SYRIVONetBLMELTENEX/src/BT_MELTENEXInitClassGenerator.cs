/*
 * Holds the request XML, the PDF switch and the control mode, and turns them into an InitClass.
 * Input and output formats and the document properties are always fixed.
 */
using SYRIVO.MELTENEX;
using static SYRIVO.MELTENEX.Enumerationen;

namespace SYRIVO.Net.BL.MELTENEX
{
    public class BT_MELTENEXInitClassGenerator
    {
        /// <summary>
        /// Uses the defaults: a PDF is requested and the control mode is PdfNotwendig.
        /// </summary>
        public BT_MELTENEXInitClassGenerator(string _anfrageDaten)
        {
            Anfragedaten = _anfrageDaten;
            MitPDF = true;
            AnsteuerungsArt = AnsteuerungsArt.PdfNotwendig;
        }

        public BT_MELTENEXInitClassGenerator(string _anfragedaten, bool _mitPDF, AnsteuerungsArt _ansteuerungsArt)
        {
            Anfragedaten = _anfragedaten;
            MitPDF = _mitPDF;
            AnsteuerungsArt = _ansteuerungsArt;
        }

        public bool MitPDF { get; set; }

        public AnsteuerungsArt AnsteuerungsArt { get; set; }

        public string Anfragedaten { get; set; }

        /// <summary>
        /// Builds a new object on each call from the current property values, so changes made after
        /// construction are reflected in it.
        /// </summary>
        public InitClass GeneriereInitClass()
        {
            return new InitClass
            {
                input_art = XMLArt.XML_V30,
                output_art = XMLArt.XML_V30,
                pdf_output_art = XMLArt.XML_V30,
                pdfjanein = MitPDF,
                SteuerArt = AnsteuerungsArt,
                xmlart = XMLWer.XML_INS,
                xml_input = Anfragedaten,
                DopeFormatEigenschaft = DopeFormatEigenschaften.DIN
            };
        }
    }
}
