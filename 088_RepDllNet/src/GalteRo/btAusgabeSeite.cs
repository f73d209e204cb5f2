/*
 * Wraps an output-page job as a page item: the constructor stores the print-info list and name and
 * sets default options, the Set_ methods change those options, and Go passes them with the
 * preview's page list to a new AusgabeSeite and runs it. Go reads the options only when it runs,
 * so each setter must be called before Go to have any effect.
 */
using System;
using System.Collections.Generic;
using static RepDllNet.btRepStdNet;
using RepDllNet;

namespace GalteRo
{
    public class btAusgabeSeite : PageItemNet
    {
        private List<SYRIVO.Net.DM.Druck.BT_DruckInfo> _Liste;
        private string _elmevexName;

        private bool Querformat;
        private bool GeradeSeitenanzahl;
        private int Fusshoehe;
        private bool BarcodeFuerAntrag;
        private bool ZweiSpaltenDruck;
        private bool KeineRaender;

        public btAusgabeSeite(uint Gruppe, string Name, btRepPrevNet Preview, List<SYRIVO.Net.DM.Druck.BT_DruckInfo> dat, string _ElmevexName)
            : base(Gruppe, Name, Preview)
        {
            Mode().Set(17);
            string b = "Ausgabeseite";
            Bezeichnung(b);
            _Liste = dat;
            _elmevexName = _ElmevexName;
            Querformat = false;
            GeradeSeitenanzahl = false;
            // Default footer height, used when Set_Fusshoehe is never called.
            Fusshoehe = 100;
            BarcodeFuerAntrag = false;
            ZweiSpaltenDruck = false;
            KeineRaender = false;
        }

        public override int Go()
        {
            AusgabeSeite Seite = new AusgabeSeite(repprev.PageList(), _Liste, _elmevexName, Querformat, GeradeSeitenanzahl,Fusshoehe,
                BarcodeFuerAntrag, ZweiSpaltenDruck, KeineRaender);
            if (Seite != null)
            {
                // A status window with a zero handle is attached only when the preview has a
                // pointer; otherwise the page runs without one.
                if (repprev.GetPreviewPtr() != null)
                    Seite.AddStatusWnd(new IntPtr(0));
                Seite.Go();
            }
            // Returns 1 whatever the page run did.
            return 1;
        }


        public override int Validate(object Ptr)
        {
            return 1;
        }

        /// <summary>
        /// Set_Querformat, Set_GeradeSeitenanzahlJa and Set_KeineRaender can only switch their
        /// option on; nothing in this class switches them back off.
        /// </summary>
        public void Set_Querformat()
        {
            Querformat = true;
        }

        public void Set_GeradeSeitenanzahlJa()
        {
            GeradeSeitenanzahl = true;
        }

        public void Set_Fusshoehe(int Wert)
        {
            Fusshoehe = Wert;
        }

        public void Set_BarcodeFuerAntragsFuss(bool Wert)
        {
            BarcodeFuerAntrag = Wert;
        }

        public void Set_ZweiSpaltenDruck(bool Wert)
        {
            ZweiSpaltenDruck = Wert;
        }

        public void Set_KeineRaender()
        {
            KeineRaender = true;
        }

    }


}
