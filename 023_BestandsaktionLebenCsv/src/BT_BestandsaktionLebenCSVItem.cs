/*
 * Holds one key/value pair of a CSV row: the column header goes in Schluessel and the cell text in
 * Wert, both as plain read-write properties.
 */
namespace BestandsaktionLebenCsv
{
   public class BT_BestandsaktionLebenCSVItem
   {
      private string schluessel;
      public string Schluessel
      {
         get
         {
            return this.schluessel;
         }
         set
         {
            this.schluessel = value;
         }
      }

      private string wert;
      public string Wert
      {
         get
         {
            return this.wert;
         }
         set
         {
            this.wert = value;
         }
      }

   }
}
