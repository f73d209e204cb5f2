/*
 * Models one line of a paragraph as an ordered list of btWortNet words, lays those words out in
 * one or more wrapped slots, and reads and writes the line from a binary stream. Most edits
 * (appending words, changing fonts, resizing, substituting variables) change the word list and
 * then call Dirty and Draw. Draw runs ReOrgLine, which works only when it gets a Graphics and the
 * line is dirty: ReCalcLine splits the words into btZeilenInfoNet slots by available width and
 * hard returns, FitToText adapts the frame, and then every word is placed slot by slot by the
 * alignment bits. The totals that ReCalcLine leaves in laenge, hoehe and baseline feed FitToText,
 * FitWidth, FitHeight and OwnBaseLine. SplittWort cuts words apart at blanks and line breaks,
 * while ConcatZeile merges neighbouring words with identical attributes again, for example before
 * rewrapping after a width change.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Linq;
using System.Text.RegularExpressions;
using System.Drawing;
using RepDllNet;
using PeldeMex;

  //----------------------------------------------------------------------------//
  //   Projekt           :   netREPORT Dynamic
  //   Unit              :   btZeileNet.cs
  //   Compiler          :   CS 4.0
  //   Letzte Änderung   :   23.02.2011
  //   Literatur         :
  //   Beschreibung      :   Instanzen des Typs btZeileNet:
  //                         Zeilen eines Absatzes.
  //----------------------------------------------------------------------------//
  //----------------------------------------------------------------------------//
  
  namespace RepDllNet
  {

    /// <summary>
    /// Art is set to 3 by every constructor here; the words are owned by the woerter list and the
    /// layout of the last ReCalcLine run is kept in zeileninfo.
    /// </summary>
    public class btZeileNet : btBereichNet
    {
      public const uint TZ_LEFT         =   1;   //  Gleiche Bezeichnung wie für btParagraphen
      public const uint TZ_RIGHT        =   2;
      public const uint TZ_CENTER       =   4;
      public const uint TZ_BLOCK        =   8;
      public const uint TZ_WORDBREAK    =   16;
      public const uint TZ_H_FITTOTEXT  =   256;
      public const uint TZ_V_FITTOTEXT  =   512;
      public const uint TZ_AUTOBASE     =   1024;
      public const uint TZ_DELONCLOSE   =   4096;
      public const uint TZ_ABSATZINFO   =   8192;
      public const uint TZ_INFOLINE     =   32768;
    
      /// <summary>
      /// Default option set: left alignment with automatic baseline, which ReCalcLine resolves into
      /// referenz.
      /// </summary>
      public const uint TZ_STANDARD     =   TZ_LEFT|TZ_AUTOBASE;
      
      private btToolsNet.btStyleNet   options;
      /// <summary>
      /// Largest RefPoint of all slots, computed by ReCalcLine and returned by OwnBaseLine.
      /// </summary>
      private int                     baseline;
      /// <summary>
      /// Baseline offset handed to every word as its Referenz; in a single-slot line it is the
      /// reference for the whole line.
      /// </summary>
      private int                     referenz;
      /// <summary>
      /// Width of the widest single word seen by the last ReCalcLine run.
      /// </summary>
      private uint                    wlaenge;
      /// <summary>
      /// Widest slot of the last ReCalcLine run: its text length plus inner, leading and trailing
      /// blank widths; used by FitToText and FitWidth.
      /// </summary>
      private uint                    laenge;
      /// <summary>
      /// Sum of all slot heights, including the paragraph spacing added between slots; used by
      /// FitToText and FitHeight.
      /// </summary>
      private uint                    hoehe;
      /// <summary>
      /// Paragraph data: einzug is subtracted from the width of every slot after the first, and
      /// abstand is added to the height of every slot that is followed by another.
      /// </summary>
      private REP_ZEILE_ABSATZ        absatz;
      
      protected List<btWortNet>           woerter;
      /// <summary>
      /// Built by ReCalcLine, one entry per visual slot with its first and last word, height,
      /// RefPoint, text length and blank counts and widths; ReOrgLine stops placing when this is
      /// null.
      /// </summary>
      protected List<btZeilenInfoNet>     zeileninfo;
      public btToolsNet.btStyleNet  Options 
      { 
        get { return options; }
        set { options = value; } 
      }
      public int                    Referenz  
      { 
        get { return referenz; }
        // Only a changed value marks the line dirty, and with Mode 0 the words themselves are not
        // marked.
        set
        { 
          if (value != referenz) 
          { 
            referenz = value;
            Dirty(true, 0);
          }
        } 
      }
      public List<btWortNet>        Woerter
      {
        get  { return woerter; }
        set  { woerter = value; }
      }
      public REP_ZEILE_ABSATZ        Absatz
      {
        get  { return absatz; }
        set  { absatz = value; }
      }
      public btZeileNet() : base() 
      { 
        Art = 3;  
        woerter = new List<btWortNet>();
      }
      /// <summary>
      /// Copy constructor used by Clone: the sizes are reset to 0 so the next layout pass
      /// recomputes them, and each word is duplicated through the btWortNet copy constructor so the
      /// copy shares no word with the source.
      /// </summary>
      public btZeileNet(btZeileNet Obj) : base(Obj) 
      { 
        Art = 3;  
        woerter = new List<btWortNet>();

        referenz  = Obj.referenz;
        wlaenge   = laenge  = hoehe = 0;
        
        absatz.einzug = Obj.absatz.einzug;
        absatz.abstand= Obj.absatz.abstand;
        
        options       = new btToolsNet.btStyleNet();
        // TZ_ABSATZINFO is forced on so that Write of the copy always emits the paragraph record.
        options.Value = Obj.Options.Value | TZ_ABSATZINFO;

        btWortNet iter;

        for (int i=0; i < Obj.Count(); i++)
        {
          iter = new btWortNet(Obj.Obj(i));
          AppendObj((uint) i, iter);
        }
      }  
      /// <summary>
      /// Creates an empty line at P1 with the given size; the base frame style is 0 and the
      /// caller's options are extended below.
      /// </summary>
      public btZeileNet(btRepStdNet.zPointNet P1, Int32 Width, Int32 Height, uint Optionen): base(P1, Width, Height, 0)
      { 
        Art     = 3;  
        referenz = baseline = 0;
        wlaenge = laenge = hoehe = 0;
        absatz= new REP_ZEILE_ABSATZ();

        woerter = new List<btWortNet>();
        
        options       = new btToolsNet.btStyleNet();
        // TZ_DELONCLOSE, TZ_ABSATZINFO and the bit 32 are always added to Optionen.
        options.Value = Optionen | TZ_DELONCLOSE | 32u | TZ_ABSATZINFO;
      }
      /// <summary>
      /// Writes the base area, then a REP_ZEILE header with options, referenz and the word count,
      /// then each word, then the paragraph record if TZ_ABSATZINFO is set; Read expects exactly
      /// this order.
      /// </summary>
      public override int Write(System.IO.BinaryWriter bw, int Mode=0)
      {
        int er;
        if ((er = base.Write(bw, Mode)) != 0)
        {
          PeldeMex.ElmevexREP_ZEILE     zeile;
          
          zeile = new PeldeMex.ElmevexREP_ZEILE();
          zeile.options = options.Value;
          zeile.@base   = referenz;
          zeile.woerter = (uint) woerter.Count;
          // The count written here decides how many words Read consumes, so it must match the
          // words written next.
          PeldeMex.RdWrUtil.Write_REP_ZEILE(bw, ref zeile);
          for (int i=0; i < zeile.woerter; i++)
            if (woerter[i].Write(bw, Mode) == 0)
              return 0;

          // The paragraph record is optional in the stream and its presence is signalled only by
          // this flag in the already written options.
          if (options.Is(TZ_ABSATZINFO))
          {
            PeldeMex.ElmevexREP_ZEILE_ABSATZ abs;
            
            abs.abstand = absatz.abstand;
            abs.einzug  = absatz.einzug;
            PeldeMex.RdWrUtil.Write_REP_ZEILE_ABSATZ(bw, ref abs);
          }
        }
        return er;
      }
      /// <summary>
      /// Mirror of Write; words are appended to the existing list, so a line that already holds
      /// words keeps them in front of the read ones.
      /// </summary>
      public override int Read(System.IO.BinaryReader br, int Mode=0)
      {
        int er = 1;
        if ((er = base.Read(br, Mode)) != 0)
        {
          PeldeMex.ElmevexREP_ZEILE     zeile = PeldeMex.RdWrUtil.Read_REP_ZEILE(br);
          
          options = new btToolsNet.btStyleNet();
          options.Value = zeile.options;
          referenz = zeile.@base;
          // Reads exactly zeile.woerter words; each word reads its own data from the same reader.
          for (int i=0; i < zeile.woerter; i++)
          {
            btWortNet wort = new btWortNet();
            wort.Read(br, Mode);
            woerter.Add(wort);
          }
          absatz = new REP_ZEILE_ABSATZ();
          // Streams without the paragraph record yield zero indent and spacing, and the flag is
          // then set so that a later Write emits the record.
          if (options.Is(TZ_ABSATZINFO))
          {
            PeldeMex.ElmevexREP_ZEILE_ABSATZ abs = PeldeMex.RdWrUtil.Read_REP_ZEILE_ABSATZ(br);
            absatz.abstand = abs.abstand;
            absatz.einzug  = abs.einzug;
          }
          else
          {
            options.Set(TZ_ABSATZINFO);
            absatz = new REP_ZEILE_ABSATZ();
            absatz.abstand = 0;
            absatz.einzug  = 0;
          }
        }
        return er;
      }
      /// <summary>
      /// A null Graphics makes Draw a no-op, which the Resize, Move and edit methods rely on when
      /// they pass null.
      /// </summary>
      public override void Draw(System.Drawing.Graphics g)
      {
        if (g == null)
          return;

        btRepStdNet.zRectNet     clip = 

              new btRepStdNet.zRectNet(
					(int)g.VisibleClipBounds.Left,
					(int)g.VisibleClipBounds.Top,
					(int)g.VisibleClipBounds.Right,
					(int)g.VisibleClipBounds.Bottom);

        // The visible clip of the device is converted by RepGlobNet.DPrecToLoMM with the display
        // setting from the font list, so DrawZeile gets it in the unit the words use.
        clip = RepGlobNet.DPrecToLoMM(new btRepStdNet.zRectNet(clip), RepGlobNet.GetFontList().GetCalcDisplay(g));
     
        DrawZeile(g, clip);
      }
      /// <summary>
      /// Layout always runs first, so a pure calculation pass (IsCalcOnly) still updates positions
      /// and sizes even though nothing is painted.
      /// </summary>
      public void DrawZeile(System.Drawing.Graphics g, btRepStdNet.zRectNet Clip)
      {
        ReOrgLine(g);
        
        if (RepGlobNet.GetFontList().IsCalcOnly())
          return;
          
        // Words are painted only when DrawBereich returns nonzero, inside BeginClipInhalt and
        // EndClipInhalt, and the border is drawn last on top of them.
        if (DrawBereich(g, Clip) != 0)
        {
          BeginClipInhalt(g);
          foreach (btWortNet iter in woerter)
            iter.DrawText(g, Clip);

          EndClipInhalt(g);

          DrawBorder(g);
        }
      }
      /// <summary>
      /// Places the words in the slots that ReCalcLine built: each slot starts at yWOfs, its first
      /// word gets an x position from the alignment and the following words are chained to its
      /// right edge until the slot's end word is reached.
      /// </summary>
      public void ReOrgLine(System.Drawing.Graphics g)
      {
        // The whole layout is skipped when no Graphics is given or the line is not dirty.
        if (g != null && IsDirty())
        {
          base.ReOrgObj(g);
          ReCalcLine(g);
        }
        else
          return;
          
        // FitToText uses this class's Resize override, which also merges words on a width change
        // and marks the line dirty again.
        FitToText();
        
        btWortNet                     wort;          
        var                           testEnum = woerter.AsEnumerable().GetEnumerator();

        btZeilenInfoNet               zInfo;
        int                           sPanz = 0;
        uint                          flags, i = 0;
        if (zeileninfo == null)
          return;
        IEnumerator<btZeilenInfoNet> testEnum2 =
                              zeileninfo.AsEnumerable().GetEnumerator();

		if (testEnum2.MoveNext())
        zInfo = testEnum2.Current;
		else
        zInfo = null;
          
        btRepStdNet.zPointNet     wgPos = ILinksOben();
        btRepStdNet.zDimensionNet dim   = new btRepStdNet.zDimensionNet(0, 0);
        Int32                    yWOfs = ILinksOben().y;
        do
        {
          // With several slots each slot uses its own baseline; a single slot uses the line's
          // referenz.
          Int32     r_base = (zeileninfo.Count > 1 ? zInfo.RefPoint : referenz);
          Int32     dx;
          bool      breakSelf = false;
          
          i++;
          // i is the 1-based slot number; only the alignment bits of the options are kept in
          // flags.
          flags = options.Value & (TZ_LEFT|TZ_RIGHT|TZ_CENTER|TZ_BLOCK);
          // For justified text the free width of the slot is shared out over its inner blanks.
          if (options.Is(TZ_BLOCK) && zInfo.Spaces > 0)           // Räume das Wort auf ?
          {
            sPanz = ((i > 1)                          // Abstand(pixel) zw. den wörtern
                    ? (ISize().width - absatz.einzug) 
                    : ISize().width);

            // Example: width 1000 in slot 1, text length 700 and 3 inner blanks give sPanz = (1000
            // - 700) / 3 = 100 per blank.
            sPanz = (int) (sPanz - zInfo.Length) / zInfo.Spaces;
          }
          if (!testEnum.MoveNext() || (wort = testEnum.Current) == null)
          {
            break; // Fehler im Algo
          }
          
          wort.Referenz = r_base;
          dx = wort.Width();

          // A justified slot is set left-aligned when it ends in a hard return, is the last of
          // several slots, or is the only slot of a word-wrapping line.
          if (flags == TZ_BLOCK)
          { // ggf das letzte  Zeilenstück normales Word wrapping :
            if  (zInfo.LineBreak 
             || (i > 1  && i == zeileninfo.Count) 
             || (i == 1 && i == zeileninfo.Count && options.Is(TZ_WORDBREAK)))
            { // setze Flags für nächste Bedingung
              flags = TZ_LEFT;
            }
          }
          // Only one alignment value selects a case; for any other bit combination wgPos.x keeps
          // its previous value.
          switch (flags)
          {
            case TZ_RIGHT:
                              // Right: the slot's text and blank widths are subtracted from the
                              // inner right edge.
                              wgPos.x =  (Int32)(IRechtsUnten().x - zInfo.Length - zInfo.SpaceLen - zInfo.SpaceBeg);
                              break;
            case TZ_CENTER:
                              // Center: example with inner left 0, width 1000, Length 400 and
                              // SpaceLen 100 gives x = 0 + 500 - 250 = 250; slots after the first
                              // are shifted by half the indent.
                              wgPos.x =  (Int32)(ILinksOben().x
                                               + Inhalt.width/2  - (zInfo.Length + zInfo.SpaceLen)/ 2);
                              
                              if (i > 1)
                                wgPos.x += absatz.einzug / 2;
                              break;
            case TZ_BLOCK :
            case TZ_LEFT  :
                              wgPos.x =  ILinksOben().x;
                              if (i > 1)
                                wgPos.x += absatz.einzug;
                              break;
          }
          wgPos.y = yWOfs;

          wort.Move(wgPos, 1, null);
          // A first word that holds only blanks takes no width in centered or justified slots, and
          // in left-aligned slots after the first, so the text starts at the indent.
          if (wort.Flags.Is(1024)) // SpaceObject dynamisch zusammenschieben
          {
            if (!Regex.IsMatch(wort.Text ?? "", @"[^ \t]")) // und nur ' ' drin ist
            {                     // Versatz vom linken Rand
              if ((options.Value & (TZ_CENTER|TZ_BLOCK)) != 0x00 
               || ((options.Value & TZ_LEFT) != 0x00  && i > 1))
              {
                dx = 0; // Wort "auflösen"
              }
            }
          }
          wgPos.x  += dx;

          // Each word is sized to its slot height when several slots exist, otherwise to the full
          // inner height.
          dim.width = dx;
          dim.height = (zeileninfo.Count > 1   
                      ? (Int32) zInfo.Height 
                      : ISize().height);
          wort.Resize(dim, null);
          // When the first word is also the end word of the slot, the inner loop below is skipped.
          if (zInfo.EndObj() == wort)
          { // Slot hat den letzten Spalteneintrag
            breakSelf = true;
            if (wort.Flags.Is(1024))
            {
              if (!Regex.IsMatch(wort.Text ?? "", @"[^ \t]")) 
              { // kein DelOnClose ( ' ' interpretieren wie Text )  
                // und nur ' ' drin ist
                if ((options.Value & (TZ_RIGHT|TZ_CENTER|TZ_BLOCK)) != 0)
                {
                  dx = 0;
                }
              }
            }
          }
          // Chains the remaining words of the slot from left to right; the loop stops after the
          // slot's end word or when the words run out.
          while (!breakSelf && testEnum.MoveNext() && (wort = testEnum.Current) != null)
          {
            dx = wort.Width();
            if (zInfo.EndObj() == wort) // Slot hat den letzten Spalteneintrag
            { 
              breakSelf = true;
              if (wort.Flags.Is(1024))
              {
                if (!Regex.IsMatch(wort.Text ?? "", @"[^ \t]")) 
                { // kein DelOnClose ( ' ' interpretieren wie Text )  
                  // und nur ' ' drin ist
                  if ((options.Value & (TZ_RIGHT|TZ_CENTER|TZ_BLOCK)) != 0)
                  {
                    dx = 0;
                  }
                }
              }
            }

            wort.Referenz = r_base;
            // In a justified slot every inner blank word is widened to the share computed in
            // sPanz.
            if (wort.Flags.Is(1024)) // SpaceObject dynamisch zusammenschieben
            {
              if (!Regex.IsMatch(wort.Text ?? "", @"[^ \t]")             // und nur ' ' drin ist
               && flags == TZ_BLOCK)
              {                                       // Versatz 
                dx = sPanz;
              }
            }

            wort.Move(wgPos, 1, null);
            wgPos.x  += dx;
              
            // The drawn width is clamped at 0 because sPanz turns negative when the text is wider
            // than the slot.
            dim.width = Math.Max(dx, 0);
            wort.Resize(dim, null);
          }
          
          // If the words ran out before the slot's end word was reached, placement stops here.
          if (!breakSelf)
            break;
          
          // The next slot starts directly below the height of this one, which already contains the
          // paragraph spacing from ReCalcLine.
          yWOfs += (Int32) zInfo.Height;
            
          if (!testEnum2.MoveNext())
          { // Fehler im Algo
            break;
          }
          zInfo = testEnum2.Current;
          if (zInfo == null) 
          { // Fehler im Algo
            break;
          }
        }
        while(true);  
        
      }
      public override void  ReOrgObj(System.Drawing.Graphics g)
      {
        ReOrgLine(g);
      }
      /// <summary>
      /// Adapts the frame to the measured text: only the axes whose FITTOTEXT option is set are
      /// changed, by the difference between measured text size and inner size.
      /// </summary>
      private void FitToText()
      {
        if (Options.Is(TZ_V_FITTOTEXT) 
         || Options.Is(TZ_H_FITTOTEXT))
        {
          Int32 dy =  0, dx = 0;

          // Example: hoehe 620 and an inner height of 500 give dy = 120, so the frame grows by
          // 120.
          if (Options.Is(TZ_V_FITTOTEXT))
            dy = (Int32) (hoehe - Inhalt.height);              // Fit according to text-height

          if (Options.Is(TZ_H_FITTOTEXT))
            dx = (Int32) (laenge - Inhalt.width);              // Fit according to text-width

          // No resize is done when both differences are 0.
          if (dx != 0 || dy != 0)
            Resize(dx, dy, null);
        }
      }
      /// <summary>
      /// Splits the words into slots: a slot ends at a word with the TB_BORDER_B flag, or, with
      /// TZ_WORDBREAK, when the next word no longer fits; then the totals laenge, hoehe, baseline
      /// and referenz are derived from the slots.
      /// </summary>
      private void ReCalcLine(System.Drawing.Graphics g)
      {
        if (Count() < 1)
          return;

        int                            iLen = 0;
        // c is the 1-based position of the current word in its slot; c == 1 starts a new slot.
        uint                           c = 1, nmbChunk = 0;
        
        int                            wpos = -1;
        btWortNet                      akt = null, last = null;
        btZeilenInfoNet                zInfo = null;

        if (zeileninfo == null)
          zeileninfo = new List<btZeilenInfoNet>();
        else
          zeileninfo.Clear();
          
        wlaenge = laenge = hoehe = 0;
        baseline = 0;
        
        while ((++wpos) < Count())
        {
          akt = woerter[wpos];
         
          // Words with no text and no width are removed, unless they are the only word, so that
          // the line keeps at least one word.
          if (akt.Text == null || akt.Text != null && akt.Text.Length == 0)
            if (akt.Width() == 0 && Count() > 1) 
            {
              woerter.RemoveAt(wpos);
              wpos--;
              continue;
            }
            
          // Every slot after the first gets the paragraph spacing added to the height of the slot
          // before it.
          if (c == 1)
          {
            if (zInfo != null) // letzte Zeile vermutlich, die nicht mit einem BBN endete
              zInfo.Height += (uint) absatz.abstand;
            
            zeileninfo.Add(zInfo = new btZeilenInfoNet());
            
            zInfo.StartObj(akt);
            // iLen is the width still free in the slot; slots after the first lose the indent.
            iLen = ISize().width;
            if (zeileninfo.Count > 1)
              iLen -= absatz.einzug;
          }
          akt.ReOrgObj(g);

          // A word with TB_BORDER_B is a hard return: it closes the slot, is not counted in its
          // text length, and the next word opens a new slot.
          if (akt.Flags.Is(TB_BORDER_B))
          {
            if (akt.TextHeight() > (Int32) zInfo.Height)
            { 
              zInfo.Height    = (uint) akt.TextHeight();
              zInfo.RefPoint  = akt.OwnBaseLine();
              
              if (Options.Is(TZ_V_FITTOTEXT))
                referenz      = zInfo.RefPoint;
            }
            zInfo.LineBreak = true;
            zInfo.EndObj(akt);
            c = 1;
            
            continue;
          }
          // Word wrapping compares each word with the free width left in the slot.
          if (Options.Is(TZ_WORDBREAK))
          {
            Int32 brk = iLen - akt.Width();

            if (brk < 0)
            {
              // CanBreakLine returns the character position at which the word can be cut to fit
              // iLen; only a cut strictly inside the text is used.
              Int32 brx = akt.CanBreakLine((UInt32)iLen, false, g);
              if (brx > 0 && brx < akt.Text.Length)
              {
                String wtmp = String.Copy(akt.Text);
                akt.Text = wtmp.Substring(brx);
                // _InsertWort puts a copy of akt's attributes in front of akt, so the head part
                // ends up at wpos and the tail (still akt) at wpos + 1.
                _InsertWort(wpos, "", akt, 0);
                akt = woerter[wpos];
                akt.Text = wtmp.Substring(0, brx);
                akt.ReOrgObj(g);

                if (c == 1)
                  zInfo.StartObj(akt);

                zInfo.EndObj(akt);
                
                // c becomes 1 after the increment below, so the tail word opens the next slot.
                c = 0;
              }
              else if (last != null && c != 1) // Wort einen Slot zurückholen ?
              { 
                if (last.Flags.Is(1024)           // letztes Zwischenwort in Zeile ?
                  && !Regex.IsMatch(last.Text, @"[^ \t]")) 
                {
                  zInfo.SpaceLen  -= (uint)last.TextWidth();
                  zInfo.Spaces   -= 1;
                  zInfo.SpaceEnd  = (uint)last.TextWidth(); 
                }
                // A word that neither fits nor can be cut closes the slot at the previous word; a
                // trailing blank is moved from the inner blanks to SpaceEnd, and wpos-- makes this
                // word the first of the next slot. A first word of a slot stays there even when it
                // is too wide.
                zInfo.EndObj(last); // vermutlich letztes Wort in Zeile -> End
                // Zeile ist fertig
                c = 1;   wpos--;
                
                continue;
              }
            }
            else
              iLen -= akt.Width();
          }
 
          // Slot height and RefPoint follow the tallest word; with TZ_V_FITTOTEXT referenz follows
          // as well.
          if (wlaenge < akt.Width())                       // Max. Länge des längsten Wortes
            wlaenge = (uint)akt.Width();

          if (akt.TextHeight() > (Int32) zInfo.Height)     // Max. Höhe der letzten Stückelung 
          {
            zInfo.Height    = (uint) akt.TextHeight();
            zInfo.RefPoint  = akt.OwnBaseLine();
            if (Options.Is(TZ_V_FITTOTEXT))
              referenz      = zInfo.RefPoint;
          }

          // Words flagged 1024 that hold only blanks count as blank space: trailing on the last
          // word of the line, leading on the slot's first word, inner otherwise; all other words
          // add to Length.
          if (akt.Flags.Is(1024))
          {
            if (akt.Text == null || !Regex.IsMatch(akt.Text, @"[^ \t]")) // und nur ' ' drin ist
            {
              if (akt == Obj(Count()-1)) 
              {
                zInfo.SpaceEnd  = (uint)akt.TextWidth();
              }
              else if (akt == zInfo.StartObj()) 
              {
                zInfo.SpaceBeg  = (uint)akt.TextWidth();
              }
              else
              {
                zInfo.Spaces   += 1;
                zInfo.SpaceLen += (uint)akt.TextWidth();
              }
            }
            else  // Zwischenwort in long-Chunk wg. Fließtext
              zInfo.Length   += (uint)akt.Width();
          }
          else    // Zwischenwort in long-Chunk wg. Fließtext
            zInfo.Length   += (uint)akt.Width();

          last = akt;
          c++;
          nmbChunk++;
        }
        // Ensures at least one slot exists and that the last slot has an end word, which ReOrgLine
        // needs to stop its inner loop.
        if (zInfo == null)
        {
          // Nothing has been parsed, create empty info line
          zeileninfo.Add(zInfo = new btZeilenInfoNet());
          zInfo.StartObj(akt);
        }
        if (zInfo.EndObj() == null)
        {
          zInfo.EndObj(akt);
        }
      
        var safe_enumerator = zeileninfo.AsEnumerable().GetEnumerator();
        while (safe_enumerator.MoveNext() 
           && (zInfo = safe_enumerator.Current) != null)
        {
          // laenge is the widest slot and hoehe the sum of slots; example: slots of height 300 and
          // 320 give hoehe 620.
          laenge = Math.Max(zInfo.Length 
                          + zInfo.SpaceLen
                          + zInfo.SpaceBeg
                          + zInfo.SpaceEnd, laenge);
                          
          hoehe  += zInfo.Height;
          baseline = Math.Max(zInfo.RefPoint, baseline);
        }
        // referenz is derived only when it is 0 or TZ_V_FITTOTEXT or TZ_AUTOBASE is set: 0 or
        // V_FIT take the largest slot baseline.
        if (referenz == 0 
         || (Options.Value & (TZ_V_FITTOTEXT|TZ_AUTOBASE)) != 0)
        {
          if (referenz == 0 || Options.Is(TZ_V_FITTOTEXT))
          {
            referenz = baseline;
          }
          else
          {
            // Otherwise three quarters of the inner height: height 400 gives 400 - 100 = 300.
            referenz = Convert.ToInt32(Inhalt.height - (Inhalt.height/4));
            
          }
        }
      }
      public btWortNet LastObj()
      {
          if (woerter == null || woerter.Count <= 0)
              return null;
          
          return woerter.Last();
      }
      public btWortNet FirstObj()
      {
      	  return woerter.FirstOrDefault();
      }
      /// <summary>
      /// Creates a word with zero width and the inner height at the inner top-left corner, takes
      /// colours, font and referenz from Src, sets the Mode bits as flags and inserts it at index
      /// iter, in front of the word that was there.
      /// </summary>
      private btWortNet _InsertWort(int iter, String txt, btWortNet Src, int Mode)
      {
        btWortNet wort = new btWortNet(ILinksOben(), 0, Inhalt.height, txt, 4481u);

        if (wort != null)
        {
          wort.Background(Src.BgColor, null);
          wort.Foreground(Src.VgColor, null);
          wort.Schrift(Src.FontSpec, null);
          wort.SetReferenz(Src.Referenz, null);
          
          wort.Flags.Set((uint) Mode);

          // When Src carries any of the bits in 112, the new word clears flag 128 and takes those
          // bits from Src.
          if ((Src.Flags.Value & 112u) != 0)
          {
            wort.Flags.Clear(128u);
            wort.Flags.Set(Src.Flags.Value & 112u);
          }
          if (Style.Is(16384u))
            wort.Style.Set(16384u);

          // The word is inserted without dirtying the line; the callers do the layout.
          woerter.Insert(iter, wort);
        }
        return wort;
      }
      /// <summary>
      /// Returns 0 when there is no word list.
      /// </summary>
      public Int32 Count()
      {
        return woerter != null ? woerter.Count : 0; 
      }
      /// <summary>
      /// Needed outer width: text width plus the frame thicknesses RhmDicke reports for 256 and 512
      /// plus left and right margins.
      /// </summary>
      public UInt32  FitWidth()
      {
        return ZeilenLaenge() 
            + RhmDicke(256) 
            + RhmDicke(512) 
            + (uint)Raender().lft
            + (uint)Raender().rgt;
      }
      /// <summary>
      /// Needed outer height: text height plus the frame thicknesses RhmDicke reports for 1024 and
      /// TB_BORDER_B plus top and bottom margins.
      /// </summary>
      public UInt32  FitHeight()
      {
        return ZeilenHoehe()
            + RhmDicke(1024) 
            + RhmDicke(TB_BORDER_B) 
            + (uint)Raender().tp
            + (uint)Raender().btm;
      }
      private UInt32 ZeilenLaenge()
      {
        return laenge; 
      }
      private UInt32 ZeilenHoehe()
      {
        return hoehe; 
      }
      /// <summary>
      /// The line itself is always marked with mode 1; only a call with Mode 1 also marks every
      /// word, while the calls in this class pass 0 and leave the words alone.
      /// </summary>
      public override void Dirty(Boolean Redraw, int Mode = 1)
      {
        base.Dirty(Redraw,  1);

        if (Mode == 1 && woerter != null)
        {
          var safe_enumerator = woerter.AsEnumerable().GetEnumerator();
          btWortNet wort;
          while (safe_enumerator.MoveNext() 
              && (wort = safe_enumerator.Current) != null)
          {
            wort.Dirty(Redraw, 1);
          }
        }
      }
      public Int32 OwnBaseLine()
      {
        return baseline;
      }
      /// <summary>
      /// Every Resize overload works the same way: resize the frame, and if the width changed with
      /// TZ_WORDBREAK set, merge the words back so ReCalcLine can rewrap them at the new width;
      /// then mark dirty and draw.
      /// </summary>
      public override void Resize(btRepStdNet.zRectNet Area, System.Drawing.Graphics g = null)
      {
        Int32  oldW = Width();
        
        base.Resize(Area, null);

        // The width comparison uses the size from before the base resize.
        if (oldW != Width())
        {
          if (Options.Is(TZ_WORDBREAK))
          {
            ConcatZeile(FirstObj(), Count());
          }
        }
        Dirty(true,0);
        Draw(g);
      }
      public override void Resize(btRepStdNet.zPointNet Pt, System.Drawing.Graphics g = null)
      {
        Int32  oldW = Width();

        base.Resize(Pt, null);

        if (oldW != Width())
        {
          if (Options.Is(TZ_WORDBREAK))
          {
            ConcatZeile(FirstObj(), Count());
          }
        }
        Dirty(true,0);
        Draw(g);
      }
      public override void Resize(btRepStdNet.zDimensionNet Dim, System.Drawing.Graphics g = null)
      {
        Int32  oldW = Width();

        base.Resize(Dim, null);

        if (oldW != Width())
        {
          if (Options.Is(TZ_WORDBREAK))
          {
            ConcatZeile(FirstObj(), Count());
          }
        }
        Dirty(true,0);
        Draw(g);
      }
      /// <summary>
      /// Starting after the word Ab, looks at up to Anzahl following words and merges each one into
      /// the word before it when font, colours, style and flags match; a mismatching word becomes
      /// the new base for the next merge.
      /// </summary>
      private void ConcatZeile(btWortNet Ab, Int32  Anzahl)
      {
        btWortNet  Wort, akt=null;
        
        if (Anzahl > 0 && Count() > 1) // und mindestens ein konkatenierbare Doppel
        {
          Int32   i=-1;
          while ((++i) < Count())
          {
            Wort = woerter[i];

            if (Wort == Ab) 
            { 
              akt = (++i < woerter.Count) ? woerter[i] : null;

              while (akt != null)
              {
                if (Anzahl <= 0)
                  return;

                Anzahl--;

                // Words with style 64 and hard returns are never merged.
                if (!akt.Style.Is(64u)
                  && !akt.Flags.Is(TB_BORDER_B) // Return nicht verpusseln
                  && btFontListNet.FontsEqual(akt.FontSpec, Wort.FontSpec)
                  && akt.VgColor == Wort.VgColor && akt.BgColor == Wort.BgColor
                  && akt.Style.Value == Wort.Style.Value 
                  && akt.Flags.Value == Wort.Flags.Value) // Spezifikationen decken sich
                {
                  Wort.Insert(0, akt.Text, true); // konkatenieren
                  // After the removal index i already points at the following word, so it is not
                  // advanced.
                  woerter.RemoveAt(i);      // und akt entfernen
                  
                  if (options.Is(TZ_DELONCLOSE)) // gleich am "Feld" durchrutschen lassen
                    akt=null;
                  
                  if (i < woerter.Count)
                    akt = woerter[i];
                  else
                    akt=null;
                  continue;
                }
                else
                {
                  // Example: three consecutive words with equal attributes collapse into the
                  // first, while a word with another colour breaks the chain and becomes the base
                  // for the words after it.
                  Wort = akt; // Weiteres Wort mit gleichen Eigenschaften evtl nachfolgend
                }
                i++;
                if (i < woerter.Count)
                {
                  akt = woerter[i];
                }
                else
                {
                  akt=null;
                }
              }
              return;
            }
          }
        }
      }
      public override void Resize(Int32 DX, Int32 DY, System.Drawing.Graphics g = null)
      {
        Int32  oldW = Width();

        base.Resize(DX, DY, null);

        if (oldW != Width())
        {
          if (Options.Is(TZ_WORDBREAK))
          {
            ConcatZeile(FirstObj(), Count());
          }
        }
        Dirty(true,0);
        Draw(g);
      }
      /// <summary>
      /// Moves the frame and then shifts every word by the same distance, so the words keep their
      /// positions relative to the line.
      /// </summary>
      public override void Move(btRepStdNet.zPointNet Pt, UInt32 Mode, System.Drawing.Graphics g = null)
      {
        btRepStdNet.zPointNet  pos = BLinksOben();

        // With Mode 1, Pt is an absolute target; reaching the current position changes nothing.
        if (Pt == pos && Mode == 1)
          return;
          

        base.Move(Pt, Mode, null);

        btRepStdNet.zPointNet  Diff = BLinksOben(), Shift;
        
        // Shift is the new top-left minus the old one, e.g. from (100,200) to (150,180) gives
        // (50,-20), and the words are moved relatively with mode 0.
        Shift = Diff;
        Shift.x -= pos.x;
        Shift.y -= pos.y;
        foreach (btWortNet iter in woerter)
          iter.Move(Shift, 0, null);
        
        Draw(g);
      }
      /// <summary>
      /// Concatenates the texts of all words in list order without separators.
      /// </summary>
      public void RawTextData(out String v)
      {
        StringBuilder sb = new StringBuilder(300);
        for (int i=0; i < woerter.Count; i++)
          sb.Append(woerter[i].Text);

        v = sb.ToString();
      }
      /// <summary>
      /// Returns null for an index past the end.
      /// </summary>
      public btWortNet Obj(Int32 i)
      {
        return i < woerter.Count ? woerter[i] : null; 
      }
      /// <summary>
      /// A value of 0 is ignored; otherwise the four alignment bits are replaced by the given
      /// value.
      /// </summary>
      public void Alignment(UInt32 Alignment, System.Drawing.Graphics dsp=null)
      {
        if (Alignment != 0)
        {
          options.Value &= ~(TZ_LEFT|TZ_RIGHT|TZ_CENTER|TZ_BLOCK);
          options.Value |=  Alignment;
          Dirty(true,0);
          Draw(dsp);
        }
      }
      /// <summary>
      /// Builds a word of width Len with the line's background and the given font and hands it to
      /// the other AppendWort overload.
      /// </summary>
      public void AppendWort(UInt32 Pos, String Text, PeldeMex.TbszFontSpec Schrift, Int32 Len, Boolean Anpassen, System.Drawing.Graphics dsp=null)
      {
        btWortNet wort = new btWortNet(ILinksOben(), Len, Inhalt.height, Text, 4481u);

        if (wort != null)
        {
          wort.Background(BgColor, null);
          wort.Schrift(Schrift, null); // BaseLine sauber stellen

          // Anpassen sets flag 4096 on the word, which SplittWort also uses to select words it may
          // cut.
          if (Anpassen)         
            wort.Flags.Set(4096u); // Lock ReCalc Size, Vorgabe ist die Default-Größe

          AppendWort(Pos, wort, dsp);
        }
      }
      /// <summary>
      /// The word is moved to the right edge of the current last word and takes the line's
      /// referenz, but it is inserted at Pos, which need not be the end.
      /// </summary>
      public void AppendWort(UInt32 Pos, btWortNet Obj, System.Drawing.Graphics dsp=null)
      {
        btWortNet last = LastObj();
        
        if (last != null)
        {
          // Only the x coordinate is changed; the word keeps its own y.
          btRepStdNet.zPointNet hOfs = Obj.BLinksOben();
          hOfs.x = last.BRechtsUnten().x;
          Obj.Move(hOfs, 1, null);
        }
        
        Obj.RhmDicke(0);
        Obj.Referenz = referenz;
        AppendObj(Pos, Obj);

        Dirty(true,0);
        
        Draw(dsp);
      }
      public void AppendObj(UInt32 Pos, btWortNet Obj)
      {
        woerter.Insert((Int32)Pos, Obj);
      }
      /// <summary>
      /// Applies a font to the words Wort.lo to Wort.hi; Pos gives the character range inside the
      /// boundary words, which are split so that only the covered characters change.
      /// </summary>
      public void Schrift(btRepStdNet.zRangeNet Wort, btRepStdNet.zRangeNet Pos, String Name, Int32 SizePT, Int32 Bold, Int32 Italic, Int32 Underline, System.Drawing.Graphics dsp=null)
      {      	
        // A null range or a lo of -1 in either range means nothing is selected.
        if (Pos == null || Pos.lo == -1 || Wort == null || Wort.lo == -1)
          return;

        btWortNet wort, faktory;
        UInt32    i=0;
        bool      found = false;

        while (i < (UInt32)woerter.Count 
            && (wort = woerter[(Int32)i]) != null 
            && i <= Wort.hi)
        {
          if (i >= Wort.lo)
          {
            found = true;
            // Boundary words that are covered completely just get the font; partly covered ones
            // are cut into pieces below.
            if (i == Wort.hi || i==Wort.lo) // Grenzworte
            {
              if (    (Wort.lo!=Wort.hi && ((i==Wort.lo && Pos.lo==0)||(i==Wort.hi && Pos.hi>=wort.TextCharLength()-1)))
                   || (Wort.hi==Wort.lo && Pos.lo==0 && Pos.hi>=wort.TextCharLength()-1) ) //Ganzes Wort
              { // Komplettes Wort
                wort.Schrift(Name, SizePT, Bold, Italic, Underline, null);
              }
              else
              {
                String   txt   = wort.Text;
                UInt32   cbLen = (UInt32)(txt.Length>0?txt.Length-1:0); // Char-Buffer Länge

                // Single word: the selected characters move into a cloned word with the new font.
                if (Wort.lo == Wort.hi)
                {
                  if (Pos.lo == 0 && Pos.hi >= cbLen)
                  {
                    wort.Schrift(Name, SizePT, Bold, Italic, Underline, null);
                    break;
                  }
                  else
                  {
                    Int32   lng; // Teil-Wort Länge
                    String  wrt;
                    
                    // Example: text "abcde" (cbLen 4) with Pos 1..2 gives lng 2 and the piece
                    // "bc".
                    lng = (Int32)Math.Max(Math.Min(Pos.hi - Pos.lo + 1, cbLen-Pos.lo+1), 1);
                    wrt = txt.Substring(Pos.lo, lng);
                    faktory = (btWortNet)wort.Clone();
                    faktory.Text = wrt;
                    faktory.Schrift(Name, SizePT, Bold, Italic, Underline, null);

                    // The order becomes prefix, new piece, suffix: "a", "bc", "de" in the example.
                    if (Pos.lo !=0)
                    {
                      wort.Text = txt.Substring(0, Pos.lo);

                      if (Pos.hi < cbLen)
                      {
                        btWortNet  clone;
                        
                        clone = (btWortNet) wort.Clone();
                        clone.Text = txt.Substring(Pos.hi+1);

                        woerter.Insert((Int32)i + 1, clone);
                      }
                      woerter.Insert((Int32)i + 1, faktory);

                      break;
                    }
                    else
                    {
                      // For a range starting at 0 the new piece goes in front and the original
                      // keeps the rest.
                      woerter.Insert((Int32)i, faktory);
                      wort.Text = txt.Substring(Math.Min(Pos.hi + 1, (Int32)cbLen));
                    }
                  }
                }
                else if (i==Wort.lo)
                {
                  // First word of several: the original keeps the characters before Pos.lo and a
                  // clone with the rest is inserted after it.
                  cbLen = Math.Min((UInt32) Pos.lo, cbLen);
                  faktory = (btWortNet)wort.Clone();
                  
                  faktory.Text = txt.Substring((Int32)cbLen);
                  wort.Text = txt.Substring(0, (Int32)cbLen);

                  woerter.Insert((Int32)i + 1, faktory);   // lo-Teil bearbeiten ab ID+1 mit bisheriger Pos

                  // The clone at i + 1 is handled as a middle word in the next pass, and hi grows
                  // because the list grew; example: "abcde" with Pos.lo 2 keeps "ab" and the font
                  // goes to "cde".
                  i++;
                  Wort.hi++;                // hi-Wert korrigieren auf neue Trennung
                  continue;
                }
                else
                {
                  // Last word of several: a clone with the characters up to Pos.hi gets the font
                  // and goes in front; example: "abcde" with Pos.hi 1 gives "ab" with the new font
                  // and "cde" unchanged.
                  cbLen = Math.Min((UInt32)(Pos.hi+1), cbLen);
                  faktory = (btWortNet)wort.Clone();
                  
                  wort.Text = txt.Substring((Int32)cbLen);     
                  woerter.Insert((Int32)i, faktory);      // hi-Teil bearbeiten

                  faktory.Text = txt.Substring(0, (Int32)cbLen);
                  faktory.Schrift(Name, SizePT, Bold, Italic, Underline, null);
                }
                if (i == Wort.hi)
                  break;
              }
            }
            else if (i > Wort.lo && i < Wort.hi)                       // Mittelwort
            {
              wort.Schrift(Name, SizePT, Bold, Italic, Underline, null);
            }
          }
          i++;
        }
        // After a change, neighbouring words that now match are merged again, starting at the
        // first word of the range.
        if (found)
        {                                                            // Konkatenierbare Worte für Flächen wieder mergen
          ConcatZeile(Obj(Wort.lo), Wort.hi - Wort.lo + 1);
          Dirty(true, 0);
          Draw(dsp);
        } 
      }
      public override btBereichNet Clone()
      {
        return new btZeileNet(this);
      }
      public void DeleteAll(System.Drawing.Graphics g = null)
      {
        woerter.Clear();
        Dirty(true,0);
        Draw(g);
      }
      /// <summary>
      /// SplittWort advances i past the words it inserts, so each original word is handled once.
      /// </summary>
      public void SplittZeile()
      {
        for (UInt32 i=0; i < woerter.Count; i++)
          SplittWort(ref i);
      }
      /// <summary>
      /// Splits only the first list entry that is the given word.
      /// </summary>
      public void SplittWort(btWortNet _obj)
      {
        for (UInt32 i=0; i < woerter.Count; i++)
        {
          if (woerter[(Int32)i] == _obj)
          {
            SplittWort(ref i);
            return;
          }
        }
      }
      /// <summary>
      /// Cuts a word flagged 4096, unless it has style 64 or flag 16384, into separate words at
      /// blanks, tabs and line breaks; the pieces are inserted in front of it and the original is
      /// removed.
      /// </summary>
      public Int32 SplittWort(ref uint Pos)			
      {  
        btWortNet        wort = woerter[(Int32)Pos];
        Int32            nmb  = 1;
        
        // Returns 1 plus one for each piece inserted inside the scan loop.
        if (wort != null && !wort.Style.Is(64u) 
                         && !wort.Flags.Is(16384u))
        {
          if (  wort.Flags.Is(4096u))
          {
            String           part, txt  = wort.Text;
            btRepStdNet.zRectNet   Rm;
            uint             flags = 0;
            Int32            key = 0, i = 0;
            btWortNet        passt;
            
            Rm = wort.Abstand;
            // key marks the start of the current piece; text before a separator is emitted first,
            // and the separator itself is handled in the next pass with key == i.
            while (txt != null && i < txt.Length)
            {
              flags = 4096u;
              if (txt[i] == ' ' || txt[i] == '\t' || txt[i]=='\r' || txt[i]=='\n')
              {
                nmb++;              // Anzahl der Anhängsel (wg. Abstandsinfos)
                
                // A separator at the start of a piece becomes its own word. A CR, LF or CR LF pair
                // becomes a hard return word, and a run of spaces or tabs becomes one space word with
                // flag 1024.
                if (key == i)       // "  blauvogel"
                {                 
                  i++;
                  if (txt[key] == '\r' || txt[key]=='\n')
                  {
                    flags = TB_BORDER_B;
                    if (txt[key] == '\r' && i < txt.Length && txt[i] == '\n')
                      i++;
                  }
                  else
                  {
                    flags = 1024u;
                    while (i < txt.Length && (txt[i] == ' ' || txt[i] == '\t'))
                      i++;
                  }
                }
                // Example: "ab  cd\r\nef" gives "ab", "  " with flag 1024, "cd", "\r\n" with
                // TB_BORDER_B, and then "ef" after the loop, so the return value is 5.
                part = txt.Substring(key, i-key);// "bla"
                
                // Each piece is inserted at Pos, in front of the original, and Pos moves past it.
                if ((passt = _InsertWort((int) Pos, part, wort, (int)flags)) != null)
                {
                  Pos += 1;
                  if (Rm != null)
                  {
                    if (Rm.lft != 0 || Rm.rgt != 0 || Rm.tp != 0 || Rm.btm != 0)
                    {
                      btRepStdNet.zRectNet new_sep = 
                        new btRepStdNet.zRectNet();

                      // Of the original margins, only the left one is passed on, and only to the
                      // first piece.
                      if (nmb==2 && Rm.lft != 0) 
                        new_sep.lft = Rm.lft;
                      else               
                        new_sep.lft = 0;

                      passt.Abstand = new_sep;
                    }
                  }
                }
                key = i;
              }
              else
                i++;
            }

            // Only text that contained a separator is split; the last piece takes the right margin
            // of the original.
            if (key > 0) // ganz an (Text-)Ende
            { // Abschließendes part in Zeile aufnehmen
              part = txt.Substring(key, i-key);
              if (!String.IsNullOrEmpty(part))
              {
                if ((passt = _InsertWort((int) Pos, part, wort, (int)flags)) != null)
                {
                  Pos += 1;
                  if (Rm != null && Rm.rgt != 0)
                  {
                    if (Rm.lft != 0 || Rm.rgt != 0 || Rm.tp != 0 || Rm.btm != 0)
                    {
                      btRepStdNet.zRectNet new_sep = 
                        new btRepStdNet.zRectNet();

                      new_sep.rgt = Rm.rgt;

                      passt.Abstand = new_sep;
                    }
                  }
                }
              }

              // The original now sits at Pos; after removing it Pos points to the last inserted
              // piece, so the caller's increment moves past it.
              woerter.RemoveAt((Int32)Pos);
              Pos -= 1;
            }
          }
        }
        return nmb;
      }
      /// <summary>
      /// If this line is the variable, its content is replaced by one word with the value in the
      /// first word's font; otherwise the value goes to each word, and with RemVar the words are
      /// then cut apart by SplittZeile.
      /// </summary>
      public override void Var_Text(UInt32 ID, String Name, String Var, Boolean RemVar = false, System.Drawing.Graphics g = null)
      {
        if (VarEqual(ID, Name))
        {
          // The font is read before DeleteAll empties the list.
          PeldeMex.TbszFontSpec  spec = FirstObj().FontSpec;
          
          DeleteAll(null);
          AppendWort(0, Var, spec, 0, false, g);
        
          if (RemVar)
            VarRemove();
        }
        else
        {
          foreach (var iter in woerter)
            iter.Var_Text(ID, Name, Var, RemVar);
            
          // SplittZeile cuts only words flagged 4096 that contain separators.
          if (RemVar)
            SplittZeile();
            
          Dirty(true, 0);
          Draw(g);
        }
      }
      /// <summary>
      /// Var_Int, Var_Real and Var_Check pass the value to every word and then relayout and redraw
      /// the line.
      /// </summary>
      public override void Var_Int(UInt32 ID, String Name, Int32 Var, Boolean ShowP = true, System.Drawing.Graphics g = null)
      {
        foreach (var iter in woerter)
          iter.Var_Int(ID, Name, Var, ShowP);

        Dirty(true, 0);
        Draw(g);
      }
      public override void Var_Real(UInt32 ID, String Name, Double Var, Int32 Nachk = 2, Boolean ShowP = false, System.Drawing.Graphics g = null)
      {
        foreach (var iter in woerter)
          iter.Var_Real(ID, Name, Var, Nachk, ShowP);

        Dirty(true, 0);
        Draw(g);
      }
      public override void Var_Check(UInt32 ID, String Name, Boolean JaNein, System.Drawing.Graphics g = null)
      {
        foreach (var iter in woerter)
          iter.Var_Check(ID, Name, JaNein);

        Dirty(true, 0);
        Draw(g);
      }
      /// <summary>
      /// Returns the line itself when it matches; with Deep the words are searched in order and the
      /// first hit is returned.
      /// </summary>
      public override btBereichNet Obj(UInt32 ID, String Name, Boolean Deep=false)
      {
        if (VarEqual(ID, Name))
          return  this;
          
        if (Deep)
        {
          btBereichNet   fnd;
          
          foreach (var iter in woerter)
            if ((fnd = iter.Obj(ID, Name, Deep)) != null)
              return fnd;
        }

        return null;
      }
      /// <summary>
      /// The matching line gets a fixed inner width from its left edge; otherwise the request is
      /// passed to every word.
      /// </summary>
      public override void SetFldWidth(UInt32 ID, String Name, Int32 width, System.Drawing.Graphics dsp=null)
      {
        if (VarEqual(ID, Name))
        {
          // Clearing TZ_H_FITTOTEXT keeps FitToText from resizing the width back to the text.
          Options.Clear(TZ_H_FITTOTEXT);
          Bereich.rgt = Bereich.lft + width;
          CalcIRect();
        }
        else
          foreach (var iter in woerter)
            iter.SetFldWidth(ID, Name, width, dsp);

        Dirty(true, 0);
        Draw(dsp);
      }
      /// <summary>
      /// The name is changed only when this line has the form field style.
      /// </summary>
      public override void SetFldName(UInt32 ID, String Name, String NewFldName)
      { 
        if (VarEqual(ID, Name))
        {
          if (Style.Is(TB_IS_FORMFLD))
            VarFldName(NewFldName);
        }
        else
          foreach (var iter in woerter)
            iter.SetFldName(ID, Name, NewFldName);
      }
      /// <summary>
      /// The quick info is set only for a form field with the extended style and bit 1 of
      /// Ext_Style.
      /// </summary>
      public override void SetQuickinfo(UInt32 ID, String Name, String Info)
      { 
        if (VarEqual(ID, Name))
        {
          if (Style.Is(TB_IS_FORMFLD) && Style.Is(TB_EXT_STYLE) && Ext_Style.Is(1u))
            VarQuickinfo(Info);
        }
        else
          foreach (var iter in woerter)
            iter.SetQuickinfo(ID, Name, Info);
      }
    }
  }
