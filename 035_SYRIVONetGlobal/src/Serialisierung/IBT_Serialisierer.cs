/*
 * Serializer contract: Serialisiere writes an object to a stream, and Deserialisiere reads one
 * back. The properties choose the encoding, namespace and prefix handling, metadata output and how
 * required fields are handled.
 */
using System;
using System.Text;

namespace SYRIVO.Net.Global.Serialisierung
{
    public interface IBT_Serialisierer
    {
        #region Properties

        Boolean BenutzeStandardNamensraum { get; set; }

        Boolean BenutzeStandardPraefixe { get; set; }

        System.Text.Encoding XmlEncoding { get; set; }

        Boolean SerialisiereMetadaten { set; get; }

        Boolean RequiredFieldException { get; set; }

        Boolean RequiredFieldLogging { get; set; }

        Boolean OeffentlichSerialiseren { get; set; }

        System.Xml.XmlNamespaceManager XmlPraefixNamensraumMapping { get; set; }

        #endregion

        #region Methods

        void Serialisiere ( System.IO.Stream stream, Object obj );

        /// <summary>
        /// The result is typed as Object, so callers cast it to the type they expect.
        /// </summary>
        Object Deserialisiere ( System.IO.Stream _stream );

        #endregion
    }
}
