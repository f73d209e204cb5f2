/*
 * Provides the one logging entry point. Log does nothing unless INI.LogJN is set. Otherwise it
 * dispatches on INI.LoggingArt to the Windows event log, the console, a plain text file, or an XML
 * file at INI.Logdatei. Any exception raised inside the switch is swallowed, so a failed write
 * drops the message without notifying the caller.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.XPath;
using System.Diagnostics;

namespace SYRIVO.MELTENEX
{
	public static class LogUtil
	{
		public static void Log(string _message)
		{
			if (INI.LogJN)
				try
				{
					switch(INI.LoggingArt)
					{
						case LogArt.EventLog:   
							// The event log source is the name of the process's main module.
							EventLog.WriteEntry(Process.GetCurrentProcess().MainModule.ModuleName, _message, EventLogEntryType.Information);
							break;
						
						case LogArt.Console:
							Console.Write(_message + "\n");
							break;
		
						case LogArt.Datei:
						FileStream fs = null;	
		
							// INI.Load sets Logdatei only for EventLog, Test and Cache. In Datei
							// mode the path comes from whatever a caller assigned to INI.Logdatei.
							// With the empty default, the FileStream constructor throws, and the
							// catch drops the message.
							if (!File.Exists(INI.Logdatei))
								fs = new FileStream(INI.Logdatei, FileMode.OpenOrCreate, FileAccess.Write);
							else
								fs = new FileStream(INI.Logdatei, FileMode.Append, FileAccess.Write);


							// Each entry becomes two UTF-8 lines: the message with "..." appended,
							// then a round-trip ISO 8601 timestamp.
							string s= _message + "...\r\n";
							byte[] info = Encoding.UTF8.GetBytes(s);
							
							fs.Write(info, 0, info.Length);
		
							s = DateTime.Now.ToString("o") + "\r\n";
							info = Encoding.UTF8.GetBytes(s);
							
							fs.Write(info, 0, info.Length);

							fs.Close();
							break;
		
						case LogArt.Cache:
							// In Cache mode, messages without this prefix are ignored. The prefix
							// check is case-insensitive because of ToLower.
							if (_message.ToLower().StartsWith("#cachelog#"))
							{
								// #CacheLog#Eingang#Dauer#GrößeInByte#CacheTreffer#CacheSize 
								// #213213123123#33#4#true#4567894809#
								// Datum der Anfrage (ISO-Fortmat) vom Aufruf hierher --> #Zeitpunkt
								// --> Eingang#Dauer#CacheTreffer#CacheSize<--
								XmlDocument doc = new XmlDocument();
								// Every call loads the whole XML file, appends one Anfrage element
								// and saves the whole file again.
								string dateiname = INI.Logdatei;
								if (!File.Exists(dateiname))
									doc.LoadXml("<Log></Log>");
								else
								{
									doc.Load(dateiname);
								}
								XmlElement xRoot = doc.DocumentElement;
								XmlNode n = xRoot.AppendChild(doc.CreateElement("Anfrage"));
								XmlElement xZeitpunkt = doc.CreateElement("Zeitpunkt");
								xZeitpunkt.InnerText = DateTime.Now.ToString("o");
                                XmlElement xEingang = doc.CreateElement("Eingang");
								// Substring(10) removes the 10-character prefix. For example,
								// "#CacheLog#5#33#4#true#99" splits into "5","33","4","true","99".
								// With fewer than five fields, indexing throws and nothing is
								// saved.
								string sInfo = _message.Substring(10);
								string[] teile = sInfo.Split('#');
								xEingang.InnerText = teile[0];
								XmlElement xDauer = doc.CreateElement("Dauer");
								xDauer.InnerText = teile[1];
								XmlElement xGroesse = doc.CreateElement("Groesse");
								xGroesse.InnerText = teile[2];
								XmlElement xCacheHit = doc.CreateElement("CacheHit");
								xCacheHit.InnerText = teile[3];
								XmlElement xCacheStats = doc.CreateElement("CacheStats");
								xCacheStats.InnerText = teile[4];
								// The children are written in the order Zeitpunkt, Eingang, Dauer,
								// CacheHit, CacheStats, Groesse. Groesse comes last, although it
								// is the third field in the message.
								n.AppendChild(xZeitpunkt);
								n.AppendChild(xEingang);
								n.AppendChild(xDauer);
								n.AppendChild(xCacheHit);
								n.AppendChild(xCacheStats);
								n.AppendChild(xGroesse);
								doc.Save(dateiname);
							}
							break;
						
						case LogArt.Test:
							XmlDocument test_doc = new XmlDocument();
							string test_dateiname = INI.Logdatei;
							// In Test mode the file is loaded before the prefix check. An
							// unreadable existing file therefore makes every Test-mode call fail,
							// whatever the message.
							if (!File.Exists(test_dateiname))
								test_doc.LoadXml("<Log></Log>");
							else
							{
								test_doc.Load(test_dateiname);
							}
							if (_message.ToLower().StartsWith("#testlog#"))
							{
								XmlElement xRoot = test_doc.DocumentElement;
								XmlNode n = xRoot.AppendChild(test_doc.CreateElement("Anfrage"));
								XmlElement xAntragsNr = test_doc.CreateElement("AntragsNr");
								// This takes the 10 characters after the 9-character "#testlog#"
								// prefix and trims them. A message shorter than 19 characters
								// throws here.
								xAntragsNr.InnerText =_message.Substring(9, 10).Trim();
								XmlElement xZeitpunkt = test_doc.CreateElement("Zeitpunkt");
								xZeitpunkt.InnerText = DateTime.Now.ToString("o");
                                n.AppendChild(xAntragsNr);
								n.AppendChild(xZeitpunkt);
								XmlElement xErgebnis = test_doc.CreateElement("Ergebnis");
								
								// Der reventuelle Erging liegt ab Pos 29
								string sInfo = _message.Substring(29);

								// The text from index 29 onward must be a complete XML document.
								// The XPath selects every DrstNr under
								// DruckstueckListe/Druckstueck in the namespace bound to the
								// prefix host.
								string xpathString = "host:DruckstueckListe/host:Druckstueck/host:DrstNr";
								XmlDocument tempDoc = new XmlDocument();
								// With no resolver, DTDs and external entities referenced in the
								// message text are not fetched during LoadXml.
								tempDoc.XmlResolver = null;
								tempDoc.LoadXml(sInfo);
								XPathNavigator nav = tempDoc.CreateNavigator();
								XmlNamespaceManager ns = new XmlNamespaceManager(nav.NameTable);
								// When the XML document includes namespace declarations using the xmlns attribute,
								// you need to use the XmlNamespaceManager to trick the XPath classes
								// to use the default namespace.
								// http://support.microsoft.com/?scid=kb%3Ben-us%3B811900&x=10&y=13
								ns.AddNamespace("host", "http://www.evrador.de/bt/MELTENEX");
								XPathNodeIterator xpathIter = null;
								xpathIter = nav.Select(xpathString, ns);

								// When nothing matches, an empty Ergebnis element is still
								// appended and saved.
								if (xpathIter.Count > 0)
								{
									while(xpathIter.MoveNext()) 
									{ 
										XmlElement xDruckstueck = test_doc.CreateElement("Druckstueck");
										xDruckstueck.InnerText = xpathIter.Current.Value; 
										xErgebnis.AppendChild(xDruckstueck);
									}
								}
								n.AppendChild(xErgebnis);
								test_doc.Save(test_dateiname);
							}

							break;
					}
				}
				catch
				{
				}
		}
	}
}
