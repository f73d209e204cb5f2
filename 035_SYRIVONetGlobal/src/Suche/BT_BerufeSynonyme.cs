/*
 * Fills a synonym list at construction that maps upper-case job-title abbreviations to their
 * written-out forms for search.
 */
namespace SYRIVO.Net.Global.Suche
{
    class BT_BerufeSynonyme : BT_Synonyme
    {
        /// <summary>
        /// Füllt die Synonymliste für Berufe
        /// Nach Erweiterungen bitte auch in FinanzplanLogik.ProdVergleiche.Logik.Suchlogik.berufsSuche(...) anpassen!
        /// </summary>
        public BT_BerufeSynonyme() : base()
        {
            // Entries are added after the base constructor has run. Keys are distinct, but one
            // expansion may belong to several keys: IKM and IKFM both give Industriekaufmann.
            synonymCollection.Value.Add("DIPL.ING", "Diplom-Ingenieur");
            synonymCollection.Value.Add("KFM", "Kaufmann");
            synonymCollection.Value.Add("BKM", "Bankkaufmann");
            synonymCollection.Value.Add("IKM", "Industriekaufmann");
            synonymCollection.Value.Add("IKFM", "Industriekaufmann");
            synonymCollection.Value.Add("KFZ", "Kraftfahrzeug");
            synonymCollection.Value.Add("KFB", "Kaufmann/Kauffrau für Bürokommunikation");
            // Besides the compound key DIPL.ING, its parts DIPL and ING are listed on their own.
            synonymCollection.Value.Add("DIPL", "Diplom");
            synonymCollection.Value.Add("ING", "Ingenieur");
            synonymCollection.Value.Add("INF", "Informatiker");
            synonymCollection.Value.Add("MATH", "Mathematiker");
            synonymCollection.Value.Add("SPK", "Sparkasse");
            synonymCollection.Value.Add("ARTZ", "Arzt");
            synonymCollection.Value.Add("LEHRAMTSSTUDENT", "Student/in Lehramt");
        }
    }
}
