/*
 * Builds and draws an Interleaved 2 of 5 barcode report element from a digit string. Setting the
 * text through Charset, or loading it in Read, calls CreateBarCode, which turns digit pairs into a
 * list of bar and gap stripes through _tab2of5 and sums their widths into fitwidth. ReOrgObj uses
 * fitwidth to size the content area when TCB_FIT is on. Draw walks the stripe list from left to
 * right, filling only the bars, optionally rotated and with the text printed below. Write and Read
 * must keep the same field order.
 */
using System;
using System.Collections.Generic;
using sm = System;

namespace RepDllNet {
	public class btBarCodeNet : btBereichNet{

		/// <summary>
		/// Only one symbology exists; its value is stored as the style field of the serialized
		/// record.
		/// </summary>
		public enum BarCodeType {
			Interleaved2of5 = 0,
		}

		/// <summary>
		/// Pairs a character with a 5-bit pattern; bits are tested from 0x10 down to 0x01, and a
		/// set bit gives a wide stripe.
		/// </summary>
		public struct CODE2_5I {
			public char zeichen;
			public UInt32 wert;

			public CODE2_5I(char z, UInt32 w) {
				zeichen = z;
				wert = w;
			}
		}
		/// <summary>
		/// Option bits tested through options.Is; TCB_FORMAT also decides whether a format string
		/// follows the charset in the stream.
		/// </summary>
		public const uint	TCB_FIT      = 0x000001;
		public const uint	TCB_CHECKCHAR= 0x000002;
		public const uint	TCB_TEXT     = 0x000004;
		public const uint	TCB_FORMAT   = 0x000008;
		public const uint	TCB_VERTICAL = 0x000010;

		/// <summary>
		/// Default narrow stripe width in the content rectangle's units; wide stripes are 2.5 times
		/// this.
		/// </summary>
		public const uint	TCB_STD_WIDTH= 0x000004;
                                              
		private	btToolsNet.btStyleNet			options;
		private	BarCodeType		type;
		private	uint			width;
		private	btRepStdNet.zColorNet			color;
		private	string			charset;
		private	string			format;
		/// <summary>
		/// Sum of all stripe widths from the last CreateBarCode; when TCB_FIT is set, ReOrgObj uses
		/// it as the content length along the bar axis.
		/// </summary>
		private	uint			fitwidth;
		private	List<BarCodeStripeNet>	barcode;

		/// <summary>
		/// The '\0' entry ends both lookup loops: a character not in the table stops there and gets
		/// value 0, so all five of its stripes come out narrow.
		/// </summary>
		public static CODE2_5I[] _tab2of5 = { new CODE2_5I( '1',	0x11 ),
			new CODE2_5I( '2',	0x09 ),
			new CODE2_5I( '3',	0x18 ),
			new CODE2_5I( '4',	0x05 ),
			new CODE2_5I( '5',	0x14 ),
			new CODE2_5I( '6',	0x0C ),
			new CODE2_5I( '7',	0x03 ),
			new CODE2_5I( '8',	0x12 ),
			new CODE2_5I( '9',	0x0A ),
			new CODE2_5I( '0',	0x06 ),
			new CODE2_5I( '\0',		0x00 ) };

		public btBarCodeNet() {
			Init();
		}

		/// <summary>
		/// Copies settings and text but not the stripe list, which stays empty from Init until
		/// CreateBarCode runs through Charset or Read.
		/// </summary>
		public btBarCodeNet(btBarCodeNet Obj)
			:base(Obj) {
			Init();
			options.Value = Obj.Options().Value;
			Color(Obj.Color());
			type = Obj.type;
			width = Obj.width;
			charset = Obj.charset;
			format = Obj.format;
		}

		public void	Init() {
			Art = (uint)RepGlobNet.ReportObject.TBSOBJTYP_BARCODE;
			width = TCB_STD_WIDTH;
			color = new btRepStdNet.zColorNet(0);
			options = new btToolsNet.btStyleNet();
			// The starting value 0x000005 has the same bits as TCB_FIT | TCB_TEXT.
			options.Set(0x000005);
			fitwidth = 0;
			barcode = new List<BarCodeStripeNet>();
		}

		/// <summary>
		/// Writes the base record, then the barcode record, then charset as a uint count (length
		/// plus one for the terminator) followed by its characters and a '\0'. The format string
		/// follows in the same way only when TCB_FORMAT is set. A null or empty string is written
		/// as count 1 with just the terminator. Returns 0 if the barcode record fails, otherwise
		/// the base result.
		/// </summary>
		public override int Write(System.IO.BinaryWriter bw, int Mode = 0) {
			int		erg = 0;
			PeldeMex.ElmevexREP_BARCODE	bc = new PeldeMex.ElmevexREP_BARCODE();

			if((erg = base.Write(bw, Mode)) != 0) {
				bc.options = options.Value;
				bc.style = (int)type;
				bc.width = width;
				bc.color.r = color.r;
				bc.color.g = color.g;
				bc.color.b = color.b;
				bc.color.mode = color.mode;
				if(!PeldeMex.RdWrUtil.Write_REP_BARCODE(bw, ref bc))
					return 0;
				int l = (charset != null ? charset.Length + 1 : 1);
				bw.Write((uint)l);
				if(l > 1) bw.Write(charset.ToCharArray());
				bw.Write('\0');
				if(options.Is(TCB_FORMAT)) {
					l = (format != null ? format.Length + 1 : 1);
					bw.Write((uint)l);
					if(l > 1) bw.Write(format.ToCharArray());
					bw.Write('\0');
				}
			}
			return erg;
		}

		/// <summary>
		/// Reads fields in the order Write produced them. The stored count includes the terminator,
		/// so cnt - 1 characters form the string, and a count of 0 or 1 gives an empty string. The
		/// stripe list is not stored, so it is rebuilt at the end.
		/// </summary>
		public override int Read(System.IO.BinaryReader br, int Mode = 0) {
			int		erg = base.Read(br, Mode);
			
			if(erg != 0) {
				PeldeMex.ElmevexREP_BARCODE	bc = PeldeMex.RdWrUtil.Read_REP_BARCODE(br);
				UInt32	cnt = br.ReadUInt32();
				Char[] c = br.ReadChars((int)cnt);
				if(cnt > 1) charset = new string(c, 0, (int)cnt - 1);
				else charset = "";
				// Must be assigned before the TCB_FORMAT test below, because that bit decides
				// whether a format string follows in the stream.
				options.Value = bc.options;
				type = (BarCodeType)bc.style;
				width = bc.width;
				color.r = bc.color.r;
				color.g = bc.color.g;
				color.b = bc.color.b;
				color.mode = bc.color.mode;
				if(options.Is(TCB_FORMAT)) {
					cnt = br.ReadUInt32();
					c = br.ReadChars((int)cnt);
					if(cnt > 1) format = new string(c, 0, (int)cnt - 1);
					else format = "";
				}
				ClearList();
				CreateBarCode();
			}

			return(erg);
		}

		/// <summary>
		/// Rebuilds the stripes for the current type, then recomputes fitwidth from the list; if no
		/// stripes exist, fitwidth is 0.
		/// </summary>
		private bool CreateBarCode() {
			bool	erg = false;

			switch(type) {
			case BarCodeType.Interleaved2of5:
				erg = Create2of5Interleaved();
				break;
			}

			fitwidth = 0;
			foreach(BarCodeStripeNet bc in barcode) {
				fitwidth += bc.width;
			}
			
			return erg;
		}

		private bool Create2of5Interleaved() {

			// An odd-length charset skips the rebuild and leaves the existing list untouched; the
			// method returns true either way.
			if(IsValid()) {
				ClearList();
				// Start pattern: four narrow stripes, alternating bar and gap.
				barcode.Add(new BarCodeStripeNet(width, false));
				barcode.Add(new BarCodeStripeNet(width, true));
				barcode.Add(new BarCodeStripeNet(width, false));
				barcode.Add(new BarCodeStripeNet(width, true));
				// Each step consumes two digits: the first decides which bars are wide and the
				// second which gaps are wide, and their stripes alternate bar, gap. Example with
				// width 4: a narrow stripe is 4 and a wide one is (uint)(4 * 2.5) = 10, so each
				// pair adds ten stripes totalling between 40 and 100.
				for(int i = 0; i < charset.Length; i += 2) {
					int	j;

					UInt32	s1, s2, bm;

					bm = 0x10;
					j = 0;
					while((_tab2of5[j].zeichen != charset[i]) && (_tab2of5[j].zeichen != 0)) j++;
					s1 = _tab2of5[j].wert;
					j = 0;
					while((_tab2of5[j].zeichen != charset[i + 1]) && (_tab2of5[j].zeichen != 0)) j++;
					s2 = _tab2of5[j].wert;

					for(j = 0; j < 5; j++) {
						barcode.Add(new BarCodeStripeNet((s1 & bm) != 0 ? (uint)((width) * 2.5) : width, false));
						barcode.Add(new BarCodeStripeNet((s2 & bm) != 0 ? (uint)((width) * 2.5) : width, true));
						bm >>= 1;
					}
				}
				// Stop pattern: a wide bar, a narrow gap and a narrow bar.
				barcode.Add(new BarCodeStripeNet((uint)((width) * 2.5), false));
				barcode.Add(new BarCodeStripeNet(width, true));
				barcode.Add(new BarCodeStripeNet(width, false));
			}
			return true;
		}

		/// <summary>
		/// True for an even-length, empty or null charset; any other type gives false.
		/// </summary>
		public bool IsValid() {
			bool erg = false;
			switch(type) {
			case BarCodeType.Interleaved2of5:
				if((string.IsNullOrEmpty(charset)) ||
					((charset.Length % 2) == 0)) erg = true;
				break;
			}
			return(erg);
		}

		private void ClearList() {
			barcode.Clear();
		}

		/// <summary>
		/// Converts the visible clip to content units, updates the layout if it is dirty, and draws
		/// only when DrawBereich returns nonzero. With TCB_VERTICAL the stripe rectangle swaps its
		/// width and height and a 90-degree transform is applied, so stripes laid out along x run
		/// down the page; the transform is reset at the end.
		/// </summary>
		public override void Draw(System.Drawing.Graphics g) {
			if(g == null) return;
            RepDllNet.btRepStdNet.zRectNet tmp = new btRepStdNet.zRectNet((int)(g.VisibleClipBounds.Left), (int)(g.VisibleClipBounds.Top),
                                            (int) (g.VisibleClipBounds.Right), (int) (g.VisibleClipBounds.Bottom));
			tmp = RepGlobNet.DPrecToLoMM(new RepDllNet.btRepStdNet.zRectNet(tmp), RepGlobNet.GetFontList().GetCalcDisplay(g));
			ReOrgObj(g);
			if(DrawBereich(g, tmp) != 0) {
				btRepStdNet.zRectNet srect = new btRepStdNet.zRectNet(Inhalt);
				if(options.Is(TCB_VERTICAL)) {
					srect.btm = srect.tp + srect.width;
					srect.rgt = srect.lft + srect.height;
				}

				System.Drawing.Brush hbrush;
				if(options.Is(TCB_VERTICAL)) {
					// Matrix (0, 1, -1, 0, dx, dy) maps (x, y) to (dx - y, dy + x) in device
					// units. The sign branch keeps the uint conversion from seeing a negative
					// difference: the magnitude is converted and then negated.
					System.Drawing.Drawing2D.Matrix m = 
						new System.Drawing.Drawing2D.Matrix(0, 1, -1, 0,
						RepGlobNet.LoMMcoToDPx((uint)(srect.lft + srect.tp + srect.height), g),
						(float)((srect.tp - srect.lft) < 0 ? -(double)RepGlobNet.LoMMcoToDPx((uint)(srect.lft - srect.tp), g) : RepGlobNet.LoMMcoToDPx((uint)(srect.tp - srect.lft), g)));

					g.Transform = m;
				}
				// With TCB_TEXT the bars use the top three quarters of the height, leaving the
				// rest for the text.
				if(options.Is(TCB_TEXT))
					srect.btm = srect.tp + (int)(srect.height * 0.75);

                hbrush = new System.Drawing.SolidBrush(sm.Drawing.Color.FromArgb(color.r, color.g, color.b));
				// Every stripe advances the left edge, but only bars are filled, so gaps stay
				// unpainted.
				foreach(BarCodeStripeNet bc in barcode) {
					if(!bc.isblank) {
						srect.rgt = srect.lft + (int)bc.width;
						DrawStripe(g, srect, hbrush);
					}
					srect.lft += (int)bc.width;
				}
				// The text starts at the content's left edge beneath the bars. In vertical mode
				// its height is a quarter of the content width, because the swapped srect no
				// longer matches the content.
				if(options.Is(TCB_TEXT)) {
					srect.lft = Inhalt.lft;
					srect.tp = srect.btm;
					if(options.Is(TCB_VERTICAL))
						srect.btm = srect.tp + (int)(Inhalt.width * 0.25);
					else
						srect.btm = Inhalt.btm;
					DrawBarText(g, srect, hbrush);
				}
				hbrush.Dispose();
				if(options.Is(TCB_VERTICAL))
					g.ResetTransform();
			} 
		}

		/// <summary>
		/// The font's pixel height equals the device height of the text rectangle. With TCB_FORMAT,
		/// format is a composite format string whose {0} receives charset.
		/// </summary>
		private void DrawBarText(sm.Drawing.Graphics g, btRepStdNet.zRectNet stripeRect, sm.Drawing.Brush hbrush) {
			btRepStdNet.zRectNet srect = RepGlobNet.LoMMrecToDP(stripeRect, g);
			string text;
			if(options.Is(TCB_FORMAT))
				text = string.Format(format, charset);
			else
				text = charset;

			using(sm.Drawing.Font font = new sm.Drawing.Font("Arial", srect.height, sm.Drawing.GraphicsUnit.Pixel))
				g.DrawString(text, font, hbrush, srect.lft, srect.tp);
		}

		private void DrawStripe(sm.Drawing.Graphics g, btRepStdNet.zRectNet stripeRect, sm.Drawing.Brush hbrush) {
			btRepStdNet.zRectNet srect;
			srect = RepGlobNet.LoMMrecToDP(stripeRect, g);
			g.FillRectangle(hbrush, srect.lft, srect.tp, srect.width, srect.height);
		}

		public btToolsNet.btStyleNet Options() {
			return options;
		}
		
		public List<BarCodeStripeNet>	Barcode() {
			return barcode;
		}

		public btRepStdNet.zColorNet Color() {
			return color;
		}

		public void Color(btRepStdNet.zColorNet c) {
			color.r = c.r;
			color.g = c.g;
			color.b = c.b;
			color.mode = c.mode;
		}


		public string Format() {
			return format;
		}

		/// <summary>
		/// Stores the format and redraws without rebuilding stripes, since the stripes depend only
		/// on charset; Draw does nothing when dsp is null.
		/// </summary>
		public void Format(string v, sm.Drawing.Graphics dsp = null) {
			format = v;
			Draw(dsp);
		}

		public string Charset() {
			return charset;
		}

		/// <summary>
		/// Rebuilds the stripes, marks the object dirty so that ReOrgObj resizes it on the next
		/// draw, then redraws.
		/// </summary>
		public void Charset(string v, sm.Drawing.Graphics dsp = null) {
			charset = v;
			CreateBarCode();
			Dirty(true, 0);
			Draw(dsp);
		}

		public override btBereichNet Clone() {
			return new btBarCodeNet(this);
		}

		public override void Var_Text(uint ID, string Name, string Var, bool RemVar = false, sm.Drawing.Graphics g = null) {
			if(VarEqual(ID, Name)) {
				Charset(Var, g);
				if(RemVar) VarRemove();
			}
		}
	
		/// <summary>
		/// Runs only with a graphics context and pending changes. With TCB_FIT, the axis the
		/// stripes run along gets length fitwidth: the height in vertical mode, the width
		/// otherwise. The dirty flag is cleared after the base layout.
		/// </summary>
		public override void ReOrgObj(sm.Drawing.Graphics g) {
			if((g == null) || (IsDirty() == false)) return;

			if(options.Is(TCB_FIT)) {
				if(options.Is(TCB_VERTICAL)) {
					SetInhalt(new btRepStdNet.zDimensionNet(ISize().width, (int)fitwidth), null);
				}
				else {
					SetInhalt(new btRepStdNet.zDimensionNet((int)fitwidth, ISize().height), null);
				}
			}
			base.ReOrgObj(g);
			Dirty(false, 0);
		}
	}
}
