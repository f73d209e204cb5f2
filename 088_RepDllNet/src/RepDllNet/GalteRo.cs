/*
 * Serializes a report's signature fields and keeps the tab-stop and per-page variable lists.
 * btSignNet writes its base area data first. It then writes a REP_SIGNUM record carrying the mode
 * flags. Unless TS_NO_SIGN is set, a nested signum of parts, each holding points, follows through
 * PeldeMex.RdWrUtil. Read consumes the same nesting and counts in the same order. btTabInfoListNet
 * keeps a running total of tab lengths in step with its entries.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;

namespace RepDllNet
{

	public class btPDFVariableNet
	{
		private string pdfdatei;
		/// <summary>
		/// One inner list per page. Seiten hands out this same list, so changes made by a caller
		/// change this object.
		/// </summary>
		private List  <List<btBereichNet>> vars;

		public string PDFDatei
		  {
		  get {return pdfdatei;}
		  set {this.pdfdatei = value;}
		  }

		public btPDFVariableNet()
		  {
		  vars = new List  <List<btBereichNet>>();
		  }

		public uint anzpages()
			{
			if (vars != null)
				{
				return((uint)vars.Count);
				}
			return(0);
			}

		public List<btBereichNet> SeitenVariable(int i)
			{
			// There is no range check: i outside 0 to anzpages()-1 makes the List indexer throw
			// ArgumentOutOfRangeException.
			return(vars[i]);
			}

		public List  <List<btBereichNet>> Seiten()
			  {
			  return(vars);
			  }
		}

	class Field
		{
		public string name;
		public string type;
		public string value;
		public string align;
		public int    pageno;
		public float  x, y;
		public float  w, h;
		public bool   ignore;
		public string repname;
		public string quickinfo;
		}

	public class btSignPktNet
		{
		private int x;
		private int y;
		private int dicke;

		  /// <summary>
		  /// Returns 1 if the writer reports success and 0 otherwise; Mode is not used here.
		  /// </summary>
		  public int Write(BinaryWriter bw, int Mode=0)
			{
			PeldeMex.Elmevex_SIGNUM_PKT Obj = new PeldeMex.Elmevex_SIGNUM_PKT();
			Obj.x     = x;
			Obj.y     = y;
			Obj.dicke = dicke;
			if (PeldeMex.RdWrUtil.Write_SIGNUM_PKT(bw, ref Obj))
				  {
				  return(1);
				  }
			return(0);    
			}

		  public int Read(BinaryReader br, int Mode=0)
			{
			PeldeMex.Elmevex_SIGNUM_PKT Obj;
			int ok=1;

			Obj = PeldeMex.RdWrUtil.Read_SIGNUM_PKT(br);
			// A null record means nothing was read, so the point keeps its old values and 0 is
			// returned.
			if (Obj == null)
				return(0);
			x     = Obj.x;
			y     = Obj.y;
			dicke = Obj.dicke;
			return(ok);
			}
		}

	public class btSignPartNet
		{
		private List  <btSignPktNet> pkts;

		  public void Clear()
			{
			}

		  public btSignPartNet()
			{
			this.pkts = new List  <btSignPktNet>();
			}

		public int Write(BinaryWriter bw, int Mode=0)
			{
			int ok = 1;
			PeldeMex.Elmevex_SIGNUM_PART Obj = new PeldeMex.Elmevex_SIGNUM_PART();
			// The point count goes first so the reader knows how many points follow. The loop
			// stops at the first point that fails and returns 0.
			Obj.points = (uint)pkts.Count;
			if (PeldeMex.RdWrUtil.Write_SIGNUM_PART(bw, ref Obj) == false)
				return(0);

			for (int i=0; i<Obj.points; i++)
				{
				ok = pkts[i].Write(bw, Mode);
				if (ok == 0)
					break;
				}
			return(ok);
			}

		  public int Read(BinaryReader br, int Mode=0)
			{
			int ok=1;
			btSignPktNet pkt;

			Clear();
			PeldeMex.Elmevex_SIGNUM_PART Obj = PeldeMex.RdWrUtil.Read_SIGNUM_PART(br);
			if (Obj != null)
				{
				// Reads exactly the count from the header. A point that fails to read is not
				// added, because the break comes before Add.
				for (uint i=0; i<Obj.points; i++)
					{
					pkt = new btSignPktNet();
					if (pkt != null)
						{
						ok = pkt.Read(br, Mode);
						if (ok == 0)
							break;
						}
					this.pkts.Add(pkt);
					}
				}
			return(ok);
			}


		}

	public class btSignumNet
		{
		private List  <btSignPartNet> parts;

		  public void Clear()
			{
			}
		  public btSignumNet()
		    {
			this.parts = new List  <btSignPartNet>();
			}

		  public int Write(BinaryWriter bw, int Mode=0)
			{
			int ok = 1;
			PeldeMex.Elmevex_SIGNUM Obj = new PeldeMex.Elmevex_SIGNUM();
			// The layout is part count, then each part with its own point count and points.
			// Example: parts with 3 and 5 points give header 2, part header 3, three points, part
			// header 5, five points.
			Obj.parts = (uint)parts.Count;
			if (PeldeMex.RdWrUtil.Write_SIGNUM(bw, ref Obj) == false)
				return(0);

			for (int i=0; i<Obj.parts; i++)
				{
				ok = parts[i].Write(bw, Mode);
				if (ok == 0)
					break;
				}
			return(ok);
			}

		  public int Read(BinaryReader br, int Mode=0)
			{
			int ok=1;
			btSignPartNet part;

			Clear();
			PeldeMex.Elmevex_SIGNUM Obj = PeldeMex.RdWrUtil.Read_SIGNUM(br);
			if (Obj != null)
				{
				for (uint i=0; i<Obj.parts; i++)
					{
					part  = new btSignPartNet();
					if (part != null)
						{
						ok = part.Read(br, Mode);
						if (ok == 0)
							break;
						}
					this.parts.Add(part);
					}
				}
			return(ok);
			}

		  public btSignumNet Clone()
			{
			btSignumNet back = new btSignumNet();
			if (back != null)
				{
				if (parts.Count > 0)
					{
					// The clone gets its own list, but AddRange puts the same btSignPartNet
					// references into it, so both objects share the parts.
					back.parts.AddRange(parts);
					}
				}
			return(back);
			}
		}

	public class btSignNet : btBereichNet
		{
		/// <summary>
		/// These flags are bits held in mode. TS_NO_SIGN leaves out the signum block in both Write
		/// and Read, and every Read clears TS_NO_DELETE.
		/// </summary>
		public const int TS_NO_SIGN = 0x0001;
		public const int TS_NO_DELETE = 0x1000;
		public const int TS_IS_SIGNING = 0x2000;
		public const int TS_DELAYED_SIGN = 0x0002;

		private btToolsNet.btStyleNet mode;
		protected btSignumNet signum;

		  public btSignNet() { _Init(); }

		  public btSignNet(btSignNet Obj): base(Obj)
			{
			_Init();
			// By this point the base constructor has copied the area data and _Init has reset
			// mode. The mode value is then copied and the signum cloned.
			mode.Value = Obj.mode.Value;
			if (Obj.signum != null)
				{
				signum    = Obj.signum.Clone();
				}
			Dirty(true, 0);
			}

		  private void _Init()
		     {
		     // A new field starts with Art 11 and TS_NO_SIGN, so it writes no signum until that
		     // flag is cleared.
		     this.Art = 11;
			 this.mode = new btToolsNet.btStyleNet();
			 mode.Set(TS_NO_SIGN);
			 }


		  public override int Write(BinaryWriter bw, int Mode=0)
			{
			int ok = 0;
			// If the base write returns 0, nothing more is written and 0 is returned.
			if ((ok = base.Write(bw, Mode)) != 0)
			  {
			  PeldeMex.ElmevexREP_SIGNUM Obj;
			  Obj.mode = mode.Value;
			  if (PeldeMex.RdWrUtil.Write_REP_SIGNUM(bw, ref Obj) == false)
				{
				return(0);
				}
			  // The signum is written only while TS_NO_SIGN is clear and the object exists. Its
			  // result then becomes the return value.
			  if (mode.Is(TS_NO_SIGN) != true)
				{
				if (signum != null)
					{
					ok = signum.Write(bw, Mode);
					}
				}
			  }
			return(ok);
			}

		  public override int Read(BinaryReader br, int Mode=0)
			{
			int ok=1;

			if ((ok = base.Read(br, Mode)) != 0)
			  {
			  PeldeMex.ElmevexREP_SIGNUM Obj = PeldeMex.RdWrUtil.Read_REP_SIGNUM(br);
			  mode.Value = Obj.mode;
			  // The flag is removed whatever the stream held.
			  mode.Clear(TS_NO_DELETE);
			  if (mode.Is(TS_NO_SIGN) != true)
				{
				if (this.signum != null)
				    {
				    this.signum.Clear();
					}
				else
				    {
				    this.signum = new btSignumNet();
					}
			    // Mode is not passed on, so the signum reads with the default 0.
			    ok = this.signum.Read(br);
				}
			  }
			return(ok);
			}

		  public override btBereichNet Clone()
			{
		    return(new btSignNet(this));
			}

		  public override void SetFldWidth(uint ID, string Name, int width, Graphics dsp=null)
			{
			if (VarEqual(ID, Name))
				{
				// Only the right edge moves: lft 100 and width 50 give rgt 150. The inner
				// rectangle is then recomputed and the field redrawn.
				Bereich.rgt = Bereich.lft + width;
				CalcIRect();
				Dirty(true, 0);
				Draw(dsp);
				}
			return;
			}

		  public override void SetFldName(uint ID, string Name, string NewFldName)
			{
			if (VarEqual(ID, Name))
				{
				// The name changes only when ID and Name match and the style marks a form field.
				if (Style.Is(TB_IS_FORMFLD))
					{
				    VarFldName(NewFldName);
					}
				}
			}

		public override void SetQuickinfo(uint ID, string Name, string Info)
		    {
			if (VarEqual(ID, Name))
				{
				if (Style.Is(TB_IS_FORMFLD))
					{
					if (Style.Is(TB_EXT_STYLE))
						{
				        // A quickinfo is stored only when form-field style, extended style and bit
				        // 1 of Ext_Style are all set.
				        if (Ext_Style.Is(1u))
							{
							VarQuickinfo(Info);
							}
						}
					}
				}
		    }
		}

	public class btTabInfoNet
		{
		private uint laenge;
		private uint options;

		public uint Len
		    {
		    set {this.laenge = value;}
		    get {return(laenge);}
		    }

		public uint Options
		    {
		    set {this.options = value;}
		    get {return(options);}
		    }
		}

	public class btTabInfoListNet
		{
		private uint laenge;
		/// <summary>
		/// laenge is the sum of every entry's Len. The Info setter replaces the list without
		/// touching it, and ReCalcTabLen rebuilds it.
		/// </summary>
		protected List  <btTabInfoNet> info;

		public uint Laenge
			{
			set {this.laenge = value;}
			get {return(laenge);}
			}

		public List  <btTabInfoNet> Info
			{
			set {this.info = value;}
			get {return(info);}
			}

		public btTabInfoListNet()
			{
			this.info = new List <btTabInfoNet>();
			}

		public void AppendItem(uint Pos, btTabInfoNet Obj=null)
			{
			if (Obj == null)
				{
				Obj = new btTabInfoNet();
				}
			// The entry goes after Pos, not at it: with three entries and Pos 0 it lands at index
			// 1. A Pos at or past Count appends.
			if (Pos < info.Count)
				{
				info.Insert((int)(Pos+1), Obj);
				}
			else
				{
				info.Add(Obj);
				}
			this.laenge += Obj.Len;
			}

		public void Len(uint Pos, uint Laenge)
			{
			if (Pos < info.Count)
				{
				// The old length is subtracted before the new one is added. Example: a total of 30
				// with an entry changed from 10 to 25 gives 45.
				this.laenge    -= info[(int)Pos].Len;
				info[(int)Pos].Len = Laenge;
				this.laenge    += info[(int)Pos].Len;
				}
			}

		public uint Len(uint Pos)
			{
			if (Pos < info.Count)
				{
				return(info[(int)Pos].Len);
				}
			return(0);
			}

		public void Options(uint Pos, uint Option)
			{
			if (Pos < info.Count)
				{
				info[(int)Pos].Options = Option;
				}
			}

		public uint Options(uint Pos)
			{
			if (Pos < info.Count)
				{
				return(info[(int)Pos].Options);
				}
			return(0);
			}

		internal void ReCalcTabLen()
		    {
			this.laenge = 0;
			foreach (btTabInfoNet tabInfo in info)
				{
				this.laenge += tabInfo.Len;
				}
		    }

		public uint Count()
			{
			if (info == null)
				return(0);
			return((uint)info.Count);
			}

		/// <summary>Hängt einen leeren Eintrag am Ende an.</summary>
		public void AppendItem()
			{
			// Count() fails the Pos < Count test, so a new entry of length 0 is appended.
			AppendItem(Count());
			}

		/// <summary>Löscht den letzten Eintrag; bei leerer Liste geschieht nichts.</summary>
		public int DeleteItem()
			{
			// On an empty list, Count() - 1 wraps to uint.MaxValue. That fails the range check, so
			// 0 is returned.
			return(DeleteItem(Count() - 1));
			}

		  public int DeleteItem(uint Pos)
		    {
			int back = 0;

			// Returns 1 when an entry was removed, after taking its length off the total, and 0
			// when Pos is out of range.
			if (Pos < info.Count)
				{
				this.laenge   -= info[(int)Pos].Len;
				info.RemoveAt((int)Pos);
				back++;
				}
			return(back);
			}
		}
}
