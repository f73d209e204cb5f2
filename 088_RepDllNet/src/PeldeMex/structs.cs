/*
 * Defines report-file records in two forms. The structs with LayoutKind.Explicit pin each field to
 * a byte offset, so an instance matches a packed binary record field for field, with gaps where no
 * field is placed. REP_HEAD and REP_STD2 also fix their total size at 14 and 62 bytes. The Elmevex
 * and Tbsz structs carry the same values in plain fields with default layout, using strings, bools
 * and arrays where the packed forms use byte runs, ints and fixed arrays.
 */
using System;
using System.Runtime.InteropServices;

namespace PeldeMex
{
#region rep_api_structs
	
	/// <summary>
	/// Four one-byte fields at offsets 0 to 3, so every embedded zColor takes 4 bytes; for example,
	/// c_bg at 54 and c_vg at 58 close REP_STD2 at 62.
	/// </summary>
	[StructLayout (LayoutKind.Explicit)]
	public struct zColor
	{
		[FieldOffset(0)]
		public byte r;
		[FieldOffset(1)]
		public byte g;
		[FieldOffset(2)]
		public byte b;
		[FieldOffset(3)]
		public byte mode;
	};
	
	/// <summary>
	/// Two ints make 8 bytes, which is why zRect places br at offset 8 and takes 16 bytes in all.
	/// </summary>
	[StructLayout (LayoutKind.Explicit)]
	public struct zPoint
	{
		[FieldOffset(0)]
		public int _x;
		[FieldOffset(4)]
		public int _y;
	};

	[StructLayout (LayoutKind.Explicit)]
	public struct zRect
	{
		[FieldOffset(0)]
		public zPoint tl;
		[FieldOffset(8)]
		public zPoint br;
	};
	
	[StructLayout (LayoutKind.Explicit)]
	public struct zDimension
	{
		[FieldOffset(0)]
		public int _width;
		[FieldOffset(4)]
		public int _height;
	};
	
	[StructLayout (LayoutKind.Explicit)]
	public struct LNK_HEAD
	{
		[FieldOffset(0)]
		public int P_ID;
		[FieldOffset(4)]
		public uint LnkAnz;
	};

	public struct Elmevex_LNK_HEAD
	{
		public int P_ID;
		public uint LnkAnz;
	};

	/// <summary>
	/// delta takes the 8 bytes from 4 to 11, so mode starts at 12.
	/// </summary>
	[StructLayout (LayoutKind.Explicit)]
	public struct LNK_OPTION
	{
		[FieldOffset(0)]
		public int C_ID;
		[FieldOffset(4)]
		public zPoint delta;
		[FieldOffset(12)]
		public uint mode;
	};

	/// <summary>
	/// The five version bytes fill offsets 0 to 4, byte 5 has no field, objects takes 6 to 9 and
	/// offset takes 10 to 13, ending at the declared size of 14; ElmevexREP_HEAD holds the version
	/// bytes as one string.
	/// </summary>
	[StructLayout (LayoutKind.Explicit, Size = 14)]
	public struct REP_HEAD	
	{
		[FieldOffset(0)]
		public byte version1;
		[FieldOffset(1)]
		public byte version2;
		[FieldOffset(2)]
		public byte version3;
		[FieldOffset(3)]
		public byte version4;
		[FieldOffset(4)]
		public byte version5;
		[FieldOffset(6)]
		public uint objects;
		[FieldOffset(10)]
		public uint offset;
	};

	/// <summary>
	/// Offsets trace as id 0, art 4, name 8 to 17 (ten characters), rect 18 to 33, stil 34, abstand
	/// 38 to 53, c_bg 54 and c_vg 58 to 61, which gives the declared 62 bytes.
	/// </summary>
	[StructLayout (LayoutKind.Explicit, Size = 62)]
	public struct REP_STD2
	{
		[FieldOffset(0)]
		public uint 		id;
		[FieldOffset(4)]
		public uint 		art;
		[FieldOffset(8), MarshalAs (UnmanagedType.ByValTStr, SizeConst=10)]
		public string		name;
		[FieldOffset(18)]
		public zRect 		rect;
		[FieldOffset(34)]
		public uint 		stil;
		[FieldOffset(38)]
		public zRect 		abstand;
		[FieldOffset(54)]
		public zColor 		c_bg;
		[FieldOffset(58)]
		public zColor 		c_vg;
	};

	[StructLayout(LayoutKind.Explicit)]
	public struct btStyle
	{
		[FieldOffset(0)]
		public uint style;
	};

	/// <summary>
	/// border covers 12 to 27 and pageno 44 to 47; no field lies on bytes 48 to 57, and copies
	/// starts at 58. ElmevexREP_LAYOUT keeps landscape as a bool rather than an int.
	/// </summary>
	[StructLayout(LayoutKind.Explicit)]
	public struct REP_LAYOUT
	{
		[FieldOffset(0)]
		public zDimension	defPage;
		[FieldOffset(8)]
		public int 			landscape;
		[FieldOffset(12)]
		public zRect		border;
		[FieldOffset(28)]
		public int			f_height;
		[FieldOffset(32)]
		public int			f_differ;
		[FieldOffset(36)]
		public int			h_height;
		[FieldOffset(40)]
		public int			h_differ;
		[FieldOffset(44)]
		public uint			pageno;
		[FieldOffset(58)]
		public uint			copies;
	};

	
	/// <summary>
	/// options takes byte 0, byte 1 has no field, style starts at 2 and dicke at 6, filling the
	/// declared 10 bytes.
	/// </summary>
	[StructLayout (LayoutKind.Explicit, Size = 10)]
	public struct REP_LINIE
	{
		[FieldOffset(0)]
		public byte			options;
		[FieldOffset(2)]
		public int 			style;
		[FieldOffset(6)]
		public uint			dicke;
	};

	[StructLayout(LayoutKind.Explicit)]
	public struct OBJ_VAR_TEXT
	{
		[FieldOffset(0)]
		public uint size;
		[FieldOffset(4)]
		public uint	adjust;
	};

	[StructLayout(LayoutKind.Explicit)]
	public struct OBJ_3D
	{
		[FieldOffset(0)]
		public UInt32 depth;
		[FieldOffset(4)]
		public UInt32 inclination;
		[FieldOffset(8)]
		public UInt32 rotation;
	};

	[StructLayout(LayoutKind.Explicit)]
	public struct OBJ_BDR_SIDE
	{
		[FieldOffset(0)]
		public UInt32 dicke;
		[FieldOffset(4)]
		public UInt32 option;
	};

	public struct ElmevexOBJ_BDR_SIDE
	{
		public UInt32 dicke;
		public UInt32 option;
	};

	[StructLayout(LayoutKind.Explicit)]
	public struct OBJ_BORDER
	{
		/// <summary>
		/// Four OBJ_BDR_SIDE entries of 8 bytes each take 32 bytes, so rundung starts at 32 and
		/// color at 36.
		/// </summary>
		[FieldOffset(0), MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
		public OBJ_BDR_SIDE[]	side;
		[FieldOffset(32)]
		public UInt32 			rundung;
		[FieldOffset(36)]
		public zColor 			color;
	};

	public struct ElmevexOBJ_BORDER
	{
		public ElmevexOBJ_BDR_SIDE[]	side;
		public UInt32	rundung;
		public TbszColor 		color;
	};

	/// <summary>
	/// The double starts at offset 8, after the two ints at 0 and 4.
	/// </summary>
	[StructLayout (LayoutKind.Explicit)]
	public struct OBJ_PIESTYLE
	{
		[FieldOffset(0)]
		public int 			set;
		[FieldOffset(4)]
		public int			point;
		[FieldOffset(8)]
		public double		offset;
	};

	public struct Elmevex_OBJ_PIESTYLE
	{
		public int 			set;
		public int			point;
		public double		offset;
	};

	/// <summary>
	/// id takes 0 to 3 and the ten name bytes take 4 to 13; bytes 14 and 15 have no field, so
	/// offset starts at 16 and length at 20.
	/// </summary>
	[StructLayout(LayoutKind.Explicit)]
	public struct ElmevexIdx
	{
		[FieldOffset(0)]
		public uint id;
		[FieldOffset(4)]
		public Byte name1;
		[FieldOffset(5)]
		public Byte name2;
		[FieldOffset(6)]
		public Byte name3;
		[FieldOffset(7)]
		public Byte name4;
		[FieldOffset(8)]
		public Byte name5;
		[FieldOffset(9)]
		public Byte name6;
		[FieldOffset(10)]
		public Byte name7;
		[FieldOffset(11)]
		public Byte name8;
		[FieldOffset(12)]
		public Byte name9;
		[FieldOffset(13)]
		public Byte name10;
		[FieldOffset(16)]
		public int offset;
		[FieldOffset(20)]
		public uint	length;
	};

	/// <summary>
	/// The ten name bytes of ElmevexIdx appear here as one string.
	/// </summary>
	public struct Elmevex_ElmevexIdx
	{
		public uint id;
		public string name;
		public int offset;
		public uint length;
	};

	[StructLayout(LayoutKind.Explicit)]
	public struct SIGNUM_PKT
	{
		[FieldOffset(0)]
		public int x;
		[FieldOffset(4)]
		public int y;
		[FieldOffset(8)]
		public int dicke;
	};

	[StructLayout(LayoutKind.Explicit)]
	public struct OBJ_SHADOW
	{
		[FieldOffset(0)]
		public zPoint pos;
		[FieldOffset(8)]
		public zColor color;
	};

	public struct ElmevexOBJ_SHADOW
	{
		public TbszPoint pos;
		public TbszColor color;
	};

	[StructLayout(LayoutKind.Explicit)]
    public struct REP_ZEILE_ABSATZ
	{
		[FieldOffset(0)]
		public int einzug;
		[FieldOffset(4)]
		public int abstand;
	};
	
	
	/* structures for RTPP and others */
	[StructLayout(LayoutKind.Explicit)]
	public struct zFontSpec
	{
		/// <summary>
		/// _pointSize is pinned at offset 60 whatever the size of lf.
		/// </summary>
		[FieldOffset(0)]
		public hLOGFONT lf;
		[FieldOffset(60)]
		public short _pointSize;
	};

	[StructLayout(LayoutKind.Explicit)]
	public struct OBJ_LEGEND
	{
		[FieldOffset(0)]
		public int Border;
		[FieldOffset(4)]
		public int Orientation;
		[FieldOffset(8)]
		public int Anchor;
		[FieldOffset(12)]
		public int Fontsize;
	};
	
	/// <summary>
	/// Nine four-byte fields laid end to end from 0 to 35, with colours held as uint.
	/// </summary>
	[StructLayout(LayoutKind.Explicit)]
	public struct XrtDataStyle
	{
		[FieldOffset(0)]
		public int lpat;
		[FieldOffset(4)]
		public int fpat;
		[FieldOffset(8)]
		public uint color;
		[FieldOffset(12)]
		public int width;
		[FieldOffset(16)]
		public int point;
		[FieldOffset(20)]
		public uint pcolor;
		[FieldOffset(24)]
		public int psize;
		[FieldOffset(28)]
		public uint resh;
		[FieldOffset(32)]
		public uint ress;
	};

	[StructLayout(LayoutKind.Explicit)]
	public struct SIGNUM_PART
	{
		[FieldOffset(0)]
		public uint points;
	};

	[StructLayout(LayoutKind.Explicit)]
	public struct SIGNUM
	{
		[FieldOffset(0)]
		public uint parts;
	};

	[StructLayout(LayoutKind.Explicit)]
	public struct REP_TABINFO
	{
		[FieldOffset(0)]
		public uint options;
		[FieldOffset(4)]
		public uint laenge;
	};

	[StructLayout(LayoutKind.Explicit)]
	public struct REP_ZEILE
	{
		[FieldOffset(0)]
		public uint	options;
		[FieldOffset(4)]
		public uint woerter;
		[FieldOffset(8)]
		public int  @base;
	};

	[StructLayout(LayoutKind.Explicit)]
	public struct REP_WORT
	{
		[FieldOffset(0)]
		public uint textlen;
		[FieldOffset(4)]
		public int  @ref;
		[FieldOffset(8)]
		public uint flags;
	};
	
	[StructLayout(LayoutKind.Explicit)]
	public struct REP_BILD
	{
		[FieldOffset(0)]
		public uint options;
	};

	[StructLayout(LayoutKind.Explicit)]
	public struct REP_BLOCK
	{
		[FieldOffset(0)]
		public uint options;
		[FieldOffset(4)]
		public uint zeilen;
	};

	[StructLayout(LayoutKind.Explicit)]
	public struct REP_TAB
	{
		[FieldOffset(0)]
		public uint options;
		[FieldOffset(4)]
		public uint zeilen;
		[FieldOffset(8)]
		public uint spalten;
	};

	[StructLayout(LayoutKind.Explicit)]
	public struct REP_GRP 
	{
		[FieldOffset(0)]
		public uint anzahl;
		[FieldOffset(4)]
		public uint options;
	};

	[StructLayout(LayoutKind.Explicit)]
	public struct REP_CHART_2D
	{
		[FieldOffset(0)]
		public uint	options;
		[FieldOffset(4)]
		public uint	reihen;
		[FieldOffset(8)]
		public uint	spalten;
		[FieldOffset(12)]
		public int grf_type;
		[FieldOffset(16)]
		public int grf_rahmen;
	};

	[StructLayout(LayoutKind.Explicit)]
	public struct REP_SIGNUM
	{
		[FieldOffset(0)]
		public uint mode;
	};

	/// <summary>
	/// btStyle wraps one uint and BarCodeType is int-based, so each takes 4 bytes; width starts at
	/// 8 and color at 12.
	/// </summary>
	[StructLayout(LayoutKind.Explicit)]
	public struct REP_BARCODE
	{
		[FieldOffset(0)]
		public btStyle options;
		[FieldOffset(4)]
		public BarCodeType style;
		[FieldOffset(8)]
		public uint width;
		[FieldOffset(12)]
		public zColor color;
	};

  	/* linienstile */
	[StructLayout(LayoutKind.Explicit)]
	public struct REP_LINE_ARROW
	{
		[FieldOffset(0)]
		public byte	typ;
		[FieldOffset(1)]
		public byte	laenge;
		[FieldOffset(2)]
		public byte	laengebreite;
		[FieldOffset(3)]
		public byte	breite;
	};

	public struct ElmevexREP_LINIE
	{
		public byte			options;
		public int			style;
		public uint			dicke;
	};

	/// <summary>
	/// Managed form of REP_HEAD in which the five version bytes are one string.
	/// </summary>
	public struct ElmevexREP_HEAD
	{
		public string version;
		public uint objects;
		public uint offset;
	};
	
	public struct ElmevexREP_STD2
	{
		public uint 		id;
		public uint 		art;
		public string		name;
		public TbszRect 	rect;
		public uint 		stil;
		public TbszRect 	abstand;
		public TbszColor 	c_bg;
		public TbszColor 	c_vg;
	};

	/// <summary>
	/// Managed form of REP_LAYOUT; with default layout it has no unfilled bytes between pageno and
	/// copies.
	/// </summary>
	public struct ElmevexREP_LAYOUT
	{
		public TbszDimension	defPage;
		public bool 		landscape;
		public TbszRect		border;
		public int			f_height;
		public int			f_differ;
		public int			h_height;
		public int			h_differ;
		public uint			pageno;
		public uint			copies;
	};

	public struct TbszDimension
	{
		public int _width;
		public int _height;
	};

	public struct TbszPoint
	{
		public int	_x;
		public int	_y;
	};

	public struct TbszRect
	{
		public TbszPoint tl;
		public TbszPoint br;
	};
	
	public struct Elmevex_OBJ_3D
	{
		public uint depth;
		public uint inclination;
		public uint rotation;
	};

	/// <summary>
	/// Interleaved2of5 is the only member and has the value 0, so a zero-filled style field reads
	/// as it.
	/// </summary>
	public enum BarCodeType
	{
		Interleaved2of5
	};

	/// <summary>
	/// Unlike REP_WORT, this form also carries a font in schrift.
	/// </summary>
	public struct ElmevexREP_WORT
	{
		public uint	 	textlen;
		public int	 	@ref;
		public uint 	flags;
		public TbszFontSpec 	schrift;
	};

	public struct Elmevex_OBJ_VAR_TEXT
	{
		public uint size;
		public uint adjust;
	};

	public struct ElmevexREP_ZEILE_ABSATZ
	{
		public int einzug;
		public int abstand;
	};

	public struct ElmevexREP_ZEILE
	{
		public uint options;
		public uint woerter;
		public int @base ;
	};

	public struct ElmevexREP_LINE_ARROW
	{
		public uint	typ;
		public uint	laenge;
		public uint	breite;
	};
	
	public struct ElmevexREP_TABINFO
	{
		public uint options;
		public uint laenge;
	};

	public struct ElmevexREP_BLOCK
	{
		public uint options;
		public uint zeilen;
	};

	public struct ElmevexREP_TAB
	{
		public uint options;
		public uint zeilen;
		public uint spalten;
	};

	public struct ElmevexREP_GRP 
	{
		public uint anzahl;
		public uint options;
	};

	public struct ElmevexREP_CHART_2D
	{
		public uint options;
		public uint reihen;
		public uint spalten;
		public int grf_type;
		public int grf_rahmen;
	};

	public struct ElmevexREP_BILD
	{
		public uint options;
	};

	public struct ElmevexREP_SIGNUM
	{
		public uint mode;
	};

	public struct ElmevexREP_BARCODE
	{
		public uint options;
		public int style;
		public uint width;
		public TbszColor color;
	};

	/// <summary>
	/// Same four bytes as zColor in the same order, without fixed offsets.
	/// </summary>
	public struct TbszColor
	{
		public byte r;
		public byte g;
		public byte b;
		public byte mode;
	};

	#endregion rep_api_structs
};
