using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization.Json;
using System.Runtime.Serialization;

namespace SYRIVO.Net.DM.Schnittstelle.Ausgabe
{
    /// <summary>
    /// Die hier aufgeführten Unterklassen von BT_AusgabeObjekt dürfen nach Erstellung des Produktionscodes nur noch erweitert, nicht aber verändert werden!
    /// Wenn Änderungen gemacht werden, muss die Signatur der WCF-Methode verändert werden.
    /// </summary>
    [KnownType(typeof(BT_Tabelle))]
    [KnownType(typeof(BT_Wort))]
    [KnownType(typeof(BT_Wortgruppe))]
    [KnownType(typeof(BT_Zeile))]
    [KnownType(typeof(BT_GraphikObjekt))]
    [KnownType(typeof(BT_PlatzhalterObjekt))]
    [KnownType(typeof(BT_ExpanderObjekt))]
    [KnownType(typeof(BT_GraphObjekt))]
    [KnownType(typeof(BT_Graph))]
    [KnownType(typeof(BT_Einzelwertlinie))]
    [KnownType(typeof(BT_Bereich))]
    /// <summary>
    /// Grundklasse für alle Ausgabeobjekte im BT.Net-Ausgabebereich
    /// </summary>
    public class BT_AusgabeObjekt
    {
        /// <summary>
        /// Standardkonstruktor mit Defaultwerten für Rand-Eigenschaften und FarbigHinterlegen
        /// </summary>
        public BT_AusgabeObjekt()
        {
            this.RandOben = 0;
            this.RandUnten = 0;
            this.RandLinks = 0;
            this.RandRechts = 0;
            this.HorizontalTrenner = false;
            this.FarbigHinterlegen = BT_Hintergrundfarbe.KeineFarbe;
            this.GleicheHoeheWieExpander = false;
            this.AusgabeTyp = null;
        }
        /// <summary>
        /// oberer Rand des Ausgabebereichs in Pixel (Präsentationssache)
        /// </summary>
        public int RandOben { get; set; }

        /// <summary>
        /// unterer Rand des Ausgabebereichs in Pixel (Präsentationssache)
        /// </summary>
        public int RandUnten { get; set; }

        /// <summary>
        /// linker Rand des Ausgabebereichs in Pixel (Präsentationssache)
        /// </summary>
        public int RandLinks { get; set; }

        /// <summary>
        /// rechter Rand des Ausgabebereichs in Pixel (Präsentationssache)
        /// </summary>
        public int RandRechts { get; set; }

        /// <summary>
        /// Horizontaler Trenner (oben bzw. unten auf dem Ausgabebereich) in Pixel (Präsentationssache)
        /// </summary>
        public bool HorizontalTrenner { get; set; }

        /// <summary>
        /// Hinterlegung eines Ausgabebereichs mit Hintergrundfarbe
        /// </summary>
        public BT_Hintergrundfarbe FarbigHinterlegen { get; set; }

        /// <summary>
        /// Typkennung Ausgabeobjekt
        /// </summary>
        public BT_AusgabeTyp? AusgabeTyp { get; set; }
        
        /// <summary>
        /// Spezialparameter für Hinweisfelder
        /// </summary>
        public bool GleicheHoeheWieExpander { get; set; }

        /// <summary>
        /// Tag für dynamische Ausgabe
        /// </summary>
        public string Tag { get; set; }
    }

    /// <summary>
    /// Shaded range in a chart. Each bound left null stays unset, so the renderer decides how far
    /// that side extends.
    /// </summary>
    public class BT_Bereich : BT_AusgabeObjekt
    {
        /// <summary>
        /// Standardkonstruktor
        /// Die übliche Syntax "auf dem Weg der Objekt-Initialisierer" ist – trotz WCF – möglich.
        /// </summary>
        public BT_Bereich():base()
        {
            // All four bounds start null, and a range is drawn with the default colour blue until
            // set otherwise.
            this.x1 = null;
            this.x2 = null;
            this.y1 = null;
            this.y2 = null;
            this.BereichBeschriftung = null;
            this.Bereichfarbe = BT_GraphFarbe.Blau;
        }

        public decimal? x1 { get; set; }
        public decimal? x2 { get; set; }
        public decimal? y1 { get; set; }
        public decimal? y2 { get; set; }
        public string BereichBeschriftung { get; set; }
        public BT_GraphFarbe Bereichfarbe { get; set; }    
    }

    /// <summary>
    /// Straight line at one fixed value on the axis named by Achse; the default is the X axis in
    /// black.
    /// </summary>
    public class BT_Einzelwertlinie : BT_AusgabeObjekt
    {
        /// <summary>
        /// Standardkonstruktor
        /// Die übliche Syntax "auf dem Weg der Objekt-Initialisierer" ist – trotz WCF – möglich.
        /// </summary>
        public BT_Einzelwertlinie():base()
        {
            this.Achse = BT_Achse.X;
            this.Beschriftung = null;
            this.Wert = null;
            this.Farbe = BT_GraphFarbe.Schwarz;
        }

        public BT_Achse Achse { get; set; }
        public string Beschriftung { get; set; }
        public decimal? Wert { get; set; }
        public BT_GraphFarbe Farbe { get; set; }
    }

    /// <summary>
    /// One data series. Werte holds (x, y) pairs in insertion order.
    /// </summary>
    public class BT_Graph : BT_AusgabeObjekt
    {
        /// <summary>
        /// Standardkonstruktor mit Default-Werten für Legende und Beschriftungen
        /// Die übliche Syntax "auf dem Weg der Objekt-Initialisierer" ist - trotz WCF - möglich.
        /// </summary>
        /// 
        public BT_Graph():base()
        {
            this.Typ = BT_Graphtyp.Linien;
            // Werte starts as an empty list so addWerte works at once; setting Werte to null makes
            // addWerte throw.
            this.Werte = new List<Tuple<decimal, decimal>>();
            this.GraphBeschriftung = null;
            this.FussnotenKZ = null;
            this.GraphFarbe=BT_GraphFarbe.Blau;
            this.LegendeAnzeigen=true;
            this.WerteAnzeigen=false;
        }
        public BT_Graphtyp Typ { get; set; }
        public List<Tuple<decimal, decimal>> Werte { get; set; }
        public string GraphBeschriftung { get; set; }
        public string GraphBezeichnung { get; set; }
        public string FussnotenKZ { get; set; }

        public BT_GraphFarbe GraphFarbe { get; set; }
        public bool LegendeAnzeigen { get; set; }
        public bool WerteAnzeigen { get; set; }
        public string ToolTip { get; set; }

        /// <summary>
        /// Appends one point. Duplicate x values are kept, and BT_GraphObjekt.BestueckeMax sums
        /// them per x.
        /// </summary>
        public void addWerte(decimal x, decimal y)
        {
            Werte.Add(new Tuple<decimal, decimal>(x, y));
        }
    }

    /// <summary>
    /// Image output referenced by a resource path, right-aligned by default.
    /// </summary>
    public class BT_GraphikObjekt : BT_AusgabeObjekt
    {
        private string m_ressourcenPfad;
        private HorizontaleAusrichtung m_ausrichtungHorizontal;
        private int m_zeilenUmfang;
        /// <summary>
        /// Standardkonstruktor
        /// </summary>
        public BT_GraphikObjekt()
        {
            m_ausrichtungHorizontal = HorizontaleAusrichtung.Rechtsbuendig;
            // Default height of 3 rows. The note's arithmetic: 300 / 88 = 3.41, rounded down to 3.
            m_zeilenUmfang = 3;    // Zutreffend für Formulargröße 440/600. Zeilengröße vorher wurde berechnet mit: 300 / 88 = 3,41. Zum Vergleich: BH ca. 75 mm = 885 px => 300 / 3,41 = 88
        }

        /// <summary>
        /// Spezialkonstruktor beim Laden von Ressourcenpfad
        /// </summary>
        /// <param name="_ressourcenPfad">string</param>
        public BT_GraphikObjekt(string _ressourcenPfad)
        {
            m_ressourcenPfad = _ressourcenPfad;
            m_ausrichtungHorizontal = HorizontaleAusrichtung.Rechtsbuendig;  
            m_zeilenUmfang = 3;    // Zutreffend für Formulargröße 440/600. Zeilengröße vorher wurde berechnet mit: 300 / 88 = 3,41. Zum Vergleich: BH ca. 75 mm = 885 px => 300 / 3,41 = 88
        }

        /// <summary>
        /// Spezialkonstruktor beim Laden von Ressourcenpfad und Ausrichtung
        /// </summary>
        /// <param name="_ressourcenPfad">string</param>
        public BT_GraphikObjekt(string _ressourcenPfad, HorizontaleAusrichtung _ausrichtung)
        {
            m_ressourcenPfad = _ressourcenPfad;
            m_ausrichtungHorizontal = _ausrichtung;
            m_zeilenUmfang = 3;    // Zutreffend für Formulargröße 440/600. Zeilengröße vorher wurde berechnet mit: 300 / 88 = 3,41. Zum Vergleich: BH ca. 75 mm = 885 px => 300 / 3,41 = 88
        }

        /// <summary>
        /// Only this constructor lets the caller choose the row span instead of the default 3.
        /// </summary>
        public BT_GraphikObjekt(string _ressourcenPfad, HorizontaleAusrichtung _ausrichtung, int _zeilenUmfang)
        {
            m_ressourcenPfad = _ressourcenPfad;
            m_ausrichtungHorizontal = _ausrichtung;
            m_zeilenUmfang = _zeilenUmfang;
        }

        /// <summary>
        /// Eigenschaft m_ressourcenPfad (read/write)
        /// </summary>
        public string RessourcenPfad
        {
            get { return m_ressourcenPfad; }
            set { m_ressourcenPfad = value; }
        }

        /// <summary>
        /// Eigenschaft m_ausrichtungHorizontal (read/write)
        /// </summary>
        public HorizontaleAusrichtung AusrichtungHorizontal
        {
            get { return m_ausrichtungHorizontal; }
            set { m_ausrichtungHorizontal = value; }
        }
        /// <summary>
        /// Eigenschaft m_zeilenUmfang (read/write)
        /// </summary>
        public int ZeilenUmfang
        {
            get { return m_zeilenUmfang; }
            set { m_zeilenUmfang = value; }
        }
    }

    /// <summary>
    /// Collapsible section whose content is the list of child output objects.
    /// </summary>
    public class BT_ExpanderObjekt : BT_AusgabeObjekt
    {
        private List<BT_AusgabeObjekt> m_kindAusgabeObjekte;

        /// <summary>
        /// die Systemweit eindeutige ID des Expanders
        /// </summary>
        public String ID { get; set; }

        /// <summary>
        /// Der anzuzeigene Text des Ausgabeexpanders
        /// </summary>
        public String AnzeigeText { get; set; }

        /// <summary>
        /// Die Anzeigeeigenschaft des Expanders. (False: Auf, True: Zu)
        /// </summary>
        public Boolean ExpanderZu { get; set; }

        /// <summary>
        /// Standardkonstruktor
        /// </summary>
        public BT_ExpanderObjekt()
        {
            // A fresh GUID gives each expander a unique ID when the caller supplies none.
            this.ID = Guid.NewGuid().ToString();
            this.FarbigHinterlegen = BT_Hintergrundfarbe.EvradorBlau5;
        }

        /// <summary>
        /// Sonderkonstruktor
        /// </summary>
        public BT_ExpanderObjekt(String _id)
        {
            // Unlike the parameterless constructor, this one leaves the background at the base
            // default KeineFarbe, not EvradorBlau5.
            this.ID = _id;
        }

        /// <summary>
        /// Eigenschaft m_KindAusgabeObjekte (read/write)
        /// </summary>
        public List<BT_AusgabeObjekt> KindAusgabeObjekte
        {
            // Created on first read, so callers never see null even after null was assigned.
            get { return m_kindAusgabeObjekte ?? (m_kindAusgabeObjekte = new List<BT_AusgabeObjekt>()); }
            set
            {
                if (m_kindAusgabeObjekte == value) return;
                m_kindAusgabeObjekte = value;
            }
        }


    }

    /// <summary>
    /// Chart container holding series, shaded ranges, value lines and axis settings.
    /// </summary>
    public class BT_GraphObjekt : BT_AusgabeObjekt
    {
        /// <summary>
        /// Standardkonstruktor mit Default-Werten für Achsenbeschriftungen
        /// Die übliche Syntax "auf dem Weg der Objekt-Initialisierer" ist – trotz WCF – möglich.
        /// </summary>
        /// 
        public BT_GraphObjekt():base()
        {
            // Lists start empty rather than null so the Add helpers and loops work without checks.
            this.Titel = string.Empty;
            this.UnterTitel = string.Empty;
            this.Graphen = new List<BT_Graph>();
            this.Bereiche = new List<BT_Bereich>();
            this.Fussnoten = new List<string>();
            this.BeschriftungAchseX = null;
            this.MinX = null;
            this.MaxX = null;
            this.BeschriftungAchseY = null;
            this.MinY = null;
            this.MaxY = null;
            this.Einzelwertlinien=new List<BT_Einzelwertlinie>();
            this.AchseXAlsPfeil = false;
            this.AchseYAlsPfeil = false;
            this.AchseXAnzeigen = true;
            this.AchseYAnzeigen = true;
            this.GridlinesXAnzeigen = false;
            this.GridlinesYAnzeigen = false;
            this.AchseXAlsKategorie = false;
            this.AchseXWerteAnzeigen = true;
            this.AchseYWerteAnzeigen = true;
            // With 0 digits, axis labels show no decimal places unless set otherwise.
            this.AchseXWerteDigits = 0;
            this.AchseYWerteDigits = 0;
            this.AchseXWerteEinheit =null;
            this.AchseYWerteEinheit =null;

        }
        public string Titel { get; set; }
        public string UnterTitel { get; set; }
        public List<BT_Graph> Graphen { get; set; }
        public List<BT_Bereich> Bereiche { get; set; }
        public List<string> Fussnoten { get; set; }

        public string BeschriftungAchseX { get; set; }
        public bool AchseXAlsPfeil { get; set; }
        public bool AchseXAlsKategorie { get; set; }
        public decimal? MinX { get; set; }
        public decimal? MaxX { get; set; }
        public bool AchseXWerteAnzeigen { get; set; }
        

        public string BeschriftungAchseY { get; set; }
        public bool AchseYAlsPfeil { get; set; }
        public bool AchseXAnzeigen { get; set; }
        public bool AchseYAnzeigen { get; set; }
        public bool GridlinesXAnzeigen { get; set; }
        public bool GridlinesYAnzeigen { get; set; }
        public decimal? MinY { get; set; }
        public decimal? MaxY { get; set; }
        public bool AchseYWerteAnzeigen { get; set; }
        public int AchseXWerteDigits { get; set; }
        public int AchseYWerteDigits { get; set; }

        public string AchseXWerteEinheit { get; set; }
        public string AchseYWerteEinheit { get; set; }

        public List<BT_Einzelwertlinie> Einzelwertlinien { get; set; }

        public decimal? SchrittweiteX { get; set; }
        public decimal? SchrittweiteY { get; set; }
        public BT_Position LegendePosition { get; set; }
        public int LegendFontSize { get; set; }

        /// <summary>
        /// Widens MinX, MaxX, MinY and MaxY to cover every point of every series. Bounds already
        /// set are only extended, never narrowed, so a preset MinX of 0 stays 0 when all x values
        /// are positive. With no points, all four are left as they were.
        /// </summary>
        public void BestueckeMinMax()
        {
            foreach (var graph in Graphen)
            {
                foreach (var wert in graph.Werte)
                {
                    if (MinX == null || MinX > wert.Item1)
                        MinX = wert.Item1;
                    if (MaxX == null || MaxX < wert.Item1)
                        MaxX = wert.Item1;
                    if (MinY == null || MinY > wert.Item2)
                        MinY = wert.Item2;
                    if (MaxY == null || MaxY < wert.Item2)
                        MaxY = wert.Item2;
                }
            }
        }

        /// <summary>
        /// Sets MaxY to the largest per-x sum across all series, which suits stacked columns.
        /// Example: points (1,2) and (1,3) in two series sum to 5 at x=1. The LINQ Max throws
        /// InvalidOperationException when there are no points at all.
        /// </summary>
        public void BestueckeMax()
        {
            var summen = Graphen.SelectMany(graph => graph.Werte).GroupBy(wert => wert.Item1).Select(gruppe => gruppe.Sum(wert => wert.Item2));
            MaxY = summen.Max();
        }

        /// <summary>
        /// Convenience helper that builds one value line and appends it to Einzelwertlinien.
        /// </summary>
        public void AddEinzelwertlinie(BT_Achse _achse, string _beschriftung, decimal? _wert, BT_GraphFarbe _farbe)
        {
            BT_Einzelwertlinie linie=new BT_Einzelwertlinie();
            linie.Achse=_achse;
            linie.Beschriftung=_beschriftung;
            linie.Wert=_wert;
            linie.Farbe=_farbe;
            Einzelwertlinien.Add(linie);
        }
    }

    /// <summary>
    /// Empty slot identified by ID, so content can be put in its place later.
    /// </summary>
    public class BT_PlatzhalterObjekt : BT_AusgabeObjekt
    {
        /// <summary>
        /// Eigenschaft m_ID (read/write)
        /// </summary>
        public String ID { get; set; }

        /// <summary>
        /// Standardkonstruktor
        /// </summary>
        public BT_PlatzhalterObjekt()
        {
            // A fresh GUID gives each placeholder a unique ID when the caller supplies none.
            this.ID = Guid.NewGuid().ToString();
        }

        /// <summary>
        /// Spezialkonstruktor
        /// </summary>
        /// <param name="_id">String</param>
        public BT_PlatzhalterObjekt(String _id)
        {
            this.ID = _id;
        }
    }

    public class BT_Tabelle : BT_AusgabeObjekt
    {
        private List<BT_Zeile> m_zeilenListe;

        /// <summary>
        /// Standardkonstruktor
        /// </summary>
        public BT_Tabelle()
            : base()
        {
        }

        /// <summary>
        /// A null argument throws in Any(). An empty sequence leaves the list to be created lazily.
        /// </summary>
        public BT_Tabelle(IEnumerable<BT_Zeile> _zeilen)
            : base()
        {
            if (_zeilen.Any())
            {
                this.ZeilenListe = _zeilen.ToList();
            }
        }

        /// <summary>
        /// Eigenschaft m_zeilenListe (read/write)
        /// </summary>
        public List<BT_Zeile> ZeilenListe
        {
            get
            {
                // Created on first read, so callers never get null.
                if (m_zeilenListe == null)
                {
                    m_zeilenListe = new List<BT_Zeile>();
                }
                return m_zeilenListe;
            }
            set { m_zeilenListe = value; }
        }
    }

    /// <summary>
    /// Smallest text unit. Font size defaults to Mittel, while format and colour stay null, meaning
    /// none is set.
    /// </summary>
    public class BT_Wort : BT_AusgabeObjekt
    {
        private string m_text;
        private Schriftgroesse m_schriftgroesse;
        private Formatierung? m_formatierung;
        private BT_Textfarbe? m_textFarbe;

        /// <summary>
        /// Standardkonstruktor
        /// </summary>
        public BT_Wort()
        {
            m_schriftgroesse = Schriftgroesse.Mittel;
        }

        public BT_Wort(string _text)
        {
            m_text = _text;
            m_schriftgroesse = Schriftgroesse.Mittel;
        }

        /// <summary>
        /// Eigenschaft m_text (read/write)
        /// </summary>
        public string Text
        {
            get { return m_text; }
            set { m_text = value; }
        }

        /// <summary>
        /// Eigenschaft m_schriftgroesse (read/write)
        /// </summary>
        public Schriftgroesse Schriftgroesse
        {
            get { return m_schriftgroesse; }
            set { m_schriftgroesse = value; }
        }

        /// <summary>
        /// Eigenschaft m_formatierung (read/write)
        /// </summary>
        public Formatierung? Formatierung
        {
            get { return m_formatierung; }
            set { m_formatierung = value; }
        }

        /// <summary>
        /// Eigenschaft m_textFarbe
        /// </summary>
        public BT_Textfarbe? TextFarbe
        {
            get { return m_textFarbe; }
            set { m_textFarbe = value; }
        }
    }

    public class BT_Wortgruppe : BT_AusgabeObjekt
    {
        private List<BT_Wort> m_wortListe;

        /// <summary>
        /// Standardkonstruktor
        /// </summary>
        public BT_Wortgruppe()
        {
            this.Ausrichtung = HorizontaleAusrichtung.Linksbuendig;
            this.Umbruch = false;
        }

        /// <summary>
        /// Spezialkonstruktor
        /// </summary>
        /// <param name="_wort">string</param>
        public BT_Wortgruppe(string _wort):this()
        {
            m_wortListe = new List<BT_Wort> { new BT_Wort(_wort) };
        }

        /// <summary>
        /// Spezialkonstruktor
        /// </summary>
        /// <param name="_woerter">IEnumerable<string></param>
        public BT_Wortgruppe(IEnumerable<string> _woerter):this()
        {
            // An empty input leaves the list null, so ToString returns "null" until WortListe is
            // read.
            if (!_woerter.Any()) return;
            m_wortListe = new List<BT_Wort>();
            foreach (var wort in _woerter)
            {
                m_wortListe.Add(new BT_Wort(wort));
            }
        }

        /// <summary>
        /// Eigenschaft m_wortListe (read/write)
        /// </summary>
        public List<BT_Wort> WortListe
        {
            get
            {
                if (m_wortListe == null)
                {
                    m_wortListe = new List<BT_Wort>();
                }
                return m_wortListe;
            }
            set { m_wortListe = value; }
        }

        public HorizontaleAusrichtung Ausrichtung { get; set; }

        public int? HorizontaleGroesse { get; set; }

        public bool Umbruch { get; set; }

        /// <summary>
        /// Joins the word texts, each followed by a space, so the result ends in a space. It
        /// returns the literal "null" while the list was never created.
        /// </summary>
        public override string ToString()
        {
            string rueckgabe = "";
            if (m_wortListe != null)
            {
                foreach (var wort in m_wortListe)
                    rueckgabe += wort.Text + " ";
                return rueckgabe;
            }
            return "null";
        }
    }

    /// <summary>
    /// One table row made of word groups, vertically centred by default.
    /// </summary>
    public class BT_Zeile : BT_AusgabeObjekt
    {
        private List<BT_Wortgruppe> m_wortgruppeListe;

        /// <summary>
        /// Standardkonstruktor
        /// </summary>
        public BT_Zeile()
            :base()
        {
            this.Ausrichtung = VertikaleAusrichtung.Mitte;
        }

        /// <summary>
        /// Spezialkonstruktor
        /// </summary>
        /// <param name="_zellenTexte">IEnumerable<string></param>
        public BT_Zeile(IEnumerable<String> _zellenTexte):this()
        {
            foreach (string text in _zellenTexte)
            {
                this.WortgruppenListe.Add(new BT_Wortgruppe(text));
            }
        }

        /// <summary>
        /// Eine Zeile mit einer Wortgruppe je übergebenem Zellentext.
        /// </summary>
        public BT_Zeile(params String[] _zellenTexte) : this((IEnumerable<String>)_zellenTexte)
        {
        }

        /// <summary>
        /// Eigenschaft m_wortgruppeListe (read/write)
        /// </summary>
        public List<BT_Wortgruppe> WortgruppenListe
        {
            get
            {
                if (m_wortgruppeListe == null)
                {
                    m_wortgruppeListe = new List<BT_Wortgruppe>();
                }
                return m_wortgruppeListe;
            }
            set { m_wortgruppeListe = value; }
        }

        /// <summary>
        /// Eigenschaft m_vertikaleGroesse (read/write)
        /// Mit dieser Eigenschaft kann man ein BT_Zeile-Objekt indirekt so auseinanderziehen lassen,
        /// dass es unten nicht angeschnitten wird. BH.Net.Dokumentansicht schätzt auf Basis der Zahl der Wörter und der Schriftgröße
        /// die vertikale Zeilengröße ab; das Ergebnis ist aber nur eine grobe Schätzung und ggf. zu klein, um den Inhalt der Zeile komplett anzuzeigen.
        /// Weist man z.B. der am meisten belegten Wortgruppe in der Tabelle (z.B. der Wortgruppe mit dem meistenTexten) eine größere vertikale Größe direkt zu,
        /// kann man mit dieser aus dem Datenstrukturauslesen vorhandenen Informationen als Vorgabe an BH.Net.Dokumentansicht dafür sorgen, dass die gesamte
        /// Zeile ausreichend hoch ist.
        /// </summary>
        public int? VertikaleGroesse { get; set; }

        public VertikaleAusrichtung Ausrichtung { get; set; }

        /// <summary>
        /// Returns a line break only while the list was never created. Once WortgruppenListe has
        /// been read, an empty row yields "".
        /// </summary>
        public override string ToString()
        {
            string rueckgabe = "";
            if (m_wortgruppeListe != null)
            {
                foreach (var wortgruppe in m_wortgruppeListe)
                    rueckgabe += wortgruppe + " ";
                return rueckgabe;
            }
            return Environment.NewLine;
        }
    }
}
