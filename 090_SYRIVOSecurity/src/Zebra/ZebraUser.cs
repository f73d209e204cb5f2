namespace SYRIVO.Security.Zebra {
    using System;
    using System.Collections.Generic;

    /// <summary>Specialized ZebraUser.</summary>
    [Serializable]
    public sealed class ZebraUser {
        /// <summary>
        /// Only settable through the constructor; the property exposes no setter, but the list
        /// itself stays mutable.
        /// </summary>
        private IList<string> agencyNumberList;

        /// <summary>Creates a new <see cref="ZebraUser" /> instance.</summary>
        public ZebraUser()
            : this(new List<string>()) {
        }

        /// <summary>Creates a new <see cref="ZebraUser" /> instance.</summary>
        public ZebraUser(IList<string> agencyNumberList) {
            // Rejects null so AgencyNumberList is never null; the parameterless constructor passes
            // an empty list.
            if (agencyNumberList == null) {
                throw new ArgumentNullException("agencyNumberList");
            } // if

            SetAgencyNumberList(agencyNumberList);
        } // .ctor

        /// <summary>Gets or sets the user id.</summary>
        public string UserId {
            get;
            set;
        } // UserId

        /// <summary>Gets or sets the first name.</summary>
        public string FirstName {
            get;
            set;
        } // FirstName

        /// <summary>Gets or sets the last name.</summary>
        public string LastName {
            get;
            set;
        } // LastName

        /// <summary>Gets or sets the email.</summary>
        public string Email {
            get;
            set;
        } // Email

        /// <summary>Gets or sets the MAID.</summary>
        public string Maid {
            get;
            set;
        } // Maid

        /// <summary>Gets or sets the organisation level.</summary>
        public string OrganisationLevel {
            get;
            set;
        } // OrganisationLevel

        /// <summary>Gets the agency number list.</summary>
        public IList<string> AgencyNumberList {
            get {
                return this.agencyNumberList;
            }
        } // AgencyNumberList

        /// <summary>Sets the agency number list.</summary>
        private void SetAgencyNumberList(IList<string> value) {
            // Stores the caller's list itself, not a copy, so later changes to that list show up
            // in AgencyNumberList.
            this.agencyNumberList = value;
        } // SetAgencyNumberList

        /// <summary>Gets the display name.</summary>
        public string DisplayName {
            get {
                // Falls back to UserId when neither name is set, so the value is null only if
                // UserId is null too.
                if (string.IsNullOrEmpty(this.FirstName) && string.IsNullOrEmpty(this.LastName)) {
                    return this.UserId;
                } // if

                if (string.IsNullOrEmpty(this.FirstName)) {
                    return this.LastName;
                } // if

                if (string.IsNullOrEmpty(this.LastName)) {
                    return this.FirstName;
                } // if

                // Both names are present here, so the result is "Last, First"; e.g. FirstName
                // "Anna", LastName "Meier" gives "Meier, Anna".
                return string.Format("{0}, {1}", this.LastName, this.FirstName);
            }
        } // DisplayName
    } // class ZebraUser
} // namespace SYRIVO.Security.Zebra
