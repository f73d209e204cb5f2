using System;
using System.Windows;
using System.Collections;
using System.Collections.Generic;

namespace SYRIVO.Net.Global.Meldung
{

    /// <summary>
    /// Fügt zum Exceptionobjekt Eigenschaften für Ausnahmen hinzu,
    /// die von Komponenten dieses Projektes geworfen werden.
    /// </summary>
    public class BT_Exception : Exception
    {
        private void init(IBT_Meldung _meldung)
        {
            // Clearing first means each exception carries only its own messages, never entries
            // left by the base class.
            Data.Clear();
            // A fresh Guid key per message lets the same message be added twice without a
            // duplicate-key failure.
            Data.Add(Guid.NewGuid(), _meldung);
        }

        /// <summary>
        /// Instanziert ein SYRIVO Ausnahmeobjekt für SYRIVO Objekte
        /// mit einem eigens erstellten Innerexception
        /// </summary>
        /// <param name="_meldung">globale Meldung die die eventuell ausgelöste Ausnahme näher beschreibt.</param>
        /// <param name="_innereAusnahme">innere Ausnahme, die von diesem geworfenen Fehler verborgen wird.</param>
        public BT_Exception(IBT_Meldung _meldung, BT_Exception _innereAusnahme) :
            base(_meldung.Text, _innereAusnahme)
        {
            // The exception text comes from _meldung.Text, so a null _meldung fails in the base
            // call before this line runs.
            init(_meldung);
        }

        /// <summary>
        /// Instanziert ein SYRIVO Ausnahmeobjekt für SYRIVO Objekte
        /// </summary>
        /// <param name="_meldung">globale Meldung die die eventuell ausgelöste Ausnahme näher beschreibt.</param>
        /// <param name="_innereAusnahme">innere Ausnahme, die von diesem geworfenen Fehler verborgen wird.</param>
        public BT_Exception(IBT_Meldung _meldung, Exception _innereAusnahme) :
            base(_meldung.Text, _innereAusnahme)
        {
            init(_meldung);
        }

        /// <summary>
        /// Standardkonstruktor
        /// </summary>
        /// <param name="_meldung">globale Meldung die die eventuell ausgelöste Ausnahme näher beschreibt.</param>
        public BT_Exception(IBT_Meldung _meldung) : this(_meldung, null)
        {
        }

        /// <summary>
        /// Erzeugt eine neue Instanz einer BT_Exception.
        /// </summary>
        /// <param name="_inner">Die innere Ausnahme.</param>
        /// <param name="_meldung">Die Meldung, welche für die Exception gilt.</param>
        public BT_Exception(BT_Exception _inner, IBT_Meldung _meldung)
            : this(_meldung, _inner)
        {
        }

        /// <summary>
        /// Erzeugt eine neue Instanz einer BT_Exception.
        /// </summary>
        /// <param name="_inner">Die innere Ausnahme.</param>
        /// <param name="_meldungsListe">Die Meldungen, welche für die Exception gelten.</param>
        public BT_Exception(BT_Exception _inner, IList<IBT_Meldung> _meldungsListe)
            : base(_inner.Message, _inner)
        {
            // This overload takes its text from the inner exception, so _inner must not be null;
            // an empty list leaves Data empty.
            Data.Clear();
            foreach (var mdg in _meldungsListe)
            {
                // Each entry gets its own Guid, so repeated or equal messages in the list are all
                // kept.
                Data.Add(Guid.NewGuid(), mdg);
            }
        }

        /// <summary>
        /// Standardkonstruktor für die Serialisierung
        /// </summary>
        /// <param name="_info">Datenobjekt für die (De)Serialisierung.</param>
        /// <param name="_context">Kontext der (De)Serialisierung.</param>
        protected BT_Exception(System.Runtime.Serialization.SerializationInfo _info,
            System.Runtime.Serialization.StreamingContext _context)
            : base (_info, _context) 
        {   
        }

        /// <summary>
        /// Gibt die Ausnahme als String zurück
        /// </summary>
        /// <returns>die Ausnahme als String</returns>
        public override string ToString()
        {
            return base.ToString();
        }

        public override IDictionary Data
        {
            get
            {
               return base.Data;
            }
        }
        public IDictionary<Guid, IBT_Meldung> DataMitBT_Meldungen
        {
            get
            {
                // Builds a new dictionary on every read; changes to it do not reach Data.
                Dictionary<Guid, IBT_Meldung> dic = new Dictionary<Guid, IBT_Meldung>(Data.Count);
                foreach (DictionaryEntry de in Data)
                {
                    // Only BT_Meldung values are taken; other IBT_Meldung types and foreign Data
                    // entries are skipped silently.
                    BT_Meldung mdg = de.Value as BT_Meldung;
                    // Entries added by other code under non-Guid keys are dropped here.
                    if (de.Key is Guid && mdg != null)
                    {
                        dic.Add((Guid)de.Key, mdg);
                    }
                }
                return dic;
            }
        }
    }
}
