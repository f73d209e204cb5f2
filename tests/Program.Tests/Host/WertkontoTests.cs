using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web.Script.Serialization;
using Xunit;

namespace Program.Tests.Host
{
    [Collection("Host")]
    public class WertkontoTests
    {
        /// <summary>
        /// Zeitwertkonto (D's WK) im Konsolen-Host 109: Einmalzahlung und monatliche Einzahlung mit vorzeitigem Ruhestand
        /// mit 63; die Bildschirmausgabe (Prüfung der Geringfügigkeitsgrenze, 016) nennt die Einzahlung, den vorzeitigen
        /// Ruhestand und den Rückkaufswert (die monatliche bleibt laufend, Tarif K2904).
        /// </summary>
        [Fact]
        public void D_Wertkonto_rechnet_die_Einmalzahlung()
        {
            LebenRechnerTests.MitHost(a =>
            {
                var json = new JavaScriptSerializer { MaxJsonLength = int.MaxValue };
                Func<string, Dictionary<string, object>, string> rechnen = (zahlweise, einzahlung) =>
                {
                    var antwort = LebenRechnerTests.Post(json, a, new Dictionary<string, object> { { "tic", Guid.NewGuid().ToString() }, { "bt", "WK" }, { "ta", 0 }, { "j", new object[0] } });
                    antwort = Senden(json, a, antwort, new Dictionary<string, object>
                    {
                        { "Geburtsdatum *", "1985-05-15T12:00:00" }, { "Geschlecht", "Maennlich_1" }, { "Aktuelles Gehalt in Euro *", "3000" },
                        { "Prognostizierte Gehaltsentwicklung in % *", "2" }, { "Krankenkasse *", "Gesetzlich pflichtversichert" },
                        { "Finanzierungsform *", "Entgeldumwandlung" }, { zahlweise, true }
                    });
                    einzahlung["Gesetzliche Krankenversicherung *"] = "AOK Bayern#0,011#AOK Bayern - Die Gesundheitskasse";
                    einzahlung["Vorzeitiger Ruhestand"] = true;
                    antwort = Senden(json, a, antwort, einzahlung);
                    antwort = Senden(json, a, antwort, new Dictionary<string, object> { { "Vorgabe *", "Alter" } });
                    antwort = Senden(json, a, antwort, new Dictionary<string, object> { { "vorzeitiger Ruhestand im Alter von in Jahren *", "63" } });
                    var ergebnis = Senden(json, a, antwort, new Dictionary<string, object> { { "Berechnen", true } });
                    Assert.Contains("tec_CalcPressed", ((ArrayList)ergebnis["j"]).Cast<string>());
                    Assert.Contains("vorzeitiger Ruhestand im Alter von", (string)ergebnis["au"]);
                    // Der Rückkaufswert bei Beginn des vorzeitigen Ruhestands aus dem Guthabenverlauf des Rechenkerns.
                    Assert.Matches("R&#252;ckkaufswert im Alter von 63 Jahren.*?[1-9][0-9.]*,[0-9]{2} EUR", (string)ergebnis["au"]);
                    return (string)ergebnis["au"];
                };
                // Das Ende des Kontos: das Ende des Arbeitsverhältnisses (der Client schickt es mit dem ganzen Baum) nach dem
                // Geburtsdatum gesetzt; die laufende Einzahlung braucht es, die einmalige (Tarif K2904E) rechnet auch damit.
                Assert.Contains("einmalige Einzahlung", rechnen("Einmalig", new Dictionary<string, object>
                {
                    { "Einmalige Einzahlung", "5000" }, { "Ende des aktiven Arbeitsverhältnisses *", "GesetzlicherRentenbeginn" }
                }));
                Assert.Contains("monatliche Einzahlung", rechnen("Monatlich", new Dictionary<string, object>
                {
                    { "Mtl. Einzahlung *", "200" }, { "Ende des aktiven Arbeitsverhältnisses *", "GesetzlicherRentenbeginn" }
                }));
            });
        }

        /// <summary>
        /// Schickt nur die geänderten Felder des Reiters Wertkonto (WK setzt jedes geschickte Feld); die Gruppe
        /// Tarifdaten trägt KZ:1 (SetterNichtAufrufen) für D, Berechnen das Datenpaar RechneMich.
        /// </summary>
        static Dictionary<string, object> Senden(JavaScriptSerializer json, string a, Dictionary<string, object> antwort, Dictionary<string, object> werte)
        {
            Action<Dictionary<string, object>> kuerzen = null;
            kuerzen = ei =>
            {
                var kinder = new ArrayList();
                foreach (Dictionary<string, object> kind in (ArrayList)ei["K"])
                {
                    var z = (ArrayList)kind["Z"];
                    if (((ArrayList)kind["K"]).Count > 0)
                    {
                        kuerzen(kind);
                        if ((string)kind["A"] == "Tarifdaten") z.Add("KZ:1");
                        kinder.Add(kind);
                    }
                    else if (werte.ContainsKey((string)kind["A"]))
                    {
                        kind["W"] = werte[(string)kind["A"]];
                        if ((string)kind["A"] == "Berechnen") z.Add("DP:RechneMich||RechneMich");
                        kinder.Add(kind);
                    }
                }
                ei["K"] = kinder;
            };
            kuerzen(antwort);
            var dt = new Dictionary<string, object>();
            foreach (var schluessel in new[] { "__type", "K", "S", "A", "W", "Z", "_T", "L" })
                dt[schluessel] = antwort[schluessel];
            LebenRechnerTests.Bereinigen(dt);
            dt["tic"] = Guid.NewGuid().ToString();
            dt["sid"] = antwort["sid"];
            dt["bt"] = "WK";
            dt["ta"] = 1;
            dt["j"] = new object[0];
            return LebenRechnerTests.Post(json, a, dt);
        }
    }
}
