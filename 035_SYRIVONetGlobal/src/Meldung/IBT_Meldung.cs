/*
 * Contract for one message. The attributes map kind, code, text, source and an identification
 * string to elements in the allgemein namespace under type Meldung, while the two enum types
 * themselves are typed in the datentypen namespace. IsNullable=true asks for a null member to be
 * written as an element marked xsi:nil rather than left out.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace SYRIVO.Net.Global.Meldung
{
    [XmlTypeAttribute ( Namespace = "http://www.bipro.net/namespace/allgemein", TypeName= "Meldung" )]
    public interface IBT_Meldung
    {
        #region Properties

        [XmlElementAttribute ( ElementName = "ArtID", IsNullable = true, Namespace = "http://www.bipro.net/namespace/allgemein" )]
        BT_ST_Meldungsart? ArtID { get; set; }

        /// <summary>
        /// Through this interface MeldungID has only a getter, so any setting of the code happens
        /// in the implementing type.
        /// </summary>
        [XmlElementAttribute ( ElementName = "MeldungID", IsNullable = true, Namespace = "http://www.bipro.net/namespace/allgemein" )]
        BT_ST_Meldung? MeldungID { get; }

        [XmlElementAttribute ( ElementName = "Text", IsNullable = true, Namespace = "http://www.bipro.net/namespace/allgemein" )]
        String Text { get; set; }

        [XmlElementAttribute ( ElementName = "Quelle", IsNullable = true, Namespace = "http://www.bipro.net/namespace/allgemein" )]
        String Quelle { get; set; }

        [XmlElementAttribute( ElementName = "Identifikationsnummer", IsNullable = true, Namespace = "http://www.bipro.net/namespace/allgemein" )]
        String Identifikationsnummer { get; set; }

        #endregion

        #region Membervariablen

        /// <summary>
        /// DataContexte and TechnischeId carry XmlIgnore and therefore take no part in the XML
        /// form.
        /// </summary>
        [XmlIgnore]
        IList<BT_DataContext> DataContexte { get; set; }

        [XmlIgnore]
        IBT_MeldungsId TechnischeId { get; set; }

        #endregion
    }
}
