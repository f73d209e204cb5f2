/*
 * Derives a printer's unprintable margins from GDI device caps and checks or corrects report
 * margins against them. The constructor sets fixed report margins and measures the device through
 * the Graphics it receives. Pruefe then compares a border, whose tl holds the left and top margins
 * and br the right and bottom ones, with the measured minimums.
 */
using System;
using System.Linq;
using System.Drawing;
using RepDllNet;
using PeldeMex;

namespace RepDllNet
{
    public class btUsrPrinterNet
    {
        private int rl, rr, ro, ru;		//Minimale Ränder die im Bericht möglich sind (050,050,050,050) log
	    private int minrl, minrr, minro, minru;		//Minimale PrinterränderBlattrand - Max(D,P)[log]

        public btUsrPrinterNet(Graphics g)
        {
            rl = 170;	//Generelle Rahmenabstände 
            rr = 0;
            ro = 100;
            ru = 0;

            GetMinBorder(g);
        }

        /// <summary>
        /// Without a Graphics all minimums are zero, so Pruefe accepts any border with non-negative
        /// margins.
        /// </summary>
        private void GetMinBorder(Graphics g)
        {
            if (g != null)
            {
                // GDI+ refuses most Graphics calls while the HDC is held, so it is released before
                // the conversions below use g.
                IntPtr hdc = g.GetHdc();

                // HORZSIZE and VERTSIZE give the printable area in millimetres; multiplying by 10
                // yields tenths of a millimetre.
                btRepStdNet.zDimensionNet dimport = new btRepStdNet.zDimensionNet(
                    Win32Dev.GetDeviceCaps(hdc, (int)Win32Dev.DeviceCap.HORZSIZE) * 10,
                    Win32Dev.GetDeviceCaps(hdc, (int)Win32Dev.DeviceCap.VERTSIZE) * 10);
                btRepStdNet.zDimensionNet dim = new btRepStdNet.zDimensionNet(
                    Win32Dev.GetDeviceCaps(hdc, (int)Win32Dev.DeviceCap.PHYSICALWIDTH),
                    Win32Dev.GetDeviceCaps(hdc, (int)Win32Dev.DeviceCap.PHYSICALHEIGHT));
                minrl = Win32Dev.GetDeviceCaps(hdc, (int)Win32Dev.DeviceCap.PHYSICALOFFSETX);
                minro = Win32Dev.GetDeviceCaps(hdc, (int)Win32Dev.DeviceCap.PHYSICALOFFSETY);
                g.ReleaseHdc(hdc);
                dim = RepGlobNet.DPdimToLP(dim, g);
                minrl = RepGlobNet.DPcoToLPx(minrl, g) + 1;
                minro = RepGlobNet.DPcoToLPy(minro, g) + 1;

                // The right and bottom minimums are whatever is left of the physical page beside
                // the printable area. For example, a width of 2100 with a printable 2000 and minrl
                // 41 gives minrr 59.
                minrr = dim.width - dimport.width - minrl;    // Blattrand - Druckbereich - Blattrand
                minru = dim.height - dimport.height - minro;
            }
            else
            {
                minrl = minrr = minro = minru = 0;
            }
        }

        internal int RandLinks()                    //Absolute Ränder  vor Korrektur 
        {
            return (rl);
        }

        internal int MinRandLinks()
        {
            return (minrl);
        }

        internal int RandRechts()
        {
            return (rr);
        }
        internal int MinRandRechts()
        {
            return (minrr);
        }

        internal int RandOben()
        {
            return (ro);
        }
        internal int MinRandOben()
        {
            return (minro);
        }

        internal int RandUnten()
        {
            return (ru);
        }
        internal int MinRandUnten()
        {
            return (minru);
        }

        /// <summary>
        /// Returns 1 when every margin meets its minimum and 0 otherwise. With Modify, short
        /// margins are raised in place.
        /// </summary>
        internal int Pruefe(ref TbszRect Border, bool Modify)
        {
            int ret = 1;
            int d1 = 0;
            int d2 = 0;

            d1 = minro - Border.tl._y;
            d2 = minru - Border.br._y;	//Größer 0 falls oben bzw unten korrigiert werden muss
            if (minrl > Border.tl._x || minrr > Border.br._x || d1 > 0 || d2 > 0)
            {
                ret--;
            }
            //Randkorrektur 
            if (Modify)
            {
                Border.tl._x = Math.Max(minrl, Border.tl._x);
                Border.br._x = Math.Max(minrr, Border.br._x);
                // A short bottom margin is raised to its minimum and the top margin is reduced by
                // the same d2, moving the area instead of shrinking it; the top case mirrors this.
                // Example: minro 50, minru 40, top 60, bottom 30 gives d2 10, so bottom becomes 40
                // and top 50, then clamped to 51.
                if (d1 > 0 || d2 > 0)
                {
                    bool umbruchErzwingen = false;		//Umbruch rechts erzwingen rx muss min minru sein
                    if (d2 > 0)
                    {
                        Border.br._y = Math.Max(minru, Border.br._y);
                        if ((Border.tl._y -= d2) < minro)
                        {
                            umbruchErzwingen = true;
                        }
                        Border.tl._y = Math.Max(minro + 1, Border.tl._y);
                    }
                    if (d1 > 0)
                    {
                        Border.tl._y = Math.Max(minro, Border.tl._y);
                        if ((Border.br._y -= d1) < minru)
                        {
                            umbruchErzwingen = true;
                        }
                        Border.br._y = Math.Max(minru, Border.br._y);
                    }

                    if (umbruchErzwingen)
                    {
                        umbruchErzwingen = false;	//nur um zu sehen welche Fälle auftreten können
                    }
                }
            }
            return (ret);
        }
    }
}
