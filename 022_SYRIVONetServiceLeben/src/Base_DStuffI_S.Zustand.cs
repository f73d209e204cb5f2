using System;
using System.Collections.Generic;
using System.Net;
using SYRIVO.Service;

namespace SYRIVO.Net.Service.Leben
{
    public static partial class Base<T>
    {
        /// <summary>
        /// Zustand eines Signaturvorgangs über den IS2-Signaturserver, den ProcessSignatureCallback
        /// abarbeitet: Rückgabe-Kanal (Client-Id), ausstehende Daten des Falls, Adresse und Sitzung
        /// des Signaturservers sowie die letzte Anfrage und Antwort.
        /// </summary>
        private sealed partial class SignatureCallbackHandler<R>
        {
            /// <summary>true: auf den Dateieintrag ClientIdFo warten (Unterschrift über IS2),
            /// false: auf den Callback unter Aggregate.ClientId warten.</summary>
            internal bool SignPT;

            /// <summary>true: das unterschriebene PDF verschlüsselt an den Vermittler mailen,
            /// false: PDF in den Antrag übernehmen und elektronisch einreichen.</summary>
            internal bool SendeAnalyseMail;

            /// <summary>Id des Dateieintrags, der die abgeschlossene Unterschrift anzeigt.</summary>
            internal Guid ClientIdFo;

            /// <summary>Anzahl der Unterschriftenfelder, die unterzeichnet sein müssen.</summary>
            internal int CountOfSignatureFields;

            /// <summary>Basisadresse des Signaturservers (aus DS_Is2Server) und Pfad der REST-Schnittstelle.</summary>
            internal string baseURL;
            internal string restURL;

            /// <summary>Sitzung beim Signaturserver: Name und Wert wie im JSON geliefert (mit Anführungszeichen).</summary>
            internal KeyValuePair<string, string> session;

            /// <summary>Letzte Anfrage an den Signaturserver und deren Antwort.</summary>
            internal WebRequest Request;
            internal WebResponse resp;
            internal string response;

            /// <summary>Vorgang, zu dem die Unterschrift gehört.</summary>
            internal SignaturVorgang Aggregate;
        }

        /// <summary>
        /// Vorgang einer Unterschrift: Client-Id (Schlüssel des Ergebnisses in DataXchange) und Quelle.
        /// </summary>
        private sealed class SignaturVorgang
        {
            internal Guid ClientId;
            internal SignaturQuelle Source;
        }

        /// <summary>
        /// Herkunft der Unterschrift: Dateianfrage, Dienstkonfiguration (SMTP-Server) und die Teile
        /// der Aufruf-Adresse (Schema, Host, Pfad) für den Download-Link.
        /// </summary>
        private sealed class SignaturQuelle
        {
            internal SignaturDatei FileRequest;
            internal ServiceConfig serviceConfig;
            internal string[] rUri;
        }

        /// <summary>
        /// Datei der Unterschrift: Verzeichnis (Key), Dateiname und die noch zu speichernden Falldaten.
        /// </summary>
        private sealed class SignaturDatei
        {
            internal string Key;
            internal string fileName;
            internal SignaturAusstehend Pending;
        }

        /// <summary>
        /// Falldaten, die vor dem Warten gespeichert werden: Aufrufparameter, Geschäftsobjekt, Reiter
        /// und das Ergebnis der ersten Runde (Item1 trägt den Antrag TAA).
        /// </summary>
        private sealed class SignaturAusstehend
        {
            internal CallPara CallParams;
            internal dynamic BlData;
            internal string TabSchluessel;
            internal dynamic firstRound;
        }
    }
}
