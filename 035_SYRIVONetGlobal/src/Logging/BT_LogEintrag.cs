using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace SYRIVO.Net.Global.Logging
{
#pragma warning disable 1591
    /// <summary>
    /// Every subclass that is serialized must be listed both in an XmlInclude here and in
    /// KnownTypes, otherwise XmlSerializer or DataContractSerializer rejects it as unknown.
    /// </summary>
    [DataContract]
    [KnownType("KnownTypes")]
    [XmlInclude(typeof(BT_LogEintragWarnung))]
    [XmlInclude(typeof(BT_LogEintragFehlerCalneDex))]
    [XmlInclude(typeof(BT_LogEintragFehler))]
    [XmlInclude(typeof(BT_LogEintragFatalerFehler))]
    [XmlInclude(typeof(BT_LogEintragInfo))]
    [XmlInclude(typeof(BT_LogEintragTrace))]
    [XmlInclude(typeof(BT_LogEintragDebug))]
    [XmlInclude(typeof(BT_LogEintragService))]
    [XmlInclude(typeof(BT_LogEintragWeb))]
    [XmlInclude(typeof(BT_LogEintragOnlineBT))]
    [XmlInclude(typeof(BT_LogEintragServiceBiPRO))]
    public class BT_LogEintrag
    {
        /// <summary>
        /// Referenced by name through KnownType("KnownTypes"); it must stay static, parameterless
        /// and return Type[], and renaming it breaks DataContract serialization at runtime.
        /// </summary>
        private static Type[] KnownTypes()
        {
            return new Type[]
            {
                typeof (BT_LogEintragWarnung),
                typeof (BT_LogEintragFehler),
                typeof (BT_LogEintragFehlerCalneDex),
                typeof (BT_LogEintragInfo),
                typeof (BT_LogEintragTrace),
                typeof (BT_LogEintragDebug),
                typeof (BT_LogEintrag),
                typeof (BT_LogEintragFatalerFehler),
                typeof (BT_LogEintragService),
                typeof (BT_LogEintragWeb),
                typeof (BT_LogEintragOnlineBT),
                typeof (BT_LogEintragServiceBiPRO),
            };
        }
    }
#pragma warning restore 1591

    /// <summary>
    /// Informationsverpackung für LogEintrag, speziell als Debuginformation über den Programmfluss.
    /// </summary>
	public class BT_LogEintragDebug : BT_LogEintragInfo
    {
    }

    /// <summary>
    /// Informationsverpackung für LogEintrag, speziell für AppFehler.
    /// </summary>
    [Serializable]
    [DataContract]
	public class BT_LogEintragFehler : BT_LogEintragWarnung
    {
        private Exception m_exception;
        /// <summary>
        /// Die dem Fehler zugrunde liegende Exception.
        /// </summary>
        [XmlIgnore]
        public Exception InnerException
        {
            get { return m_exception; }
            // Setting the exception overwrites StackTrace with the full exception text, including
            // inner exceptions; assigning null keeps the previous StackTrace.
            set
            {
                m_exception = value;
                if (value != null)
                {
                    // The exception itself is not a DataMember and is ignored by XmlSerializer, so
                    // this text is the only part of it that survives serialization.
                    m_stackTrace = value.ToString();
                }
            }
        }

        /// <summary>
        /// Starts empty rather than null, so entries without exception or stack still serialize a
        /// value.
        /// </summary>
        private string m_stackTrace = String.Empty;
        /// <summary>
        /// Der zugrundeliegende StackTrace der Exception.
        /// </summary>
        [DataMember]
        public string StackTrace
        {
            get { return m_stackTrace; }
            set { m_stackTrace = value; }
        }
	}


    /// <summary>
    /// Informationsverpackung für LogEintrag, speziell als Auskunftsinformationen.
    /// </summary>
    [DataContract]
    public class BT_LogEintragInfo : BT_LogEintrag
    {
        /// <summary>
        /// Die eigentliche Meldung
        /// </summary>
        [DataMember]
        public string Meldung { get; set; }

        /// <summary>
        /// Der Name der aufrufenden Assembly
        /// </summary>
        [DataMember]
        public string CallingAssembly { get; set; }
    }


    /// <summary>
    /// Informationsverpackung für LogEintrag, speziell für AppWarnungen.
    /// </summary>
    [DataContract]
    public class BT_LogEintragWarnung : BT_LogEintragInfo
    {
    }
}
