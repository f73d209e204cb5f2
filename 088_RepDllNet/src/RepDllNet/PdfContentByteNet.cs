using iTextSharp.text.pdf;

namespace RepDllNet
{
    /// <summary>
    /// Die PDF-Ausgabe ruft PdfContentByte mit den Namen von iTextSharp 4.1.6 auf
    /// (SetRGBColorFillF, ConcatCTM, ...); iTextSharp.LGPLv2.Core führt dieselben Methoden
    /// unter den Namen SetRgbColorFillF, ConcatCtm usw. Diese Erweiterungen leiten weiter.
    /// </summary>
    public static class PdfContentByteNet
    {
        /// <summary>Füllfarbe, Anteile 0..1</summary>
        public static void SetRGBColorFillF(this PdfContentByte cb, float red, float green, float blue)
        {
            cb.SetRgbColorFillF(red, green, blue);
        }

        /// <summary>Linienfarbe, Anteile 0..1</summary>
        public static void SetRGBColorStrokeF(this PdfContentByte cb, float red, float green, float blue)
        {
            cb.SetRgbColorStrokeF(red, green, blue);
        }

        /// <summary>Füllfarbe, Anteile 0..255</summary>
        public static void SetRGBColorFill(this PdfContentByte cb, int red, int green, int blue)
        {
            cb.SetRgbColorFill(red, green, blue);
        }

        /// <summary>Linienfarbe, Anteile 0..255</summary>
        public static void SetRGBColorStroke(this PdfContentByte cb, int red, int green, int blue)
        {
            cb.SetRgbColorStroke(red, green, blue);
        }

        /// <summary>Verkettet die Transformationsmatrix a b c d e f mit der aktuellen.</summary>
        public static void ConcatCTM(this PdfContentByte cb, float a, float b, float c, float d, float e, float f)
        {
            cb.ConcatCtm(a, b, c, d, e, f);
        }
    }
}
