/*
 * Collects the fields of one CSV row into typed properties, keyed by header name. Both
 * constructors end in init: one first splits a semicolon-separated line and pairs each cell with
 * the header at the same index, the other takes ready-made pairs. init allocates two-slot arrays
 * for the person fields and routes each pair by its case-insensitive header. Slot 0 takes the
 * plain and 'versorger' columns, slot 1 the 'kind' columns.
 */
namespace BestandsaktionLebenCsv
{
   using System;
   using System.Collections.Generic;

   /// <summary>
   /// CSV-Zeile für die LebenbersuAktion
   /// </summary>
   internal class BT_CsvZeile
   {
      /// <summary>
      /// Pairs cells with headers by position: headers ["Name","Vorname"] with the line "A;B" give
      /// Name[0]=A and Vorname[0]=B. Cells beyond the header count are ignored. A line with fewer
      /// cells than headers makes splitString[i] throw IndexOutOfRangeException.
      /// </summary>
      public BT_CsvZeile(string[] csvKopf, string csvZeile)
      {
         string[] splitString = csvZeile.Split(new char[] { ';' });
         List<BT_BestandsaktionLebenCSVItem> daten = new List<BT_BestandsaktionLebenCSVItem>();
         for (int i = 0; i < csvKopf.Length; i++)
         {
            daten.Add(new BT_BestandsaktionLebenCSVItem() { Schluessel = csvKopf[i], Wert = splitString[i] });
         }
         init(daten);
      }

      public BT_CsvZeile(List<BT_BestandsaktionLebenCSVItem> daten)
      {
         init(daten);
      }

      private void init(List<BT_BestandsaktionLebenCSVItem> daten)
      {
         // Every array has two slots: 0 for the main person and 1 for the child. Any slot that no
         // case below writes stays null.
         this.Titel = new string[2];
         this.Endalter = new string[2];
         this.Anrede = new string[2];
         this.Name = new string[2];
         this.Vorname = new string[2];
         this.Strasse = new string[2];
         this.Hausnummer = new string[2];
         this.Postleitzahl = new string[2];
         this.Ort = new string[2];
         this.Telefonnummer = new string[2];
         this.Email = new string[2];
         this.Geburtsdatum = new string[2];
         this.Geschlecht = new string[2];
         this.Beruf = new string[2];
         this.BereitsKunde = new string[2];
         this.Steuernummer = new string[2];

         foreach (var item in daten)
         {
            // Lower-casing the key makes header matching case-insensitive, and the value is
            // trimmed. A null Schluessel or Wert throws NullReferenceException. Keys that match no
            // case are ignored.
            string schluessel = item.Schluessel.ToLowerInvariant();
            string wert = item.Wert.Trim();

            switch (schluessel)
            {
               case "kundennummer":
                  this.Kundennummer = wert;
                  break;
               // A plain column and its 'versorger' counterpart write the same slot, so if a row
               // carries both, the later pair in the list wins.
               case "titel":
                  this.Titel[0] = wert;
                  break;
               case "titel versorger":
                  this.Titel[0] = wert;
                  break;
               case "name":
                  this.Name[0] = wert;
                  break;
               case "name versorger":
                  this.Name[0] = wert;
                  break;
               case "vorname":
                  this.Vorname[0] = wert;
                  break;
               case "vorname versorger":
                  this.Vorname[0] = wert;
                  break;
               case "straße":
                  this.Strasse[0] = wert;
                  break;
               case "straße versorger":
                  this.Strasse[0] = wert;
                  break;
               case "hausnummer":
                  this.Hausnummer[0] = wert;
                  break;
               case "hausnummer versorger":
                  this.Hausnummer[0] = wert;
                  break;
               case "postleitzahl":
                  // Postal codes shorter than five characters are left-padded with zeros, e.g.
                  // "1067" becomes "01067". Longer values are kept as they are.
                  this.Postleitzahl[0] = wert.Length < 5 ? wert.PadLeft(5, '0') : wert;
                  break;
               case "postleitzahl versorger":
                  this.Postleitzahl[0] = wert.Length < 5 ? wert.PadLeft(5, '0') : wert;
                  break;
               case "postleitzahl versroger":                                    
                  this.Postleitzahl[0] = wert.Length < 5 ? wert.PadLeft(5, '0') : wert;
                  break;
               case "ort":
                  this.Ort[0] = wert;
                  break;
               case "ort versorger":
                  this.Ort[0] = wert;
                  break;
               case "telefonnummer":
                  this.Telefonnummer[0] = wert;
                  break;
               // Both header spellings listed here share one branch and set the same slot.
               case "telefonnummer versorger":
               case "telefonnummer versroger":
                  this.Telefonnummer[0] = wert;
                  break;
               case "emailadresse":
                  this.Email[0] = wert;
                  break;
               case "emailadresse versorger":
                  this.Email[0] = wert;
                  break;
               case "geburtsdatum":
                  this.Geburtsdatum[0] = wert;
                  break;
               case "geburtsdatum versorger":
                  this.Geburtsdatum[0] = wert;
                  break;
               case "geschlecht":
                  // Keeps only the first character, e.g. "männlich" becomes "m", which fits keys
                  // such as Geschlechtm in Tools. Because the value is already trimmed, an empty
                  // or blank value ends up empty.
                  this.Geschlecht[0] = !String.IsNullOrWhiteSpace(wert) && wert.Length > 1 ? wert.Remove(1) : wert;
                  break;
               case "geschlecht versorger":
                  this.Geschlecht[0] = !String.IsNullOrWhiteSpace(wert) && wert.Length > 1 ? wert.Remove(1) : wert;
                  break;
               case "beruf":
                  this.Beruf[0] = wert;
                  break;
               case "beruf versorger":
                  this.Beruf[0] = wert;
                  break;
               case "endalter":
                  this.Endalter[0] = wert;
                  break;
               case "vorgabewert":
                  this.Vorgabewert = wert;
                  break;
               // The 'kind' columns fill slot 1 of the shared arrays.
               case "geburtsdatum kind":
                  this.Geburtsdatum[1] = wert;
                  break;
               case "beruf kind":
                  this.Beruf[1] = wert;
                  break;
               case "name kind":
                  this.Name[1] = wert;
                  break;
               case "vorname kind":
                  this.Vorname[1] = wert;
                  break;
               case "endalter kind":
                  this.Endalter[1] = wert;
                  break;
            }
         }
      }

      /// <summary>
      /// Of the scalar properties, init sets only Kundennummer and Vorgabewert. The others stay
      /// null until assigned through their setters.
      /// </summary>
      public string Kundennummer { get; set; }
      public string[] Titel { get; set; }
      public string[] Endalter { get; set; }
      public string[] Anrede { get; set; }
      public string[] Name { get; set; }
      public string[] Vorname { get; set; }
      public string[] Strasse { get; set; }
      public string[] Hausnummer { get; set; }
      public string[] Postleitzahl { get; set; }
      public string[] Ort { get; set; }
      public string[] Telefonnummer { get; set; }
      public string[] Email { get; set; }
      public string[] Geburtsdatum { get; set; }
      public string[] Geschlecht { get; set; }
      public string[] Beruf { get; set; }
      public string[] BereitsKunde { get; set; }
      public string[] Steuernummer { get; set; }
      public string EvradorBestandsaktion { get; set; }
      public string EinwilligungSteuerlicheDatenuebermittlung { get; set; }
      public string Aktionsnummer { get; set; }
      public string FachlicheAktionsnummer { get; set; }
      public string Testlauf { get; set; }
      public string KundensatzID { get; set; }
      public string Vorgabewert { get; set; }
      public string AusgangsVorvertragVersicherungsscheinnummer          { get; set; }
      public string AusgangsVorvertragBetreuungsstelle                   { get; set; }

   }
}
