/*
 * Runs a list of page items against a new page list without showing a window. Construct builds an
 * offscreen graphics context and page list and registers with the output. It then switches fonts
 * to calculation only and calls TaskIdleFunc until it reports the end, so each selected item's Go
 * runs in list order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using btToolsNet;
using static RepDllNet.btRepStdNet;



namespace RepDllNet
{
    public  class btPreviewBaseNet
    {
	    private btStyleNet mode;
	    public btPreviewBaseNet(IntPtr w, uint Mode = 0)
        {
		    mode  = new btStyleNet();
            mode.Value = Mode;;
	    }
	    public btStyleNet Mode()
        {
            return mode;
        }
    }
    public class btPreviewNet:btPreviewBaseNet
    {
        private List<PageItemNet> pageitems; // Ausgabeliste
        private btRepPrevNet pOutput; // Zugehoeriger Output
        uint pageFileMode;

        uint curItem = 0;		// Gerade auszugebendes Element ?

        private btRepPageListNet pPages = null; 	// istDrawPage[]
	    private btCMCMessageNet pMessage;


        public btPreviewNet(IntPtr w ,List<PageItemNet> PageItems,btRepPrevNet RepPrev, uint Mode  = 0)
            :base (w, Mode)
        { 
            pageitems = PageItems;
            pOutput = RepPrev;
            pageFileMode = 16;
        }

        public btRepPageListNet PageList()
        {
            return pPages;
        }

        private IMAGEEXPORT imageExport;	// Bildexport der Seiten

        public void setImageExport(IMAGEEXPORT ImgExp)
        {imageExport = ImgExp;}

        public IMAGEEXPORT getImageExport()
        {return imageExport;}

        public void setCMCMessage(btCMCMessageNet pCMCMessage)
        {pMessage = pCMCMessage;}

        public btCMCMessageNet getCMCMessage()
        {return pMessage;}

        public void modal()
        {
            Construct();
        }

        public  void Construct()
        {
		    // The bitmap only supplies a 600 dpi Graphics for the page list, and it is disposed at
		    // the end.
		    Bitmap bmp = new Bitmap(1024, 768);
		    bmp.SetResolution(600f, 600f);
		    Graphics g = Graphics.FromImage(bmp);
		
		    pPages = new btRepPageListNet(pageFileMode, g);
		
		    // The preview is registered before any item's Go runs.
		    if (pOutput != null)
                pOutput.SetPreviewPtr(this);

            RepGlobNet.GetFontList().UseCalcOnly(true);
		    // TaskIdleFunc returns 0 for each item index and 1 once past the end. With three
		    // items, calls one to three return 0 and the fourth ends the loop.
		    while(TaskIdleFunc() == 0)
		    {}

		RepGlobNet.GetFontList().UseCalcOnly(false);
		pPages.CurDrawPage().CloseAllElmevexFiles();
		// The display is detached before g and bmp are disposed.
		pPages.SetDisplay(null);
		g.Dispose();
		bmp.Dispose();
        }


       

        private int TaskIdleFunc()
        {
		    int count = 0; // Leerzaehler
		    if (pageitems != null)
            {
			    if (curItem < pageitems.Count)
                {
				    // Only non-null items with PI_MOD_SEL set and istDokument() returning 0 run,
				    // and clearing the flag afterwards keeps them from running again.
				    if( pageitems[(int)curItem] != null && pageitems[(int)curItem].Mode().Is( btPageChoiceNet.PI_MOD_SEL ) &&
					       pageitems[(int)curItem].istDokument() == 0 ) // Soll Doku. aufgerufen werden ?
                     {
					    if( pPages != null )
						   pPages.CurDrawPage().Copies( 1 ); // docu only 1 time
					    pageitems[(int)curItem].Go();
					    pageitems[(int)curItem].Mode().Clear( btPageChoiceNet.PI_MOD_SEL);
                    }
			    }
			    else count++;
			    // The index advances whether or not the item ran, and a null list returns 1 at
			    // once.
			    curItem++;
            }
            else count++;
		    return count;
        }
    }
}
