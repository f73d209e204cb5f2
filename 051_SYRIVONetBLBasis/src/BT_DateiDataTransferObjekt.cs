/*
 * Carries one file between layers as name, extension, compression flag, raw bytes and an optional
 * description. TryFuegeDateiZuPdf in BT_PdfFunktionen reads these objects to embed attachments.
 * Every member is a plain field-backed property with no checks, so null names or content pass
 * through unchanged.
 */
namespace SYRIVO.Net.BL.Basis
{
    public class BT_DateiDataTransferObjekt
    {
        private string dateiName;
        private string dateiEndung;
        private bool komprimiert; 
        private byte[] content;
        private string beschreibung;

        public BT_DateiDataTransferObjekt()
        {

        }
        /// <summary>
        /// Leaves Content and Beschreibung null. TryFuegeDateiZuPdf writes Content to disk, so it
        /// has to be set before the object reaches that method.
        /// </summary>
        public BT_DateiDataTransferObjekt(string dateiName, bool komprimiert, string dateiEndung)
        {
            this.Dateiname = dateiName;
            this.Komprimiert = komprimiert;
            this.Dateiendung = dateiEndung;
        }

        /// <summary>
        /// template becomes Content. The array reference is stored, not copied, so later changes by
        /// the caller show through.
        /// </summary>
        public BT_DateiDataTransferObjekt(string dateiName, bool komprimiert, byte[] template, string dateiEndung)
        {
            this.Dateiname = dateiName;
            this.Komprimiert = komprimiert;
            this.Content = template;
            this.Dateiendung = dateiEndung;
        }

        public bool Komprimiert 
        {
            get { return komprimiert; }
            set { komprimiert = value; }
        }

        public string Dateiname 
        {
            get { return dateiName; }
            set { dateiName = value; }
        }
        /// <summary>
        /// TryFuegeDateiZuPdf fills this with a default text when it is empty, which changes the
        /// caller's object.
        /// </summary>
        public string Beschreibung
        {
            get { return beschreibung; }
            set { beschreibung = value; }
        }
        public string Dateiendung
        {
            get { return dateiEndung; }
            set { dateiEndung = value; }
        }
        public byte[] Content 
        {
            get { return content; }
            set { content = value; }
        }
    }
}
