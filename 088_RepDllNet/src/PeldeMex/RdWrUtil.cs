/*
 * Converts report records between a packed binary file layout and in-memory structures, with one
 * static Read_ and one Write_ method for each record kind. A Read method pulls the byte count of
 * its layout struct from a BinaryReader. It marshals those bytes through a short-lived unmanaged
 * block into the layout struct with Marshal.PtrToStructure, then copies the fields into the
 * matching Elmevex value. A Write method reverses this with Marshal.StructureToPtr and a
 * BinaryWriter. No state is kept between calls, so the order of records in the stream is set by
 * the caller. Three cases go beyond a field copy: names are moved as one byte per char, the arrow
 * record packs two 12-bit values into three bytes, and the word record is followed by a font
 * record.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;

namespace PeldeMex
{
	/// <summary>
	/// Converts between the fixed binary layout of each file record and its in-memory Elmevex
	/// counterpart. Each Read method consumes exactly Marshal.SizeOf of its layout struct from the
	/// stream, and each Write method emits the same number of bytes, so callers must read and write
	/// records in the same order.
	/// </summary>
	public class RdWrUtil
	{
		#region Read-Methoden
		/// <summary>
		/// Reads one REP_STD2 record. The name bytes are taken out of the raw buffer before
		/// marshalling, so rs.name is built only from those hand-read chars and never from the
		/// marshalled name field. Example: if bytes 8..16 hold 'A', 'B' and then a NUL, the loop
		/// stops at n = 2 and the name is "AB". If none of bytes 8..16 is NUL, the loop stops at n
		/// = 9, so at most nine characters are kept.
		/// </summary>
		public static ElmevexREP_STD2 Read_REP_STD2(BinaryReader br)
		{
			REP_STD2 trs;
			Type thistype = typeof(REP_STD2);
			int size;
			byte[] buffer;
			IntPtr memArray;
			// Starting from default gives the result a fully assigned value, so the nested rect,
			// abstand and colour members can be filled one at a time.
			ElmevexREP_STD2 rs = default(ElmevexREP_STD2);

			size = Marshal.SizeOf(thistype);

			// If the stream ends early, ReadBytes returns a shorter array, and the name indexing
			// or Marshal.Copy below then throws instead of returning a partial record.
			buffer = br.ReadBytes(size);

			// The name (bytes 8-17) is read one byte per char like the index name (Read_ElmevexIdx), not by
			// the ANSI marshaller, which under Mono decodes UTF-8 and throws on a single ANSI byte such as Ö.
			int n = 0;
			while (n < 9 && buffer[8 + n] != 0) n++;
			char[] name = new char[n];
			// Each byte is cleared after it is copied, so the marshalled name field starts with a
			// NUL and the marshaller has nothing to decode. When n is 0, byte 8 was already NUL.
			for (int i = 0; i < n; i++) { name[i] = (char)buffer[8 + i]; buffer[8 + i] = 0; }

			// PtrToStructure returns a managed copy of the layout, so trs stays valid after the
			// unmanaged block is freed on the next lines.
			memArray = Marshal.AllocHGlobal(size);
			Marshal.Copy(buffer, 0, memArray, size);
			trs = (REP_STD2)Marshal.PtrToStructure(memArray, thistype);
			Marshal.FreeHGlobal(memArray);

			// The layout struct and the Elmevex struct are separate types, so every member,
			// including each corner coordinate and colour channel, is copied by hand.
			rs.id = trs.id;
			rs.art = trs.art;
			rs.name = new string(name);
			rs.rect.tl._x = trs.rect.tl._x;
			rs.rect.tl._y = trs.rect.tl._y;
			rs.rect.br._x = trs.rect.br._x;
			rs.rect.br._y = trs.rect.br._y;
			rs.stil = trs.stil;
			rs.abstand.tl._x = trs.abstand.tl._x;
			rs.abstand.tl._y = trs.abstand.tl._y;
			rs.abstand.br._x = trs.abstand.br._x;
			rs.abstand.br._y = trs.abstand.br._y;
			rs.c_bg.r = trs.c_bg.r;
			rs.c_bg.g = trs.c_bg.g;
			rs.c_bg.b = trs.c_bg.b;
			rs.c_bg.mode = trs.c_bg.mode;
			rs.c_vg.r = trs.c_vg.r;
			rs.c_vg.g = trs.c_vg.g;
			rs.c_vg.b = trs.c_vg.b;
			rs.c_vg.mode = trs.c_vg.mode;


			return rs;
		}

		/// <summary>
		/// Reads a shadow record in the same four steps: read bytes, copy them to unmanaged memory,
		/// marshal them, free the memory. Only the position and the colour with its mode are kept.
		/// </summary>
		public static ElmevexOBJ_SHADOW Read_OBJ_SHADOW(BinaryReader br)
		{
			OBJ_SHADOW trs;
			Type thistype = typeof(OBJ_SHADOW);
			int size;
			byte[] buffer;
			IntPtr memArray;
			ElmevexOBJ_SHADOW rs = default(ElmevexOBJ_SHADOW);

			size = Marshal.SizeOf(thistype);

			buffer = br.ReadBytes(size);

			memArray = Marshal.AllocHGlobal(size);
			Marshal.Copy(buffer, 0, memArray, size);
			trs = (OBJ_SHADOW)Marshal.PtrToStructure(memArray, thistype);
			Marshal.FreeHGlobal(memArray);

			rs.pos._x = trs.pos._x;
			rs.pos._y = trs.pos._y;
			rs.color.r = trs.color.r;
			rs.color.g = trs.color.g;
			rs.color.b = trs.color.b;
			rs.color.mode = trs.color.mode;

			return rs;
		}

		public static ElmevexOBJ_BORDER Read_OBJ_BORDER(BinaryReader br)
		{
			OBJ_BORDER trs;
			Type thistype = typeof(OBJ_BORDER);
			int size;
			byte[] buffer;
			IntPtr memArray;
			ElmevexOBJ_BORDER rs = default(ElmevexOBJ_BORDER);

			size = Marshal.SizeOf(thistype);

			buffer = br.ReadBytes(size);

			memArray = Marshal.AllocHGlobal(size);
			Marshal.Copy(buffer, 0, memArray, size);
			trs = (OBJ_BORDER)Marshal.PtrToStructure(memArray, thistype);
			Marshal.FreeHGlobal(memArray);

			// The in-memory side array is created here with exactly four entries. The fixed
			// indices 0 to 3 below assume the marshalled trs.side also has at least four.
			rs.side = new ElmevexOBJ_BDR_SIDE[4];

			rs.side[0].dicke = trs.side[0].dicke;
			rs.side[0].option = trs.side[0].option;
			rs.side[1].dicke = trs.side[1].dicke;
			rs.side[1].option = trs.side[1].option;
			rs.side[2].dicke = trs.side[2].dicke;
			rs.side[2].option = trs.side[2].option;
			rs.side[3].dicke = trs.side[3].dicke;
			rs.side[3].option = trs.side[3].option;
			rs.rundung = trs.rundung;
			rs.color.r = trs.color.r;
			rs.color.g = trs.color.g;
			rs.color.b = trs.color.b;
			rs.color.mode = trs.color.mode;

			return rs;
		}

		/// <summary>
		/// Consumes two layouts back to back, REP_WORT and then zFontSpec, so it reads the sum of
		/// both Marshal.SizeOf values rather than one. Write_REP_WORT emits them in the same order.
		/// </summary>
		public static ElmevexREP_WORT Read_REP_WORT(BinaryReader br)
		{
			REP_WORT trs;
			Type thistype = typeof(REP_WORT);
			int size;
			byte[] buffer;
			IntPtr memArray;
			ElmevexREP_WORT rs;

			size = Marshal.SizeOf(thistype);

			buffer = br.ReadBytes(size);

			memArray = Marshal.AllocHGlobal(size);
			Marshal.Copy(buffer, 0, memArray, size);
			trs = (REP_WORT)Marshal.PtrToStructure(memArray, thistype);
			Marshal.FreeHGlobal(memArray);

			rs.flags = trs.flags;
			rs.@ref = trs.@ref;
			rs.textlen = trs.textlen;

			// Reusing thistype and size switches the same read-and-marshal steps over to the font
			// layout that directly follows the word layout in the stream.
			thistype = typeof(zFontSpec);
			size = Marshal.SizeOf(thistype);

			buffer = br.ReadBytes(size);
			memArray = Marshal.AllocHGlobal(size);
			Marshal.Copy(buffer, 0, memArray, size);
			zFontSpec zfs = (zFontSpec)Marshal.PtrToStructure(memArray, thistype);
			Marshal.FreeHGlobal(memArray);

			// Only lf and _pointSize are carried into the newly created TbszFontSpec.
			rs.schrift = new TbszFontSpec();
			rs.schrift.lf = zfs.lf;
			rs.schrift._pointSize = zfs._pointSize;

			return rs;
		}

		public static ElmevexREP_ZEILE Read_REP_ZEILE(BinaryReader br)
		{
			REP_ZEILE trs;
			Type thistype = typeof(REP_ZEILE);
			int size;
			byte[] buffer;
			IntPtr memArray;
			ElmevexREP_ZEILE rs;

			size = Marshal.SizeOf(thistype);

			buffer = br.ReadBytes(size);

			memArray = Marshal.AllocHGlobal(size);
			Marshal.Copy(buffer, 0, memArray, size);
			trs = (REP_ZEILE)Marshal.PtrToStructure(memArray, thistype);
			Marshal.FreeHGlobal(memArray);

			rs.options = trs.options;
			rs.woerter = trs.woerter;
			rs.@base = trs.@base;

			return rs;
		}

		/// <summary>
		/// Reads a paragraph-spacing record. Only einzug and abstand are carried over.
		/// </summary>
		public static ElmevexREP_ZEILE_ABSATZ Read_REP_ZEILE_ABSATZ(BinaryReader br)
		{
			REP_ZEILE_ABSATZ trs;
			Type thistype = typeof(REP_ZEILE_ABSATZ);
			int size;
			byte[] buffer;
			IntPtr memArray;
			ElmevexREP_ZEILE_ABSATZ rs;

			size = Marshal.SizeOf(thistype);

			buffer = br.ReadBytes(size);

			memArray = Marshal.AllocHGlobal(size);
			Marshal.Copy(buffer, 0, memArray, size);
			trs = (REP_ZEILE_ABSATZ)Marshal.PtrToStructure(memArray, thistype);
			Marshal.FreeHGlobal(memArray);

			rs.einzug = trs.einzug;
			rs.abstand = trs.abstand;
			return rs;
		}

		/// <summary>
		/// Reads a table record with options, zeilen and spalten copied straight across.
		/// </summary>
		public static ElmevexREP_TAB Read_REP_TAB(BinaryReader br)
		{
			REP_TAB trs;
			Type thistype = typeof(REP_TAB);
			int size;
			byte[] buffer;
			IntPtr memArray;
			ElmevexREP_TAB rs;

			size = Marshal.SizeOf(thistype);

			buffer = br.ReadBytes(size);

			memArray = Marshal.AllocHGlobal(size);
			Marshal.Copy(buffer, 0, memArray, size);
			trs = (REP_TAB)Marshal.PtrToStructure(memArray, thistype);
			Marshal.FreeHGlobal(memArray);

			rs.options = trs.options;
			rs.zeilen = trs.zeilen;
			rs.spalten = trs.spalten;


			return rs;
		}

		/// <summary>
		/// Reads the table-info record: options and laenge.
		/// </summary>
		public static ElmevexREP_TABINFO Read_REP_TABINFO(BinaryReader br)
		{
			REP_TABINFO trs;
			Type thistype = typeof(REP_TABINFO);
			int size;
			byte[] buffer;
			IntPtr memArray;
			ElmevexREP_TABINFO rs;

			size = Marshal.SizeOf(thistype);

			buffer = br.ReadBytes(size);

			memArray = Marshal.AllocHGlobal(size);
			Marshal.Copy(buffer, 0, memArray, size);
			trs = (REP_TABINFO)Marshal.PtrToStructure(memArray, thistype);
			Marshal.FreeHGlobal(memArray);

			rs.options = trs.options;
			rs.laenge = trs.laenge;

			return rs;
		}

		/// <summary>
		/// Reads a block record. Only options and zeilen are taken from the layout.
		/// </summary>
		public static ElmevexREP_BLOCK Read_REP_BLOCK(BinaryReader br)
		{
			REP_BLOCK trs;
			Type thistype = typeof(REP_BLOCK);
			int size;
			byte[] buffer;
			IntPtr memArray;
			ElmevexREP_BLOCK rs;

			size = Marshal.SizeOf(thistype);

			buffer = br.ReadBytes(size);

			memArray = Marshal.AllocHGlobal(size);
			Marshal.Copy(buffer, 0, memArray, size);
			trs = (REP_BLOCK)Marshal.PtrToStructure(memArray, thistype);
			Marshal.FreeHGlobal(memArray);

			rs.options = trs.options;
			rs.zeilen = trs.zeilen;

			return rs;
		}

		/// <summary>
		/// Reads an image record. Of its layout only options reaches the result.
		/// </summary>
		public static ElmevexREP_BILD Read_REP_BILD(BinaryReader br)
		{
			REP_BILD trs;
			Type thistype = typeof(REP_BILD);
			int size;
			byte[] buffer;
			IntPtr memArray;
			ElmevexREP_BILD rs;

			size = Marshal.SizeOf(thistype);

			buffer = br.ReadBytes(size);

			memArray = Marshal.AllocHGlobal(size);
			Marshal.Copy(buffer, 0, memArray, size);
			trs = (REP_BILD)Marshal.PtrToStructure(memArray, thistype);
			Marshal.FreeHGlobal(memArray);

			rs.options = trs.options;


			return rs;
		}

		/// <summary>
		/// Reads a line record. options, style and dicke are copied as they are.
		/// </summary>
		public static ElmevexREP_LINIE Read_REP_LINIE(BinaryReader br)
		{
			REP_LINIE trs;
			Type thistype = typeof(REP_LINIE);
			int size;
			byte[] buffer;
			IntPtr memArray;
			ElmevexREP_LINIE rs;

			size = Marshal.SizeOf(thistype);

			buffer = br.ReadBytes(size);

			memArray = Marshal.AllocHGlobal(size);
			Marshal.Copy(buffer, 0, memArray, size);
			trs = (REP_LINIE)Marshal.PtrToStructure(memArray, thistype);
			Marshal.FreeHGlobal(memArray);

			rs.options = trs.options;
			rs.style = trs.style;
			rs.dicke = trs.dicke;

			return rs;
		}

		/// <summary>
		/// Unpacks two 12-bit values from three bytes. laenge has its low 8 bits in the laenge byte
		/// and its high 4 bits in the low nibble of laengebreite. breite has its low 4 bits in the
		/// high nibble of laengebreite and its high 8 bits in the breite byte.
		/// </summary>
		public static ElmevexREP_LINE_ARROW Read_REP_LINE_ARROW(BinaryReader br)
		{
			REP_LINE_ARROW trs;
			Type thistype = typeof(REP_LINE_ARROW);
			int size;
			byte[] buffer;
			IntPtr memArray;
			ElmevexREP_LINE_ARROW rs;

			size = Marshal.SizeOf(thistype);

			buffer = br.ReadBytes(size);

			memArray = Marshal.AllocHGlobal(size);
			Marshal.Copy(buffer, 0, memArray, size);
			trs = (REP_LINE_ARROW)Marshal.PtrToStructure(memArray, thistype);
			Marshal.FreeHGlobal(memArray);

			rs.typ = trs.typ;
			// Example: the bytes laenge 0xA5, laengebreite 0xC3 and breite 0x27 give laenge = 0xA5
			// + 3 * 256 = 933 and breite = 0xC0 / 16 + 0x27 * 16 = 12 + 624 = 636.
			rs.laenge = trs.laenge+(((uint)trs.laengebreite & 0x0f) *256);
			rs.breite = (((uint)trs.laengebreite & 0xf0)/16)+(trs.breite*16u);

			return rs;
		}

		public static ElmevexREP_SIGNUM Read_REP_SIGNUM(BinaryReader br)
		{
			REP_SIGNUM trs;
			Type thistype = typeof(REP_SIGNUM);
			int size;
			byte[] buffer;
			IntPtr memArray;
			ElmevexREP_SIGNUM rs;

			size = Marshal.SizeOf(thistype);

			buffer = br.ReadBytes(size);

			memArray = Marshal.AllocHGlobal(size);
			Marshal.Copy(buffer, 0, memArray, size);
			trs = (REP_SIGNUM)Marshal.PtrToStructure(memArray, thistype);
			Marshal.FreeHGlobal(memArray);

			// Only the mode value of the REP_SIGNUM layout is kept.
			rs.mode = trs.mode;

			return rs;
		}

		public static Elmevex_SIGNUM Read_SIGNUM(BinaryReader br)
		{
			SIGNUM trs;
			Type thistype = typeof(SIGNUM);
			int size;
			byte[] buffer;
			IntPtr memArray;
			Elmevex_SIGNUM rs;

			size = Marshal.SizeOf(thistype);

			buffer = br.ReadBytes(size);

			memArray = Marshal.AllocHGlobal(size);
			Marshal.Copy(buffer, 0, memArray, size);
			trs = (SIGNUM)Marshal.PtrToStructure(memArray, thistype);
			Marshal.FreeHGlobal(memArray);

			// A new Elmevex_SIGNUM is created, and only its parts value is taken from the record.
			rs = new Elmevex_SIGNUM();
			rs.parts = trs.parts;
			return rs;
		}

		public static Elmevex_SIGNUM_PART Read_SIGNUM_PART(BinaryReader br)
		{
			SIGNUM_PART trs;
			Type thistype = typeof(SIGNUM_PART);
			int size;
			byte[] buffer;
			IntPtr memArray;
			Elmevex_SIGNUM_PART rs;

			size = Marshal.SizeOf(thistype);

			buffer = br.ReadBytes(size);

			memArray = Marshal.AllocHGlobal(size);
			Marshal.Copy(buffer, 0, memArray, size);
			trs = (SIGNUM_PART)Marshal.PtrToStructure(memArray, thistype);
			Marshal.FreeHGlobal(memArray);

			// A new Elmevex_SIGNUM_PART is created per call, and only points is filled from the
			// layout.
			rs = new Elmevex_SIGNUM_PART();
			rs.points = trs.points;

			return rs;
		}

		public static Elmevex_SIGNUM_PKT Read_SIGNUM_PKT(BinaryReader br)
		{
			SIGNUM_PKT trs;
			Type thistype = typeof(SIGNUM_PKT);
			int size;
			byte[] buffer;
			IntPtr memArray;
			Elmevex_SIGNUM_PKT rs;

			size = Marshal.SizeOf(thistype);

			buffer = br.ReadBytes(size);

			memArray = Marshal.AllocHGlobal(size);
			Marshal.Copy(buffer, 0, memArray, size);
			trs = (SIGNUM_PKT)Marshal.PtrToStructure(memArray, thistype);
			Marshal.FreeHGlobal(memArray);

			// Each SIGNUM_PKT record gives one new result holding its x, y and dicke.
			rs = new Elmevex_SIGNUM_PKT();
			rs.x = trs.x;
			rs.y = trs.y;
			rs.dicke = trs.dicke;
			return rs;
		}

		public static ElmevexREP_BARCODE Read_REP_BARCODE(BinaryReader br)
		{
			REP_BARCODE trs;
			Type thistype = typeof(REP_BARCODE);
			int size;
			byte[] buffer;
			IntPtr memArray;
			ElmevexREP_BARCODE rs = default(ElmevexREP_BARCODE);

			size = Marshal.SizeOf(thistype);

			buffer = br.ReadBytes(size);

			memArray = Marshal.AllocHGlobal(size);
			Marshal.Copy(buffer, 0, memArray, size);
			trs = (REP_BARCODE)Marshal.PtrToStructure(memArray, thistype);
			Marshal.FreeHGlobal(memArray);

			// Only the style member of the nested options is carried over, and Write_REP_BARCODE
			// fills only that member on the way back. The enum style is stored as its int value.
			rs.options = trs.options.style;
			rs.style = (int)trs.style;
			rs.width = trs.width;
			rs.color.r = trs.color.r;
			rs.color.g = trs.color.g;
			rs.color.b = trs.color.b;
			rs.color.mode = trs.color.mode;


			return rs;
		}

		public static ElmevexREP_CHART_2D Read_REP_CHART_2D(BinaryReader br)
		{
			REP_CHART_2D trs;
			Type thistype = typeof(REP_CHART_2D);
			int size;
			byte[] buffer;
			IntPtr memArray;
			ElmevexREP_CHART_2D rs;

			size = Marshal.SizeOf(thistype);

			buffer = br.ReadBytes(size);

			memArray = Marshal.AllocHGlobal(size);
			Marshal.Copy(buffer, 0, memArray, size);
			trs = (REP_CHART_2D)Marshal.PtrToStructure(memArray, thistype);
			Marshal.FreeHGlobal(memArray);

			// Chart records keep options, row and column values and the graph type and frame
			// values without change.
			rs.options = trs.options;
			rs.reihen = trs.reihen;
			rs.spalten = trs.spalten;
			rs.grf_type = trs.grf_type;
			rs.grf_rahmen = trs.grf_rahmen;

			return rs;
		}

		public static Elmevex_OBJ_LEGEND Read_OBJ_LEGEND(BinaryReader br)
		{
			OBJ_LEGEND trs;
			Type thistype = typeof(OBJ_LEGEND);
			int size;
			byte[] buffer;
			IntPtr memArray;
			Elmevex_OBJ_LEGEND rs;

			size = Marshal.SizeOf(thistype);

			buffer = br.ReadBytes(size);

			memArray = Marshal.AllocHGlobal(size);
			Marshal.Copy(buffer, 0, memArray, size);
			trs = (OBJ_LEGEND)Marshal.PtrToStructure(memArray, thistype);
			Marshal.FreeHGlobal(memArray);

			// The four legend settings are copied into a newly created Elmevex_OBJ_LEGEND.
			rs = new Elmevex_OBJ_LEGEND();
			rs.Border = trs.Border;
			rs.Orientation = trs.Orientation;
			rs.Anchor = trs.Anchor;
			rs.Fontsize = trs.Fontsize;

			return rs;
		}

		public static Elmevex_OBJ_PIESTYLE Read_OBJ_PIESTYLE(BinaryReader br)
		{
			OBJ_PIESTYLE trs;
			Type thistype = typeof(OBJ_PIESTYLE);
			int size;
			byte[] buffer;
			IntPtr memArray;
			Elmevex_OBJ_PIESTYLE rs;

			size = Marshal.SizeOf(thistype);

			buffer = br.ReadBytes(size);

			memArray = Marshal.AllocHGlobal(size);
			Marshal.Copy(buffer, 0, memArray, size);
			trs = (OBJ_PIESTYLE)Marshal.PtrToStructure(memArray, thistype);
			Marshal.FreeHGlobal(memArray);

			// The pie style keeps set, point and offset.
			rs.set = trs.set;
			rs.point = trs.point;
			rs.offset = trs.offset;
			return rs;
		}

		public static Elmevex_OBJ_3D Read_OBJ_3D(BinaryReader br)
		{
			OBJ_3D trs;
			Type thistype = typeof(OBJ_3D);
			int size;
			byte[] buffer;
			IntPtr memArray;
			Elmevex_OBJ_3D rs;

			size = Marshal.SizeOf(thistype);

			buffer = br.ReadBytes(size);

			memArray = Marshal.AllocHGlobal(size);
			Marshal.Copy(buffer, 0, memArray, size);
			trs = (OBJ_3D)Marshal.PtrToStructure(memArray, thistype);
			Marshal.FreeHGlobal(memArray);

			// The 3D settings are depth, inclination and rotation, copied unchanged.
			rs.depth = trs.depth;
			rs.inclination = trs.inclination;
			rs.rotation = trs.rotation;
			return rs;
		}

		public static Elmevex_OBJ_VAR_TEXT Read_OBJ_VAR_TEXT(BinaryReader br)
		{
			OBJ_VAR_TEXT trs;
			Type thistype = typeof(OBJ_VAR_TEXT);
			int size;
			byte[] buffer;
			IntPtr memArray;
			Elmevex_OBJ_VAR_TEXT rs;

			size = Marshal.SizeOf(thistype);

			buffer = br.ReadBytes(size);

			memArray = Marshal.AllocHGlobal(size);
			Marshal.Copy(buffer, 0, memArray, size);
			trs = (OBJ_VAR_TEXT)Marshal.PtrToStructure(memArray, thistype);
			Marshal.FreeHGlobal(memArray);

			// A variable-text record is reduced to its size and adjust values.
			rs.size = trs.size;
			rs.adjust = trs.adjust;
			return rs;
		}

		/// <summary>
		/// Reads the file header. Its four version bytes become a string, and objects and offset
		/// are copied as they are.
		/// </summary>
		public static ElmevexREP_HEAD Read_REP_HEAD(BinaryReader br)
		{
			REP_HEAD trh;
			Type thistype = typeof(REP_HEAD);
			int size;
			byte[] buffer;
			IntPtr memArray;
			ElmevexREP_HEAD rh;

			size = Marshal.SizeOf(thistype);

			buffer = br.ReadBytes(size);

			memArray = Marshal.AllocHGlobal(size);
			Marshal.Copy(buffer, 0, memArray, size);
			trh = (REP_HEAD)Marshal.PtrToStructure(memArray, thistype);
			Marshal.FreeHGlobal(memArray);

			// Each version byte becomes one char by its numeric value, so the result always has
			// four chars. Any NUL bytes stay in the string rather than being trimmed.
			char[] version = new char[4];
			version[0] = (char)trh.version1;
			version[1] = (char)trh.version2;
			version[2] = (char)trh.version3;
			version[3] = (char)trh.version4;
			rh.version = new string(version);
			rh.objects = trh.objects;
			rh.offset = trh.offset;

			return rh;
		}

		/// <summary>
		/// Reads count index entries that lie one after another in the stream and returns them in
		/// stream order. Each entry's 10 name bytes become a string of at most nine characters.
		/// </summary>
		public static Elmevex_ElmevexIdx[] Read_ElmevexIdx(BinaryReader br, int count)
		{
			// A zero or negative count returns null rather than an empty array, so callers must
			// check for null before indexing.
			if (count <= 0)
			{
				return null;
			}

			Elmevex_ElmevexIdx[] idxs = new Elmevex_ElmevexIdx[count];
			ElmevexIdx idx;

			idx = new ElmevexIdx();
			Type thistype = typeof(ElmevexIdx);
			int size = Marshal.SizeOf(thistype);
			// The block is allocated before the try, so the finally only ever frees memory that
			// was actually allocated.
			IntPtr memArray = Marshal.AllocHGlobal(size);

			try
			{
				for (int i = 0; i < count; i++)
				{
					// A single unmanaged buffer is reused for every entry and freed once after the
					// loop. If fewer than size bytes remain in the stream, ReadBytes returns a shorter
					// array and Marshal.Copy throws, and the finally block still frees that buffer.
					Marshal.Copy(br.ReadBytes(size), 0, memArray, size);
					idx = (ElmevexIdx)Marshal.PtrToStructure(memArray, thistype);

					idxs[i].id = idx.id;
					char[] c_name = new char[10];
					int c_len = 0;
					c_name[0] = (char)idx.name1;
					c_name[1] = (char)idx.name2;
					c_name[2] = (char)idx.name3;
					c_name[3] = (char)idx.name4;
					c_name[4] = (char)idx.name5;
					c_name[5] = (char)idx.name6;
					c_name[6] = (char)idx.name7;
					c_name[7] = (char)idx.name8;
					c_name[8] = (char)idx.name9;
					c_name[9] = (char)idx.name10;
					// c_len starts at 0 and stops at the first NUL or at 9. c_name has 10 slots,
					// so the index stays in range, and the tenth byte, name10, is never part of
					// the name. Example: "KOPF" followed by zeros stops at c_len = 4.
					while ((c_name[c_len] != 0) && (c_len < 9))
					{
						c_len++;
					}
					idxs[i].name = new string(c_name, 0, c_len);
					idxs[i].offset = idx.offset;
					idxs[i].length = idx.length;
				}
			}
			finally
			{
				Marshal.FreeHGlobal(memArray);
			}
			return idxs;
		}

		/// <summary>
		/// Returns the number of bytes Read_REP_HEAD consumes and Write_REP_HEAD emits, so callers
		/// can tell where the data after the header starts.
		/// </summary>
		public static uint SizeREP_HEAD()
		{
			return (uint)Marshal.SizeOf(typeof(REP_HEAD));
		}

		/// <summary>
		/// Reads a group record. Only anzahl and options are kept in the result.
		/// </summary>
		public static ElmevexREP_GRP Read_REP_GRP(BinaryReader br)
		{
			REP_GRP trg;
			Type thistype = typeof(REP_GRP);
			int size;
			byte[] buffer;
			IntPtr memArray;
			ElmevexREP_GRP rh;

			size = Marshal.SizeOf(thistype);

			buffer = br.ReadBytes(size);

			memArray = Marshal.AllocHGlobal(size);
			Marshal.Copy(buffer, 0, memArray, size);
			trg = (REP_GRP)Marshal.PtrToStructure(memArray, thistype);
			Marshal.FreeHGlobal(memArray);

			rh.anzahl = trg.anzahl;
			rh.options = trg.options;

			return rh;
		}

		/// <summary>
		/// Reads a link header with P_ID and LnkAnz.
		/// </summary>
		public static Elmevex_LNK_HEAD Read_LNK_HEAD(BinaryReader br)
		{
			LNK_HEAD trs;
			Type thistype = typeof(LNK_HEAD);
			int size;
			byte[] buffer;
			IntPtr memArray;
			Elmevex_LNK_HEAD rs;

			size = Marshal.SizeOf(thistype);

			buffer = br.ReadBytes(size);

			memArray = Marshal.AllocHGlobal(size);
			Marshal.Copy(buffer, 0, memArray, size);
			trs = (LNK_HEAD)Marshal.PtrToStructure(memArray, thistype);
			Marshal.FreeHGlobal(memArray);

			rs.P_ID = trs.P_ID;
			rs.LnkAnz = trs.LnkAnz;

			return rs;
		}

		/// <summary>
		/// Reads one link option. delta is copied coordinate by coordinate into a newly created
		/// Elmevex_LNK_OPTION.
		/// </summary>
		public static Elmevex_LNK_OPTION Read_LNK_OPTION(BinaryReader br)
		{
			LNK_OPTION trs;
			Type thistype = typeof(LNK_OPTION);
			int size;
			byte[] buffer;
			IntPtr memArray;
			Elmevex_LNK_OPTION ros;

			size = Marshal.SizeOf(thistype);

			buffer = br.ReadBytes(size);

			memArray = Marshal.AllocHGlobal(size);
			Marshal.Copy(buffer, 0, memArray, size);
			trs = (LNK_OPTION)Marshal.PtrToStructure(memArray, thistype);
			Marshal.FreeHGlobal(memArray);

			ros = new Elmevex_LNK_OPTION();
			ros.C_ID = trs.C_ID;
			ros.delta._x = trs.delta._x;
			ros.delta._y = trs.delta._y;
			ros.mode = trs.mode;

			return ros;
		}

		/// <summary>
		/// All nine data-style values are copied as they stand into a newly created result.
		/// </summary>
		public static Elmevex_XrtDataStyle Read_XrtDataStyle(BinaryReader br)
		{
			XrtDataStyle trs;
			Type thistype = typeof(XrtDataStyle);
			int size;
			byte[] buffer;
			IntPtr memArray;
			Elmevex_XrtDataStyle rs;

			size = Marshal.SizeOf(thistype);

			buffer = br.ReadBytes(size);

			memArray = Marshal.AllocHGlobal(size);
			Marshal.Copy(buffer, 0, memArray, size);
			trs = (XrtDataStyle)Marshal.PtrToStructure(memArray, thistype);
			Marshal.FreeHGlobal(memArray);

			rs = new Elmevex_XrtDataStyle();
			rs.lpat = trs.lpat;
			rs.fpat = trs.fpat;
			rs.color = trs.color;
			rs.width = trs.width;
			rs.point = trs.point;
			rs.pcolor = trs.pcolor;
			rs.psize = trs.psize;
			rs.resh = trs.resh;
			rs.ress = trs.ress;
			return rs;
		}

		/// <summary>
		/// Reads the page layout record: border, copies, default page size, header and footer
		/// values, landscape flag and page number.
		/// </summary>
		public static ElmevexREP_LAYOUT Read_REP_LAYOUT(BinaryReader br)
		{
			REP_LAYOUT trs;
			Type thistype = typeof(REP_LAYOUT);
			int size;
			byte[] buffer;
			IntPtr memArray;
			ElmevexREP_LAYOUT rs = default(ElmevexREP_LAYOUT);

			size = Marshal.SizeOf(thistype);

			buffer = br.ReadBytes(size);

			memArray = Marshal.AllocHGlobal(size);
			Marshal.Copy(buffer, 0, memArray, size);
			trs = (REP_LAYOUT)Marshal.PtrToStructure(memArray, thistype);
			Marshal.FreeHGlobal(memArray);

			rs.border.tl._x = trs.border.tl._x;
			rs.border.tl._y = trs.border.tl._y;
			rs.border.br._x = trs.border.br._x;
			rs.border.br._y = trs.border.br._y;
			rs.copies = trs.copies;
			rs.defPage._height = trs.defPage._height;
			rs.defPage._width = trs.defPage._width;
			rs.f_differ = trs.f_differ;
			rs.f_height = trs.f_height;
			rs.h_differ = trs.h_differ;
			rs.h_height = trs.h_height;
			// The file stores landscape as an integer, and any nonzero value is read as true.
			rs.landscape = trs.landscape != 0;
			rs.pageno = trs.pageno;
			return rs;
		}

		#endregion

		#region Write-Methoden

		/// <summary>
		/// Builds the layout field by field, marshals it into a byte buffer, and writes the name
		/// straight into that buffer before the single bw.Write. The emitted size therefore matches
		/// what Read_REP_STD2 consumes. It returns true whenever it finishes, and failures surface
		/// as exceptions.
		/// </summary>
		public static bool Write_REP_STD2(BinaryWriter bw, ref ElmevexREP_STD2 std)
		{
			byte[] buffer;
			REP_STD2 rs = default(REP_STD2);


			rs.id = std.id;
			rs.art = std.art;
			// A null name leaves the marshaller no string to encode. The name bytes are written
			// into the buffer afterwards.
			rs.name = null;
			rs.rect.tl._x = std.rect.tl._x;
			rs.rect.tl._y = std.rect.tl._y;
			rs.rect.br._x = std.rect.br._x;
			rs.rect.br._y = std.rect.br._y;
			rs.stil = std.stil;
			rs.abstand.tl._x = std.abstand.tl._x;
			rs.abstand.tl._y = std.abstand.tl._y;
			rs.abstand.br._x = std.abstand.br._x;
			rs.abstand.br._y = std.abstand.br._y;
			rs.c_bg.r = std.c_bg.r;
			rs.c_bg.g = std.c_bg.g;
			rs.c_bg.b = std.c_bg.b;
			rs.c_bg.mode = std.c_bg.mode;
			rs.c_vg.r = std.c_vg.r;
			rs.c_vg.g = std.c_vg.g;
			rs.c_vg.b = std.c_vg.b;
			rs.c_vg.mode = std.c_vg.mode;

			int size = Marshal.SizeOf(rs);
			IntPtr memorg = Marshal.AllocHGlobal(size);
			// fDeleteOld is false because the block was just allocated and holds no earlier
			// structure whose contents would need releasing.
			Marshal.StructureToPtr(rs, memorg, false);
			buffer = new byte[size];
			Marshal.Copy(memorg, buffer, 0, size);
			Marshal.FreeHGlobal(memorg);
			// The name goes in as one byte per char (at most 9 and a NUL), as Write_ElmevexIdx writes it.
			for (int i = 0; std.name != null && i < std.name.Length && i < 9; i++) buffer[8 + i] = (byte)std.name[i];
			// A null std.name leaves the name bytes as marshalled. A name longer than nine
			// characters keeps only its first nine, so "ABCDEFGHIJK" is stored as "ABCDEFGHI".
			bw.Write(buffer);

			return true;
		}

		/// <summary>
		/// Follows the same steps as every single-record writer: marshal into a new unmanaged
		/// block, copy Marshal.SizeOf bytes into a managed buffer, free the block, then write the
		/// buffer in one call.
		/// </summary>
		public static bool Write_OBJ_SHADOW(BinaryWriter bw, ref ElmevexOBJ_SHADOW std)
		{
			byte[] buffer;
			OBJ_SHADOW rs = default(OBJ_SHADOW);


			rs.pos._x = std.pos._x;
			rs.pos._y = std.pos._y;
			rs.color.r = std.color.r;
			rs.color.g = std.color.g;
			rs.color.b = std.color.b;
			rs.color.mode = std.color.mode;

			int size = Marshal.SizeOf(rs);
			IntPtr memorg = Marshal.AllocHGlobal(size);
			Marshal.StructureToPtr(rs, memorg, false);
			buffer = new byte[size];
			Marshal.Copy(memorg, buffer, 0, size);
			Marshal.FreeHGlobal(memorg);
			bw.Write(buffer);

			return true;
		}

		/// <summary>
		/// std.side must have at least four entries. A shorter or null array throws before any byte
		/// reaches the writer.
		/// </summary>
		public static bool Write_OBJ_BORDER(BinaryWriter bw, ref ElmevexOBJ_BORDER std)
		{
			byte[] buffer;
			OBJ_BORDER rs = default(OBJ_BORDER);


			rs.side = new OBJ_BDR_SIDE[4];
			rs.side[0].dicke = std.side[0].dicke;
			rs.side[0].option = std.side[0].option;
			rs.side[1].dicke = std.side[1].dicke;
			rs.side[1].option = std.side[1].option;
			rs.side[2].dicke = std.side[2].dicke;
			rs.side[2].option = std.side[2].option;
			rs.side[3].dicke = std.side[3].dicke;
			rs.side[3].option = std.side[3].option;
			rs.rundung = std.rundung;
			rs.color.r = std.color.r;
			rs.color.g = std.color.g;
			rs.color.b = std.color.b;
			rs.color.mode = std.color.mode;

			int size = Marshal.SizeOf(rs);
			IntPtr memorg = Marshal.AllocHGlobal(size);
			Marshal.StructureToPtr(rs, memorg, false);
			buffer = new byte[size];
			Marshal.Copy(memorg, buffer, 0, size);
			Marshal.FreeHGlobal(memorg);
			bw.Write(buffer);

			return true;
		}

		/// <summary>
		/// Writes the REP_WORT layout first and the zFontSpec layout right after it, the order
		/// Read_REP_WORT expects. If building the font part throws, the word part is already in the
		/// stream.
		/// </summary>
		public static bool Write_REP_WORT(BinaryWriter bw, ref ElmevexREP_WORT std)
		{
			byte[] buffer;
			REP_WORT rs;


			rs.flags = std.flags;
			rs.@ref = std.@ref;
			rs.textlen = std.textlen;

			int size = Marshal.SizeOf(rs);
			IntPtr memorg = Marshal.AllocHGlobal(size);
			Marshal.StructureToPtr(rs, memorg, false);
			buffer = new byte[size];
			Marshal.Copy(memorg, buffer, 0, size);
			Marshal.FreeHGlobal(memorg);
			bw.Write(buffer);

			// zfs is declared without new, so both of its fields must be assigned before it is
			// marshalled.
			zFontSpec zfs;

			zfs.lf = std.schrift.lf;
			zfs._pointSize = std.schrift._pointSize;

			size = Marshal.SizeOf(zfs);
			memorg = Marshal.AllocHGlobal(size);
			Marshal.StructureToPtr(zfs, memorg, false);
			buffer = new byte[size];
			Marshal.Copy(memorg, buffer, 0, size);
			Marshal.FreeHGlobal(memorg);
			bw.Write(buffer);

			return true;
		}

		public static bool Write_REP_ZEILE(BinaryWriter bw, ref ElmevexREP_ZEILE std)
		{
			byte[] buffer;
			REP_ZEILE rs;


			rs.options = std.options;
			rs.woerter = std.woerter;
			rs.@base = std.@base;

			int size = Marshal.SizeOf(rs);
			IntPtr memorg = Marshal.AllocHGlobal(size);
			Marshal.StructureToPtr(rs, memorg, false);
			buffer = new byte[size];
			Marshal.Copy(memorg, buffer, 0, size);
			Marshal.FreeHGlobal(memorg);
			bw.Write(buffer);

			return true;
		}

		/// <summary>
		/// Writes einzug and abstand, the two values Read_REP_ZEILE_ABSATZ reads back.
		/// </summary>
		public static bool Write_REP_ZEILE_ABSATZ(BinaryWriter bw, ref ElmevexREP_ZEILE_ABSATZ std)
		{
			byte[] buffer;
			REP_ZEILE_ABSATZ rs;


			rs.einzug = std.einzug;
			rs.abstand = std.abstand;
			int size = Marshal.SizeOf(rs);
			IntPtr memorg = Marshal.AllocHGlobal(size);
			Marshal.StructureToPtr(rs, memorg, false);
			buffer = new byte[size];
			Marshal.Copy(memorg, buffer, 0, size);
			Marshal.FreeHGlobal(memorg);
			bw.Write(buffer);

			return true;
		}

		/// <summary>
		/// Writes the table record so Read_REP_TAB can restore options, zeilen and spalten.
		/// </summary>
		public static bool Write_REP_TAB(BinaryWriter bw, ref ElmevexREP_TAB std)
		{
			byte[] buffer;
			REP_TAB rs;


			rs.options = std.options;
			rs.zeilen = std.zeilen;
			rs.spalten = std.spalten;

			int size = Marshal.SizeOf(rs);
			IntPtr memorg = Marshal.AllocHGlobal(size);
			Marshal.StructureToPtr(rs, memorg, false);
			buffer = new byte[size];
			Marshal.Copy(memorg, buffer, 0, size);
			Marshal.FreeHGlobal(memorg);
			bw.Write(buffer);

			return true;
		}

		/// <summary>
		/// Writes options and laenge of the table info.
		/// </summary>
		public static bool Write_REP_TABINFO(BinaryWriter bw, ref ElmevexREP_TABINFO std)
		{
			byte[] buffer;
			REP_TABINFO rs;


			rs.options = std.options;
			rs.laenge = std.laenge;

			int size = Marshal.SizeOf(rs);
			IntPtr memorg = Marshal.AllocHGlobal(size);
			Marshal.StructureToPtr(rs, memorg, false);
			buffer = new byte[size];
			Marshal.Copy(memorg, buffer, 0, size);
			Marshal.FreeHGlobal(memorg);
			bw.Write(buffer);

			return true;
		}

		/// <summary>
		/// Writes a block record with options and zeilen.
		/// </summary>
		public static bool Write_REP_BLOCK(BinaryWriter bw, ref ElmevexREP_BLOCK std)
		{
			byte[] buffer;
			REP_BLOCK rs;


			rs.options = std.options;
			rs.zeilen = std.zeilen;

			int size = Marshal.SizeOf(rs);
			IntPtr memorg = Marshal.AllocHGlobal(size);
			Marshal.StructureToPtr(rs, memorg, false);
			buffer = new byte[size];
			Marshal.Copy(memorg, buffer, 0, size);
			Marshal.FreeHGlobal(memorg);
			bw.Write(buffer);

			return true;
		}

		/// <summary>
		/// Writes an image record holding only options.
		/// </summary>
		public static bool Write_REP_BILD(BinaryWriter bw, ref ElmevexREP_BILD std)
		{
			byte[] buffer;
			REP_BILD rs;


			rs.options = std.options;

			int size = Marshal.SizeOf(rs);
			IntPtr memorg = Marshal.AllocHGlobal(size);
			Marshal.StructureToPtr(rs, memorg, false);
			buffer = new byte[size];
			Marshal.Copy(memorg, buffer, 0, size);
			Marshal.FreeHGlobal(memorg);
			bw.Write(buffer);

			return true;
		}

		/// <summary>
		/// Writes options, style and dicke of a line record.
		/// </summary>
		public static bool Write_REP_LINIE(BinaryWriter bw, ref ElmevexREP_LINIE std)
		{
			byte[] buffer;
			REP_LINIE rs;


			rs.options = std.options;
			rs.style = std.style;
			rs.dicke = std.dicke;

			int size = Marshal.SizeOf(rs);
			IntPtr memorg = Marshal.AllocHGlobal(size);
			Marshal.StructureToPtr(rs, memorg, false);
			buffer = new byte[size];
			Marshal.Copy(memorg, buffer, 0, size);
			Marshal.FreeHGlobal(memorg);
			bw.Write(buffer);

			return true;
		}

		/// <summary>
		/// Packs laenge and breite into three bytes, the reverse of Read_REP_LINE_ARROW. Each value
		/// keeps only its low 12 bits, so laenge 0x1234 is read back as 0x234.
		/// </summary>
		public static bool Write_REP_LINE_ARROW(BinaryWriter bw, ref ElmevexREP_LINE_ARROW std)
		{
			byte[] buffer;
			REP_LINE_ARROW rs;


			rs.typ = (byte)std.typ;
			rs.laenge = (byte)(std.laenge & 0xff);
			// Example: laenge 933 (0x3A5) and breite 636 (0x27C) give laenge byte 0xA5,
			// laengebreite 3 + 0xC * 16 = 0xC3 and breite byte 0x27.
			rs.laengebreite = (byte)(((std.laenge & 0xf00) / 256) + ((std.breite & 0xf)*16));
			rs.breite = (byte)((std.breite & 0xff0)/16);

			int size = Marshal.SizeOf(rs);
			IntPtr memorg = Marshal.AllocHGlobal(size);
			Marshal.StructureToPtr(rs, memorg, false);
			buffer = new byte[size];
			Marshal.Copy(memorg, buffer, 0, size);
			Marshal.FreeHGlobal(memorg);
			bw.Write(buffer);

			return true;
		}

		/// <summary>
		/// Writes the mode of a signature record.
		/// </summary>
		public static bool Write_REP_SIGNUM(BinaryWriter bw, ref ElmevexREP_SIGNUM std)
		{
			byte[] buffer;
			REP_SIGNUM rs;


			rs.mode = std.mode;

			int size = Marshal.SizeOf(rs);
			IntPtr memorg = Marshal.AllocHGlobal(size);
			Marshal.StructureToPtr(rs, memorg, false);
			buffer = new byte[size];
			Marshal.Copy(memorg, buffer, 0, size);
			Marshal.FreeHGlobal(memorg);
			bw.Write(buffer);

			return true;
		}

		/// <summary>
		/// Emits Marshal.SizeOf(SIGNUM) bytes, the amount Read_SIGNUM takes back.
		/// </summary>
		public static bool Write_SIGNUM(BinaryWriter bw, ref Elmevex_SIGNUM std)
		{
			byte[] buffer;
			SIGNUM rs;


			rs.parts = std.parts;

			int size = Marshal.SizeOf(rs);
			IntPtr memorg = Marshal.AllocHGlobal(size);
			Marshal.StructureToPtr(rs, memorg, false);
			buffer = new byte[size];
			Marshal.Copy(memorg, buffer, 0, size);
			Marshal.FreeHGlobal(memorg);
			bw.Write(buffer);

			return true;
		}

		/// <summary>
		/// Writes points as the only value of the part record.
		/// </summary>
		public static bool Write_SIGNUM_PART(BinaryWriter bw, ref Elmevex_SIGNUM_PART std)
		{
			byte[] buffer;
			SIGNUM_PART rs;


			rs.points = std.points;

			int size = Marshal.SizeOf(rs);
			IntPtr memorg = Marshal.AllocHGlobal(size);
			Marshal.StructureToPtr(rs, memorg, false);
			buffer = new byte[size];
			Marshal.Copy(memorg, buffer, 0, size);
			Marshal.FreeHGlobal(memorg);
			bw.Write(buffer);

			return true;
		}

		/// <summary>
		/// Writes one point with x, y and dicke.
		/// </summary>
		public static bool Write_SIGNUM_PKT(BinaryWriter bw, ref Elmevex_SIGNUM_PKT std)
		{
			byte[] buffer;
			SIGNUM_PKT rs;


			rs.x = std.x;
			rs.y = std.y;
			rs.dicke = std.dicke;

			int size = Marshal.SizeOf(rs);
			IntPtr memorg = Marshal.AllocHGlobal(size);
			Marshal.StructureToPtr(rs, memorg, false);
			buffer = new byte[size];
			Marshal.Copy(memorg, buffer, 0, size);
			Marshal.FreeHGlobal(memorg);
			bw.Write(buffer);

			return true;
		}

		/// <summary>
		/// Starting from default means any field not assigned below is marshalled as its zero
		/// value.
		/// </summary>
		public static bool Write_REP_BARCODE(BinaryWriter bw, ref ElmevexREP_BARCODE std)
		{
			byte[] buffer;
			REP_BARCODE rs = default(REP_BARCODE);

			rs.options.style = std.options;
			// An int outside the named BarCodeType values is still cast and stored as is.
			rs.style = (BarCodeType)std.style;
			rs.width = std.width;
			rs.color.r = std.color.r;
			rs.color.g = std.color.g;
			rs.color.b = std.color.b;
			rs.color.mode = std.color.mode;


			int size = Marshal.SizeOf(rs);
			IntPtr memorg = Marshal.AllocHGlobal(size);
			Marshal.StructureToPtr(rs, memorg, false);
			buffer = new byte[size];
			Marshal.Copy(memorg, buffer, 0, size);
			Marshal.FreeHGlobal(memorg);
			bw.Write(buffer);

			return true;
		}

		/// <summary>
		/// Writes the chart record's options, rows, columns, graph type and frame values.
		/// </summary>
		public static bool Write_REP_CHART_2D(BinaryWriter bw, ref ElmevexREP_CHART_2D std)
		{
			byte[] buffer;
			REP_CHART_2D rs;


			rs.options = std.options;
			rs.reihen = std.reihen;
			rs.spalten = std.spalten;
			rs.grf_type = std.grf_type;
			rs.grf_rahmen = std.grf_rahmen;
			int size = Marshal.SizeOf(rs);
			IntPtr memorg = Marshal.AllocHGlobal(size);
			Marshal.StructureToPtr(rs, memorg, false);
			buffer = new byte[size];
			Marshal.Copy(memorg, buffer, 0, size);
			Marshal.FreeHGlobal(memorg);
			bw.Write(buffer);

			return true;
		}

		/// <summary>
		/// Writes the four legend settings in one layout.
		/// </summary>
		public static bool Write_OBJ_LEGEND(BinaryWriter bw, ref Elmevex_OBJ_LEGEND std)
		{
			byte[] buffer;
			OBJ_LEGEND rs;


			rs.Border = std.Border;
			rs.Orientation = std.Orientation;
			rs.Anchor = std.Anchor;
			rs.Fontsize = std.Fontsize;

			int size = Marshal.SizeOf(rs);
			IntPtr memorg = Marshal.AllocHGlobal(size);
			Marshal.StructureToPtr(rs, memorg, false);
			buffer = new byte[size];
			Marshal.Copy(memorg, buffer, 0, size);
			Marshal.FreeHGlobal(memorg);
			bw.Write(buffer);

			return true;
		}

		/// <summary>
		/// Writes set, point and offset of a pie style.
		/// </summary>
		public static bool Write_OBJ_PIESTYLE(BinaryWriter bw, ref Elmevex_OBJ_PIESTYLE std)
		{
			byte[] buffer;
			OBJ_PIESTYLE rs;


			rs.set = std.set;
			rs.point = std.point;
			rs.offset = std.offset;

			int size = Marshal.SizeOf(rs);
			IntPtr memorg = Marshal.AllocHGlobal(size);
			Marshal.StructureToPtr(rs, memorg, false);
			buffer = new byte[size];
			Marshal.Copy(memorg, buffer, 0, size);
			Marshal.FreeHGlobal(memorg);
			bw.Write(buffer);

			return true;
		}

		/// <summary>
		/// Writes depth, inclination and rotation of the 3D settings.
		/// </summary>
		public static bool Write_OBJ_3D(BinaryWriter bw, ref Elmevex_OBJ_3D std)
		{
			byte[] buffer;
			OBJ_3D rs;


			rs.depth = std.depth;
			rs.inclination = std.inclination;
			rs.rotation = std.rotation;

			int size = Marshal.SizeOf(rs);
			IntPtr memorg = Marshal.AllocHGlobal(size);
			Marshal.StructureToPtr(rs, memorg, false);
			buffer = new byte[size];
			Marshal.Copy(memorg, buffer, 0, size);
			Marshal.FreeHGlobal(memorg);
			bw.Write(buffer);

			return true;
		}

		/// <summary>
		/// Writes size and adjust of a variable-text record.
		/// </summary>
		public static bool Write_OBJ_VAR_TEXT(BinaryWriter bw, ref Elmevex_OBJ_VAR_TEXT std)
		{
			byte[] buffer;
			OBJ_VAR_TEXT rs;


			rs.size = std.size;
			rs.adjust = std.adjust;

			int size = Marshal.SizeOf(rs);
			IntPtr memorg = Marshal.AllocHGlobal(size);
			Marshal.StructureToPtr(rs, memorg, false);
			buffer = new byte[size];
			Marshal.Copy(memorg, buffer, 0, size);
			Marshal.FreeHGlobal(memorg);
			bw.Write(buffer);

			return true;
		}

		/// <summary>
		/// std.version must have at least four characters. Each of the first four is cut to its low
		/// byte, and any further characters are ignored.
		/// </summary>
		public static bool Write_REP_HEAD(BinaryWriter bw, ref ElmevexREP_HEAD std)
		{
			byte[] buffer;
			REP_HEAD rh;

			rh = new REP_HEAD();
			rh.version1 = (byte)std.version[0];
			rh.version2 = (byte)std.version[1];
			rh.version3 = (byte)std.version[2];
			rh.version4 = (byte)std.version[3];

			rh.objects = std.objects;
			rh.offset = std.offset;

			int size = Marshal.SizeOf(rh);
			IntPtr memorg = Marshal.AllocHGlobal(size);
			Marshal.StructureToPtr(rh, memorg, false);
			buffer = new byte[size];
			Marshal.Copy(memorg, buffer, 0, size);
			Marshal.FreeHGlobal(memorg);
			bw.Write(buffer);

			return true;
		}

		/// <summary>
		/// Writes every entry of std in array order, one ElmevexIdx layout each, so Read_ElmevexIdx
		/// with count equal to std.Length reads them back. An empty array writes nothing, and the
		/// method never returns false.
		/// </summary>
		public static bool Write_ElmevexIdx(BinaryWriter bw, ref Elmevex_ElmevexIdx[] std)
		{
			byte[] buffer;
			ElmevexIdx tbsidx = new ElmevexIdx();
			int size = Marshal.SizeOf(typeof(ElmevexIdx));
			IntPtr memorg = Marshal.AllocHGlobal(size);
			buffer = new byte[size];
			int i;
			int name_len;
			for (i = 0; i < std.Length; i++)
			{
				// Every entry needs a non-null name, since its Length is read here.
				name_len = std[i].name.Length;
				tbsidx.id = std[i].id;
				// Each character is cut down to its low byte, so characters above 255 are not
				// preserved. Names longer than 9 characters are truncated, and shorter names are
				// padded with zeros, which Read_ElmevexIdx uses as the terminator.
				tbsidx.name1 = (byte)(0 < name_len ? ((byte)std[i].name[0]) : 0);
				tbsidx.name2 = (byte)(1 < name_len ? ((byte)std[i].name[1]) : 0);
				tbsidx.name3 = (byte)(2 < name_len ? ((byte)std[i].name[2]) : 0);
				tbsidx.name4 = (byte)(3 < name_len ? ((byte)std[i].name[3]) : 0);
				tbsidx.name5 = (byte)(4 < name_len ? ((byte)std[i].name[4]) : 0);
				tbsidx.name6 = (byte)(5 < name_len ? ((byte)std[i].name[5]) : 0);
				tbsidx.name7 = (byte)(6 < name_len ? ((byte)std[i].name[6]) : 0);
				tbsidx.name8 = (byte)(7 < name_len ? ((byte)std[i].name[7]) : 0);
				tbsidx.name9 = (byte)(8 < name_len ? ((byte)std[i].name[8]) : 0);
				// name10 is always zero, so even a nine-character name ends in a NUL byte.
				tbsidx.name10 = 0;
				tbsidx.offset = std[i].offset;
				tbsidx.length = std[i].length;
				// One unmanaged block and one byte buffer are reused for all entries. Each
				// bw.Write sends the buffer's current contents before the next entry overwrites
				// them.
				Marshal.StructureToPtr(tbsidx, memorg, false);
				Marshal.Copy(memorg, buffer, 0, size);
				bw.Write(buffer);
			}
			Marshal.FreeHGlobal(memorg);

			return true;
		}

		/// <summary>
		/// Writes anzahl and options of a group record.
		/// </summary>
		public static bool Write_REP_GRP(BinaryWriter bw, ref ElmevexREP_GRP std)
		{
			byte[] buffer;
			REP_GRP rg;

			rg.anzahl = std.anzahl;
			rg.options = std.options;

			int size = Marshal.SizeOf(rg);
			IntPtr memorg = Marshal.AllocHGlobal(size);
			Marshal.StructureToPtr(rg, memorg, false);
			buffer = new byte[size];
			Marshal.Copy(memorg, buffer, 0, size);
			Marshal.FreeHGlobal(memorg);
			bw.Write(buffer);

			return true;
		}

		/// <summary>
		/// Writes the link header with P_ID and LnkAnz.
		/// </summary>
		public static bool Write_LNK_HEAD(BinaryWriter bw, ref Elmevex_LNK_HEAD std)
		{
			byte[] buffer;
			LNK_HEAD rs;


			rs.P_ID = std.P_ID;
			rs.LnkAnz = std.LnkAnz;

			int size = Marshal.SizeOf(rs);
			IntPtr memorg = Marshal.AllocHGlobal(size);
			Marshal.StructureToPtr(rs, memorg, false);
			buffer = new byte[size];
			Marshal.Copy(memorg, buffer, 0, size);
			Marshal.FreeHGlobal(memorg);
			bw.Write(buffer);

			return true;
		}

		/// <summary>
		/// Writes a link option, copying delta one coordinate at a time.
		/// </summary>
		public static bool Write_LNK_OPTION(BinaryWriter bw, ref Elmevex_LNK_OPTION std)
		{
			byte[] buffer;
			LNK_OPTION rs = default(LNK_OPTION);


			rs.C_ID = std.C_ID;
			rs.delta._x = std.delta._x;
			rs.delta._y = std.delta._y;
			rs.mode = std.mode;

			int size = Marshal.SizeOf(rs);
			IntPtr memorg = Marshal.AllocHGlobal(size);
			Marshal.StructureToPtr(rs, memorg, false);
			buffer = new byte[size];
			Marshal.Copy(memorg, buffer, 0, size);
			Marshal.FreeHGlobal(memorg);
			bw.Write(buffer);

			return true;
		}

		/// <summary>
		/// Writes all nine data-style values that Read_XrtDataStyle restores.
		/// </summary>
		public static bool Write_XrtDataStyle(BinaryWriter bw, ref Elmevex_XrtDataStyle std)
		{
			byte[] buffer;
			XrtDataStyle rs;


			rs.lpat = std.lpat;
			rs.fpat = std.fpat;
			rs.color = std.color;
			rs.width = std.width;
			rs.point = std.point;
			rs.pcolor = std.pcolor;
			rs.psize = std.psize;
			rs.resh = std.resh;
			rs.ress = std.ress;
			int size = Marshal.SizeOf(rs);
			IntPtr memorg = Marshal.AllocHGlobal(size);
			Marshal.StructureToPtr(rs, memorg, false);
			buffer = new byte[size];
			Marshal.Copy(memorg, buffer, 0, size);
			Marshal.FreeHGlobal(memorg);
			bw.Write(buffer);

			return true;
		}

		/// <summary>
		/// Writes the page layout that Read_REP_LAYOUT reads back.
		/// </summary>
		public static bool Write_REP_LAYOUT(BinaryWriter bw, ref ElmevexREP_LAYOUT std)
		{
			byte[] buffer;
			REP_LAYOUT rs = default(REP_LAYOUT);


			rs.border.tl._x = std.border.tl._x;
			rs.border.tl._y = std.border.tl._y;
			rs.border.br._x = std.border.br._x;
			rs.border.br._y = std.border.br._y;
			rs.copies = std.copies;
			rs.defPage._height = std.defPage._height;
			rs.defPage._width = std.defPage._width;
			rs.f_differ = std.f_differ;
			rs.f_height = std.f_height;
			rs.h_differ = std.h_differ;
			rs.h_height = std.h_height;
			// true is stored as 1 and false as 0. Because the reader treats any nonzero value as
			// true, a stored 2 is read as true and written back as 1.
			rs.landscape = std.landscape ? 1 : 0;
			rs.pageno = std.pageno;
			int size = Marshal.SizeOf(rs);
			IntPtr memorg = Marshal.AllocHGlobal(size);
			Marshal.StructureToPtr(rs, memorg, false);
			buffer = new byte[size];
			Marshal.Copy(memorg, buffer, 0, size);
			Marshal.FreeHGlobal(memorg);
			bw.Write(buffer);

			return true;
		}

		#endregion

	}
}
