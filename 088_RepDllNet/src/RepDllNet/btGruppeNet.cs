using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using PeldeMex;

using static PeldeMex.RdWrUtil;

namespace RepDllNet
{
    /// <summary>
    /// Klasse zur Darstellung und Verwaltung von Gruppen / Clustern.
    /// </summary>
    public class btGruppeNet : btBereichNet
    {
        #region Member
        #region constant Member
        /// <summary>
        /// Fit flags name the edges FitToObjects recomputes from the children's bounding box;
        /// TG_FITALL below is all four ORed together (1|2|4|8 = 0x0f).
        /// </summary>
        public const uint TG_FITLEFT    =0x00000001;
        public const uint TG_FITRIGHT   =0x00000002;
        public const uint TG_FITTOP     =0x00000004;
        public const uint TG_FITBOTTOM  =0x00000008;

        public const uint TG_FITALL     =0x0000000f;

        /// <summary>
        /// Kept clear of the four fit bits so it can share the same options word with them.
        /// </summary>
        public const uint TG_HAS_LINKS  =0x00000010;

        /// <summary>
        /// Alignment bits reuse the fit bit values, so they must never be tested against the same
        /// word as the TG_FIT flags.
        /// </summary>
        public const uint TG_A_LEFT     =0x00000001;
        public const uint TG_A_RIGHT    =0x00000002;
        public const uint TG_A_TOP      =0x00000004;
        public const uint TG_A_BOTTOM   =0x00000008;
        public const uint TG_A_HCENTER  =0x00000010;
        public const uint TG_A_VCENTER  =0x00000020;

        /// <summary>
        /// When set, DeleteObj also calls DeletebtBereichNet on the removed child instead of only
        /// detaching it from the group.
        /// </summary>
        public const uint TG_DELONCLOSE =0x00001000;
        #endregion // constant Member

        #region static Member
        #endregion // static Member

        #region class instance Member
        /// <summary>
        /// Eigenschaftsbits der Parentgruppe.
        /// </summary>
        private btToolsNet.btStyleNet options;

        /// <summary>
        /// Alle in dieser Gruppe enthaltenen Objekte.
        /// </summary>
        private List<btBereichNet> elemente;
        #endregion // class instance Member
        #endregion // Member

        #region Property
        /// <summary>
        /// Übergabe / Abfrage der Eigenschaftsbits dieser Gruppe.
        /// </summary>
        public btToolsNet.btStyleNet Options
        {
            get { return options; }
            set { options = value;  }
        }

        /// <summary>
        /// Die enthaltenen Objekte.
        /// </summary>
        public List<btBereichNet> Elemente { get { return elemente; } }

        /// <summary>
        /// Each get builds a new list from the current links, so edits to the returned list do not
        /// change the group. The setter acts only on null, where it drops this object's link and
        /// linklist.
        /// </summary>
        public List<btGruppeNet.HeadOptions> Links { get { return GenLinks(); } set { SetLinks(value); } }

        #region inner Class
        public class HeadOptions
        {
            public Elmevex_LNK_HEAD lnkhead;
            public List<Elmevex_LNK_OPTION> lnkopts;
            public HeadOptions() { }
            public HeadOptions(Elmevex_LNK_HEAD h, List<Elmevex_LNK_OPTION> l) { lnkhead = h; lnkopts = l; }
        }
        #endregion // Inner Class
        #region class instance Property
        /// <summary>
        /// Any non-null value is ignored; only null has an effect.
        /// </summary>
        private void SetLinks(List<HeadOptions> value)
        {
            if (value == null)
            {
                link = null;
                linklist = null;
            }
        }
        /// <summary>
        /// Returns null when neither the group nor any child has a link list. Otherwise it returns
        /// one entry per child that is a parent, plus one with P_ID -1 for the group itself.
        /// </summary>
        private List<HeadOptions> GenLinks()
        {
            List<HeadOptions> lnklist = null;
            int LinkCount = 0;

            // This count only sets the initial capacity; the entries added below are chosen by
            // IsParent, not by IsLinkList.
            if (IsLinkList()) LinkCount++;

            foreach(btBereichNet elem in elemente)
            {
                if (elem.IsLinkList())
                {
                    LinkCount++;
                }
            }
            if (LinkCount > 0)
            {
                lnklist = new List<HeadOptions>(LinkCount);

                Elmevex_LNK_HEAD header;
                Elmevex_LNK_OPTION option;
                HeadOptions opt;
                List<Elmevex_LNK_OPTION> liste;
                //Erst die Liste mit den Parent erstellen
                for (int i = 0; i < elemente.Count; i++)
                {
                    if (elemente[i].IsParent())
                    {
                        header = new Elmevex_LNK_HEAD();
                        // P_ID and C_ID are indexes into elemente, so the links stay valid only
                        // while the child order is unchanged.
                        header.P_ID = i;
                        header.LnkAnz = 0;

                        liste = new List<Elmevex_LNK_OPTION>();
                        for (int j = 0; j < elemente.Count; j++)
                        {
                            // Every child is tested against every other child, so the cost grows
                            // with the square of the number of children.
                            if ( elemente[i].IsLinkedTo(elemente[j]))
                            {
                                header.LnkAnz++;

                                option = new Elmevex_LNK_OPTION();
                                option.C_ID = j;
                                option.delta = new TbszPoint();
                                option.delta._x = elemente[j].LinkInfo().Abstand().x;
                                option.delta._y = elemente[j].LinkInfo().Abstand().y;
                                option.mode = elemente[j].LinkInfo().Pos();

                                liste.Add(option);
                            }

                        }
                        opt = new HeadOptions(header, liste);
                        lnklist.Add(opt);
                    }
                }
                // Parent selber könnte parent sein
                if (IsLinkList() && IsParent())
                {
                    header = new Elmevex_LNK_HEAD();
                    // -1 marks the group itself as the parent, and ReadLinks maps it back to this
                    // object.
                    header.P_ID = -1;
                    header.LnkAnz = 0;

                    liste = new List<Elmevex_LNK_OPTION>();
                    for (int j = 0; j < elemente.Count; j++)
                    {
                        if (IsLinkedTo(elemente[j]))
                        {
                            header.LnkAnz++;

                            option = new Elmevex_LNK_OPTION();
                            option.C_ID = j;

                            option.delta = new TbszPoint();
                            option.delta._x = elemente[j].LinkInfo().Abstand().x;
                            option.delta._y = elemente[j].LinkInfo().Abstand().y;
                            option.mode = elemente[j].LinkInfo().Pos();

                            liste.Add(option);
                        }

                    }
                    opt = new HeadOptions(header, liste);
                    lnklist.Add(opt);
                }

            }

            return lnklist;
        }
        #endregion // class instance Property
        #endregion // Property

        #region Konstruktoren
        /// <summary>
        /// Konstruktor, welcher die Parentgruppe mit 0 initialisiert.
        /// </summary>
        public btGruppeNet()
        {
            Art = (uint) btToolsNet.BT_Art.BT_GRUPPE;
            Style.Set(btBereichNet.TG_LAYOUT_FIX);
            // Vorbelegung
            options = new btToolsNet.btStyleNet();
            // A newly created List is never null, so this block always runs.
            if ((elemente = new List<btBereichNet>()) != null)
            {
                options.Set(0x00000020);
                options.Set(TG_DELONCLOSE);
            }

        }

        /// <summary>
        /// Kopierkonstruktor, baut die gesamte Hierachie neu auf.
        /// </summary>
        /// <param name="Obj">
        /// Gruppe, welche geklont werden soll.
        /// </param>
        public btGruppeNet(btGruppeNet Obj) :
            base(Obj)
        {
            Art = (uint)btToolsNet.BT_Art.BT_GRUPPE;

            if ((elemente = new List<btBereichNet>()) != null)
            {
                options = new btToolsNet.btStyleNet();
                // The copy takes over the source's options and also forces bit 0x20 on.
                Options.Value = Obj.Options.Value | 0x00000020;
                int j;
                btBereichNet temp;

                // Klonen
                for (j = 0; j < Obj.Count(); j++)
                {
                    if ((temp = Obj.Obj(j)) != null)
                    {
                        // Children are cloned one by one, so the clone at index j matches the
                        // source child at index j. The link pass below relies on this order.
                        AppendObj(temp.Clone());
                    }
                }
                // Alle Objekte erstellt, Verknüpfungen setzen
                for (j = 0; j < Obj.Count(); j++)
                {
                    // Links are set only after every clone exists, because a child may be linked
                    // to a sibling that comes later in the list.
                    if (Obj.Obj(j) is btBereichNet curr && curr.IsLinked() )
                    {
                        btBereichNet to;
                        btObjLinkNet info = curr.LinkInfo();
                        if ((to = this.Obj(j)) != null)
                        {
                            // ObjPos returns 0xffff when the target is not a child of Obj;
                            // Obj(0xffff) then returns null, and the link is made to null.
                            to.LinkToObj(this.Obj((int)Obj.ObjPos(info.LinkedObj())), info.Pos(), info.Abstand());
                        }
                    }
                }
            }
        }

        public btGruppeNet(btRepStdNet.zPointNet P1, btRepStdNet.zDimensionNet Dim) :
            base(P1, Dim)
        {
            Art = (uint)btToolsNet.BT_Art.BT_GRUPPE;
            Style.Set(btBereichNet.TG_LAYOUT_FIX);
            // Vorbelegung
            options = new btToolsNet.btStyleNet();
            if ((elemente = new List<btBereichNet>()) != null)
            {
                options.Set(0x00000020);
                options.Set(TG_DELONCLOSE);
            }

        }
        #endregion // Konstruktoren

        #region Datenfile handling
        /// <summary>
        /// Objekt in das zuvor geöffnete Datenfile schreiben.
        /// <para>Rekursives schreiben der Gruppe, und aller in ihr enthaltenen
        /// Objekte.</para>
        /// </summary>
        /// <param name="bw">
        /// öffentliches Attribut der Klasse BinaryWriter welche im
        /// Hauptprogramm eine Datei geöffnet hat.
        /// </param>
        /// <param name="Mode">
        /// Schreibart des Datenfiles.
        /// <para>
        /// Standardmäßig wird ohne Besonderheiten geschrieben.
        /// </para>
        /// <para>IRepStdNet.MD_BIN_WRITE_INCLUDE_LAYOUT_INFO</para> Bei diesem
        /// Mode werden zusätzlich Felder für spätere Objekte mit Layoutdaten
        /// geschrieben. Beim Objekt Bereich ist dies bereits enthalten.
        /// </param>
        public override int Write(BinaryWriter bw, int Mode = 0)
        {
            int iRet = 0;

            // A TG_LNK flag left over without a link list would make the reader expect link data
            // that is never written, so it is cleared first.
            if (!IsLinkList() && Style.Is(btBereichNet.TG_LNK))
                Style.Clear(btBereichNet.TG_LNK);

            // A return value of 0 from base.Write means failure, and the whole nested write stops
            // at that point.
            if ((iRet = base.Write(bw, Mode)) != 0)
            {
                uint linklistcount = 0;

                ElmevexREP_GRP temp = new ElmevexREP_GRP();

                // The element count is written before the children because Read uses it to decide
                // how many objects to read back.
                temp.anzahl = (uint)elemente.Count;
                temp.options = options.Value;


                if (RdWrUtil.Write_REP_GRP(bw, ref temp) == false)
                    return 0;

                // Spaltenlisten
                if (IsLinkList())
                    linklistcount++;

                for (int i = 0; (uint)i < temp.anzahl; i++)
                {

                    // Hat Kind eine Spaltenliste 
                    if (elemente[i].IsLinkList())
                        linklistcount++;
                    else
                        elemente[i].Style.Clear(btBereichNet.TG_LNK);

                    if ((elemente[i].Write(bw, Mode)) == 0)
                        return 0;
                }
                // Alle Spaltenlisten schreiben
                if (linklistcount > 0)
                {
                    // Link data comes after all children, because the indexes it stores refer to
                    // the children written above.
                    WriteLinks(bw, linklistcount);
                }

            }
            return iRet;
        }

        /// <summary>
        /// Ein Objekt aus der zuvor geöffneten Datei lesen.
        /// <para>Lesen der Parentgruppe und rekursiv aller in ihr enthaltenen
        /// Objekte.</para>
        /// </summary>
        /// <param name="br">
        /// öffentliches Attribut der Klasse BinaryReader welches im Hauptprogramm
        /// eine Datei geöffnet hat.
        /// </param>
        /// <param name="Mode">
        /// Schreibart des Datenfiles.
        /// <para>
        /// Standardmäßig wird ohne Besonderheiten geschrieben.
        /// </para>
        /// <para>IRepStdNet.MD_BIN_READ_ELMEVEX_LAYOUTFORMAT</para> Zusatzobjekte
        /// werden erkannt und nur wenn ein bestimmter Schalter gesetzt ist
        /// gespeichert.
        /// <para>IRepStdNet.MD_BIN_READ_WITHOUT_LAYOUT_INFO</para> Die
        /// Layoutinformation wird nicht gelesen.
        /// </param>
        public override int Read(BinaryReader br, int Mode = 0)
        {
            int iRet = 1;
            long Pos;
            bool bLinks = false;

            if ((iRet = base.Read(br, Mode)) != 0)
            {
                ElmevexREP_GRP temp = RdWrUtil.Read_REP_GRP(br);

                // TG_DELONCLOSE and 0x20 are forced on after loading, whatever the file contains.
                options.Value = temp.options | TG_DELONCLOSE | 0x00000020;

                if (IsParent())
                {
                    bLinks = true;
                }
                btBereichNet Bereich;
                btBereichNet TempBereich = new btBereichNet();

                for (int i = 0; i < temp.anzahl; i++)
                {
                    // Each child is read twice: first into a plain btBereichNet to learn its Art,
                    // then the stream is reset and the child is read again as the right subclass.
                    Pos = br.BaseStream.Position;
                    if ((iRet = TempBereich.Read(br, Mode)) == 0)
                    {
                        return iRet;
                    }

                    br.BaseStream.Seek(Pos, SeekOrigin.Begin);
                    switch (TempBereich.Art)
                    {
                        case (uint) btToolsNet.BT_Art.BT_BEREICH: Bereich = new btBereichNet(); break;
                        case (uint) btToolsNet.BT_Art.BT_WORT:    Bereich = new btWortNet(); break;
                        case (uint) btToolsNet.BT_Art.BT_ZEILE:   Bereich = new btZeileNet(); break;
                        case (uint) btToolsNet.BT_Art.BT_BLOCK:   Bereich = new btBlockNet(); break;
                        case (uint) btToolsNet.BT_Art.BT_TAB:     Bereich = new btTabNet(); break;

                        case (uint) btToolsNet.BT_Art.BT_BILD:    Bereich = new btBildNet(); break;
                        case (uint) btToolsNet.BT_Art.BT_GRUPPE:  Bereich = new btGruppeNet(); break;
                        case (uint) btToolsNet.BT_Art.BT_KREIS:       Bereich = new btKreisNet(); break;
                        case (uint) btToolsNet.BT_Art.BT_LINIE:       Bereich = new btLinieNet(); break;
                        case (uint) btToolsNet.BT_Art.BT_CHART:       Bereich = new btChartNet(); break;
                        case (uint) btToolsNet.BT_Art.BT_SIGN:        Bereich = new btSignNet(); break;
                        case (uint) btToolsNet.BT_Art.BT_BARCODE:     Bereich = new btBarCodeNet(); break;

                        // An unknown Art yields null, and the object is skipped without reading it
                        // a second time. The stream does not advance past it, so the next loop
                        // pass reads from the same position again.
                        default:                                  Bereich = null; break;
                    }

                    if (Bereich != null)
                    {
                        if ((iRet = Bereich.Read(br, Mode)) == 0)
                        {
                            return iRet;
                        }

                        if (Bereich.IsParent())
                        {
                            bLinks = true;
                        }

                        elemente.Add(Bereich);
                    }
                }

                // Links are read only when the group or some child reports IsParent. The writer
                // decides by IsLinkList and TG_LNK, so both sides must agree on the same objects.
                if (bLinks)
                {
                    ReadLinks(br);
                }
            }
            return iRet;
        }

        private void WriteLinks(BinaryWriter bw, uint LnkCount)
        {
            // The count written here comes from the caller. The loop below recounts LnkCount, but
            // that result is never written.
            bw.Write(LnkCount);

            Elmevex_LNK_HEAD Header = new Elmevex_LNK_HEAD();

            Elmevex_LNK_OPTION Option = new Elmevex_LNK_OPTION();

            uint ParentCount = 0;

            // alle Objekte untersuchen, ob Link als Parent vorhanden ist
            LnkCount = 0;
            for (int i = 0; i < elemente.Count; i++)
            {
                if (elemente[i].Style.Is(btBereichNet.TG_LNK))
                {
                    int liste = 0;

                    LnkCount++;

                    // P_ID is the child's index, because ParentCount goes up for every child,
                    // whether or not it is linked.
                    Header.P_ID = (int)ParentCount;
                    Header.LnkAnz = 0;

                    // Platz im File lassen
                    long boff = bw.BaseStream.Position;
                    RdWrUtil.Write_LNK_HEAD(bw, ref Header);
                    for (int j = 0; j < elemente.Count; j++)
                    {
                        if( elemente[i].IsLinkedTo(elemente[j]))
                        {
                            // liste counts through every child, so C_ID is child j's index in
                            // elemente.
                            Option.C_ID = liste;
                            Option.delta._x = elemente[j].LinkInfo().Abstand().x;
                            Option.delta._y = elemente[j].LinkInfo().Abstand().y;
                            Option.mode = elemente[j].LinkInfo().Pos();

                            RdWrUtil.Write_LNK_OPTION(bw, ref Option);
                            Header.LnkAnz++;
                        }
                        liste++;
                    }
                    // When no options were written, the placeholder header with LnkAnz 0 stays in
                    // the file as it is.
                    if (Header.LnkAnz > 0)
                    {
                        long aoff = bw.BaseStream.Position;

                        //Beginn Option schreiben
                        bw.BaseStream.Position = boff;
                        RdWrUtil.Write_LNK_HEAD(bw, ref Header);

                        // und zurück zum Ende
                        bw.BaseStream.Position = aoff;
                    }

                }
                ParentCount ++;
            }
            // Parent selber könnte parent sein
            if (IsParent())
            {
                int liste = 0;

                Header.P_ID = -1;
                Header.LnkAnz = 0;

                // Platz im File lassen
                long boff = bw.BaseStream.Position;
                RdWrUtil.Write_LNK_HEAD(bw, ref Header);
                for (int i = 0; i < elemente.Count; i++)
                {
                    if (IsLinkedTo(elemente[i]))
                    {
                        Option.C_ID = liste;
                        Option.delta._x = elemente[i].LinkInfo().Abstand().x;
                        Option.delta._y = elemente[i].LinkInfo().Abstand().y;
                        Option.mode = elemente[i].LinkInfo().Pos();
                        RdWrUtil.Write_LNK_OPTION(bw, ref Option);
                        Header.LnkAnz++;
                    }
                    liste++;
                }
                if (Header.LnkAnz > 0)
                {
                    long aoff = bw.BaseStream.Position;

                    //Beginn Option schreiben
                    bw.BaseStream.Position = boff;
                    RdWrUtil.Write_LNK_HEAD(bw, ref Header);

                    // und zurück zum Ende
                    bw.BaseStream.Position = aoff;
                }
                LnkCount++;
            }
        }
        private void ReadLinks(BinaryReader br)
        {
            // Anzahl der Listen
            uint LinkCount = br.ReadUInt32();
            btRepStdNet.zPointNet Point;

            for (uint i = 0; i < LinkCount; i++)
            {
                Elmevex_LNK_HEAD Header = RdWrUtil.Read_LNK_HEAD(br);
                btBereichNet Line;
                // -1 means the group itself is the parent. Any other P_ID is a child index, and
                // Obj returns null when it is out of range, which skips the header.
                if (Header.P_ID == -1)  Line = this;
                else Line = Obj(Header.P_ID);

                // If Line is null, none of its options are read, and the remaining data falls out
                // of step with the stream.
                for (uint j = 0; Line != null && j < Header.LnkAnz; j++)
                {
                    Elmevex_LNK_OPTION TempLink;
                    if ((TempLink = RdWrUtil.Read_LNK_OPTION(br)) != null)
                    {
                        btBereichNet ParentTo;

                        if ((ParentTo = Obj(TempLink.C_ID)) != null)
                        {
                            Point = new btRepStdNet.zPointNet();
                            Point.x = TempLink.delta._x;
                            Point.y = TempLink.delta._y;

                            // The stored child is linked back to the parent, and delta restores
                            // its recorded distance from it.
                            ParentTo.LinkToObj(Line, TempLink.mode, Point);
                        }
                    }
                }
            }
        }
        #endregion // Datenfile handling

        #region Access methods
        /// <summary>
        /// Liefert einen Zeiger auf das Objekt an angegebener Stelle.
        /// </summary>
        /// <param name="Pos">
        /// Die Position des gewünschten Objektes.
        /// </param>
        /// <returns>
        /// <para>Zeiger auf das jeweilige Objekt.</para>
        /// <para>Nullzeiger wenn Objekt an angegebener Stelle nicht vorhanden.</para>
        /// </returns>
        public btBereichNet Obj(int Pos)
        {
            btBereichNet temp;

            // Only the upper bound is checked, so a negative Pos still throws from the list
            // indexer.
            if (Pos < Count())
            {
                temp = elemente[Pos];
                return temp;
            }
            return null;
        }

        /// <summary>
        /// Liefert die Anzahl der in dieser Gruppe enthaltenen Objekte.
        /// </summary>
        /// <returns>Anzahl der Objekte.</returns>
        public int Count()
        {
            return elemente.Count;
        }

        #endregion // Access methods

        #region Manipulation methods
        public override void Draw(Graphics g)
        {
            if (g == null) return;
            // The layout is rebuilt before the calc-only check, so sizes are computed even when
            // nothing is drawn.
            ReOrgGrp(g);
            if (RepGlobNet.GetFontList().IsCalcOnly()) { return; }

            btRepStdNet.zRectNet rDiffTemp = new btRepStdNet.zRectNet(
                                    (int)g.VisibleClipBounds.Left,
                                    (int)g.VisibleClipBounds.Top,
                                    (int)g.VisibleClipBounds.Right,
                                    (int)g.VisibleClipBounds.Bottom);

            // The visible clip is turned from device units into layout units, so it can be
            // compared with the children's Bereich.
            rDiffTemp = RepGlobNet.DPrecToLoMM(
                new btRepStdNet.zRectNet(rDiffTemp),
                    RepGlobNet.GetFontList().GetCalcDisplay(g));

            if (DrawBereich(g, rDiffTemp) != 0)
            {
                if (Count() > 0)
                {
                    foreach (btBereichNet elem in elemente)
                    {
                        // Only children that overlap or lie inside the visible area are drawn.
                        if (rDiffTemp.intersects(elem.Bereich) || rDiffTemp.contains(elem.Bereich))
                            elem.Draw(g);
                    }
                }
                DrawBorder(g);
            }
        }

        public void ReOrgGrp(Graphics g)
        {
            if (g != null && IsDirty())
            {
                // The fit bits are saved and cleared while the children are rebuilt, so the
                // children cannot resize this group in the middle of the pass; they are put back
                // afterwards.
                uint mode = Options.Value & TG_FITALL;

                if(elemente != null && elemente.Count > 0)
                { 
                    // Vermeide Resizen durch Kindobjekte
                    Options.Clear(TG_FITALL);
                    for (int i = 0; i < elemente.Count; i++)
                    {
                        if (elemente[i] != null)
                        {
                            if (elemente[i].IsDirty())
                                elemente[i].ReOrgObj(g);
                        }
                    }
                    // Und zur übergeordneten Gruppe sagen das sich was geändert hat
                    for (int i = elemente.Count-1; i >= 0; i--)
                    {
                        if (elemente[i] != null)
                        {
                            if (elemente[i].IsDirty())
                                elemente[i].ReOrgObj(g);
                        }
                    }
                    Options.Set(mode);

                }
                // The Graphics is passed to Resize only in calc-only mode; otherwise null is
                // passed.
                FitToObjects(mode, (RepGlobNet.GetFontList().IsCalcOnly()) ? g : null);
                base.ReOrgObj(g);
            }
        }
        public override void ReOrgObj(Graphics g)
        {
            ReOrgGrp(g);
        }
        private void FitToObjects(uint Mode, Graphics g)
        {
            Mode &= TG_FITALL;
            if (Mode != 0)
            {
                // The first child sets each fitted edge outright. Later children only widen it.
                // With no children, OldSize keeps its old edges.
                bool first = true;
                // Vermeide Resizen durch Kindobjekte
                Options.Clear(TG_FITALL);

                btRepStdNet.zRectNet OldSize=new btRepStdNet.zRectNet(Bereich);
                btRepStdNet.zDimensionNet OldInhalt=Inhalt.size();

                // Bounding box wieder aufbauen
                foreach (btBereichNet elem in elemente)
                {
                    if (first)
                    {
                        if ((Mode & TG_FITLEFT) != 0) OldSize.lft = elem.BX1();
                        if ((Mode & TG_FITRIGHT) != 0) OldSize.rgt = elem.BX2();
                        if ((Mode & TG_FITTOP) != 0) OldSize.tp = elem.BY1();
                        if ((Mode & TG_FITBOTTOM) != 0) OldSize.btm = elem.BY2();
                        first = false;
                    }
                    else
                    {
                        if ((Mode & TG_FITLEFT) != 0 && OldSize.lft > elem.BX1()) OldSize.lft = elem.BX1();
                        if ((Mode & TG_FITRIGHT) != 0 && OldSize.rgt < elem.BX2()) OldSize.rgt = elem.BX2();
                        if ((Mode & TG_FITTOP) != 0 && OldSize.tp > elem.BY1()) OldSize.tp = elem.BY1();
                        if ((Mode & TG_FITBOTTOM) != 0 && OldSize.btm < elem.BY2()) OldSize.btm = elem.BY2();
                        first = false;
                    }
                }

                // borderdicke und rauemwerte abziehen oder aufaddieren
                if ((Mode & TG_FITBOTTOM) == 0) OldSize.btm = OldSize.tp + OldInhalt.height;
                if ((Mode & TG_FITRIGHT) == 0) OldSize.rgt = OldSize.lft + OldInhalt.width; ;

                // Border width and margins are added outside the children's box, so the content
                // area fits the children exactly.
                OldSize.lft -= (int)RhmDicke(0x00000100) + Raender().lft;
                OldSize.tp -= (int)RhmDicke(TB_BORDER_T) + Raender().tp;
                OldSize.rgt += (int)RhmDicke(0x00000200) + Raender().rgt;
                OldSize.btm += (int)RhmDicke(TB_BORDER_B) + Raender().btm;

                // Temp PosX muss auf lft
                Bereich.tp = OldSize.tp;
                Bereich.lft = OldSize.lft;

                Resize(OldSize, g);

                Options.Set(Mode);
            }
        }
        // Neu Hier muss allen untergordneten objekten dirty gemacht werden
        public override void Dirty(bool Redraw, int Mode=1)
        {
            // The group always marks itself with mode 1. Only a caller's Mode of 1 passes the flag
            // on to the children, so Dirty(…, 0) marks just the group.
            base.Dirty(Redraw, 1);
            if(Mode == 1 && elemente != null)
            { 
                IEnumerator<btBereichNet> it = elemente.AsEnumerable<btBereichNet>().GetEnumerator();
                btBereichNet elem;
                // The loop stops at the first null child, so children after it are not marked.
                while (it.MoveNext() && (elem = it.Current) != null)
                {
                    elem.Dirty(Redraw, 1);
                }
            }

        }

        /// <summary>
        /// Verschiebt die Gruppe und alle untergeordneten Elemente z.B. durch User.
        /// <para>Existiert keine Referenzposition wird die Gruppe an die Spalitenkoordinaten gesetzt.</para>
        /// <para>Existiert keine Referenzposition und Abfrageraster ungleich 0 wird auf Raster eingerastet.</para>
        /// <para>Existiert eine Referenzposition wird die Gruppe verschoben, und die untergeordneten Elemente auf 0 gesetzt.</para>
        /// </summary>
        /// <param name="Pt">Position, auf die das Linke obere Eck des Objektes gesetzt werden soll.</param>
        /// <param name="Mode">MU_MOVEPOS ==> Pt muss die gewünschte neue Position enthalten.
        ///   <para>btBereichNet.MU_MOVEREL ==> Pt muss den Abstand zur alten Posiotion enthalten.</para> </param>
        /// <param name="g">Grafik Ausgabekontext.</param>
        public override void Move(btRepStdNet.zPointNet Pt, uint Mode, Graphics g = null)
        {
            btRepStdNet.zPointNet Alt;
            Alt = BLinksOben();
            // A move to the same position, or a relative move of zero, does nothing and does not
            // redraw.
            if (!((Mode == btDatenObjektNet.MU_MOVEPOS && Pt == Alt) || (Mode != btDatenObjektNet.MU_MOVEPOS && Pt.x == 0 && Pt.y == 0)))
            {
                base.Move(Pt, Mode);

                // Children move by the offset the group really moved after base.Move, which may
                // differ from Pt, for example when snapping to a grid.
                btRepStdNet.zPointNet Rel = BLinksOben();

                Rel.x -= Alt.x;
                Rel.y -= Alt.y;
                if (elemente.Count > 0)
                {
                    foreach (btBereichNet elem in elemente)
                    {
                        elem.Move(Rel, btDatenObjektNet.MU_MOVEREL);
                    }
                }
                Draw(g);
            }
        }
        /// <summary>
        /// Entfernt alle in der Gruppe enthaltenen Objekte.
        /// </summary>
        /// <param name="g">Zugehöriger Grafikkontext.</param>
        public void DeleteAllObjekts(Graphics g = null)
        {
            if (elemente != null)
            {
                // Falls alle elemente zu diese gruppe gehörte => löschen
                // ansonsten nur container leeren

                if (Options.Is(TG_DELONCLOSE))
                {
                    // Stops at the first null entry, so any entries after a null remain in the
                    // list.
                    while (elemente.ElementAtOrDefault(0) != null)
                    {
                        btBereichNet elem = elemente[0];
                        elemente.RemoveAt(0);
                        elem.DeletebtBereichNet();
                    }
                }
                else
                    elemente.Clear();
            }
            Draw(g);
        }
        /// <summary>
        /// Entfernt ein bestimmtes Objekt aus der Gruppe wobei ein Zeiger auf
        /// das herausgenommene Objekt zurückgegeben wird.
        /// <para>ACHTUNG: Speicher für das Objekt muß im Aufrufenden Programm
        ///            freigegeben werden.</para>
        /// </summary>
        /// <param name="Pos">
        /// Die Position des zu löschende Objektes.
        /// </param>
        /// <param name="g">
        /// Der momentane Grafikkontext.
        /// </param>
        /// <returns>
        /// Zeiger auf das Objekt auf welches gezeigt hat.
        /// </returns>
        public btBereichNet ExtractObj(uint Pos, Graphics g = null)
        {
            btBereichNet Ret = null;
            // Pos >= 0 is always true for uint; only the upper bound limits the index.
            if (Pos >= 0 && Pos < Count())
            {
                if ((Ret = elemente[(int)Pos]) != null)
                {
                    // The child is detached from its parent and its links before it is returned,
                    // so it carries no references into this group.
                    Ret.SetParent(null);
                    elemente.RemoveAt((int)Pos);
                    Ret.UnLink();
                    Draw(g);
                }
            }
            return Ret;
        }
        /// <summary>
        /// Entfernt ein bestimmtes Objekt aus der Gruppe wobei ein Zeiger auf
        /// das herausgenommene Objekt zurückgegeben wird.
        /// <para>ACHTUNG: Speicher für das Objekt muß im Aufrufenden Programm
        ///            freigegeben werden.</para>
        /// </summary>
        /// <param name="Pos">
        /// Zeiger auf das zu löschende Objekt.
        /// </param>
        /// <param name="g">
        /// Der momentane Grafikkontext.
        /// </param>
        /// <returns>
        /// Zeiger auf das Objekt auf welches gezeigt hat.
        /// </returns>
        public btBereichNet ExtractObj(btBereichNet Obj, Graphics g = null)
        {
            if (Obj != null && elemente.Remove(Obj))
            {
                Obj.SetParent(null);
                Obj.UnLink();
                Draw(g);
            }
            return Obj;
        }
        /// <summary>
        /// Hängt ein internes Objekt an das Ende der Gruppe.
        /// </summary>
        /// <param name="Obj">Zeiger auf das zu hinzufügende Objekt.</param>
        /// <param name="g">Der momentane Grafikkontext.</param>
        public void AppendObj(btBereichNet Obj, Graphics g = null)
        {
            if (Obj != null)
            {
                Obj.SetParent(this);
                elemente.Add(Obj);
                // Neue Objekt benötigen ReOrg()
                Dirty(true, 0);
                DrawObj(Obj, g);
            }
        }
        /// <summary>
        /// Zeichnet ein bestimmtes Objekt in einer Gruppe.
        /// </summary>
        /// <param name="Obj">Zeiger auf das gewünschte Objekt.</param>
        public void DrawObj(btBereichNet Obj, Graphics g)
        {
            if (Obj != null)
            {
                if (!Obj.IsDirty())
                    Obj.Dirty(true, 0);
                Draw(g);
            }
        }
        /// <summary>
        /// Entfernt ein bestimmtes Objekt aus der Gruppe.
        /// </summary>
        /// <param name="Obj">Zeiger auf das zu löschende Objekt.</param>
        /// <param name="g">Der momentane Grafikkontext.</param>
        /// <returns>true wenn löschen erfolgreich durchgeführt wurde.
        /// false wenn das übergebene Objekt ungültig</returns>
        public bool DeleteObj(btBereichNet Obj, Graphics g = null)
        {
            bool bRet = false;
            if (Obj != null && elemente.Remove(Obj))
            {
                if (Options.Is(TG_DELONCLOSE))
                    Obj.DeletebtBereichNet();
                else
                {
                    Obj.SetParent(null);
                }
                Draw(g);
                bRet = true;
            }
            return bRet;
        }
        public override btBereichNet Clone()
        {
            btGruppeNet temp = new btGruppeNet(this);
            return temp;
        }

        /// <summary>
        /// Liefert die Position des angegebenen Objektes in der Gruppe.
        /// </summary>
        /// <param name="Obj">Zeiger auf das gewünschte Objekt.</param>
        /// <returns><para>Position des gesuchten Objektes.</para>
        ///   <para>65535  (-1) Wenn das gesuchte Objekt nicht in der Gruppe enthalten war.</para>
        ///</returns>
        public uint ObjPos(btBereichNet Obj)
        {
            // The "not found" value is 0xffff, not uint.MaxValue, so callers must compare against
            // 0xffff.
            uint Ret = 0xffff;

            if (Obj != null)
            {
                int i = 0;

                foreach (btBereichNet elem in elemente)
                {
                    if (elem == Obj)
                    {
                        Ret = (uint)i;
                        break;
                    }
                    i++;
                }
            }
            return Ret;
        }

        /// <summary>
        /// Ändert den Text einer Textvariable.
        /// </summary>
        /// <param name="ID">Indentifikationsnummer der Textvariable.</param>
        /// <param name="Name">Name der Textvariable (alternativ ID).</param>
        /// <param name="Var">Neuer Wert der Textvariable.</param>
        /// <param name="RemVar">
        /// Bestimmt ob bei anderen Varibalen im Text das Präfix zur Kennzeichnung der Variable
        /// entfernt, oder in der Text gespeichert wird (Default false).
        /// </param>
        /// <param name="g">Grafikkontext zum refreshen.</param>
        public override void Var_Text(uint ID, string Name, string Var, bool RemVar = false, Graphics g = null)
        {
            foreach (btBereichNet elem in elemente)
            {
                elem.Var_Text(ID, Name, Var, RemVar);
            }
            Dirty(true, 0);
            Draw(g);
        }

        /// <summary>
        /// Ändert den Wert einer Integervariable.
        /// </summary>
        /// <param name="ID">Indentifikationsnummer der Integervariable.</param>
        /// <param name="Name">Name der Integervariable (alternativ ID).</param>
        /// <param name="Var">Neuer Wert der Integervariable.</param>
        /// <param name="ShowP">Hier gibt man an ob ein "+" bei deutlich positiven Zahlen angezeigt werden soll.</param>
        /// <param name="g">Grafikkontext zum refreshen.</param>
        public override void Var_Int(uint ID, string Name, Int32 Var, bool ShowP = true, Graphics g = null)
        {
            foreach (btBereichNet elem in elemente)
            {
                elem.Var_Int(ID, Name, Var, ShowP);
            }
            Dirty(true, 0);
            Draw(g);

        }

        /// <summary>
        /// Ändert den Wert einer Gleitkommavariable.
        /// </summary>
        /// <param name="ID">Indentifikationsnummer der Gleitkommavariable.</param>
        /// <param name="Name">Name der Gleitkommavariable (alternativ ID).</param>
        /// <param name="Var">Neuer Wert der Gleitkommavariable.</param>
        /// <param name="Nachk">Anzahl der Nachkommastellen.</param>
        /// <param name="ShowP">Hier gibt man an ob ein "+" bei deutlich positiven Zahlen angezeigt werden soll.</param>
        /// <param name="g">Grafikkontext zum refreshen.</param>
        public override void Var_Real(UInt32 ID, string Name, double Var, Int32 Nachk = 2, bool ShowP = false, Graphics g = null)
        {
            foreach (btBereichNet elem in elemente)
            {
                elem.Var_Real(ID, Name, Var, Nachk, ShowP);
            }
            Dirty(true, 0);
            Draw(g);
        }

        /// <summary>
        /// Setzt den Wert einer Checkmarkvariable.
        /// </summary>
        /// <param name="ID">Indentifikationsnummer der Marcierung.</param>
        /// <param name="Name">Name der Marcierung (alternativ ID).</param>
        /// <param name="JaNein">true wenn die Checkmark angezeigt werden soll, ansonsten false.</param>
        /// <param name="g">Grafikkontext zum refreshen.</param>
        public override void Var_Check(UInt32 ID, string Name, bool JaNein, Graphics g = null)
        {
            foreach (btBereichNet elem in elemente)
            {
                elem.Var_Check(ID, Name, JaNein);
            }
            Dirty(true, 0);
            Draw(g);
        }

        /// <summary>
        /// Suchen eines Objektes dessen ID bw. Name übereinstimmen.
        /// </summary>
        /// <param name="ID">ID nach dem gesucht werden soll.</param>
        /// <param name="Name">Name nach dem gesucht werden soll.</param>
        /// <param name="Deep">
        ///  false: nur direkte Unterobjekte werden überprüft.
        ///  true: alle Objekte innerhalb von Gruppen und Gruppen von Gruppen...
        /// </param>
        /// <returns>Referenz auf ein gefundenes Objekt, bei Fehler null.</returns>
        public override btBereichNet Obj(UInt32 ID, string Name, bool Deep = false)
        {
            // The group matches before its children. The search is depth-first, and the first
            // match found is returned. Deep is only passed down to the children.
            if (VarEqual(ID, Name)) return this;

            foreach (btBereichNet elem in elemente)
            {
                btBereichNet temp;

                if ((temp = elem.Obj(ID, Name, Deep)) != null)
                    return temp;
            }
            return null;
        }

        public override void SetFldWidth(UInt32 ID, string Name, int width, Graphics dsp = null)
        {
            foreach (btBereichNet elem in elemente)
            {
                elem.SetFldWidth(ID, Name, width, dsp);
            }
            Dirty(true, 0);
            Draw(dsp);
        }
        public override void SetFldName(UInt32 ID, string Name, string NewFldName)
        {
            foreach (btBereichNet elem in elemente)
            {
                elem.SetFldName(ID,Name,NewFldName);
            }
        }
        public override void SetQuickinfo(UInt32 ID, string Name, string Info)
        {
            foreach (btBereichNet elem in elemente)
            {
                elem.SetQuickinfo(ID, Name, Info);
            }
        }
        #endregion // Manipulation methods
    } // End of Class btGruppeNet
} // End of NameSpace RepDllNet
