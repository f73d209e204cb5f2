/*
 * Holds the XML message classes that the MELTENEX task exchanges with its caller: the start-up
 * settings, the list of print pieces returned to the host, and helpers for serializing them.
 * InitClass and DruckstueckListe each wrap XmlSerializer in the same way, either writing to a file
 * or a string and reading back from a file or a string. DruckstueckListe keeps its entries in a
 * plain array that grows by copying on every Add. MeltenexKeyValuePair stands in where a key/value
 * pair has to pass through XmlSerializer.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace SYRIVO.MELTENEX
{
	#region InitClass
	/// <summary>
	/// regelt download/print des MELTENEX-Tasks von Seiten des Hosts
	/// </summary>
	[System.Serializable()]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.versicherer.example/bt/meltenex")]
	[System.Xml.Serialization.XmlRootAttribute("MELTENEX_INIT", Namespace="http://www.versicherer.example/bt/meltenex", IsNullable=true)]
	public class InitClass
	{
		/// <summary>
		/// Passed to every XmlSerializer this class creates, as the default namespace for the
		/// serialized elements.
		/// </summary>
		const string _namespace = "http://www.versicherer.example/bt/meltenex";
		/// <summary>
		/// The transfer kinds default to Ohne, the caller kind to Direkt and the request kind to
		/// Analyse. An MELTENEX_INIT document that lacks these elements deserializes to exactly these
		/// values.
		/// </summary>
		private Enumerationen.XMLArt m_input_art=Enumerationen.XMLArt.Ohne;
		private Enumerationen.XMLArt m_output_art=Enumerationen.XMLArt.Ohne;
		private Enumerationen.XMLArt m_pdfoutput_art=Enumerationen.XMLArt.Ohne;
		private Enumerationen.XMLWer m_xmlart= Enumerationen.XMLWer.Direkt;
		private Enumerationen.AnsteuerungsArt m_anstart = Enumerationen.AnsteuerungsArt.Analyse;
		private string m_xmlinput;
		private string m_xmloutput;
		private string m_pdfoutput;
		private bool m_isCalneDex;
		private bool m_erzeuge_pdf;
		private Init_Ergebnis m_ergebnis;

		[XmlElement("XML_INPUT")] public string xml_input
		{ get {return m_xmlinput;}
			set{m_xmlinput=value;}
		}
		[XmlElement("XML_OUTPUT")] public string xml_output
		{ get { return m_xmloutput; }
			set { m_xmloutput = value; }
		}
		[XmlElement("PDF_OUTPUT")] public string pdf_output
		{ get { return m_pdfoutput; }
			set { m_pdfoutput = value; }
		}
		[XmlElement("INPUT_ART")] public Enumerationen.XMLArt input_art
		{ get { return m_input_art; }
			set { m_input_art = value; }
		}
		[XmlElement("DRSTV_OUTPUT_ART")] public Enumerationen.XMLArt output_art
		{ get { return m_output_art; }
			set { m_output_art = value; }
		}
		[XmlElement("PDF_OUTPUT_ART")] public Enumerationen.XMLArt pdf_output_art
		{ get { return m_pdfoutput_art; }
			set { m_pdfoutput_art = value; }
		}
		/// <summary>
		/// An auto-property with no initializer, so it starts as Keine (0) unless it is set or read
		/// from XML.
		/// </summary>
		[XmlElement("DopeFormatEigenschaft")] public Enumerationen.DopeFormatEigenschaften DopeFormatEigenschaft
		{ get; set; }
		[XmlElement("XML_Art")] public Enumerationen.XMLWer xmlart
		{ get { return m_xmlart; } 
			set { m_xmlart = value; }
		}
		[XmlElement("PDF_ERZEUGUNG")] public bool pdfjanein
		{ get { return m_erzeuge_pdf; }
			set { m_erzeuge_pdf = value; }
		}
		/// <summary>
		/// Erzeugung der einzelnen Komponenten: Analysedatei, Druckdatei, Anschreiben
		/// </summary>
		[XmlElement("AnsteuerungsArt")] public Enumerationen.AnsteuerungsArt SteuerArt
		{ get { return m_anstart; }
			set { m_anstart = value; } }
		
		/// <summary>
		/// The getter creates an empty Init_Ergebnis the first time it is read, so it never returns
		/// null. Because XmlSerializer reads the getter, serializing always writes an ERGEBNIS
		/// element. Setting null only lasts until the next read.
		/// </summary>
		[XmlElement("ERGEBNIS")]
		public Init_Ergebnis Ergebnis
		{
			get { 
				if(m_ergebnis==null)
				{
					m_ergebnis=new Init_Ergebnis();
				}
				return m_ergebnis;
			}
			set
			{
				m_ergebnis=value;
			}
		}

		///<summary>Serialisierungs-Methoden für die XML-Schnittstelle
		///</summary>
		public void ToXMLFile(string _strXMLDatei)
		{
			// FileMode.Create truncates any existing file at this path. The text is written in the
			// platform's default encoding, and that encoding is what the XML declaration names.
			XmlSerializer ser;
			// eine Filestream wird als Basis für den XmlWriter benutzt
			FileStream fs = new FileStream(_strXMLDatei, FileMode.Create);
			try
			{
				ser = new XmlSerializer(typeof(InitClass),InitClass._namespace);  
				XmlWriter writer=new XmlTextWriter(fs, Encoding.Default);
				// Serialisierung der Nachricht
				ser.Serialize(writer,this);
				// Speicher freigeben (Memory-Leack)
				// The writer is closed before the stream so its buffered output reaches the file
				// first.
				writer.Close();
			}
			finally
			{
				fs.Close();
			}
		}
		public string ToXMLString()
		{
			// Serializes into memory and reads the bytes back as text, so the string includes the
			// XML declaration.
			XmlSerializer ser;
			MemoryStream ms = new MemoryStream();
			ser = new XmlSerializer(typeof(InitClass),InitClass._namespace);  
			// Serialisierung der Nachricht
			ser.Serialize(ms,this);
			StreamReader readMe = new StreamReader(ms);
			// Serialize leaves the stream position at the end, so without rewinding ReadToEnd
			// would return an empty string.
			readMe.BaseStream.Seek(0, SeekOrigin.Begin);
			return readMe.ReadToEnd();		
		}
		/// <summary>
		/// Auslesemethode für den Empfang der Schnittstellen-Nutzdaten von der XML-Schnittstelle
		/// </summary>
		/// <param name="_strXMLDatei">XML-Datei, welche die als XML-Struktur serialisierten Informationen der Schnittstelle haltlt
		/// </param>
		/// <returns>Generische Schnittstelle der Struktur</returns>
		public static InitClass FromXMLFile(string _strXMLDatei)
		{
			// Returns null rather than throwing when the content cannot be deserialized: the
			// message goes only to the console. Exceptions from opening the file are not caught.
			// Because CloseInput is set, closing the reader also closes the FileStream.
			XmlSerializer ser; 
			XmlReader xmlreader;
			InitClass instance=null;
			xmlreader=XmlReader.Create(new FileStream(_strXMLDatei, FileMode.Open), new XmlReaderSettings { CloseInput = true });

			ser=new XmlSerializer(typeof(InitClass),InitClass._namespace);  
			// Deserialisierung der Nachricht 
			try  
			{ 
				instance=(InitClass) ser.Deserialize(xmlreader);
			}  
			catch (Exception e) 
			{ 
				System.Console.WriteLine(e.Message);  
			}
			xmlreader.Close(); 
			return instance;
		}
		/// <summary>
		/// Unlike FromXMLFile, this method does not catch errors: deserialization exceptions reach
		/// the caller.
		/// </summary>
		public static InitClass FromXMLString(string _strXML)
		{
			XmlSerializer ser;
			XmlReader xmlreader;
			xmlreader=XmlReader.Create(new StringReader(_strXML));
			ser=new XmlSerializer(typeof(InitClass),"http://www.versicherer.example/host/leben-meltenex");  
			return (InitClass)ser.Deserialize(xmlreader);
		}
	
	}
	#endregion

	#region Ausgabe an den Host
	[System.Serializable()]
	[System.Diagnostics.DebuggerStepThrough()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.versicherer.example/host/leben-meltenex")]
	public class CalneDexSpezTALNETIX
	{
		/// <summary>
		/// Starts as an empty list, so ProduktAttribute is not null unless a caller assigns null.
		/// </summary>
		private List<MeltenexKeyValuePair<string, string>> _produktAttribute = new List<MeltenexKeyValuePair<string, string>>();
		[XmlElementAttribute("ProduktAttribute")]
		public List<MeltenexKeyValuePair<string, string>> ProduktAttribute
		{
			get { return _produktAttribute; }
			set { _produktAttribute = value; }
		}
	}

	/// <summary>
	/// Liste der Druckstücke
	/// </summary>
	[System.Serializable()]
	[System.Xml.Serialization.XmlRootAttribute("DruckstueckListe", Namespace="http://www.versicherer.example/bt/MELTENEX", IsNullable=false)]
	public class DruckstueckListe
	{
		const string _namespace = "http://www.versicherer.example/bt/MELTENEX";
		/// <summary>
		/// Grows by replacing the whole array. It is null after the parameterless constructor until
		/// Add or the setter assigns it.
		/// </summary>
		private Druckstueck[] m_Drst;

		public DruckstueckListe()
		{
		}
		/// <summary>
		/// Makes an array of _anzahl null slots. A later Add appends after these slots, so new
		/// DruckstueckListe(3) followed by one Add holds 4 entries, the first 3 of them null.
		/// </summary>
		public DruckstueckListe(int _anzahl)
		{
			m_Drst = new Druckstueck[_anzahl];
		}
		/// <summary>
		/// Copies the existing array plus the new item into a fresh array, so adding n items one at
		/// a time copies about n²/2 elements. A null array is treated as empty.
		/// </summary>
		public void Add(Druckstueck _druckstueck)
		{
			Druckstueck[] neu = new Druckstueck[1];
			neu[0] = _druckstueck;
			m_Drst = (m_Drst ?? new Druckstueck[0]).Concat(neu).ToArray();
		}
		/// <summary>
		/// Appends each entry of the other list in order. If that list's array is null, the foreach
		/// throws a NullReferenceException.
		/// </summary>
		public void Add(DruckstueckListe _druckstuecke)
		{
			foreach (Druckstueck drst in _druckstuecke.Druckstuecke)
			{
				Add(drst);
			}
		}
		[XmlElementAttribute("Druckstueck")]
		public Druckstueck[] Druckstuecke
		{ get { return m_Drst; }
			set { m_Drst = value; }
		}
		[XmlElementAttribute("Druckstueck")]
		public Druckstueck this[int index]
		{
			// A null slot is replaced with a new, empty Druckstueck and stored, so reading an
			// index also changes the list.
			get
			{
				if (m_Drst.Length < index || m_Drst[index] == null)
				{
					m_Drst[index] = new Druckstueck();
				}
				return m_Drst[index];
			}
			set { m_Drst[index] = value; }
		}
		public void ToXML(string _strXMLDatei)
		{
			XmlSerializer ser;
			// Writes straight to the FileStream, using the serializer's default encoding, and
			// overwrites any existing file.
			FileStream fs = new FileStream(_strXMLDatei, FileMode.Create);
			try
			{
				ser = new XmlSerializer(typeof(DruckstueckListe), _namespace);
				// Serialisierung der Nachricht
				ser.Serialize(fs, this);
			}
			finally
			{
				fs.Close();
			}
		}
		/// <summary>
		/// With _host set, this clears Text_Lang on the stored Druckstueck objects themselves, not
		/// on copies. Later serializations of the same list therefore also lack it. A null entry,
		/// such as one left by the sized constructor, throws here.
		/// </summary>
		public string ToXML(bool _host)
		{
			if (_host)
			{
				foreach (Druckstueck drst in m_Drst ?? new Druckstueck[0])
				{
					drst.Text_Lang = null;
				}
			}
			XmlSerializer ser;
			MemoryStream ms = new MemoryStream();
			ser = new XmlSerializer(typeof(DruckstueckListe), _namespace);
			// Serialisierung der Nachricht
			ser.Serialize(ms, this);
			StreamReader readMe = new StreamReader(ms);
			readMe.BaseStream.Seek(0, SeekOrigin.Begin);
			return readMe.ReadToEnd();
		}
		/// <summary>
		/// Builds a new list from the string. Exceptions from malformed XML propagate to the
		/// caller.
		/// </summary>
		public static DruckstueckListe FromXMLString(string _strXML)
		{
			XmlSerializer ser;
			XmlReader xmlreader = XmlReader.Create(new StringReader(_strXML));
			ser = new XmlSerializer(typeof(DruckstueckListe), "http://www.versicherer.example/host/leben-meltenex");
			DruckstueckListe liste = (DruckstueckListe)ser.Deserialize(xmlreader);
			return liste;
		}
	}

	/// <summary>
	/// Enumerator über die Druckstücke
	/// </summary>
	public class DruckstueckEnumerator : IEnumerator
	{
		private Druckstueck[] m_Drst;
		/// <summary>
		/// Starts before the first element, so Current is only valid after MoveNext has returned
		/// true once.
		/// </summary>
		private int m_position = -1;

		public DruckstueckEnumerator(Druckstueck[] _druckStuecke)
		{
			m_Drst = _druckStuecke;
		}
		public object Current
		{
			get
			{
				// Turns an out-of-range position into InvalidOperationException, the IEnumerator
				// convention for Current read before MoveNext or after the end.
				try
				{
					return m_Drst[m_position];
				}
				catch (IndexOutOfRangeException)
				{
					throw new InvalidOperationException();
				}
			}
		}
		/// <summary>
		/// Increments the position even after the end is reached, and returns false from then on. A
		/// null array throws on the first call.
		/// </summary>
		public bool MoveNext()
		{
			m_position++;
			return m_position < m_Drst.Length;
		}
		public void Reset()
		{
			m_position = -1;
		}
	}
	#endregion
	#region deklaration von key value pair struct - workaround for serializing
	/// <summary>
	/// XmlSerializer cannot serialize KeyValuePair&lt;K,V&gt; because its properties are read-only.
	/// This struct has settable Key and Value properties, so each pair serializes as a WertePaar
	/// element with Key and Value children.
	/// </summary>
	[Serializable, XmlType(TypeName = "WertePaar")]
	public struct MeltenexKeyValuePair<K, V>
	{
		public K Key { get; set; }
		public V Value { get; set; }
	}
	#endregion
}
