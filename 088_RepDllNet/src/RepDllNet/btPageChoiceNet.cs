using System;
using System.Collections.Generic;

namespace RepDllNet
{
    public class btPageChoiceNet 
    {
        /// <summary>
        /// These group numbers are passed as the Gruppe argument of PageItemNet.
        /// </summary>
        public const uint PI_GRP_USR	= 0;	// PageItem-Gruppe fx4.DLLs
	    public const uint PI_GRP_STD	= 1;	// PageItem-Gruppe Druckerausgabe	
	    public const uint PI_GRP_SONDER = 2;	// PageItem-Gruppe Html/Email/Fax
	    public const uint PI_GRP_COM	= 3;	// PageItem-Gruppe Exportierdialog

        /// <summary>
        /// These mode values are single bits, so they can be combined and tested on an item's
        /// Mode() flags.
        /// </summary>
        public const uint PI_MOD_STD = 0x0001;	// PageItem hinzu fuegen
	    public const uint PI_MOD_SEL = 0x0002;	// PageItem selektieren (selected)
	    public const uint PI_MOD_ANG = 0x0004;	// PageItem angebunden (attach)
	    public const uint PI_MOD_EXP = 0x0008;	// PageItem fuer Expansiontree
	    public const uint PI_MOD_EXPROOT = 0x0010;	// PageItem fuer Expansiontree Wurzel
	    public const uint PI_MOD_HIDE = 0x0020;	// PageItem nicht angezeigt (versteckt)

        public btPageChoiceNet(IntPtr parent, List<PageItemNet> list, uint DlgOptions)
        { }
        /// <summary>
        /// Always reports 1, whatever list was passed in.
        /// </summary>
        public int SelectedPages()
        {
            return 1;
        }

    }
}
