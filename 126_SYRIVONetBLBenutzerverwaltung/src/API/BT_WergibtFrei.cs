/*
 * Stores one release contact's id, Bnummer, user name and email exactly as passed to the
 * constructor, with no checks or transformation; all four are exposed read-only through the
 * IBT_WergibtFrei members.
 */
using System;

namespace SYRIVO.Net.BL.Benutzerverwaltung.API
{
    public class BT_WergibtFrei : Contracts.IBT_WergibtFrei
    {
        private Nullable<Int32> m_Id;
        private string m_Bnummer;
        private string m_Benutzername;
        private string m_Email;
        /// <summary>
        /// Any argument may be null and is stored as given; nothing here can change the values
        /// afterwards.
        /// </summary>
        public BT_WergibtFrei(Nullable<Int32> id, string bnummer, string benutzername, string email)
        {
            m_Id = id;
            m_Bnummer = bnummer;
            m_Benutzername = benutzername;
            m_Email = email;

        }
        #region IBT_WergibtFrei-Members 
        public Nullable<Int32> Id { get { return m_Id; } }
        public String Bnummer { get { return m_Bnummer; } }
        public String Benutzername { get { return m_Benutzername; } }
        public String Email { get { return m_Email; } }
        #endregion IBT_WergibtFrei-Members
    }
}
