using System;

namespace RepDllNet
{
    /// <summary>
    /// Datenobjekt (Variable) eines Bereichs: Id und Name, unter denen der Bereich mit Var_Text,
    /// Var_Int usw. gefüllt wird, dazu Formularfeldname und Quickinfo für die PDF-Formularfelder.
    /// </summary>
    public class btDataObjNet
    {
        private uint id;
        private string name;
        private string fldName;
        private string quickinfo;
        private int isFld;

        public btDataObjNet(uint Id, string Name)
        {
            id = Id;
            name = Name;
        }

        public uint Id
        {
            get { return id; }
            set { id = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>Name des Formularfelds im PDF</summary>
        public string FldName
        {
            get { return fldName; }
            set { fldName = value; }
        }

        public string Quickinfo
        {
            get { return quickinfo; }
            set { quickinfo = value; }
        }

        /// <summary>ungleich 0: der Bereich wird als Formularfeld ausgegeben</summary>
        public int IsFld
        {
            get { return isFld; }
            set { isFld = value; }
        }

        /// <summary>
        /// Der Name muss gleich sein; eine Id 0 passt zu jeder Id, sonst muss auch die Id gleich sein.
        /// </summary>
        public bool IsEqual(uint Id, string Name)
        {
            if (Name == null || name == null)
                return false;
            if (Id != 0 && Id != id)
                return false;
            return string.Equals(name, Name, StringComparison.Ordinal);
        }
    }
}
