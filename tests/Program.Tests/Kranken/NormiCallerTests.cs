using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using Xunit;

namespace Program.Tests.Kranken
{
    public class NormiCallerTests
    {
        /// <summary>
        /// NormRisk-Anfrage zur Gesundheitsprüfung, aufgebaut wie BT_KrankenBasis sie bestückt: eine
        /// Person (geboren 1990) und eine versicherte Person mit Tarif, Größe, Gewicht und Diagnosen.
        /// </summary>
        private static string Anfrage(int _gewicht, string _diagnose)
        {
            string diagnosen = _diagnose == null ? string.Empty
                : "<Data N=\"diagnosen\"><Set><Object I=\"0\" Name=\"" + _diagnose + "\" /></Set></Data>";
            return "<?xml version=\"1.0\"?>"
                + "<Request xmlns=\"http://www.munichre.com/normrisk/request\" Class=\"TestMedicalCondition\" Lang=\"deutsch\">"
                + "<Proposal><Data N=\"antrag\"><Object>"
                + "<Data N=\"antragsdatum\"><Date>2024-03-05</Date></Data>"
                + "<Data N=\"personen\"><Set><Object I=\"0\"><Data N=\"name\"><Text>Muster</Text></Data>"
                + "<Data N=\"vorname\"><Text>Eva</Text></Data><Data N=\"geburtsdatum\"><Date>1990-01-15</Date></Data></Object></Set></Data>"
                + "<Data N=\"vps\"><Set><Object I=\"0\">"
                + "<Data N=\"dlgPersonObject\"><Ref><D N=\"/\" /><D N=\"antrag\" /><D N=\"personen\" I=\"0\" /></Ref></Data>"
                + "<Data N=\"tarife\"><Set><Object Name=\"TOP3\" I=\"0\"><Data N=\"tarifstatus\"><Text>ts_neu</Text></Data></Object></Set></Data>"
                + "<Data N=\"koerpergroesse\"><Number>175</Number></Data>"
                + "<Data N=\"gewicht\"><Number>" + _gewicht + "</Number></Data>"
                + diagnosen
                + "</Object></Set></Data>"
                + "</Object></Data></Proposal></Request>";
        }

        /// <summary>
        /// Startet NormiCaller.exe wie BT_BLNormRisk.Xml_Aufruf: Anfragen auf die Standardeingabe, die
        /// Antworten (durch ';' getrennt) von der Standardausgabe.
        /// </summary>
        private static string[] RufeNormiCallerAuf(string _eingabe)
        {
            var startInfo = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "NormiCaller.exe") + "\"")
            {
                UseShellExecute = false,
                CreateNoWindow = true,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                StandardOutputEncoding = Encoding.UTF8,
                WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory
            };
            using (var prozess = Process.Start(startInfo))
            {
                prozess.StandardInput.Write(_eingabe);
                prozess.StandardInput.Close();
                string ausgabe = prozess.StandardOutput.ReadToEnd();
                Assert.True(prozess.WaitForExit(20000), "NormiCaller endet nicht");
                Assert.True(prozess.ExitCode == 0, ausgabe);
                return ausgabe.Split(';');
            }
        }

        /// <summary>
        /// Das Assessment-Dokument aus dem Textfeld der Antwort, das BT_BLAntragKranken.RisikoPruefung liest.
        /// </summary>
        private static XmlDocument Assessment(string _antwort)
        {
            var antwort = new XmlDocument();
            antwort.LoadXml(_antwort);
            Assert.Equal("Result", antwort.DocumentElement.LocalName);
            Assert.Null(antwort.DocumentElement.Attributes["ErrCode"]);
            XmlElement feld = antwort.GetElementsByTagName("FieldTextDisplay").Cast<XmlElement>()
                .Single(_f => _f["Text"].InnerText.Contains("Assessment"));
            var assessment = new XmlDocument();
            assessment.LoadXml(feld["Text"].InnerText);
            return assessment;
        }

        [Fact]
        public void Risikopruefung_ergibt_sich_aus_Gewicht_und_Diagnosen_der_Anfrage()
        {
            string[] antworten = RufeNormiCallerAuf(Anfrage(70, null) + ";" + Anfrage(95, null) + ";" + Anfrage(70, "Bandscheibenvorfall"));
            Assert.Equal(3, antworten.Length);

            // 175 cm, 70 kg (BMI 22,9), 34 Jahre, keine Diagnose: Annahme ohne Zuschlag.
            XmlDocument normal = Assessment(antworten[0]);
            Assert.Equal("0", normal.SelectSingleNode("/Assessment/MaxCategory/@Weight").Value);
            Assert.Null(normal.SelectSingleNode("//ResultLoading"));

            // 95 kg (BMI 31,0): Zuschlag 25 % für den Tarif TOP3.
            XmlDocument schwer = Assessment(antworten[1]);
            Assert.Equal("20", schwer.SelectSingleNode("/Assessment/MaxCategory/@Weight").Value);
            XmlNode tarif = schwer.SelectSingleNode("//ResultSet[@Type='Product'][Addr/A[@N='tarife' and @Name='TOP3']]");
            Assert.NotNull(tarif);
            Assert.Equal("25", tarif.SelectSingleNode("Items/ResultLoading[@Type='Total']").InnerText);

            // Bandscheibenvorfall: Leistungsausschluss Wirbelsäule, kein Zuschlag.
            XmlDocument ausschluss = Assessment(antworten[2]);
            Assert.Equal("70", ausschluss.SelectSingleNode("/Assessment/MaxCategory/@Weight").Value);
            Assert.Contains("Wirbelsäule", ausschluss.SelectSingleNode("//ResultClause").InnerText);
        }
    }
}
