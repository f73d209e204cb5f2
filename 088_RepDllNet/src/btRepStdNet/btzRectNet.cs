/*
 * Provides small geometry and colour value types for the report code: rectangles stored as
 * left/top/right/bottom integers, points, sizes, packed colours and ranges. Rectangles are built
 * from points and sizes and can return them. Rectangles, points and sizes compare by value through
 * == and Equals, and null equals only null. A null argument to the rectangle copy constructor or
 * to the point-plus-size constructor gives a zero rectangle instead of an exception.
 */
using System;

namespace RepDllNet
{
  public static partial class btRepStdNet
  {
    // Rechteck
    public class zRectNet
    {
        /// <summary>
        /// Edges are kept as given and never normalised, so an rgt below lft or a btm below tp
        /// stays as it is and gives a negative width or height.
        /// </summary>
        public int lft;
        public int tp;
        public int rgt;
        public int btm;

        public zRectNet(zRectNet rect)
        {
            if (rect != null)
            {
                lft = rect.lft;
                tp = rect.tp;
                rgt = rect.rgt;
                btm = rect.btm;
            }
            else
            {
                lft = tp = rgt = btm = 0;
            }
        }

        /// <summary>
        /// Uses the point as both corners, then widens by the size; a null size gives an empty
        /// rectangle at the point. For example, point (3,4) with size (10,5) gives (3,4,13,9).
        /// </summary>
        public zRectNet(zPointNet p, zDimensionNet d)
        {
            if (p != null)
            {
                lft = p.x;
                tp = p.y;
                rgt = p.x;
                btm = p.y;
                if (d != null)
                {
                    rgt += d.width;
                    btm += d.height;
                }

            }
            else
            {

                lft = tp = rgt = btm = 0;
            }

        }


        /// <summary>
        /// Leaves all edges at zero, which isNull reports as null.
        /// </summary>
        public zRectNet() { }
        public zRectNet(int lft, int tp, int rgt, int btm)
        {
            this.lft = lft; this.tp = tp; this.rgt = rgt; this.btm = btm;
        }

        // null rectangle
        public bool isNull()
        {
            // True only when both corners sit on one point whose x equals its y; for example,
            // (5,5,5,5) counts, but (3,7,3,7) does not.
            return (lft == rgt) && (tp == btm) && (lft == tp);
        }

        // contains over the borders
        public bool contains(zRectNet Part)
        {
            // Borders count as inside, so (0,0,10,10) contains itself; Part must not be null.
            return (lft <= Part.lft) && (tp <= Part.tp) && (rgt >= Part.rgt) && (btm >= Part.btm);
        }

        public bool intersects(zRectNet Part)
        {
            // The overlap must have positive area: (0,0,10,10) and (10,0,20,10) only share an
            // edge, and max 10 < min 10 is false.
            return (System.Math.Max(lft, Part.lft) < System.Math.Min(rgt, Part.rgt))
                   &&
                   (System.Math.Max(tp, Part.tp) < System.Math.Min(btm, Part.btm));
        }


        public int width
        {

            get
            {

                return rgt - lft;
            }
        }

        public int height
        {

            get
            {

                return btm - tp;
            }
        }


        public zPointNet topLeft()
        {

            return new zPointNet(lft, tp);
        }

        public zPointNet bottomRight()
        {

            return new zPointNet(rgt, btm);
        }




        /// <summary>
        /// Moves this rectangle in place, unlike zPointNet.Plus, which returns a new point.
        /// </summary>
        public void Plus(zPointNet p)
        {

            lft += p.x; rgt += p.x; tp += p.y; btm += p.y;
        }

        public zDimensionNet size()
        {

            return new zDimensionNet(rgt - lft, btm - tp);
        }



        public static bool operator !=(zRectNet d1, zRectNet d2)
        {
            return !(d1 == d2);
        }

        public static bool operator ==(zRectNet d1, zRectNet d2)
        {
            // The object cast makes this a reference comparison, so the user operator is not
            // called again; it also handles the case where both sides are null.
            if (d1 == (object)d2)
            {
                return true;
            }
            if ((((object)d1 != null) && ((object)d2 != null)) &&
                ((d1.lft == d2.lft) && (d1.tp == d2.tp)) &&
                ((d1.rgt == d2.rgt) && (d1.btm == d2.btm)))
            {
                return true;
            }
            return false;
        }

        public override bool Equals(object obj)
        {
            if (!(obj is zRectNet))
            {
                return false;
            }
            return (this == ((zRectNet)obj));
        }

        public override int GetHashCode()
        {
            // XOR of the four edges gives equal rectangles equal hashes; for example, (1,2,1,2)
            // hashes to 0.
            return ((this.lft.GetHashCode() ^ this.tp.GetHashCode()) ^ this.rgt.GetHashCode()) ^ this.btm.GetHashCode();
        }

    }

    public class zColorNet
    {
        public const uint RED = 0xff;
        public const uint GREEN = 0xff00;
        public const uint BLUE = 0xff0000;
        public const uint BLACK = 0;
        public const uint WHITE = 0xffffff;
        public const uint LTGRAY = 0xc0c0c0;
        public const uint GRAY = 0x808080;
        public const uint DKGRAY = 0x404040;

        public byte r;
        public byte g;
        public byte b;
        public byte mode;

        public zColorNet(uint color)
        {

            // The packed value holds red in the lowest byte, then green, then blue, with mode in
            // the top byte, matching the constants above; for example, GRAY 0x808080 gives
            // r=g=b=0x80 and mode 0.
            r = (byte)color;
            g = (byte)(color >> 8);
            b = (byte)(color >> 16);
            mode = (byte)(color >> 24);

        }

        public zColorNet()
        {

            r = 0; g = 0; b = 0; mode = 0;
        }

        public zColorNet(zColorNet clr)
        {

            if (clr != null)
            {

                r = clr.r; g = clr.g; b = clr.b; mode = clr.mode;
            }
            else
            {

                r = g = b = mode = 0;
            }
        }
    }

    public class zPointNet
    {
        public int x;
        public int y;

        public zPointNet() { }
        /// <summary>
        /// Unlike the zRectNet copy constructor, this one throws on a null point when it reads p.x.
        /// </summary>
        public zPointNet(zPointNet p)
        { x = p.x; y = p.y; }
        public zPointNet(int _x, int _y) { x = _x; y = _y; }




        // Plus Operator
        public zPointNet Plus(zPointNet p)
        {
            return new zPointNet(x + p.x, y + p.y);
        }


        public static bool operator <=(zPointNet p1, zPointNet p2)
        {


            // Compares each component separately, so the order is only partial: (1,5) and (2,3)
            // are neither <= nor >= each other. Neither operand may be null.
            if (p1.x > p2.x) return false;
            if (p1.y > p2.y) return false;
            return true;
        }


        public static bool operator >=(zPointNet p1, zPointNet p2)
        {


            if (p1.x < p2.x) return false;
            if (p1.y < p2.y) return false;
            return true;
        }




        public static bool operator !=(zPointNet d1, zPointNet d2)
        {
            return !(d1 == d2);
        }

        public static bool operator ==(zPointNet d1, zPointNet d2)
        {
            if (d1 == (object)d2)
            {
                return true;
            }
            if ((((object)d1 != null) && ((object)d2 != null)) &&
                (d1.x == d2.x) && (d1.y == d2.y))
            {
                return true;
            }
            return false;
        }

        public override bool Equals(object obj)
        {
            if (!(obj is zPointNet))
            {
                return false;
            }
            return (this == ((zPointNet)obj));
        }

        public override int GetHashCode()
        {
            return this.x.GetHashCode() ^ this.y.GetHashCode();
        }




    }

    /// <summary>
    /// Sizes compare by value like zRectNet; the default constructor leaves both values at zero.
    /// </summary>
    public class zDimensionNet
    {

        // Breite
        public int width;

        // Höhe
        public int height;

        public zDimensionNet() { }

        public zDimensionNet(int w, int h)
        {
            width = w;
            height = h;
        }


        public static bool operator !=(zDimensionNet d1, zDimensionNet d2)
        {
            return !(d1 == d2);
        }

        public static bool operator ==(zDimensionNet d1, zDimensionNet d2)
        {
            if (d1 == (object)d2)
            {
                return true;
            }
            if ((((object)d1 != null) && ((object)d2 != null)) &&
                (d1.width == d2.width) && (d1.height == d2.height))
            {
                return true;
            }
            return false;
        }

        public override bool Equals(object obj)
        {
            if (!(obj is zDimensionNet))
            {
                return false;
            }
            return (this == ((zDimensionNet)obj));
        }

        public override int GetHashCode()
        {
            return this.width.GetHashCode() ^ this.height.GetHashCode();
        }
    }




    /// <summary>
    /// Holds a lower and an upper bound as lo and hi; nothing keeps lo at or below hi.
    /// </summary>
    public class zRangeNet
    {
        private int von;
        private int bis;

        public zRangeNet(int Von, int Bis)
        {
            von = Von;
            bis = Bis;
        }

        public int lo
        {
            get { return von; }
            set { von = value; }
        }
        public int hi
        {
            get { return bis; }
            set { bis = value; }
        }

    }
}
}
