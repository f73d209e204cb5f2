/*
 * Defines the data contract types that carry a calculation call's results back to the caller:
 * outputs, errors and hints, corrections, follow-up GUI actions with parameters, and print data.
 * calcReturn builds its own lists for Corrs and nxtCorrs. Every other list property keeps the list
 * it is given.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
using SYRIVO.Service;

namespace SYRIVO.Net.Service.Leben
{
    #region call help data stuff

    /// <summary>
    /// Holds a reflected constructor so that a type can later be instantiated through reflection.
    /// </summary>
    internal class calcMethods
    {
        internal System.Reflection.ConstructorInfo Constructor
        {
            get;
            set;
        }
    }

    /// <summary>
    /// The action itself is nullable, so an entry can carry parameters without naming an action.
    /// </summary>
    [DataContract]
    public class GUI_Action_with_Para
    {
        [DataMember]
        public GUI_Action? ToDo { get; set; }

        [DataMember]
        public List<string> Paras { get; set; }
    }

    [DataContract]
    public class calcReturn
    {
        /// <summary>
        /// Backing fields for Corrs and nxtCorrs, so the setters can replace the incoming list with
        /// their own.
        /// </summary>
        private List<BT_ErfassungsfeldInfo> Corrs_;
        private List<BT_ErfassungsfeldInfo> nxtCorrs_;

        [DataMember]
        public List<BT_AusgabeObjekt> Ausgabe
        {
            get;
            set;
        }

        [DataMember]
        public List<BT_ErfassungsfeldInfo> ErrsAndHints
        {
            get;
            set;
        }

        [DataMember]
        public List<BT_ErfassungsfeldInfo> Corrs
        {
            get
            {
                return Corrs_;
            }
            set
            {
                // A null assignment is kept as null rather than turned into an empty list.
                if (value == null)
                {
                    Corrs_ = null;
                    return;
                }
                // A fresh list is built, so later Add or Remove calls on the caller's list do not
                // change Corrs. Each element goes through helper.clone, so passing three items
                // stores three clone results.
                Corrs_ = new List<BT_ErfassungsfeldInfo>();
                foreach (var efi in value)
                {
                    Corrs_.Add(helper.clone(efi));
                }
            }
        }
        [DataMember]
        public List<BT_ErfassungsfeldInfo> nxtCorrs
        {
            get
            {
                return nxtCorrs_;
            }
            // Same rules as Corrs: null stays null, otherwise a new list holding helper.clone of
            // each element.
            set
            {
                if (value == null)
                {
                    nxtCorrs_ = null;
                    return;
                }
                nxtCorrs_ = new List<BT_ErfassungsfeldInfo>();
                foreach (var efi in value)
                {
                    nxtCorrs_.Add(helper.clone(efi));
                }
            }
        }

        /// <summary>
        /// Unlike Corrs and nxtCorrs, this auto-property keeps the list reference it is given.
        /// </summary>
        [DataMember]
        public List<BT_AusgabeObjekt> nxtAusgabe
        {
            get;
            set;
        }

        [DataMember]
        public List<GUI_Action_with_Para> Actions
        {
            get;
            set;
        }

        [DataMember]
        public printReturn print_dt
        {
            get;
            set;
        }
    }
    #endregion call help data stuff
}
