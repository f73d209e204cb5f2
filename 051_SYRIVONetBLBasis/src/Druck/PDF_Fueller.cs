/*
 * Fills the AcroForm fields of a PDF template from the public properties of any object and writes
 * a flattened copy to a new file. Reflection pairs each property with the form field of the same
 * name. The value is turned into a string according to its type, and the stamper writes the result
 * through a stream that the method opens and disposes.
 */
using System;
using System.IO;
using System.Reflection;
using iTextSharp.text.pdf;

namespace SYRIVO.Net.BL.Basis.Druck
{
    public class PDF_Fueller
    {

        /// <summary>
        /// Eine im gleichen Projekt verm. Klasse hat alle Felder vom DTO zugeordnet.
        /// Im Projekt muss die Zuordnung 1:1 von PDF-Feld zu Attributen haben.
        /// </summary>
        public void FuelleFormularFelder(object _lebenFormular, string _formularPfad, String _zielDateiName)
        {

            const bool ecodcheck = true;

            //Abbruch, wenn kein Pfad gefunden wird
            if (_formularPfad != null && File.Exists(_formularPfad))
            {
                //Zieldatei-Stream erstellen
                using (FileStream output = erstelleAusgabeStream(_zielDateiName))
                {

                    PdfReader pdfReader = erstellePDFReader(_formularPfad);
                    // The finally releases the reader even when filling fails, while the using
                    // releases the output stream.
                    try
                    {
                    PdfStamper pdfStamper = new PdfStamper(pdfReader, output);
                    AcroFields pdfFormFelder = pdfStamper.AcroFields;

                    

                    // Properties without a field of the same name are ignored, and so are fields
                    // without a matching property.
                    foreach (PropertyInfo feld in _lebenFormular.GetType().GetProperties())
                    {
                        if (pdfFormFelder.Fields.ContainsKey(feld.Name))
                        {
                            // Stays empty for null values and for unhandled types such as float,
                            // so those fields keep the template's content.
                            string sValue = "";
                            if (feld.GetValue(_lebenFormular, null) != null)
                            {

                                // Matching on the type name also catches nullable types, because
                                // their name contains the underlying one.
                                if (feld.PropertyType.ToString().Contains("System.DateTime"))
                                {
                                    DateTime date = (DateTime) feld.GetValue(_lebenFormular, null);
                                    // Drops the time part, and the short date format follows the
                                    // current culture.
                                    date = date.Date;
                                    sValue = date.ToShortDateString();
                                
                                }

                                else if (feld.PropertyType.ToString().Contains("System.Decimal"))
                                {
                                    // Format "n" uses the current culture with two decimals, so
                                    // 1234.5 becomes 1.234,50 under German settings.
                                    sValue = string.Format("{0:n}", ((decimal) feld.GetValue(_lebenFormular, null)));
                                }
                                else if (feld.PropertyType.ToString().Contains("System.Boolean"))
                                {
                                    bool checkbox = (bool) feld.GetValue(_lebenFormular, null);
                                    // true becomes "On" and false becomes "Off", so template
                                    // checkboxes need On as their checked state name.
                                    if (checkbox)
                                    {
                                        if (checkbox == ecodcheck)
                                        { 
                                            sValue = "On"; 
                                        }
                                    }
                                    
                                    else
                                    {
                                        sValue = "Off";
                                    }
                                }

                                else if (feld.PropertyType.ToString().Contains("System.String")
                                    || feld.PropertyType.ToString().Contains("System.Int") || feld.PropertyType.ToString().Contains("System.Double"))
                                {
                                    sValue = feld.GetValue(_lebenFormular, null).ToString();
                                }

                                // A text value of exactly "null" is skipped, just like an empty
                                // one.
                                if (!sValue.Equals("null") && !sValue.Equals("") && pdfFormFelder != null)
                                {
                                    pdfFormFelder.SetField(feld.Name, sValue);
                                }
                            }
                        }
                    }

                    // Flattening turns the filled fields into static page content, so the output
                    // can no longer be edited, and Close writes it out.
                    pdfStamper.FormFlattening = true;
                    pdfStamper.Close();
                    }
                    finally
                    {
                    pdfReader.Close();
                    }

                }
            }
            else
            {
                throw new FileNotFoundException("interner Fehler in FülleFormularFelder, pdf nicht gefunden", _formularPfad);

            }

        }


        /// <summary>
        /// Stellt einen PDFReader zur Verfügung
        /// </summary>
        /// <param name="_formularPfad"></param>
        /// <returns></returns>
        private PdfReader erstellePDFReader(String _formularPfad)
        {
            return new PdfReader(new RandomAccessFileOrArray(_formularPfad), null);
        }

        /// <summary>
        /// Stellt einen Stream für die Datei zur Verfügung
        /// </summary>
        /// <param name="_zielDateiname"></param>
        /// <returns></returns>
        private FileStream erstelleAusgabeStream(String _zielDateiname)
        {
            //Ausgabestream
            return new FileStream(_zielDateiname, FileMode.CreateNew); 
        }

    }
}
