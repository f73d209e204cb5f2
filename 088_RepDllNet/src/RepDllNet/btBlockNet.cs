/*
 * Keeps a block as an ordered list of btZeileNet lines inside a btBereichNet area, and drives how
 * those lines are stored, laid out and painted. Write and Read first handle the base area, then a
 * REP_BLOCK header holding the option bits and the line count, then each line in list order. Draw
 * converts the visible clip with DPrecToLoMM and calls DrawBlock, whose ReOrgBlock restacks the
 * lines before anything is painted. Resizing, moving, adding or removing lines, and filling
 * variables all mark lines or the block dirty and then call Draw, so layout is redone only when a
 * Graphics is passed.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RepDllNet
{
    public class btBlockNet : btBereichNet
    {
        /// <summary>
        /// Each value is 512 plus one of the bits 1, 2, 4 or 8; STANDARD and LEFT are the same
        /// value.
        /// </summary>
        public const UInt32 TZB_STANDARD = 513;
        public const UInt32 TZB_LEFT = 513;
        public const UInt32 TZB_RIGHT = 514;
        public const UInt32 TZB_CENTER = 516;
        public const UInt32 TZB_BLOCK = 520;

        /// <summary>
        /// Bit flags read by ReOrgBlock: 256 makes the content width follow the widest line, and
        /// 512 makes the content height follow the summed line heights. AppendZeile passes the low
        /// four bits to new lines as alignment.
        /// </summary>
        private btToolsNet.btStyleNet options;
        public btToolsNet.btStyleNet Options
        {
            get { return options; }
            set { options = value; }
        }

        /// <summary>
        /// Lines in top-to-bottom order, and ReOrgBlock stacks them in this order. Count,
        /// FirstZeile and Dirty accept a null list; the other members expect one.
        /// </summary>
        protected List<btZeileNet> zeilen;
        public List<btZeileNet> Zeilen
        {
            get { return zeilen; }
            set { zeilen = value; }
        }

        public btBlockNet()
        {
            Art = 4;
            zeilen = new List<btZeileNet>();
            options = new btToolsNet.btStyleNet();
            // 5153 has neither bit 256 nor bit 512 set, so the content size stays fixed until the
            // options change; its low four bits are 1.
            options.Value = 5153;
        }

        /// <summary>
        /// Copies the base area and option bits, then deep-copies every line through the btZeileNet
        /// copy constructor. Inserting at index i appends, because the list grows in the same
        /// order.
        /// </summary>
        public btBlockNet(btBlockNet Obj)
            : base(Obj)
        {
            Art = 4;
            zeilen = new List<btZeileNet>();
            options = new btToolsNet.btStyleNet();
            options.Value = Obj.Options.Value;
            for (Int32 i = 0; i < Obj.Count(); i++)
            {
                btZeileNet ZO = new btZeileNet(Obj.Zeile(i));
                AppendObj((UInt32)i, ZO);
            }
        }

        /// <summary>
        /// Nothing block-specific is written if the base fails. Read uses the header's line count
        /// to know how many lines follow, so the lines are written right after it. A failing line
        /// aborts with SC_FAILURE and leaves the stream partly written. On success the base result
        /// is returned.
        /// </summary>
        public override Int32 Write(System.IO.BinaryWriter bw, Int32 Mode = 0)
        {
            Int32 res = 0;
            if ((res = base.Write(bw, Mode)) != (Int32)btToolsNet.StatusCode.SC_FAILURE)
            {
                PeldeMex.ElmevexREP_BLOCK RB;
                RB.options = options.Value;
                RB.zeilen = (UInt32)zeilen.Count;
                PeldeMex.RdWrUtil.Write_REP_BLOCK(bw, ref RB);
                for (Int32 w = 0; w < (Int32)RB.zeilen; w++)
                {
                    if (zeilen[w].Write(bw, Mode) == (Int32)btToolsNet.StatusCode.SC_FAILURE)
                    {
                        return (Int32)btToolsNet.StatusCode.SC_FAILURE;
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// Mirrors Write: base, then header, then RB.zeilen lines. Lines are added to the existing
        /// list without clearing it, so reading into a block that already has lines keeps those in
        /// front. If a line fails, the lines read so far stay in the list and the failure is
        /// returned. With zero lines the base result is returned.
        /// </summary>
        public override Int32 Read(System.IO.BinaryReader br, Int32 Mode = 0)
        {
            Int32 res = (Int32)btToolsNet.StatusCode.SC_SUCCESS;
            if ((res = base.Read(br, Mode)) != (Int32)btToolsNet.StatusCode.SC_FAILURE)
            {
                PeldeMex.ElmevexREP_BLOCK RB = PeldeMex.RdWrUtil.Read_REP_BLOCK(br);
                options = new btToolsNet.btStyleNet();
                options.Value = RB.options;
                for (UInt32 w = 0; w < RB.zeilen; w++)
                {
                    btZeileNet ZN = new btZeileNet();
                    if ((res = ZN.Read(br)) == (Int32)btToolsNet.StatusCode.SC_FAILURE)
                    {
                        return res;
                    }
                    zeilen.Add(ZN);
                }
            }
            return res;
        }

        /// <summary>
        /// A null Graphics makes this a no-op, so mutators called without a Graphics change
        /// geometry without relayout or painting. The visible clip is taken in device units and
        /// converted with the font list's display calculation before DrawBlock uses it.
        /// </summary>
        public override void Draw(System.Drawing.Graphics g)
        {
            if (g == null)
            {
                return;
            }
            btRepStdNet.zRectNet Clip = new btRepStdNet.zRectNet((Int32)g.VisibleClipBounds.Left, (Int32)g.VisibleClipBounds.Top,
                               (Int32)g.VisibleClipBounds.Right, (Int32)g.VisibleClipBounds.Bottom);
            Clip = RepGlobNet.DPrecToLoMM(new btRepStdNet.zRectNet(Clip), RepGlobNet.GetFontList().GetCalcDisplay(g));
            DrawBlock(g, Clip);
        }

        private void DrawBlock(System.Drawing.Graphics g, btRepStdNet.zRectNet Clip)
        {
            // Layout always runs before painting. In calc-only mode the method stops after layout,
            // so sizes are updated without drawing.
            ReOrgBlock(g);
            if (RepGlobNet.GetFontList().IsCalcOnly())
            {
                return;
            }
            // If DrawArea returns false for the outer area, nothing of the block is painted.
            if (!DrawArea(Bereich, ref Clip))
            {
                return;
            }
            DrawBereich(g, Clip);
            BeginClipInhalt(g);
            DrawArea(Inhalt, ref Clip);
            // Lines are drawn from last to first, between BeginClipInhalt and EndClipInhalt, and
            // the border is drawn after them, on top.
            foreach (btZeileNet ZO in zeilen.AsEnumerable().Reverse())
            {
                ZO.DrawZeile(g, Clip);
            }
            EndClipInhalt(g);
            DrawBorder(g);
        }

        /// <summary>
        /// Works in two passes. The first pass relays dirty lines and, depending on option bits 256
        /// and 512, gathers the widest line and the sum of line heights; a null entry ends it
        /// early. The second pass runs only when a line was relaid or the content size changed. It
        /// stacks the lines from the content's top-left and resizes each one by the difference to
        /// the content width.
        /// </summary>
        public void ReOrgBlock(System.Drawing.Graphics g)
        {
            if (g == null || !IsDirty())
            {
                return;
            }
            bool dirty = false;
            Int32 m;
            btRepStdNet.zDimensionNet Dim = new btRepStdNet.zDimensionNet(0, 0);
            foreach (btZeileNet ZO in zeilen.AsEnumerable())
            {
                if (ZO == null)
                {
                    break;
                }
                if (ZO.IsDirty())
                {
                    ZO.ReOrgLine(g);
                    dirty = true;
                }
                if (Options.Is(256u))
                {
                    if ((m = (Int32)ZO.FitWidth()) > Dim.width)
                    {
                        Dim.width = m;
                    }
                }
                if (Options.Is(512u))
                {
                    Dim.height += (Int32)ZO.FitHeight();
                }
            }
            // Only dimensions whose bit is set are taken from the lines; the other is copied from
            // the current content. Example: only 512 set, line heights 40 and 60, content 300 by
            // 80. Dim starts as 0 by 100, its width is copied, and SetInhalt gets 300 by 100. With
            // neither bit set, Dim stays 0 by 0 and nothing changes.
            if (Dim != Inhalt.size())
            {
                if (Options.Is(512u)
                    || Options.Is(256u))
                {
                    if (!Options.Is(512u))
                    {
                        Dim.height = Inhalt.height;
                    }
                    if (!Options.Is(256u))
                    {
                        Dim.width = Inhalt.width;
                    }
                    SetInhalt(Dim);
                    dirty = true;
                }
            }
            if (dirty)
            {
                btRepStdNet.zPointNet PO = ILinksOben();
                Int32 diff;
                foreach (btZeileNet ZO in zeilen.AsEnumerable())
                {
                    if (ZO == null)
                    {
                        break;
                    }
                    // Mode 1 places the line at PO as a target point; Move in this class treats
                    // mode 1 as absolute and other modes as an offset. Example: content width 300
                    // and a line of width 280 give Resize(20, 0), and PO then moves down by that
                    // line's height.
                    ZO.Move(PO, 1u);
                    if ((diff = Inhalt.width - ZO.Width()) != 0)
                    {
                        ZO.Resize(diff, 0);
                    }
                    PO.y += ZO.Height();
                }
            }
            base.ReOrgObj(g);
        }

        /// <summary>
        /// Routes base-level reorganisation through ReOrgBlock, so the lines are laid out too.
        /// </summary>
        public override void ReOrgObj(System.Drawing.Graphics g)
        {
            ReOrgBlock(g);
        }

        /// <summary>
        /// Mode 1, the default, also marks every line dirty. Mode 0 marks only the block; the
        /// mutators use it after marking the affected lines themselves.
        /// </summary>
        public override void Dirty(bool Redraw, Int32 Mode = 1)
        {
            base.Dirty(Redraw);
            if (Mode == 1 && zeilen != null)
            {
                foreach (btZeileNet ZO in zeilen.AsEnumerable())
                {
                    if (ZO == null)
                    {
                        break;
                    }
                    ZO.Dirty(Redraw);
                }
            }
        }

        /// <summary>
        /// An unchanged area does nothing. Each line is marked dirty with mode 0 so that
        /// ReOrgBlock, reached through Draw, relays and restacks them. With a null g this layout
        /// waits for a later Draw.
        /// </summary>
        public override void Resize(btRepStdNet.zRectNet Area, System.Drawing.Graphics g = null)
        {
            if (Area != Bereich)
            {
                base.Resize(Area);
                foreach (btZeileNet ZO in zeilen)
                {
                    ZO.Dirty(true, 0);
                }
                Draw(g);
            }
        }

        /// <summary>
        /// Same pattern as the other overloads, with a zero offset treated as no change.
        /// </summary>
        public override void Resize(btRepStdNet.zPointNet Pt, System.Drawing.Graphics g = null)
        {
            if (Pt.x != 0 || Pt.y != 0)
            {
                base.Resize(Pt);
                foreach (btZeileNet ZO in zeilen)
                {
                    ZO.Dirty(true, 0);
                }
                Draw(g);
            }
        }

        /// <summary>
        /// Skipped when the requested size equals the current one.
        /// </summary>
        public override void Resize(btRepStdNet.zDimensionNet Dim, System.Drawing.Graphics g = null)
        {
            if (Dim != Size())
            {
                base.Resize(Dim);
                foreach (btZeileNet ZO in zeilen)
                {
                    ZO.Dirty(true, 0);
                }
                Draw(g);
            }
        }

        public override void Resize(Int32 DX, Int32 DY, System.Drawing.Graphics g = null)
        {
            if (DX != 0 || DY != 0)
            {
                base.Resize(DX, DY);
                foreach (btZeileNet ZO in zeilen)
                {
                    ZO.Dirty(true, 0);
                }
                Draw(g);
            }
        }

        /// <summary>
        /// Mode 1 means Pt is the new top-left; any other mode means Pt is an offset. Either way
        /// the lines get the actual displacement as a mode 0 offset, measured from BLinksOben
        /// before and after the base move. Example: top-left (100, 200) and Move((150, 180), 1)
        /// move every line by (50, -20).
        /// </summary>
        public override void Move(btRepStdNet.zPointNet Pt, UInt32 Mode, System.Drawing.Graphics g = null)
        {
            btRepStdNet.zPointNet POO = BLinksOben();
            if (Mode == 1u ? Pt == POO : (Pt.x == 0 && Pt.y == 0))
            {
                return;
            }
            base.Move(Pt, Mode);
            btRepStdNet.zPointNet PO = BLinksOben();
            PO.x -= POO.x;
            PO.y -= POO.y;
            if (zeilen.Count > 0)
            {
                foreach (btZeileNet ZO in zeilen)
                {
                    ZO.Move(PO, 0u);
                }
            }
            Draw(g);
        }

        public Int32 Count()
        {
            if (zeilen == null)
            {
                return 0;
            }
            return zeilen.Count;
        }

        /// <summary>
        /// Returns null past the end; a negative index throws from the List indexer.
        /// </summary>
        public btZeileNet Zeile(Int32 ind)
        {
            if (ind >= zeilen.Count)
            {
                return null;
            }
            return zeilen[ind];
        }

        /// <summary>
        /// Number of words in line i, or 0 when the list, the index or the line is missing.
        /// </summary>
        public Int32 Count(Int32 i)
        {
            if (zeilen == null || i >= zeilen.Count || zeilen[i] == null)
            {
                return 0;
            }
            return zeilen[i].Count();
        }

        /// <summary>
        /// Returns word s of line i; only i is range-checked here.
        /// </summary>
        public btWortNet Wort(Int32 i, Int32 s)
        {
            if (i >= zeilen.Count)
            {
                return null;
            }
            return zeilen[i].Obj(s);
        }

        /// <summary>
        /// Does nothing unless Pos is below Count, and Pos + Anzahl above Count makes RemoveRange
        /// throw. For Pos &gt; 0 the line above the range is marked dirty; for Pos 0 the first
        /// line's style is kept instead. The line above survives whenever Pos &gt; 0, so the block
        /// can only become empty when Pos is 0. That means Style is set whenever the empty-block
        /// branch uses it.
        /// </summary>
        public void DeleteZeile(UInt32 Pos, UInt32 Anzahl = 1, System.Drawing.Graphics dsp = null)
        {
            UInt32 w = (UInt32)((Pos <= 0) ? 0 : 1);
            if (Pos < zeilen.Count)
            {
                btZeileNet ZO = zeilen[(Int32)(Pos - w)];
                btToolsNet.btStyleNet Style = null;
                if (w > 0)
                {
                    ZO.Dirty(true, 0);
                    ZO = zeilen[(Int32)Pos];
                }
                else
                {
                    Style = ZO.Options;
                }
                zeilen.RemoveRange((Int32)Pos, (Int32)Anzahl);
                // After removing from the top, the new first line is marked dirty.
                if (w == 0 && Pos < Count())
                {
                    if ((ZO = zeilen[(Int32)Pos]) != null)
                    {
                        ZO.Dirty(true, 0);
                    }
                }
                if (Count() == 0)
                {
                    AppendZeile(0, null);
                    FirstZeile().Options.Value = Style.Value;
                }
                Dirty(true, 0);
                Draw(dsp);
            }
        }

        /// <summary>
        /// A null Obj becomes a new line at the content's top-left, as wide as the content and 50
        /// high. It takes style bit 16384 from the block, the low four option bits as alignment,
        /// and the block's background.
        /// </summary>
        public void AppendZeile(UInt32 Pos, btZeileNet Obj, System.Drawing.Graphics dsp = null)
        {
            btRepStdNet.zPointNet PO = ILinksOben();
            if (Obj == null)
            {
                Obj = new btZeileNet(PO, Inhalt.width, 50, btZeileNet.TZ_STANDARD);
                if (Obj != null)
                {
                    if (Style.Is(16384u))
                    {
                        Obj.Style.Set(16384u);
                    }
                    Obj.Alignment(Options.Value & 15u);
                    Obj.Background(BgColor);
                }
            }
            if (Obj == null)
            {
                return;
            }
            // A Pos up to Count is kept, and Count itself appends. Anything larger becomes Count -
            // 1, or 0 for an empty block. Example: Count 3 and Pos 7 give Pos 2, so the line goes
            // before the current last line.
            Pos = (UInt32)((Pos <= Count()) ? (Int32)Pos : ((Count() > 0) ? (Count() - 1) : 0));
            // A line with no words gets one empty word. It uses the font of the last word of the
            // neighbouring line, or the standard font when the block has no lines.
            if (Obj.Count() == 0)
            {
                if (Count() > 0)
                {
                    Obj.AppendWort(0, "", Zeile((Pos < Count()) ? (Int32)Pos : Count() - 1).LastObj().FontSpec, 0, true, dsp);
                }
                else
                {
                    Obj.AppendWort(0, "", RepGlobNet.GetStdFont(), 0, true, dsp);
                }
            }
            if (Count() > 0)
            {
                // The new line starts at the bottom edge of the line at Pos, or of the last line;
                // ReOrgBlock may restack it later.
                PO.y = Zeile((Pos < Count()) ? (Int32)Pos : Count() - 1).BRechtsUnten().y;
            }
            Obj.Move(PO, 1u);
            AppendObj(Pos, Obj);
            Dirty(true, 0);
            Draw(dsp);
        }

        public btZeileNet FirstZeile()
        {
            if (zeilen == null || zeilen.Count <= 0)
            {
                return null;
            }
            return zeilen[0];
        }

        /// <summary>
        /// Inserts before the line at Pos, shifting later lines down. A null Obj is ignored, and a
        /// Pos above Count throws.
        /// </summary>
        public void AppendObj(UInt32 Pos, btZeileNet Obj)
        {
            if (Obj != null)
            {
                zeilen.Insert((Int32)Pos, Obj);
            }
        }

        /// <summary>
        /// Deep copy through the copy constructor.
        /// </summary>
        public override btBereichNet Clone()
        {
            return new btBlockNet(this);
        }

        public override void Var_Text(UInt32 ID, String Name, String Var, bool RemVar = false, System.Drawing.Graphics g = null)
        {
            if (VarEqual(ID, Name))
            {
                PeldeMex.TbszFontSpec FS = FirstZeile().FirstObj().FontSpec;
                DeleteZeile(0, (UInt32)Count());
                Int32 zei = 0;
                Int32 p = 0, s = 0;
                btZeileNet ZO = Zeile(zei);
                if (Var != null)
                {
                    while (p < Var.Length)
                    {
                        // The first part goes into the line left by DeleteZeile, and each later
                        // part gets a new line appended at index zei. AppendWort at position 0
                        // puts the part in front of any word the line already holds, such as the
                        // empty one AppendZeile may add.
                        if (Var[p] == '\n')
                        {
                            if (zei != 0)
                            {
                                AppendZeile((UInt32)zei, null);
                                ZO = Zeile(zei);
                            }
                            ZO.AppendWort(0, Var.Substring(s, p - s), FS, 0, true, null);
                            p++;
                            s = p;
                            zei++;
                        }
                        else
                        {
                            p++;
                        }
                    }
                }
                // Text after the last newline becomes the final line; a trailing newline adds no
                // empty line.
                if (s != p)
                {
                    if (zei != 0)
                    {
                        AppendZeile((UInt32)zei, null);
                        ZO = Zeile(zei);
                    }
                    ZO.AppendWort(0, Var.Substring(s), FS, 0, true, null);
                }
                if (RemVar)
                {
                    base.VarRemove();
                }
            }
            else
            {
                foreach (btZeileNet ZO in zeilen)
                {
                    ZO.Var_Text(ID, Name, Var, RemVar);
                }
            }
            Dirty(true, 0);
            Draw(g);
        }

        /// <summary>
        /// Unlike Var_Text, the block itself is not matched. Every line gets the value, and the
        /// block is then laid out and drawn again.
        /// </summary>
        public override void Var_Int(UInt32 ID, String Name, Int32 Var, bool ShowP = true, System.Drawing.Graphics g = null)
        {
            foreach (btZeileNet ZO in zeilen)
            {
                ZO.Var_Int(ID, Name, Var, ShowP);
            }
            Dirty(true, 0);
            Draw(g);
        }

        public override void Var_Real(UInt32 ID, String Name, Double Var, Int32 Nachk = 2, bool ShowP = false, System.Drawing.Graphics g = null)
        {
            foreach (btZeileNet ZO in zeilen)
            {
                ZO.Var_Real(ID, Name, Var, Nachk, ShowP);
            }
            Dirty(true, 0);
            Draw(g);
        }

        public override void Var_Check(UInt32 ID, String Name, bool JaNein, System.Drawing.Graphics g = null)
        {
            foreach (btZeileNet ZO in zeilen)
            {
                ZO.Var_Check(ID, Name, JaNein);
            }
            Dirty(true, 0);
            Draw(g);
        }

        /// <summary>
        /// Returns the block itself on a match. With Deep it returns the first match found in line
        /// order; without Deep it returns null without looking into the lines.
        /// </summary>
        public override btBereichNet Obj(UInt32 ID, String Name, bool Deep = false)
        {
            if (VarEqual(ID, Name))
            {
                return this;
            }
            if (Deep)
            {
                btBereichNet BO;
                foreach (btZeileNet T in zeilen)
                {
                    if ((BO = T.Obj(ID, Name, Deep)) != null)
                    {
                        return BO;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// A match sets the right edge to left + width and recomputes the inner rectangle with
        /// CalcIRect; otherwise each line handles the request. Both paths end in a relayout and
        /// redraw.
        /// </summary>
        public override void SetFldWidth(UInt32 ID, String Name, Int32 width, System.Drawing.Graphics dsp = null)
        {
            if (VarEqual(ID, Name))
            {
                Bereich.rgt = Bereich.lft + width;
                CalcIRect();
            }
            else
            {
                foreach (btZeileNet T in zeilen)
                {
                    T.SetFldWidth(ID, Name, width, dsp);
                }
            }
            Dirty(true, 0);
            Draw(dsp);
        }

        /// <summary>
        /// A matching block is renamed only when TB_IS_FORMFLD is set. Unlike the width change,
        /// nothing is redrawn.
        /// </summary>
        public override void SetFldName(UInt32 ID, String Name, String NewFldName)
        {
            if (VarEqual(ID, Name))
            {
                if (Style.Is(TB_IS_FORMFLD))
                {
                    VarFldName(NewFldName);
                }
            }
            else
            {
                foreach (btZeileNet T in zeilen)
                {
                    T.SetFldName(ID, Name, NewFldName);
                }
            }
        }

        /// <summary>
        /// The quick info is set only when TB_IS_FORMFLD and TB_EXT_STYLE are set and Ext_Style has
        /// bit 1.
        /// </summary>
        public override void SetQuickinfo(UInt32 ID, String Name, String Info)
        {
            if (VarEqual(ID, Name))
            {
                if (Style.Is(TB_IS_FORMFLD) && Style.Is(TB_EXT_STYLE) && Ext_Style.Is(1u))
                {
                    VarQuickinfo(Info);
                }
            }
            else
            {
                foreach (btZeileNet T in zeilen)
                {
                    T.SetQuickinfo(ID, Name, Info);
                }
            }
        }
    }
}
