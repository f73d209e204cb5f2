namespace SYRIVO.Security.Zebra
{
    using System;

    /// <summary>
    /// Represents a zebra ticket
    /// </summary>
    public class ZebraTicket
    {
        private readonly string _Issuer = string.Empty;
        private readonly string _Ticket = string.Empty;

        /// <summary>
        /// Initializes a new instance of the <see cref="ZebraTicket"/> class.
        /// </summary>
        /// <param name="ticket">The ticket.</param>
        public ZebraTicket(string ticket)
        {
            string[] parts = ticket.Split('@');

            if (parts.Length != 2)
            {
                throw new ArgumentException("Not a valid zebra ticket");
            }

            _Issuer = parts[0];
            _Ticket = parts[1];
        }

        /// <summary>
        /// Gets the issuer.
        /// </summary>
        /// <value>The issuer.</value>
        public string Issuer
        {
            get { return _Issuer; }
        }

        /// <summary>
        /// Gets the ticket.
        /// </summary>
        /// <value>The ticket.</value>
        public string Ticket
        {
            get { return _Ticket; }
        }

        /// <summary>
        /// Returns the string representation of the <see cref="ZebraTicket"/>.
        /// </summary>
        /// <returns>The string of the zebra ticket.</returns>
        public override string ToString()
        {
            return string.Format("{0}{1}{2}", _Issuer, '@', _Ticket);
        }
    }
}
