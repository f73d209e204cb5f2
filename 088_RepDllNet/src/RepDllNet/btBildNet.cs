/*
 * Report element that shows an image whose bytes live in the MemoryStream ms. Read loads the bytes
 * either from data embedded after the record, converting data that System.Drawing cannot decode to
 * PNG through an external helper, or from a file whose path may be rebuilt from a configured image
 * or local directory. ReOrgObj fits the content size to the image's aspect ratio. Draw paints the
 * image into the content rectangle, or a cross-hatched box in its place. TBMP_NOT_GUILTY is set
 * when no usable bytes are found and switches Draw to that hatched placeholder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using sm = System;
using spt = System.Diagnostics;

namespace RepDllNet {
	public class btBildNet : btBereichNet {
		/// <summary>
		/// Option bits tested through options.Is; TBMP_NOT_GUILTY marks the image as unusable, and
		/// TBMP_FROM_ELMEVEX means the bytes travel inside the report stream.
		/// </summary>
		public const uint   TBMP_ORIG_SIZE           = 0x00000001;
		public const uint   TBMP_PROP_SCALE    	     = 0x00000002;
		public const uint   TBMP_NOT_GUILTY    	     = 0x00000004;
		public const uint   TBMP_FROM_ELMEVEX            = 0x00000008;
		public const uint   TBMP_PATH_IMG      	     = 0x00000010;
		public const uint   TBMP_PATH_L              = 0x00000020;
		public const uint   TBMP_RELOAD              = 0x00000040;
		public const uint   TBMP_LOADONCALL          = 0x00000080;
		public const uint   TBMP_BESTQUALITY         = 0x00000100;

		private btToolsNet.btStyleNet			options;
		private string BildDatei;


        /// <summary>
        /// Each access rewinds ms and decodes a new Image, which the caller must dispose; returns
        /// null when no bytes are held.
        /// </summary>
        public System.Drawing.Image Img {
            get {
                if(ms != null) {ms.Position = 0; return System.Drawing.Image.FromStream(ms); }
                return null;
            }
        }

        public System.IO.Stream Bilddaten() {
            return ms;
        }

        /// <summary>
        /// Owned image bytes; every load assigns a new stream rather than changing this one.
        /// </summary>
        protected System.IO.MemoryStream ms;

		public btBildNet()
			{ Init(); }
		
		/// <summary>
		/// Copies the bytes into a fixed-size stream sized exactly to the source, so the clone
		/// shares no stream or position with the original.
		/// </summary>
		public btBildNet(btBildNet Obj) 
			: base(Obj) { 
			Init();
			options.Value = Obj.Options().Value;
			BildDatei = Obj.GetBildDatei();
			if(Obj.IsValid()) {
				if(Obj.ms != null) {
					byte[] data = new byte[Obj.ms.Length];
					ms = new System.IO.MemoryStream(data);
					Obj.ms.Position = 0;
					Obj.ms.CopyTo(ms);
				}
			}
			}
		
		public void Init() {
			Art = (uint)RepGlobNet.ReportObject.TBSOBJTYP_BILD;
			options = new btToolsNet.btStyleNet();;
			// 0x00000006 combines the TBMP_PROP_SCALE and TBMP_NOT_GUILTY bits, so a new element
			// scales proportionally and has no image until one is loaded.
			options.Value = 0x00000006;
		}

		/// <summary>
		/// Writes the base record and the image record. The file name follows as a count that
		/// includes the terminator, then its characters and '\0'; a null name is written as empty.
		/// The raw image bytes and their length follow only when the image is embedded and usable.
		/// </summary>
		public override int Write(System.IO.BinaryWriter	bw, int Mode = 0) {
			int		erg = 0;
			PeldeMex.ElmevexREP_BILD	bild;

			if((erg = base.Write(bw, Mode)) != 0) {
				bild.options = options.Value;
				if(!PeldeMex.RdWrUtil.Write_REP_BILD(bw, ref bild)) {
					return 0;
				}
				bw.Write((uint)((BildDatei ?? "").Length + 1));
				bw.Write((BildDatei ?? "").ToCharArray());
				bw.Write('\0');
				if(!options.Is(TBMP_NOT_GUILTY) &&
					options.Is(TBMP_FROM_ELMEVEX)) {
						bw.Write((uint)ms.Length);
						bw.Write(ms.ToArray(),0,(int)ms.Length);
				}
			}
			return erg;
		}
		/// <summary>
		/// Mirrors Write; the file name's count includes the terminator, which is dropped. Image
		/// bytes are read from the stream only under TBMP_FROM_ELMEVEX; otherwise the name is used
		/// to load a file. If neither yields bytes, TBMP_NOT_GUILTY is set so that Draw shows the
		/// placeholder.
		/// </summary>
		public override int Read(System.IO.BinaryReader br, int Mode = 0) {
			int		erg = 1;
			
			if((erg = base.Read(br, Mode)) != 0) {
				PeldeMex.ElmevexREP_BILD bild = PeldeMex.RdWrUtil.Read_REP_BILD(br);
				options = new btToolsNet.btStyleNet();
				options.Value = bild.options;
				uint	cnt = br.ReadUInt32();
				char[] c = br.ReadChars((int)cnt);
				BildDatei = new string(c, 0, c.Length - 1);
				if(!options.Is(TBMP_NOT_GUILTY)) {
					ms = null;
					if(options.Is(TBMP_FROM_ELMEVEX)) {
						cnt = br.ReadUInt32();
						ms = new System.IO.MemoryStream(br.ReadBytes((int)cnt));
						System.Drawing.Image img;
						try {
							ms.Position = 0;
							// This decode only tests the format; the image is disposed and the raw
							// bytes are kept.
							img = System.Drawing.Image.FromStream(ms);
						} catch {img = null;}
						if(img == null)	// could be lead format
							ms = LeadToPng(ms);
						else
							img.Dispose();
					} else {
						// Both path flags keep only the file name and put the configured directory
						// in front, adding a backslash when the directory lacks a trailing
						// separator. Example: C:\old\logo.png with image directory D:\img becomes
						// D:\img\logo.png.
						if(options.Is(TBMP_PATH_IMG) || options.Is(TBMP_PATH_L)) {
							System.Text.StringBuilder hlp = new System.Text.StringBuilder(200);
							
							hlp.Insert(0, BildDatei);
							string hlp2;
							if(options.Is(TBMP_PATH_IMG)) {
								hlp2 = RepGlobNet.GetRepImagePath();
								ExtractImgName(hlp);
								if((hlp2 != null) && (hlp2.Length > 0) 
									&& !hlp2.EndsWith("/")
									&& !hlp2.EndsWith("\\"))hlp.Insert(0, "\\");
								hlp.Insert(0, hlp2);
							} else if(options.Is(TBMP_PATH_L)) {
								hlp2 = RepGlobNet.GetRepLocalPath();
								ExtractImgName(hlp);
								if((hlp2 != null) && (hlp2.Length > 0) 
									&& !hlp2.EndsWith("/")
									&& !hlp2.EndsWith("\\"))hlp.Insert(0, "\\");
								hlp.Insert(0, hlp2);
							}
							BildDatei = hlp.ToString();
						}
						if(System.IO.File.Exists(BildDatei)) {
							ms = new System.IO.MemoryStream(System.IO.File.ReadAllBytes(BildDatei));
						} 
					}
					if(ms == null) options.Set(TBMP_NOT_GUILTY);
				}
			}
			return(erg);
		}

		/// <summary>
		/// Pipes the whole buffer to the helper under util in the local path and collects its
		/// standard output. Standard input is closed first so the helper sees the end of its input.
		/// Output is read to the end before waiting, so a full pipe cannot block the helper's exit.
		/// The helper gets five seconds before it is killed. Returns null if it cannot be started,
		/// which Read then treats as no image.
		/// </summary>
		private System.IO.MemoryStream LeadToPng(System.IO.MemoryStream ms) {
			spt.ProcessStartInfo pcinf = new spt.ProcessStartInfo(RepGlobNet.GetRepLocalPath() + "\\util\\leadpng.exe");
			pcinf.RedirectStandardInput = true;
			pcinf.RedirectStandardOutput = true;
			pcinf.UseShellExecute = false;
			spt.Process pc = null;
			try {
				pc = spt.Process.Start(pcinf);
			} catch {}
			if(pc != null) {
				ms.WriteTo(pc.StandardInput.BaseStream);
				pc.StandardInput.Close();
				// Initial capacity is four times the input buffer; the stream grows if the output
				// is larger.
				System.IO.MemoryStream msout = new System.IO.MemoryStream(ms.Capacity * 4);
				int	c;
				while((c = pc.StandardOutput.BaseStream.ReadByte()) != -1) msout.WriteByte((byte)c);
				if(!pc.WaitForExit(5000)) pc.Kill();
				pc.Close();
				return msout;
			}
			return null;
		}


		/// <summary>
		/// Removes everything up to and including the last slash or backslash; a name with no
		/// separator is left as it is.
		/// </summary>
		private void	ExtractImgName(System.Text.StringBuilder hlp) {
			if(hlp != null) {
				int	len;
				for(len = hlp.Length - 1; len >=0; len--)
					if((hlp[len] == '/') || (hlp[len] == '\\')) break;
				if(len >= 0) hlp.Remove(0, len + 1);
			}
		}

		/// <summary>
		/// Draws nothing without graphics. With usable bytes, the layout is refreshed, then drawing
		/// stops in calc-only mode or when no bytes are held. Otherwise the image is stretched into
		/// the content rectangle, with a hatched fill if decoding fails. With TBMP_NOT_GUILTY the
		/// content area is hatched instead. In both cases the dirty flag is cleared.
		/// </summary>
		public override void Draw (System.Drawing.Graphics g) {
			if(g == null)
				return;
            System.Drawing.Graphics dsp = RepGlobNet.GetFontList().GetCalcDisplay(g);

			if(!options.Is(TBMP_NOT_GUILTY)) {
				ReOrgObj(g);

				if(!IsValid() || RepGlobNet.GetFontList().IsCalcOnly()) return;
                btRepStdNet.zRectNet tmp = new btRepStdNet.zRectNet((int)(g.VisibleClipBounds.Left), (int)(g.VisibleClipBounds.Top),
                                            (int)(g.VisibleClipBounds.Right), (int)(g.VisibleClipBounds.Bottom));
				tmp = RepGlobNet.DPrecToLoMM(new btRepStdNet.zRectNet(tmp), RepGlobNet.GetFontList().GetCalcDisplay(g));
				if(DrawBereich(g, tmp) != 0) {
					BeginClipInhalt(g);
					// Content position and size are converted with the calc display rather than
					// with g.
					sm.Drawing.Rectangle myRectangle 
							= new sm.Drawing.Rectangle((int)RepGlobNet.LoMMcoToDPx((uint)Inhalt.lft, dsp), 
																				(int)RepGlobNet.LoMMcoToDPy((uint)Inhalt.tp, dsp), 
																				(int)RepGlobNet.LoMMcoToDPx((uint)Inhalt.width, dsp),
																				(int)RepGlobNet.LoMMcoToDPy((uint)Inhalt.height, dsp));
					sm.Drawing.Image	img;
					sm.Drawing.Imaging.MetafileHeader mfhdr = null;
					try {
						ms.Position = 0;
						mfhdr = sm.Drawing.Imaging.Metafile.GetMetafileHeader(ms);
					} catch {}
					if(mfhdr != null) {
						ms.Position = 0;
						try {
							img = sm.Drawing.Image.FromStream(ms);
						} catch {img = null;}
					} else {
						ms.Position = 0;
						try {
							img = sm.Drawing.Image.FromStream(ms);
						} catch {img = null;}
					}
                    if (img != null) { g.DrawImage(img, myRectangle); img.Dispose(); }
                    else {
                        sm.Drawing.Brush br = new System.Drawing.Drawing2D.HatchBrush(sm.Drawing.Drawing2D.HatchStyle.DiagonalCross,
                                                    sm.Drawing.Color.Black, sm.Drawing.Color.White);
                        g.FillRectangle(br, myRectangle.Left, myRectangle.Top, myRectangle.Width, myRectangle.Height);
                        br.Dispose();
                    }
					EndClipInhalt(g); 
				}
			} else {								// Flashmodus
				btRepStdNet.zRectNet flush = RepGlobNet.LoMMrecToDP(Inhalt, g);
				sm.Drawing.Brush hbrush;
				hbrush = new System.Drawing.Drawing2D.HatchBrush(sm.Drawing.Drawing2D.HatchStyle.DiagonalCross,
					sm.Drawing.Color.Black, sm.Drawing.Color.White);
				g.FillRectangle(hbrush, flush.lft, flush.tp, flush.width, flush.height);
				hbrush.Dispose();
			}
			Dirty(false, 1);
		}

		public btToolsNet.btStyleNet Options() {
			return options;
		}

        private bool IsValid() {
            return (ms != null);
        }

		public string GetBildDatei() {
			return(BildDatei);
		}

		/// <summary>
		/// Returns 1 when the file exists and was loaded; otherwise returns 0 and prints a message.
		/// A null or empty name changes nothing. TBMP_NOT_GUILTY stays set unless loading succeeds,
		/// and a successful load marks the element dirty so that the next draw resizes it.
		/// </summary>
		public int SetBildDatei(string Datei, sm.Drawing.Graphics dsp = null) {
			int c = 0;
			if(string.IsNullOrEmpty(Datei) == false) {
				BildDatei = Datei;
				Options().Set(TBMP_NOT_GUILTY);
				if(System.IO.File.Exists(BildDatei)) {
					ms = new System.IO.MemoryStream(System.IO.File.ReadAllBytes(BildDatei));
					c++;
					Options().Clear(TBMP_NOT_GUILTY);
					Dirty(true, 1);
					Draw(dsp);
				} else {
					System.Console.WriteLine("Fehler Image-Objekt, Bild-Datei " + BildDatei + " existiert nicht ?");
				}
			}
			return(c);
		}

		public override btBereichNet Clone() {
			return new btBildNet(this);
		}

		/// <summary>
		/// Runs only with graphics and pending changes. With TBMP_PROP_SCALE the content shrinks to
		/// the image's aspect ratio within its current size: landscape images fill the width first,
		/// others the height, and the other side is clamped. Example: a 200x100 image in 1000x300
		/// gives ratio 2, width 1000 and height 500, which is too tall, so height becomes 300 and
		/// width 600. If no bytes are held, TBMP_NOT_GUILTY is set.
		/// </summary>
		public override void ReOrgObj(sm.Drawing.Graphics g) {
			if((g == null) || (IsDirty() == false)) return;
			if(!Options().Is(TBMP_NOT_GUILTY)) {
				sm.Drawing.Image	img;

				if((img = Img) != null) {
					if(Options().Is(TBMP_PROP_SCALE)) {
						double c = img.Width / (double)img.Height;
						int	width, height;
						if(c > 1) {
							width = Inhalt.width;
							height = (int)(width / c);
							if(height > Inhalt.height) {
								height = Inhalt.height;
								width = (int)(height * c);
							}
						} else {
							height = Inhalt.height;
							width = (int)(height * c);
							if(width > Inhalt.width) {
								width = Inhalt.width;
								height = (int)(width / c);
							}
						}
						SetInhalt(new btRepStdNet.zDimensionNet(width, height), null);

					}
					img.Dispose();
					Options().Clear(TBMP_NOT_GUILTY);
				} else
					Options().Set(TBMP_NOT_GUILTY);
			}
			base.ReOrgObj(g);
		}
	}
}
