/*
 * Models a rectangular report area: an outer rectangle, an inner content rectangle, style bit
 * flags, two colors, an optional shadow and border, an optional data binding, and link relations
 * to other areas. The style word stil is the central shared state. Its bits decide what the Draw
 * methods paint, what Write emits and what Read expects, and the setters keep those bits in step
 * with the shadow, border and data members. Geometry changes go through Move, Resize, Raender or
 * RhmAdd. These recompute the inner rectangle with CalcIRect, push the change to linked children
 * through UpdateLinks and ReOrgObj, mark the object dirty and redraw when a Graphics is passed.
 * Write and Read handle one fixed record followed by optional blocks, in the same order in both
 * directions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml.Serialization;
using System.Drawing;
using System.Drawing.Drawing2D;

using btToolsNet;
using static RepDllNet.btRepStdNet;

using PeldeMex;

namespace RepDllNet
{
    /// <summary>
    /// Stammklasse der Reportobjekte
    /// </summary>
    [
    XmlInclude(typeof(btWortNet)),
    XmlInclude(typeof(btZeileNet)),
    XmlInclude(typeof(btBlockNet)),
    XmlInclude(typeof(btTabNet)),
    XmlInclude(typeof(btGruppeNet)),
    XmlInclude(typeof(btKreisNet)),
    XmlInclude(typeof(btLinieNet)),
    XmlInclude(typeof(btChartNet)),
    XmlInclude(typeof(btBildNet)),
    XmlInclude(typeof(btBarCodeNet)),
    XmlInclude(typeof(btSignNet))
    ]
    public class btBereichNet
    {
        /// <summary>Link-Bit</summary>
        public const uint TB_HAS_LINK = 0x00000001;

        /// <summary>
        /// Style bits stored in stil. Several of them are tested together as masks elsewhere, so
        /// each bit value must stay distinct from every other bit in this group.
        /// </summary>
        public const uint TB_GRADIENT = 0x00000002;
        public const uint TB_CLIPPING = 0x00000004;
        /// <summary>
        /// Set on the link target by LinkListAppendItem and cleared by LinkListRemoveItem when its
        /// last child leaves. IsParent reports it.
        /// </summary>
        public const uint TB_IS_PARENT = 0x00000008;
        public const uint TB_ROUND_CORNER = 0x00000010;

        /// <summary>Od der Rahmen wurde selber gezeichnet</summary>
        public const uint TB_BDR_OWN_DRAW = 0x00000020;

        /// <summary>
        /// Set by VarAdd and cleared by VarRemove. While it is set, the Var* accessors and Write
        /// assume data is not null.
        /// </summary>
        public const uint TB_IS_DATAOBJ = 0x00000040; 
        public const uint TB_VISIBLE = 0x00000080;

        /// <summary>
        /// Mask of the four side bits L, R, T and B. A test against it with a non-zero result means
        /// at least one side carries a border.
        /// </summary>
        public const uint TB_BORDER_ALL = 0x00000F00;
        /// <summary>
        /// The side bits are consecutive, so RhmAdd and the copy constructor start here and shift
        /// left to visit L, R, T and B. The visiting order matches border.side indexes 0 to 3.
        /// </summary>
        public const uint TB_BORDER_L = 0x00000100;
        public const uint TB_BORDER_R = 0x00000200;
        public const uint TB_BORDER_T = 0x00000400;
        public const uint TB_BORDER_B = 0x00000800;

        /// <summary>
        /// Write clears this bit when shadow is null, so a stored file announces a shadow record
        /// only when one will follow.
        /// </summary>
        public const uint TB_SHADOW = 0x00001000;
        public const uint TB_HATCH = 0x00002000;
        /// <summary>
        /// Init sets this bit, so a new area fills nothing until it is cleared. DrawInterior
        /// returns early while it is set.
        /// </summary>
        public const uint TB_TRANS = 0x00004000;
        public const uint TB_SELECT = 0x00008000;
        /// <summary>
        /// TB_CONTAIN_VAR, TB_HAS_QUICKINFO and similar flags are only defined here; the shown
        /// methods test TB_HAS_QUICKINFO against ext_stil, not against stil.
        /// </summary>
        public const uint TB_CONTAIN_VAR = 0x00010000;
        /// <summary>
        /// When set on a data object, Write emits a length-prefixed field name after the record,
        /// and Read expects one.
        /// </summary>
        public const uint TB_IS_FORMFLD = 0x00020000;

        /// <summary>Name der Variable ist lnger als 9 Zeichen</summary>
        public const uint TB_LONG_NAME = 0x00040000;

        /// <summary>Erweiterte Parameter im Style belegt</summary>
        public const uint TB_EXT_STYLE = 0x00080000;

        // gradient
        public const uint TB_GRAD_T_DN = 0x00000000;
        /// <summary>
        /// Gradient direction values, masked out of stil by TB_GRAD_ALL in DrawGradient.
        /// TB_GRAD_T_DN is 0, so a gradient style with no direction bit draws top-down.
        /// </summary>
        public const uint TB_GRAD_B_UP = 0x00200000;
        public const uint TB_GRAD_C_IN = 0x00400000;
        public const uint TB_GRAD_C_OUT = 0x00800000;
        public const uint TB_GRAD_L_R = 0x01000000;
        public const uint TB_GRAD_R_L = 0x02000000;

        /// <summary>
        /// Covers every direction bit above, so the masked value can be matched against a single
        /// direction constant in the switch.
        /// </summary>
        public const uint TB_GRAD_ALL = 0x0FF00000;

        /// <summary>Rahmen einfach</summary>
        public const uint TB_SINGLE = 1; //nur zur Übersicht anzeigen
        /// <summary>Rahmen doppelt</summary>
        public const uint TB_DOUBLE = 2; //nur zur Übersicht anzeigen
        /// <summary>links</summary>
        public const uint TB_A_LEFT = 1;
        /// <summary>rechts</summary>
        public const uint TB_A_RIGHT = 2;
        /// <summary>oben</summary>
        public const uint TB_A_TOP = 4;
        /// <summary>unten</summary>
        public const uint TB_A_BOTTOM = 8;
        /// <summary>innen bündig horizontal</summary>
        public const uint TB_A_HINNEN = 16U;
        /// <summary>innen bündig vertikal</summary>
        public const uint TB_A_VINNEN = 32U;
        /// <summary>außen bündig horizontal</summary>
        public const uint TB_A_HAUSSEN = 64U;
        /// <summary>außen bündig vertikal</summary>
        public const uint TB_A_VAUSSEN = 128U;
        /// <summary>zentriert horizontal</summary>
        public const uint TB_A_HCENTER = 256U;
        /// <summary>zentriert vertikal</summary>
        public const uint TB_A_VCENTER = 512;

        /// <summary>Bindung an alle Seiten</summary>
        public const uint TB_A_ALL = TB_A_LEFT | TB_A_RIGHT | TB_A_TOP | TB_A_BOTTOM | TB_A_HINNEN | TB_A_VINNEN | TB_A_HAUSSEN | TB_A_VAUSSEN | TB_A_HCENTER | TB_A_VCENTER;

        /// <summary>Objekt ist fest</summary>
        public const uint TB_A_FEST = 4096U;

        /// <summary>Objekt ist Bestandteil einer Gruppe</summary>
        public const uint TB_A_GRPOBJ = 16384U;

        /// <summary>Bezug auf Inhalt linke obere Fläche</summary>
        public const uint TB_A_INNEN_LINKS_OBEN   = TB_A_LEFT | TB_A_TOP    | TB_A_HINNEN | TB_A_VINNEN | TB_A_FEST; // 4149; DEFAULT
        /// <summary>Bezug auf Inhalt rechte obere Fläche</summary>
        public const uint TB_A_INNEN_RECHTS_OBEN  = TB_A_RIGHT | TB_A_TOP   | TB_A_HINNEN | TB_A_VINNEN | TB_A_FEST; // 4150
        /// <summary>Bezug auf Inhalt linke untere Fläche</summary>
        public const uint TB_A_INNEN_LINKS_UNTEN  = TB_A_LEFT | TB_A_BOTTOM | TB_A_HINNEN | TB_A_VINNEN | TB_A_FEST; // 4153
        /// <summary>Bezug auf Inhalt rechte untere Fläche</summary>
        public const uint TB_A_INNEN_RECHTS_UNTEN = TB_A_RIGHT | TB_A_BOTTOM| TB_A_HINNEN | TB_A_VINNEN | TB_A_FEST; // 4154

        /// <summary>Buffer für Aktionsnein Moves</summary>
        public const uint TB_A_STD  = TB_A_LEFT | TB_A_BOTTOM | TB_A_HINNEN | TB_A_VAUSSEN | TB_A_FEST; // 4249

        /// <summary>Bezug auf Rahmen rechte obere Fläche</summary>
        public const uint TB_A_AUSSEN_RECHTS_OBEN   = TB_A_RIGHT | TB_A_TOP    | TB_A_HAUSSEN | TB_A_VINNEN | TB_A_FEST; // 4198
        /// <summary>Bezug auf Rahmen rechte untere Fläche</summary>
        public const uint TB_A_AUSSEN_RECHTS_UNTEN  = TB_A_RIGHT | TB_A_BOTTOM | TB_A_HAUSSEN | TB_A_VINNEN | TB_A_FEST; // 4202
        /// <summary>Bezug auf Rahmen rechte untere u vertikal Außen Fläche</summary>
        public const uint TB_A_VAUSSEN_RECHTS_UNTEN = TB_A_RIGHT | TB_A_BOTTOM | TB_A_HINNEN  | TB_A_VAUSSEN | TB_A_FEST; // 4250

        /// <summary>Bezug auf Rahmen linke obere Fläche</summary>
        public const uint TB_A_AUSSEN_LINKS_OBEN    = TB_A_LEFT  | TB_A_TOP    | TB_A_HAUSSEN | TB_A_VINNEN | TB_A_FEST; // 4197
        /// <summary>Bezug auf Rahmen linke untere Fläche</summary>
        public const uint TB_A_AUSSEN_LINKS_UNTEN   = TB_A_LEFT  | TB_A_BOTTOM | TB_A_HINNEN | TB_A_VAUSSEN | TB_A_FEST; // 4249

        /// <summary>bewegung relativ, relativ zum Abstand der Linker Rahmen Seite</summary>
        public const uint MOVE_REL = 0;
        /// <summary>bewegung absolut, absolut zum linken oberen Punkt des Bereichs</summary>
        public const uint MOVE_ABS = 1;

        /// <summary>beim Verschieben nur dieses Objekt bearbeiten</summary>
        public const uint DEPEND_OBJ = 0;
        /// <summary>beim Verschieben alle Abhängigen Objekte auch bearbeiten</summary>
        public const uint DEPEND_ALL = 1;

 
        public const uint ELMEVEX_CONVERT = 4096;

        /// <summary>
        /// Has the same value as TB_HAS_LINK but is tested only against ext_stil, which is a
        /// separate word read and written only when TB_EXT_STYLE is set.
        /// </summary>
        public const uint TB_HAS_QUICKINFO = 0x00000001;

        /// <summary>Gruppe/Kind hat eine Verknüpfungsliste (Parent), wird mit den Links geschrieben</summary>
        public const uint TG_LNK = TB_IS_PARENT;
        /// <summary>Festes Layout: Hintergrund nicht füllen, nur Umriss (transparent)</summary>
        public const uint TG_LAYOUT_FIX = TB_TRANS;

        /// <summary>Objektarten im Elmevex-Container (Art)</summary>
        public const uint T_BEREICH = (uint)btToolsNet.BT_Art.BT_BEREICH;
        public const uint T_WORT = (uint)btToolsNet.BT_Art.BT_WORT;
        public const uint T_ZEILE = (uint)btToolsNet.BT_Art.BT_ZEILE;
        public const uint T_BLOCK = (uint)btToolsNet.BT_Art.BT_BLOCK;
        public const uint T_BILD = (uint)btToolsNet.BT_Art.BT_BILD;
        public const uint T_LINIE = (uint)btToolsNet.BT_Art.BT_LINIE;
        public const uint T_KREIS = (uint)btToolsNet.BT_Art.BT_KREIS;
        public const uint T_CHART = (uint)btToolsNet.BT_Art.BT_CHART;
        public const uint T_TAB = (uint)btToolsNet.BT_Art.BT_TAB;
        public const uint T_SIGN = (uint)btToolsNet.BT_Art.BT_SIGN;
        public const uint T_BARCODE = (uint)btToolsNet.BT_Art.BT_BARCODE;
        public const uint T_GRUPPE = (uint)btToolsNet.BT_Art.BT_GRUPPE;


        /// <summary>Welche art von Objekt handelt es sich</summary>
        private uint art;

        /// <summary>Äußere Abmessungen des Objekts</summary>
        private zRectNet rect;

        /// <summary>Innere Abmessungen des Objekts</summary>
        private zRectNet i_rect;

        /// <summary>Art wie der Bereich gezeichnet wird - Abmessungen Rahmen/Schatten/Transparenz</summary>
        private btStyleNet stil;
        
        /// <summary>Art wie der Bereich gezeichnet wird, falls Extention in Style gesetzt ist</summary>
        private btStyleNet ext_stil;

        /// <summary>besondere Behandlung des Rahmes - Abmessungen Rahmen/Schatten/Transparenz</summary>
        private zRectNet abstand;

        /// <summary>Hintergrundfarbe</summary>
        private zColorNet c_bg;

        /// <summary>Vordergrundfarbe</summary>
        private zColorNet c_vg;

        /// <summary>Zeichnen wegen nderung notwendig</summary>
        private bool dirty;

        /// <summary>Schatten</summary>
        protected OBJ_SHADOW? shadow;

        /// <summary>Abgeschrgter Rahmen - [0]=obere Ebene [1]=untere Ebene</summary>
        protected OBJ_BORDER? border;

        /// <summary>Meheheitsklasse des Objekts</summary>
        protected btDataObjNet data;

        /// <summary>
        /// Container of this area, set only by SetParent. Dirty propagates to it, so a change in a
        /// child also marks the container for redrawing.
        /// </summary>
        protected btBereichNet parent;


        /// <summary>Verknüpfung des Bereichs</summary>
        protected btObjLinkNet link;

        /// <summary>Verknüpfungsliste des Bereichs</summary>
        protected List<btBereichNet> linklist;

  
        /// <summary>
        /// Init sets this to 1. Write stores it in the record and Read restores it from there.
        /// </summary>
        public uint Art
        { 
            set { art = value; } 
            get { return art;  }
        }

        //--------------------------------------
        public btStyleNet Style
        {
            set { stil = value; }
            get { return stil; }
        }

        //--------------------------------------
        public btStyleNet Ext_Style
        {
            set { ext_stil = value; }
            get { return ext_stil; }
        }

        //--------------------------------------
        public zRectNet Bereich
        {
            set { rect = value; }
            get { return rect; }
        }

        //--------------------------------------
        public zRectNet Inhalt
        {
            // Read-only. It is kept consistent with Bereich, the border thicknesses and the
            // margins by CalcIRect, which every geometry setter calls.
            get { return i_rect; }
        }

        //--------------------------------------
        public zRectNet Abstand
        {
            // Assigning through this setter stores the margins without recalculating the inner
            // rectangle. Raender(zRectNet, Graphics) also runs CalcIRect, UpdateLinks and Draw.
            set { abstand = value; } 
            get { return abstand;  }
        }

        //--------------------------------------
        public zRectNet Raender()
        {
            // Returns the same margin rectangle as the Abstand getter. Its lft, tp, rgt and btm
            // hold per-side distances, not coordinates.
            return abstand;
        }

        //--------------------------------------
        public zColorNet VgColor
        { 
            set { c_vg = value; } 
            get { return c_vg;  }
        }

        //--------------------------------------
        public zColorNet BgColor
        {
            set { c_bg = value; }
            get { return c_bg; }
        }

        //--------------------------------------
        public OBJ_SHADOW? Shadow
        {
            set { shadow = value; }
            get { return shadow; }
        }

        //--------------------------------------
        public OBJ_BORDER? Border
        {
            set { border = value; }
            get { return border; }
        }

        //--------------------------------------
        public btDataObjNet Data
        {
            set { data = value; }
            get { return data; }
        }

        //--------------------------------------
        //-- Konstruktoren
        //--------------------------------------
        //--------------------------------------
        public btBereichNet()
        {
            // Both style objects must exist before Init runs, because Init sets TB_TRANS on stil
            // and calls Raender.
            stil = new btStyleNet();
            ext_stil = new btStyleNet();
            Init();
        }

        //--------------------------------------
        /// <param name="Obj"></param>
        public btBereichNet(btBereichNet Obj)
        {
            // The copy starts from a default state and then replays the source's settings through
            // the normal setters. Each Graphics argument is null, so the setters only mark dirty
            // and nothing is drawn.
            stil = new btStyleNet();
            ext_stil = new btStyleNet();
            Init();

            // Objekt wird erst am Ende gezeichnet
            stil.Value = Obj.Style.Value;
            ext_stil.Value = Obj.Ext_Style.Value;

            // Outer and inner rectangles are copied into new zRectNet instances so that later
            // moves of the copy leave the source untouched.
            rect = new zRectNet(Obj.Bereich);
            i_rect = new zRectNet(Obj.Inhalt);

            // At this point border is still null, so CalcIRect inside Raender sees zero thickness.
            // The later RhmAdd calls recalculate the inner rectangle once the sides exist.
            Raender(Obj.Raender(), null);

            Foreground(Obj.VgColor, null);
            Background(Obj.BgColor, null);

            // The copied style already carries TB_IS_DATAOBJ, so the source's data is recreated
            // here through VarAdd instead of sharing the source's btDataObjNet.
            if (stil.Is(btBereichNet.TB_IS_DATAOBJ))
            {
                VarAdd(Obj.VarId(), Obj.VarName());

                if (stil.Is(btBereichNet.TB_IS_FORMFLD))
                    VarFldName(Obj.VarFldName());

                // A quick info exists only when the extended style word is in use and has its own
                // bit set, which mirrors the condition Write uses for the quick info block.
                if (stil.Is(btBereichNet.TB_EXT_STYLE) && ext_stil.Is(TB_HAS_QUICKINFO))
                    VarQuickinfo(Obj.Data.Quickinfo);
            }

            if (stil.Is(btBereichNet.TB_ROUND_CORNER))
                RhmRundung(Obj.RhmRundung(), null);

            // Each set side bit is replayed with the thickness the source reports for that side.
            // Afterwards the color is copied, because RhmAdd creates a new border with color 0.
            if ((stil.Value & btBereichNet.TB_BORDER_ALL) != 0)
            {
                // Border bits are consecutive (L=0x100, R=0x200, T=0x400, B=0x800), so shifting
                // the randBit left walks the sides in the same order as the side array indexes 0..3.
                uint randBit = btBereichNet.TB_BORDER_L;

                for (int i = 0; i < 4; i++)
                {
                    if (stil.Is(randBit))
                        RhmAdd(randBit, Obj.RhmDicke(randBit));
                    randBit <<= 1;
                }
                RhmColor(Obj.Border.Value.color, null);
            }
            if (stil.Is(btBereichNet.TB_SHADOW))
            {
                // A shadow is created up front so that ShdAdd copies the source's offset and color
                // even when the offset is (0,0). Without it, ShdAdd would create nothing for a
                // zero offset.
                shadow = new OBJ_SHADOW ();
                ShdAdd(Obj.ShdPos(), Obj.ShdColor());
            }
        } //btBereichNet(btBereichNet Obj)

        //--------------------------------------
        public btBereichNet(zPointNet P1, zDimensionNet Dim, uint Stil = 0)
        {
            // Stil is applied before Init, and Init then adds TB_TRANS to it, so areas created
            // this way start transparent whatever bits are passed.
            stil = new btStyleNet();
            stil.Value = Stil;
            ext_stil = new btStyleNet();
            // Init resets the rectangle, so position and size are set after it.
            Init();
            rect = new zRectNet(P1, Dim);
            // With no border and zero margins after Init, CalcIRect makes the inner rectangle
            // equal to the new outer rectangle.
            CalcIRect();
        }


        /// <summary>
        /// Same as the point and dimension constructor, with the size given as separate width and
        /// height values.
        /// </summary>
        public btBereichNet(zPointNet p, int w, int h, uint Stil = 0)
        {
            stil = new btStyleNet();
            stil.Value = Stil;
            ext_stil = new btStyleNet();
            Init();
            rect = new zRectNet(p, new zDimensionNet(w, h));
            CalcIRect();
        }

        /// <summary>
        /// A new shadow is created only when none exists and TB_SHADOW is not set, and then only
        /// for a non-zero offset. Shadow is a nullable struct, so the value is copied into s,
        /// changed, and stored back. Writing to shadow.Value directly would change only a copy.
        /// </summary>
        private void ShdAdd(zPointNet Pos, zColorNet Farbe, System.Drawing.Graphics g = null)
        {
            if (!stil.Is(TB_SHADOW) && shadow == null)
            {
                if (Pos.x != 0 || Pos.y != 0)
                    shadow = new OBJ_SHADOW();
            }
            if (shadow != null)
            {
                OBJ_SHADOW s = (OBJ_SHADOW)shadow;
                s.pos = new zPointNet(Pos);
                s.color = new zColorNet(Farbe);
                shadow = s;
                stil.Set(TB_SHADOW);
                Dirty(true, 0);
                Draw(g);
            }
        } 

        /// <summary>
        /// Returns a default color when there is no shadow, so callers such as the copy constructor
        /// need no null check.
        /// </summary>
        public zColorNet ShdColor()
        {
            if (shadow == null)
                return new zColorNet();

            return shadow.Value.color;
        }
        /// <summary>
        /// Returns a default point, i.e. no offset, when there is no shadow.
        /// </summary>
        public zPointNet ShdPos()
        {
            if (shadow == null)
                return new zPointNet();

            return shadow.Value.pos;
        }


        /// <summary>
        /// Does nothing unless at least one side bit is set. A border that has only rounded corners
        /// and no side bits therefore keeps its color.
        /// </summary>
        public void RhmColor(zColorNet BDR, System.Drawing.Graphics g = null)
        {
            if ((stil.Value & TB_BORDER_ALL) == 0)
                return;

            if (border != null)
            {
                OBJ_BORDER b = (OBJ_BORDER)border;
                b.color = new zColorNet(BDR);
                border = b;
                Dirty(true, 0);
                Draw(g);
            }
        }

        /// <summary>
        /// Returns color 0 both when no side bit is set and when border is null.
        /// </summary>
        public zColorNet RhmColor()
        {
            zColorNet clr = new zColorNet(0);

            if ((stil.Value & TB_BORDER_ALL) != 0)
            {
                if (border != null)
                    clr = border.Value.color;
            }
            return clr;
        }

        /// <summary>
        /// Maps a single side bit to its index in border.side: L gives 0, R gives 1, T gives 2 and
        /// B gives 3. For example, RhmDicke(TB_BORDER_T) reads side[2]. The result is 0 when there
        /// is no border or when stil.Is reports the side bit as not set.
        /// </summary>
        public uint RhmDicke(uint Mode)
        {
            uint i = 0;
            uint dicke = 0;

            if (border != null && stil.Is(Mode))
            {
                if (Mode == TB_BORDER_R)
                    i++;
                else if (Mode == TB_BORDER_T)
                    i = 2;
                else if (Mode == TB_BORDER_B)
                    i = 3;

                dicke = border.Value.side[i].dicke;
            }
            return dicke;
        }

        /// <summary>
        /// Returns the placeholder "Unbekannt" when the area is not a data object. It relies on
        /// data being non-null whenever TB_IS_DATAOBJ is set.
        /// </summary>
        private string VarFldName()
        {
            string name = "Unbekannt";

            if (stil.Is(TB_IS_DATAOBJ))
                name = data.FldName;

            return name;
        }

        public string VarName()
        {
            string name = "Unbekannt";

            if (stil.Is(TB_IS_DATAOBJ))
                name = data.Name;

            return name;
        }

        /// <summary>
        /// Returns 0 for areas without a data binding.
        /// </summary>
        public uint VarId()
        {
            uint id = 0;

            if (stil.Is(TB_IS_DATAOBJ))
                id = data.Id;

            return id;
        }

        /// <summary>
        /// First detaches this area from its own link target, then detaches every child linked to
        /// it, and only then drops the shadow, border and data.
        /// </summary>
        public void DeletebtBereichNet()
        {
            UnLink();
            UnLinkLinks();

            // alle Schatten, Umrandung, Farben etc löschen
            ShdRemove();
            RhmRemove();
            VarRemove();
        }

        /// <summary>
        /// Also clears TB_ROUND_CORNER, because the corner radius is stored inside the border
        /// struct that is discarded here.
        /// </summary>
        public void RhmRemove()
        {
            if (border != null)
            {
                border = null;
                stil.Clear(TB_BORDER_ALL | TB_ROUND_CORNER);
                Dirty(true, 0);
            }
        }

        /// <summary>
        /// Unlike RhmRemove, this does not mark the area dirty.
        /// </summary>
        public void ShdRemove()
        {
            if (shadow != null)
            {
                shadow = null;
                stil.Clear(TB_SHADOW);
            }
        }

        /// <summary>
        /// Each child's UnLink calls LinkListRemoveItem on this area, which shrinks linklist and
        /// sets it to null after the last entry. That is what ends the loop.
        /// </summary>
        private void UnLinkLinks()
        {
            btBereichNet link;

            while (linklist != null && (link = linklist.FirstOrDefault()) != null)
            {
                link.UnLink();
            }
        }

        /// <summary>
        /// Resets every member to its default state. Colors are set to 0xFFFFFF for the background
        /// and 0 for the foreground. Raender with an empty rectangle zeroes the margins and
        /// recomputes the inner rectangle. Dirty marks the area for redrawing.
        /// </summary>
        protected void Init()
        {
            art = 1;
            rect = new zRectNet();
            i_rect = new zRectNet();
            parent = null;
            shadow = null;
            border = null;
            data = null;
            link = null;
            linklist = null;
            c_bg = new zColorNet(0xFFFFFF);
            c_vg = new zColorNet(0);

            Raender(new zRectNet(), null);

            stil.Set(TB_TRANS);
            Dirty(true);
        }

        //--------------------------------------
        /// <summary>Abstand von Rahmen und Inhalt von oben, unten, rechts und links</summary>
        public void Raender(zRectNet Abstand, System.Drawing.Graphics g = null)
        {
            // The margins are copied, so the caller's rectangle can be reused. The inner rectangle
            // is recomputed before linked children are reorganised and before the area is drawn.
            abstand = new zRectNet(Abstand);

            CalcIRect();

            UpdateLinks(g);
            Dirty(true, 0);
            Draw(g);
        }

        //--------------------------------------
        /// <summary>Render box onto device context</summary>
        public virtual void Draw(System.Drawing.Graphics g)
        {
            // Returns without drawing when no Graphics is given, which is why setters can pass
            // null. It also returns when the font list is in calculation-only mode.
            if (g == null || RepGlobNet.GetFontList().IsCalcOnly())
                return;

            // The visible clip bounds are in device units. They are converted to LoMM units so
            // they can be compared with Bereich, which is stored in those units.
            zRectNet clip = new zRectNet((int)g.VisibleClipBounds.Left, (int)g.VisibleClipBounds.Top,
                                         (int)g.VisibleClipBounds.Right, (int)g.VisibleClipBounds.Bottom);

            clip = RepGlobNet.DPrecToLoMM(new zRectNet(clip), RepGlobNet.GetFontList().GetCalcDisplay(g));
            DrawBereich(g, clip);
        }


        //--------------------------------------
        public int DrawBereich(System.Drawing.Graphics g, zRectNet Clip)
        {
            // Shadow is painted first, then the interior, then the border, so each later layer
            // covers the earlier ones. The border is skipped when TB_BDR_OWN_DRAW says a subclass
            // draws it itself. The return value is 0 when the area lies outside the clip and 1
            // when drawing took place.
            zRectNet clip = new zRectNet(Clip);

            // Teile des Bereich in Clip zeichnen
            /*-- Objekt in Fenster clippen --*/
            if (!DrawArea(this.Bereich, ref clip))
                return 0;

            DrawShadow(g);
            DrawInterior(g);
            if( !stil.Is(TB_BDR_OWN_DRAW) )
                DrawBorder(g);
 
            return 1;
        }

        /// <summary>
        /// An empty Area returns true, so drawing proceeds. An area that neither contains nor
        /// intersects Part returns false. With TB_CLIPPING, Part is narrowed to Area; for example,
        /// Area (0,0,100,50) and Part (-20,10,80,200) give Part (0,10,80,50).
        /// </summary>
        public bool DrawArea(zRectNet Area, ref zRectNet Part)
        {

            if (!Area.isNull())
            {
                if (Area.contains(Part) || Area.intersects(Part))
                {
                    // Clipping auf Größe des Bereichs. Zeichnungen außerhalb werden nicht ausgeführt
                    if (stil.Is(TB_CLIPPING))
                    {
                        if (Area.intersects(Part))
                        {
                            if (Part.lft < Area.lft)
                                Part.lft = Area.lft;
                            if (Part.tp < Area.tp)
                                Part.tp = Area.tp;
                            if (Part.rgt > Area.rgt)
                                Part.rgt = Area.rgt;
                            if (Part.btm > Area.btm)
                                Part.btm = Area.btm;
                        }
                        else
                        {
                            Part = Area;
                        }
                    }
                }
                else
                    return false;

            }
            return true;
        }

        public void DrawBorder(System.Drawing.Graphics g)
        {
            // Requires both a border struct and at least one side bit or the round-corner bit.
            if (border != null && (stil.Value & (TB_BORDER_ALL | TB_ROUND_CORNER)) != 0)
            {
                // Thicknesses and the rectangle are converted to device pixels with the display
                // Graphics from the font list, not with g directly.
                Graphics scrnG = RepGlobNet.GetFontList().GetCalcDisplay(g);

                zPointNet dickel = new zPointNet((int)RepGlobNet.LoMMcoToDPx(RhmDicke(TB_BORDER_L), scrnG),
                                            (int)RepGlobNet.LoMMcoToDPy(RhmDicke(TB_BORDER_T), scrnG));
                zPointNet dicker = new zPointNet((int)RepGlobNet.LoMMcoToDPx(RhmDicke(TB_BORDER_R), scrnG),
                                                 (int)RepGlobNet.LoMMcoToDPy(RhmDicke(TB_BORDER_B), scrnG));

                zRectNet scrnR = RepGlobNet.LoMMrecToDP(Bereich, scrnG);
                Pen pen = new Pen(Color.FromArgb(border.Value.color.r, border.Value.color.g, border.Value.color.b));

                pen.StartCap = System.Drawing.Drawing2D.LineCap.Flat;
                pen.EndCap = System.Drawing.Drawing2D.LineCap.Flat;
                pen.LineJoin = System.Drawing.Drawing2D.LineJoin.Miter;

                // With rounded corners, the whole outline is stroked as one path using the left
                // thickness, and the method returns without drawing individual sides.
                if (stil.Is(TB_ROUND_CORNER))
                {
                    zPointNet dick = new zPointNet((int)RepGlobNet.LoMMcoToDPx(border.Value.rundung, scrnG), (int)RepGlobNet.LoMMcoToDPy(border.Value.rundung, scrnG));
                    pen.Width = dickel.x;

                    Rectangle rect = new Rectangle(scrnR.lft, scrnR.tp, scrnR.width, scrnR.height);
     
                    // The corner box is as large as the converted rundung value but limited to the
                    // rectangle's width and height. Each arc fills one quarter of that box, so the
                    // corner radius is half the rundung value; a 20 px box gives 10 px corners.
                    Rectangle rectAngle = new Rectangle(0, 0, Math.Min(dick.x, scrnR.width), Math.Min(dick.y, scrnR.height));
                    GraphicsPath path = new GraphicsPath();

                    // The box is moved from the bottom-right corner to the top-right, top-left and
                    // bottom-left corners in turn. A 90-degree arc is added at each corner, with
                    // straight edges between them that start and end half a box away from the
                    // corners, and CloseFigure joins the last edge to the first arc.
                    rectAngle.Offset((rect.Right - rectAngle.Width), rect.Bottom - rectAngle.Height);
                    path.AddArc(rectAngle, 90, -90); // unten rechts

                    path.AddLine(rect.Right, rect.Bottom - rectAngle.Height / 2, rect.Right, rect.Top + rectAngle.Height / 2);

                    rectAngle.Offset(0, -rect.Height + rectAngle.Height);
                    path.AddArc(rectAngle, 360, -90);  // oben rechts

                    path.AddLine(rect.Right - rectAngle.Width / 2, rect.Top, rect.Left + rectAngle.Width / 2, rect.Top);

                    rectAngle.Offset(-rect.Width + rectAngle.Width, 0);
                    path.AddArc(rectAngle, 270, -90); // oben links

                    path.AddLine(rect.Left, rect.Top + rectAngle.Height / 2, rect.Left, rect.Bottom - rectAngle.Height / 2);

                    rectAngle.Offset(0, rect.Height - rectAngle.Height);
                    path.AddArc(rectAngle, 180, -90); // unten links

                    path.AddLine(rect.Left + rectAngle.Width / 2, rect.Bottom, rect.Right - rectAngle.Width / 2, rect.Bottom);
                    path.CloseFigure();

                    g.DrawPath(pen, path);
                    pen.Dispose();
                    return;
                }

                // Each side is stroked along a line shifted half the pen width inward, so the
                // stroke lies inside the rectangle. For example, a 6 px left border is drawn at
                // lft+3 and covers lft to lft+6.
                if (stil.Is(TB_BORDER_L))
                {
                    pen.Width = dickel.x;
                    g.DrawLine(pen, scrnR.lft + pen.Width / 2f, scrnR.tp, scrnR.lft + pen.Width / 2f, scrnR.btm);
                }
                if (stil.Is(TB_BORDER_T))
                {
                    pen.Width = dickel.y;
                    g.DrawLine(pen, scrnR.lft, scrnR.tp + pen.Width / 2f, scrnR.rgt, scrnR.tp + pen.Width / 2f);
                }
                if (stil.Is(TB_BORDER_B))
                {
                    pen.Width = dicker.y;
                    g.DrawLine(pen, scrnR.lft, scrnR.btm - pen.Width / 2f, scrnR.rgt, scrnR.btm - pen.Width / 2f);
                }

                if (stil.Is(TB_BORDER_R))
                {
                    pen.Width = dicker.x;
                    g.DrawLine(pen, scrnR.rgt - pen.Width / 2f, scrnR.tp, scrnR.rgt - pen.Width / 2f, scrnR.btm);
                }
                pen.Dispose();
            }
        }

        private void DrawInterior(System.Drawing.Graphics g)
        {
            // Transparent areas paint no fill and no gradient. The shadow and border are still
            // drawn by DrawBereich.
            if (Style.Is(TB_TRANS))
                return;

            if (!Style.Is(TB_GRADIENT))
            {
                // The solid fill covers the outer rectangle Bereich. The border drawn afterwards
                // by DrawBereich paints over its edges.
                zRectNet scrnIRect = RepGlobNet.LoMMrecToDP(Bereich, g);

                Rectangle rect = new Rectangle(scrnIRect.lft, scrnIRect.tp, scrnIRect.width, scrnIRect.height);
                SolidBrush brush = new SolidBrush(Color.FromArgb(BgColor.r, BgColor.g, BgColor.b));

                if (Style.Is(TB_ROUND_CORNER))
                {
                    // Rounded corners read border.Value.rundung, so this path expects a border
                    // struct to exist whenever TB_ROUND_CORNER is set.
                    zPointNet dick = new zPointNet((int)RepGlobNet.LoMMcoToDPx(border.Value.rundung, g), (int)RepGlobNet.LoMMcoToDPy(border.Value.rundung, g));

                    Rectangle rectAngle = new Rectangle(0, 0, dick.x, dick.y);
                    GraphicsPath path = new GraphicsPath();

                    rectAngle.Offset((rect.Right - rectAngle.Width), rect.Bottom - rectAngle.Height);
                    path.AddArc(rectAngle, 90, -90); // unten rechts

                    path.AddLine(rect.Right, rect.Bottom - rectAngle.Height / 2, rect.Right, rect.Top + rectAngle.Height / 2);

                    rectAngle.Offset(0, -rect.Height + rectAngle.Height);
                    path.AddArc(rectAngle, 360, -90);  // oben rechts

                    path.AddLine(rect.Right - rectAngle.Width / 2, rect.Top, rect.Left + rectAngle.Width / 2, rect.Top);

                    rectAngle.Offset(-rect.Width + rectAngle.Width, 0);
                    path.AddArc(rectAngle, 270, -90); // oben links

                    path.AddLine(rect.Left, rect.Top + rectAngle.Height / 2, rect.Left, rect.Bottom - rectAngle.Height / 2);

                    rectAngle.Offset(0, rect.Height - rectAngle.Height);
                    path.AddArc(rectAngle, 180, -90); // unten links

                    path.AddLine(rect.Left + rectAngle.Width / 2, rect.Bottom, rect.Right - rectAngle.Width / 2, rect.Bottom);
                    path.CloseFigure();
                    
                    
                    g.FillPath(brush, path);
                    brush.Dispose();

                    return;
                }
                g.FillRectangle(brush, rect);
                brush.Dispose();
            }
            else
            {
                // For a gradient with rounded corners, the Graphics is first clipped to a rounded
                // region built from the inner rectangle. That keeps the rectangular gradient fill
                // out of the corners.
                if (Style.Is(TB_GRADIENT))
                {
                    if (stil.Is(TB_ROUND_CORNER))
                    {
                        zRectNet scrnIRect = RepGlobNet.LoMMrecToDP(Inhalt, RepGlobNet.GetFontList().GetCalcDisplay(g));

                        Region normalRgn;
                        // Clip für runde Ecken
                        {
                            zPointNet dick = new zPointNet((int)RepGlobNet.LoMMcoToDPx(border.Value.rundung, g), 
                                                            (int)RepGlobNet.LoMMcoToDPy(border.Value.rundung, g));

                            Rectangle rect = new Rectangle(scrnIRect.lft,scrnIRect.tp, scrnIRect.width ,scrnIRect.height);

                            Rectangle rectAngle = new Rectangle(0, 0, Math.Min(dick.x,scrnIRect.width),Math.Min(dick.y,scrnIRect.height));
                            GraphicsPath path = new GraphicsPath();

                            rectAngle.Offset((rect.Right - rectAngle.Width), rect.Bottom - rectAngle.Height);
                            path.AddArc(rectAngle, 90, -90); // unten rechts

                            path.AddLine(rect.Right, rect.Bottom - rectAngle.Height / 2, rect.Right, rect.Top + rectAngle.Height / 2);

                            rectAngle.Offset(0, -rect.Height + rectAngle.Height);
                            path.AddArc(rectAngle, 360, -90);  // oben rechts

                            path.AddLine(rect.Right - rectAngle.Width / 2, rect.Top, rect.Left + rectAngle.Width / 2, rect.Top);

                            rectAngle.Offset(-rect.Width + rectAngle.Width, 0);
                            path.AddArc(rectAngle, 270, -90); // oben links

                            path.AddLine(rect.Left, rect.Top + rectAngle.Height / 2, rect.Left, rect.Bottom - rectAngle.Height / 2);

                            rectAngle.Offset(0, rect.Height - rectAngle.Height);
                            path.AddArc(rectAngle, 180, -90); // unten links

                            path.AddLine(rect.Left + rectAngle.Width / 2, rect.Bottom, rect.Right - rectAngle.Width / 2, rect.Bottom);
                            path.CloseFigure();

                            normalRgn = new Region(path);
                        }
                        // Assigning Clip replaces any clip already on the Graphics. EndClipInhalt
                        // below resets it, which leaves the Graphics with no clip region at all.
                        g.Clip = normalRgn;
                    }

                    DrawGradient(Inhalt, g);
                    EndClipInhalt(g);
                }
            }
        } //DrawInterior()

        /// <summary>
        /// Picks a brush from the direction bits and fills the converted outer rectangle Bereich,
        /// blending between the background color and black. Each direction constant selects one
        /// blend. When the masked bits match no case, nothing is filled.
        /// </summary>
        public void DrawGradient(zRectNet Rect, System.Drawing.Graphics dsp)
        {
            Brush pBrushd = null;
            Brush pBrusho;
            Color color = Color.FromArgb(c_bg.r, c_bg.g, c_bg.b);

            zRectNet scrnIRect = RepGlobNet.LoMMrecToDP(Bereich, dsp);
            Rectangle rect = new Rectangle(scrnIRect.lft, scrnIRect.tp, scrnIRect.width, scrnIRect.height);

            // welcher Gradient?
            switch (Style.Value & TB_GRAD_ALL)
            {
                // von der Mitte nach außen
                case TB_GRAD_C_OUT:
                    {
                        GraphicsPath path = new GraphicsPath();
                        path.AddEllipse(rect);
                        PathGradientBrush GBrush = new PathGradientBrush(path);
                        GBrush.CenterColor = color;
                        GBrush.SurroundColors = new Color[] { Color.Black };
                                
                        pBrushd = GBrush;

                        SolidBrush pBrusho2 = new SolidBrush(Color.Black);
                        // The rectangle is first filled with the outer color, black here. The
                        // corners outside the ellipse-shaped gradient then show the same color as
                        // the ellipse edge.
                        dsp.FillRectangle(pBrusho2, rect);

                        break;
                    }

                // von außen zur Mitte
                case TB_GRAD_C_IN:
                    {
                        GraphicsPath path = new GraphicsPath();
                        path.AddEllipse(rect);
                        PathGradientBrush GBrush = new PathGradientBrush(path);
                        GBrush.CenterColor = Color.Black;
                        GBrush.SurroundColors = new Color[] { color };
                        pBrushd = GBrush;

                        // For the inward gradient the surround color is the background color, so
                        // that color is used for the preliminary fill instead.
                        SolidBrush pBrusho2 = new SolidBrush(color);
                        dsp.FillRectangle(pBrusho2, rect);
                        break;
                    }

                // von rechts nach links
                case TB_GRAD_R_L:
                    // A horizontal LinearGradientBrush runs from its first color at the left to
                    // its second at the right. Swapping the colors between R_L and L_R reverses
                    // the direction.
                    pBrushd = new System.Drawing.Drawing2D.LinearGradientBrush(rect, Color.Black, color, System.Drawing.Drawing2D.LinearGradientMode.Horizontal);
                    break;

                // von links nach rechts
                case TB_GRAD_L_R:
                    pBrushd = new System.Drawing.Drawing2D.LinearGradientBrush(rect, color, Color.Black, System.Drawing.Drawing2D.LinearGradientMode.Horizontal);
                    break;

                // von oben nach unten
                case TB_GRAD_T_DN:
                    // TB_GRAD_T_DN has the value 0, so this case also applies when a gradient is
                    // requested with no direction bit set.
                    pBrushd = new System.Drawing.Drawing2D.LinearGradientBrush(rect, color, Color.Black, System.Drawing.Drawing2D.LinearGradientMode.Vertical);
                    break;

                // von unten nach oben
                case TB_GRAD_B_UP:
                    pBrushd = new System.Drawing.Drawing2D.LinearGradientBrush(rect, Color.Black, color, System.Drawing.Drawing2D.LinearGradientMode.Vertical);
                    break;
            }

            // pBrushd stays null when more than one direction bit is set or when an unlisted
            // combination occurs.
            if (pBrushd != null) 
                dsp.FillRectangle(pBrushd, rect);
        } //draw_gradient()

        /// <summary>
        /// Draws only when the TB_SHADOW bit is set and a shadow struct exists. The shape matches
        /// the area, with rounded corners when TB_ROUND_CORNER is set.
        /// </summary>
        private void DrawShadow(System.Drawing.Graphics g)
        {
            if (Style.Is(TB_SHADOW))
            {
                if (shadow != null)
                {
                    // The offset is added in LoMM units before conversion. For example, Bereich
                    // (100,100,300,200) with shadow position (20,20) gives the shadow rectangle
                    // (120,120,320,220).
                    zRectNet scrnIRect = RepGlobNet.LoMMrecToDP(new zRectNet(Bereich.lft + shadow.Value.pos.x, Bereich.tp + shadow.Value.pos.y,
                                                                              Bereich.rgt + shadow.Value.pos.x, Bereich.btm + shadow.Value.pos.y), g);
                    Rectangle rect = new Rectangle(scrnIRect.lft, scrnIRect.tp, scrnIRect.width, scrnIRect.height);
                    SolidBrush brush = new SolidBrush(Color.FromArgb(shadow.Value.color.r, shadow.Value.color.g, shadow.Value.color.b));

                    if (Style.Is(TB_ROUND_CORNER))
                    {
                        zPointNet dick = new zPointNet((int)RepGlobNet.LoMMcoToDPx(border.Value.rundung, g), (int)RepGlobNet.LoMMcoToDPy(border.Value.rundung, g));

                        Rectangle rectAngle = new Rectangle(0, 0, dick.x, dick.y);
                        GraphicsPath path = new GraphicsPath();
                 
                        rectAngle.Offset((rect.Right - rectAngle.Width), rect.Bottom - rectAngle.Height);
                        path.AddArc(rectAngle, 90, -90); // unten rechts

                        path.AddLine(rect.Right, rect.Bottom - rectAngle.Height / 2, rect.Right, rect.Top + rectAngle.Height / 2);

                        rectAngle.Offset(0, -rect.Height + rectAngle.Height);
                        path.AddArc(rectAngle, 360, -90);  // oben rechts

                        path.AddLine(rect.Right - rectAngle.Width / 2, rect.Top, rect.Left + rectAngle.Width / 2, rect.Top);

                        rectAngle.Offset(-rect.Width + rectAngle.Width, 0);
                        path.AddArc(rectAngle, 270, -90); // oben links

                        path.AddLine(rect.Left, rect.Top + rectAngle.Height / 2, rect.Left, rect.Bottom - rectAngle.Height / 2);

                        rectAngle.Offset(0, rect.Height - rectAngle.Height);
                        path.AddArc(rectAngle, 180, -90); // unten links

                        path.AddLine(rect.Left + rectAngle.Width / 2, rect.Bottom, rect.Right - rectAngle.Width / 2, rect.Bottom);
                        path.CloseFigure();
                    
                    
                        g.FillPath(brush, path);
                        brush.Dispose();

                        return;
                    }
                    g.FillRectangle(brush, rect);
                    brush.Dispose();
                }
            }
        } // DrawShadow()


        //--------------------------------------
        public void UpdateLinks(System.Drawing.Graphics g)
        {
            // Every linked child is marked dirty first, so that ReOrgObj does its work. ReOrgObj
            // then repositions the child from its link data. A child that moves calls Move, which
            // runs UpdateLinks for its own children in turn.
            if (linklist != null)
            {
                int count = linklist.Count;
                if (count > 0)
                {
                    foreach (btBereichNet item in linklist)
                    {
                        item.Dirty(true, 0);
                        item.ReOrgObj(g);
                    }
                }
            }
        } //UpdateLinks()

        //--------------------------------------
        [XmlIgnore]
        public zRectNet IRect
        {
            get
            {
                return i_rect;
            }
        }

        //--------------------------------------
        public void CalcIRect()
        {
            // Inner rectangle = outer rectangle minus the border thickness and margin of each
            // side. For example, rect (0,0,200,100), all sides 2 and all margins 5 give i_rect
            // (7,7,193,93). Sides without a border bit count as 0.
            i_rect.tp = (int)(rect.tp + RhmDicke(TB_BORDER_T) +
                               abstand.tp);

            i_rect.lft = (int)(rect.lft + RhmDicke(TB_BORDER_L) +
                                abstand.lft);

            i_rect.btm = (int)(rect.btm - RhmDicke(TB_BORDER_B) -
                                abstand.btm);

            i_rect.rgt = (int)(rect.rgt - RhmDicke(TB_BORDER_R) -
                                abstand.rgt);
        }

        //--------------------------------------
        public virtual void ReOrgObj(System.Drawing.Graphics g)
        {
            // Only dirty areas are reorganised: the inner rectangle is recomputed, the link
            // placement is re-applied, and the dirty flag is cleared. The Graphics is not passed
            // to LinkTo, so nothing is drawn here.
            if( IsDirty() )
            {
                CalcIRect();
                LinkTo(link, null);
                Dirty(false, 0);
            }
        } //ReOrgObj()

        //--------------------------------------
        public void LinkTo(btObjLinkNet Link, System.Drawing.Graphics g = null)
        {
            // Runs only when this area has a link of its own. The target object, mode and distance
            // are taken from the Link argument, and MoveTo places the area relative to that
            // target.
            if (IsLinked())
            {
                btBereichNet other = Link.LinkedObj();
                if (other != null)
                {
                    MoveTo(other, Link.Pos(), Link.Abstand(), g);
                }
            }
        }

        //--------------------------------------
        public void MoveTo(btBereichNet An, uint Mode, zPointNet Abstand, System.Drawing.Graphics g= null)
        {
            // Vertical placement checks TOP before BOTTOM, and horizontal placement checks LEFT
            // before RIGHT, so TOP and LEFT win when both bits of a pair are set. For example,
            // TB_A_STD (LEFT, BOTTOM, HINNEN, VAUSSEN, FEST) against An (100,100,300,200) with
            // Abstand (0,5) puts the top-left at (100,205), directly below An and left-aligned.
            if (An != null && (Mode & TB_A_ALL) != 0)
            {
                // erste vertikale Position an der oberen linken Ecke des aktuellen Objekts
                zPointNet plinks_oben = BLinksOben();

                // oben bündig
	            if((Mode & TB_A_TOP) != 0)
	            {
	                // Aligns the own top with An's top. With VAUSSEN the own height is subtracted,
	                // so the area sits above An instead of inside it.
	                plinks_oben.y = An.BY1();
	                if((Mode & TB_A_VAUSSEN) != 0 )
		               plinks_oben.y -= Height();
	            }

                // untere Kante des Objekts an die des Parent-Objekts angleichen
	            else if((Mode & TB_A_BOTTOM) != 0)
	            {
		            // Aligns the own top with An's bottom edge, which places the area below An.
		            // With VINNEN the own height is subtracted, so the bottom edges coincide
		            // inside An.
		            plinks_oben.y = An.BY2();
		            if((Mode & TB_A_VINNEN) != 0)
			            plinks_oben.y -= Height();
	            }

                // horizontale Position an der oberen linken Ecke des aktuellen Objekts
	            if((Mode & TB_A_LEFT) != 0)
	            {
		            // Aligns the left edges. With HAUSSEN the own width is subtracted, so the area
		            // ends where An begins.
		            plinks_oben.x = An.BX1();
		            if((Mode & TB_A_HAUSSEN) != 0)
			            plinks_oben.x -= Width();
	            }
                // rechte Kante des Objekts an die des Parent-Objekts angleichen
	            else if((Mode & TB_A_RIGHT) != 0)
	            {
		            // Starts at An's right edge. With HINNEN the own width is subtracted, so the
		            // right edges coincide.
		            plinks_oben.x = An.BX2();
		            if((Mode & TB_A_HINNEN) != 0)
			            plinks_oben.x -= Width(); 
	            }


	            // horizontale als zentrierte Position
	            if((Mode & TB_A_HCENTER) != 0)
	            {
		            // With HINNEN, centering adds half the width difference; An width 200 and own
		            // width 50 shift x by 75. Otherwise the area is shifted by half its own width,
		            // to the right when LEFT is set and to the left when it is not.
		            if((Mode & TB_A_HINNEN) != 0)
			            plinks_oben.x += (An.Width() - Width())/2;
		            else if((Mode & TB_A_LEFT) != 0)
			            plinks_oben.x += Width()/2;
		            else
			            plinks_oben.x -= Width()/2;
	            }

	            // vertikale als zentrierte Position
	            if((Mode & TB_A_VCENTER) != 0)
	            {
		            // Same rule vertically: with VINNEN the area is centered inside An's height,
		            // otherwise it is shifted by half its own height.
		            if((Mode & TB_A_VINNEN) != 0)
			            plinks_oben.y += (An.Height() - Height())/2;
		            else if((Mode & TB_A_TOP) != 0)
			            plinks_oben.y += Height()/2;
		            else
			            plinks_oben.y -= Height()/2;
	            }
                // When FEST is set and a Graphics is given, the move is done without drawing,
                // because LinkToObj below draws after the link is stored.
                Move(plinks_oben.Plus(Abstand), MOVE_ABS, (g != null) && ((Mode & TB_A_FEST) != 0) ? null : g);
            }

            // an das neue Parent-Objekt hängen?
            if ((Mode & TB_A_FEST) != 0)
            {
                // FEST is removed before the link is stored, so the mode kept in the link carries
                // only the placement bits. LinkToObj ignores a null An.
                Mode &= ~TB_A_FEST;
                LinkToObj(An, Mode, Abstand, g);
            }
        } //MoveTo()

        //--------------------------------------
        public virtual void Move(zPointNet Pt, uint Mode, System.Drawing.Graphics g = null)
        {
            // MOVE_REL shifts both rectangles by Pt and keeps the margins. MOVE_ABS puts the outer
            // top-left at Pt, keeps the size, and derives the inner rectangle again.
            if (Mode == MOVE_REL)
            {
                rect.Plus(Pt);
                i_rect.Plus(Pt);
            }
            else
            {
                rect = new zRectNet(Pt,rect.size());
                CalcIRect();
            }
            UpdateLinks(g);
            Dirty(true, 0);
            Draw(g);
        }

        //--------------------------------------
        public zPointNet BLinksOben()
        {
            return rect.topLeft();
        }

        //--------------------------------------
        public zPointNet BRechtsUnten()
        {
            return rect.bottomRight();
        }

        //--------------------------------------
        public zPointNet ILinksOben()
        {
            return i_rect.topLeft();
        }

        //--------------------------------------
        public zPointNet IRechtsUnten()
        {
            return i_rect.bottomRight();
        }

        //--------------------------------------
        public int BX1()
        {
            // BX1, BY1, BX2 and BY2 return the outer edges that MoveTo aligns other areas against.
            return rect.lft;
        }

        //--------------------------------------
        public int BY1()
        {
            return rect.tp;
        }

        //--------------------------------------
        public int BX2()
        {
            return rect.rgt;
        }

        //--------------------------------------
        public int BY2()
        {
            return rect.btm;
        }

        //--------------------------------------
        public int Width()
        {
            // Width and Height come from the outer rectangle, not from the inner one.
            return rect.width;
        }

        //--------------------------------------
        public int Height()
        {
            return rect.height;
        }

        //--------------------------------------
        public virtual void Dirty(bool Redraw, int Mode = 1)
        {
            // Setting the flag to true also marks the link target and the parent, each only if it
            // is not already dirty. That check stops the recursion when areas refer to each other.
            // Passing false clears only this area's flag.
            dirty = Redraw;
            if (Redraw)
            {
                btBereichNet other = null;
                btBereichNet link_to = LinkedTo();
                if ((other = link_to) != null)
                {
                    if (!other.IsDirty())
                        other.Dirty(true, 0);
                }

                if (parent != null)
                {
                    if (!parent.IsDirty())
                        parent.Dirty(true, 0);
                }
            }
        } //Dirty()

        //--------------------------------------
        private btBereichNet LinkedTo() 
        { 
            // Returns the object that this area is linked to, or null when it has no link.
            if (link != null)
                return link.LinkedObj();
            return null;
        }

        //--------------------------------------
        public bool IsDirty()
        {
            return dirty;
        }

        public virtual int Write( BinaryWriter bw, int Mode = 0)
        {
            // Returns 1 after the record and all optional blocks have been written. When the fixed
            // record cannot be written, it returns 0 and writes nothing more.
            int ret = 0;

            ElmevexREP_STD2 tmp_rep_std = new ElmevexREP_STD2();
            tmp_rep_std.art = art;
            tmp_rep_std.id = 0;
            tmp_rep_std.name = null;

            // The fixed record holds only the first 9 characters of the data name. For example, a
            // 12-character name has its first 9 stored here and sets TB_LONG_NAME, and the
            // remaining 3 are written as a length-prefixed block further down.
            if (stil.Is(TB_IS_DATAOBJ) && data != null)
            {
                tmp_rep_std.id = data.Id;

                if (data.Name != null && data.Name.Length > 9)
                {
                    stil.Set(TB_LONG_NAME);
                    tmp_rep_std.name = data.Name.Substring(0, 9); // erste 9 zeichen
                }
                else
                {
                    stil.Clear(TB_LONG_NAME);
                    tmp_rep_std.name = data.Name;
                }
            }

            tmp_rep_std.rect.tl._x = Bereich.lft;
            tmp_rep_std.rect.tl._y = Bereich.tp;
            tmp_rep_std.rect.br._x = Bereich.rgt;
            tmp_rep_std.rect.br._y = Bereich.btm;

            // The style is normalised before it is stored. Shadow or border bits without a
            // matching struct are cleared, so Read never expects a block that is not in the
            // stream. This changes the live Style as a side effect.
            if (stil.Is(TB_SHADOW) && shadow == null)
                stil.Clear(TB_SHADOW);

            if ((stil.Value & (TB_BORDER_ALL | TB_ROUND_CORNER)) != 0 && border == null)
                stil.Clear(TB_BORDER_ALL | TB_ROUND_CORNER);

            tmp_rep_std.stil = stil.Value;

            tmp_rep_std.abstand.tl._x = abstand.lft;
            tmp_rep_std.abstand.tl._y = abstand.tp;
            tmp_rep_std.abstand.br._x = abstand.rgt;
            tmp_rep_std.abstand.br._y = abstand.btm;

            tmp_rep_std.c_bg.r = c_bg.r;
            tmp_rep_std.c_bg.g = c_bg.g;
            tmp_rep_std.c_bg.b = c_bg.b;
            tmp_rep_std.c_bg.mode = c_bg.mode;

            tmp_rep_std.c_vg.r = c_vg.r;
            tmp_rep_std.c_vg.g = c_vg.g;
            tmp_rep_std.c_vg.b = c_vg.b;
            tmp_rep_std.c_vg.mode = c_vg.mode;

                // Block order after the record: ext style word, field name, remaining name
                // characters, quick info, shadow record, border record. Read consumes them in
                // exactly this order, so both methods must change together.
                if(RdWrUtil.Write_REP_STD2(bw, ref tmp_rep_std))
                {
                    
                    // EXT STYLE
                    if (stil.Is(TB_EXT_STYLE))
                        bw.Write(ext_stil.Value);

                    if (stil.Is(TB_IS_DATAOBJ) && stil.Is(TB_IS_FORMFLD))
                    {
                        // A null field name is written as length 0 with no characters following.
                        // Read skips the characters when it reads length 0.
                        uint len = (uint)(data.FldName != null ? data.FldName.Length : 0);

                        bw.Write(len); // length des Feldnamen

                        if (len > 0)
                            bw.Write(data.FldName.ToCharArray()); // Feldname ohne \0
                    }

                    // RestDatennamen schreiben
                    if (stil.Is(TB_IS_DATAOBJ) && stil.Is(TB_LONG_NAME))
                    {
                        // Writes only the characters after the first 9. Read appends them to the 9
                        // characters taken from the fixed record.
                        uint len = (uint)(data.Name.Length - 9);
                        bw.Write(len); // length des DatenName

                        if (len > 0)
                            bw.Write(data.Name.ToCharArray(9, (int)len)); // Datenname

                    }

                    // QuickInfo
                    if (stil.Is(TB_IS_DATAOBJ) && stil.Is(TB_EXT_STYLE) && ext_stil.Is(TB_HAS_QUICKINFO))
                    {
                        uint len = (uint)(data.Quickinfo != null ? data.Quickinfo.Length : 0);
                        bw.Write(len); // length des Quickinfo

                        if (len > 0)
                            bw.Write(data.Quickinfo.ToCharArray()); // Quickinfo
                    }

                    // The normalisation above ensures shadow is not null whenever this bit is
                    // still set.
                    if (stil.Is(TB_SHADOW))
                    {
                        ElmevexOBJ_SHADOW tmp_shadow = new ElmevexOBJ_SHADOW();

                        tmp_shadow.color.r = shadow.Value.color.r;
                        tmp_shadow.color.g = shadow.Value.color.g;
                        tmp_shadow.color.b = shadow.Value.color.b;
                        tmp_shadow.color.mode = shadow.Value.color.mode;
                        tmp_shadow.pos._x = shadow.Value.pos.x;
                        tmp_shadow.pos._y = shadow.Value.pos.y;

                        RdWrUtil.Write_OBJ_SHADOW(bw, ref tmp_shadow); // größe des ElmevexOBJ_SHADOW
                        
                    }

                    // The border record always carries all four sides, whichever side bits are
                    // set.
                    if ((stil.Value & (TB_BORDER_ALL | TB_ROUND_CORNER)) != 0)
                    {
                        ElmevexOBJ_BORDER tmp_border = new ElmevexOBJ_BORDER();

                        tmp_border.color.r = border.Value.color.r;
                        tmp_border.color.g = border.Value.color.g;
                        tmp_border.color.b = border.Value.color.b;
                        tmp_border.color.mode = border.Value.color.mode;

                        tmp_border.rundung = border.Value.rundung;
                        tmp_border.side = new ElmevexOBJ_BDR_SIDE[4];
                        
                        tmp_border.side[0].dicke = border.Value.side[0].dicke;
                        tmp_border.side[0].option = border.Value.side[0].option;
                        
                        tmp_border.side[1].dicke = border.Value.side[1].dicke;
                        tmp_border.side[1].option = border.Value.side[1].option;
                        
                        tmp_border.side[2].dicke = border.Value.side[2].dicke;
                        tmp_border.side[2].option = border.Value.side[2].option;
                        
                        tmp_border.side[3].dicke = border.Value.side[3].dicke;
                        tmp_border.side[3].option = border.Value.side[3].option;

                        RdWrUtil.Write_OBJ_BORDER(bw, ref tmp_border); // größe des ElmevexOBJ_BORDER

                    }

                    ret = 1;
                }

            return ret;
        }

        //--------------------------------------
        public virtual int Read(BinaryReader br, int Mode = 0)
        {   
            // lese alle Daten - auußer Verknpfungen und Rest-Objektliste
            int ret = 1;
            // Reads everything except links and child lists. It returns 1 unconditionally; read
            // failures surface as exceptions from the BinaryReader.
            ElmevexREP_STD2 tmp_rep_std;
            tmp_rep_std = RdWrUtil.Read_REP_STD2(br);

            art = tmp_rep_std.art;
            stil.Value = tmp_rep_std.stil;

            rect = new zRectNet(tmp_rep_std.rect.tl._x, tmp_rep_std.rect.tl._y, tmp_rep_std.rect.br._x, tmp_rep_std.rect.br._y);

            // The extended style word must be read before the data blocks, because the quick info
            // test below depends on ext_stil.
            if (stil.Is(TB_EXT_STYLE)) // EXT STYLE
            {
                  ext_stil.Value = br.ReadUInt32();
            }


            if(stil.Is(TB_IS_DATAOBJ))
            {
                // The record carries at most 9 name characters. When TB_LONG_NAME is set, the
                // remainder read below is appended through VarName.
                VarAdd(tmp_rep_std.id, tmp_rep_std.name);

                if (stil.Is (TB_IS_FORMFLD))
                {
                    VarIsFld(1);
                    uint len = br.ReadUInt32(); // read t_isfld_len
                    if (len > 0)
                    {
                        char[] ch = br.ReadChars((int)len);
                        VarFldName(new string(ch)); // add Fld_Name
                    }
                }

                if (stil.Is(TB_LONG_NAME))
                {
                    uint len = br.ReadUInt32(); // read t_longname_len
                    if (len > 0)
                    {
                        char[] ch = br.ReadChars((int)len);
                        string longname = tmp_rep_std.name + new string(ch);

                        VarName(longname);
                    }
                }

                if (stil.Is(TB_EXT_STYLE) && ext_stil.Is(TB_HAS_QUICKINFO))
                {
                    uint len = br.ReadUInt32(); // read quickinfo_len
                    if (len > 0)
                    {
                        char[] ch = br.ReadChars((int)len);
                        VarQuickinfo(new string(ch));
                    }
                }
            }

            // The shadow and border are built into temporary structs and assigned in one step,
            // because both members are nullable structs.
            var shadowTmp = new OBJ_SHADOW();

            if ((stil.Is(TB_SHADOW)))
            {
                ElmevexOBJ_SHADOW tmp_shadow;
                tmp_shadow = RdWrUtil.Read_OBJ_SHADOW(br); // laden in die Struktur
                shadowTmp.color = new zColorNet();
                shadowTmp.color.r = tmp_shadow.color.r;
                shadowTmp.color.g = tmp_shadow.color.g;
                shadowTmp.color.b = tmp_shadow.color.b;
                shadowTmp.color.mode = tmp_shadow.color.mode;
                shadowTmp.pos = new zPointNet();
                shadowTmp.pos.x = tmp_shadow.pos._x;
                shadowTmp.pos.y = tmp_shadow.pos._y;
                shadow = shadowTmp;
            }
            
            var borderTmp = new OBJ_BORDER();
            
            // The border block is present whenever a side bit or the round-corner bit is set,
            // matching the condition in Write.
            if ((stil.Value & (TB_BORDER_ALL | TB_ROUND_CORNER)) != 0)
            {
                ElmevexOBJ_BORDER tmp_border;
                tmp_border = RdWrUtil.Read_OBJ_BORDER(br); // laden in die Struktur
                borderTmp.color = new zColorNet();
                borderTmp.color.r = tmp_border.color.r;
                borderTmp.color.g = tmp_border.color.g;
                borderTmp.color.b = tmp_border.color.b;
                borderTmp.color.mode = tmp_border.color.mode;

                borderTmp.rundung = tmp_border.rundung;
                borderTmp.side = new OBJ_BDR_SIDE[4];
                borderTmp.side[0] = new OBJ_BDR_SIDE();
                borderTmp.side[0].dicke = tmp_border.side[0].dicke;
                borderTmp.side[0].option = tmp_border.side[0].option;
                borderTmp.side[1] = new OBJ_BDR_SIDE();
                borderTmp.side[1].dicke = tmp_border.side[1].dicke;
                borderTmp.side[1].option = tmp_border.side[1].option;
                borderTmp.side[2] = new OBJ_BDR_SIDE();
                borderTmp.side[2].dicke = tmp_border.side[2].dicke;
                borderTmp.side[2].option = tmp_border.side[2].option;
                borderTmp.side[3] = new OBJ_BDR_SIDE();
                borderTmp.side[3].dicke = tmp_border.side[3].dicke;
                borderTmp.side[3].option = tmp_border.side[3].option;
                border = borderTmp;
            }
            zColorNet tmpclr;

            tmpclr = new zColorNet();
            tmpclr.r = tmp_rep_std.c_bg.r;
            tmpclr.g = tmp_rep_std.c_bg.g;
            tmpclr.b = tmp_rep_std.c_bg.b;
            tmpclr.mode = tmp_rep_std.c_bg.mode;

            // With no Graphics, Background and Foreground only copy the color and mark the area
            // dirty.
            Background(tmpclr);

            tmpclr = new zColorNet();
            tmpclr.r = tmp_rep_std.c_vg.r;
            tmpclr.g = tmp_rep_std.c_vg.g;
            tmpclr.b = tmp_rep_std.c_vg.b;
            tmpclr.mode = tmp_rep_std.c_vg.mode;

            Foreground(tmpclr);

            zRectNet tmprect = new zRectNet(tmp_rep_std.abstand.tl._x, tmp_rep_std.abstand.tl._y, tmp_rep_std.abstand.br._x, tmp_rep_std.abstand.br._y);

            // The margins are applied last, so CalcIRect inside Raender sees the rectangle and
            // border that were just read.
            Raender(tmprect);
            Dirty(true, 0);

            return ret;
        } 

        //--------------------------------------
        public void Foreground(zColorNet clr, System.Drawing.Graphics g = null)
        {
            c_vg = new zColorNet(clr);
            Dirty(true, 0);
            Draw(g);
        }

        //--------------------------------------
        public void Background(zColorNet clr, System.Drawing.Graphics g = null)
        {
            c_bg = new zColorNet(clr);
            Dirty(true, 0);
            Draw(g);
        }

        /// <summary>
        /// Like the other Var setters, this does nothing unless TB_IS_DATAOBJ is set, and it relies
        /// on data being non-null when it is.
        /// </summary>
        private void VarName(string lname)
        {
            if (stil.Is(TB_IS_DATAOBJ))
                data.Name = lname;
        }
        public void VarFldName(string name)
        {
            if (stil.Is(TB_IS_DATAOBJ))
                data.FldName = name;
        }
        public void VarQuickinfo(string info)
        {
            if (stil.Is(TB_IS_DATAOBJ))
                data.Quickinfo = info;
        }
        /// <summary>
        /// Keeps data.IsFld and the TB_IS_FORMFLD bit in step: a non-zero value sets the bit and
        /// zero clears it.
        /// </summary>
        private void VarIsFld(int val)
        {
            if (stil.Is(TB_IS_DATAOBJ))
            {
                data.IsFld = val;
                if (val != 0)
                    stil.Set(TB_IS_FORMFLD);
                else
                    stil.Clear(TB_IS_FORMFLD);
            }
        }

        /// <summary>
        /// Any previous binding is dropped first, which also clears TB_IS_FORMFLD. The new binding
        /// then sets TB_IS_DATAOBJ.
        /// </summary>
        public void VarAdd(uint id, string name)
        {
            VarRemove();
            data = new btDataObjNet(id, name);
            stil.Set(TB_IS_DATAOBJ);
        }

        /// <summary>
        /// Clears the form-field bit together with the data bit, since a field name cannot exist
        /// without a binding.
        /// </summary>
        public void VarRemove()
        {
            if (data != null)
            {
                data = null;
                stil.Clear(TB_IS_DATAOBJ | TB_IS_FORMFLD);
            }
        }

        /// <summary>
        /// A border struct with four empty sides is created only when Mode contains a side bit,
        /// none exists yet and Dicke is positive. With Dicke 0 and no border, nothing is created
        /// and all side bits are cleared.
        /// </summary>
        public void RhmAdd(uint Mode, uint Dicke, System.Drawing.Graphics gr = null)
        {
            if ((Mode & TB_BORDER_ALL) != 0 && border == null && Dicke > 0)
            {
                OBJ_BORDER b = new OBJ_BORDER();
                b.color = new zColorNet(0);
                b.rundung = 0;
                b.side = new OBJ_BDR_SIDE[4];

                b.side[0] = new OBJ_BDR_SIDE();
                b.side[1] = new OBJ_BDR_SIDE();
                b.side[2] = new OBJ_BDR_SIDE();
                b.side[3] = new OBJ_BDR_SIDE();
                border = b;
            }

            if (border != null)
            {
                // Every side bit in Mode gets the same thickness and option 0. The bit is shifted
                // in step with the index, so L, R, T and B map to sides 0 to 3.
                uint randBit = TB_BORDER_L;
                int i = 0;

                while (i < 4)
                {
                    if ((Mode & randBit) != 0)
                    {
                        // side is an array, so this writes into the stored border's array even
                        // though border.Value returns a copy of the struct.
                        border.Value.side[i].dicke = Dicke;
                        border.Value.side[i].option = 0;
                        stil.Set(randBit);
                    }
                    i++;
                    randBit <<= 1;
                }
                // The inner rectangle is recomputed because the border thickness changed.
                CalcIRect();
                Dirty(true, 0);
                Draw(gr);
            }
            else
            {
                stil.Clear(btBereichNet.TB_BORDER_ALL);
            }
        }

        //--------------------------------------
        public bool IsParent()
        {
            // True when at least one other area is linked to this one.
            return Style.Is(TB_IS_PARENT);
        }

        //--------------------------------------
        public void LinkToObj(btBereichNet Obj, uint Mode, zPointNet Abstand, System.Drawing.Graphics g= null)
        {
            // An existing link is removed first, so the area appears in only one target's link
            // list. The new link stores target, distance and mode, sets TB_HAS_LINK, and registers
            // this area with the target.
            if (Obj != null)
            {

                if (IsLinked()) 
                    UnLink();

                if ((link = new btObjLinkNet(Obj, Abstand, Mode)) != null)
                {
                    stil.Set(btBereichNet.TB_HAS_LINK);
                    Obj.LinkListAppendItem(this);
                    Dirty(true, 0);
                    Draw(g);
                } 
            }
        }

        //--------------------------------------
        private void LinkListAppendItem(btBereichNet Obj)
        {
            // The list is created on the first child. Adding a child also marks the target with
            // TB_IS_PARENT.
            if (linklist == null)
                linklist = new List<btBereichNet>();
            
            if (linklist != null)
            {
                linklist.Add(Obj);
                stil.Set(btBereichNet.TB_IS_PARENT);
            }
        }

        //--------------------------------------
        public bool IsLinked()
        {
            return link != null;
        }

        //--------------------------------------
        public void UnLink()
        {
            // Removes this area from its target's list and drops the link. Unlinking an area with
            // no link does nothing.
            if (IsLinked())
            {
                stil.Clear(btBereichNet.TB_HAS_LINK);
                link.LinkedObj().LinkListRemoveItem(this);
                link = null;
            }
        }

        //--------------------------------------
        private void LinkListRemoveItem(btBereichNet Obj)
        {
            // With one or fewer entries, the list is cleared and set to null and TB_IS_PARENT is
            // dropped. IsLinkList therefore reports false once no child remains.
            if (linklist != null)
            {
                if (linklist.Count > 1)
                    linklist.Remove(Obj);
                else
                {
                    linklist.Clear();
                    linklist = null;
                    stil.Clear(btBereichNet.TB_IS_PARENT);
                }
            }
        }

        //--------------------------------------
        public bool IsLinkList()
        {
            // True while at least one child is registered.
            return linklist != null;
        }

        //--------------------------------------
        public bool IsLinkedTo(btBereichNet b)
        {
            // True when b is linked to this area, i.e. when b is one of this area's children.
            if (b != null &&
                this == b.LinkedTo())
                return true;

            return false;
        }

        //--------------------------------------
        public btObjLinkNet LinkInfo()
        {
            // Returns the link of this area, or null when it has none.
            return link;
        }

        //--------------------------------------
        public zDimensionNet Size()
        {
            return rect.size();
        }

        //--------------------------------------
        public zDimensionNet ISize()
        {
            return i_rect.size();
        }

        //--------------------------------------
        public virtual void Resize(zRectNet Area, System.Drawing.Graphics g= null)
        {
            // Nothing happens when Area compares equal to the current rectangle. Otherwise Area
            // becomes the new outer rectangle, and the inner rectangle and the children follow.
            if (Bereich != Area)
            {
                rect = Area;
                CalcIRect();
                UpdateLinks(g);
                Dirty(true, 0);
                Draw(g);
            }
        }

        //--------------------------------------
        public virtual void Resize(zPointNet Pt, System.Drawing.Graphics g= null)
        {
            // The bottom-right corner moves to Pt only when the current top-left compares <= Pt.
            // The top-left corner stays where it is.
            if (rect.topLeft()<=Pt)
            {
                rect.rgt = Pt.x;
                rect.btm = Pt.y; 
                CalcIRect();
                UpdateLinks(g);
                Dirty(true, 0);
                Draw(g);
            }
        }

        //--------------------------------------
        public virtual void Resize(zDimensionNet Dim, System.Drawing.Graphics g= null)
        {
            // The new bottom-right is the top-left plus the requested width and height. For
            // example, top-left (10,20) with size 100x50 gives (110,70).
            if (Dim != rect.size())
            {
                zPointNet NewLinksOben = BLinksOben();
                NewLinksOben = NewLinksOben.Plus(new zPointNet(Dim.width, Dim.height));
                Resize(NewLinksOben, g);
            }
        }

        //--------------------------------------
        public virtual void  Resize(int DX, int DY, System.Drawing.Graphics g= null)
        {
            // Grows or shrinks by DX and DY from the current bottom-right corner. Negative values
            // shrink the area.
            zPointNet P = new zPointNet(DX, DY);
            P = P.Plus(rect.bottomRight());
            Resize(P, g);
        }

        //--------------------------------------
        public void BeginClipInhalt(System.Drawing.Graphics g)
        {
            // Does nothing unless TB_CLIPPING is set. Otherwise the Graphics clip is replaced by
            // the inner rectangle, shaped with rounded corners when TB_ROUND_CORNER is set.
            // EndClipInhalt resets the clip again.
            if (stil.Is(TB_CLIPPING))
            {
                zRectNet scrnI_Rect = RepGlobNet.LoMMrecToDP(Inhalt, RepGlobNet.GetFontList().GetCalcDisplay(g));
                Region normalRgn;
                // normale Rectangle ausgabe?
                if (stil.Is(TB_ROUND_CORNER))
                {
                    zPointNet dick = new zPointNet((int)RepGlobNet.LoMMcoToDPx(border.Value.rundung, g), (int)RepGlobNet.LoMMcoToDPy(border.Value.rundung, g));

                    Rectangle rect = new Rectangle(scrnI_Rect.lft, scrnI_Rect.tp, scrnI_Rect.width, scrnI_Rect.height);

                    // The corner box is limited to the inner rectangle's size, as in DrawBorder,
                    // so the arcs cannot exceed the region being clipped.
                    Rectangle rectAngle = new Rectangle(0, 0,Math.Min(dick.x, scrnI_Rect.width),Math.Min(dick.y, scrnI_Rect.height));
                    GraphicsPath path = new GraphicsPath();

                    rectAngle.Offset((rect.Right - rectAngle.Width), rect.Bottom - rectAngle.Height);
                    path.AddArc(rectAngle, 90, -90); // unten rechts

                    path.AddLine(rect.Right, rect.Bottom - rectAngle.Height / 2, rect.Right, rect.Top + rectAngle.Height / 2);

                    rectAngle.Offset(0, -rect.Height + rectAngle.Height);
                    path.AddArc(rectAngle, 360, -90);  // oben rechts

                    path.AddLine(rect.Right - rectAngle.Width / 2, rect.Top, rect.Left + rectAngle.Width / 2, rect.Top);

                    rectAngle.Offset(-rect.Width + rectAngle.Width, 0);
                    path.AddArc(rectAngle, 270, -90); // oben links

                    path.AddLine(rect.Left, rect.Top + rectAngle.Height / 2, rect.Left, rect.Bottom - rectAngle.Height / 2);

                    rectAngle.Offset(0, rect.Height - rectAngle.Height);
                    path.AddArc(rectAngle, 180, -90); // unten links

                    path.AddLine(rect.Left + rectAngle.Width / 2, rect.Bottom, rect.Right - rectAngle.Width / 2, rect.Bottom);
                    path.CloseFigure();

                    normalRgn = new Region(path);
                }
                else  normalRgn = new Region(new Rectangle(scrnI_Rect.lft, scrnI_Rect.tp, scrnI_Rect.width, scrnI_Rect.height));


                g.Clip = normalRgn;
            }
        }

        //--------------------------------------
        public void EndClipInhalt(System.Drawing.Graphics g)
        {
            //-- Alten device context zurückrollen
            g.ResetClip();
        }

        //--------------------------------------
        public void SetInhalt(zDimensionNet Inhalt, System.Drawing.Graphics g= null)
        {
            // Turns a desired content size into an outer size by adding border thicknesses and
            // margins. For example, content 100x50 with all sides 2 and all margins 5 gives
            // 114x64.
            Inhalt.width += (int)(RhmDicke(TB_BORDER_L) + RhmDicke(TB_BORDER_R)) + abstand.lft + abstand.rgt;
            Inhalt.height += (int)(RhmDicke(TB_BORDER_T) + RhmDicke(TB_BORDER_B)) + abstand.tp + abstand.btm;
            Resize(Inhalt, g);
        }

        //--------------------------------------
        public void SetParent(btBereichNet Obj)
        {
            // Dirty passes changes on to the area set here.
            parent = Obj;
        }

        //--------------------------------------
        public virtual void Var_Text(uint ID, string Name, string  Var, bool RemVar = false, 
                             System.Drawing.Graphics g= null)
        {
        }

        //--------------------------------------
        public virtual void Var_Int(uint ID, string Name, int Var, bool ShowP = true, 
                            System.Drawing.Graphics g= null)
        {
        }

        //--------------------------------------
        public virtual void Var_Real(uint ID, string Name, double Var, int Nachk = 2, bool ShowP = false, 
                             System.Drawing.Graphics g= null)
        {
        }

        //--------------------------------------
        public virtual void Var_Check(uint ID, string Name, bool JaNein, System.Drawing.Graphics g = null)
        {
        }

        //--------------------------------------
        public virtual btBereichNet Clone()
        {
            // Returns a copy made by the copy constructor. Links, the parent and child lists are
            // not copied.
            return new btBereichNet(this);
        }

        //--------------------------------------
        public uint RhmRundung()
        {
            // Returns 0 unless both a border struct exists and the round-corner bit is set.
            if (border != null && stil.Is(TB_ROUND_CORNER))
                return border.Value.rundung;
            else
                return 0;
        }

        //--------------------------------------
        public void RhmRundung(uint Radius, System.Drawing.Graphics g = null)
        {
            // A border struct is created if none exists. A positive radius sets TB_ROUND_CORNER.
            // Zero clears it and, when no side bit is set, calls RhmRemove. The struct b is stored
            // as border afterwards in either case.
            OBJ_BORDER b;
            if (border == null)
                b = new OBJ_BORDER();
            else
                b = (OBJ_BORDER)border;

            b.rundung = Radius;
            if (Radius > 0)
            {
                stil.Set(TB_ROUND_CORNER);
            }
            else
            {
                stil.Clear(TB_ROUND_CORNER);

                if ((stil.Value & TB_BORDER_ALL) == 0)
                    RhmRemove();
            }

            border = b;

            UpdateLinks(g);
            Dirty(true, 0);
            Draw(g);
        }

        //--------------------------------------
        public virtual btBereichNet Obj(uint ID, string Name, bool Deep = false)
        {
            // Returns this area when its binding matches ID and Name, otherwise null. Deep is not
            // used here.
            btBereichNet other = null;

            if (VarEqual(ID, Name))
                other = this;

            return other;
        }

        //--------------------------------------
        public bool VarEqual(uint ID, string Name)
        {
            // False when the area has no binding or Name is null. Otherwise the comparison is
            // delegated to data.IsEqual.
            bool b = false;

            if (stil.Is(TB_IS_DATAOBJ) && Name != null)
                b = data.IsEqual(ID, Name);

            return b;
        }

        //--------------------------------------
        public virtual void SetFldWidth(uint ID, string Name, int width, System.Drawing.Graphics dsp = null)
        {
        }

        //--------------------------------------
        public virtual void SetFldName(uint ID, string Name, string NewFldName)
        {
        }

        //--------------------------------------
        public virtual void SetQuickinfo(uint ID, string Name, string Info)
        {
        }
    }
}
