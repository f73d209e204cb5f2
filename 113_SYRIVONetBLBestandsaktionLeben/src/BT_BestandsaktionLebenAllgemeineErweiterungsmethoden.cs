namespace SYRIVO.Net.BL.BestandsaktionLeben {
    using SYRIVO.Net.BL.BestandsaktionLebenBasis;
    using SYRIVO.Net.BL.BestandsaktionLebenBasis.Allgemein;
    using SYRIVO.Net.BL.Leben;
    using SYRIVO.Net.DM.Bipro.Tarifierung;
    using SYRIVO.Net.DM.Zendelio.Leben;
    using SYRIVO.Net.Global.Logging;
    using SYRIVO.Net.Global.Transformation;
    using System;
    using System.IO;
    using System.Linq;
    using System.Reflection;

    /// <summary>
    /// Extension helpers shared by bulk actions on life contracts. The static lock is shared by
    /// every caller in the process, so all template reads are serialized.
    /// </summary>
    public static class BT_BestandsaktionLebenAllgemeineErweiterungsmethoden {
        private static object synchronisationLock = new object();

        /// <summary>
        /// Die ToXMLString() Methode konvertiert eine BT_BestandsaktionLebenFehlerzeile in einen XML-String.
        /// </summary>
        /// <param name="ergebnisObjekt">BT_BestandsaktionLebenFehlerZeile.</param>
        /// <returns>Die Methode gibt ein string-Objekt zurück.</returns>
        public static string ToXMLString(this BT_BestandsaktionLebenFehlerZeile ergebnisObjekt) {
            string serialisierterXMLString = string.Empty;
            // A failed serialization yields an empty string rather than null or an exception, so
            // callers cannot tell a failure from empty output.
            if (new BT_BestandsaktionenLebenXML().TrySchreibeXMLString(ergebnisObjekt, out serialisierterXMLString)) {
                return serialisierterXMLString;
            } else {
                return string.Empty;
            }
        }

        /// <summary>
        /// Die FromXMLString() Methode konvertiert einen XML-String in eine BT_BestandsaktionLebenFehlerzeile.
        /// </summary>
        /// <param name="ergebnisObjekt">Das erweiterte Objekt.</param>
        /// <param name="xmlString">Der zu deserialisierende XML-String.</param>
        /// <returns>Die Methode gibt ein Objekt vom Typ BT_BestandsaktionLebenFehlerZeile zurück oder NULL im Fehlerfall.</returns>
        public static BT_BestandsaktionLebenFehlerZeile FromXMLString(this BT_BestandsaktionLebenFehlerZeile ergebnisObjekt, string xmlString) {
            BT_BestandsaktionLebenFehlerZeile deserialisierteBT_BestandsaktionLebenFehlerZeile = null;
            // The return value of the Try call is ignored; on failure the out value is the result,
            // and the extended instance itself is never read.
            new BT_BestandsaktionenLebenXML().TryDeserialisiereObjekt(xmlString, out deserialisierteBT_BestandsaktionLebenFehlerZeile);
            return deserialisierteBT_BestandsaktionLebenFehlerZeile;
        }

        /// <summary>
        /// Die ToXMLString() Methode konvertiert eine BT_BestandsaktionLebenErgebniszeile in einen XML-String.
        /// </summary>
        /// <param name="ergebnisObjekt">BT_BestandsaktionLebenErgebnisZeile.</param>
        /// <returns>Die Methode gibt ein string-Objekt zurück.</returns>
        public static string ToXMLString(this BT_BestandsaktionLebenErgebnisZeile ergebnisObjekt) {
            string serialisierterXMLString = string.Empty;
            if (new BT_BestandsaktionenLebenXML().TrySchreibeXMLString(ergebnisObjekt, out serialisierterXMLString)) {
                return serialisierterXMLString;
            } else {
                return string.Empty;
            }
        }

        /// <summary>
        /// Die FromXMLString() Methode konvertiert einen XML-String in eine BT_BestandsaktionLebenErgebniszeile.
        /// </summary>
        /// <param name="ergebnisObjekt">Das erweiterte Objekt.</param>
        /// <param name="xmlString">Der zu deserialisierende XML-String.</param>
        /// <returns>Die Methode gibt ein Objekt vom Typ BT_BestandsaktionLebenErgebnisZeile zurück oder NULL im Fehlerfall.</returns>
        public static BT_BestandsaktionLebenErgebnisZeile FromXMLString(this BT_BestandsaktionLebenErgebnisZeile ergebnisObjekt, string xmlString) {
            BT_BestandsaktionLebenErgebnisZeile deserialisierteBT_BestandsaktionLebenErgebnisZeile = null;
            // As with error rows, the receiver is only used to pick the overload; a failed
            // deserialization returns whatever the out parameter holds.
            new BT_BestandsaktionenLebenXML().TryDeserialisiereObjekt(xmlString, out deserialisierteBT_BestandsaktionLebenErgebnisZeile);
            return deserialisierteBT_BestandsaktionLebenErgebnisZeile;
        }

        /// <summary>
        /// Die ToBT_BestandsaktionErgebnisElement() Methode konvertiert ein BT_BestandsaktionLebenErgebnisWert-Objekt in ein BT_BestandsaktionErgebnisElement-Objekt. 
        /// </summary>
        /// <param name="ergebnisWert">BT_BestandsaktionLebenErgebnisWert-Objekt.</param>
        /// <returns>Die Methode gibt ein BT_BestandsaktionErgebnisElement-Objekt zurück.</returns>
        public static BT_BestandsaktionErgebnisElement ToBT_BestandsaktionErgebnisElement(this BT_BestandsaktionLebenErgebnisWert ergebnisWert) {
            // A null value maps to null so that the caller can skip it instead of adding an empty
            // element.
            if (ergebnisWert != null) {
                BT_BestandsaktionErgebnisElement ba = new BT_BestandsaktionErgebnisElement() {
                    Schluessel = ergebnisWert.Schluessel, 
                    StringWert = ergebnisWert.StringWert, 
                    DecimalWert = ergebnisWert.DecimalWert
                };
                return ba;
            } else {
                return null;
            }
        }

        /// <summary>
        /// Die ToBT_BestandsaktionEinzelErgebnis() Methode konvertiert ein BT_BestandsaktionLebenErgebnisZeile-Objekt in ein BT_BestandsaktionEinzelErgebnis-Objekt. 
        /// </summary>
        /// <param name="bestandsaktionLebenErgebnisZeile">BT_BestandsaktionLebenErgebnisZeile-Objekt.</param>
        /// <returns>Die Methode gibt ein BT_BestandsaktionEinzelErgebnis-Objekt zurück.</returns>
        public static BT_BestandsaktionEinzelErgebnis ToBT_BestandsaktionEinzelErgebnis(this BT_BestandsaktionLebenErgebnisZeile bestandsaktionLebenErgebnisZeile) {
            if (bestandsaktionLebenErgebnisZeile == null) {
                return null;
            }

            BT_BestandsaktionEinzelErgebnis bestandsaktionsergebnis = new BT_BestandsaktionEinzelErgebnis();
            // Einzelergebnisdaten must not be null here, or the loop throws; null entries in it
            // are dropped, so the result may hold fewer elements than the source row.
            foreach (var ergebnisWert in bestandsaktionLebenErgebnisZeile.Einzelergebnisdaten) {
                BT_BestandsaktionErgebnisElement bestandsaktionErgebnisElement = ergebnisWert.ToBT_BestandsaktionErgebnisElement();
                if (bestandsaktionErgebnisElement != null) {
                    bestandsaktionsergebnis.Einzelergebnisdaten.Add(bestandsaktionErgebnisElement);
                }
            }

            return bestandsaktionsergebnis;
        }

        /// <summary>
        /// Die GetAntragAusTemplate() Methode liest den Antrag aus dem Template eines BT_BestandsaktionLebenAktion-Objekts. 
        /// </summary>
        /// <param name="lebenAktionsObjekt">BT_BestandsaktionLebenAktion-Objekt.</param>
        /// <returns>Die Methode gibt ein BT_Antrag-Objekt zurück oder NULL, wenn kein Template vorhanden ist.</returns>
        public static BT_Antrag GetAntragAusTemplate(this BT_BestandsaktionLebenAktion lebenAktionsObjekt) {
            try {
                // Wrapper that logs under its own method name before rethrowing; the inner method
                // logs too, so one failure is logged twice.
                return GetAntragAusAktionsTemplate(lebenAktionsObjekt);
            } catch (Exception ex) {
                Log4BT.Fehler(BT_LogBereich.AlleAnderen, ex, string.Concat("Fehler", " ", MethodBase.GetCurrentMethod().Name));
                // "throw ex" resets the stack trace to this frame, so the original throw site is
                // lost from the exception.
                throw ex;
            }
        }

        /// <summary>
        /// Die GetAntragAusAktionsTemplate() Methode liest den Antrag aus dem Template eines BT_BestandsaktionLebenAktion-Objekts. 
        /// </summary>
        /// <param name="lebenAktionsObjekt">BT_BestandsaktionLebenAktion-Objekt.</param>
        /// <returns>Die Methode gibt ein BT_Antrag-Objekt zurück oder NULL, wenn kein Template vorhanden ist.</returns>
        public static BT_Antrag GetAntragAusAktionsTemplate(BT_BestandsaktionLebenAktion lebenAktionsObjekt) {
            try {
                // Held for the whole read, including the transformation and XML parsing, so
                // concurrent callers wait on each other.
                lock (synchronisationLock) {
                    BT_Antrag zipAntrag = null;
                    // The null check runs inside the lock and the try, so a null argument is
                    // logged before it propagates.
                    BT_ArgumentGuard.RequireNotNull(lebenAktionsObjekt, "lebenAktionsObjekt");
                    // A missing template gives null and is not an error; an empty byte array still
                    // goes through the transformation.
                    if (lebenAktionsObjekt.Template != null) {
                        using (MemoryStream decompressedstorage = new MemoryStream(lebenAktionsObjekt.Template)) {
                            BT_Leben zipLeben = new BT_Leben();
                            // The template bytes are passed through the Bipro transformation
                            // first; the result is read as XML into a fresh BT_Leben, and only its
                            // Antrag is kept.
                            Stream stringReader = BT_Transformator.BiproTransformieren(decompressedstorage, string.Empty);
                            zipLeben.XmlLesen(stringReader);
                            zipAntrag = zipLeben.Antrag;
                        }
                    }

                    return zipAntrag;
                }
            } catch (Exception ex) {
                Log4BT.Fehler(BT_LogBereich.AlleAnderen, ex, string.Concat("Fehler", " ", MethodBase.GetCurrentMethod().Name));
                throw ex;
            }
        }

        /// <summary>
        /// Die TryByteArrayToFile() Methode speichert einen Inhalt als Datei im angegebenen Speicherort.
        /// </summary>
        /// <param name="content">Inhalt</param>
        /// <param name="fileName">Zieldatei</param>
        /// <param name="meldung">Nachricht</param>
        /// <returns>Die Methode gibt bei Erfolg true im Fehlerfall false zurück.</returns>
        public static bool TryByteArrayToFile(this byte[] content, string fileName, out string meldung) {
            // Set before the try so the out parameter is assigned on every path; on failure it
            // receives the error text, which is also logged.
            meldung = string.Empty;
            try {
                BT_ArgumentGuard.RequireNotNull(content, "content");
                // Overwrites an existing file at that path; a bad path or missing directory ends
                // in the catch and returns false.
                System.IO.File.WriteAllBytes(fileName, content);
                return true;
            } catch (Exception ex) {
                Log4BT.Fehler(BT_LogBereich.AlleAnderen, ex, string.Concat("Fehler", " ", MethodBase.GetCurrentMethod().Name));
                meldung = ex.Message;
                return false;
            }
        }
    }
}
