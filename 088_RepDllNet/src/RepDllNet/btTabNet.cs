/*
 * Lays out, draws, saves and edits a report table whose cells are btZeileNet line objects held in
 * one flat row-major list, so cell (row, column) sits at index row * column count + column. Row
 * heights and options live in z_info, and column widths and options in s_info; after rows or
 * columns are added or removed, the counts z_anz and s_anz are re-read from those lists.
 * Structural edits and variable updates mark the table dirty and call Draw, which runs ReOrgTab to
 * recompute sizes and cell positions before painting cells inside the content clip. Write and Read
 * handle the table header, the row and column infos and the cells in one interleaved order, so
 * both must change together.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

using PeldeMex;

namespace RepDllNet
{
    /************************************************************
	* Vernetzter Anzeigebereich mit Zeilen und Spalten           *
	************************************************************/

	public class btTabNet: btBereichNet
    {
			#region Konstanten
		private const uint TT_H_FITTOTAB = 1<<8; 		// Anpassung an Tabellenbreite
		private const uint TT_V_FITTOTAB = 1<<9; 		// Anpassung an Tabellenhöhe
		private const uint TT_DELONCLOSE = 1<<12; 		// Temporäre Tabelle wird bei Rep. Close freigegeben.
		/// <summary>
		/// Both fit flags together; FitToRealSize uses them to make the table's content size follow
		/// the summed row heights and column widths.
		/// </summary>
		private const uint TT_STANDARD   = TT_H_FITTOTAB | TT_V_FITTOTAB;
		/// <summary>
		/// Tested on each row info and column info in ReOrgTab; a set bit makes that row's height
		/// or column's width be recomputed from its cells via FitHeight or FitWidth.
		/// </summary>
		private const uint TT_FITTOCELL	 = 1<<13; 		// Anpassung der Höhe und Breite an den Inhalt der Zelle.
		private const uint TT_DIRTY 	 = 1<<14; 		// Die Tabelle hat sich geändert (Text)

		private const uint TT_MODE_ADD   = 1;		    // Einfügen
		private const uint TT_MODE_DEL   = 2;		    // Löschen
		private const uint TT_MODE_IS    = 3;		    // Ist
			#endregion
		#region Member Variablen
        /// <summary>
        /// Style bits such as the fit flags; Write and Read store them as a plain value.
        /// </summary>
        private btToolsNet.btStyleNet   options;        // Optionen der Tabelle

		/// <summary>
		/// After structural edits this is reset from z_info.Count(), so it must stay equal to the
		/// number of row infos; s_anz follows s_info the same way.
		/// </summary>
		private uint 					z_anz;          // Anzahl der Zeilen

		private uint 					s_anz;          // Anzahl der Spalten

		/// <summary>
		/// Flat row-major cell list: cell (z, s) is at index z * s_anz + s, e.g. row 2, column 1 of
		/// a 3-column table is index 7.
		/// </summary>
		protected List<btZeileNet>		zellen;         // Zellenelemente

		protected btTabInfoListNet 	    z_info;         // Liste zur Höhenverwaltung

		protected btTabInfoListNet      s_info;         // Liste zur Breitenverwaltung
        #endregion
        #region Zugriffsfunktionen

        public btToolsNet.btStyleNet Options {
            set { options = value; }
            get { return options; }
        }

        /// <summary>
        /// The setters of Zeilen, Spalten, Zellen and the info lists assign directly without
        /// adjusting the others; cell indexing, Write and ReOrgTab assume the counts match zellen
        /// and the info lists.
        /// </summary>
        public uint Zeilen
        {
            set { z_anz = value; }
            get { return z_anz; }
        }

        public uint Spalten
        {
            set { s_anz = value; }
            get { return s_anz; }
        }

        public List<btZeileNet> Zellen
        {
            set { zellen = value; }
            get { return zellen; }
        }

        public btTabInfoListNet Zeileninfo
        {
            set { z_info = value; }
            get { return z_info; }
        }

        public btTabInfoListNet Spalteninfo
        {
            set { s_info = value; }
            get { return s_info; }
        }

        #endregion
        #region Konstruktor
        /// <summary>
        /// Starts with no rows, columns or cells; the first cell appears only through
        /// CreateFirstCell.
        /// </summary>
        public btTabNet()
        {
            Init();
        }
        #endregion
        #region Copy-Konstruktor
        /// <summary>
        /// Rebuilds the shape of Obj through the normal append calls instead of copying lists: the
        /// first AppendZeile finds the table empty and creates the single first cell, each later
        /// call appends after the current last row, and AppendSpalte then grows every row by one
        /// column. Only once the grid has Obj's shape are the cells replaced by copies.
        /// </summary>
        public btTabNet(btTabNet Obj)
            : base(Obj)
        {
            // Resets the table state, so the rebuild starts from zero rows and columns whatever
            // the base copy left.
            Init();

            options.Value = Obj.Options.Value;

            // Zeilen mit Höhe und Optionen übernehmen
            for (int i = 1; i <= Obj.Zeilen; i++)
            {
                // For i = 1 the table is empty and the call only creates the first cell with the
                // source's first row height; for i = 2, Pos is clamped to 0 and the row lands at
                // index 1, so each pass adds row i - 1.
                AppendZeile((uint)i, (int)Obj.Zeilenhoehe((uint)(i - 1)), null);
                Zeilenoption((uint)(i - 1), Obj.Zeilenoption((uint)(i - 1)), null);
                if (i == 1)
                {
                    // Column 0 exists only once the first cell is created, so its width and
                    // options are copied inside the first pass.
                    Spaltenbreite(0, Obj.Spaltenbreite(0), null);
                    Spobvilorption(0, Obj.Spobvilorption(0), null);
                }
            }

            // Weitere Spalten mit Breite und Optionen übernehmen
            if (Obj.Spalten > 1)
            {
                for (int i = 1; i < Obj.Spalten; i++)
                {
                    // Pos i is clamped to the current last column, so each call adds column i at
                    // the end with width 0, which the next line overwrites.
                    AppendSpalte((uint)i, 0, null);
                    Spaltenbreite((uint)i, Obj.Spaltenbreite((uint)i), null);
                    Spobvilorption((uint)i, Obj.Spobvilorption((uint)i), null);
                }
            }

            // Zelleninhalte kopieren
            for (int s = 0; s < Obj.Spalten; s++)
            {
                // Every position now holds a fresh empty cell; each is swapped for a copy of the
                // matching source cell.
                for (int z = 0; z < Obj.Zeilen; z++)
                    ReplaceZelle((uint)z, (uint)s, new btZeileNet(Obj.Zelle(z, s)));
            }
        }
        #endregion
        #region Methoden
        /*
         * Initialisieren der Benutzen Objekteigenschaften.
         */
        public void Init()
        {
            // Called by both constructors, so table lists and counts always start empty and the
            // object is tagged as a table.
            this.Art = (uint)REPOBJ_ART.BTREP_OBJ_ART_TAB;
            zellen = new List<btZeileNet>();
            options = new btToolsNet.btStyleNet();
            z_anz = s_anz = 0;
            z_info = new btTabInfoListNet();
            s_info = new btTabInfoListNet();
        }

        /*
         * Eine Tabelle in Streamdatei schreiben
         */
        public override int Write(BinaryWriter bw, int Mode = 0) 
        {
            int iRet = 0;
            // The base object is written first; a zero result there skips the table part and is
            // returned as failure, otherwise the base result is returned after a successful table
            // write.
            if ((iRet = base.Write(bw, Mode)) != 0)
            {
                ElmevexREP_TAB TabStruct;
                TabStruct.options = options.Value;
                TabStruct.zeilen = Zeilen;
                TabStruct.spalten = Spalten;
                if (!RdWrUtil.Write_REP_TAB(bw, ref TabStruct))
                    return (0);

                // Column infos are written only during the first row, each right before its cell,
                // so a 2 x 2 table streams row0 info, col0 info, cell(0,0), col1 info, cell(0,1),
                // row1 info, cell(1,0), cell(1,1).
                bool bSetSpaltenInfo = true;
                ElmevexREP_TABINFO stTabInfo;
                for (uint i = 0; i < TabStruct.zeilen; i++)
                {
                    stTabInfo.options = Zeileninfo.Info[(int)i].Options;
                    stTabInfo.laenge = Zeileninfo.Info[(int)i].Len;
                    if (!RdWrUtil.Write_REP_TABINFO(bw, ref stTabInfo))
                        return (0);

                    for (uint s = 0; s < TabStruct.spalten; s++)
                    {
                        if (bSetSpaltenInfo)
                        {
                            stTabInfo.options = Spalteninfo.Info[(int)s].Options;
                            stTabInfo.laenge = Spalteninfo.Info[(int)s].Len;
                            if (!RdWrUtil.Write_REP_TABINFO(bw, ref stTabInfo))
                                return (0);
                        }

                        // Row i, column s in the row-major list.
                        if (zellen[(int)(i * TabStruct.spalten + s)].Write(bw, Mode) == 0)
                            return (0);
                    }
                    bSetSpaltenInfo = false;
                }
            }

            return (iRet);
        }

        /*
         * Eine Tabelle aus einer Streamdatei lesen.
         */
        public override int Read(BinaryReader br, int Mode = 0)
        {
            int iRet = 1;
            if ((iRet = base.Read(br, Mode)) != 0)
            {
                bool bSetSpaltenInfo = true;

                // The counts come straight from the header while infos and cells are appended to
                // whatever the lists already hold, so they are expected to be empty, as after
                // Init.
                ElmevexREP_TAB TabStruct = RdWrUtil.Read_REP_TAB(br);
                options = new btToolsNet.btStyleNet();
                options.Value = TabStruct.options;
                z_anz = TabStruct.zeilen;
                s_anz = TabStruct.spalten;

                for (uint r = 0; r < TabStruct.zeilen; r++)
                {
                    ElmevexREP_TABINFO stTabInfo = RdWrUtil.Read_REP_TABINFO(br);
                    z_info.AppendItem(r);
                    z_info.Len(r, stTabInfo.laenge);
                    z_info.Options(r, stTabInfo.options);

                    for (uint s = 0; s < TabStruct.spalten; s++)
                    {
                        if (bSetSpaltenInfo)
                        {
                            // Column infos appear only in the first row, interleaved with its
                            // cells, mirroring Write.
                            stTabInfo = RdWrUtil.Read_REP_TABINFO(br);
                            s_info.AppendItem(s);
                            s_info.Len(s, stTabInfo.laenge);
                            s_info.Options(s, stTabInfo.options);
                        }

                        btZeileNet zl = new btZeileNet();
                        // A failing cell read ends the read with 0; cells read so far stay in
                        // zellen.
                        if ((iRet = zl.Read(br)) == 0)
                            return iRet;

                        zellen.Add(zl);
                    }
                    bSetSpaltenInfo = false;
                }
            }
            // Returns the last cell's Read result, or the base result if the table has no cells.
            return (iRet);
        }

        public override void Dirty(bool Redraw, int Mode = 1)
        {
            // The table itself is always flagged with Mode 1; only Mode 1 also passes the flag to
            // the cells in list order, stopping at the first null entry.
            base.Dirty(Redraw, 1);
            if (Mode == 1 && zellen != null)
            {
                foreach (btZeileNet zl in zellen.AsEnumerable<btZeileNet>())
                {
                    if (zl == null)
                        break;
                    zl.Dirty(Redraw, 1);
                }
            }
        }

        public override void Draw(Graphics g)
        {
            // A null Graphics makes Draw do nothing, which lets edit methods pass a possibly null
            // display straight through.
            if (g == null)
                return;

            // The visible clip in device units is converted to the report's LoMM units using the
            // font list's calculation display before the drawing steps get it.
            btRepStdNet.zRectNet ClipRc = new btRepStdNet.zRectNet((int)g.VisibleClipBounds.Left, (int)g.VisibleClipBounds.Top,
                                                                   (int)g.VisibleClipBounds.Right, (int)g.VisibleClipBounds.Bottom);
            ClipRc = RepGlobNet.DPrecToLoMM(new btRepStdNet.zRectNet(ClipRc), RepGlobNet.GetFontList().GetCalcDisplay(g));

            // Jetzt kommt der Graph
            DrawTab(g, ClipRc);
        }

        private void DrawTab(Graphics g, btRepStdNet.zRectNet Clip)
        {
            // Layout runs before any painting, so sizes and positions are current even when
            // painting is skipped.
            ReOrgTab(g);

            // In calculation-only mode the table is laid out but nothing is painted.
            if (RepGlobNet.GetFontList().IsCalcOnly())
                return;

            // A zero result from the base area drawing ends drawing before content and border.
            if (DrawBereich(g, Clip) == 0)  
                return;

            BeginClipInhalt(g);
            DrawArea(Inhalt, ref Clip);

            // Liste verkehrt herum abarbeiten, da die letzten Elemente zuerst gezeichnet werden
            foreach (btZeileNet zl in zellen.AsEnumerable<btZeileNet>().Reverse())
            {
                zl.DrawZeile(g, Clip);
            }
            EndClipInhalt(g);
            DrawBorder(g);	// Rand zeichnen
        }

        /*
         * Neuordnung der Tabelle
         */
        public void ReOrgTab(Graphics g)
        {
            // Runs only with a Graphics and while the table is dirty; otherwise the positions from
            // the last layout stay.
            if (g == null || !IsDirty())
                return;

            // A table without row infos is not laid out at all, and the base layout is not rerun
            // either.
            if (z_info.Info != null && z_info.Info.Count > 0)
            {
                btZeileNet zl;
                // Start walks the grid from the content's top-left: x advances by each column
                // width, y by each row height.
                btRepStdNet.zPointNet Start = ILinksOben();
                int s = 0, zi = 0;			// Zähler

                btTabInfoNet zinf=null , sinf=null;
                btRepStdNet.zPointNet newPt = new btRepStdNet.zPointNet();

                // Three enumerators run side by side: cells advance across the whole table, row
                // infos once per row, and column infos restart at each row via Reset.
                IEnumerator<btZeileNet> ez = zellen.AsEnumerable<btZeileNet>().GetEnumerator();
                IEnumerator<btTabInfoNet> ezinf = z_info.Info.AsEnumerable<btTabInfoNet>().GetEnumerator();
                IEnumerator<btTabInfoNet> esinf = s_info.Info.AsEnumerable<btTabInfoNet>().GetEnumerator();

                for (; zi < z_info.Info.Count; zi++)
                {
                    // OB is the baseline given to every cell of the row as Referenz; FitHeight
                    // sets it to the tallest cell's own baseline.
                    uint OB = 0; // OwnBase
                    if (ezinf.MoveNext())
                        zinf = ezinf.Current;
                    else
                        zinf=null;
                    esinf.Reset();

                    if (zinf != null && (zinf.Options & TT_FITTOCELL) != 0)
                    {
                        zinf.Len = FitHeight(zi, ref OB, g);
                    }
                    newPt.y = (int)zinf.Len;

                    // Without a fitted baseline three quarters of the row height is used, e.g.
                    // height 80 gives 80 - 80 / 4 = 60.
                    if (OB == 0)
                        OB = (uint)(newPt.y - newPt.y / 4);

                    for (; s < s_info.Info.Count; s++)
                    {
                        if(esinf.MoveNext())
                            sinf=esinf.Current;
                        else
                            sinf=null;

                        if (sinf != null && (sinf.Options & TT_FITTOCELL) != 0)
                        {
                            sinf.Len = FitWidth(s, g);
                        }
                        newPt.x = (int)sinf.Len;

                        if (ez.MoveNext())
                        {
                            zl = ez.Current;
                            if (zl != null)
                            {
                                // Only non-null cells get baseline, size and position, and Start.x
                                // advances only past them.
                                zl.Referenz = (int)OB;
                                // Resize and Move are called only when size or position differ
                                // from the computed grid slot.
                                if (zl.Height() != newPt.y || zl.Width() != newPt.x)
                                    zl.Resize(new btRepStdNet.zDimensionNet(newPt.x, newPt.y), null);

                                if (zl.BLinksOben() != Start)
                                    zl.Move(Start, (uint)REP_MOVE.NEWPOS);

                                zl.ReOrgObj(g);		// Neu ordnen erzwingen

                                Start.x += newPt.x;
                            }
                        }
                    }
                    // Back to column 0 at the left edge, one row height lower.
                    s = 0;
                    Start.x = ILinksOben().x;
                    Start.y += newPt.y;
                }
                // Total lengths are recomputed after all fits so FitToRealSize sees the new sums.
                z_info.ReCalcTabLen();
                s_info.ReCalcTabLen();
                FitToRealSize();
                // The base layout runs last, after the content size has been set.
                base.ReOrgObj(g);
            }
        }

        public override void ReOrgObj(Graphics g)
        {
            // Routes generic layout requests into the table layout; ReOrgTab calls base.ReOrgObj,
            // not this override, so there is no recursion.
            ReOrgTab(g);
        }

        private void FitToRealSize()
        {
            // A table without rows keeps its size; otherwise each set fit flag replaces that
            // dimension with the summed lengths, and SetInhalt runs only on a real change.
            if (z_anz == 0)
                return;

            btRepStdNet.zDimensionNet newSize = ISize();

            if (this.Options.Is(TT_V_FITTOTAB) && z_info != null)
            {
                newSize.height = (int)z_info.Laenge;
            }

            if (this.Options.Is(TT_H_FITTOTAB) && s_info != null)
            {
                newSize.width = (int)s_info.Laenge;
            }

            if (newSize != ISize())
                this.SetInhalt(newSize, null);
        }

        /*
         * Ermittelt die neue Breite einer bestimmten Spalte.
         * Es wird versucht alle Zeilen passend zu machen
         */
        private uint FitWidth(int SNr, Graphics g)
        {
            // Non-selected cells (TB_SELECT not set) decide the width, the widest one wins;
            // selected cells count only while no non-selected width has been found, as a fallback.
            // Widths 120 (selected), 90, 100 give 100; if every cell is selected, the widest
            // selected one is used.
            uint SelectSize = 0;		// Breite des zuletzt gewählten Eintrages
            uint MaxSize = 0;			// Größte bisher ermittelte Breite
            uint hSize;

            // A column out of range yields 0.
            if (SNr >= s_anz)
                return (MaxSize);

            // Index SNr + z * s_anz walks down column SNr one row at a time.
            for (uint z = 0; z < z_anz; z++)
            {
                if (zellen[(int)(SNr + z * s_anz)] != null)
                {
                    // Each cell is laid out first so its FitWidth reflects the current content.
                    zellen[(int)(SNr + z * s_anz)].ReOrgLine(g);
                    hSize = zellen[(int)(SNr + z * s_anz)].FitWidth();
                    if (!zellen[(int)(SNr + z * s_anz)].Options.Is(TB_SELECT))
                    {
                        if (hSize > MaxSize)
                        {
                            MaxSize = hSize;
                        }
                    }
                    else
                        if (MaxSize == 0 && hSize > SelectSize)
                            SelectSize = hSize;		// Auf jeden Fall etwas zu bieten haben!
                }
            }
            if (MaxSize == 0)
                return (SelectSize);
            return (MaxSize);
        }
        /*
         * Ermittelt die neue Höhe einer bestimmten Zeile.
         * Ziel ist es alle Zeilenobjekte auf eine gemeinsame Linie zu bringen.
         * Das geht bei unterschiedlichen Fonts nur annäherungsweise.
         */
        private uint FitHeight(int ZNr, ref uint Base, Graphics g)
        {
            // Returns the largest FitHeight among the row's cells and sets Base to the OwnBaseLine
            // of the cell that gave it; if no cell reports more than 0, Base is left as passed in
            // and ReOrgTab falls back to its default baseline.
            uint MaxSize = 0;
            btZeileNet zl;

            // A row whose first index lies past the list yields 0.
            if (ZNr * s_anz >= zellen.Count)
                return (MaxSize);

            for (int s = 0; s < s_anz; s++)
            {
                if ((zl = zellen[(int)(ZNr * s_anz) + s]) != null)
                {
                    zl.ReOrgLine(g);
                    uint hSize;
                    if ((hSize = zl.FitHeight()) > MaxSize)
                    {
                        MaxSize = hSize;
                        Base = (uint)zl.OwnBaseLine();
                    }
                }
            }
            return (MaxSize);
        }

        #region Redefine with g=null to avoid ambiguity
		/// <summary>
		/// Each Resize overload acts only on a real change: base resize without Graphics, then
		/// every cell is flagged with Redraw true and Mode 0, then a single Draw, which does
		/// nothing for a null g.
		/// </summary>
		public override void Resize(btRepStdNet.zRectNet Area, Graphics g=null)
		{
			if(Area!=Bereich)
			{
				base.Resize(Area, null);
				foreach(btZeileNet zl in zellen)
				    zl.Dirty(true, 0);		// Weitergabe an alle Zeilen
				Draw(g);
			}
		}

        /// <summary>
        /// Relative resize by a point offset; an offset of (0,0) does nothing.
        /// </summary>
        public override void Resize(btRepStdNet.zPointNet Pt, Graphics g=null)
		{
			if(Pt.x!=0 || Pt.y!=0)
			{
				base.Resize(Pt, null);
				foreach(btZeileNet zl in zellen)
				    zl.Dirty(true, 0);		// Weitergabe an jeden Inhalt
				Draw(g);
			}
		}

		/// <summary>
		/// Resize to a new dimension; the current Size() does nothing.
		/// </summary>
		public override void Resize(btRepStdNet.zDimensionNet Dim, Graphics g=null)
		{
			if(Dim!=Size())
			{
				base.Resize(Dim, null);
				foreach(btZeileNet zl in zellen)
				    zl.Dirty(true, 0);		// Weitergabe an jeden Inhalt
				Draw(g);
			}
		}

		/// <summary>
		/// Resize by a delta; DX and DY both 0 does nothing.
		/// </summary>
		public override void Resize(int DX, int DY, Graphics g=null)
		{
			if(DX!=0 || DY!=0)
			{
				base.Resize(DX, DY, null);
				foreach(btZeileNet zl in zellen)
				    zl.Dirty(true, 0);		// Weitergabe an jeden Inhalt
				Draw(g);
			}
		}
		#endregion

		public override void Move(btRepStdNet.zPointNet Pt, uint Mode, Graphics g=null)
		{
			btRepStdNet.zPointNet OldPt=BLinksOben();	// extern vorgegeben, intern benutzt
			// Nothing moves for NEWPOS to the current point or for a relative move by (0,0).
			if((Mode==(uint)REP_MOVE.NEWPOS && Pt==OldPt) ||
				(Mode!=(uint)REP_MOVE.NEWPOS && Pt.x==0 && Pt.y==0))
				return;
			base.Move(Pt, Mode, null);

			// The applied offset is read back from the new position, so absolute and relative
			// moves pass the same delta to the cells: old (100,200) and NEWPOS (150,180) give
			// (50,-20).
			btRepStdNet.zPointNet ToMove=BLinksOben();
			ToMove.x-=OldPt.x;	// Differenz indirekt berechnen
			ToMove.y-=OldPt.y;

			// Cells are moved relatively so they keep their place inside the table.
			if(Zellen.Count>0)
			    foreach(btZeileNet zl in zellen)
					zl.Move(ToMove, (uint)REP_MOVE.REL);

			Draw(g);
		}

		/*
		 * Zugriff auf das angeforderte Zeilenobjekt
		 */
		public btZeileNet Zelle(int i, int s)
		{
			// An out-of-range row or column yields null.
			if (i >= z_anz || s >= s_anz)
				return null;
			return zellen[i * (int)s_anz + s];
		}

        /*
         * Löschen einer oder mehrerer Zeilen dieser Tabelle
         */
        public void DeleteZeile(uint Pos, uint Anzahl = 1, Graphics dsp = null)
        {
            // Pos past the last row does nothing.
            if (Pos >= z_anz)
                return;

            // i stays at Pos * s_anz because after a row is removed the next one slides into its
            // place; the loop ends when Anzahl is used up, no rows remain, or i reaches the list
            // end, e.g. 3 rows, Pos 1, Anzahl 5 removes rows 1 and 2 only.
            for (uint i = Pos * s_anz; Anzahl > 0 && i < (uint)zellen.Count; Anzahl--)
            {
                z_info.DeleteItem(Pos);
                zellen.RemoveRange((int)i, (int)s_anz);
                if (z_anz == 1)
                    s_info.DeleteItem();
                if ((z_anz = z_info.Count()) == 0)
                    break;
            }
            // Column count is taken from s_info afterwards, so it follows the column info removed
            // along with the last row.
            s_anz = s_info.Count();
            // Mode 0 flags only the table; the Draw that follows relays it out, and does nothing
            // without a display.
            this.Dirty(true, 0);
            Draw(dsp);
        }

        /*
         * Löschen einer oder mehrerer Spalten dieser Tabelle. 
         */
        public void DeleteSpalte(uint Pos, uint Anzahl = 1, Graphics dsp = null)
        {
            if (Pos >= s_anz)
                return;

            // Later columns slide into Pos, so repeated passes delete consecutive columns until
            // Anzahl is used up or Pos reaches the column count.
            while (Anzahl > 0 && Pos < s_anz)
            {
                s_info.DeleteItem(Pos);
                for (int z = 0; z < z_anz; z++)
                    zellen.RemoveAt((int)(z * s_anz + Pos - z));
                if (s_anz == 1)
                    z_info.DeleteItem();
                Anzahl--;
                if ((s_anz = s_info.Count()) == 0)
                    break;
            }
            // Row count re-read from z_info, which lost its entry if the last column went.
            z_anz = z_info.Count();
            this.Dirty(true, 0);
            Draw(dsp);
        }

        /*
         * Abfrage der aktuellen Spaltenbreite
         */
        public uint Spaltenbreite(uint Pos)
        {
            // Reads the width from s_info without a range check here.
            return s_info.Len(Pos);
        }

        /*
        * Änderung der aktuellen Spaltenbreite
        */
        public void Spaltenbreite(uint Pos, uint Breite, Graphics dsp = null)
        {
            // An out-of-range column is ignored; only the info width changes here, and the cells
            // take it at the next ReOrgTab; a null display skips Draw.
            if (Pos >= s_anz)
                return;

            s_info.Len(Pos, Breite);
            Dirty(true, 0);
            if (dsp != null)
                Draw(dsp);
        }

        #region Interface
        /*
        * Erzeugen einer einfachen Tabelle.
        */
        public override btBereichNet Clone()
        {
            // Deep copy through the copy constructor, including copies of every cell.
            return new btTabNet(this);
        }

        public void ReplaceZelle(uint Zeile, uint Spalte, btZeileNet Obj)
        {
            // Out-of-range positions are ignored; Dirty with the default Mode 1 also flags every
            // cell.
            if (Zeile < z_anz && Spalte < s_anz)
            {
                zellen[(int)(Zeile * s_anz + Spalte)] = Obj;
                this.Dirty(true);
            }
        }

        public void AppendZeile(uint Pos, int Hoehe, Graphics dsp)
        {
            // Pos past the end is clamped to the last row; the new row goes after Pos.
            if (Pos >= z_anz)
                Pos = z_anz - 1;

            // Erste Zeilenzelle oder erste Spalte anlegen falls erforderlich.
            if (this.CreateFirstCell(Hoehe, -1, dsp) == 0)
            {
                // When CreateFirstCell builds the first cell, the call ends there without adding a
                // row; otherwise RemCell is the index of row Pos's last cell, e.g. 3 columns and
                // Pos 1 give 5, and a list too short for it stops the insert.
                uint RemCell = Pos * s_anz + s_anz - 1;
                if (RemCell >= (uint)zellen.Count)
                    return;

                // Dieser Punkt wird als Ausgangslage verwendet
                btZeileNet lzl = zellen[(int)(Pos * s_anz + s_anz) - 1];
                // Position of row Pos's last cell, advanced by each column width as the new cells
                // are made.
                btRepStdNet.zPointNet Start = lzl.BLinksOben();	// linker untere Punkt jeweils.

                // Die übergebende Höhe ist der ganzen Tabelle gemeint, nicht den einzelnen Zellen!
                if (Hoehe < 0)
                    Hoehe = 80;
                // Every new cell is inserted at the same index just past row Pos, so it lands in
                // front of the ones inserted before it; widths come from s_info by column.
                for (int s = 0; s < s_anz; s++)
                {
                    if ((lzl = new btZeileNet(Start, (int)Spaltenbreite((uint)s), Hoehe, 1)) != null)
                    {
                        // Automatischer Umbruch?
                        lzl.Style.Set((uint)REP_FSTYLE.WORDWRAP);
                        if (Style.Is((uint)REP_FSTYLE.AUTOSIZE))
                            lzl.Style.Set((uint)REP_FSTYLE.AUTOSIZE);

                        // beim Einfügen zwei Leerzeichen als Stringende ergänzen
                        lzl.AppendWort(0, "", RepGlobNet.GetStdFont(), 0, true, dsp);
                        zellen.Insert((int)(Pos * s_anz + s_anz), lzl);	// die empty zeile an der nachfolge einfügen
                    }

                    Start.x += (int)Spaltenbreite((uint)s);
                }
                // The info added for Pos is then addressed at Pos + 1 and gets the last created
                // cell's height.
                z_info.AppendItem(Pos);				                    // Info einfügen
                z_info.Len(Pos + 1, (uint)lzl.Height());
                z_anz = z_info.Count();			                        // In Abhängigkeit zur Anzahl der Zeilenelemente einstellen
                Dirty(true, 0);

                Draw(dsp);
            }
        }

        /*
        * Erstellt eine neue Zelle, falls noch überhaupt gar nichts angelegt ist
        * Einfügen wird durch eine entsprechende Option gesteuert.
        */
        public int CreateFirstCell(int Hoehe, int Breite, Graphics dsp)
        {
            // Returns 1 when it created the first cell and 0 when the table already has rows or
            // columns, which callers read as the signal to go on with a normal insert.
            int iRv = 0;

            if (z_anz == 0 && s_anz == 0)
            {
                // Negative input falls back to height 80 and width 300; 0 is kept as is.
                if (Hoehe < 0)
                    Hoehe = 80;
                if (Breite < 0)
                    Breite = 300;

                btZeileNet lzl;
                if ((lzl = new btZeileNet(ILinksOben(), Breite, Hoehe, 1)) != null)
                {
                    // Automatischer Umbruch?
                    lzl.Style.Set((uint)REP_FSTYLE.WORDWRAP);
                    if (Style.Is((uint)REP_FSTYLE.AUTOSIZE))
                        lzl.Style.Set((uint)REP_FSTYLE.AUTOSIZE);

                    // beim Einfügen zwei Leerzeichen als Stringende ergänzen
                    lzl.AppendWort(0, "", RepGlobNet.GetStdFont(), 0, true, dsp);
                    zellen.Add(lzl);			// Gleich beim ersten Append nur hinzufügen
                    // The single cell starts both info lists: row 0 takes the cell's height,
                    // column 0 its width.
                    z_info.AppendItem();			// Erste Zeileninfo dazu
                    z_info.Len(0, (uint)lzl.Height());
                    s_info.AppendItem();
                    s_info.Len(0, (uint)lzl.Width());
                    z_anz = s_anz = 1;
                    iRv++;
                }
            }
            return (iRv);
        }

        /// <summary>
        /// Option bits such as TT_FITTOCELL take effect at the next ReOrgTab; Mode 1 also flags
        /// every cell.
        /// </summary>
        public void Zeilenoption(uint Pos, uint Option, Graphics dsp = null)
        {
            z_info.Options(Pos, Option);
            Dirty(true, 1);
            Draw(dsp);
        }

        public uint Zeilenoption(uint Pos)
        {
            return z_info.Options(Pos);
        }

        /// <summary>
        /// Column counterpart of Zeilenoption, stored in s_info.
        /// </summary>
        public void Spobvilorption(uint Pos, uint Option, Graphics dsp = null)
        {
            s_info.Options(Pos, Option);
            Dirty(true, 1);
            Draw(dsp);
        }

        public uint Spobvilorption(uint Pos)
        {
            return s_info.Options(Pos);
        }

        /// <summary>
        /// Stored row height from z_info, as last set or fitted.
        /// </summary>
        public uint Zeilenhoehe(uint Pos)
        {
            return z_info.Len(Pos);
        }

        public void AppendSpalte(uint Pos, int Breite, Graphics dsp)
        {
            // Pos past the end is clamped to the last column; the new column goes after Pos.
            if (Pos >= s_anz)
                Pos = s_anz - 1;

            // Erste Zeilenzelle oder erste Spalte anlegen falls erforderlich.
            if (this.CreateFirstCell(-1, Breite, dsp) == 0)
            {
                btZeileNet lzl;
                // All new cells start at the content's top-left; ReOrgTab places them later.
                btRepStdNet.zPointNet Start = ILinksOben();

                // Die übergebende Breite ist der ganzen Tabelle gemeint, nicht den einzelnen Zellen!
                if (Breite < 0)
                    Breite = 300;

                // Zeilenweises Verarbeiten
                for (int z = 0; z < z_anz; z++)
                {
                    // Each earlier insert shifts later rows right by one, so row z's slot is moved
                    // on by z; with 3 columns and Pos 1, row 1 inserts at index 6.
                    if (z * s_anz + Pos + 1 + z <= zellen.Count)
                    {
                        // Each new cell takes its row's stored height and the given width.
                        if ((lzl = new btZeileNet(Start, Breite, (int)Zeilenhoehe((uint)z), 1)) != null)
                        {
                            // Automatischer Umbruch?
                            lzl.Style.Set((uint)REP_FSTYLE.WORDWRAP);
                            if (Style.Is((uint)REP_FSTYLE.AUTOSIZE))
                                lzl.Style.Set((uint)REP_FSTYLE.AUTOSIZE);

                            // beim Einfügen zwei Leerzeichen als Stringende ergänzen
                            lzl.AppendWort(0, "", RepGlobNet.GetStdFont(), 0, true, dsp);
                            zellen.Insert((int)(z * s_anz + Pos + 1 + z), lzl);	// die empty zeile an der nachfolge einfügen
                        }
                    }
                }

                // The new column info is addressed at Pos + 1 and gets Breite, so a width of 0
                // stays 0 until set.
                s_info.AppendItem(Pos);				            // Info einfügen
                s_info.Len(Pos + 1, (uint)Breite);
                s_anz = s_info.Count();			                // In Abhängigkeit zur Anzahl der Zeilenelemente einstellen
                Dirty(true, 0);
            }
            // Draw runs on both paths, while AppendZeile draws only after a normal insert.
            Draw(dsp);
        }

        /// <summary>
        /// Cells are updated with a null Graphics so none draws on its own; the table is then
        /// flagged once and drawn once.
        /// </summary>
        public override void Var_Text(uint ID, string Name, string Var, bool RemVar = false, Graphics g = null)
        {
            foreach (btZeileNet zl in zellen)
                zl.Var_Text(ID, Name, Var, RemVar, null);
            this.Dirty(true, 0);
            Draw(g);
        }

        /// <summary>
        /// Same pattern as Var_Text, for integer values.
        /// </summary>
        public override void Var_Int(uint ID, string Name, int Var, bool ShowP = true, Graphics g = null)
        {
            foreach (btZeileNet zl in zellen)
                zl.Var_Int(ID, Name, Var, ShowP, null);
            this.Dirty(true, 0);
            Draw(g);
        }

        /// <summary>
        /// Same pattern as Var_Text, for real values with Nachk decimals.
        /// </summary>
        public override void Var_Real(uint ID, string Name, double Var, int Nachk = 2, bool ShowP = false, Graphics g = null)
        {
            foreach (btZeileNet zl in zellen)
                zl.Var_Real(ID, Name, Var, Nachk, ShowP, null);
            this.Dirty(true, 0);
            Draw(g);
        }

        /// <summary>
        /// Same pattern as Var_Text, for check values.
        /// </summary>
        public override void Var_Check(uint ID, string Name, bool JaNein, Graphics g = null)
        {
            foreach (btZeileNet zl in zellen)
                zl.Var_Check(ID, Name, JaNein, null);
            this.Dirty(true, 0);
            Draw(g);
        }

        /// <summary>
        /// The table itself is checked first; with Deep the cells are searched in list order and
        /// the first hit is returned.
        /// </summary>
        public override btBereichNet Obj(uint ID, string Name, bool Deep = false)
        {
            if (VarEqual(ID, Name))
                return this;

            if (Deep)
            {
                btBereichNet pl;
                foreach (btZeileNet zl in zellen)
                {
                    if ((pl = zl.Obj(ID, Name, Deep)) != null)
                        return pl;
                }
            }
            return null;
        }

        /// <summary>
        /// Unlike the Var_ methods, dsp is passed on to every cell before the table is flagged and
        /// redrawn.
        /// </summary>
        public override void SetFldWidth(uint ID, string Name, int width, Graphics dsp = null)
        {
            foreach (btZeileNet zl in zellen)
                zl.SetFldWidth(ID, Name, width, dsp);

            this.Dirty(true, 0);
            Draw(dsp);
        }

        /// <summary>
        /// Forwarded to every cell without flagging or redrawing; SetQuickinfo below works the same
        /// way.
        /// </summary>
        public override void SetFldName(uint ID, string Name, string NewFldName)
        {
            foreach (btZeileNet zl in zellen)
                zl.SetFldName(ID, Name, NewFldName);
        }

        public override void SetQuickinfo(uint ID, string Name, string Info)
        {
            foreach (btZeileNet zl in zellen)
                zl.SetQuickinfo(ID, Name, Info);
        }

        #endregion
        #endregion
    }
}
