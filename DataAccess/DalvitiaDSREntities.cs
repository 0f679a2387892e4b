/*
 * Maps each data call of the business layer onto raw SQL for SQLite: reads build their WHERE
 * clause with Filter and return deferred DbRawSqlQuery results, while writes go through Save's
 * single upsert statement and return or discard the row id. Arguments travel by position as @p0,
 * @p1 and so on, so in every method the column list or SQL placeholders must follow the argument
 * order exactly. The shared fragments UserAndExecutives and Sums are spliced into several queries;
 * the first widens one user to that user plus the executives linked to them as manager. Tables
 * such as DSR, Contact, Target and Linked_Executive have no DbSet and are reached only through
 * this SQL. The attendance report unions the header, visit and absence days per user, then counts
 * and lists that day's visits, and the manager report groups visits per executive or per customer
 * according to its last flag.
 */
using System;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Infrastructure;
using System.Linq;
using Microsoft.Data.Sqlite;

namespace DataAccess
{
    // The stored procedures of the DSR database, each a method in the form the business layer calls it,
    // running parameterised SQL on the SQLite file that ConnectionString names.
    [DbConfigurationType(typeof(Stubs.SqliteConfiguration))]
    public class DalvitiaDSREntities : DbContext
    {
        /// <summary>
        /// Read each time a context is constructed, so a change affects only contexts created
        /// afterwards.
        /// </summary>
        public static string ConnectionString = "Data Source=DalvitiaDSR.db";
        /// <summary>
        /// Column order of the DSR row for Save: DSR_Id first as the key, then the other 23 in the
        /// exact order UpdateVisit passes them.
        /// </summary>
        const string VisitColumns = "DSR_Id,Customer_Id,Customer_Name,Customer_Name_BL,Location_Id,Contact_Id,Contact_Name,Contact_Name_BL,Department,Department_BL,Mobile,Site_User_Id,Date,Objective,Time_In,Time_Out,Time_w_Merchandiser,Collection,Secondary_Sales,Sales_LPO_Received,Discount,Sales_Return,Remarks,Updated_By";
        const string UserAndExecutives = "(SELECT @p{0} UNION SELECT Executive_Id FROM Linked_Executive WHERE Manager_Id=@p{0})";
        /// <summary>
        /// The five summed amounts, aliased back to their own column names so the results bind by
        /// name.
        /// </summary>
        const string Sums = "SUM(Sales_LPO_Received) Sales_LPO_Received,SUM(Collection) Collection,SUM(Secondary_Sales) Secondary_Sales,SUM(Discount) Discount,SUM(Sales_Return) Sales_Return";

        /// <summary>
        /// A null initializer stops EF from creating or checking the database, so the schema must
        /// already exist in the file.
        /// </summary>
        static DalvitiaDSREntities() { Database.SetInitializer<DalvitiaDSREntities>(null); }
        /// <summary>
        /// Passing true makes the context own the new SqliteConnection and dispose it along with
        /// itself.
        /// </summary>
        public DalvitiaDSREntities() : base(new SqliteConnection(ConnectionString), true) { }

        public DbSet<Absent> Absents { get; set; }
        public DbSet<Site_User> Site_User { get; set; }
        public DbSet<Location> Locations { get; set; }
        public DbSet<Region> Regions { get; set; }
        public DbSet<Country> Countries { get; set; }
        public DbSet<Customer> Customers { get; set; }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Without this, EF maps each entity to a plural table name; removing the convention
            // keeps Absent on table Absent and Site_User on Site_User.
            modelBuilder.Conventions.Remove<System.Data.Entity.ModelConfiguration.Conventions.PluralizingTableNameConvention>();
        }

        /// <summary>
        /// Deferred: the SQL runs only when the result is enumerated, so callers must enumerate
        /// before disposing the context; columns bind to T's properties by name.
        /// </summary>
        DbRawSqlQuery<T> Query<T>(string sql, params object[] values) => Database.SqlQuery<T>(sql, values);

        // "(@pN IS NULL OR column=@pN)" for the N-th column of the list, so a null value filters nothing;
        // a column ending in % matches when it contains the value.
        static string Filter(string columns) => string.Join(" AND ", columns.Split(',').Select((c, i) =>
            c.EndsWith("%") ? $"(@p{i} IS NULL OR {c.TrimEnd('%')} LIKE '%'||@p{i}||'%')" : $"(@p{i} IS NULL OR {c}=@p{i})"));

        // Inserts the row, or updates the one whose id (the first column) or unique columns it repeats; an id of
        // null or 0 means new. Returns the row's id.
        int Save(string table, string columns, params object[] values)
        {
            // The key column is left out of the update list so an existing row keeps its id; the
            // i-th remaining column reads @p(i+1).
            var names = columns.Split(',').Skip(1);
            return Query<int>($"INSERT INTO {table}({columns}) VALUES(NULLIF(@p0,0){string.Concat(names.Select((c, i) => $",@p{i + 1}"))}) ON CONFLICT DO UPDATE SET {string.Join(",", names.Select(c => $"{c}=excluded.{c}"))} RETURNING {columns.Split(',')[0]}", values).Single();
        }

        /// <summary>
        /// Date is compared for equality with the whole stored value, unlike the date() day
        /// comparisons used further down.
        /// </summary>
        public DbRawSqlQuery<GetAbsent_Result> GetAbsent(int? Absent_Id, DateTime? Date, int? Site_User_Id, bool? OnLeave)
            => Query<GetAbsent_Result>("SELECT * FROM Absent WHERE " + Filter("Absent_Id,Date,Site_User_Id,OnLeave"), Absent_Id, Date, Site_User_Id, OnLeave);

        /// <summary>
        /// The id Save returns is dropped, so callers do not learn the key of a new absence.
        /// </summary>
        public void InsertUpdateAbsent(int? Absent_Id, DateTime? Date, int? Site_User_Id, bool? OnLeave)
            => Save("Absent", "Absent_Id,Date,Site_User_Id,OnLeave", Absent_Id, Date, Site_User_Id, OnLeave);

        /// <summary>
        /// Unlike Filter, IFNULL(..,0) IN (0,column) treats both null and 0 as no condition, so
        /// GetParameter(3, 0, null) returns every parameter of type 3, ordered by id.
        /// </summary>
        public DbRawSqlQuery<GetParameter_Result> GetParameter(int? Parameter_Type_Id, int? Parameter_Id, int? Parent_Id)
            => Query<GetParameter_Result>("SELECT * FROM Parameter WHERE IFNULL(@p0,0) IN (0,Parameter_Type_Id) AND IFNULL(@p1,0) IN (0,Parameter_Id) AND IFNULL(@p2,0) IN (0,Parent_Id) ORDER BY Parameter_Id", Parameter_Type_Id, Parameter_Id, Parent_Id);

        /// <summary>
        /// Location_Name needs an exact match here; only columns marked % in a Filter list match by
        /// substring.
        /// </summary>
        public DbRawSqlQuery<GetLocation_Result> GetLocation(int? Location_Id, string Location_Name, int? Region_Id)
            => Query<GetLocation_Result>("SELECT * FROM Location WHERE " + Filter("Location_Id,Location_Name,Region_Id"), Location_Id, Location_Name, Region_Id);

        public DbRawSqlQuery<GetCountry_Result> GetCountry(int? Country_Id, string Country_Name)
            => Query<GetCountry_Result>("SELECT * FROM Country WHERE " + Filter("Country_Id,Country_Name"), Country_Id, Country_Name);

        public DbRawSqlQuery<GetRegion_Result> GetRegion(int? Region_Id, string Region_Name, int? Country_Id)
            => Query<GetRegion_Result>("SELECT * FROM Region WHERE " + Filter("Region_Id,Region_Name,Country_Id"), Region_Id, Region_Name, Country_Id);

        public DbRawSqlQuery<GetRole_Result> GetRole(int? Role_Id, string Role_Name)
            => Query<GetRole_Result>("SELECT * FROM Role WHERE " + Filter("Role_Id,Role_Name"), Role_Id, Role_Name);

        /// <summary>
        /// Joins each link to the executive's Site_User row, so a link whose user row is absent
        /// yields nothing; only Executive_Id and Name come back.
        /// </summary>
        public DbRawSqlQuery<GetManagerExecutive_Result> GetManagerExecutive(int? Manager_Id, int? Executive_Id)
            => Query<GetManagerExecutive_Result>("SELECT Executive_Id, Name FROM Linked_Executive JOIN Site_User ON Site_User_Id=Executive_Id WHERE " + Filter("Manager_Id,Executive_Id"), Manager_Id, Executive_Id);

        /// <summary>
        /// The left join keeps contacts with no matching customer, their Customer_Name null; Status
        /// is qualified as n.Status because Customer has a Status column too, and the Filter list
        /// keeps the argument order, with Customer_Name before Customer_Id.
        /// </summary>
        public DbRawSqlQuery<GetContactWithCustName_Result> GetContactWithCustName(int? Contact_Id, string Contact_Name, string Contact_Name_BL, string Customer_Name, int? Customer_Id, string Department, string Department_BL, string Mobile, bool? Status)
            => Query<GetContactWithCustName_Result>("SELECT n.*, Customer_Name FROM Contact n LEFT JOIN Customer USING(Customer_Id) WHERE " + Filter("Contact_Id,Contact_Name,Contact_Name_BL,Customer_Name,Customer_Id,Department,Department_BL,Mobile,n.Status"),
                Contact_Id, Contact_Name, Contact_Name_BL, Customer_Name, Customer_Id, Department, Department_BL, Mobile, Status);

        /// <summary>
        /// Writes the saved contact's id into Cont_Id.Value, so the key of a new contact reaches
        /// the caller.
        /// </summary>
        public void InsertUpdateContact(int? Contact_Id, string Contact_Name, string Contact_Name_BL, int? Customer_Id, string Department, string Department_BL, string Mobile, bool? Status, ObjectParameter Cont_Id)
            => Cont_Id.Value = Save("Contact", "Contact_Id,Contact_Name,Contact_Name_BL,Customer_Id,Department,Department_BL,Mobile,Status", Contact_Id, Contact_Name, Contact_Name_BL, Customer_Id, Department, Department_BL, Mobile, Status);

        public DbRawSqlQuery<GetCustomer_Result> GetCustomer(int? Customer_Id, string Customer_Code, string Customer_Name, string Customer_Name_BL, int? Business_Type, int? Customer_Type, int? Customer_Group, int? Location_Id, bool? Key_Account, bool? Status, int? Sales_Channel)
            => Query<GetCustomer_Result>("SELECT * FROM Customer WHERE " + Filter("Customer_Id,Customer_Code,Customer_Name,Customer_Name_BL,Business_Type,Customer_Type,Customer_Group,Location_Id,Key_Account,Status,Sales_Channel"),
                Customer_Id, Customer_Code, Customer_Name, Customer_Name_BL, Business_Type, Customer_Type, Customer_Group, Location_Id, Key_Account, Status, Sales_Channel);

        /// <summary>
        /// CustId.Value receives the id Save returns, whether the row was inserted or updated.
        /// </summary>
        public void InsertUpdateCustomer(int? Customer_Id, string Customer_Code, string Customer_Name, string Customer_Name_BL, int? Business_Type, int? Customer_Type, int? Customer_Group, int? Location_Id, bool? Key_Account, bool? Status, int? Updated_By, int? Sales_Channel, ObjectParameter CustId)
            => CustId.Value = Save("Customer", "Customer_Id,Customer_Code,Customer_Name,Customer_Name_BL,Business_Type,Customer_Type,Customer_Group,Location_Id,Key_Account,Status,Updated_By,Sales_Channel",
                Customer_Id, Customer_Code, Customer_Name, Customer_Name_BL, Business_Type, Customer_Type, Customer_Group, Location_Id, Key_Account, Status, Updated_By, Sales_Channel);

        /// <summary>
        /// Inner joins drop customers whose location, region or country row does not match;
        /// Status=1 keeps only active customers, and a null Customer_Id lists all of them.
        /// </summary>
        public DbRawSqlQuery<GetActiveCustomerLocationRegionCountry_Result> GetActiveCustomerLocationRegionCountry(int? Customer_Id)
            => Query<GetActiveCustomerLocationRegionCountry_Result>("SELECT * FROM Customer JOIN Location USING(Location_Id) JOIN Region USING(Region_Id) JOIN Country USING(Country_Id) WHERE Status=1 AND " + Filter("Customer_Id"), Customer_Id);
        public DbRawSqlQuery<GetActiveContactCustomerLocation_Result> GetActiveContactCustomerLocation(int? Site_User_Id)
            => Query<GetActiveContactCustomerLocation_Result>("SELECT u.Site_User_Id, n.*, Customer_Name, Customer_Name_BL, Location_Id, Location_Name FROM Site_User u JOIN Customer c USING(Location_Id) JOIN Contact n USING(Customer_Id) JOIN Location USING(Location_Id) WHERE c.Status=1 AND n.Status=1 AND u.Site_User_Id IN " + string.Format(UserAndExecutives, 0), Site_User_Id);

        /// <summary>
        /// Passes a null DSR_Id, which Save inserts as a new visit row unless a unique column
        /// clashes with an existing one.
        /// </summary>
        public void InsertVisit(int? Customer_Id, string Customer_Name, string Customer_Name_BL, int? Location_Id, int? Contact_Id, string Contact_Name, string Contact_Name_BL, string Department, string Department_BL, string Mobile, int? Site_User_Id, DateTime? Date, int? Objective, TimeSpan? Time_In, TimeSpan? Time_Out, TimeSpan? Time_w_Merchandiser, decimal? Collection, decimal? Secondary_Sales, decimal? Sales_LPO_Received, decimal? Discount, decimal? Sales_Return, string Remarks, int? Updated_By)
            => UpdateVisit(null, Customer_Id, Customer_Name, Customer_Name_BL, Location_Id, Contact_Id, Contact_Name, Contact_Name_BL, Department, Department_BL, Mobile, Site_User_Id, Date, Objective, Time_In, Time_Out, Time_w_Merchandiser, Collection, Secondary_Sales, Sales_LPO_Received, Discount, Sales_Return, Remarks, Updated_By);

        /// <summary>
        /// Arguments must follow VisitColumns one to one; on update, a null argument clears the
        /// stored column.
        /// </summary>
        public void UpdateVisit(int? DSR_Id, int? Customer_Id, string Customer_Name, string Customer_Name_BL, int? Location_Id, int? Contact_Id, string Contact_Name, string Contact_Name_BL, string Department, string Department_BL, string Mobile, int? Site_User_Id, DateTime? Date, int? Objective, TimeSpan? Time_In, TimeSpan? Time_Out, TimeSpan? Time_w_Merchandiser, decimal? Collection, decimal? Secondary_Sales, decimal? Sales_LPO_Received, decimal? Discount, decimal? Sales_Return, string Remarks, int? Updated_By)
            => Save("DSR", VisitColumns, DSR_Id, Customer_Id, Customer_Name, Customer_Name_BL, Location_Id, Contact_Id, Contact_Name, Contact_Name_BL, Department, Department_BL, Mobile, Site_User_Id, Date, Objective, Time_In, Time_Out, Time_w_Merchandiser, Collection, Secondary_Sales, Sales_LPO_Received, Discount, Sales_Return, Remarks, Updated_By);

        /// <summary>
        /// Filters on 15 of the visit columns; the amounts and the _BL names cannot be filtered.
        /// </summary>
        public DbRawSqlQuery<GetDSR_Result> GetDSR(int? DSR_Id, int? Customer_Id, string Customer_Name, int? Location_Id, int? Contact_Id, string Contact_Name, string Department, string Mobile, int? Site_User_Id, DateTime? Date, int? Objective, TimeSpan? Time_In, TimeSpan? Time_Out, string Remarks, int? Updated_By)
            => Query<GetDSR_Result>("SELECT * FROM DSR WHERE " + Filter("DSR_Id,Customer_Id,Customer_Name,Location_Id,Contact_Id,Contact_Name,Department,Mobile,Site_User_Id,Date,Objective,Time_In,Time_Out,Remarks,Updated_By"),
                DSR_Id, Customer_Id, Customer_Name, Location_Id, Contact_Id, Contact_Name, Department, Mobile, Site_User_Id, Date, Objective, Time_In, Time_Out, Remarks, Updated_By);

        /// <summary>
        /// date() compares calendar days whatever the stored time part; a null Site_User_Id or Date
        /// matches nothing, since there is no IS NULL escape. The left join keeps visits without a
        /// location, and rows are ordered by Time_In.
        /// </summary>
        public DbRawSqlQuery<GetActiveDsrContactCustomerLocation_Result> GetActiveDsrContactCustomerLocation(int? Site_User_Id, DateTime? Date)
            => Query<GetActiveDsrContactCustomerLocation_Result>("SELECT * FROM DSR LEFT JOIN Location USING(Location_Id) WHERE Site_User_Id=@p0 AND date(Date)=date(@p1) ORDER BY Time_In", Site_User_Id, Date);

        /// <summary>
        /// Every column is rewritten on update, so any time passed as null is cleared.
        /// </summary>
        public void InsertUpdateDSRHeader(int? DSR_Header_Id, DateTime? Date, string Shift, TimeSpan? MorningIn, TimeSpan? MorningOut, TimeSpan? EveningIn, TimeSpan? EveningOut, string Comments, int? Site_User_Id)
            => Save("DSR_Header", "DSR_Header_Id,Date,Shift,MorningIn,MorningOut,EveningIn,EveningOut,Comments,Site_User_Id", DSR_Header_Id, Date, Shift, MorningIn, MorningOut, EveningIn, EveningOut, Comments, Site_User_Id);

        public DbRawSqlQuery<GetDSRHeader_Result> GetDSRHeader(int? DSR_Header_Id, DateTime? Date, string Shift, TimeSpan? MorningIn, TimeSpan? MorningOut, TimeSpan? EveningIn, TimeSpan? EveningOut, string Comments, int? Site_User_Id)
            => Query<GetDSRHeader_Result>("SELECT * FROM DSR_Header WHERE " + Filter("DSR_Header_Id,Date,Shift,MorningIn,MorningOut,EveningIn,EveningOut,Comments,Site_User_Id"), DSR_Header_Id, Date, Shift, MorningIn, MorningOut, EveningIn, EveningOut, Comments, Site_User_Id);

        /// <summary>
        /// Sorted by Year then Month, so a user's targets come back in calendar order.
        /// </summary>
        public DbRawSqlQuery<GetTarget_Result> GetTarget(int? Site_User_Id, int? Target_Id, int? Month, int? Year, decimal? Sales, decimal? Collection, decimal? Secondary_Sales)
            => Query<GetTarget_Result>("SELECT * FROM Target WHERE " + Filter("Site_User_Id,Target_Id,Month,Year,Sales,Collection,Secondary_Sales") + " ORDER BY Year, Month", Site_User_Id, Target_Id, Month, Year, Sales, Collection, Secondary_Sales);

        public void InsertUpdateTarget(int? Target_Id, int? Month, int? Year, decimal? Sales, decimal? Collection, decimal? Secondary_Sales, int? Site_User_Id)
            => Save("Target", "Target_Id,Month,Year,Sales,Collection,Secondary_Sales,Site_User_Id", Target_Id, Month, Year, Sales, Collection, Secondary_Sales, Site_User_Id);

        /// <summary>
        /// UserName is matched against the Email column and Password by equality; the select list
        /// leaves the Password column out.
        /// </summary>
        public DbRawSqlQuery<GetUser_Result> GetUser(int? Site_User_Id, string UserName, string Password)
            => Query<GetUser_Result>("SELECT Site_User_Id, Name, Email, Role_Id, Role_Name, Location_Id, Employee_Code, Status, Language_Id FROM Site_User LEFT JOIN Role USING(Role_Id) WHERE " + Filter("Site_User_Id,Email,Password"), Site_User_Id, UserName, Password);

        public DbRawSqlQuery<GetSiteUser_Result> GetSiteUser(int? Site_User_Id, string Name, int? Role_Id, int? Location_Id, string Email)
            => Query<GetSiteUser_Result>("SELECT * FROM Site_User WHERE " + Filter("Site_User_Id,Name,Role_Id,Location_Id,Email"), Site_User_Id, Name, Role_Id, Location_Id, Email);

        public void ChangePassword(int? Site_User_Id, string Password)
            => Database.ExecuteSqlCommand("UPDATE Site_User SET Password=@p1 WHERE Site_User_Id=@p0", Site_User_Id, Password);

        /// <summary>
        /// A null Role_Id matches nothing, since Role_Id=NULL is never true.
        /// </summary>
        public DbRawSqlQuery<GetRoleRights_Result> GetRoleRights(int? Role_Id)
            => Query<GetRoleRights_Result>("SELECT * FROM Role_Rights WHERE Role_Id=@p0", Role_Id);

        /// <summary>
        /// Left joins keep users who lack a role, location, region or country. A UserId of 0
        /// becomes null and so drops the id condition. The names marked % match by substring, so a
        /// UserName of "an" finds every name containing "an".
        /// </summary>
        public DbRawSqlQuery<GetUserRoleLocationRegionCountry_Result> GetUserRoleLocationRegionCountry(int? UserId, string UserName, string Email, bool? Status, int? RoleId, string RoleName, int? LocationId, string LocationName, int? RegionId, string RegionName, int? CountryId, string CountryName)
            => Query<GetUserRoleLocationRegionCountry_Result>("SELECT * FROM Site_User LEFT JOIN Role USING(Role_Id) LEFT JOIN Location USING(Location_Id) LEFT JOIN Region USING(Region_Id) LEFT JOIN Country USING(Country_Id) WHERE "
                + Filter("Site_User_Id,Name%,Email%,Status,Role_Id,Role_Name%,Location_Id,Location_Name%,Region_Id,Region_Name%,Country_Id,Country_Name%"),
                UserId != 0 ? UserId : null, UserName, Email, Status, RoleId, RoleName, LocationId, LocationName, RegionId, RegionName, CountryId, CountryName);

        /// <summary>
        /// Returns active users whose Role_Id is greater than the given one, so 2 gives roles 3 and
        /// above; a null Role_Id matches nothing, and a null Location_Id allows any location.
        /// </summary>
        public DbRawSqlQuery<GetReporteesForUserCreation_Result> GetReporteesForUserCreation(int? Role_Id, int? Location_Id)
            => Query<GetReporteesForUserCreation_Result>("SELECT * FROM Site_User LEFT JOIN Role USING(Role_Id) WHERE Status=1 AND Role_Id>@p0 AND (@p1 IS NULL OR Location_Id=@p1)", Role_Id, Location_Id);

        // A null Password keeps the stored one; the user's links as manager become LinkedExecutiveIds.
        public void InsertUpdateUser(int? Site_User_Id, string Name, string Password, string Email, int? Role_Id, int? Location_Id, string Employee_Code, bool? Status, string LinkedExecutiveIds, int? Language_Id)
        {
            // Saves the profile first so a new user has an id before the password and links are
            // written; Password is not among these columns, so an update leaves it untouched.
            int id = Save("Site_User", "Site_User_Id,Name,Email,Role_Id,Location_Id,Employee_Code,Status,Language_Id", Site_User_Id, Name, Email, Role_Id, Location_Id, Employee_Code, Status, Language_Id);
            if (Password != null)
                ChangePassword(id, Password);
            // Runs on every save, so the manager's links are always replaced by the given list.
            InsertUpdateLinkedExecutive(id, LinkedExecutiveIds);
        }

        /// <summary>
        /// Replaces all of a manager's links: the delete clears them, then json_each splits the
        /// comma list, so "4,7" becomes [4,7] and inserts rows (manager, 4) and (manager, 7), while
        /// an empty string gives [] and leaves none. Values fill the table's columns in order,
        /// manager first.
        /// </summary>
        public void InsertUpdateLinkedExecutive(int? Manager_Id, string Executive_Ids)
            => Database.ExecuteSqlCommand("DELETE FROM Linked_Executive WHERE Manager_Id=@p0; INSERT INTO Linked_Executive SELECT @p0, value FROM json_each('['||@p1||']')", Manager_Id, Executive_Ids);

        // One row per user and day with a header, a visit or an absence: on SpecificDate, else the DatePeriod days
        // ending today (today alone when DatePeriod is null).
        public DbRawSqlQuery<GetAttendanceAndDSR_Result> GetAttendanceAndDSR(int? DatePeriod, DateTime? SpecificDate, int? User_Id, int? Search_User_Id)
            => Query<GetAttendanceAndDSR_Result>("SELECT d.Date, u.Site_User_Id, Name, a.Absent_Id IS NOT NULL Absent, OnLeave, Shift, MorningIn, MorningOut, EveningIn, EveningOut,"
                + " (SELECT COUNT(*) FROM DSR v WHERE v.Site_User_Id=d.Site_User_Id AND date(v.Date)=d.Date) Visits,"
                + " (SELECT group_concat(Customer_Name, ', ') FROM DSR v WHERE v.Site_User_Id=d.Site_User_Id AND date(v.Date)=d.Date) Customers"
                + " FROM (SELECT Site_User_Id, date(Date) Date FROM DSR_Header UNION SELECT Site_User_Id, date(Date) FROM DSR UNION SELECT Site_User_Id, date(Date) FROM Absent) d"
                + " JOIN Site_User u ON u.Site_User_Id=d.Site_User_Id LEFT JOIN DSR_Header h ON h.Site_User_Id=d.Site_User_Id AND date(h.Date)=d.Date"
                + " LEFT JOIN Absent a ON a.Site_User_Id=d.Site_User_Id AND date(a.Date)=d.Date WHERE d.Site_User_Id IN " + string.Format(UserAndExecutives, 2)
                + " AND (@p3 IS NULL OR d.Site_User_Id=@p3) AND CASE WHEN @p1 IS NULL THEN d.Date>date('now','localtime',(-IFNULL(@p0,1))||' days') AND d.Date<=date('now','localtime') ELSE d.Date=date(@p1) END"
                + " ORDER BY d.Date, u.Site_User_Id", DatePeriod, SpecificDate, User_Id, Search_User_Id);

        /// <summary>
        /// One row per day in the month that has visits; strftime yields text such as "05", and +0
        /// turns it into 5 to compare with Month. Days without visits do not appear, and ORDER BY 1
        /// sorts by day.
        /// </summary>
        public DbRawSqlQuery<GetExecutiveReport_Result> GetExecutiveReport(int? Month, int? Year, int? Executive_Id)
            => Query<GetExecutiveReport_Result>("SELECT date(Date) Date, COUNT(*) Visits, " + Sums + " FROM DSR WHERE strftime('%m',Date)+0=@p0 AND strftime('%Y',Date)+0=@p1 AND Site_User_Id=@p2 GROUP BY date(Date) ORDER BY 1", Month, Year, Executive_Id);

        // Always one row: a month without a target still gives its actuals.
        public DbRawSqlQuery<GetExecutiveTargetsActuals_Result> GetExecutiveTargetsActuals(int? Month, int? Year, int? Executive_Id)
            => Query<GetExecutiveTargetsActuals_Result>("SELECT t.Sales, t.Collection, t.Secondary_Sales, a.* FROM (SELECT SUM(Sales_LPO_Received) Actual_Sales, SUM(Collection) Actual_Collection, SUM(Secondary_Sales) Actual_Secondary_Sales"
                + " FROM DSR WHERE strftime('%m',Date)+0=@p0 AND strftime('%Y',Date)+0=@p1 AND Site_User_Id=@p2) a LEFT JOIN Target t ON t.Month=@p0 AND t.Year=@p1 AND t.Site_User_Id=@p2", Month, Year, Executive_Id);

        // One row per executive when ReportExecutiveWise, else per customer.
        public DbRawSqlQuery<GetManagerReport_Result> GetManagerReport(DateTime? FromDate, DateTime? ToDate, int? CountryId, int? RegionId, int? LocationId, bool? KeyAccHighLow, int? ManagerId, int? SearchExecutiveId, bool? ReportExecutiveWise)
            => Query<GetManagerReport_Result>("SELECT CASE WHEN @p8 THEN v.Site_User_Id END Site_User_Id, CASE WHEN @p8 THEN u.Name END Name, CASE WHEN @p8 THEN NULL ELSE v.Customer_Id END Customer_Id,"
                + " CASE WHEN @p8 THEN NULL ELSE c.Customer_Name END Customer_Name, COUNT(*) Visits, " + Sums
                + " FROM DSR v JOIN Site_User u ON u.Site_User_Id=v.Site_User_Id JOIN Location l ON l.Location_Id=v.Location_Id JOIN Region r ON r.Region_Id=l.Region_Id LEFT JOIN Customer c ON c.Customer_Id=v.Customer_Id"
                + " WHERE v.Site_User_Id IN (SELECT Executive_Id FROM Linked_Executive WHERE Manager_Id=@p6) AND (@p7 IS NULL OR v.Site_User_Id=@p7)"
                + " AND (@p0 IS NULL OR date(v.Date)>=date(@p0)) AND (@p1 IS NULL OR date(v.Date)<=date(@p1)) AND (@p2 IS NULL OR r.Country_Id=@p2) AND (@p3 IS NULL OR r.Region_Id=@p3)"
                + " AND (@p4 IS NULL OR v.Location_Id=@p4) AND (@p5 IS NULL OR c.Key_Account=@p5) GROUP BY 1, 3 ORDER BY 2, 4",
                FromDate, ToDate, CountryId, RegionId, LocationId, KeyAccHighLow, ManagerId, SearchExecutiveId, ReportExecutiveWise);
    }
}
