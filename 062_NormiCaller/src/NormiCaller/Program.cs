using Normrisk;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;

namespace NormiCaller
{
    class Program
    {
        static int Main(string[] args)
        {
            try
            {
                string s = Console.In.ReadToEnd();
                // Empty input ends with exit code 1 instead of an empty answer.
                if (s.Length==0)
                    throw new Exception("Eingabe leer für Normrisk Aufruf !");
                s = EncodingNachbessern(s);
                // Every semicolon splits the input, so a request must not contain one in its text.
                var liste = GetAnfragenListe(s);
                // One library session, started from the argument file, serves all requests of this
                // run.
                var normiIF = new Normrisk.NormriskIF("normrun.arg");
                int ii = 1;
                //Er anfänglich Dispose mit 
                //using(var normiIF = new Normrisk.NormriskIF("normrun.arg")) { }
                //versucht wurde,
                //stürzt der Dispose-Aufruf selbst ab. (Exit 1) 
                //Obwohl normiIF.Dispose() einwandfrei aufrufbar war.
                //Die Ursache verstehe ich nicht !
                foreach (var item in liste)
                {
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(item);

                    var res = normiIF.Request(doc);

                    Console.OutputEncoding = new UTF8Encoding(false);    //Dies muss hier gesetzt werden, sonst fehlt beim Einlesen der Standardausgabe im InfoPlus Shell Aufruf die Zeichenkodierung.
                    // The separator goes only between answers, so three requests give "a;b;c" with
                    // no trailing semicolon.
                    Console.Out.Write(res.InnerXml + (ii < liste.Count() ? ";" : string.Empty));
                    ii++;
                }
                return 0;
            }
            catch (Exception e)
            {
                // The error goes to standard output like the answers do, so callers must check the
                // exit code to tell them apart.
                Console.Out.Write(e.ToString());
                return 1;
            }
        }

        /// <summary>
        /// Each of the four wrong characters is replaced by its umlaut or ß. The loop repeats until
        /// none is left, and text without them comes back unchanged.
        /// </summary>
        private static string EncodingNachbessern(string _s)
        {
            //Aus dem ANSI Envconding schreibt InfoPlus diese 4 Fehlzeichen reinQuellendes
            //Dieses Ansi-Encoding (aus der btrieveDatei) ist zuvor schon falsch ( 4bh für Ä statt aC6h) und
            //somit für C# nicht lesbar. Aber das ist nicht Bestandteil dieser Aufgabe, das wird in der .Net Komponente behandelt.
            while (_s.Contains("õ"))
                _s = _s.Replace("õ", "ä");
            while (_s.Contains("³"))
                _s = _s.Replace("³", "ü");
            while (_s.Contains("÷"))
                _s = _s.Replace("÷", "ö");
            while (_s.Contains("▀"))
                _s = _s.Replace("▀", "ß");

            return _s;
        }
        private static IEnumerable<string> GetAnfragenListe(string _s)
        {
            if (string.IsNullOrEmpty(_s))
            {
                return new List<string>();
            }
            _s = _s.Trim();
            return _s.Split(';').ToList();
        }
    }
}
