/*
 * Adds row deletions, a single column-width setting, named object heights for groups, flags for
 * area deletion, test print and page counter, and an image path to BT_DruckInfo. The constructors
 * only forward to the base class, so the defaults come from there. The fields added here keep the
 * language defaults of 0, false or null. The lists are created by their Add methods, and their
 * getters return null until then.
 */
using System.Collections.Generic;

namespace SYRIVO.Net.DM.Druck
{
    /// <summary>
    /// Die Information der Daten die gedruckt werden sollen
    /// </summary>
    public class BT_DruckInfoErweitert : BT_DruckInfo
    {
        private List<KeyValuePair<string,int>> m_gruppenObjektHoehe;
        private List<int> m_deleteZeile;
        private int m_spaltenBreite;
        private int m_spaltenNummer;
        private bool m_bereichLoeschen;
        private bool m_testDruck;
        private bool m_ausgebenSeitenzaehler;
        private string m_pfadfuerBilder;

        public BT_DruckInfoErweitert()
        {
        }

        public BT_DruckInfoErweitert(string _variantenId)
            : base(_variantenId)
        {           
        }

        public BT_DruckInfoErweitert(string _variantenId, List<BT_DruckVarWert> _variablenListe)
            : base(_variantenId, _variablenListe)
        {            
        }

        public List<int> DeleteZeile
        {
            get { return m_deleteZeile; }
            set { m_deleteZeile = value; }
        }

        /// <summary>
        /// Works like AddDeleteSpalte. For example, (5, 3) gives [5, 5, 5]. A non-positive _wieOft
        /// still creates an empty list.
        /// </summary>
        public void AddDeleteZeile(int _delEineZeile, int _wieOft = 1)
        {
            if (m_deleteZeile == null)
            {
                m_deleteZeile = new List<int>();
            }
            for (int a = 0; a < _wieOft; a++)
            {
                m_deleteZeile.Add(_delEineZeile);
            }
        }

        public int SpaltenBreite
        {
            get { return m_spaltenBreite; }
            set { m_spaltenBreite = value; }
        }

        public int SpaltenNummer
        {
            get { return m_spaltenNummer; }
            set { m_spaltenNummer = value; }
        }

        /// <summary>
        /// Stores one column and width and sets SpaltenSetzen. Each call overwrites the previous
        /// one, unlike AddListSpaltenBreite, which keeps every pair. For example, (4, 30) and then
        /// (6, 50) leaves SpaltenNummer 6 and SpaltenBreite 50.
        /// </summary>
        public void SpaltenBreiteSetzen(int _spalte, int _breite)
        {
            SpaltenSetzen = true;
            SpaltenBreite = _breite;
            SpaltenNummer = _spalte;
        }

        public List<KeyValuePair<string, int>> GruppenObjektHoehe
        {
            get { return m_gruppenObjektHoehe; }
            set { m_gruppenObjektHoehe = value; }
        }

        /// <summary>
        /// The list is created before the name is checked. A null, empty or whitespace name is
        /// skipped silently, so such a call on a fresh object leaves an empty list rather than
        /// null. Repeated names are added again.
        /// </summary>
        public void AddGruppenObjektHoehe(string _objektName, int _objektHoehe)
        {
            if (m_gruppenObjektHoehe == null)
            {
                m_gruppenObjektHoehe = new List<KeyValuePair<string, int>>();
            }
            if (!string.IsNullOrWhiteSpace(_objektName))
            {
                m_gruppenObjektHoehe.Add(new KeyValuePair<string, int>(_objektName, _objektHoehe));
            }
        }

        /// <summary>
        /// Reads and writes the field for deleting an area, not the DeleteZeile or DeleteSpalte
        /// lists.
        /// </summary>
        public bool DeleteObj
        {
            get { return m_bereichLoeschen; }
            set { m_bereichLoeschen = value; }
        }

        public string PfadFuerBilderSetzen
        {
            get { return m_pfadfuerBilder; }
            set { m_pfadfuerBilder = value; }
        }

        public bool TestDruck
        {
            get { return m_testDruck; }
            set { m_testDruck = value; }
        }

        public bool SeitenzaehlerAusgeben
        {
            get { return m_ausgebenSeitenzaehler; }
            set { m_ausgebenSeitenzaehler = value; }
        }
    }
}
