using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;

namespace SYRIVO.Net.BL.KrankenToHost
{
    /// <summary>
    /// Basisklasse der Sätze der KV-Host-Schnittstelle. Jeder Satz ist eine Zeile fester Länge; Länge und
    /// Offset seiner Felder beschreibt <see cref="Dic"/> (aus <see cref="BT_BeschreibungKVHostSchnittstelle"/>),
    /// die Werte stehen in den gleichnamigen String-Eigenschaften der abgeleiteten Klasse.
    /// </summary>
    public abstract class BT_KrankenHostdaten : BT_HostdatenBasis
    {
        // Single-byte host character set: one byte per character, so lengths in characters are lengths in bytes.
        private static readonly Encoding m_hostEncoding = Encoding.GetEncoding(1252);

        private int m_versatz;

        protected BT_KrankenHostdaten()
            : this(false)
        {
        }

        /// <param name="_hostGesundheitspruefung">Satz für die Host-Gesundheitsprüfung: zu lange Werte werden
        /// gekürzt, ohne eine Meldung zu erzeugen, damit die Prüfung nicht daran scheitert.</param>
        protected BT_KrankenHostdaten(bool _hostGesundheitspruefung)
        {
            HostGesundheitspruefung = _hostGesundheitspruefung;
            Meldungen = new List<IBT_Meldung>();
        }

        /// <summary>
        /// Die Feldbeschreibung des Satzes: Feldname auf { Länge, Offset (ab 1), Erläuterung }.
        /// </summary>
        protected Dictionary<string, string[]> Dic { get; set; }

        /// <summary>
        /// Kennbuchstabe der Satzart (Spalte 1).
        /// </summary>
        public string SatzID { get; private set; }

        public bool HostGesundheitspruefung { get; private set; }

        /// <summary>
        /// Der Satz als Bytes, von <see cref="FuelleByteArray"/> geschrieben.
        /// </summary>
        public byte[] Daten { get; private set; }

        /// <summary>
        /// Meldungen des letzten <see cref="FuelleByteArray"/>, z.B. zu lange Werte.
        /// </summary>
        public List<IBT_Meldung> Meldungen { get; private set; }

        /// <summary>
        /// Setzt die Satzart und legt den leeren Satz an; <see cref="Dic"/> muss vorher gesetzt sein.
        /// </summary>
        /// <param name="_satzid">Kennbuchstabe der Satzart</param>
        /// <param name="_versatz">Anzahl Stellen, um die alle Felder nach rechts verschoben werden</param>
        protected void Initialisierung(string _satzid, int _versatz)
        {
            if (Dic == null)
            {
                throw new InvalidOperationException("Die Satzbeschreibung ist nicht gesetzt.");
            }
            SatzID = _satzid;
            m_versatz = _versatz;
            Daten = LeererSatz();
        }

        /// <summary>
        /// Schreibt alle beschriebenen Felder linksbündig, mit Leerzeichen aufgefüllt, an ihren Offset.
        /// Ein leerer Wert lässt das Feld leer; ein zu langer Wert wird auf die Feldlänge gekürzt.
        /// </summary>
        public override void FuelleByteArray()
        {
            Meldungen = new List<IBT_Meldung>();
            byte[] satz = LeererSatz();
            foreach (var feld in Dic)
            {
                int? laenge = Dic.GetBytes(feld.Key);
                int? offset = Dic.GetOffset(feld.Key);
                // Satzlaenge has no length: it only marks the end of the record.
                if (laenge == null || offset == null)
                {
                    continue;
                }
                string wert = feld.Key == "SatzID" ? SatzID : LeseWert(feld.Key);
                if (string.IsNullOrEmpty(wert))
                {
                    continue;
                }
                if (wert.Length > laenge.Value)
                {
                    if (!HostGesundheitspruefung)
                    {
                        Meldungen.Add(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.DatenUngueltig,
                            string.Format("Satzart {0}: der Wert '{1}' für {2} ist länger als {3} Stellen.", SatzID, wert, feld.Key, laenge.Value)));
                    }
                    wert = wert.Substring(0, laenge.Value);
                }
                byte[] bytes = m_hostEncoding.GetBytes(wert);
                Buffer.BlockCopy(bytes, 0, satz, offset.Value - 1 + m_versatz, bytes.Length);
            }
            Daten = satz;
        }

        private byte[] LeererSatz()
        {
            int? ende = Dic.GetOffset("Satzlaenge");
            byte[] satz = new byte[(ende ?? 1) - 1 + m_versatz];
            for (int i = 0; i < satz.Length; i++)
            {
                satz[i] = (byte)' ';
            }
            return satz;
        }

        private string LeseWert(string _feldname)
        {
            PropertyInfo eigenschaft = GetType().GetProperty(_feldname);
            if (eigenschaft == null || eigenschaft.PropertyType != typeof(string))
            {
                return null;
            }
            return eigenschaft.GetValue(this, null) as string;
        }
    }
}
