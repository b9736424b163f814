/*
 * Represents one contractor company with its primary contact, fax, email, two addresses and send
 * settings, and loads related rows over ODBC. BuildQueryForDatabase reads the schema version from
 * the updateversion table and passes it to BuildContactQuery. BuildContactQuery returns a SELECT
 * of companies with their primary contact, and its column names are the same for every version.
 * LoadContacts fills the Contacts list with one ConfigItem per enabled contact of this company.
 * Equals and CompareTo let records be matched and sorted, and Clone makes a shallow copy.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.Odbc;

/// <summary>
/// Record for a single contractor. Sorting through IComparable orders records by contractor name.
/// </summary>
public class ContractorRecord : IComparable
{
    /// <summary>
    /// Holds ConfigItem objects filled by LoadContacts. Each load assigns a new list, so references
    /// taken earlier keep the old contents.
    /// </summary>
    public ArrayList Contacts;
    private string contractor;
    private int contractorId;
    private string contactPerson;
    private string fax;
    private string emailAddress;
    private string accountNumber;
    private bool source;
    private Address customerAddress;
    private Address deliveryAddress;
    private string phoneNumber;
    private int whereToMail;
    private int selectedContactId;
    private bool contractorStatus;
    private int contractorQuoteStatus;
    private string comment;
    private DateTime dateSent;
    private int sendMethod;

    /// <summary>
    /// Starts with empty addresses, no selected contact, send method 0, status true and quote
    /// status -1. Phone number, account number and where-to-mail keep their default values; the
    /// string ones read back as empty through their getters.
    /// </summary>
    public ContractorRecord(int contractorId, string contractor, string contactPerson, string fax, string emailAddress)
    {
        this.contractorId = contractorId;
        this.contractor = contractor;
        this.contactPerson = contactPerson;
        this.fax = fax;
        this.emailAddress = emailAddress;
        this.customerAddress = new Address();
        this.deliveryAddress = new Address();
        this.source = false;
        this.selectedContactId = 0;
        this.comment = string.Empty;
        this.sendMethod = 0;
        this.contractorStatus = true;
        this.contractorQuoteStatus = -1;
        this.Contacts = new ArrayList();
    }

    /// <summary>
    /// Uses the same defaults as the five-argument constructor, and also sets the Source flag,
    /// which changes how Equals matches records.
    /// </summary>
    public ContractorRecord(int contractorId, string contractor, string contactPerson, string fax, string emailAddress, bool source)
    {
        this.contractorId = contractorId;
        this.contractor = contractor;
        this.contactPerson = contactPerson;
        this.fax = fax;
        this.emailAddress = emailAddress;
        this.customerAddress = new Address();
        this.deliveryAddress = new Address();
        this.source = source;
        this.selectedContactId = 0;
        this.comment = string.Empty;
        this.sendMethod = 0;
        this.contractorStatus = true;
        this.contractorQuoteStatus = -1;
        this.Contacts = new ArrayList();
    }

    /// <summary>
    /// The two Address objects are stored by reference, so later changes made through the caller's
    /// reference also show in this record.
    /// </summary>
    public ContractorRecord(int contractorId, string contractor, string contactPerson, string fax, string emailAddress, string phoneNumber, Address customerAddress, Address deliveryAddress, int whereToMail, bool source, string accountNumber)
    {
        this.contractorId = contractorId;
        this.contractor = contractor;
        this.contactPerson = contactPerson;
        this.fax = fax;
        this.emailAddress = emailAddress;
        this.customerAddress = customerAddress;
        this.deliveryAddress = deliveryAddress;
        this.source = source;
        this.phoneNumber = phoneNumber;
        this.whereToMail = whereToMail;
        this.accountNumber = accountNumber;
        this.selectedContactId = 0;
        this.comment = string.Empty;
        this.sendMethod = 0;
        this.contractorStatus = true;
        this.contractorQuoteStatus = -1;
        this.Contacts = new ArrayList();
    }

    public int Contractor_ID
    {
        get
        {
            int result = this.contractorId;
            return result;
        }

        set =>
            this.contractorId = value;
    }

    public string Contractor
    {
        get
        {
            // A null field comes back as an empty string, so this getter and the other string
            // getters never return null, even for fields that were never set.
            string result = !string.IsNullOrEmpty(this.contractor) ? this.contractor : string.Empty;

            return result;
        }

        set =>
            this.contractor = value;
    }

    public string ContactPerson
    {
        get
        {
            string result = !string.IsNullOrEmpty(this.contactPerson) ? this.contactPerson : string.Empty;

            return result;
        }

        set =>
            this.contactPerson = value;
    }

    public string EmailAddress
    {
        get
        {
            string result = !string.IsNullOrEmpty(this.emailAddress) ? this.emailAddress : string.Empty;

            return result;
        }

        set =>
            this.emailAddress = value;
    }

    public string Fax
    {
        get
        {
            string result = !string.IsNullOrEmpty(this.fax) ? this.fax : string.Empty;

            return result;
        }

        set =>
            this.fax = value;
    }

    public string AccountNumber
    {
        get
        {
            string result = !string.IsNullOrEmpty(this.accountNumber) ? this.accountNumber : string.Empty;

            return result;
        }

        set =>
            this.accountNumber = value;
    }

    public bool Source
    {
        get
        {
            bool result = this.source;
            return result;
        }

        set =>
            this.source = value;
    }

    public Address CustomerAddress
    {
        get
        {
            Address result = this.customerAddress;
            return result;
        }

        set =>
            this.customerAddress = value;
    }

    public Address DeliveryAddress
    {
        get
        {
            Address result = this.deliveryAddress;
            return result;
        }

        set =>
            this.deliveryAddress = value;
    }

    public string PhoneNumber
    {
        get
        {
            string result = !string.IsNullOrEmpty(this.phoneNumber) ? this.phoneNumber : string.Empty;

            return result;
        }

        set =>
            this.phoneNumber = value;
    }

    /// <summary>
    /// Returns the raw field, which can be null, unlike the Contractor getter.
    /// </summary>
    public override string ToString()
    {
        string result = this.contractor;
        return result;
    }

    /// <summary>
    /// When both records have Source true, they are equal if their IDs match. In every other case,
    /// including one source and one not, they are equal if their Contractor names match; null and
    /// empty names count as the same. Objects of any other exact type, subclasses included, are
    /// never equal.
    /// </summary>
    public override bool Equals(object obj)
    {
        bool sourceFlag = true;
        ContractorRecord other = null;
        bool equal;
        if (obj != null && obj.GetType() == typeof(ContractorRecord))
        {
            other = (ContractorRecord)obj;
            if (this.source == sourceFlag && other.source == sourceFlag)
            {
                int sameId;
                if (this.Contractor_ID == other.Contractor_ID)
                {
                    sameId = 1;
                }
                else
                {
                    sameId = 0;
                }
                equal = sameId != 0;
            }
            else
            {
                equal = this.Contractor == other.Contractor;
            }
        }
        else
        {
            equal = false;
        }
        bool result = equal;
        return result;
    }

    /// <summary>
    /// Orders records by contractor name with the culture-sensitive string comparison. A null
    /// argument gives 1, so this record sorts after null. An object of any other type gives 0,
    /// meaning equal.
    /// </summary>
    public virtual int CompareTo(object object2)
    {
        ContractorRecord other = null;
        int comparison = default;
        if (object2 == null)
        {
            comparison = 1;
        }
        else if (object2.GetType() == typeof(ContractorRecord))
        {
            other = object2 as ContractorRecord;
            if (other != null)
            {
                comparison = this.contractor.CompareTo(other.Contractor);
            }
        }
        int result = comparison;
        return result;
    }

    public int Where_To_mail
    {
        get
        {
            int result = this.whereToMail;
            return result;
        }

        set =>
            this.whereToMail = value;
    }

    public int SelectedContactID
    {
        get
        {
            int result = this.selectedContactId;
            return result;
        }

        set =>
            this.selectedContactId = value;
    }

    public int SendMethod
    {
        get
        {
            int result = this.sendMethod;
            return result;
        }

        set =>
            this.sendMethod = value;
    }

    public string Comment
    {
        get
        {
            string result = !string.IsNullOrEmpty(this.comment) ? this.comment : string.Empty;

            return result;
        }

        set =>
            this.comment = value;
    }

    public DateTime DateSent
    {
        get
        {
            DateTime result = this.dateSent;
            return result;
        }

        set =>
            this.dateSent = value;
    }

    public bool ContractorStatus
    {
        get
        {
            bool result = this.contractorStatus;
            return result;
        }

        set =>
            this.contractorStatus = value;
    }

    public int ContractorQuoteStatus
    {
        get
        {
            int result = this.contractorQuoteStatus;
            return result;
        }

        set =>
            this.contractorQuoteStatus = value;
    }

    /// <summary>
    /// Selects companies joined to company_companytype, their street and postal cities, and their
    /// primary contact, sorted by company name and then by contact first name. whereClause goes
    /// inside parentheses exactly as written, so it must be a valid SQL condition over these
    /// tables. Both branches return the columns in the same positions.
    /// </summary>
    public static string BuildContactQuery(int databaseVersion, string whereClause, bool activeOnly)
    {
        string activeFilter = string.Empty;
        if (activeOnly)
        {
            // Concatenating the bool gives the text " AND company.Disable=False".
            activeFilter = " AND company.Disable=" + false;
        }
        string query;
        // In version 9, state and postcode are read from the company row, and city names from
        // separate City and postcity tables. Other versions read state and postcode for both
        // addresses from the City table. They alias these to the version 9 column names, so
        // readers see the same columns either way.
        if (databaseVersion == 9)
        {
            query = "SELECT company.companyID,company.company,contact.FirstName,contact.LastName,company.Faxnumber," + " contact.Email,company.PhoneNumber,company.StreetAddress1,company.StreetAddress2,City.City," + " company.StateID,company.StreetPostCode,company.CountryID,company.PostAddress1,company.PostAddress2,postCity.postCity,company.PostStateID,company.PostPostCode,company.WhereToMail,company.AccountNo,contact.ContactID,company.Disable" + " FROM company INNER JOIN company_companytype ON company.companyID = company_companytype.CompanyID " + " LEFT JOIN City ON City.CityID = company.StreetCityID" + " LEFT JOIN postcity ON postcity.postcityID = company.postCityID " + " LEFT JOIN contact ON contact.companyID = company.companyID AND contact.IsPrimary=1" + " WHERE (" + whereClause + ")" + activeFilter + " ORDER BY company.company,contact.FirstName";
        }
        else
        {
            query = "SELECT company.companyID,company.company,contact.FirstName,contact.LastName,company.Faxnumber," + " contact.Email,company.PhoneNumber,company.StreetAddress1,company.StreetAddress2,City.CityName AS City," + " City.State AS StateID,City.PostCode AS StreetPostCode,company.CountryID,company.PostAddress1,company.PostAddress2,postCity.CityName AS postCity,postcity.State AS PostStateID,postcity.PostCode AS PostPostCode,company.WhereToMail,company.AccountNo,contact.ContactID,company.Disable" + " FROM company INNER JOIN company_companytype ON company.companyID = company_companytype.CompanyID" + " LEFT JOIN City ON City.CityID = company.StreetCityID" + " LEFT JOIN City AS PostCity ON postcity.cityID = company.postCityID" + " LEFT JOIN contact ON contact.companyID = company.companyID AND contact.IsPrimary=1" + " WHERE (" + whereClause + ")" + activeFilter + " ORDER BY company.company,contact.FirstName";
        }

        return query;
    }

    /// <summary>
    /// Reads only the first row of updateversion. It builds the query with activeOnly false, so
    /// disabled companies are included.
    /// </summary>
    public static string BuildQueryForDatabase(OdbcConnection connection, string whereClause)
    {
        string query = "";
        OdbcCommand command = new OdbcCommand("SELECT * FROM updateversion;", connection);
        OdbcDataReader reader = command.ExecuteReader();
        if (reader.Read())
        {
            query = ContractorRecord.BuildContactQuery(reader.GetInt32(reader.GetOrdinal("UpdateVersion")), whereClause, false);
        }
        else
        {
            // An empty updateversion table means no version can be chosen, so the connection is
            // rejected as not being a valid database.
            throw new VersionNotFoundException("Not a valid database!");
        }
        reader.Close();
        return query;
    }

    public void LoadContacts(OdbcConnection connection)
    {
        OdbcDataReader reader;
        ConfigItem contact;
        OdbcCommand command = null;
        reader = null;
        contact = null;
        try
        {
            // Selects contacts of this company that are not disabled and have either their own
            // email or a company fax number, sorted by full name.
            command = new OdbcCommand("SELECT ContactID,CONCAT(FirstName,' ',LastName) AS ContactName,IsPrimary,Contact.Email FROM Company INNER JOIN Contact ON Company.CompanyID=Contact.CompanyID WHERE ((Contact.Email IS NOT NULL AND Email <> '') OR (Company.FaxNumber IS NOT NULL AND Company.FaxNumber <> '')) AND Contact.Disable=0 AND Contact.CompanyID=" + this.contractorId + " ORDER BY ContactName;", connection);
            reader = command.ExecuteReader();
            // The list is replaced before reading, and any exception is ignored. A failure during
            // the read leaves only the contacts added so far. A failure before this point keeps
            // the previous list.
            this.Contacts = new ArrayList();
            while (reader.Read())
            {
                // Columns are read by position: name, contact ID, IsPrimary parsed by
                // NumberUtilities.ParseRoundedInt, and email. A null email becomes an empty string
                // through DBNull.ToString.
                contact = new ConfigItem(reader[1].ToString(), Convert.ToInt32(reader[0].ToString()), NumberUtilities.ParseRoundedInt(reader[2].ToString()), reader[3].ToString());
                this.Contacts.Add(contact);
            }
            reader.Close();
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// MemberwiseClone copies fields only, so the clone shares the Contacts list and both Address
    /// objects with the original. A change to any of these through either record shows in the
    /// other.
    /// </summary>
    public ContractorRecord Clone()
    {
        ContractorRecord result = (ContractorRecord)this.MemberwiseClone();
        return result;
    }
}
