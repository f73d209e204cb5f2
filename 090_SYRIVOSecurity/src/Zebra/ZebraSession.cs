namespace SYRIVO.Security.Zebra
{
    using System;

    /// <summary>
    /// Represents a zebra session
    /// </summary>
    [Serializable]
    public sealed class ZebraSession
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ZebraSession"/> class.
        /// </summary>
        public ZebraSession()
        {
        }

        /// <summary>
        /// Gets or sets the source.
        /// </summary>
        /// <value>The source.</value>
        public string Source
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the name of the server.
        /// </summary>
        /// <value>The name of the server.</value>
        public string ServerName
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the key id.
        /// </summary>
        /// <value>The key id.</value>
        public string KeyId
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the key value.
        /// </summary>
        /// <value>The key value.</value>
        public string KeyValue
        {
            get;
            set;
        }
    }
}
