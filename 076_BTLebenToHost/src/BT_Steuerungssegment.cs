/*
 * Builds the segment whose base code is "0000": the base receives a length, 500 by default, plus
 * that code. The constructor then stores and writes three fixed values right away. Agentur and
 * Leer stay null and unwritten until the caller sets them and calls their writers. Because setters
 * only store, changing any value after its writer ran requires calling that writer again.
 */
using System.Dynamic;

using SYRIVO.Net.Global.Serialisierung;

namespace BT_LebenToHost
{
    public class BT_Steuerungssegment : BT_LebenHostdatenBasis
    {

        #region Private Felder
        private string m_agentur;
        private string m_bestandsart;
        private string m_konzerngesellschaft;
        private string m_verarbeitungsart;
        private string m_leer;
        #endregion

        #region Öffentliche Eigenschaften
        /// <summary>
        /// The spans run without gaps: 5–13, 14–15, 16–17, 18–21 and 22–500. The constructor
        /// defaults fill their spans exactly: "02" and "01" take two positions each, and "1000"
        /// takes four.
        /// </summary>
        [BT_Valid(MinWert = "5", MaxWert = "13")]
        public string Agentur
        {
            get { return m_agentur; }
            set { m_agentur = value; }
        }

        [BT_Valid(MinWert = "14", MaxWert = "15")]
        public string Bestandsart
        {
            get { return m_bestandsart; }
            set { m_bestandsart = value; }
        }

        [BT_Valid(MinWert = "16", MaxWert = "17")]
        public string Konzerngesellschaft
        {
            get { return m_konzerngesellschaft; }
            set { m_konzerngesellschaft = value; }
        }

        [BT_Valid(MinWert = "18", MaxWert = "21")]
        public string Verarbeitungsart
        {
            get { return m_verarbeitungsart; }
            set { m_verarbeitungsart = value; }
        }

        [BT_Valid(MinWert = "22", MaxWert = "500")]
        public string Leer
        {
            get { return m_leer; }
            set { m_leer = value; }
        }
        #endregion

        /// ******* Schreiben *********
        public BT_Steuerungssegment(int _lange = 500)
            : base(_lange, "0000")
        {
            // These values are assigned before the Schreibe calls because each writer reads the
            // property at call time. Assigning the fields directly has the same effect as the
            // setters, which only store.
            m_bestandsart = "02";
            m_konzerngesellschaft = "01";
            m_verarbeitungsart = "1000";
            // A fresh segment therefore already carries these three values. Agentur and Leer are
            // not written here.
            this.SchreibeBestandsart();
            this.SchreibeKonzerngesellschaft();
            this.SchreibeVerarbeitungsart();
}

        #region Öffentliche Methoden

        public void SchreibeAgentur()
        {
            this.SchreibeString(this.Agentur, "Agentur");
        }

        public void SchreibeBestandsart()
        {
            this.SchreibeString(this.Bestandsart, "Bestandsart");
        }

        public void SchreibeKonzerngesellschaft()
        {
            this.SchreibeString(this.Konzerngesellschaft, "Konzerngesellschaft");
        }

        public void SchreibeVerarbeitungsart()
        {
            this.SchreibeString(this.Verarbeitungsart, "Verarbeitungsart");
        }

        public void SchreibeLeer()
        {
            this.SchreibeString(this.Leer, "Leer");
        }
        #endregion

    }
}
