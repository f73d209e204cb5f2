/*
 * Lays out a printed report page as three stacked groups: header, body and footer. They sit inside
 * the page size minus, per side, the larger of the user border and the device's unprintable
 * margin. Setters for size, border, header and footer heights and gaps store the value in the
 * layout record and call ReOrgPage, which does nothing until InitPage has built the groups, so the
 * constructors set values first and then call InitPage and SetDisplay. Objects, for example those
 * read from the active file of a cached file list, are positioned relative to the last inserted
 * object, and a body overflow can trigger a page break on an attached output device. Read and
 * Write persist the layout record followed by the three groups, and a small index class pairs a
 * stream offset with a page number.
 */
using System;
using System.IO;
using System.Text;
using PeldeMex;
using static RepDllNet.btRepStdNet;

namespace RepDllNet
    {
	public class btRepPageNet
	{		// declaration of a page
		#region CONST
		public const uint TRP_LEFT			= 0x0001;	// adjust left border
		public const uint TRP_RIGHT			= 0x0002;	// adjust right border
		public const uint TRP_TOP			= 0x0004;	// adjust top border
		public const uint TRP_BOTTOM		= 0x0008;	// adjust bottom border

		/// <summary>
		/// Area numbers 1 to 3 are the Wo values accepted by TestObj, InsertObj and PageArea; any
		/// other number selects no group.
		/// </summary>
		public const uint TRP_HEAD			= 0x0001;	// page header
		public const uint TRP_BODY			= 0x0002;	// page body
		public const uint TRP_FOOT			= 0x0003;	// page footer

		/// <summary>Bereichsnummern, wie sie PageArea und InsertObj nehmen</summary>
		public enum Area
		{
			AreaHeader = (int)TRP_HEAD,
			AreaBody = (int)TRP_BODY,
			AreaFooter = (int)TRP_FOOT
		}

		/// <summary>
		/// Bits for the UsrMode argument of Border. A USR bit takes the printer's border for a side
		/// and a MIN bit its minimum border; when both are set for one side the MIN value wins
		/// because it is checked second.
		/// </summary>
		public const uint TRP_BDR_USR_L		= 0x0001;	// get border left
		public const uint TRP_BDR_USR_R		= 0x0002;	// get border right
		public const uint TRP_BDR_USR_T		= 0x0004;	// get border top
		public const uint TRP_BDR_USR_B		= 0x0008;	// get border bottom
		public const uint TRP_BDR_MINL		= 0x0010;	// get minimum border left
		public const uint TRP_BDR_MINR		= 0x0020;	// get minimum border right
		public const uint TRP_BDR_MINT		= 0x0040;	// get minimum border top
		public const uint TRP_BDR_MINB		= 0x0080;	// get minimum border bottom
		#endregion
		#region VARIABLE
		protected btGruppeNet head, foot, body;		// page header, footer and body object
		/// <summary>
		/// Anchor for the next insertion when no relative object is given; null makes the area
		/// group itself the anchor.
		/// </summary>
		protected btBereichNet lastobj;
		/// <summary>
		/// Files already opened, reused by OpenElmevexFile instead of opening the same path again.
		/// </summary>
		protected btRepElmevexListNet tbslist;		// manageable Elmevex-file list	
		/// <summary>
		/// Active file that GetElmevex reads from; null when none is open.
		/// </summary>
		protected btRepElmevexNet elmevex;
		protected btOutPutNet output;	// output device
		protected System.Drawing.Graphics dsp;
		/// <summary>
		/// Result of the last TestObj or InsertObj call, returned by Overflow.
		/// </summary>
		private bool overflow;
		/// <summary>
		/// Layout record with page size, border, header and footer heights and gaps, copies and
		/// page number; Read and Write persist it as a whole.
		/// </summary>
		private ElmevexREP_LAYOUT pageDef;
		private zDimensionNet realPage;	// real page size
		private zRectNet notPrintable;	// printer's unprintable range
		/// <summary>
		/// Largest bottom edge of objects inserted into the body since the last body clear or page
		/// break; MaxFreeHeight subtracts it from the body bottom.
		/// </summary>
		private uint greatestYPos;		// greatest y position on body area
		#endregion

		/// <summary>
		/// Resets state before the constructors apply size and borders; realPage stays null until
		/// CalcPreferences creates it.
		/// </summary>
		protected void _init()
		{
			overflow = false;
			dsp = null;
			elmevex = null;
			head = null;
			body = null;
			foot = null;
			lastobj = null;
			realPage = null;
			notPrintable = new zRectNet(0, 0, 0, 0);
			output = null;
			pageDef.copies = 1;
			pageDef.pageno = 0;
			pageDef.f_differ = 0;
			pageDef.f_height = 0;
			pageDef.h_differ = 0;
			pageDef.h_height = 0;
			greatestYPos = 0;
		}
		/// <summary>
		/// Removes all objects of each flagged area and calls RhmRemove and ShdRemove on it; the
		/// groups themselves remain, so the layout survives. lastobj is reset in every case, so the
		/// next insertion anchors to the area group.
		/// </summary>
		public void ClearPage(enumBtPageAreaNet Area = enumBtPageAreaNet.PageAll)
		{
			if (Area.HasFlag(enumBtPageAreaNet.PageHeader))
				{
					if (head != null)
						{
							head.DeleteAllObjekts(null);
							head.RhmRemove();
							head.ShdRemove();
						}
				}
			if (Area.HasFlag(enumBtPageAreaNet.PageBody))
				{
					if (body != null)
						{
							body.DeleteAllObjekts(null);
							body.RhmRemove();
							body.ShdRemove();
							// Only a body clear resets the high-water mark, since only body
							// insertions raise it.
							greatestYPos = 0;
						}
				}
			if (Area.HasFlag(enumBtPageAreaNet.PageFooter))
				{
					if (foot != null)
						{
							foot.DeleteAllObjekts(null);
							foot.RhmRemove();
							foot.ShdRemove();
						}
				}
			lastobj = null;
		}
		public void DetachOutPut()
		{
			output = null;
		}
		public void AttachOutPut(btOutPutNet Obj)
		{
			output = Obj;
		}

		/// <summary>
		/// Builds a default page of 2100 by 2970 with a border of 100 on each side and no header or
		/// footer. The setters called before InitPage only store values, because ReOrgPage returns
		/// while the groups are null.
		/// </summary>
		public btRepPageNet()
		{
			_init();
			Landscape(false);
			Border(new zRectNet(100, 100, 100, 100));
			HeadHeight(0);
			FootHeight(0);
			PageSize(new zDimensionNet(2100, 2970));
			InitPage();
			SetDisplay(null);
		}
		public btRepPageNet(btRepStdNet.zDimensionNet Seite, System.Drawing.Graphics g)
		{
			_init();
			Landscape(false);
			Border(new zRectNet(100, 100, 100, 100));
			HeadHeight(0);
			FootHeight(0);
			PageSize(Seite);
			InitPage();
			SetDisplay(g);
		}
		/// <summary>
		/// Calling PageSize before HeadHeight does not matter here, since ReOrgPage returns early
		/// until InitPage has created the groups.
		/// </summary>
		public btRepPageNet(btRepStdNet.zDimensionNet Seite, btRepStdNet.zRectNet Rand, int Kopf, int Fuss, System.Drawing.Graphics g)
		{
			_init();
			Landscape(false);
			Border(Rand);
			PageSize(Seite);
			HeadHeight(Kopf);
			FootHeight(Fuss);
			InitPage();
			SetDisplay(g);
		}
		~btRepPageNet()
		{   // Ablageobjekt löschen
			tbslist.Clear();
			tbslist = null;
			head = null;
			foot = null;
			body = null;
		}
		/// <summary>
		/// Creates the three groups from the current layout and a fresh file list, replacing any
		/// earlier ones, and throws if any is missing. Example: usable height 2770, header 150,
		/// header gap 20, footer 100, footer gap 20. That gives a body of 2480 starting 170 below
		/// the header's top and a footer starting 2670 below it, ending exactly at 2770.
		/// </summary>
		public void InitPage()
		{
			CalcPreferences();
			zPointNet p = BereichsUrsprung();
			
			// page header object
			head = new btGruppeNet(p, new zDimensionNet(realPage.width, HeadHeight()));
			if (head != null)
				{
					head.VarAdd(0, "Kopf");
					p.y += HeadHeight() + HeadDiff();
					// page body object
					body = new btGruppeNet(p, new zDimensionNet(realPage.width, realPage.height - HeadHeight() - HeadDiff() - FootHeight() - FootDiff()));
					if (body != null) 
						{
							body.VarAdd(0, "Körper");
							p.y += body.Height() + FootDiff();
							// page footer object
							foot = new btGruppeNet(p, new zDimensionNet(realPage.width, FootHeight()));
							if (foot != null)
								{
									foot.VarAdd(0, "Fuß");
								}
						}
				}
			tbslist = new btRepElmevexListNet();
			if (head == null || body == null || foot == null || tbslist == null) 
                throw new Exception("Fehler beim Objekte anlegen !");
		}
		/// <summary>
		/// Top-left corner of the header: the user border minus the unprintable offset, clamped at
		/// zero. A left border of 100 with an unprintable left of 40 gives x 60; with 150 it would
		/// be -50 and becomes 0.
		/// </summary>
		private zPointNet BereichsUrsprung()
		{
			zPointNet p = new zPointNet(pageDef.border.tl._x - notPrintable.lft, pageDef.border.tl._y - notPrintable.tp);
			if (p.x < 0)
				p.x = 0;
			if (p.y < 0)
				p.y = 0;
			return p;
		}
		/// <summary>
		/// Usable area is the page size minus, per side, the larger of border and unprintable
		/// margin; width 2100 with borders 100 and 100, unprintable left 150 and right 0 gives 2100
		/// - 150 - 100 = 1850.
		/// </summary>
		public void CalcPreferences()
		{
			if (realPage == null)
				realPage = new zDimensionNet();
			realPage.width =	(int)PageWidth() -
								Math.Max(pageDef.border.tl._x, notPrintable.lft) -
								Math.Max(pageDef.border.br._x, notPrintable.rgt);
			realPage.height =	(int)PageHeight() -
								Math.Max(pageDef.border.tl._y, notPrintable.tp) -
								Math.Max(pageDef.border.br._y, notPrintable.btm);
		}
		/// <summary>
		/// Re-fits the existing groups to the current layout, moving and resizing them top to
		/// bottom in the same arrangement InitPage uses. It returns unchanged while no page size is
		/// set or a group is missing, which lets setters run before InitPage.
		/// </summary>
		public void ReOrgPage()
        {
            var p = BereichsUrsprung();
			if ((pageDef.defPage._width == 0 && pageDef.defPage._height == 0) || head == null || foot == null || body == null)
				return;
			CalcPreferences();
			var dim = new zDimensionNet(realPage.width, realPage.height);
			if (head != null)
			{
				head.Move(p, 1u, null);
				dim.height = HeadHeight();
				head.Resize(dim, null);
			}
			p.y += HeadHeight() + HeadDiff();
			if (body != null)
			{
				body.Move(p, 1u, null);
				dim.height = realPage.height - HeadHeight() - HeadDiff() - FootHeight() - FootDiff();
				body.Resize(dim, null);
			}
			if (foot != null) 
			{
				// The footer position depends on the body's height after its Resize above.
				p.y += body.Height() + FootDiff();
				foot.Move(p, 1u, null);
				dim.height = FootHeight();
				foot.Resize(dim, null);
			}
		}
		/// <summary>
		/// Sets the drawing surface and derives the unprintable margins from it; a null surface, or
		/// one whose capability query at index 2 does not return 2, leaves all margins zero.
		/// </summary>
		public void SetDisplay(System.Drawing.Graphics g)
		{
			notPrintable.lft = notPrintable.tp = 0;
			notPrintable.btm = notPrintable.rgt = 0;

			if ((dsp = g) != null)
			{
				// The device handle is released in both branches, and before g is used again for
				// the unit conversions below.
				var dc = g.GetHdc();
				if (dc != IntPtr.Zero)
				{
					if (Win32Dev.GetDeviceCaps(dc, 2) == 2)
					{
						var pDim = new zDimensionNet(Win32Dev.GetDeviceCaps(dc, 110), Win32Dev.GetDeviceCaps(dc, 111));
						var npDim = new zDimensionNet(Win32Dev.GetDeviceCaps(dc, 4) * 10, Win32Dev.GetDeviceCaps(dc, 6) * 10);
						int x = Win32Dev.GetDeviceCaps(dc, 112);
						int y = Win32Dev.GetDeviceCaps(dc, 113);
						g.ReleaseHdc(dc);
						pDim = RepGlobNet.DPdimToLP(pDim, g);
						// Left and top margins are the converted device offsets plus one; right
						// and bottom take what remains of the converted full size after the scaled
						// size and the left or top margin.
						notPrintable.lft = RepGlobNet.DPcoToLPx(x, g) + 1;
						notPrintable.tp = RepGlobNet.DPcoToLPy(y, g) + 1;
						notPrintable.rgt = pDim.width - npDim.width - notPrintable.lft;
						notPrintable.btm = pDim.height - npDim.height - notPrintable.tp;
					}
					else
					{
						g.ReleaseHdc(dc);
					}
				}
			}
			// Re-applying the current size runs ReOrgPage so the groups pick up the new margins;
			// SetDirty then flags all three areas.
			PageSize(pageDef.defPage._width, pageDef.defPage._height);
			SetDirty(true);
		}
		public System.Drawing.Graphics GetDisplay()
		{
			return dsp;
		}
		/// <summary>
		/// Makes a file the active one, reusing a cached entry when the list already holds the
		/// path. Only the upper four bits of PathMode count: 0x2000 prefixes GetRepElmevexPath and
		/// takes priority over 0x1000, which prefixes GetRepLocalPath. Returns 1 while a file is
		/// active, otherwise 0.
		/// </summary>
		public int OpenElmevexFile(string Datei, uint PathMode = 0)
		{
			String sPath = "";
			PathMode &= 0xf000; // test for the right bit's
            if ((PathMode & 0x2000) == 0x2000)
			{
				sPath = RepGlobNet.GetRepElmevexPath();
				sPath += "\\";
			}
			else if ((PathMode & 0x1000) == 0x1000)
			{
				sPath = RepGlobNet.GetRepLocalPath();
				sPath += "\\";
			}
			sPath += Datei;

			// Same path as the active file: nothing to look up or reopen.
			if (elmevex != null && elmevex.Name == sPath)
				return 1;

			if ((elmevex = tbslist.IsInList(sPath)) != null)	{	// Elmevex-Datei im Verzeichnis aktiviert ?
				if (!elmevex.Ok())
					elmevex.Open(0x4000);
			} else {
				// A new file is cached only when it opened; otherwise it is closed and no file is
				// active.
				if ((elmevex = new btRepElmevexNet(sPath, 0x4000))!= null && elmevex.Ok())
					tbslist.Append(elmevex);
				else {
					if (elmevex != null) {
						elmevex.Close(true);
						elmevex = null;
					}
				}
			}
			return ((elmevex != null)? 1 : 0);
		}
		/// <summary>
		/// Activates a given file object, adding it to the list when no equal entry is found and
		/// reopening a listed entry that is not open.
		/// </summary>
		public int OpenElmevexFile(btRepElmevexNet Elmevex)
		{	// in Elmevex Speicherliste ?
			if ((elmevex = tbslist.IsInList(Elmevex)) != null)
				{
					if (!elmevex.Ok())
						elmevex.Open(0x4000);
				}
			else
				tbslist.Append(Elmevex);
			// Elmevex becomes the active file even when the list already holds an equal entry.
			elmevex = Elmevex;
			return ((elmevex != null) ? 1 : 0);
		}
		/// <summary>
		/// Closes the active file; it stays in the list, where the path overload finds it and
		/// reopens it.
		/// </summary>
		public void CloseElmevexFile()
		{
			if (elmevex != null)
			{
				elmevex.Close(true);
				elmevex = null;
			}
		}
		public void CloseAllElmevexFiles()
		{	// all Elmevex-files in liste deletes
			tbslist.Clear();
		}
		/// <summary>
		/// Reads an object from the active file and places it through InsertObj; with no object
		/// found nothing is inserted and null is returned.
		/// </summary>
		public btBereichNet InsertElmevex(int Wo, uint Wie, btBereichNet Rel, btRepStdNet.zPointNet Pos, uint Id, string Name)
		{
			btBereichNet pObj = GetElmevex(Id, Name);
			if (pObj != null) 
                InsertObj(Wo, Wie, Rel, Pos, pObj);
			return pObj;
		}
		public btBereichNet GetElmevex(uint Id, string Name)
		{
			btBereichNet pObj = null;
			if (elmevex != null)
				{
					pObj = elmevex.ObjRead(Id, Name);
					// A one-member group that is not a link list is unwrapped, so the caller gets
					// the member itself.
					if (pObj != null && ((btGruppeNet)pObj).Count() == 1 && !pObj.IsLinkList()) 
					{	// portray the object if it's a block with only one object
						btBereichNet b = ((btGruppeNet)pObj).ExtractObj(0);
						if (b != null)
							pObj = b;
					}
			}
		return pObj;
		}
		public btBereichNet LastObj()
		{
			return lastobj;
		}
		/// <summary>
		/// Positions Obj as InsertObj would and reports whether it would overflow the body, but
		/// adds it to no group and leaves lastobj unchanged; the object keeps the position MoveTo
		/// gave it.
		/// </summary>
		public bool TestObj(int Wo, uint Wie, btBereichNet Rel, btRepStdNet.zPointNet Pos, btBereichNet Obj)
		{	// position checking without insertion
			overflow = false;
			if (Obj != null)
			{
				btGruppeNet Grp = null;
				switch (Wo)
					{
					case 1:
						Grp = head;
						break;
					case 2:
						Grp = body;
						break;
					case 3:
						Grp = foot;
						break;
					}
				// Without a relative object the last inserted one is used, or the area group when
				// nothing was inserted since the last clear.
				if (Rel == null)
					{
						Rel = Grp;
						if (lastobj != null)
							Rel = lastobj;
					}
				// Zero selects the same default placement mode InsertObj uses; bit 0x1000 is then
				// cleared for the test only.
				if (Wie == 0)
					Wie = 4249u;
				Wie &= ~0x1000u;
				if (Obj.IsDirty())
					if (dsp != null)
						Obj.ReOrgObj(dsp);
				Obj.MoveTo(Rel, Wie, Pos);
				if (Wo == 2 && Obj.BY2() > Grp.BY2()) 
                    overflow = true;
			}
			return overflow;
		}

		/// <summary>
		/// Adds Obj to the area numbered Wo and positions it relative to Rel; only the body can
		/// overflow, when the object's bottom lies below the body's bottom.
		/// </summary>
		public bool InsertObj(int Wo, uint Wie, btBereichNet Rel, btRepStdNet.zPointNet Pos, btBereichNet Obj)
		{
			overflow = false;
			if (Obj != null)
			{	// Objekt graphical testing
				btGruppeNet Grp = null;
				switch (Wo)
				{
					case 1:
						Grp = head;
						break;
					case 2:
						Grp = body;
						break;
					case 3:
						Grp = foot;
						break;
				}
				if (Obj.IsDirty()) {
					if (dsp != null)
						Obj.ReOrgObj(dsp);
				}
				// Appended before MoveTo, so on overflow the object has to be extracted or deleted
				// again.
				Grp.AppendObj(Obj);	// object readjusted in block of special area
				if (Rel == null) {
					Rel = Grp;
					if (lastobj != null)
						Rel = lastobj;
				}
				if (Wie == 0)
					Wie = 4249u;
				Obj.MoveTo(Rel, Wie, Pos);
				// head or footer area doesn't have overflow state
				if (Wo == 2 && Obj.BY2() > Grp.BY2()) {
					// out of range test for page body
					overflow = true;
					if (output != null) {	// object extract on device
						// When the object is the body's only member nothing is extracted and no
						// page break is made; it stays and only the overflow flag is set.
						if (Grp.Count() > 1) {
							Grp.ExtractObj(Obj);
							lastobj = null;
							// reset line's state
							greatestYPos = 0;
							// After the page break the object is inserted again by the recursive
							// call below, with lastobj null so it anchors to the body group.
							output.PageBreak();					// page break on the device
							// char block must rejoin ?
							if (Grp.Count() == 0) {
								lastobj = Grp;			// object rejoin on pos
								Wie = 4149u;
								if (Obj.BX1() > Border().lft)	// Objekt schneidet linken Seitenrand
									{
										Pos = new zPointNet(Obj.BX1() - Border().lft, 0);
									}
								else
										Pos.x = Pos.y = 0;
							}
							InsertObj(Wo, Wie, lastobj, Pos, Obj);  // character object rejoin on to the substituted page
						}
					}
					else {
						// Without an output device the overflowing object is removed from the body
						// again.
						Grp.DeleteObj(Obj);
					}
				}
				else {
					// insert character object
					lastobj = Obj;
					// Only body insertions raise the high-water mark used by MaxFreeHeight.
					if (Wo == 2 && lastobj != null)
						greatestYPos = Math.Max(greatestYPos, (uint)lastobj.BY2());
					// Records the area of the last successful insertion in a static field shared
					// by all pages.
					_lastArea = Wo;
				}
		}
		return overflow;
	}
	public bool Overflow()
	{
		return overflow;
	}
	/// <summary>
	/// Space left below the lowest inserted body object: body bottom 2750 with greatestYPos 1200
	/// gives 1550, and after a body clear the result is the body bottom itself.
	/// </summary>
	public uint MaxFreeHeight()
	{
		return ((uint)body.BY2() - greatestYPos);
	}
	/// <summary>
	/// The same object that CalcPreferences updates in place is returned, so later recalculations
	/// show through it.
	/// </summary>
	public zDimensionNet RealSize()
	{
		return realPage;
	}
	public zDimensionNet PageSize()
	{
		return new zDimensionNet(pageDef.defPage._width, pageDef.defPage._height);
	}
	public uint PageHeight()
	{
		return (uint)pageDef.defPage._height;
	}
	public uint PageWidth()
	{
		return (uint)pageDef.defPage._width;
	}
	public void Copies(uint Anzahl)
	{
		pageDef.copies = Anzahl;
	}
	public uint Copies()
	{
		return pageDef.copies;
	}
	/// <summary>
	/// Both overloads store the size and then re-fit the groups.
	/// </summary>
	public void PageSize(zDimensionNet Groesse)
	{
		pageDef.defPage._width = Groesse.width;
		pageDef.defPage._height = Groesse.height;
		ReOrgPage();
	}
	public void PageSize(int Breite, int Hoehe)
	{
		pageDef.defPage._width = Breite;
		pageDef.defPage._height = Hoehe;
		ReOrgPage();
	}
	public bool Landscape()
		{
		return pageDef.landscape;
	}
	/// <summary>
	/// Only stores the flag; no re-layout follows.
	/// </summary>
	public void Landscape(bool Aktivate)
		{
		pageDef.landscape = Aktivate;
	}
	/// <summary>
	/// The br corner holds the right and bottom border widths, not coordinates, as CalcPreferences
	/// subtracts them from the page size.
	/// </summary>
	public zRectNet Border()
		{
		return new zRectNet(pageDef.border.tl._x, pageDef.border.tl._y, pageDef.border.br._x, pageDef.border.br._y);
	}
	public void Border(zRectNet Brdr, uint UsrMode = 0)
		{
		Border(Brdr.lft, Brdr.rgt, Brdr.tp, Brdr.btm, UsrMode);
	}
	/// <summary>
	/// With UsrMode set and a display, the chosen sides are replaced by printer values and the
	/// result passes through Pruefe, which may adjust it. The page is re-fitted only when a value
	/// actually changed.
	/// </summary>
	public void Border(int Links, int Rechts, int Oben, int Unten, uint UsrMode = 0)
		{
		if (UsrMode != 0 && dsp != null) {
			btUsrPrinterNet prn = new btUsrPrinterNet(RepGlobNet.GetFontList().GetCalcDisplay(dsp));
			if ((UsrMode & TRP_BDR_USR_L) == TRP_BDR_USR_L)
				Links = prn.RandLinks();
			if ((UsrMode & TRP_BDR_MINL) == TRP_BDR_MINL)
				Links = prn.MinRandLinks();
			if ((UsrMode & TRP_BDR_USR_R) == TRP_BDR_USR_R)
				Rechts = prn.RandRechts();
			if ((UsrMode & TRP_BDR_MINR) == TRP_BDR_MINR)
				Rechts = prn.MinRandRechts();
			if ((UsrMode & TRP_BDR_USR_T) == TRP_BDR_USR_T)
				Oben = prn.RandOben();
			if ((UsrMode & TRP_BDR_MINT) == TRP_BDR_MINT)
				Oben = prn.MinRandOben();
			if ((UsrMode & TRP_BDR_USR_B) == TRP_BDR_USR_B)
				Unten = prn.RandUnten();
			if ((UsrMode & TRP_BDR_MINB) == TRP_BDR_MINB)
				Unten = prn.MinRandUnten();
			var chk = pageDef.border;
			chk.tl._x = Links;
			chk.tl._y = Oben;
			chk.br._x = Rechts;
			chk.br._y = Unten;
			prn.Pruefe(ref chk, true);
			Links = chk.tl._x;
			Oben = chk.tl._y;
			Rechts = chk.br._x;
			Unten = chk.br._y;
		}
		if (	pageDef.border.tl._x != Links || pageDef.border.tl._y != Oben ||
				pageDef.border.br._x != Rechts || pageDef.border.br._y != Unten)
		{
			pageDef.border.tl._x = Links;
			pageDef.border.tl._y = Oben;
			pageDef.border.br._x = Rechts;
			pageDef.border.br._y = Unten;
			ReOrgPage();
		}
	}
	public int HeadHeight()
	{
		return pageDef.h_height;
	}
	/// <summary>
	/// A zero header height also zeroes the header gap, so the body starts at the header's origin.
	/// </summary>
	public int HeadHeight(int Hoehe)
	{
		if ((pageDef.h_height = Hoehe) == 0)
			HeadDiff(0);
		ReOrgPage();
		return HeadHeight();
	}
	public int FootHeight()
	{
		return pageDef.f_height;
	}
	public int FootHeight(int Hoehe)
	{
		// A zero footer height also zeroes the footer gap, so the body reaches the bottom of the
		// usable area.
		if ((pageDef.f_height = Hoehe) == 0)
			FootDiff(0);
		ReOrgPage();
		return FootHeight();
	}
	public int HeadDiff()
	{
		return pageDef.h_differ;
	}
	/// <summary>
	/// The gap is stored as given even while the header height is zero.
	/// </summary>
	public int HeadDiff(int Abstand)
	{
		pageDef.h_differ = Abstand;
		ReOrgPage();
		return HeadDiff();
	}
	public int FootDiff()
	{
		return pageDef.f_differ;
	}
	public int FootDiff(int Abstand)
	{
		pageDef.f_differ = Abstand;
		ReOrgPage();
		return FootDiff();
	}
	public uint PageNo()
	{
		return pageDef.pageno;
	}
	public void PageNo(uint SNr)
	{
		pageDef.pageno = SNr;
	}
	/// <summary>
	/// Returns the group for area 1, 2 or 3 and null for any other number.
	/// </summary>
	public btGruppeNet PageArea(int Area)
	{
		btGruppeNet pGrp = null;
		switch (Area)
		{
			case 1:
				pGrp = head;
				break;
			case 2:
				pGrp = body;
				break;
			case 3:
				pGrp = foot;
				break;
		}
		return pGrp;
	}
    public btRepElmevexListNet ElmevexListe()
    {
        return tbslist;
    }

	/// <summary>
	/// Replaces the layout record and the contents of the three groups from the stream, reading
	/// header, body and footer in the order Write uses. Returns 1 only when all three reads
	/// succeed; reading stops at the first failing group, and the page is then not re-fitted.
	/// </summary>
	public int Read(System.IO.FileStream FHandle)
	{
		int ret = 0;
		// first clear page datatyp
		ClearPage(enumBtPageAreaNet.PageAll);
		BinaryReader file = new BinaryReader(FHandle, System.Text.Encoding.Default);
		pageDef = RdWrUtil.Read_REP_LAYOUT(file);
		if (head.Read(file, 0) != 0 && body.Read(file, 0) != 0 && foot.Read(file, 0) != 0)
			{
				ReOrgPage();
				ret++;
			}
		return ret;
	}
	/// <summary>
	/// Writes the layout record, then header, body and footer, stopping at the first failure and
	/// returning 0, so the stream may then hold only part of a page.
	/// </summary>
	public int Write(System.IO.FileStream FHandle)
	{
		int ret = 0;
		BinaryWriter file = new BinaryWriter(FHandle, System.Text.Encoding.Default);
		if (!RdWrUtil.Write_REP_LAYOUT(file, ref pageDef))
			return ret;
		if (head.Write(file, 0) != 0 && body.Write(file, 0) != 0 && foot.Write(file, 0) != 0)
			ret++;
		return ret;
	}
	public int WriteAsImage(string ToFile)
	{
		int ret = 0;

		return ret;
	}
	/// <summary>
	/// Passes the flag to each existing group with 1 as second argument.
	/// </summary>
	public void SetDirty(bool Dirty)
	{
		if (head != null)
			head.Dirty(Dirty, 1);
		if (body != null)
			body.Dirty(Dirty, 1);
		if (foot != null)
			foot.Dirty(Dirty, 1);
	}
	/// <summary>
	/// Draws nothing without a display; otherwise draws header, body and footer in that order.
	/// </summary>
	public virtual void Draw()
	{
		if (dsp != null)
		{	// page header, body and footer draw
			if (head != null)
				head.Draw(dsp);
			if (body != null)
				body.Draw(dsp);
			if (foot != null)
				foot.Draw(dsp);
		}
	}
	/// <summary>
	/// Flags for ClearPage; PageFooter is 0x04 while the footer's area number is 3, so these values
	/// cannot be used as Wo area numbers.
	/// </summary>
	[Flags]
    public enum enumBtPageAreaNet
		{
			PageHeader	= 0x01,
			PageBody	= 0x02,
			PageFooter	= 0x04,
			PageAll		= 0x07
		};

	// globale variablen

	static int _lastArea;
	}

/// <summary>
/// Index entry pairing a stream position with a page number.
/// </summary>
public class btRepPageIdxNet
	{	// declaration of a page index
	public btRepPageIdxNet()
		{
			offset = 0;
			pageno = 0;
		}
	public btRepPageIdxNet(long Position, int Seite)
		{
			offset = Position;
			pageno = (uint)Seite;
		}
	public long Offset()
		{
			return offset;
		}
	public int PageNo()
		{
			return (int)pageno;
		}
	public void Offset(long Position)
		{
			offset = Position;
		}
	public void PageNo(uint Seite)
		{
			pageno = Seite;
		}
	/// <summary>
	/// Writes 12 bytes, the 8-byte offset followed by the 4-byte page number; Read expects the same
	/// order.
	/// </summary>
	public bool Write(System.IO.BinaryWriter bw)
		{
			bw.Write(offset);
			bw.Write(pageno);
			return true;
		}
	public bool Read(System.IO.BinaryReader br)
		{
			offset = br.ReadInt64();
			pageno = br.ReadUInt32();
			return true;
		}
	private long offset;
	private uint pageno;
	}
}
