/*
 * Abstract base for preview output items, holding an identifier, a name, a group number and name,
 * mode flags and the btRepPrevNet they write to. btPreviewNet calls the subclass's Go for each
 * item flagged PI_MOD_SEL whose istDokument returns 0.
 */
using System.Drawing.Imaging;
using System.Timers;
using iTextSharp.text.pdf;
using iTextSharp.text;

namespace RepDllNet
{
	public  abstract class PageItemNet 
	{
		uint ident = new uint();
		string bez;
		int gruppe = new int();
		string gruppe_st;
		btToolsNet.btStyleNet sel_mode = new btToolsNet.btStyleNet(); // Modus der AUsgabe
		protected btRepPrevNet repprev; // Zugehoeriger Output

		public abstract int Go();
	
			
		/// <summary>
		/// The identifier starts at 0 until IdentNr(uint) sets it, and the unsigned group is kept
		/// as int and cast back by Gruppe().
		/// </summary>
		public PageItemNet(uint Gruppe,string Name,btRepPrevNet Preview)
		{
			gruppe = (int)Gruppe;
			repprev = Preview;
			ident = 0;
			bez = Name;
		}		

		 ~PageItemNet()
		{
		}
		
		public  uint IdentNr()
		{
			return ident;
		}

		public  void IdentNr(uint Nr)
		{
			ident = Nr;
		}

		public  string Bezeichnung()
		{
			return bez;
		}

		public  void Bezeichnung(string Name)
		{
			bez = Name;
		}

		public  btToolsNet.btStyleNet Mode()
		{
			return sel_mode;
		}

		public  uint Gruppe()
		{
			return (uint)gruppe;
		}

		public  void Gruppe(uint Nummer)
		{
			gruppe = (int)Nummer;
		}

		public  string GruppenName()
		{
			return gruppe_st;
		}

		/// <summary>
		/// A null name is ignored, so the previous group name stays.
		/// </summary>
		public  void GruppenName(string Name)
		{
			if (Name != null)
			{
				gruppe_st = Name;
			}
		}

		public virtual int Validate(object Ptr)
		{
			return 1;
		}


		public virtual void Properties( )
		{}

		public virtual int  istDokument( )
		{
			return 0;
		}

		public virtual string  Dokumentdatei( )
		{
			return "";
		}
	}
}
