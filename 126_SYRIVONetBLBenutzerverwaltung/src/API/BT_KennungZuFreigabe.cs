/*
 * Holds one approval link of a login: the nullable ids of the login and the approver, plus the
 * approver's answer, built from database rows by the conversion extension methods.
 */
namespace SYRIVO.Net.BL.Benutzerverwaltung.API
{
    using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;

    public class BT_KennungZuFreigabe : IBT_KennungZuFreigabe
    {
        private int? m_FK_Kennung;

        private int? m_FK_WergibtFrei;

        private string m_Antwort;

        public BT_KennungZuFreigabe(int? _kennung, int? _wergibtfrei, string _antwort)
        {
            this.m_FK_Kennung = _kennung;
            this.m_FK_WergibtFrei = _wergibtfrei;
            this.m_Antwort = _antwort;
        }

        public int? FK_Kennung
        {
            get
            {
                return this.m_FK_Kennung;
            }
        }

        public int? FK_WergibtFrei
        {
            get
            {
                return this.m_FK_WergibtFrei;
            }
        }

        public string Antwort
        {
            get
            {
                 return this.m_Antwort;
            }

            // Only the answer can change after construction; both ids keep the values given to the
            // constructor.
            set
            {
                this.m_Antwort = value;
            }
        }
    }
}
