using System;
using System.Runtime.InteropServices;

namespace PeldeMex
{
	/// <summary>
	/// Logische Schriftbeschreibung im Dateiformat (LOGFONTA): 5 Ganzzahlen, 8 Bytes und ein
	/// 32 Zeichen langer ANSI-Name, zusammen 60 Bytes, so dass _pointSize in zFontSpec bei 60 folgt.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
	public struct hLOGFONT
	{
		public int lfHeight;
		public int lfWidth;
		public int lfEscapement;		// Drehwinkel in Zehntelgrad
		public int lfOrientation;
		public uint lfWeight;
		[MarshalAs(UnmanagedType.U1)]
		public bool lfItalic;
		[MarshalAs(UnmanagedType.U1)]
		public bool lfUnderline;
		[MarshalAs(UnmanagedType.U1)]
		public bool lfStrikeOut;
		public byte lfCharSet;
		public byte lfOutPrecision;
		public byte lfClipPrecision;
		public byte lfQuality;
		public byte lfPitchAndFamily;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
		public string lfFaceName;
	};

	/// <summary>
	/// Schriftangabe eines Wortes: logische Schrift und Punktgröße in Zehntelpunkt.
	/// </summary>
	public class TbszFontSpec
	{
		public hLOGFONT lf;
		public short _pointSize;

		public TbszFontSpec()
		{
			lf = new hLOGFONT();
			_pointSize = 0;
		}

		/// <summary>
		/// Kopie; ohne Vorlage entsteht eine leere Schriftangabe.
		/// </summary>
		public TbszFontSpec(TbszFontSpec spec)
			: this()
		{
			if (spec != null)
			{
				lf = spec.lf;
				_pointSize = spec._pointSize;
			}
		}
	};

	public class Elmevex_LNK_OPTION
	{
		public int C_ID;
		public TbszPoint delta;
		public uint mode;
	};

	public class Elmevex_SIGNUM
	{
		public uint parts;
	};

	public class Elmevex_SIGNUM_PART
	{
		public uint points;
	};

	public class Elmevex_SIGNUM_PKT
	{
		public int x;
		public int y;
		public int dicke;
	};

	public class Elmevex_OBJ_LEGEND
	{
		public int Border;
		public int Orientation;
		public int Anchor;
		public int Fontsize;
	};

	public class Elmevex_XrtDataStyle
	{
		public int lpat;
		public int fpat;
		public uint color;
		public int width;
		public int point;
		public uint pcolor;
		public int psize;
		public uint resh;
		public uint ress;
	};
}
