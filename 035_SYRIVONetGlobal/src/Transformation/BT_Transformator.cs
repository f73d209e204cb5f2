/*
 * Brings a stored XML case document to the format of the running program version and returns it as
 * a MemoryStream rewound to 0. BiproTransformieren reads version numbers from the Revision,
 * Upgrade and BiPROVersion elements and stamps the current values into the document. It then
 * returns the input bytes unchanged, returns the re-saved document, rejects a document newer than
 * the program, or runs the embedded XSLT for documents below the transform threshold. The XSLT
 * runs on a separate thread through BT_TransThreadState, which borrows a compiled stylesheet from
 * a static pool of BT_XslCompiledTransform objects guarded by a lock. BT_ResourceResolver serves
 * the stylesheet and everything it pulls in from resources embedded in this assembly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Runtime.ExceptionServices;
using System.Xml;
using System.Xml.Xsl;
using System.Xml.XPath;

using SYRIVO.Net.Global.Meldung;

namespace SYRIVO.Net.Global.Transformation
{
    public class BT_Transformator
    {
        /// <summary>
        /// Parsed into currEngVersNr on each call, written into Revision elements, and compared
        /// with the stored revision to pick the output path.
        /// </summary>
        private const string BiproEngineVersion = "678";                        // Aktuelle Bipro-Engine-Version
        /// <summary>
        /// Example: a stored revision of 300 goes through the XSLT, while one of 500 is only
        /// stamped and re-saved.
        /// </summary>
        private const int MaxTransRevNr = 409;                                  // Wird die Revisionsnummer kleiner als diese Zahl, dann folgt eine Transformierung
        /// <summary>
        /// Written into every allgemein:BiPROVersion element of the loaded document.
        /// </summary>
        private const string TransBiprovers = "2.1.0.3.0";                      // inkl. Upgrade-Nr.
        /// <summary>
        /// Written into Upgrade elements and parsed into currUpgradeNr, the highest stored upgrade
        /// number a newer revision may carry without an error.
        /// </summary>
        private const string TransUpgradeNr = "3";                              // Die höchstmögliche Upgrade-Nr. des letzten Eintrags unter der BipVersion

        /// <summary>
        /// Keeps one compiled stylesheet together with the resolver it was loaded with, so a pooled
        /// entry can serve later transforms without compiling again.
        /// </summary>
        private class BT_XslCompiledTransform
        {
            private XslCompiledTransform m_transformer;
            public XslCompiledTransform Transformer { get { return m_transformer; } set { m_transformer = value; } }

            /// <summary>
            /// The same resolver is passed to Transform as well, so document() calls made by the
            /// stylesheet also read embedded resources.
            /// </summary>
            private BT_ResourceResolver m_resolver;
            public BT_ResourceResolver Resolver { get { return m_resolver; } set { m_resolver = value; } }

            /// <summary>
            /// 0 means free; a transform object is reused only when this is 0. The counter is changed
            /// under a lock on the pool.
            /// </summary>
            private int m_isInProgress;
            public int IsInProgress { get { return m_isInProgress; } set { m_isInProgress = value; } }

            public BT_XslCompiledTransform()
            {
                m_transformer = new XslCompiledTransform();
                m_resolver = new BT_ResourceResolver();

                // Compiling is the costly step. The resolver turns the relative name into the
                // embedded resource ending in XSLT.BiPRO.xslt, because the name has no _Main-style
                // marker. TrustedXslt allows document() and embedded script.
                m_transformer.Load("BiPRO.xslt", XsltSettings.TrustedXslt, m_resolver);
            }
        }

        /// <summary>
        /// Static pool shared by all calls and threads; its entries are looked up, added and
        /// released only under lock(trList).
        /// </summary>
        private static List<BT_XslCompiledTransform> trList = new List<BT_XslCompiledTransform>();

        /// <summary>
        /// Requires a seekable stream, because Position is set back after the scan for '&lt;' and
        /// again before an unchanged copy.
        /// </summary>
        public static Stream BiproTransformieren(Stream xmlStream, string revision = "")
        {
            int i;
            int maxTransRevNr = MaxTransRevNr;
            string biproVersion = TransBiprovers;
            string currBiproEngVersion = BiproEngineVersion;
            int currEngVersNr;
            string maxTransUpgradeNr = TransUpgradeNr;
            int currUpgradeNr;
            XmlDocument xdoc = new XmlDocument();
            revision = String.Empty;		// Nicht mehr notwendig: Revisionsnr. wird direkt im XSLT-Verzeichnis abgefragt.

            // The constants are parsed at run time; one that does not parse counts as 0.
            if (!Int32.TryParse(currBiproEngVersion, out currEngVersNr))
            {
                currEngVersNr = 0;
            }
            if (!Int32.TryParse(maxTransUpgradeNr, out currUpgradeNr))
            {
                currUpgradeNr = 0;
            }

	        int currByte;
	        // Ends as the count of bytes before the first '<', e.g. 2 for a stream starting with
	        // CR, LF, '<'. The '<' itself is not counted, so loading restarts exactly on it.
	        int xmlStreamPosition = 0;

	        // Zeichen vor dem ersten '<' des XML-Dokuments abschneiden:
	        while ((currByte = xmlStream.ReadByte()) != '<')	
	        {
	            xmlStreamPosition++;
	            if (currByte == -1)		// Wert -1 wird zurückgegeben, wenn das Ende des Streams erreicht wird
	            {
	                // With no '<' at all, loading starts again from byte 0.
	                xmlStreamPosition = 0;
	                break;
	            }
	        }

            xdoc.PreserveWhitespace = false;    // erstmal einlesen wie immer...
            // With no resolver, DTDs and other external references of the document are not
            // fetched.
            xdoc.XmlResolver = null;
            xmlStream.Position = xmlStreamPosition;
            xdoc.Load(xmlStream);

            Encoding encoding	;
            // The encoding named in the XML declaration is used; with no declaration or an empty
            // encoding attribute, Encoding.Default is used. Only the XSLT path uses this value.
            if(xdoc.FirstChild.NodeType == XmlNodeType.XmlDeclaration && !string.IsNullOrWhiteSpace(((XmlDeclaration)xdoc.FirstChild).Encoding))
            {
                encoding = Encoding.GetEncoding(((XmlDeclaration)xdoc.FirstChild).Encoding);
            }
            else
            {
                encoding = Encoding.Default;
            }

            // These prefixes serve the XPath queries below and map to the namespaces, whatever
            // prefixes the document itself declares.
            XmlNamespaceManager nsm = new XmlNamespaceManager(xdoc.NameTable);
            nsm.AddNamespace("allgemein", "http://www.bipro.net/namespace/allgemein");
            nsm.AddNamespace("nvgallg", "http://services.evrador.de/bipro/zendelio-allgemein");

            int currRevision = 0;                   // aktuelle Bipro-Version (per Schnittstelle gesendet)
            int currRevNr = 0;                      // aktuelle Versionsnr. (im Dokument gespeichert) unter der BipVersion
            int currUpgradeNode = 0;                // aktuelle Upgrade-Nr. (im Dokument gespeichert)
            string backupRevision = String.Empty;   // Sicherungskopie der aktuellen Bipro-Version (im Dokument gespeichert)
            string backupUpgradeNr = String.Empty;  // Sicherungskopie der aktuellen Upgrade-Nr. (im Dokument gespeichert)

            // backupRevision is still empty here, so this block runs on every call.
            if (String.IsNullOrWhiteSpace(backupRevision))
            {
                backupRevision = "0";
                string currBiproVersion = "0";
                string currRevNrStr = "0";
                int currBiproVersionNr = 0;

                // Only the first Revision and the first Upgrade element anywhere below the root
                // are read and updated.
                XmlNode revisionNode = xdoc.DocumentElement.SelectSingleNode(@"descendant::nvgallg:Revision", nsm);
                XmlNode upgradeNode = xdoc.DocumentElement.SelectSingleNode(@"descendant::nvgallg:Upgrade", nsm);
                XmlNodeList biproVersionNodeList = xdoc.DocumentElement.SelectNodes(@"descendant::allgemein:BiPROVersion", nsm);

                if (biproVersionNodeList != null)
                {
                    // The allgemein:BiPROVersion number is only needed when there is no Revision
                    // element, as one candidate for the stored revision.
                    if (revisionNode == null)
                    {
                        XmlNode biproVersionNode = biproVersionNodeList.Item(0);

                        if (biproVersionNode != null)
                        {
                            // Takes the text after the last dot, e.g. 2.1.0.1.7 gives 7. A
                            // non-numeric tail leaves currBiproVersionNr at 0.
                            if ((i = biproVersionNode.InnerText.LastIndexOf('.')) > -1)
                            {
                                currBiproVersion = biproVersionNode.InnerText.Substring(i + 1);
                                if (!Int32.TryParse(currBiproVersion, out currBiproVersionNr))
                                {
                                    currBiproVersion = "0";
                                }
                            }
                        }
                    }

                    // Every allgemein:BiPROVersion element is overwritten with TransBiprovers,
                    // after its old value was read above.
                    foreach (XmlNode node in biproVersionNodeList)
                    {
                        node.InnerText = biproVersion;
                    }
                }
                // A Revision element holds the stored revision directly. A non-numeric value
                // counts as revision 0 and is reported as "0". The element then receives the
                // current engine version.
                if (revisionNode != null)
                {
                    backupRevision = revisionNode.InnerText;
                    if (!Int32.TryParse(backupRevision, out currRevision))
                    {
                        backupRevision = "0";
                    }
                    revisionNode.InnerText = currBiproEngVersion;
                }
                else
                {
                    // Without a Revision element, the last dot segment of the first
                    // nvgallg:BiPROVersion element is the second candidate.
                    XmlNodeList currRevisionNodeList = xdoc.DocumentElement.SelectNodes(@"descendant::nvgallg:BiPROVersion", nsm);
                    if (currRevisionNodeList != null)
                    {
                        XmlNode biproVersionNode = currRevisionNodeList.Item(0);
                        if (biproVersionNode != null)
                        {
                            if ((i = biproVersionNode.InnerText.LastIndexOf('.')) > -1)
                            {
                                currRevNrStr = biproVersionNode.InnerText.Substring(i + 1);
                                if (!Int32.TryParse(currRevNrStr, out currRevNr))
                                {
                                    currRevNrStr = "0";
                                }
                            }
                        }
                        // Each nvgallg:BiPROVersion parent gets new Revision and Upgrade children
                        // at its end, with the current engine and upgrade numbers, so the saved or
                        // transformed document carries them.
                        foreach (XmlNode rNode in currRevisionNodeList)
                        {
                            // Reuses the prefix the root declares for this namespace; if there is
                            // none, nvgallg is used.
                            string namespacePrefix = xdoc.DocumentElement.GetPrefixOfNamespace("http://services.evrador.de/bipro/zendelio-allgemein");
                            if (String.IsNullOrWhiteSpace(namespacePrefix)) 
                                namespacePrefix = "nvgallg";

                            // Neuen Eintrag <Revision>678</Revision> bzw. upgradeNode <Upgrade>3</Upgrade> erzeugen
                            XmlElement newRevisionNode = xdoc.CreateElement(namespacePrefix, "Revision", "http://services.evrador.de/bipro/zendelio-allgemein");
                            newRevisionNode.InnerText = currBiproEngVersion;
                            rNode.ParentNode.AppendChild(newRevisionNode);

                            XmlElement newUpgradeNode = xdoc.CreateElement(namespacePrefix, "Upgrade", "http://services.evrador.de/bipro/zendelio-allgemein");
                            newUpgradeNode.InnerText = maxTransUpgradeNr;
                            rNode.ParentNode.AppendChild(newUpgradeNode);
                        }
                    }
                    // The larger candidate wins: an allgemein tail of 7 and an nvgallg tail of 12
                    // give currRevision 12 and backupRevision "12". On a tie the nvgallg value is
                    // taken.
                    if (currBiproVersionNr > currRevNr)
                    {
                        backupRevision = currBiproVersion;		// allgemein:BiPROVersion wird genutzt
                        currRevision = currBiproVersionNr;
                    }
                    else
                    {
                        backupRevision = currRevNrStr;			// nvgallg:BiPROVersion wird genutzt
                        currRevision = currRevNr;
                    }
                    // -1 marks a document without a Revision element; an Upgrade element found
                    // below replaces this value.
                    currUpgradeNode = -1;
                }
                if (upgradeNode != null)
                {
                    // The stored Upgrade value is parsed, with non-numeric text giving 0 reported
                    // as "0", and is then replaced by the highest supported upgrade number.
                    backupUpgradeNr = upgradeNode.InnerText;
                    if (!Int32.TryParse(backupUpgradeNr, out currUpgradeNode))
                    {
                        backupUpgradeNr = "0";
                    }
                    upgradeNode.InnerText = maxTransUpgradeNr;
                }
                else if (revisionNode != null)
                {
                    // A Revision without an Upgrade gets a new Upgrade element using the root's
                    // prefix for the namespace, or nvgallg.
                    string newPrefix = xdoc.DocumentElement.GetPrefixOfNamespace("http://services.evrador.de/bipro/zendelio-allgemein");
                    if (String.IsNullOrWhiteSpace(newPrefix))
                        newPrefix = "nvgallg";

                    XmlElement newUpgradeNode = xdoc.CreateElement(newPrefix, "Upgrade", "http://services.evrador.de/bipro/zendelio-allgemein");
                    newUpgradeNode.InnerText = maxTransUpgradeNr;

                    XmlNode insertAfterNode;             // Bei der korrekten Stelle einfügen
                    // The new Upgrade goes after the first of these following siblings of Revision
                    // that exists, checked in this order, and otherwise directly after Revision.
                    if ((insertAfterNode = revisionNode.SelectSingleNode(@"following-sibling::nvgallg:RechercheberichtJN", nsm)) == null)
                    {
                        if ((insertAfterNode = revisionNode.SelectSingleNode(@"following-sibling::nvgallg:PDFSchluessel2", nsm)) == null)
                        {
                            if ((insertAfterNode = revisionNode.SelectSingleNode(@"following-sibling::nvgallg:PDFSchluessel1", nsm)) == null)
                            {
                                if ((insertAfterNode = revisionNode.SelectSingleNode(@"following-sibling::nvgallg:DokumentauswahlAbschluss", nsm)) == null)
                                {
                                    insertAfterNode = revisionNode;
                                }
                            }
                        }
                    }

                    revisionNode.ParentNode.InsertAfter(newUpgradeNode, insertAfterNode);
                }
            }

            MemoryStream mstream = new MemoryStream();

            // At or above MaxTransRevNr no XSLT runs. A revision newer than the engine passes only
            // with an upgrade number that is not negative and not above currUpgradeNr. Example:
            // revision 700 with Upgrade 2 is saved, but with Upgrade 5, or with neither Revision
            // nor Upgrade element, it throws.
            if (currRevision >= maxTransRevNr)
            {
                if (currEngVersNr < currRevision)
                {
                    if (currUpgradeNode < 0)
                    {
                        // currUpgradeNode is negative when the document had neither a Revision nor
                        // an Upgrade element, so no upgrade number can be checked.
                        throw new BT_Exception(BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.DatenUnvollstaendigOderFehlerhaft,
                                String.Format(   // Nur als Entwicklerinfo dargestellt
                                    "Beim Laden des Angebotes ist ein Fehler aufgetreten.\n" +
                                    "Die Programmversion, die Sie zum Laden nutzen, ist älter als die Version, mit der der Fall gespeichert wurde.\n\n" +
                                    "Der Fall wurde mit Revisionsnummer {0} abgespeichert. Ihre Programmversion kann höchstens die Revisionsnummer {1} verarbeiten.",
                                    backupRevision, currBiproEngVersion)));
                    }
                    else if (currUpgradeNr < currUpgradeNode)
                    {
                        throw new BT_Exception(BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.DatenUnvollstaendigOderFehlerhaft,
                            String.Format(   // Nur als Entwicklerinfo dargestellt
                                "Beim Laden des Angebotes ist ein Fehler aufgetreten.\n" +
                                "Die Programmversion, die Sie zum Laden nutzen, ist älter als die Version, mit der der Fall gespeichert wurde.\n\n" +
                                "Der Fall wurde mit Upgradenummer {0} abgespeichert. Ihre Programmversion kann höchstens die Upgradenummer {1} verarbeiten.",
                                backupUpgradeNr, maxTransUpgradeNr)));
                    }
                }
                // An equal revision returns the input bytes from the first '<' on, unchanged; the
                // DOM changes made above are not written.
                if (currEngVersNr == currRevision)
                {
                    xmlStream.Position = xmlStreamPosition;
                    xmlStream.CopyTo(mstream);
                }
                else
                {
                    // Set only now, so Save writes the nodes without adding indentation;
                    // whitespace dropped at load is not restored.
                    xdoc.PreserveWhitespace = true;
                    xdoc.Save(mstream);
                }
            }
            else
            {
                // Below MaxTransRevNr the stamped document goes through the XSLT, and the stored
                // revision string becomes its revnummer parameter.
                var tclass = new BT_TransThreadState(encoding, mstream, backupRevision, xdoc);

                // The transform runs on its own thread with a maximum stack size of 1000*1000
                // bytes. Join blocks until that thread ends, so the call stays synchronous.
                Thread bigThread = new Thread(tclass.TransThreadProc, (1000 * 1000));
                bigThread.Start();
                bigThread.Join();
                // Exceptions from the worker were captured there and are rethrown here with their
                // original stack trace.
                if (tclass.Error != null)
                {
                    tclass.Error.Throw();
                }
                // The worker wrote into the same MemoryStream that was created above, so it is
                // rewound before being returned.
                tclass.MStream.Position = 0;
                return tclass.MStream;
            }
            mstream.Position = 0;        // Sonst steht die Position am Ende des Streams, eklige Exception...
            return mstream;
        }

        // multithreaded XSLT-Transformation
        private class BT_TransThreadState
        {
            /// <summary>
            /// Encoding for the result writer, taken from the document's XML declaration.
            /// </summary>
            private Encoding m_encoding;
            public Encoding Encoding { get { return m_encoding; } set { m_encoding = value; } }

            private MemoryStream m_mstream;
            public MemoryStream MStream { get { return m_mstream; } set { m_mstream = value; } }

            /// <summary>
            /// Stored revision string handed to the stylesheet as revnummer.
            /// </summary>
            private string m_revision;
            public string Revision { get { return m_revision; } set { m_revision = value; } }

            private XmlDocument m_xdoc;
            public XmlDocument XDoc { get { return m_xdoc; } set { m_xdoc = value; } }

            /// <summary>
            /// Set only when the transform throws; the starting thread checks it after Join.
            /// </summary>
            private ExceptionDispatchInfo m_error;
            public ExceptionDispatchInfo Error { get { return m_error; } }

            public BT_TransThreadState(Encoding encoding, MemoryStream mstream, string revision, XmlDocument xdoc)
            {
                m_encoding = encoding;
                m_mstream = mstream;
                m_revision = revision;
                m_xdoc = xdoc;
            }

            /// <summary>
            /// Thread entry point. It borrows a free pooled stylesheet or compiles a new one,
            /// transforms the DOM into m_mstream, and releases the stylesheet in finally.
            /// </summary>
            public void TransThreadProc()
            {
                // Transform...
                BT_XslCompiledTransform tr;
                lock (trList)
                {
                    // The first free entry is taken and marked busy inside the same lock, so two
                    // threads cannot claim it.
                    tr = trList.FirstOrDefault(x => x.IsInProgress == 0);

                    if (tr != null)
                    {
                        tr.IsInProgress++;
                    }
                }

                if (tr == null)
                {
                    // Compiling happens outside the lock so other threads are not held up. The new
                    // object is marked busy before it can become visible in the pool.
                    tr = new BT_XslCompiledTransform();
                    tr.IsInProgress = 1;

                    lock (trList)
                    {
                        // The new object is added only while fewer than 100 free entries exist;
                        // otherwise it is used once and dropped. Busy entries are not counted, so
                        // the list can hold more than 100 objects.
                        if (trList.LongCount(x => x.IsInProgress == 0) < 100)
                        {
                            trList.Add(tr);
                        }
                    }
                }

                try
                {
                    XsltArgumentList argsList = new XsltArgumentList();
                    // The stylesheet receives three string parameters in the empty namespace: the
                    // stored revision and fixed source and target values.
                    argsList.AddParam("revnummer", "", m_revision);
                    argsList.AddParam("source", "", "calnedex");
                    argsList.AddParam("target", "", "calnedex");

                    // The settings come from the stylesheet's xsl:output. They are cloned because
                    // the compiled settings are read-only, and only the encoding is replaced.
                    XmlWriterSettings settings = tr.Transformer.OutputSettings.Clone();
                    settings.Encoding = m_encoding;

                    XmlWriter resultWriter = XmlWriter.Create(m_mstream, settings);

                    XPathNavigator navi = m_xdoc.CreateNavigator();
                    tr.Transformer.Transform(navi, argsList, resultWriter, tr.Resolver);
                    // Flush pushes buffered output into m_mstream before the caller rewinds and
                    // reads it.
                    resultWriter.Flush();
                }
                catch (Exception ex)
                {
                    // The exception is kept for the starting thread instead of ending the worker
                    // thread unhandled.
                    m_error = ExceptionDispatchInfo.Capture(ex);
                }
                finally
                {
                    // The transform is released for reuse, also after an exception.
                    lock (trList)
                    {
                        tr.IsInProgress = 0;
                    }
                }
            }
        }
    }

    /// <summary>
    /// RessourceResolver für den XsltCompiledTransform
    /// </summary>
    public class BT_ResourceResolver : XmlUrlResolver
    {
        /// <summary>
        /// Only the file name of the URI counts. A _Main, _Select, _Helps, _Templates or
        /// _Transforms marker, checked in that order, picks the subfolder: x/Foo_Helps.xslt gives
        /// SYRIVO.Net.Global.Transformation.XSLT.Helps.Foo_Helps.xslt. A name without a marker sits
        /// directly under XSLT, and an unknown name gives null.
        /// </summary>
        public override object GetEntity(Uri absoluteUri, string role, Type ofObjectToReturn)
        {
            var assembly = System.Reflection.Assembly.GetExecutingAssembly();
            string manifestResourceString = "SYRIVO.Net.Global.Transformation.XSLT.";
            string fileName = Path.GetFileName(absoluteUri.LocalPath);
            if (fileName.Contains("_Main"))
                manifestResourceString += "Main.";
            else if (fileName.Contains("_Select"))
                manifestResourceString += "Select.";
            else if (fileName.Contains("_Helps"))
                manifestResourceString += "Helps.";
            else if (fileName.Contains("_Templates"))
                manifestResourceString += "Templates.";
            else if (fileName.Contains("_Transforms"))
                manifestResourceString += "Transforms.";

            manifestResourceString += fileName;
            return assembly.GetManifestResourceStream(manifestResourceString);
        }
    }
}
