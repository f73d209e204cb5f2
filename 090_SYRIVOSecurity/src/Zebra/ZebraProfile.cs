namespace SYRIVO.Security.Zebra
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Represents a Zebra Profile which contains a role collection
    /// </summary>
    [Serializable]
    public sealed class ZebraProfile
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ZebraProfile"/> class.
        /// </summary>
        public ZebraProfile()
            : this(new Dictionary<string, string>())
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ZebraProfile"/> class.
        /// </summary>
        /// <param name="role">
        /// The role to save within the zebra profile
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// If role is null
        /// </exception>
        public ZebraProfile(IDictionary<string, string> role)
        {
            if (role == null)
            {
                throw new ArgumentNullException("role");
            }

            this.Role = role;
        }

        /// <summary>
        /// Gets or sets the roles.
        /// </summary>
        /// <value>
        /// The roles.
        /// </value>
        public IDictionary<string, string> Role { get; set; }
    }
}
