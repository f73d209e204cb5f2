/*
 * Writes an object graph as XML by reflection, guided by XmlRoot, XmlType and XmlElement
 * attributes, and reads such XML back into objects. Serialisiere(Stream, object) writes into a
 * temporary MemoryStream through the private Serialisiere overload. That overload writes the root
 * element and its namespace declarations, then recurses through schreibeXmlinXmlDokument and
 * propertyIteration, collecting used prefixes in m_Praefixe and missing required fields in
 * m_Meldungen. Afterwards the root declarations can be rewritten, and the messages are logged or
 * thrown. Reading goes through Deserialisiere into the recursive durchlaufeType, which resolves
 * xsi:type names with liefereTyp and elements with liefereProperty. Instance fields hold per-call
 * state that is reset at the start of each call; the two static lookup caches are shared by all
 * instances and guarded by locks.
 */
using System;

using System.Xml;
using System.Xml.Serialization;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Linq;
using System.IO;
using System.Xml.Linq;
using System.Reflection;

using SYRIVO.Net.Global.Properties;
using System.Runtime.Serialization;

using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;

namespace SYRIVO.Net.Global.Serialisierung
{
   
    public class BT_Serialisierer : XmlObjectSerializer, IBT_Serialisierer
    {
        /// <summary>
        /// Keys of the dictionary built by getXmlElementCollection; IsNullable is stored there as
        /// text.
        /// </summary>
        private enum XmlElementEnum{ElementName, Namespace, IsNullable};

        /// <summary>
        /// Chooses which field getAttributFeldVonXmlRootOderXmlType returns: the type or element
        /// name, or the namespace.
        /// </summary>
        private enum XmlRootOderTypeEnum{TypeName, Namespace};

        /// <summary>
        /// Namespace URI reserved for xmlns declarations; attributes written with the xmlns prefix
        /// must use it.
        /// </summary>
        private const String c_Xmlns = "http://www.w3.org/2000/xmlns/";
        /// <summary>
        /// Serves both as the name of the assembly loaded for ErfassungsfeldInfo types in
        /// liefereTyp and as the CLR namespace whose types get xsi:type names without the CT_
        /// prefix.
        /// </summary>
        private const String c_NamensraumErfassungsfeldInfo = "SYRIVO.Net.DM.Schnittstelle";
        /// <summary>
        /// Name of the assembly loaded in liefereTyp to find BT_Meldung.
        /// </summary>
        private const String c_NamensraumGlobal = "SYRIVO.Net.Global";
        /// <summary>
        /// CLR type names use BT_ and xsi:type names use CT_. erzeugeXmlAttribut turns BT_ into
        /// CT_, and liefereTyp turns it back. Example: BT_Beispiel is written as CT_Beispiel, and a
        /// bare Beispiel is written as CT_Beispiel too.
        /// </summary>
        private const String c_BTPraefix = "BT_";
        private const String c_CTPraefix = "CT_";

        private const String c_XmlnsPraefix = "xmlns";
        private const String c_XsiPraefix = "xsi";

        /// <summary>
        /// Local name of the xsi:type attribute, used together with c_Xsi on both writing and
        /// reading.
        /// </summary>
        private const String c_TypeString = "type";

        /// <summary>
        /// Root type given to the constructor. Its XmlType or XmlRoot attribute decides the root
        /// element name and namespace. On reading, the document's root must be this type or a
        /// subclass, and m_DMAssembly is taken from its assembly.
        /// </summary>
        private Type m_ObjTyp;
        /// <summary>
        /// Namespace of the XML Schema instance attributes; written as the xsi declaration on the
        /// root and used to read xsi:type.
        /// </summary>
        private String c_Xsi = "http://www.w3.org/2001/XMLSchema-instance";
        /// <summary>
        /// Namespace of the root type, set at each serialization. liefereTyp falls back to it when
        /// the XML gives no namespace.
        /// </summary>
        private String m_XmlNamensraum = String.Empty;
        /// <summary>
        /// When true (the default), properties marked BT_NichtOeffentlich are written as well.
        /// </summary>
        private bool m_OeffentlichSerialiseren = true;
        /// <summary>
        /// Maps prefixes to namespaces for writing. The caller can supply it,
        /// BenutzeStandardPraefixe replaces it with the standard mapping, and otherwise
        /// Serialisiere creates an empty one.
        /// </summary>
        private XmlNamespaceManager m_XmlPraefixNamensraumMapping = null;
        /// <summary>
        /// Maps XML namespaces to CLR namespaces. It is filled once per instance by the constructor
        /// and used by liefereTyp to build full type names.
        /// </summary>
        private Dictionary<String, String> m_DictXmlNamensraumZuNamensraum = null;
        /// <summary>
        /// Counter for the generated prefixes q1, q2 and so on. It is reset to zero at the start of
        /// every serialization and deserialization.
        /// </summary>
        private int m_Identifizierer;
        private bool m_RequiredFieldException;
        private bool m_RequiredFieldLogging;
        private bool m_RequiredFieldComplete;
        /// <summary>
        /// Set to true by both constructors. When true, unknown elements are skipped and unknown
        /// enum values read as null instead of throwing.
        /// </summary>
        private bool m_IgnoreFieldNotFoundErrors;
        /// <summary>
        /// Messages for required fields found missing during the current serialization; replaced by
        /// a new list at its start.
        /// </summary>
        private IList<IBT_Meldung> m_Meldungen = new List<IBT_Meldung>(); 
        /// <summary>
        /// Shared factory used for every message this class creates.
        /// </summary>
        private BT_MeldungsFactory meldungsFactory = BT_Singleton<BT_MeldungsFactory>.Instance;
        /// <summary>
        /// When false, properties declared on a base class named BT_BasisObjekt and on its own
        /// bases are not written.
        /// </summary>
        private bool m_SerialisiereMetadaten = false;
        // Set by Serialisiere when it started and closed the document itself, so WriteEndObject
        // has no element left to close.
        private bool m_DokumentGeschlossen;
        
        /// <summary>
        /// Assembly of m_ObjTyp, set at the start of each deserialization; liefereTyp looks up
        /// data-model types there.
        /// </summary>
        private Assembly m_DMAssembly;

        /// <summary>
        /// Types found by name and XmlType namespace (key: assembly, XML namespace, name), so each is looked up once.
        /// </summary>
        private static readonly Dictionary<string, Type> s_TypNachXmlTyp = new Dictionary<string, Type>();
        /// <summary>
        /// Per type, the properties by the ElementName of their XmlElement attribute, so each type is scanned once.
        /// </summary>
        private static readonly Dictionary<Type, Dictionary<string, PropertyInfo>> s_PropertiesNachElementName = new Dictionary<Type, Dictionary<string, PropertyInfo>>();
        /// <summary>
        /// Loaded on first need by liefereTyp and kept for later lookups.
        /// </summary>
        private Assembly m_GlobalAssembly;
        private Assembly m_SchnittstellenAssembly;

        /// <summary>
        /// UTF-8 without byte order mark, set by both constructors. Used for writing and for
        /// decoding the indented copy that is logged.
        /// </summary>
        private Encoding m_XmlEncoding;
        /// <summary>
        /// Standard mapping, fetched once by lieferePraefixNamespaceMapping and then returned as
        /// the same object each time.
        /// </summary>
        private XmlNamespaceManager m_Namespaces;
        /// <summary>
        /// When true, each serialization replaces m_XmlPraefixNamensraumMapping with the standard
        /// mapping.
        /// </summary>
        private bool m_BenutzeStandardPraefixe;
        /// <summary>
        /// Prefixes that getNamensraumPraefix found in the mapping while writing. When any were
        /// found, the root's declarations are rewritten to these alone.
        /// </summary>
        private List<String> m_Praefixe;
        /// <summary>
        /// When true, the root namespace is registered as the default namespace in the mapping, and
        /// erzeugeAttribute does not declare it again.
        /// </summary>
        private bool m_BenutzeStandardNamensraum;

        /// <summary>
        /// Overrides the root element name that would otherwise come from the root type's
        /// attributes.
        /// </summary>
        private String m_NameDesElements;

        /// <summary>
        /// The object set here is used and changed by serialization: BenutzeStandardNamensraum adds
        /// the root namespace to it as the default namespace.
        /// </summary>
        public XmlNamespaceManager XmlPraefixNamensraumMapping
        {
          get{return this.m_XmlPraefixNamensraumMapping;}
          set{this.m_XmlPraefixNamensraumMapping = value;}
        }

        /// <summary>
        /// When true, serialization throws a BT_Exception after writing if any required field was
        /// missing. The output stream then already holds the XML.
        /// </summary>
        public bool RequiredFieldException
        {
            get{return this.m_RequiredFieldException; }
            set { this.m_RequiredFieldException = value; }
        }
        /// <summary>
        /// When true (the default from the constructors), missing required fields are logged at
        /// debug level together with an indented copy of the written XML.
        /// </summary>
        public bool RequiredFieldLogging
        {
            get { return this.m_RequiredFieldLogging; }
            set { this.m_RequiredFieldLogging = value; }
        }

        /// <summary>
        /// When true, missing required fields are filled with placeholder values from
        /// vervollstaendigeProperty and written.
        /// </summary>
        public bool RequiredFieldComplete
        {
            get { return this.m_RequiredFieldComplete; }
            set { this.m_RequiredFieldComplete = value; }
        }

        /// <summary>
        /// Also passed to HoleEnumWert, so enum texts that match no member read as null instead of
        /// throwing.
        /// </summary>
        public bool IgnoreFieldNotFoundErrors
        {
            get { return this.m_IgnoreFieldNotFoundErrors; }
            set { m_IgnoreFieldNotFoundErrors = value; }
        }

        /// <summary>
        /// Setting this to false leaves out properties marked BT_NichtOeffentlich.
        /// </summary>
        public bool OeffentlichSerialiseren
        {
            get { return this.m_OeffentlichSerialiseren; }
            set { this.m_OeffentlichSerialiseren = value; }
        }

        /// <summary>
        /// Setting this to true also writes properties declared on a base named BT_BasisObjekt.
        /// </summary>
        public bool SerialisiereMetadaten
        {
            get { return m_SerialisiereMetadaten; }
            set { m_SerialisiereMetadaten = value; }
        }

        /// <summary>
        /// Encoding used by the writer in Serialisiere(Stream, object) and for decoding the logged
        /// XML copy.
        /// </summary>
        public Encoding XmlEncoding
        {
            get { return m_XmlEncoding; }
            set { }
        }

        public bool BenutzeStandardPraefixe
        {
            get { return m_BenutzeStandardPraefixe; }
            set { m_BenutzeStandardPraefixe = value; }
        }

        public bool BenutzeStandardNamensraum
        {
            get { return m_BenutzeStandardNamensraum; }
            set { m_BenutzeStandardNamensraum = value; }
        }

        /// <summary>
        /// Logging of missing required fields and skipping of unknown elements are switched on.
        /// Exceptions and completion of missing fields stay off until set.
        /// </summary>
        public BT_Serialisierer(Type _typ)
        {
            this.xmlNamensraumNamensraumMapping();
            m_XmlEncoding = new UTF8Encoding(false);
            this.m_ObjTyp = _typ;
            this.m_RequiredFieldLogging = true;
            this.m_IgnoreFieldNotFoundErrors = true;
        }

        /// <summary>
        /// Same defaults as the other constructor. nameDesElements replaces the root element name,
        /// while the root's xsi:type still comes from the type.
        /// </summary>
        public BT_Serialisierer(Type _typ, string nameDesElements)
        {
            this.xmlNamensraumNamensraumMapping();
            m_XmlEncoding = new UTF8Encoding(false);
            this.m_ObjTyp = _typ;
            this.m_NameDesElements = nameDesElements;
            this.m_RequiredFieldLogging = true;
            this.m_IgnoreFieldNotFoundErrors = true;
        }

        /// <summary>
        /// Fills the XML-to-CLR namespace map once per instance; later calls keep the existing map.
        /// </summary>
        void xmlNamensraumNamensraumMapping()
        {
            if (null == m_DictXmlNamensraumZuNamensraum)
            {
                m_DictXmlNamensraumZuNamensraum = BT_XmlNamensraumMapping.xmlNamensraumNamensraumMapping();
            }
        }

        /// <summary>
        /// Declares on the current element each namespace of the mapping that the writer cannot yet
        /// resolve to a prefix. Prefixes declared here are the mapping's own, not generated ones.
        /// It must run while the start tag is still open, before any content.
        /// </summary>
        private void erzeugeAttribute(XmlDictionaryWriter _xmlWriter)
        {
            foreach (KeyValuePair<string, string> nsKomponente in this.m_XmlPraefixNamensraumMapping.GetNamespacesInScope(XmlNamespaceScope.ExcludeXml))
            {
                // With BenutzeStandardNamensraum the default namespace was already declared when
                // the root element was started, so it is left out.
                if (!m_BenutzeStandardNamensraum || !String.Equals(m_XmlPraefixNamensraumMapping.DefaultNamespace, nsKomponente.Value))
                {
                    // A non-empty prefix means a declaration is already in scope, for example the
                    // xsi prefix written just before.
                    if (string.IsNullOrEmpty(_xmlWriter.LookupPrefix(nsKomponente.Value)))
                    {
                        _xmlWriter.WriteAttributeString(c_XmlnsPraefix, nsKomponente.Key, c_Xmlns, nsKomponente.Value);

                    }
                }
            }
        }

        /// <summary>
        /// Writes the whole document to a temporary stream first, so the root declarations can be
        /// rewritten before the bytes reach stream. When messages exist, stream is rewound and read
        /// back, so it must then be readable and seekable. obj must not be null, because its
        /// runtime type decides what is written.
        /// </summary>
        public void Serialisiere(Stream stream, object obj)
        {
            MemoryStream ausgabestreamTemp = new MemoryStream();
            XmlWriterSettings xmlSettings = new XmlWriterSettings();
            xmlSettings.Encoding = this.m_XmlEncoding;
            // The dictionary writer wraps an ordinary XmlWriter, so the private overload can share
            // its code with the XmlObjectSerializer overrides.
            XmlDictionaryWriter xmlDictionaryWriter = XmlDictionaryWriter.CreateDictionaryWriter(XmlWriter.Create(ausgabestreamTemp, xmlSettings));
            
            // Besides writing, this call refills m_Praefixe and m_Meldungen, which the steps below
            // read.
            this.Serialisiere(xmlDictionaryWriter, obj);

            // A non-empty list means elements were written with mapping prefixes. The root then
            // gets exactly those declarations instead of every namespace of the mapping.
            if(this.m_Praefixe.Count > 0)
            {
                schreibeNurTatsaechlichVorhandeneneXmlNamensraeume(ausgabestreamTemp, stream, xmlSettings);
            }
            else
            {
                // No mapping prefix was used, so the bytes are copied unchanged.
                ausgabestreamTemp.WriteTo(stream);
            }

            ausgabestreamTemp.Close();

            // m_Meldungen is replaced with a new list at the start of each serialization, so only
            // messages from this call count here.
            if (this.m_RequiredFieldException || this.m_RequiredFieldLogging)
            {
                if (this.m_Meldungen.Count > 0)
                {
                    // Rewinds the output so the XML just written can be parsed again for the log
                    // copy.
                    stream.Position = 0;
                    XDocument lv_XDoc = XDocument.Load(XmlReader.Create(stream));
                    MemoryStream lv_MemStream = new MemoryStream();
                    // The same settings object is reused, now with tab indentation, only for this
                    // copy; the output in stream has already been written unindented.
                    xmlSettings.Indent = true;
                    xmlSettings.IndentChars = "\t";
                    xmlSettings.NewLineHandling = NewLineHandling.Replace;
                    using (XmlWriter lv_Writer = XmlWriter.Create(lv_MemStream, xmlSettings))
                    {
                        lv_XDoc.Save(lv_Writer);
                        lv_Writer.Close();
                    }

                    lv_MemStream.Position = 0;
                    // The pretty-printed XML is decoded with m_XmlEncoding, the encoding it was
                    // written in.
                    String xml = new StreamReader(lv_MemStream, this.m_XmlEncoding).ReadToEnd();
                    lv_MemStream.Close();


                    // Summary message naming the full type name of the root object.
                    String text = string.Format(Properties.Resources.DatenUnvollstaendig, obj.GetType().FullName);
                    IBT_Meldung meldung = this.meldungsFactory.GetBT_Meldung(
                                                                            BT_ST_Meldungsart.Fehler,
                                                                            BT_ST_Meldung.DatenUnvollstaendigOderFehlerhaft, text);

                    
                    // Second message whose text is the whole indented XML.
                    IBT_Meldung meldungXml = this.meldungsFactory.GetBT_Meldung(
                        BT_ST_Meldungsart.Fehler,
                            BT_ST_Meldung.DatenUnvollstaendigOderFehlerhaft, xml);

                    if (this.m_RequiredFieldLogging)
                    {
                        
                        // Log text: two blank lines, one line per missing-field message, a header
                        // line, then the XML message, each block separated by blank lines.
                        String logdaten = String.Empty;
                        logdaten += System.Environment.NewLine;
                        logdaten += System.Environment.NewLine;
                        foreach (IBT_Meldung loggingMeldung in this.m_Meldungen)
                        {
                            logdaten += loggingMeldung.Text;
                            logdaten += System.Environment.NewLine;
                        }
                        logdaten += System.Environment.NewLine;
                        logdaten += System.Environment.NewLine;

                        logdaten += "Zugehörige BiPRO-XML:";
                        logdaten += System.Environment.NewLine;
                        logdaten += System.Environment.NewLine;

                        logdaten += meldungXml;

                        logdaten += System.Environment.NewLine;
                        logdaten += System.Environment.NewLine;
                        Logging.Log4BT.Debug(Logging.BT_LogBereich.Allgemein, logdaten);
                    }

                    if(this.m_RequiredFieldException)
                    {
                        // The XML message joins the field messages, so the thrown exception
                        // carries both.
                        this.m_Meldungen.Add(meldungXml);

                        // The outer exception wraps an inner one holding the summary message, and
                        // receives the list of messages.
                        throw new BT_Exception(new BT_Exception(meldung), this.m_Meldungen);
                    }
                }
                
            }
            
        }

        /// <summary>
        /// Resets the per-call state, chooses the prefix mapping, writes the root element with its
        /// declarations and xsi:type, and then writes the object's properties. When the writer is
        /// already in the Element state, this method neither starts nor ends the document and
        /// leaves the root open for WriteEndObject.
        /// </summary>
        private void Serialisiere(XmlDictionaryWriter xmlDictionaryWriter, Object obj)
        {

            // Generated prefixes start again at q1 for every document.
            this.m_Identifizierer = 0;
            m_Praefixe = new List<string>();
            this.m_Meldungen = new List<IBT_Meldung>();

            // The standard mapping takes precedence over one set through
            // XmlPraefixNamensraumMapping.
            if (m_BenutzeStandardPraefixe)
            {
                this.m_XmlPraefixNamensraumMapping = lieferePraefixNamespaceMapping();
            }

            // Without any mapping, an empty one is used, so erzeugeAttribute and the prefix
            // lookups have something to query.
            if (null == m_XmlPraefixNamensraumMapping)
            {
                this.m_XmlPraefixNamensraumMapping = new XmlNamespaceManager(new NameTable());
            }

            // Comes from XmlType.TypeName, then XmlRoot.ElementName, then the CLR name. It is
            // empty when the type has neither attribute.
            String typname = getAttributFeldVonXmlRootOderXmlType(this.m_ObjTyp, XmlRootOderTypeEnum.TypeName);
            String elementName;

            if (String.IsNullOrEmpty(this.m_NameDesElements))
            {
                elementName = typname;
            }
            else
            {
                elementName = this.m_NameDesElements;
            }


            // Empty or null when the type carries no XmlType or XmlRoot namespace.
            this.m_XmlNamensraum = getAttributFeldVonXmlRootOderXmlType(this.m_ObjTyp, XmlRootOderTypeEnum.Namespace);

            if (this.m_BenutzeStandardNamensraum)
            {
                // With the empty prefix, later lookups of this namespace return no prefix, so
                // elements in it are written unprefixed. The mapping object keeps this entry after
                // the call.
                this.m_XmlPraefixNamensraumMapping.AddNamespace("", m_XmlNamensraum);
            }
            
            bool InitializeOwnWriter = false;
            // In any other state this method owns the document: it writes the XML declaration here
            // and later closes the root and the document.
            if (xmlDictionaryWriter.WriteState != WriteState.Element)
            {
                InitializeOwnWriter = true;
                 xmlDictionaryWriter.WriteStartDocument();
            }

             // The root element is written in the root namespace without a prefix.
             xmlDictionaryWriter.WriteStartElement(elementName, this.m_XmlNamensraum);
             string lv_Praefix;
             // When the mapping has no prefix for the root namespace, it is declared as the
             // default namespace through a plain xmlns attribute.
             if (!getNamensraumPraefix(this.m_XmlNamensraum, out lv_Praefix))
             {
                 xmlDictionaryWriter.WriteAttributeString(c_XmlnsPraefix, m_XmlNamensraum);
             }
            // The xsi prefix must be declared before erzeugeXmlAttribut writes xsi:type.
            xmlDictionaryWriter.WriteAttributeString(c_XmlnsPraefix, c_XsiPraefix, c_Xmlns, c_Xsi);
            // Example: a type name BT_Beispiel becomes xsi:type with the value CT_Beispiel,
            // preceded by the root namespace's prefix when the mapping has one, or by a generated
            // q prefix otherwise.
            erzeugeXmlAttribut(xmlDictionaryWriter, typname, this.m_XmlNamensraum, true);
            // Namespace declarations have to come before any child content, because the root's
            // start tag is still open here.
            this.erzeugeAttribute(xmlDictionaryWriter);

            // The runtime type is passed as the declared type, so the root gets no second xsi:type
            // and the properties of derived classes are included.
            schreibeXmlinXmlDokument(xmlDictionaryWriter, obj, obj.GetType());

            if (InitializeOwnWriter)
            {
                // WriteFullEndElement writes an explicit end tag even when the root has no
                // content.
                xmlDictionaryWriter.WriteFullEndElement();
                xmlDictionaryWriter.WriteEndDocument();
                xmlDictionaryWriter.Flush();
            }
            // Tells WriteEndObject whether the root is still open.
            this.m_DokumentGeschlossen = InitializeOwnWriter;
        }

        /// <summary>
        /// Parses the temporary output and rebuilds the root's declarations: xsi, the default
        /// namespace when it has no named prefix, and each prefix in m_Praefixe. Every other root
        /// attribute is removed, the root's xsi:type among them. Declarations written on inner
        /// elements are not touched. The result is written to the caller's stream with the
        /// original, unindented settings.
        /// </summary>
        private void schreibeNurTatsaechlichVorhandeneneXmlNamensraeume(MemoryStream zuLesenderStream, Stream zuSchreibenderStream, XmlWriterSettings xmlSettings)
        {
            
            zuLesenderStream.Position = 0;
            XDocument lv_XDoc = XDocument.Load(XmlReader.Create(zuLesenderStream));
            XElement lv_RootElement = lv_XDoc.Root;
            // Removes every root attribute before the needed declarations are added back.
            lv_RootElement.Attributes().Remove();
            lv_RootElement.SetAttributeValue(XName.Get(c_XsiPraefix, c_Xmlns), c_Xsi);
            string lv_DefaultNsKomponente = this.m_XmlPraefixNamensraumMapping.DefaultNamespace;
            // A default namespace is declared only when the mapping gives it no named prefix,
            // since LookupPrefix returns an empty string for a namespace bound only to the empty
            // prefix.
            if (!string.IsNullOrEmpty(lv_DefaultNsKomponente) && string.IsNullOrEmpty(m_XmlPraefixNamensraumMapping.LookupPrefix(lv_DefaultNsKomponente)))
            {
                lv_RootElement.SetAttributeValue(XName.Get(c_XmlnsPraefix), lv_DefaultNsKomponente);
            }
            // Each prefix recorded while writing is declared once on the root, so every element
            // below that uses it resolves.
            foreach (string pref in this.m_Praefixe)
            {
                string ns = this.m_XmlPraefixNamensraumMapping.LookupNamespace(pref);
                lv_RootElement.SetAttributeValue(XName.Get(pref, c_Xmlns), ns);
            }

           

            using (XmlWriter lv_Writer = XmlWriter.Create(zuSchreibenderStream, xmlSettings))
            {
                lv_XDoc.Save(lv_Writer);
                lv_Writer.Close();
            }
        }

        /// <summary>
        /// Writes the content of an element whose start tag the caller has already written and
        /// whose end tag the caller writes afterwards. Numbers, strings and booleans become text,
        /// byte arrays become base64 with a type attribute, and enums and enum classes go through
        /// serialisiereEnumEintrag. Any other object gets an xsi:type when its runtime type differs
        /// from the declared type, followed by its properties. The declared type _type decides the
        /// branch, not the value.
        /// </summary>
        private void schreibeXmlinXmlDokument(XmlDictionaryWriter _xmlWriter, Object _obj, Type _type)
        {
            // Nullable Types erkennen
            Type underlyingType = Nullable.GetUnderlyingType(_type);
            // Nullable<T> is written like T.
            if (underlyingType != null)
            {
                _type = underlyingType;
            }

            if(_type.Equals(typeof(int)))
            {
                // Convert turns a null value into 0, so an int value completed as null is written
                // as 0; the same holds for long and decimal below, and null becomes an empty
                // string or false in the string and bool branches.
                _xmlWriter.WriteValue(Convert.ToInt32(_obj));
            }
            
            if(_type.Equals(typeof(long)))
            {
                 _xmlWriter.WriteValue(Convert.ToInt64(_obj));
            }
            else if(_type.Equals(typeof(Decimal)))
            {
                _xmlWriter.WriteValue(Convert.ToDecimal(_obj));
            }
            else if(_type.Equals(typeof(String)))
            {
                _xmlWriter.WriteString(Convert.ToString(_obj));
            }
            else if (_type.Equals(typeof(bool)))
            {
                _xmlWriter.WriteValue(Convert.ToBoolean(_obj));
            }
            else if (_type.Equals(typeof(byte[])))
            {
                byte[] lv_arr = (Byte[])_obj;
                // The base64Binary type name is written without the CT_ prefix; a q prefix is
                // declared when the mapping does not know the namespace.
                this.erzeugeXmlAttribut(_xmlWriter, "base64Binary", "http://www.w3.org/2005/05/xmlmime", false);
                _xmlWriter.WriteBase64(lv_arr, 0, lv_arr.Length);
            }
            else if ((_type.BaseType != null && _type.BaseType.Equals(typeof(Enum))) || _type.Equals(typeof(Enum)))
            {
                serialisiereEnumEintrag(_type, _xmlWriter, _obj);
            }
            else if ((_type.GetCustomAttributes(typeof(BT_EnumKlasseAttribute), false) != null) && _type.GetCustomAttributes(typeof(BT_EnumKlasseAttribute), false).Length > 0)
            {
                Type _EnumType = _type.GetProperty("EnumTyp").GetValue(_obj, null) as Type;
                Object _EnumTypValue = _type.GetProperty("Wert").GetValue(_obj, null);
                
                serialisiereEnumEintrag(_EnumType, _xmlWriter, _EnumTypValue);
            }
            else
            {
                // A null value, which only reaches here when a required field is completed as
                // null, is written as the declared type with its properties read as null.
                Type _objType = _obj == null ? _type : _obj.GetType();
                String propTypeOfValueName = holePropertyTypFallsGenerisch(_objType);


                // Namespace of the runtime type's XmlType or XmlRoot. It can be empty, in which
                // case erzeugeXmlAttribut writes the name without a prefix.
                String namensraum = getAttributFeldVonXmlRootOderXmlType(_objType, XmlRootOderTypeEnum.Namespace);
                bool classPraefix = true;
                // Types from this namespace keep their own names in xsi:type instead of getting
                // the CT_ prefix.
                if (_objType.Namespace.Equals(c_NamensraumErfassungsfeldInfo))
                {
                    classPraefix = false;
                }

                // xsi:type is needed only when the value's type differs from the declared one, for
                // example a derived object held in a base-class property.
                if(!_type.Equals(_objType))
                {
                    erzeugeXmlAttribut(_xmlWriter, propTypeOfValueName, namensraum, classPraefix); 
                }

                #region Properties
                propertyIteration(_xmlWriter, _obj, _objType);
                #endregion
            } 
        }

        /// <summary>
        /// Writes one enum value: an xsi:type attribute, then the value text. The type comes from a
        /// BT_EnumTyp attribute on the matching enum field when there is one, otherwise from the
        /// enum type's XmlType attribute. Neither type name gets the CT_ prefix.
        /// </summary>
        private void serialisiereEnumEintrag(Type _type, XmlDictionaryWriter _xmlWriter, Object _obj)
        {
            // The field is found by the value's name, so _obj must be a single named member of
            // _type, or that member's name as a string.
            Object[] _EnumTypAttributes = _type.GetField(_obj.ToString()).GetCustomAttributes(typeof(BT_EnumTypAttribute), false);
            if (_EnumTypAttributes != null && _EnumTypAttributes.Length > 0)
            {
                BT_EnumTypAttribute _EnumTypAttribut = _EnumTypAttributes[0] as BT_EnumTypAttribute;

                this.erzeugeXmlAttribut(_xmlWriter, _EnumTypAttribut.Typ, _EnumTypAttribut.Namensraum, false);
            }
            else
            {
                _EnumTypAttributes = _type.GetCustomAttributes(typeof(XmlTypeAttribute), false);
                // Without BT_EnumTyp on the field, the enum type must carry an XmlType attribute,
                // because the first entry is read directly.
                XmlTypeAttribute _EnumTypAttribut = _EnumTypAttributes[0] as XmlTypeAttribute;

                String namensraum = getAttributFeldVonXmlRootOderXmlType(_type, XmlRootOderTypeEnum.Namespace);
                this.erzeugeXmlAttribut(_xmlWriter, _EnumTypAttribut.TypeName, namensraum, false);
            }
            // The text is the member's EnumMember value, or its CLR name when it has none.
            _xmlWriter.WriteString(HoleZuSerialisierendenWert(_type, _obj));
        }

        /// <summary>
        /// Writes an XML comment in front of a property's element. An attribute with Item "Object"
        /// supplies its Content directly. With Item "Enum", the comment comes from the
        /// BT_CommentAttribute on the enum member matching the value. Any other Item, or a null
        /// argument, writes nothing.
        /// </summary>
        private void serialisiereKommentar(XmlDictionaryWriter _xmlWriter, PropertyInfo _prop, Object _wertDesProperties, Type _type)
        {
            if (_xmlWriter == null || _prop == null || _wertDesProperties == null || _type == null)
            {
                return;
            }

            Object[] commentAttributes = _prop.GetCustomAttributes(typeof(BT_CommentAttribute), false);
            String commentText = String.Empty;
            if ((commentAttributes != null) && (commentAttributes.Count() > 0))
            {
                BT_CommentAttribute lCommentAttribute = commentAttributes[0] as BT_CommentAttribute;
                if (lCommentAttribute.Item == "Object")
                {
                    commentText = lCommentAttribute.Content;
                }
                else if (lCommentAttribute.Item == "Enum")
                {
                    FieldInfo enumFeld = null;
                    // For a plain enum the member field is found by the value's name.
                    if (((_type.BaseType != null) && _type.BaseType.Equals(typeof(Enum))) || _type.Equals(typeof(Enum)))
                    {
                        enumFeld = _type.GetField(_wertDesProperties.ToString());
                    }
                    else if ((_type.GetCustomAttributes(typeof(BT_EnumKlasseAttribute), false) != null) && _type.GetCustomAttributes(typeof(BT_EnumKlasseAttribute), false).Length > 0)
                    {
                        Type _EnumType = _type.GetProperty("EnumTyp").GetValue(_wertDesProperties, null) as Type;
                        Object _EnumTypValue = _type.GetProperty("Wert").GetValue(_wertDesProperties, null);

                        enumFeld = _EnumType.GetField(_EnumTypValue.ToString());                        
                    }

                    if (enumFeld != null)
                    {
                        Object[] enumFieldCommentAttribute = enumFeld.GetCustomAttributes(typeof(BT_CommentAttribute), false);

                        if ((enumFieldCommentAttribute != null) && (enumFieldCommentAttribute.Count() > 0))
                        {
                            commentText = (enumFieldCommentAttribute[0] as BT_CommentAttribute).Content;
                        }
                    }
                }
                 

                // Blank or whitespace-only texts produce no comment.
                if (!string.IsNullOrWhiteSpace(commentText))
                {
                    _xmlWriter.WriteComment(commentText);
                }
            }
        }

        /// <summary>
        /// Builds the xsi:type name for a type. A generic type gets its base class's name plus
        /// suffixes derived from its first type argument. Example: a generic class closed over int?
        /// whose base is named BT_X yields BT_XOfNullableOfInt32. A generic type without a base
        /// type yields an empty string. Arguments other than string, int, decimal, bool and
        /// DateTime fall back to the CLR name, such as BT_List`1.
        /// </summary>
        private static String holePropertyTypFallsGenerisch(Type propertyTypeOfValue)
        {
            /* Vorsicht: ist eine generische Kollektion=>also zB. BT_List<> wird hier durchgefasst, ist generisch aber keine Nullable-Property */
            if (propertyTypeOfValue.IsGenericType)
            {
                Type lv_GenericTypeBaseType = propertyTypeOfValue.BaseType;
                if (lv_GenericTypeBaseType == null)
                {
                    return String.Empty;
                }
                else
                {
                    String genericTypeName = lv_GenericTypeBaseType.Name;
                    // Only the first generic argument is considered.
                    Type argtyp = propertyTypeOfValue.GetGenericArguments()[0];
                    

                    // Any generic argument adds OfNullable; Nullable<T> is unwrapped just below so
                    // its T picks the final suffix.
                    if (argtyp.IsGenericType)
                    {
                        genericTypeName += "OfNullable";
                    }

                    Type typ = Nullable.GetUnderlyingType(argtyp);
                    if (typ != null)
                    {
                        argtyp = typ;
                    }

                    if (argtyp.Equals(typeof(String)))
                    {
                        return genericTypeName + "OfString";
                    }
                    else if (argtyp.Equals(typeof(int)))
                    {
                        return genericTypeName + "OfInt32";
                    }
                    else if (argtyp.Equals(typeof(decimal)))
                    {
                        return genericTypeName + "OfDecimal";
                    }
                    else if (argtyp.Equals(typeof(bool)))
                    {
                        return genericTypeName + "OfBoolean";
                    }
                    else if (argtyp.Equals(typeof(DateTime)))
                    {
                        return genericTypeName + "OfDateTime";
                    }
                }
            }
            // Non-generic types, and generic ones with other arguments, use the plain CLR name.
            return propertyTypeOfValue.Name;
        }

        /// <summary>
        /// Writes one element per public instance property declared on _type. Base classes are
        /// handled first by recursion, so their properties come before the derived ones. Null
        /// values and empty lists or dictionaries are omitted unless they are required and
        /// completion is on. _obj can be null, in which case every value reads as null.
        /// </summary>
        private void propertyIteration(XmlDictionaryWriter _xmlWriter, Object _obj, Type _type)
        {
            bool _propWertIstNull = false;
            bool _ignoreNull = false;
            bool _serialisiereKommentar = false;
            PropertyInfo[] properties = _type.GetProperties(BindingFlags.Instance | BindingFlags.DeclaredOnly | BindingFlags.Public);

            /* Zum Sortieren wird der MetadataToken verwendet, da in Silverlight kein Ordinal angegeben werden kann */
            Array.Sort(properties, (first, second) => first.MetadataToken.CompareTo(second.MetadataToken));

           Type _BaseType = _type.BaseType;


            if (_BaseType != null)
           {
               // The recursion stops at a base named BT_BasisObjekt unless SerialisiereMetadaten
               // is set, which also skips everything above that base.
               if (this.m_SerialisiereMetadaten || (_BaseType.Name.Equals("BT_BasisObjekt") == false))
               {
                    this.propertyIteration(_xmlWriter, _obj, _BaseType);
               }
           }
            
            foreach (PropertyInfo prop in properties)
            {
                _ignoreNull = false;
                _serialisiereKommentar = false;
                #region NurOeffentlich
                
                // Properties with XmlIgnore are skipped entirely, including the required-field
                // check.
                if (prop.GetCustomAttributes(typeof(XmlIgnoreAttribute), false).Length == 0)
                {
                    // Properties marked BT_NichtOeffentlich are written only while
                    // OeffentlichSerialiseren is true.
                    if (prop.GetCustomAttributes(typeof(BT_NichtOeffentlichAttribute), false).Length == 0 || this.m_OeffentlichSerialiseren)
                    {
                        Object _wertDesProperties = null;
                        if (null != _obj)
                        {
                            _wertDesProperties = prop.GetValue(_obj, null);
                        }
                        
                        Type _propType = prop.PropertyType;

                        // Empty BT_List, List or Dictionary values count as missing, like null.
                        // Example: a required List<int> with Count 0 is reported and, without
                        // completion, not written.
                        if (_wertDesProperties == null || ((_propType.Name.Equals("BT_List`1") || _propType.Name.Equals("List`1")) && (_wertDesProperties as IList).Count == 0) || (_propType.Name.Equals("Dictionary`2") && (_wertDesProperties as IDictionary).Count == 0))
                        {
                            _propWertIstNull = true;
                        }
                        else
                        {
                             _propWertIstNull = false;
                        }

                        // A missing required property produces a message when exceptions or
                        // logging are on. It is completed and forced into the output only when
                        // RequiredFieldComplete is set.
                        if (_propWertIstNull && (prop.GetCustomAttributes(typeof(BT_FeldErforderlichAttribute), false).Length > 0))
                        {
                            if (this.m_RequiredFieldException || this.m_RequiredFieldLogging)
                            {
                                // The message names the property and the type of the owning
                                // object, or the property type when there is no object.
                                String text = String.Format(Properties.Resources.DatenUnvollstaendig1, prop.Name, (_obj != null ? _obj.GetType().FullName : _propType.FullName));
                                IBT_Meldung meldung = this.meldungsFactory.GetBT_Meldung(
                                                                                        BT_ST_Meldungsart.Fehler,
                                                                                        BT_ST_Meldung.DatenUnvollstaendigOderFehlerhaft, text);
                                this.m_Meldungen.Add(meldung);
                            }

                            if (this.m_RequiredFieldComplete)
                            {
                               _ignoreNull = true;
                               // vervollstaendigeProperty may still return null; _ignoreNull makes
                               // sure the element is written anyway.
                               _wertDesProperties = vervollstaendigeProperty(_wertDesProperties, prop);
                            }

                        }

                        // A BT_CommentAttribute with Item "Ignore" suppresses the comment.
                        Object[] commentAttributes = prop.GetCustomAttributes(typeof(BT_CommentAttribute), false);
                        if ((commentAttributes != null) && (commentAttributes.Count() > 0) && ((commentAttributes[0] as BT_CommentAttribute).Item != "Ignore"))
                        {
                          _serialisiereKommentar = true;
                        }

                        // Non-required null properties reach no further and leave no element.
                        if ((_wertDesProperties != null) || _ignoreNull)
                        {
                            #region XmlElement abfragen und übernehmen
                            // Throws a BT_Exception when the property has no XmlElement attribute,
                            // even for values that would be written empty.
                            Dictionary<XmlElementEnum, String> _XmlElementCollection = getXmlElementCollection(prop, _type);
                            String _namensraum = _XmlElementCollection[XmlElementEnum.Namespace];
                            String _elementName = _XmlElementCollection[XmlElementEnum.ElementName];
                            String prefix = String.Empty;
                            // Records the prefix in m_Praefixe when the mapping knows the
                            // namespace; otherwise the prefix stays empty.
                            this.getNamensraumPraefix(_namensraum, out prefix);

                            #endregion
                            // Each non-null item becomes its own element named after the property;
                            // there is no wrapping element for the list. Null items are skipped.
                            if (_propType.Name.Equals("BT_List`1") || _propType.Name.Equals("List`1"))
                            {
                                var listenEnumerator = (_wertDesProperties as IList).GetEnumerator();
                                while (listenEnumerator.MoveNext())
                                {
                                    if (null != listenEnumerator.Current)
                                    {
                                        Type lv_type = listenEnumerator.Current.GetType();
                                        _xmlWriter.WriteStartElement(prefix, _elementName, _namensraum);
                                        String typeOfValueName = getAttributFeldVonXmlRootOderXmlType(lv_type, XmlRootOderTypeEnum.Namespace);
                                        String propTypeOfValueName = holePropertyTypFallsGenerisch(lv_type);

                                        // An item whose type differs from the list's type argument
                                        // gets an xsi:type, except enum classes, whose type
                                        // attribute serialisiereEnumEintrag writes.
                                        if (!_propType.GetGenericArguments()[0].Equals(lv_type))
                                        {
                                            if((lv_type.GetCustomAttributes(typeof(BT_EnumKlasseAttribute), false) == null) || (lv_type.GetCustomAttributes(typeof(BT_EnumKlasseAttribute), false).Length == 0))
                                            {
                                                this.erzeugeXmlAttribut(_xmlWriter, propTypeOfValueName, typeOfValueName, true);
                                            }
                                        }
                                        this.schreibeXmlinXmlDokument(_xmlWriter, listenEnumerator.Current, lv_type);
                                        _xmlWriter.WriteFullEndElement();
                                    }
                                }
                            }
                            else if (_propType.Name.Equals("Dictionary`2"))
                            {
                                //Weil lc_wertDesProperties vom Typ System.Object ist
                                foreach (DictionaryEntry dE in (_wertDesProperties as IDictionary))
                                {
                                    
                                    Type keyType = dE.Key.GetType();
                                    // A null value is written as type Object, which has no
                                    // properties, so the value element stays empty.
                                    Type valueType = dE.Value != null ? dE.Value.GetType() : typeof(Object);

                                    _xmlWriter.WriteStartElement(prefix, _elementName, _namensraum);

                                    _xmlWriter.WriteStartElement("key");
                                    this.schreibeXmlinXmlDokument(_xmlWriter, dE.Key, keyType);
                                    _xmlWriter.WriteFullEndElement();

                                    _xmlWriter.WriteStartElement("value");
                                    this.schreibeXmlinXmlDokument(_xmlWriter, dE.Value, valueType);
                                    _xmlWriter.WriteFullEndElement();

                                    _xmlWriter.WriteFullEndElement();
                                }
                            }
                            else
                            {
                                // The comment is written before the start tag, so it precedes the
                                // element as a sibling.
                                if (_serialisiereKommentar)
                                {
                                    serialisiereKommentar(_xmlWriter, prop, _wertDesProperties, prop.PropertyType);
                                }


                                // The declared property type is passed, so xsi:type appears only
                                // for values of a different runtime type.
                                _xmlWriter.WriteStartElement(prefix, _elementName, _namensraum);
                                this.schreibeXmlinXmlDokument(_xmlWriter, _wertDesProperties, prop.PropertyType);
                                _xmlWriter.WriteFullEndElement();
                            }
                        }
                    }
                }
                 #endregion
            }
        }

        /// <summary>
        /// Writes an xsi:type attribute on the open start tag, with the value prefix, colon and
        /// type name. The prefix comes from the mapping, or a new q prefix is declared on this
        /// element. Example: BT_Beispiel in an unmapped namespace, when no q prefix has been
        /// generated yet, declares xmlns:q1 and writes q1:CT_Beispiel. With an empty namespace the
        /// value has no prefix at all.
        /// </summary>
        private void erzeugeXmlAttribut(XmlDictionaryWriter _xmlWriter, String _typName, String _namesraum, bool _classPraefix)
        {
            String lv_Prefix = String.Empty;
            String kolon = String.Empty;
            String namensraumKomponente = string.Empty;
            if (!string.IsNullOrEmpty(_namesraum))
            {
                if (getNamensraumPraefix(_namesraum, out lv_Prefix))
                {
                    kolon = ":";
                }
                else
                {
                    // Generated prefixes are not added to m_Praefixe, so their declarations stay
                    // on the element where they are written.
                    lv_Prefix = getIdendifizierer();
                    kolon = ":";
                    _xmlWriter.WriteAttributeString(c_XmlnsPraefix, lv_Prefix, c_Xmlns, _namesraum);
                }

            }

            if (_classPraefix.Equals(true))
            {
                String typname = string.Empty;
                // Replace changes every occurrence of BT_ in the name, not only a leading one;
                // names without it get CT_ put in front.
                if (_typName.Contains(c_BTPraefix))
                {
                    typname = _typName.Replace(c_BTPraefix, c_CTPraefix);
                }
                else
                {
                    typname = c_CTPraefix + _typName;
                }
                namensraumKomponente = lv_Prefix + kolon + typname;
            }
            else
            {
                namensraumKomponente = lv_Prefix + kolon + _typName;
            }
            _xmlWriter.WriteAttributeString(c_XsiPraefix, c_TypeString, c_Xsi, namensraumKomponente);
        }
        
        /// <summary>
        /// Returns q1 on the first call of a document, then q2 and so on.
        /// </summary>
        private String getIdendifizierer()
        {
            this.m_Identifizierer++;
            return "q" + this.m_Identifizierer;
        }

        /// <summary>
        /// Reads the element name and namespace for a property from its first XmlElement attribute.
        /// The element name falls back to the property name when ElementName is empty. A property
        /// without XmlElement throws a BT_Exception of kind DatenUneindeutig.
        /// </summary>
        private Dictionary<XmlElementEnum, string> getXmlElementCollection(PropertyInfo _propertyInfo, Type _type)
        {
            Dictionary<XmlElementEnum, string> lv_Dictionary = new Dictionary<XmlElementEnum, string>(3);
            Object[] rootAttributes = _propertyInfo.GetCustomAttributes(typeof(XmlElementAttribute), false);
            if (null == rootAttributes || rootAttributes.Count() == 0)
            {
                String text = string.Format(Properties.Resources.XmlElementNichtVorhanden, _propertyInfo.Name, _type.FullName);
                throw new BT_Exception(this.meldungsFactory.GetBT_Meldung(
                    BT_ST_Meldungsart.Fehler,
                    BT_ST_Meldung.DatenUneindeutig, text));
            }

            XmlElementAttribute xmlElementAttribute = rootAttributes[0] as XmlElementAttribute;
            if (xmlElementAttribute != null)
            {
                // Example: [XmlElement] without ElementName on a property Wert yields the element
                // name Wert.
                lv_Dictionary.Add(XmlElementEnum.ElementName, String.IsNullOrEmpty(xmlElementAttribute.ElementName) ? _propertyInfo.Name : xmlElementAttribute.ElementName);
                lv_Dictionary.Add(XmlElementEnum.Namespace, xmlElementAttribute.Namespace);
                lv_Dictionary.Add(XmlElementEnum.IsNullable, xmlElementAttribute.IsNullable.ToString());
            }
            else
            {
                rootAttributes = _type.GetCustomAttributes(typeof(XmlTypeAttribute), false);
                if (null == rootAttributes || rootAttributes.Count() == 0)
                {
                    String text = string.Format(Properties.Resources.XmlTypNichtVorhanden, _propertyInfo.Name, _type.FullName);
                    throw new BT_Exception(this.meldungsFactory.GetBT_Meldung(
                        BT_ST_Meldungsart.Fehler,
                        BT_ST_Meldung.DatenUneindeutig, text));
                }

                XmlTypeAttribute lv_XmlELementAttribute = rootAttributes[0] as XmlTypeAttribute;

                lv_Dictionary.Add(XmlElementEnum.Namespace, lv_XmlELementAttribute.Namespace);
                lv_Dictionary.Add(XmlElementEnum.ElementName, _propertyInfo.Name);
                lv_Dictionary.Add(XmlElementEnum.IsNullable, "false");
            }

            return lv_Dictionary;
        }

        /// <summary>
        /// Returns a type's name or namespace for XML. XmlType is checked before XmlRoot. A missing
        /// TypeName or ElementName falls back to holePropertyTypFallsGenerisch. Without either
        /// attribute the result is an empty string, and an attribute without a namespace gives null
        /// for Namespace.
        /// </summary>
        private static String getAttributFeldVonXmlRootOderXmlType(Type _typ, XmlRootOderTypeEnum _enumMember)
        {
            String namensraum = String.Empty;
            Object[] rootAttributes = _typ.GetCustomAttributes(typeof(XmlTypeAttribute), false);

            Object[] rootAttribute2 = _typ.GetCustomAttributes(typeof(XmlRootAttribute), false);

            if ((null != rootAttributes) && rootAttributes.Length > 0)
            {
                XmlTypeAttribute lv_XmlELementAttribute = rootAttributes[0] as XmlTypeAttribute;
                if (_enumMember.Equals(XmlRootOderTypeEnum.Namespace))
                {
                    namensraum = lv_XmlELementAttribute.Namespace;
                }
                if (_enumMember.Equals(XmlRootOderTypeEnum.TypeName))
                {

                    if (!string.IsNullOrEmpty(lv_XmlELementAttribute.TypeName))
                    {
                        namensraum = lv_XmlELementAttribute.TypeName;
                    }
                    else
                    {
                        namensraum = holePropertyTypFallsGenerisch(_typ);
                    }
                }
            }
            else if ((null != rootAttribute2) && rootAttribute2.Length > 0)
            {
                XmlRootAttribute lv_XmlRootAttribute = rootAttribute2[0] as XmlRootAttribute;
                if (_enumMember.Equals(XmlRootOderTypeEnum.Namespace))
                {
                    namensraum = lv_XmlRootAttribute.Namespace;
                }
                if (_enumMember.Equals(XmlRootOderTypeEnum.TypeName))
                {
                    if (!string.IsNullOrEmpty(lv_XmlRootAttribute.ElementName))
                    {
                        namensraum = lv_XmlRootAttribute.ElementName;
                    }
                    else
                    {
                        namensraum = holePropertyTypFallsGenerisch(_typ);
                    }
                }
            }

            return namensraum;
        }

        /// <summary>
        /// Reads a document whose root must resolve to m_ObjTyp or a subclass of it.
        /// </summary>
        public Object Deserialisiere(Stream _stream)
        {
            XmlDictionaryReader xmlReader;
            xmlReader = XmlDictionaryReader.CreateDictionaryReader(XmlReader.Create(_stream));

            /*Zur Vereinheitlichung der Nutzung Serialisieren gegenüber mit und ohne dem Element für den überschriebenen Dictionary hin dieser Part ausgelagert*/
            return Deserialisiere(xmlReader, false);
        }

        /// <summary>
        /// Positions the reader on the first start element and resets per-call state. With ueberWS
        /// false, the root's xsi:type, or else its element name, must resolve to m_ObjTyp or a
        /// subclass; otherwise a BT_Exception is thrown. Reading then starts with m_ObjTyp as the
        /// declared type.
        /// </summary>
        private Object Deserialisiere(XmlDictionaryReader xmlReader, bool ueberWS)
        {
            xmlReader.MoveToStartElement();
            this.m_Identifizierer = 0;
            this.m_DMAssembly = this.m_ObjTyp.Assembly;

            if (ueberWS == false)//Use Same-Serialisier
            {
                /*IsStartObject == true*/
                String typAttribute = xmlReader.GetAttribute(c_TypeString, this.c_Xsi); //<-- return wenn kein XmlTag kommt "";
                if (string.IsNullOrEmpty(typAttribute))
                {
                    // Example: a root element Beispiel without xsi:type is looked up as
                    // BT_Beispiel.
                    typAttribute = xmlReader.Name;
                }
                Type lv_typ = this.liefereTyp(xmlReader, typAttribute);

                if (!lv_typ.Equals(this.m_ObjTyp) && !lv_typ.IsSubclassOf(this.m_ObjTyp))
                {
                    throw new BT_Exception(this.meldungsFactory.GetBT_Meldung(
                        BT_ST_Meldungsart.Fehler,
                        BT_ST_Meldung.DatenUnvollstaendigOderFehlerhaft, Resources.FalscherTyp));
                }
            }
            // durchlaufeType reads xsi:type again, so a subclass named there is the type actually
            // created.
            return this.durchlaufeType(xmlReader, this.m_ObjTyp);
        }

        /// <summary>
        /// Reads the current element into a value of _typ and consumes it up to and including its
        /// end tag, so callers continue at the next sibling. Simple types use ReadElementContentAs.
        /// Objects are built through their parameterless constructor, with one property filled per
        /// child element. An xsi:type on the element replaces _typ.
        /// </summary>
        private Object durchlaufeType(XmlDictionaryReader _xmlReader, Type _typ)
        {
            Object _obj = null;

            // Nullable Types erkennen
            Type underlyingType = Nullable.GetUnderlyingType(_typ);
            if (underlyingType != null)
            {
                _typ = underlyingType;
            }

            if(_typ.Equals(typeof(int)))
            {
                return _xmlReader.ReadElementContentAsInt();
            }
            else if(_typ.Equals(typeof(long)))
            {
                return _xmlReader.ReadElementContentAsLong();
            }
            else if (_typ.Equals(typeof(Decimal)))
            {
                return _xmlReader.ReadElementContentAsDecimal();
            }
            else if(_typ.Equals(typeof(String)))
            {
                return _xmlReader.ReadElementContentAsString();
            }
            else if (_typ.Equals(typeof(bool)))
            {
                //Im Falle von _xmlReader.ReadString() würde das Elementende nicht übersprungen werden => Endlosschleife in while-Schleife
                return _xmlReader.ReadElementContentAsBoolean();
            }
            else if (_typ.Equals(typeof(byte[])))
            {
                return _xmlReader.ReadElementContentAsBase64();
            }
            else if (_typ.BaseType != null && _typ.BaseType.Equals(typeof(Enum)))
            {
                // The type attribute must be read before ReadElementContentAsString moves past the
                // element.
                String _enumTyp = _xmlReader.GetAttribute(c_TypeString, this.c_Xsi);
                String wert = _xmlReader.ReadElementContentAsString();
                // The text is first tried as a member name, case-sensitively; only otherwise are
                // EnumMember values compared. An unknown text may yield null.
                if (Enum.IsDefined(_typ, wert))
                {
                    return Enum.Parse(_typ, wert);
                }

                return HoleEnumWert(_typ, wert, _enumTyp, this.m_IgnoreFieldNotFoundErrors);
            }
            else if ((_typ.GetCustomAttributes(typeof(BT_EnumKlasseAttribute), false) != null)
                && _typ.GetCustomAttributes(typeof(BT_EnumKlasseAttribute), false).Count() > 0)
            {
                // The enum class needs a parameterless constructor, and the element must carry
                // xsi:type, because liefereTyp derives the wrapped enum type from it.
                _obj = _typ.GetConstructor(Type.EmptyTypes).Invoke(null);

                String _enumTyp = _xmlReader.GetAttribute(c_TypeString, this.c_Xsi);
                Type typ = liefereTyp(_xmlReader, _enumTyp);
                Object value = HoleEnumWert(typ, _xmlReader.ReadElementContentAsString(), _enumTyp, this.m_IgnoreFieldNotFoundErrors);
                // An unknown enum text gives null for the whole wrapper, so the owning property
                // stays unset.
                if (value == null)
                {
                    return null;
                }

                _typ.GetProperty("Wert").SetValue(_obj, value, null);
                _typ.GetProperty("EnumTyp").SetValue(_obj, typ, null);

                return _obj;
            }
            else
            {
                // Without xsi:type, the declared type is built.
                String _attTypName = _xmlReader.GetAttribute(c_TypeString, this.c_Xsi);
                /* Wemm der Wert mit xsi:type angegeben ist, haben der Property-Typ und der Wert-Typ nichts zu tun*/
                if (!string.IsNullOrEmpty(_attTypName))
                {
                    _typ = this.liefereTyp(_xmlReader, _attTypName);
                }

                // The type to build must have a public parameterless constructor.
                _obj = _typ.GetConstructor(Type.EmptyTypes).Invoke(null);

                #region Iteriere im XmlReader durch die einzelnen Properties des Typ
                // Consumes the start tag, so the loop below sees the children.
                _xmlReader.ReadFullStartElement();

                // IsStartElement skips whitespace and comments, including those written by
                // serialisiereKommentar. It stops at the parent's end tag.
                while (_xmlReader.IsStartElement())
                {
                    // An empty child element such as an empty Feld element is only stepped over,
                    // so its property keeps its default.
                    if (false == _xmlReader.IsEmptyElement)
                    {
                        XmlNodeType nType = _xmlReader.NodeType;

                        if (nType == XmlNodeType.Element)
                        {
                            // Within a dictionary entry element, the first child is read as the
                            // key and the next as the value, and the pair is added through Add.
                            if (isDictionary(_typ))
                            {
                                Type _typeOfKey = _typ.GetGenericArguments()[0];
                                Type _typeOfValue = _typ.GetGenericArguments()[1];

                                Object key = durchlaufeType(_xmlReader, _typeOfKey);
                                Object value = durchlaufeType(_xmlReader, _typeOfValue);
                                _typ.GetMethod("Add").Invoke(_obj, new Object[] { key, value });
                            }
                            else
                            {
                                // For a list type, properties are looked up on its item type.
                                if (isGenericUndListe(_typ))
                                {
                                    _typ = _typ.GetGenericArguments()[0];
                                }

                                // The property is found by its XmlElement ElementName, or else by
                                // the element's local name.
                                PropertyInfo prop = liefereProperty(_typ, _xmlReader.LocalName);

                                /*
                                 * Diese Behandlung ist erforderlich, wenn z.B. Typvererbung verwendet wird.
                                 * Aber Vorsicht: Da scheinbar doch nicht immer im  xsi:type etwas steht, ist ignoreError auf true dauerhaft gesetzt
                                 */
                                if (prop == null)
                                {
                                    // Skip moves past the unknown element and all its children.
                                    if (this.m_IgnoreFieldNotFoundErrors)
                                    {
                                        _xmlReader.Skip();
                                    }
                                    else
                                    {
                                        String text = string.Format(Properties.Resources.PropertyNichtGefunden, _xmlReader.LocalName, _typ.FullName);
                                        throw new BT_Exception(this.meldungsFactory.GetBT_Meldung(
                                            BT_ST_Meldungsart.Fehler,
                                            BT_ST_Meldung.DatenUneindeutig, text));
                                    }
                                }
                                else
                                {
                                    Type _propTyp = prop.PropertyType;
                                    // A property counts as a list when its type derives from
                                    // List<T> or is List<T> itself. Each element is then one item
                                    // of the item type.
                                    bool _isGenericUndListe = isGenericUndListe(_propTyp) || (_propTyp.IsGenericType && _propTyp.GetGenericTypeDefinition().Equals(typeof(List<>)));
                                    if (_isGenericUndListe)
                                    {
                                        _propTyp = prop.PropertyType.GetGenericArguments()[0];
                                    }

                                    // Reads the child element as the property's type, or as the
                                    // item type for lists.
                                    Object _objValue = durchlaufeType(_xmlReader, _propTyp);

                                    // A null result, for example an unknown enum text, leaves the
                                    // property unchanged.
                                    if (_objValue != null)
                                    {
                                        if (_isGenericUndListe)
                                        {
                                            Object _existingValue = prop.GetValue(_obj, null);
                                            if (_existingValue == null)
                                            {
                                                // The list is created through its parameterless
                                                // constructor on the first item; later items are
                                                // appended to it.
                                                IList existingValue = prop.PropertyType.GetConstructor(Type.EmptyTypes).Invoke(null) as IList;
                                                existingValue.Add(_objValue);
                                                prop.SetValue(_obj, existingValue, null);
                                            }
                                            else
                                            {
                                                ((IList)_existingValue).Add(_objValue);
                                            }
                                        }
                                        else if (isDictionary(_propTyp))
                                        {
                                            Object _existingValue = prop.GetValue(_obj, null);
                                            if (_existingValue == null)
                                            {
                                                prop.SetValue(_obj, _objValue, null);
                                            }
                                            else
                                            {
                                                foreach (DictionaryEntry obj in (IDictionary)_objValue)
                                                {
                                                    ((IDictionary)_existingValue).Add(obj.Key, obj.Value);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            try
                                            {
                                                prop.SetValue(_obj, _objValue, null);
                                            }
                                            catch (Exception ex)
                                            {
                                                // Only the inner exception is reported, because
                                                // PropertyInfo.SetValue wraps errors from the
                                                // setter. An exception that has no inner exception
                                                // is reported itself.
                                                throw new Exception(String.Format("\nMessage: {0}\nKlasse: {1}\nWert: {2}\nStackTrace: {3}", (ex.InnerException ?? ex).Message, _obj.ToString(), _objValue.ToString(), (ex.InnerException ?? ex).StackTrace), ex.InnerException ?? ex);
                                            }

                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Moves past an empty element without reading it.
                        _xmlReader.Read();
                    }
                }
                // Consumes this element's end tag, as callers expect.
                _xmlReader.ReadEndElement();
                #endregion
            }
            return _obj;
        }

        /// <summary>
        /// Finds the enum member whose EnumMember value equals wert. When typName is given and the
        /// member has a BT_EnumTyp attribute, that attribute's Typ must match too, so the same text
        /// can map to different members under different xsi:type names. Members without BT_EnumTyp
        /// are matched by text alone. No match gives null, or a NotImplementedException when
        /// ignoreNotFound is false.
        /// </summary>
        public static Object HoleEnumWert(Type typ, String wert, String typName, bool ignoreNotFound = true)
        {
            

                // GetFields returns the public fields; the members are the static ones, which the
                // check below keeps.
                foreach (FieldInfo eintrag in typ.GetFields())
                {
                    if (eintrag.IsStatic)
                    {
                        Object[] enumMemberAttributes = eintrag.GetCustomAttributes(typeof(EnumMemberAttribute), false);
                        if ((enumMemberAttributes != null) && (enumMemberAttributes.Length > 0))
                        {
                            EnumMemberAttribute eintragEnumMemberAttribute = enumMemberAttributes[0] as EnumMemberAttribute;
                            if (eintragEnumMemberAttribute == null)
                            {
                                throw new NotImplementedException(string.Format(Properties.Resources.EnumMemberAttributeFehlt, eintrag.Name));
                            }
                            Object[] _EnumTypAttributes = eintrag.GetCustomAttributes(typeof(BT_EnumTypAttribute), false);
                            if (!String.IsNullOrEmpty(typName) && (_EnumTypAttributes != null) && (_EnumTypAttributes.Count() > 0))
                            {
                                BT_EnumTypAttribute _EnumTypAttribut = _EnumTypAttributes[0] as BT_EnumTypAttribute;
                                if (_EnumTypAttribut == null)
                                {
                                    throw new NotImplementedException(string.Format(Properties.Resources.BT_EnumTypAttributeFehlt, eintrag.Name));
                                }

                                // Example: p:ST_Beispiel becomes ST_Beispiel. The stripped name is
                                // kept for the remaining members.
                                if (typName.Contains(":"))
                                {
                                    typName = typName.Split(':')[1];
                                }

                                if (eintragEnumMemberAttribute.Value.Equals(wert) && _EnumTypAttribut.Typ.Equals(typName))
                                {
                                    // The field value's string is the member name, which
                                    // Enum.Parse turns back into the enum value.
                                    return Enum.Parse(typ, Convert.ToString(eintrag.GetValue(null)));
                                }
                            }
                            else
                            {
                                if (eintragEnumMemberAttribute.Value.Equals(wert))
                                {
                                    return Enum.Parse(typ, Convert.ToString(eintrag.GetValue(null)));
                                }
                            }
                        }
                    }
                }
                if(!ignoreNotFound)
                {
                    throw new NotImplementedException(string.Format(Properties.Resources.FehlenenderEnummember, wert, typ.FullName));
                }
                else
                {
                    return null;
                }

                
        }

        /// <summary>
        /// Resolves an xsi:type value or element name to a CLR type. The namespace comes from the
        /// name's prefix, then an xmlns attribute on the current element, then the default
        /// namespace in scope, and finally the root namespace. The name is switched from CT_ to
        /// BT_. BT_Meldung and ErfassungsfeldInfo names are special cases. Other namespaces are
        /// mapped to a CLR namespace, or else searched by XmlType namespace in m_DMAssembly.
        /// </summary>
        public Type liefereTyp(System.Xml.XmlReader xmlReader, String typDesTagsOderAttributes)
        {
            Type _typ = null;
            StringBuilder sb = null;
            String name = typDesTagsOderAttributes;
            String ns = string.Empty;

            /*
             * Der Typattribut für Elemente in Bipro sind im Schema als CT_*, bzw. BT_* definiert, die der gewünschten *-Generierung entspricht
             * Der Namensraum für die Elemente sind als "BiPRO-begriffe:Anfrage" im Schema beschrieben
             */
            if (typDesTagsOderAttributes.Contains(':'))
            {
                name = typDesTagsOderAttributes.Split(':')[1];


                // The prefix is resolved in the reader's current scope; an undeclared prefix gives
                // no namespace and fails below.
                ns = xmlReader.LookupNamespace(typDesTagsOderAttributes.Split(':')[0]);

            }
            else if (!String.IsNullOrEmpty(xmlReader.GetAttribute(c_XmlnsPraefix)))
            {
                ns = xmlReader.GetAttribute(c_XmlnsPraefix);
            }
            else if (!string.IsNullOrEmpty(xmlReader.LookupNamespace("")))
            {
                ns = xmlReader.LookupNamespace("");
            }
            else
            {
                ns = this.m_XmlNamensraum;
            }

            if (string.IsNullOrEmpty(ns))
            {
                // Thrown when no namespace could be found, with a message naming the current
                // element.
                throw new NullReferenceException(string.Format(Properties.Resources.LokalerNamensraumFehlt, xmlReader.Name));
            }

            //Unterschied zur Generierung muss entfernt werden
            if (name.Contains(c_CTPraefix))
            {
                // Example: CT_Beispiel becomes BT_Beispiel, and Beispiel becomes BT_Beispiel.
                name = name.Replace(c_CTPraefix, c_BTPraefix);
            }
            else
            {
                name = c_BTPraefix + name;
            }

            // BT_Meldung is always taken from the global assembly, whatever the namespace.
            if (name.Equals(typeof(BT_Meldung).Name))
            {
                if (null == this.m_GlobalAssembly)
                {
                    this.m_GlobalAssembly = Assembly.Load(c_NamensraumGlobal);
                }
                sb = new StringBuilder();
                sb.Append(c_NamensraumGlobal);
                sb.Append(".");
                sb.Append("Meldung.BT_Meldung");
                _typ = this.m_GlobalAssembly.GetType(sb.ToString());
            }
            else if (name.Contains("ErfassungsfeldInfo"))
            {
                if (null == this.m_SchnittstellenAssembly)
                {
                    this.m_SchnittstellenAssembly = Assembly.Load(c_NamensraumErfassungsfeldInfo);
                }
                sb = new StringBuilder();
                sb.Append(c_NamensraumErfassungsfeldInfo);
                sb.Append(".");
                sb.Append("BT_ErfassungsfeldInfo`1");
                Type valueTyp = erzeugeTypNamenFuerErfassungsfeldInfo(name);
                _typ = this.m_SchnittstellenAssembly.GetType(sb.ToString());
                _typ = _typ.MakeGenericType(new Type[] { valueTyp });
            }
            else
            {
                if (!this.m_DictXmlNamensraumZuNamensraum.ContainsKey(ns))
                {
                    // The data model declares some CLR namespaces under several XML namespaces: such a type is
                    // found by its name and the namespace of its XmlType attribute.
                    string schluessel = this.m_DMAssembly.FullName + " " + ns + " " + name;
                    lock (s_TypNachXmlTyp)
                    {
                        if (!s_TypNachXmlTyp.TryGetValue(schluessel, out _typ))
                        {
                            // The first type with this name whose XmlType namespace equals ns is
                            // used; a null result is cached as well.
                            _typ = this.m_DMAssembly.GetTypes().FirstOrDefault(t => t.Name == name
                                && (Attribute.GetCustomAttribute(t, typeof(XmlTypeAttribute)) as XmlTypeAttribute)?.Namespace == ns);
                            s_TypNachXmlTyp.Add(schluessel, _typ);
                        }
                    }
                    if (_typ != null)
                    {
                        return _typ;
                    }
                    throw new KeyNotFoundException(string.Format(Properties.Resources.FehlenderNamespaceUndAssembly, ns));
                }
                sb = new StringBuilder();
                sb.Append(this.m_DictXmlNamensraumZuNamensraum[ns]);
                sb.Append(".");
                sb.Append(name);
                // Assembly.GetType returns null for an unknown name, and that null is returned.
                _typ = this.m_DMAssembly.GetType(sb.ToString());
            }

            return _typ;
        }
        
        /// <summary>
        /// Finds the property for an element name. Each type is scanned once into a static cache of
        /// XmlElement ElementName to property. Properties whose XmlElement has no ElementName are
        /// not indexed and are found only by the fallback lookup by property name.
        /// </summary>
        private static PropertyInfo liefereProperty(Type _typ, String _elementName)
        {
            Dictionary<string, PropertyInfo> propertiesNachElementName;
            lock (s_PropertiesNachElementName)
            {
                if (!s_PropertiesNachElementName.TryGetValue(_typ, out propertiesNachElementName))
                {
                    // The first property whose XmlElement names the element wins.
                    propertiesNachElementName = new Dictionary<string, PropertyInfo>();
                    foreach (PropertyInfo prop in _typ.GetProperties(BindingFlags.Instance | BindingFlags.Public))
                    {
                        Object[] attribute = prop.GetCustomAttributes(typeof(XmlElementAttribute), false);
                        // Two properties with the same ElementName keep the one GetProperties
                        // returned first.
                        if (attribute.Length > 0 && ((XmlElementAttribute)attribute[0]).ElementName != null && !propertiesNachElementName.ContainsKey(((XmlElementAttribute)attribute[0]).ElementName))
                        {
                            propertiesNachElementName.Add(((XmlElementAttribute)attribute[0]).ElementName, prop);
                        }
                    }
                    s_PropertiesNachElementName.Add(_typ, propertiesNachElementName);
                }
            }
            PropertyInfo treffer;
            if (propertiesNachElementName.TryGetValue(_elementName, out treffer))
            {
                return treffer;
            }
            // Without an XmlElement match, the element name must equal the property name exactly.
            return _typ.GetProperty(_elementName);
        }

        /// <summary>
        /// Matches only types whose CLR name is exactly Dictionary`2.
        /// </summary>
        private static bool isDictionary(Type _typ)
        {
            if (_typ.Name.Equals("Dictionary`2"))
            {
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// True only for a generic type whose generic definition derives directly from a closed
        /// List&lt;&gt;. Example: a list class declared as deriving from List&lt;T&gt; gives true,
        /// while List&lt;T&gt; itself gives false because its base type is not generic.
        /// </summary>
        private static bool isGenericUndListe(Type _typ)
        {
            if (!_typ.IsGenericType)
            {
                return false;
            }

            if (null == _typ.GetGenericTypeDefinition().BaseType)
            {
                return false;
            }

            if (!_typ.GetGenericTypeDefinition().BaseType.IsGenericType)
            {
                return false;
            }

            if (_typ.GetGenericTypeDefinition().BaseType.GetGenericTypeDefinition().Equals(typeof(List<>)))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns true and records the prefix in m_Praefixe when the mapping binds the namespace
        /// to a non-empty prefix. A namespace bound only to the empty prefix counts as unprefixed,
        /// and _praefix is then empty.
        /// </summary>
        private bool getNamensraumPraefix(string _namensraum, out string _praefix)
        {
            _praefix = String.Empty;

            if (null != this.m_XmlPraefixNamensraumMapping)
            {
                _praefix = this.m_XmlPraefixNamensraumMapping.LookupPrefix(_namensraum);
                if (string.IsNullOrEmpty(_praefix))
                {
                    return false;
                }
                else
                {
                    if (false == this.m_Praefixe.Contains(_praefix))
                    {
                        this.m_Praefixe.Add(_praefix);
                    }
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns the EnumMember value of the member named by _obj, or that name when the member
        /// has none. Example: a member Ja with EnumMember value J gives J.
        /// </summary>
        public static String HoleZuSerialisierendenWert(Type _typ, Object _obj)
        {
                    string enumMemberValue = _obj.ToString();
                    Object[] loadingAttributes = _typ.GetField(_obj.ToString()).GetCustomAttributes(typeof(EnumMemberAttribute), false);
                    if ((null != loadingAttributes) && (loadingAttributes.Length > 0))
                    {
                        EnumMemberAttribute enumMemberAttribute = loadingAttributes[0] as EnumMemberAttribute;
                        enumMemberValue = enumMemberAttribute.Value;
                    }
                    return enumMemberValue;
        }
       
        
        /// <summary>
        /// The nullable suffixes are tested first, because a name containing OfNullableOfInt32 also
        /// contains OfInt32. Any other suffix gives null.
        /// </summary>
        private static Type erzeugeTypNamenFuerErfassungsfeldInfo(String typDesTagsOderAttributes)
        {
            if (typDesTagsOderAttributes.Contains("OfNullableOfInt32"))
            {
                return typeof(Nullable<Int32>);
            }
            else if (typDesTagsOderAttributes.Contains("OfNullableOfDecimal"))
            {
                return typeof(Nullable<Decimal>);
            }
            else if (typDesTagsOderAttributes.Contains("OfNullableOfBoolean"))
            {
                return typeof(Nullable<bool>);
            }
            else if (typDesTagsOderAttributes.Contains("OfNullableOfDateTime"))
            {
                return typeof(Nullable<DateTime>);
            }
            else if (typDesTagsOderAttributes.Contains("OfString"))
            {
                return typeof(String);
            }
            else if (typDesTagsOderAttributes.Contains("OfInt32"))
            {
                return typeof(Int32);
            }
            else if (typDesTagsOderAttributes.Contains("OfDecimal"))
            {
                return typeof(Decimal);
            }
            else if (typDesTagsOderAttributes.Contains("OfBoolean"))
            {
                return typeof(bool);
            }
            else if (typDesTagsOderAttributes.Contains("OfDateTime"))
            {
                return typeof(DateTime);
            }

            return null;
        }



        /// <summary>
        /// The same mapping object is returned every time; Serialisiere may add the default
        /// namespace to it.
        /// </summary>
        private XmlNamespaceManager lieferePraefixNamespaceMapping()
        {
            if (null != this.m_Namespaces)
            {
                return this.m_Namespaces;
            }

            this.m_Namespaces = BT_XmlNamensraumPraefixMapping.LiefereStandardMapping();
            return this.m_Namespaces;
        }

        /// <summary>
        /// Produces a placeholder for a missing required property. A string with a sibling property
        /// named like it plus _DateTime gets a minimal date, enums and enum classes get a preferred
        /// member, and lists get one default item. A string with a BT_Valid minimum length gets
        /// zeros. Any other case returns propWert unchanged, which may be null.
        /// </summary>
        private static Object vervollstaendigeProperty(Object propWert, PropertyInfo propInfo)
        {
            Type propType = propInfo.PropertyType;

            Type underlyingType = Nullable.GetUnderlyingType(propType);
            if (underlyingType != null)
            {
                propType = underlyingType;
            }

            Object[] validAttributes = propInfo.GetCustomAttributes(typeof(BT_ValidAttribute), false);
            BT_ValidAttribute attrValid = (validAttributes.Length > 0 ? (BT_ValidAttribute)validAttributes[0] : null);
            if (propType.Equals(typeof(String)) && propInfo.ReflectedType.GetProperty(propInfo.Name + "_DateTime") != null)
            {
                DateTime dateValue = DateTime.MinValue;
                dateValue = new DateTime(dateValue.Ticks);
                // DateTime.MinValue formatted as yyyy-MM-dd gives 0001-01-01.
                propWert = dateValue.ToString("yyyy-MM-dd");
            }
            else if ((propType.BaseType != null && propType.BaseType.Equals(typeof(Enum))) || propType.Equals(typeof(Enum)))
            {
                // Only fields of the enum's own type are members, which leaves out the value__
                // field.
                FieldInfo[] types = propType.GetFields().Where(typ => typ.FieldType.Equals(propType)).ToArray();


                IEnumerable<FieldInfo> typeTmps = null;

                // Names are compared in lower case, with suffixes before substrings. _999 is
                // tested before _99 because a name ending in _999 also ends in _99. The result is
                // the member's name as a string, which serialisiereEnumEintrag accepts because it
                // looks members up by ToString.
                if ((typeTmps = types.Where(eintrag => eintrag.Name.ToLower().EndsWith("_00"))).Count() > 0)
                {
                    propWert = typeTmps.ElementAt(0).Name;
                }
                else if ((typeTmps = types.Where(eintrag => eintrag.Name.ToLower().EndsWith("_999"))).Count() > 0)
                {
                    propWert = typeTmps.ElementAt(0).Name;
                }
                else if ((typeTmps = types.Where(eintrag => eintrag.Name.ToLower().EndsWith("_99"))).Count() > 0)
                {
                    propWert = typeTmps.ElementAt(0).Name;
                }
                else if ((typeTmps = types.Where(eintrag => eintrag.Name.ToLower().EndsWith("_0"))).Count() > 0)
                {
                    propWert = typeTmps.ElementAt(0).Name;
                }
                else if ((typeTmps = types.Where(eintrag => eintrag.Name.ToLower().Contains("sonst"))).Count() > 0)
                {
                    propWert = typeTmps.ElementAt(0).Name;
                }
                else if ((typeTmps = types.Where(eintrag => eintrag.Name.ToLower().Contains("kein"))).Count() > 0)
                {
                    propWert = typeTmps.ElementAt(0).Name;
                }
                else if ((typeTmps = types.Where(eintrag => eintrag.Name.ToLower().Contains("ohne"))).Count() > 0)
                {
                    propWert = typeTmps.ElementAt(0).Name;
                }
                else if ((typeTmps = types.Where(eintrag => eintrag.Name.ToLower().Contains("individ"))).Count() > 0)
                {
                    propWert = typeTmps.ElementAt(0).Name;
                }
                else //Die Wertigkeit 0 ist immer der Best-Case als Rückfallebene
                {
                    // Without any preferred name, the first member returned by GetFields is used.
                    propWert = types[0].Name;
                }
            }
            else if ((propType.GetCustomAttributes(typeof(BT_EnumKlasseAttribute), false) != null) && propType.GetCustomAttributes(typeof(BT_EnumKlasseAttribute), false).Length > 0)
            {
                // For an enum class, the candidates are its properties that return the class
                // itself. The chosen one's static getter supplies the value, using the same order
                // of preferences as for enums.
                PropertyInfo[] types = propType.GetProperties().Where(typ => typ.PropertyType.Equals(propType)).ToArray();


                IEnumerable<PropertyInfo> typeTmps = null;

                if ((typeTmps = types.Where(eintrag => eintrag.Name.ToLower().EndsWith("_00"))).Count() > 0)
                {
                    propWert = propType.GetProperty(typeTmps.ElementAt(0).Name).GetGetMethod().Invoke(null, new object[] { });
                }
                else if ((typeTmps = types.Where(eintrag => eintrag.Name.ToLower().EndsWith("_999"))).Count() > 0)
                {
                    propWert = propType.GetProperty(typeTmps.ElementAt(0).Name).GetGetMethod().Invoke(null, new object[] { });
                }
                else if ((typeTmps = types.Where(eintrag => eintrag.Name.ToLower().EndsWith("_99"))).Count() > 0)
                {
                    propWert = propType.GetProperty(typeTmps.ElementAt(0).Name).GetGetMethod().Invoke(null, new object[] { });
                }
                else if ((typeTmps = types.Where(eintrag => eintrag.Name.ToLower().EndsWith("_0"))).Count() > 0)
                {
                    propWert = propType.GetProperty(typeTmps.ElementAt(0).Name).GetGetMethod().Invoke(null, new object[] { });
                }
                else if ((typeTmps = types.Where(eintrag => eintrag.Name.ToLower().Contains("sonst"))).Count() > 0)
                {
                    propWert = propType.GetProperty(typeTmps.ElementAt(0).Name).GetGetMethod().Invoke(null, new object[] { });
                }
                else if ((typeTmps = types.Where(eintrag => eintrag.Name.ToLower().Contains("kein"))).Count() > 0)
                {
                    propWert = propType.GetProperty(typeTmps.ElementAt(0).Name).GetGetMethod().Invoke(null, new object[] { });
                }
                else if ((typeTmps = types.Where(eintrag => eintrag.Name.ToLower().Contains("ohne"))).Count() > 0)
                {
                    propWert = propType.GetProperty(typeTmps.ElementAt(0).Name).GetGetMethod().Invoke(null, new object[] { });
                }
                else if ((typeTmps = types.Where(eintrag => eintrag.Name.ToLower().Contains("individ"))).Count() > 0)
                {
                    propWert = propType.GetProperty(typeTmps.ElementAt(0).Name).GetGetMethod().Invoke(null, new object[] { });
                }
                else //Die Wertigkeit 0 ist immer der Best-Case als Rückfallebene
                {
                    propWert = propType.GetProperty(types[0].Name).GetGetMethod().Invoke(null, new object[] { });
                }
            }
            else if (propType.Name.Equals("BT_List`1") || propType.Name.Equals("List`1"))
            {
                // The list gets one default-constructed element. propWert is the existing empty
                // list, or a new list when it is null.
                if (propWert == null)
                {
                    // The list, and the item added below, are created with their parameterless
                    // constructors, so the completed list writes exactly one element.
                    propWert = System.Activator.CreateInstance(propType);
                }
                Object sub = System.Activator.CreateInstance(propType.GetGenericArguments()[0]);
                propType.GetMembers();
                propType.InvokeMember("Add", System.Reflection.BindingFlags.InvokeMethod, null, propWert, new object[] { sub });
            }
            else if (null != attrValid)
            {

                int minLaenge;
                int minWert;
                // A missing or non-numeric MinLaenge counts as 0, and then no value is produced.
                if (!int.TryParse(attrValid.MinLaenge, out minLaenge))
                {
                    minLaenge = 0;
                }

                if (!int.TryParse(attrValid.MinWert, out minWert))
                {
                    minWert = 0;
                }

                if (minLaenge > 0)
                {
                    if (propType.Equals(typeof(String)))
                    {
                        // Example: MinLaenge 3 on a string property gives 000.
                        propWert = new String('0', minLaenge);
                    }
                }
            }
            return propWert;
        }

        #region XmlObjectSerializer-Override
        /// <summary>
        /// Writes nothing: Serialisiere writes the root element itself inside WriteObjectContent.
        /// </summary>
        public override void WriteStartObject(XmlDictionaryWriter writer, Object graph)
        {

            /*For simplicity and ease of use, there are no methods for writing the start and end of an object.
            * To see how to accomplish this using the provided functionality, see the Simple Type.
            * In the example, the data is wrapped between open and close element tags.
            */
            //Das ist aber so den einzelnen Objekten im Schema überlassen; wird somit bei ReadObject überlesen
        }

        /// <summary>
        /// With a writer already inside an element, Serialisiere leaves the root open for
        /// WriteEndObject.
        /// </summary>
        public override void WriteObjectContent(XmlDictionaryWriter writer, Object graph)
        {
            this.Serialisiere(writer, graph);
        }

        /// <summary>
        /// This closes the root element that Serialisiere left open, because it does not close it
        /// when the writer was already inside an element. When Serialisiere closed the document
        /// itself, nothing is left to close.
        /// </summary>
        public override void WriteEndObject(XmlDictionaryWriter writer)
        {
            /*
             * See Remarks for WriteStartObject
             */
            if (!this.m_DokumentGeschlossen)
            {
                writer.WriteEndElement();
            }
        }

        /// <summary>
        /// Reads with m_ObjTyp directly, without comparing the root's type to it, because the
        /// wrapped element may carry a different name.
        /// </summary>
        public override Object ReadObject(XmlDictionaryReader reader, bool verifyObjectName)
        {
            /*Bei der Serialisierung über WebServices kommt ein verpackendes Object an, das übersprungen werden muss; 
             * Im Falle der Serialisierung per .NET-XmlObjectSerializer sollte das nicht sein
             * 
             * 
             * Bei Serialisierung mit .NET-Serializer kommt der Dictionary nicht verpackt
             * Bei Serialisierung mit eigenen Meghketen kommt der Dictionary Verpackt 
             */
            return this.Deserialisiere(reader, true);

        }

        /// <summary>
        /// Any start element counts as the start of an object, whatever its name or namespace.
        /// </summary>
        public override bool IsStartObject(XmlDictionaryReader reader)
        {
            /*
             * Prüfung auf VerifyObjectType bzw. StartObject (siehe .NET ReadObject(XmlDictionaryReader reader)
             * 
             */
            return reader.IsStartElement();
        }
        #endregion
    }
}
