/*
 * Describes one entry with a number, a version, two texts, a position, an ordering value and
 * several integer codes. It also holds a list of Textbaustein objects, and each of those carries
 * its own Variable list. An object can be filled through the twelve-argument constructor, or
 * through the parameterless one followed by property setters. Integer codes that are not supplied
 * start at -1, and strings start as empty strings.
 */
using System.Collections.Generic;

namespace SYRIVO.MELTENEX
{
    public class Druckstueck
    {
        /// <summary>
        /// Sets every field except the run mode, Tarifart, Gruppe and the Textbaustein list. Those
        /// keep their defaults: proAnfrage, -1, -1, and null until the list is first read.
        /// </summary>
        public Druckstueck(string _drstnr, string _version, string _text, ushort _pos, decimal _Reihenfolge, string _text_lang, int _sparteid, bool _tbjanein, int _id, int _xmlid, int _klasse, int _kg)
        {
            this.m_drstnr = _drstnr;
            this.m_version = _version;
            this.m_text = _text;
            this.m_pos = _pos;
            this.m_reihenfolge = _Reihenfolge;
            this.m_text_lang = _text_lang;
            this.m_sparteid = _sparteid;
            this.m_tbjanein = _tbjanein;
            this.m_id = _id;
            this.m_xmlid = _xmlid;
            this.m_klasse = _klasse;
            this.m_kg = _kg;
        }

        /// <summary>
        /// Leaves all fields at their initializers. XmlSerializer can only create the object
        /// through a public parameterless constructor like this one.
        /// </summary>
        public Druckstueck()
        {
        }

        #region Properties
        public string DrstNr
        {
            get { return this.m_drstnr; }
            set { this.m_drstnr = value; }
        }

        public string Version
        {
            get { return this.m_version; }
            set { this.m_version = value; }
        }

        public string Text
        {
            get { return m_text; }
            set { m_text = value; }
        }

        public string Text_Lang
        {
            get { return m_text_lang; }
            set { m_text_lang = value; }
        }

        public ushort Pos
        {
            get { return m_pos; }
            set { m_pos = value; }
        }

        public int SparteID
        {
            get { return this.m_sparteid; }
            set { this.m_sparteid = value; }
        }

        public decimal Reihenfolge
        {
            get { return m_reihenfolge; }
            set { m_reihenfolge = value; }
        }

        public bool TBJANEIN
        {
            get { return m_tbjanein; }
            set { m_tbjanein = value; }
        }

        public int Identifier
        {
            get { return m_id; }
            set { m_id = value; }
        }

        public int XML_ID
        {
            get { return m_xmlid; }
            set { m_xmlid = value; }
        }

        public int Klassifizierung
        {
            get { return m_klasse; }
            set { m_klasse = value; }
        }

        /// <summary>
        /// XmlIgnore keeps KG and Tarifart out of the XML in both directions. After deserialization
        /// both stay at -1 unless code sets them.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public int KG
        {
            get { return m_kg; }
            set { m_kg = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public int Tarifart
        {
            get { return m_tarifart; }
            set { m_tarifart = value; }
        }

        public DurchlaufArt Durchlauf_Art
        {
            get { return m_durchlaufart; }
            set { m_durchlaufart = value; }
        }

        public int Gruppe
        {
            get { return this.m_gruppe; }
            set { this.m_gruppe = value; }
        }

        /// <summary>
        /// Creates a list with capacity 1 on first read, so callers can Add without a null check.
        /// Assigning null is allowed, and the next read replaces it with a new empty list.
        /// </summary>
        public List<Textbaustein> Textbausteine
        {
            get
            {
                if (this.m_elmevex == null)
                {
                    this.m_elmevex = new List<Textbaustein>(1);
                }

                return this.m_elmevex;
            }
            set { this.m_elmevex = value; }
        }
        #endregion

        /// <summary>
        /// Overrides object.ToString, so a call through an object reference reaches it too.
        /// </summary>
        public override string ToString()
        {
            // With the default value this returns an empty string. After DrstNr has been set to
            // null, this call throws NullReferenceException.
            return this.m_drstnr.ToString();
        }


        #region Member Variablen
        private string m_drstnr = "";

        private string m_version = "";

        private string m_text = "";

        private string m_text_lang = "";

        /// <summary>
        /// Has no initializer, so it starts at DurchlaufArt value 0, which is proAnfrage.
        /// </summary>
        private DurchlaufArt m_durchlaufart;

        private ushort m_pos;

        private decimal m_reihenfolge;

        private int m_sparteid;

        private bool m_tbjanein;

        /// <summary>
        /// -1 is the starting value for this field and the integer codes below it. SparteID and Pos
        /// start at 0 instead.
        /// </summary>
        private int m_id = -1;

        private int m_xmlid = -1;

        private int m_klasse = -1;

        private int m_tarifart = -1;

        private int m_kg = -1;

        private int m_gruppe = -1;

        private List<Textbaustein> m_elmevex;

        /// <summary>
        /// Nested enum used by Durchlauf_Art, with explicit values 0 and 1. XmlSerializer writes
        /// the member names, not the numbers.
        /// </summary>
        public enum DurchlaufArt
        {
            proAnfrage = 0,
            proPerson = 1
        }
        #endregion
    }
}
