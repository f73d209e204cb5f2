using System;
using System.Drawing;
using System.IO;
using System.Text;
using iTextSharp.text.pdf;
using RepDllNet;
using Xunit;

namespace Program.Tests.RepDll
{
    [Collection("Druck")]
    public class Elmevex2PdfTests
    {
        [Fact]
        public void GenPDF_schreibt_Seite_mit_Wort_als_PDF()
        {
            string pdfDatei = Path.Combine(Path.GetTempPath(), "elmevex2pdf_" + Guid.NewGuid().ToString("N") + ".pdf");
            {
                // Page list with one A4 page whose body holds one word, as the preview fills it;
                // no display is bound, genPDF binds its own measuring context.
                Graphics g = null;
                var seiten = new btRepPageListNet(0, g);
                var seite = new btRepPageNet(new btRepStdNet.zDimensionNet(2100, 2970), g);
                var wort = new btWortNet(new btRepStdNet.zPointNet(0, 0), 800, 100, "Versorgungsanalyse", btWortNet.TW_STANDARD);
                wort.Schrift("Arial", 12, 0, 0, 0, g);
                // At the top of the body area (4149), as the print places a page's first block.
                seite.InsertObj(2, 4149, seite.PageArea(2), new btRepStdNet.zPointNet(0, 0), wort);
                seiten.AppendPage(0, seite);

                var pdf = new btElmevex2PdfNet(seiten);
                pdf.PDFDatei = pdfDatei;
                Assert.True(pdf.genPDF());
            }
            try
            {
                var reader = new PdfReader(pdfDatei);
                Assert.Equal(1, reader.NumberOfPages);
                // A4: 2100 x 2970 tenths of a millimetre give 595 x 842 pt.
                var groesse = reader.GetPageSize(1);
                Assert.Equal(595.3f, groesse.Width, 0);
                Assert.Equal(842.0f, groesse.Height, 0);
                string inhalt = Encoding.GetEncoding(1252).GetString(reader.GetPageContent(1));
                Assert.Contains("(Versorgungsanalyse)", inhalt);
                // 12 pt in report units (tenths of a millimetre): 12 / 72 * 254.
                Assert.Contains("42.33 Tf", inhalt);
                reader.Close();
            }
            finally
            {
                File.Delete(pdfDatei);
            }
        }

        [Fact]
        public void AppendPage_innerhalb_der_Seiten_laedt_jede_Seite_unter_ihrer_Nummer()
        {
            // Two portrait pages, then a landscape page appended at position 1: it becomes page 1,
            // and the old pages 1 and 2 become 2 and 3.
            Graphics g = null;
            var seiten = new btRepPageListNet(0, g);
            Assert.Equal(1, seiten.AppendPage(0, new btRepPageNet(new btRepStdNet.zDimensionNet(2100, 2970), g)));
            Assert.Equal(1, seiten.AppendPage(0, new btRepPageNet(new btRepStdNet.zDimensionNet(2100, 2970), g)));
            Assert.Equal(1, seiten.AppendPage(1, new btRepPageNet(new btRepStdNet.zDimensionNet(2970, 2100), g)));
            Assert.Equal(3u, seiten.AnzPages());

            uint[] breiten = { 2970, 2100, 2100 };
            for (uint nr = 1; nr <= 3; nr++)
            {
                var seite = seiten.Page(nr);
                Assert.Equal(nr, seiten.CurPage());
                Assert.Equal(breiten[nr - 1], seite.PageWidth());
            }
            seiten.Close();
        }
    }
}
