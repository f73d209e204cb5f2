/*
 * Reads the whole bank-code table once through BT_BlzDataProvider into an in-memory list of
 * BT_Bank, then answers searches by code, name or place by handing that list to
 * BT_Suche.GenerischeSuche with the property name to match and a Contains mode. The constructor
 * must create the provider before the table can be read, and Dispose releases it again. The search
 * methods use only the list.
 */
namespace SYRIVO.Net.BL.Suche {
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using SYRIVO.Net.DB;
    using SYRIVO.Net.Global.Logging;
    using SYRIVO.Net.Global.Suche;

    public class BT_Banksuche : IDisposable {
        private BT_BlzDataProvider dataProvider;
        /// <summary>
        /// Filled once in the constructor; ToList turns the query into a fixed list, so the
        /// searches do not query the database again.
        /// </summary>
        private IEnumerable<BT_Bank> banken;

 
        public BT_Banksuche() {
            
            // A failed connection is logged and the exception is passed on to the caller.
            try {
                this.dataProvider = new BT_BlzDataProvider();
                Log4BT.Info(BT_LogBereich.BL, "Erfolg beim Verbinden mit Datenbank");
            } catch (Exception e) {
                Log4BT.Fehler(BT_LogBereich.BL, e);
                throw;
            }
            
            Log4BT.Info(BT_LogBereich.BL, "Lese Datenbank Tabelle BlZ");
            this.banken = (from blz in this.dataProvider.BankenEntities.sBlz
                          select
                             new BT_Bank {
                                 BLZ = blz.BLZ,
                                 Institutsname = blz.Bezeichnung,
                                 Ort = blz.Ort
                             }).ToList();
            Log4BT.Info(BT_LogBereich.BL, "Datenbank Tabelle erfolgreich in das List-Objekt banken gestellt");
            
        }

        public IEnumerable<BT_Bank> SucheNachBLZ(string _BLZsuchstring) {
            Log4BT.Info(BT_LogBereich.BL, "Starte Suche nach BLZ");
            IEnumerable<BT_Bank> ergebnis = null;
            try {

                // Any exception here is logged and not rethrown, so the caller gets null instead
                // of an exception. The name and place searches below catch nothing.
                ergebnis = BT_Suche<BT_Bank>.GenerischeSuche<BT_BankComparer>(_BLZsuchstring, this.banken, "BLZ", Suchmodi.Contains, true);

            } catch (Exception e) {
                Log4BT.Fehler(BT_LogBereich.BL, e);
            }
            Log4BT.Info(BT_LogBereich.BL, "Ende der Suche nach BLZ");
            return ergebnis;
        }

        public IEnumerable<BT_Bank> SucheNachBankname(string _BanknameSuchstring) {
            return BT_Suche<BT_Bank>.GenerischeSuche(_BanknameSuchstring, this.banken, "Institutsname", Suchmodi.Contains);
        }

        public IEnumerable<BT_Bank> SucheNachBankOrt(string _BankOrtSuchstring) {
            return BT_Suche<BT_Bank>.GenerischeSuche(_BankOrtSuchstring, this.banken, "Ort", Suchmodi.Contains);
        }

        public void Dispose() {
            // Only the provider is released; the list that was already loaded is left as it is.
            this.dataProvider.Dispose();
        }
    }
}
