/*
 * Keeps a multi-page report as serialized pages in a working temp file, plus an in-memory index of
 * file offsets and page numbers, and loads one page at a time into a single reusable page object.
 * Open creates the temp file and, when given a report file, copies that file's page data and index
 * into it. Save writes a header, the whole temp file and the index back out in the same layout.
 * Page, NextPage, PrevPage, ShowPage and SaveAsImage seek to an index entry's offset, read into
 * the shared page and refresh header and footer variables. New pages are written at the end of the
 * file; insert and delete only reorder and renumber the index.
 */
using System;

namespace RepDllNet
{
	public class btRepPageListNet
		{
		/// <summary>
		/// Option bits combined into mode; IsMode tests them, AddMode sets them and Close clears
		/// ISOPEN, DELFILE and AUTOSAVE.
		/// </summary>
		public const UInt32 TRPL_WRAP = 1;
		public const UInt32 TRPL_DELFILE = 2;
		public const UInt32 TRPL_OPENDLG = 4;
		public const UInt32 TRPL_ISOPEN = 8;
		public const UInt32 TRPL_TEMP = 16;
		public const UInt32 TRPL_AUTOSAVE = 32;
		public const UInt32 TRPL_OVERWRITE = 64;
		/// <summary>
		/// Phase codes passed to the IMAGEEXPORT callback: once before, once after each page and
		/// once after all pages.
		/// </summary>
		public const Int32 TIMG_INIT = 0;
		public const Int32 TIMG_AFTER = 1;
		public const Int32 TIMG_EXIT = 2;

		/// <summary>
		/// Builds the buffers without opening a working file, so page access methods do nothing
		/// until Open is called.
		/// </summary>
		public btRepPageListNet()
		{
			mode=0; 
			datei="";  
			Init();
			dsp=null;
		}
		public btRepPageListNet(uint Options, System.Drawing.Graphics  g )
		{
			mode=Options; 
			datei="";  
			Init();
			// A null name opens an empty temp file, so the list starts with zero pages.
			Open(null); 
			SetDisplay(g);
		}

		public btRepPageListNet(string  Dateiname,uint Options, System.Drawing.Graphics  g)
		{
			mode=Options; 
			datei=Dateiname;        
			Init();
			// The name is passed as the argument because Close, run inside Open, clears datei.
			Open(datei);        
			SetDisplay(g);
		}

		/// <summary>
		/// Close may autosave the report and deletes the temp file when DELFILE is set.
		/// </summary>
		~btRepPageListNet()
		{Close();}

		public btRepPageNet CurDrawPage()
			 {return seite;}		
		public void Init  ()
			{
				curpage=0;
				dsp=null;
				// The page object is created once and reused: every page read overwrites its
				// contents.
				seite=new btRepPageNet(new btRepStdNet.zDimensionNet(2100,2970),dsp);
				seiten=new System.Collections.Generic.List<btRepPageIdxNet>();
				if (seite==null || seiten==null)
				{
					throw new Exception("Seitenverwaltung, Fehler bei Initialisierung");
				}
			}
		/// <summary>
		/// True only when every bit of Option is set, e.g. IsMode(TRPL_ISOPEN|TRPL_TEMP) needs both
		/// bits; IsMode(0) is always true.
		/// </summary>
		public bool IsMode (UInt32 Option)
		/*Beschreibung: fragt einen Bit-Modus ab
		* R. Ergebnis:
		* - bool:			Result of Bit-AND
		*/
		{
			return ((mode & Option)==Option);
		}
		/// <summary>
		/// Fills the header area (1) and footer area (3) with the current page number, page count
		/// and long and short dates; run after each page load so these reflect curpage.
		/// </summary>
		private void SetStdMakro() /* Datum etc.*/
		{
			btGruppeNet groupKopf=seite.PageArea(1);
			DateTime jetzt=DateTime.Now;
			string datumLang=jetzt.ToLongDateString();
			string datumKurz=jetzt.ToShortDateString();

			groupKopf.Var_Int(32000,"PAGE_NO",(Int32)curpage,true,null);
			groupKopf.Var_Int(32000,"PAGE_ANZ",(Int32)AnzPages(),true,null);
			groupKopf.Var_Text(32000,"DATE_L",datumLang,false,null);
			groupKopf.Var_Text(32000,"DATE_S",datumKurz,false,null);

			btGruppeNet groupFuss=seite.PageArea(3);
			groupFuss.Var_Int(32000,"PAGE_NO",(Int32)curpage,true,null);
			groupFuss.Var_Int(32000,"PAGE_ANZ",(Int32)AnzPages(),true,null);
			groupFuss.Var_Text(32000,"DATE_L",datumLang,false,null);
			groupFuss.Var_Text(32000,"DATE_S",datumKurz,false,null);
		}
		
		private void ClearPageIdxList()
		{   
			seiten.Clear();
		}

		//----------
		
		public int Open(String  Datei)
		{
			int Result=1;
			System.IO.FileAccess  FileAccess= System.IO.FileAccess.ReadWrite;
			System.IO.FileMode  FileMode= System.IO.FileMode.CreateNew;

			// Closing first releases any previous working file and empties the index before it is
			// rebuilt.
			Close();
			// TEMP is set just before the test, so the branch always runs: the working file is a
			// new temp file marked for deletion on Close.
			AddMode(TRPL_TEMP);
			if (IsMode(TRPL_TEMP))
			{
				datei=System.IO.Path.GetTempFileName();
				if (datei!=null)
				{
					mode|=TRPL_DELFILE;
					FileMode=System.IO.FileMode.Create;
				}
			}

			if (datei.Length==0 || (plFp=System.IO.File.Open(datei,FileMode,FileAccess))==null)
			{throw new  Exception("Seitenverwaltung, PG-Verwaltungsdatei "+datei+"\n\nkonnte nicht erzeugt werden");}

			if (Datei!=null && Datei.Length > 0)
			{
				System.IO.FileStream fs;

				if ((fs=System.IO.File.OpenRead(Datei))!=null)
				{           
					PeldeMex.ElmevexREP_HEAD Head;
					try
					{
						System.IO.BinaryReader BR=new System.IO.BinaryReader(fs, System.Text.Encoding.Default);        
						Head=PeldeMex.RdWrUtil.Read_REP_HEAD(BR);

						if ("1.70".Equals(Head.version))
						{
							System.Byte[] Puffer=new Byte[4096];

							if (Puffer!=null)
							{
								// Offset in the header points past the page data, so this is the
								// byte count of serialized pages, as written by Save.
								UInt32 Len=Head.offset - PeldeMex.RdWrUtil.SizeREP_HEAD();
								UInt32 max;

								// Copies in 4096-byte chunks until a shorter chunk ends the loop;
								// e.g. 5000 bytes copy as 4096 then 904. An exact multiple ends
								// with a zero-length chunk.
								do 
								{
									max=Math.Min(Len, 4096);
									if (fs.Read(Puffer,0,(int)max)==max)
									{
										Len-=max;
										plFp.Write(Puffer,0,(int)max);                            
									}
									else
									{throw new Exception("Seitenverwaltung, PG-Verwaltungsdatei " + Datei+"\n\nkonnte nicht gelesen werden." );}
								} while (max==4096);
							}
            
							// Index entries follow the page data directly; Head.objects gives
							// their count.
							while (Head.objects>0)
							{
								btRepPageIdxNet   PgIdxEntry=new btRepPageIdxNet();
								PgIdxEntry.Read(BR);           
								seiten.Add(PgIdxEntry);
								Head.objects-=1;
							}		
						}
						else
						{
							throw new Exception("Seitenverwaltung, PG-Verwaltungsdatei " + Datei+"\n\nkonnte nicht gelesen werden.\nfalsches Format");
						}
						fs.Close();
					}
					catch
					{
						fs.Close();
						plFp.Close();
						if (IsMode(TRPL_DELFILE)) 
						{System.IO.File.Delete(datei);}
						throw;
					}
				}
				else
				{throw new Exception("Seitenverwaltung, PG-Verwaltungsdatei " + Datei+"\n\nkonnte nicht gelesen werden." );}
			}
			// Set only after a successful load; the page access methods check this bit.
			mode|=TRPL_ISOPEN;
			return Result;
		}

		//----------

		public void Close()
		{
			// 8 is TRPL_ISOPEN.
			if (IsMode(8))
			{ 
				if (IsMode(TRPL_AUTOSAVE))
				{	
					// The autosave name is the working file name with its last extension replaced,
					// e.g. "report.tmp" becomes "report.RPL"; a name without a dot just gets
					// ".RPL" appended.
					string s=datei;
					int i=s.LastIndexOf('.');	 // letzte Position des Punktes im Filename
					if(i!=-1)                      
					{	s = s.Substring(0, i);	
					} 
					s=s+".RPL";
					Save(s);                   
				}   
				plFp.Close();
				if (IsMode(TRPL_DELFILE)) 
				{System.IO.File.Delete(datei);}
				// Clears ISOPEN, DELFILE and AUTOSAVE while TEMP and other bits stay set.
				mode&=(0xffffffff-(TRPL_ISOPEN | TRPL_DELFILE | TRPL_AUTOSAVE));
			}
			ClearPageIdxList();
			datei="";
		}
    
		//----------

		public UInt32 AnzPages()
		{
			if (seiten!= null) 
				return (UInt32)seiten.Count; 
			else return 0;
		}
		//----------

		public UInt32 CurPage()
		{return curpage;}

		//----------

		public btRepPageNet Page( UInt32  Seite)
		{
			// Page numbers are 1-based; Seite 0 or above the count makes the list indexer throw
			// ArgumentOutOfRangeException.
			if (IsMode(TRPL_ISOPEN))
			{	// Ist es die gesuchte Seite bereits ?
				// If the page is already loaded, the file is not read again.
				if (curpage==Seite && seite!=null && seite.PageNo() == Seite ) 
					return seite;

				btRepPageIdxNet   Idx=seiten[(int)Seite-1];
				if (Idx != null && Idx.PageNo()==Seite)
				{
					Int64   ToSeek = plFp.Seek(Idx.Offset(),System.IO.SeekOrigin.Begin);
					// On a failed seek or read, curpage is unchanged and the previous page
					// contents are returned.
					if (Idx.Offset() == ToSeek && seite.Read(plFp) !=0) 
					{
						curpage=Seite; SetStdMakro();
					}
				}
			}    
			return seite;
		}

		//----------

		public Int32 Save(String AsFile)
		{
			Int32 Result=0;
			System.IO.FileAccess FileAccess= System.IO.FileAccess.Write;
			System.IO.FileMode  FileMode= System.IO.FileMode.CreateNew;
			
			// Without OVERWRITE an existing target file makes File.Open throw.
			if (IsMode(TRPL_OVERWRITE)) 
			{FileMode=System.IO.FileMode.Create;}
			
			if (AsFile!=null && AsFile.Length > 0)
			{
				System.IO.FileStream  FileInfo;

				if ((FileInfo= System.IO.File.Open(AsFile,FileMode,FileAccess))==null) 
				{
					throw new Exception("Seitenverwaltung, PG-Verwaltungsdatei " + AsFile+ "\n\nkonnte nicht gesichert werden.");
				}

				PeldeMex.ElmevexREP_HEAD Head;

				Head.version="1.70";
				Head.objects=AnzPages();
				// Offset marks where the index starts: after the header and the full copy of the
				// working file, which Open relies on to size its copy.
				Head.offset=(UInt32)(PeldeMex.RdWrUtil.SizeREP_HEAD()+plFp.Length);
				System.IO.BinaryWriter BW=new System.IO.BinaryWriter(FileInfo);

				try
				{
					if (PeldeMex.RdWrUtil.Write_REP_HEAD(BW,ref Head))
					{
						System.Byte[] Puffer= new Byte[4096];
						// Flush so buffered page writes are in the file before it is read back
						// from position 0.
						plFp.Flush(); 
						if (Puffer!=null)
						{
							Int32 AnzRead;
							plFp.Seek(0,System.IO.SeekOrigin.Begin);		

							do 
							{
								if ((AnzRead=plFp.Read(Puffer,0,4096))>0) 
								{FileInfo.Write(Puffer,0,AnzRead);}
							}while (AnzRead==4096);
						}

						// The index is written in list order, which Open reads back as page order.
						for (int IdxNo=0;IdxNo<seiten.Count; IdxNo++)
						{
							seiten[IdxNo].Write(BW);
						}
						Result=1; 
					}
					else 
					{throw new Exception("Seitenverwaltung, PG-Verwaltungsdatei " + AsFile+ "\n\nHead-Information konnte nicht geschrieben werden.");}
				
				}
				finally
				{
					FileInfo.Close();
				}
			}
			else 
			{
				throw new Exception("Seitenverwaltung, PG-Verwaltungsdatei (TMP:"+datei+")\n\nhat keinen gültigen Namen.");	
			}

			return Result;
		}

		//----------

		public UInt32 AddMode(UInt32 Option)
		{	
			// Only ORs bits in; returns the new mode.
			return mode|=Option;			
		}
		
		//----------

		public btRepPageNet NextPage()
		{
			btRepPageNet Result=null;
			// Starts at page 1 when nothing is loaded (curpage 0) and wraps from the last page to
			// page 1; returns null when the list is empty.
			UInt32 curPage = CurPage() + 1; 	

			if (AnzPages()> 0)
			{
				if (curPage > AnzPages())
				{
					curPage = 1;
				}
				Result = Page(curPage);
			}
			return Result;
		}

		//----------

		public btRepPageNet PrevPage()
		{
			btRepPageNet Result=null;
			// When curpage is 0 the subtraction wraps around to 0xFFFFFFFF, which is above the
			// count and so selects the last page, as does stepping back from page 1.
			UInt32 curPage = CurPage() - 1; 	

			if (AnzPages()> 0)
			{
				if (curPage == 0 || curPage > AnzPages())
				{
					curPage = AnzPages();
				}
				Result = Page(curPage);
			}
			return Result;
		}

		//----------

		public void SetDisplay(System.Drawing.Graphics Dsp ) 
		{
			dsp=Dsp; 
			if (seite!=null) 
			{
				seite.SetDisplay(dsp);
			}
		} 
		//----------

		public Int32 AppendPage( Int64   Seite, btRepPageNet  Blatt)
		{
			Int64   FilePos = 0;
			Int32  Result = 0;
			if (Blatt!=null && IsMode(TRPL_ISOPEN))
			{
				// Any number outside 1..count means append after the last page.
				if (Seite < 1 || Seite > AnzPages()) { Seite = AnzPages() + 1; }
				Blatt.PageNo((UInt32)Seite);
				 
				// ans Ende der Datei schreiben
				FilePos = plFp.Seek(0,System.IO.SeekOrigin.End);
				btRepPageIdxNet Idx=new btRepPageIdxNet(FilePos,(Int32)Seite);

				if (FilePos != -1)
				{
					// Page bytes always go to the end of the file; only the index position depends
					// on Seite.
					Blatt.Write(plFp);
					// E.g. 3 pages and Seite 2: the entry goes to index 1 and the old pages 2 and
					// 3 are renumbered 3 and 4.
					if (Seite <= AnzPages())
					{					
						// im Index einfügen 
						seiten.Insert((Int32)Seite - 1, Idx);
						// alle dahinterliegenden Indizies hochzählen
						for (UInt32 i = (UInt32)Seite; i < AnzPages(); i++)
						{
							seiten[(Int32)i].PageNo((UInt32)(seiten[(Int32)i].PageNo() + 1));
						}
					}
					else
					{
						seiten.Add(Idx);
					}
					Result = 1;
				}
			}
			return Result;
		}
		
		//----------

		public Int32 InsertPage(Int64   Seite, btRepPageNet  Blatt)
		{
			Int64   FilePos = 0;
			Int32  Result = 0;

			if (Blatt!=null && IsMode(TRPL_ISOPEN)) 
			{
				// Clamped to 1..count, so a number past the end inserts before the last page; e.g.
				// 3 pages and Seite 10 becomes position 3 and the old page 3 becomes 4. With no
				// pages Seite becomes 1.
				if (Seite > AnzPages()) { Seite = AnzPages(); }
				if (Seite < 1) { Seite = 1; }
 
				// ans Ende der Datei schreiben				
				FilePos = plFp.Seek(0,System.IO.SeekOrigin.End);
				btRepPageIdxNet   Idx=new btRepPageIdxNet(FilePos,(Int32)Seite);
				if (FilePos != -1)
				{
					Blatt.Write(plFp);

					// im Index einfügen 
					seiten.Insert((Int32)Seite - 1, Idx);
     				
					// alle dahinterliegenden Indizies hochzählen
					for (Int32 i = (Int32)Seite; i < AnzPages(); i++)
					{
						seiten[i].PageNo((UInt32)(seiten[i].PageNo() + 1));
					}
					Result=1;
				}
			}
			return Result;       
		}

		//----------

		public Int32 DeletePage(Int64  Seite) 
		{
			// Only the index entry is removed; the page bytes stay in the working file and entries
			// after it are renumbered down by one. Returns 1 whether or not anything was removed.
			if (AnzPages()>= Seite && Seite >0 )
			{
				seiten.RemoveAt((Int32)Seite-1);
				for (Int32 i = (Int32)Seite - 1; i < AnzPages(); i++)
				{
					seiten[i].PageNo((UInt32)(seiten[i].PageNo() - 1));
				}
			}	
			return 1;   
		}

		//----------

		public Int32 ShowPage( Int64   Seite)
		{
			// Draws the page through Page, so the page is loaded and curpage changes as a side
			// effect.
			if (IsMode(8) && AnzPages()>0 && Seite >0 && AnzPages()>= Seite)
			{
				Page((UInt32) Seite).Draw();
			}
			return 1;
		}

		//----------

		public void SaveAsImage(IMAGEEXPORT ImgExp, object  UserData)
		{
			if (IsMode(TRPL_ISOPEN) && (ImgExp!=null))
			{
				ImgExp.func(TIMG_INIT,this,UserData);

				// Each page in index order is loaded into the shared page and exported; pages
				// whose seek or read fails are skipped without an AFTER call.
				for (Int32 i=0; i<AnzPages(); i++)
				{
					btRepPageIdxNet  Idx=seiten[i];
					Int64  ToSeek=plFp.Seek(Idx.Offset(),System.IO.SeekOrigin.Begin);

					if (Idx.Offset()==ToSeek && seite.Read(plFp)>0)
					{
						curpage=(UInt32)Idx.PageNo(); 					
						SetStdMakro();             
						// "%u" in the pattern becomes the page number, e.g. "seite%u.png" gives
						// "seite3.png" for page 3.
						string file=ImgExp.ExportFile.Replace("%u",System.Convert.ToString(Idx.PageNo()));

						ImgExp.Err=seite.WriteAsImage(file);						
						ImgExp.CurExportFile=file;

						ImgExp.func(TIMG_AFTER,this,UserData);
					}
				}

				ImgExp.func(TIMG_EXIT,this,UserData);
				// Called with the number of the last page read in the loop.
				Page(curpage);
			}	
		}

		//----------
		//membervariables
		private btRepPageNet          seite;  
		/// <summary>
		/// Position i holds the entry for page i+1; the insert and delete methods keep the stored
		/// page numbers matching.
		/// </summary>
		private System.Collections.Generic.List<btRepPageIdxNet> seiten;
		private System.Drawing.Graphics			    dsp;
		private string			    datei;
		/// <summary>
		/// Working file holding every serialized page; open only while TRPL_ISOPEN is set.
		/// </summary>
		private System.IO.FileStream			    plFp;
		private UInt32 mode;
		/// <summary>
		/// 1-based number of the page held in seite; 0 until a page is loaded.
		/// </summary>
		private UInt32 curpage;

    };
}
