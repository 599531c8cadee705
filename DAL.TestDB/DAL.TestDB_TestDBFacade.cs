/*
 * Gives callers record-level access, through LINQ to SQL, to three tables: users, user groups, and
 * the link table that assigns users to groups. Each table gets the same set of operations: insert,
 * insert returning the new key, get by key, update, delete, a list of entities, that list
 * converted to the caller-side TableStructure type, and a DataSet. Each method that queries
 * through LINQ creates its own TestDB_UsrTablesDataContext and points it at LinqConnectionStr
 * first, so no context or tracked entity is shared between calls. Values pass between the caller's
 * TableStructure objects and the LINQ entities only through ConvertTableStructureToLinq and
 * ConvertLinqToTableStructure. The insert, get, update and delete methods catch exceptions and
 * report them through the ref Message parameter, while the list methods let exceptions reach the
 * caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Linq;
using System.Data.Common;
using System.Data;

namespace DAL.TestDB
{
    /// <summary>
    /// Derives from DBTable and calls LinqConnectionStr, GetDS and the two conversion helpers
    /// without qualification. It declares no fields of its own, so an instance carries only what
    /// the base constructor stores.
    /// </summary>
    public class TestDBFacade : DBTable
  {
     /// <summary>
     /// Passes both names straight to the DBTable constructor; nothing else is set up here.
     /// </summary>
     public TestDBFacade(string DatabaseServerName, string DatabaseName)
        : base(DatabaseServerName, DatabaseName)
    {
       }
       /// <summary>
       /// Returns true only when both the conversion and SubmitChanges succeed. A false from the
       /// conversion is passed on with Message as that call left it. An exception from the
       /// database, such as a key or constraint violation, is caught and its text is placed in
       /// Message.
       /// </summary>
       public bool USR_USERInsertRecord(UTILS.TestDB.USR_USERInfo.TableStructure USR_USERRow, ref string Message)
    {
        try
        {
            // The row is converted before any data context is created, so a conversion failure
            // returns early without building a context.
            USR_USER NewRecord = new USR_USER();

            if (ConvertTableStructureToLinq(USR_USERRow, NewRecord, ref Message) == false)
                return false;

            TestDB_UsrTablesDataContext TestDB = new TestDB_UsrTablesDataContext();
            // The connection string is set before the first query or submit, which is when the
            // context opens its connection.
            TestDB.Connection.ConnectionString = LinqConnectionStr;
            // InsertOnSubmit only queues the new entity; nothing reaches the database until
            // SubmitChanges on the next line.
            TestDB.USR_USERs.InsertOnSubmit(NewRecord);
            TestDB.SubmitChanges();
        }
        catch (Exception ex)
        {
            Message = ex.Message;
            return false;
        }
        return true;
    }

    //--------------------------------------------------
    public int USR_USERInsertAndReadRecord(UTILS.TestDB.USR_USERInfo.TableStructure USR_USERRow, ref string Message)
    {
        // Follows the same steps as USR_USERInsertRecord, but returns the new USER_ID, read from
        // NewRecord after SubmitChanges. That is where LINQ to SQL places keys the database
        // generates. -1 marks failure, with the reason in Message, so callers must test for it
        // before using the value as a key.
        try
        {
            USR_USER NewRecord = new USR_USER();

            if (ConvertTableStructureToLinq(USR_USERRow, NewRecord, ref Message) == false)
                return -1;

            TestDB_UsrTablesDataContext TestTestDB = new TestDB_UsrTablesDataContext();
            TestTestDB.Connection.ConnectionString = LinqConnectionStr;

            TestTestDB.USR_USERs.InsertOnSubmit(NewRecord);
            TestTestDB.SubmitChanges();
            // Reading the key is only meaningful after SubmitChanges; before the submit the entity
            // holds whatever the conversion put there.
            return NewRecord.USER_ID;
        }
        catch (Exception ex)
        {
            Message = ex.Message;
            return -1;
        }
    }


        //--------------------------------------------------
        public bool USR_USERGetRecord(ref UTILS.TestDB.USR_USERInfo.TableStructure USR_USERRow, ref string Message)
        {
            try
            {
                TestDB_UsrTablesDataContext TestDB = new TestDB_UsrTablesDataContext();
                TestDB.Connection.ConnectionString = LinqConnectionStr;
                // Only USER_ID is read from the caller's structure to find the row; its other
                // fields are overwritten by the conversion below.
                int RecordID = USR_USERRow.USER_ID;
                // Single throws when no row, or more than one row, has this USER_ID. The catch
                // turns that into false with the exception text, so a missing user can be told
                // apart from a connection failure only by reading Message.
                var USR_USERSQL = (from Something in TestDB.USR_USERs
                                   where Something.USER_ID == RecordID
                                   select Something).Single();
                // The caller's structure is filled in place. Only USER_ID needs to be set on
                // input.
                if (ConvertLinqToTableStructure(USR_USERSQL, USR_USERRow, ref Message) == false)
                    return false;
            }
            catch (Exception ex)
            {

                Message = ex.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Loads the stored row by USER_ID, copies the caller's values over it, then submits.
        /// Single throws if the id matches no row, so this method updates existing records and
        /// never inserts new ones.
        /// </summary>
        public bool USR_USERUpdateRecord(UTILS.TestDB.USR_USERInfo.TableStructure USR_USERRow, ref string Message)
        {
            try
            {

                TestDB_UsrTablesDataContext TestDB = new TestDB_UsrTablesDataContext();
                TestDB.Connection.ConnectionString = LinqConnectionStr;
                int RecordID = USR_USERRow.USER_ID;
                var USR_USERSQL = (from Something in TestDB.USR_USERs
                                   where Something.USER_ID == RecordID
                                   select Something).Single();

                // The values are copied onto the tracked entity, so the context records them as
                // pending changes to that row.
                if (ConvertTableStructureToLinq(USR_USERRow, USR_USERSQL, ref Message) == false)
                    return false;

                // Refresh with KeepCurrentValues rereads the row and takes the database values as
                // the originals, while keeping the values just copied in. The concurrency check in
                // SubmitChanges then compares against the latest stored data, and the caller's
                // values overwrite any change another writer made in between.
                TestDB.Refresh(RefreshMode.KeepCurrentValues, USR_USERSQL);
                // ContinueOnConflict makes SubmitChanges attempt every pending change and report
                // all conflicts together in a ChangeConflictException, which the catch turns into
                // false.
                TestDB.SubmitChanges(ConflictMode.ContinueOnConflict);
            }
            catch (Exception ex)
            {
                Message = ex.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Single throws when USER_ID matches no row, so deleting a missing user returns false with
        /// the exception text instead of quietly succeeding.
        /// </summary>
        public bool USR_USERDeleteRecord(int USER_ID, ref string Message)
        {
            try
            {
                TestDB_UsrTablesDataContext TestTestDB = new TestDB_UsrTablesDataContext();
                TestTestDB.Connection.ConnectionString = LinqConnectionStr;
                var USR_USERSQL = (from Something in TestTestDB.USR_USERs
                                   where Something.USER_ID == USER_ID
                                   select Something).Single();
                // DeleteOnSubmit marks the fetched entity for removal, and the DELETE is sent only
                // by SubmitChanges. This method issues no deletes for rows in other tables, such
                // as links in USR_USER_TO_USER_GROUP that name this user.
                TestTestDB.USR_USERs.DeleteOnSubmit((from Something in TestTestDB.USR_USERs
                                                     where Something.USER_ID == USER_ID
                                                     select Something).Single());

                TestTestDB.SubmitChanges();

            }
            catch (Exception ex)
            {
                Message = ex.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Keeps only rows with USER_ID above zero, so a table holding ids 0 and 7 yields a
        /// one-element list. No exception is caught here; a failed query reaches the caller.
        /// </summary>
        public List<USR_USER> USR_USERList()
        {
            TestDB_UsrTablesDataContext TestDB = new TestDB_UsrTablesDataContext();
            TestDB.Connection.ConnectionString = LinqConnectionStr;
            Table<USR_USER> USR_USERSQL = TestDB.USR_USERs;
            List<USR_USER> USR_USERList = (from Something in USR_USERSQL
                                           where Something.USER_ID > 0
                                           select Something).ToList();
            return USR_USERList;
        }

        /// <summary>
        /// Builds a new TableStructure for each entity returned by USR_USERList. If any conversion
        /// fails, the whole result is null rather than a partial list, and the conversion's Message
        /// is dropped. An empty table gives an empty list, so callers must check for null
        /// separately from empty.
        /// </summary>
        public List<UTILS.TestDB.USR_USERInfo.TableStructure> USR_USERInfoList()
        {
            string Message = "";
            List<UTILS.TestDB.USR_USERInfo.TableStructure> USR_USERInfoList = new List<UTILS.TestDB.USR_USERInfo.TableStructure>();
            List<USR_USER> USR_USERList = this.USR_USERList();
            UTILS.TestDB.USR_USERInfo.TableStructure USR_USERRow;
            foreach (USR_USER USR_USER in USR_USERList)
            {
                USR_USERRow = new UTILS.TestDB.USR_USERInfo.TableStructure();
                // Returning here discards the rows already converted.
                if (ConvertLinqToTableStructure(USR_USER, USR_USERRow, ref Message) == false)
                    return null;
                USR_USERInfoList.Add(USR_USERRow);
            }
            return USR_USERInfoList;
        }

        /// <summary>
        /// The table name itself is the command handed to GetDS, and nothing here catches what
        /// GetDS throws.
        /// </summary>
        public DataSet USR_USERGetDS()
        {
            string command = "USR_USER";
            DataSet Myds = GetDS(command);
            return Myds;
        }

        /// <summary>
        /// One row per USR_USER_TO_USER_GROUP link, joined to its user and its group. Exceptions
        /// propagate, as in the other lists.
        /// </summary>
        public List<UTILS.TestDB.USR_USERInfo.JoinedToUSR_USER_GROUP> JoinedToUSR_USER_GROUPList()
        {
            TestDB_UsrTablesDataContext TestDB = new TestDB_UsrTablesDataContext();
            TestDB.Connection.ConnectionString = LinqConnectionStr;
            // Both joins are inner joins, so a link row is left out when its USER_ID or
            // USER_GROUP_ID is null or names a user or group with no row. The int? casts are
            // required because equals needs the same type on both sides, and the link columns are
            // nullable.
            List<UTILS.TestDB.USR_USERInfo.JoinedToUSR_USER_GROUP> JoinedList = (from Something in TestDB.USR_USER_TO_USER_GROUPs
                                                                                   join User in TestDB.USR_USERs on Something.USER_ID equals (int?)User.USER_ID
                                                                                   join Group in TestDB.USR_USER_GROUPs on Something.USER_GROUP_ID equals (int?)Group.USER_GROUP_ID
                                                                                   select new UTILS.TestDB.USR_USERInfo.JoinedToUSR_USER_GROUP
                                                                                   {
                                                                                       // Identifiers and names come from the joined user
                                                                                       // and group rows, while USER_TO_USER_GROUP_ID is the
                                                                                       // link's own key. A user linked to three groups
                                                                                       // therefore appears three times with the same
                                                                                       // USER_ID.
                                                                                       USER_ID = User.USER_ID,
                                                                                       USER_NAME = User.USER_NAME,
                                                                                       EMAIL = User.EMAIL,
                                                                                       USER_TO_USER_GROUP_ID = Something.USER_TO_USER_GROUP_ID,
                                                                                       USER_GROUP_ID = Group.USER_GROUP_ID,
                                                                                       USER_GROUP = Group.USER_GROUP
                                                                                   }).ToList();
            return JoinedList;
        }


 
    //--------------------------------------------------
    public bool USR_USER_GROUPInsertRecord(UTILS.TestDB.USR_USER_GROUPInfo.TableStructure USR_USER_GROUPRow, ref string Message)
    {
        // Mirrors USR_USERInsertRecord for USR_USER_GROUP: convert first, queue the insert,
        // submit, and report any exception through Message.
        try
        {
            USR_USER_GROUP NewRecord = new USR_USER_GROUP();

            if (ConvertTableStructureToLinq(USR_USER_GROUPRow, NewRecord, ref Message) == false)
                return false;

            TestDB_UsrTablesDataContext TestDB = new TestDB_UsrTablesDataContext();
            TestDB.Connection.ConnectionString = LinqConnectionStr;
            TestDB.USR_USER_GROUPs.InsertOnSubmit(NewRecord);
            TestDB.SubmitChanges();
        }
        catch (Exception ex)
        {
            Message = ex.Message;
            return false;
        }
        return true;
    }

    //--------------------------------------------------
    public int USR_USER_GROUPInsertAndReadRecord(UTILS.TestDB.USR_USER_GROUPInfo.TableStructure USR_USER_GROUPRow, ref string Message)
    {
        // Returns the new USER_GROUP_ID read after SubmitChanges, or -1 on any failure, with the
        // reason in Message.
        try
        {
            USR_USER_GROUP NewRecord = new USR_USER_GROUP();

            if (ConvertTableStructureToLinq(USR_USER_GROUPRow, NewRecord, ref Message) == false)
                return -1;

            TestDB_UsrTablesDataContext TestTestDB = new TestDB_UsrTablesDataContext();
            TestTestDB.Connection.ConnectionString = LinqConnectionStr;

            TestTestDB.USR_USER_GROUPs.InsertOnSubmit(NewRecord);
            TestTestDB.SubmitChanges();
            return NewRecord.USER_GROUP_ID;
        }
        catch (Exception ex)
        {
            Message = ex.Message;
            return -1;
        }
    }


        //--------------------------------------------------
        public bool USR_USER_GROUPGetRecord(ref UTILS.TestDB.USR_USER_GROUPInfo.TableStructure USR_USER_GROUPRow, ref string Message)
        {
            try
            {
                TestDB_UsrTablesDataContext TestDB = new TestDB_UsrTablesDataContext();
                TestDB.Connection.ConnectionString = LinqConnectionStr;
                // The group is found by USER_GROUP_ID taken from the caller's structure. Single
                // throws on zero or several matches, and that ends in false.
                int RecordID = USR_USER_GROUPRow.USER_GROUP_ID;
                var USR_USER_GROUPSQL = (from Something in TestDB.USR_USER_GROUPs
                                         where Something.USER_GROUP_ID == RecordID
                                         select Something).Single();
                if (ConvertLinqToTableStructure(USR_USER_GROUPSQL, USR_USER_GROUPRow, ref Message) == false)
                    return false;
            }
            catch (Exception ex)
            {

                Message = ex.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Loads the group by USER_GROUP_ID and overwrites it with the caller's values. A missing
        /// id makes Single throw, so no row is inserted.
        /// </summary>
        public bool USR_USER_GROUPUpdateRecord(UTILS.TestDB.USR_USER_GROUPInfo.TableStructure USR_USER_GROUPRow, ref string Message)
        {
            try
            {

                TestDB_UsrTablesDataContext TestDB = new TestDB_UsrTablesDataContext();
                TestDB.Connection.ConnectionString = LinqConnectionStr;
                int RecordID = USR_USER_GROUPRow.USER_GROUP_ID;
                var USR_USER_GROUPSQL = (from Something in TestDB.USR_USER_GROUPs
                                         where Something.USER_GROUP_ID == RecordID
                                         select Something).Single();

                if (ConvertTableStructureToLinq(USR_USER_GROUPRow, USR_USER_GROUPSQL, ref Message) == false)
                    return false;

                // As in the user update, the stored row is reread with its values taken as the
                // originals, so the write is checked against current data and the caller's values
                // prevail.
                TestDB.Refresh(RefreshMode.KeepCurrentValues, USR_USER_GROUPSQL);
                // Conflicts are gathered across the whole submit and surface as a single
                // exception, which becomes false.
                TestDB.SubmitChanges(ConflictMode.ContinueOnConflict);
            }
            catch (Exception ex)
            {
                Message = ex.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// A USER_GROUP_ID with no row makes Single throw, and the method returns false. Link rows
        /// that reference the group are not deleted by this method.
        /// </summary>
        public bool USR_USER_GROUPDeleteRecord(int USER_GROUP_ID, ref string Message)
        {
            try
            {
                TestDB_UsrTablesDataContext TestTestDB = new TestDB_UsrTablesDataContext();
                TestTestDB.Connection.ConnectionString = LinqConnectionStr;
                var USR_USER_GROUPSQL = (from Something in TestTestDB.USR_USER_GROUPs
                                         where Something.USER_GROUP_ID == USER_GROUP_ID
                                         select Something).Single();
                TestTestDB.USR_USER_GROUPs.DeleteOnSubmit((from Something in TestTestDB.USR_USER_GROUPs
                                                           where Something.USER_GROUP_ID == USER_GROUP_ID
                                                           select Something).Single());

                TestTestDB.SubmitChanges();

            }
            catch (Exception ex)
            {
                Message = ex.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Rows with USER_GROUP_ID of zero or below are excluded, and query failures propagate to
        /// the caller.
        /// </summary>
        public List<USR_USER_GROUP> USR_USER_GROUPList()
        {
            TestDB_UsrTablesDataContext TestDB = new TestDB_UsrTablesDataContext();
            TestDB.Connection.ConnectionString = LinqConnectionStr;
            Table<USR_USER_GROUP> USR_USER_GROUPSQL = TestDB.USR_USER_GROUPs;
            List<USR_USER_GROUP> USR_USER_GROUPList = (from Something in USR_USER_GROUPSQL
                                                       where Something.USER_GROUP_ID > 0
                                                       select Something).ToList();
            return USR_USER_GROUPList;
        }

        /// <summary>
        /// Same rule as USR_USERInfoList: null if any group fails to convert, an empty list if the
        /// table has no qualifying rows.
        /// </summary>
        public List<UTILS.TestDB.USR_USER_GROUPInfo.TableStructure> USR_USER_GROUPInfoList()
        {
            string Message = "";
            List<UTILS.TestDB.USR_USER_GROUPInfo.TableStructure> USR_USER_GROUPInfoList = new List<UTILS.TestDB.USR_USER_GROUPInfo.TableStructure>();
            List<USR_USER_GROUP> USR_USER_GROUPList = this.USR_USER_GROUPList();
            UTILS.TestDB.USR_USER_GROUPInfo.TableStructure USR_USER_GROUPRow;
            foreach (USR_USER_GROUP USR_USER_GROUP in USR_USER_GROUPList)
            {
                USR_USER_GROUPRow = new UTILS.TestDB.USR_USER_GROUPInfo.TableStructure();
                if (ConvertLinqToTableStructure(USR_USER_GROUP, USR_USER_GROUPRow, ref Message) == false)
                    return null;
                USR_USER_GROUPInfoList.Add(USR_USER_GROUPRow);
            }
            return USR_USER_GROUPInfoList;
        }

        /// <summary>
        /// Passes the table name to GetDS as the command, as for the user table.
        /// </summary>
        public DataSet USR_USER_GROUPGetDS()
        {
            string command = "USR_USER_GROUP";
            DataSet Myds = GetDS(command);
            return Myds;
        }


 
    //--------------------------------------------------
    public bool USR_USER_TO_USER_GROUPInsertRecord(UTILS.TestDB.USR_USER_TO_USER_GROUPInfo.TableStructure USR_USER_TO_USER_GROUPRow, ref string Message)
    {
        // Inserts one link between a user and a group along the same convert, queue and submit
        // path as the other inserts. Nothing in this method checks that the referenced user and
        // group exist before submitting.
        try
        {
            USR_USER_TO_USER_GROUP NewRecord = new USR_USER_TO_USER_GROUP();

            if (ConvertTableStructureToLinq(USR_USER_TO_USER_GROUPRow, NewRecord, ref Message) == false)
                return false;

            TestDB_UsrTablesDataContext TestDB = new TestDB_UsrTablesDataContext();
            TestDB.Connection.ConnectionString = LinqConnectionStr;
            TestDB.USR_USER_TO_USER_GROUPs.InsertOnSubmit(NewRecord);
            TestDB.SubmitChanges();
        }
        catch (Exception ex)
        {
            Message = ex.Message;
            return false;
        }
        return true;
    }

    //--------------------------------------------------
    public int USR_USER_TO_USER_GROUPInsertAndReadRecord(UTILS.TestDB.USR_USER_TO_USER_GROUPInfo.TableStructure USR_USER_TO_USER_GROUPRow, ref string Message)
    {
        // Returns the new USER_TO_USER_GROUP_ID after SubmitChanges, or -1 when conversion or the
        // database fails. A caller holding -1 must read Message rather than store the value as a
        // link key.
        try
        {
            USR_USER_TO_USER_GROUP NewRecord = new USR_USER_TO_USER_GROUP();

            if (ConvertTableStructureToLinq(USR_USER_TO_USER_GROUPRow, NewRecord, ref Message) == false)
                return -1;

            TestDB_UsrTablesDataContext TestTestDB = new TestDB_UsrTablesDataContext();
            TestTestDB.Connection.ConnectionString = LinqConnectionStr;

            TestTestDB.USR_USER_TO_USER_GROUPs.InsertOnSubmit(NewRecord);
            TestTestDB.SubmitChanges();
            return NewRecord.USER_TO_USER_GROUP_ID;
        }
        catch (Exception ex)
        {
            Message = ex.Message;
            return -1;
        }
    }


        //--------------------------------------------------
        public bool USR_USER_TO_USER_GROUPGetRecord(ref UTILS.TestDB.USR_USER_TO_USER_GROUPInfo.TableStructure USR_USER_TO_USER_GROUPRow, ref string Message)
        {
            try
            {
                TestDB_UsrTablesDataContext TestDB = new TestDB_UsrTablesDataContext();
                TestDB.Connection.ConnectionString = LinqConnectionStr;
                // The link is found by its own key, USER_TO_USER_GROUP_ID, not by the user or
                // group it joins.
                int RecordID = USR_USER_TO_USER_GROUPRow.USER_TO_USER_GROUP_ID;
                var USR_USER_TO_USER_GROUPSQL = (from Something in TestDB.USR_USER_TO_USER_GROUPs
                                                 where Something.USER_TO_USER_GROUP_ID == RecordID
                                                 select Something).Single();
                if (ConvertLinqToTableStructure(USR_USER_TO_USER_GROUPSQL, USR_USER_TO_USER_GROUPRow, ref Message) == false)
                    return false;
            }
            catch (Exception ex)
            {

                Message = ex.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Changing the user or group a link points to goes through this method. The new values are
        /// copied onto the loaded link row, then submitted with the same refresh and conflict
        /// handling as the other updates.
        /// </summary>
        public bool USR_USER_TO_USER_GROUPUpdateRecord(UTILS.TestDB.USR_USER_TO_USER_GROUPInfo.TableStructure USR_USER_TO_USER_GROUPRow, ref string Message)
        {
            try
            {

                TestDB_UsrTablesDataContext TestDB = new TestDB_UsrTablesDataContext();
                TestDB.Connection.ConnectionString = LinqConnectionStr;
                int RecordID = USR_USER_TO_USER_GROUPRow.USER_TO_USER_GROUP_ID;
                var USR_USER_TO_USER_GROUPSQL = (from Something in TestDB.USR_USER_TO_USER_GROUPs
                                                 where Something.USER_TO_USER_GROUP_ID == RecordID
                                                 select Something).Single();

                if (ConvertTableStructureToLinq(USR_USER_TO_USER_GROUPRow, USR_USER_TO_USER_GROUPSQL, ref Message) == false)
                    return false;

                // The refresh makes the concurrency check compare against the link row as it
                // stands now, keeping the caller's values.
                TestDB.Refresh(RefreshMode.KeepCurrentValues, USR_USER_TO_USER_GROUPSQL);
                TestDB.SubmitChanges(ConflictMode.ContinueOnConflict);
            }
            catch (Exception ex)
            {
                Message = ex.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Removes only the link row and leaves the user and the group in place. A missing id ends
        /// in false through Single's exception.
        /// </summary>
        public bool USR_USER_TO_USER_GROUPDeleteRecord(int USER_TO_USER_GROUP_ID, ref string Message)
        {
            try
            {
                TestDB_UsrTablesDataContext TestTestDB = new TestDB_UsrTablesDataContext();
                TestTestDB.Connection.ConnectionString = LinqConnectionStr;
                var USR_USER_TO_USER_GROUPSQL = (from Something in TestTestDB.USR_USER_TO_USER_GROUPs
                                                 where Something.USER_TO_USER_GROUP_ID == USER_TO_USER_GROUP_ID
                                                 select Something).Single();
                TestTestDB.USR_USER_TO_USER_GROUPs.DeleteOnSubmit((from Something in TestTestDB.USR_USER_TO_USER_GROUPs
                                                                   where Something.USER_TO_USER_GROUP_ID == USER_TO_USER_GROUP_ID
                                                                   select Something).Single());

                TestTestDB.SubmitChanges();

            }
            catch (Exception ex)
            {
                Message = ex.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns links whose key is above zero. Unlike JoinedToUSR_USER_GROUPList, it keeps links
        /// whose user or group columns are null or unmatched.
        /// </summary>
        public List<USR_USER_TO_USER_GROUP> USR_USER_TO_USER_GROUPList()
        {
            TestDB_UsrTablesDataContext TestDB = new TestDB_UsrTablesDataContext();
            TestDB.Connection.ConnectionString = LinqConnectionStr;
            Table<USR_USER_TO_USER_GROUP> USR_USER_TO_USER_GROUPSQL = TestDB.USR_USER_TO_USER_GROUPs;
            List<USR_USER_TO_USER_GROUP> USR_USER_TO_USER_GROUPList = (from Something in USR_USER_TO_USER_GROUPSQL
                                                                       where Something.USER_TO_USER_GROUP_ID > 0
                                                                       select Something).ToList();
            return USR_USER_TO_USER_GROUPList;
        }

        /// <summary>
        /// Converts every link from USR_USER_TO_USER_GROUPList; any failed conversion makes the
        /// whole result null.
        /// </summary>
        public List<UTILS.TestDB.USR_USER_TO_USER_GROUPInfo.TableStructure> USR_USER_TO_USER_GROUPInfoList()
        {
            string Message = "";
            List<UTILS.TestDB.USR_USER_TO_USER_GROUPInfo.TableStructure> USR_USER_TO_USER_GROUPInfoList = new List<UTILS.TestDB.USR_USER_TO_USER_GROUPInfo.TableStructure>();
            List<USR_USER_TO_USER_GROUP> USR_USER_TO_USER_GROUPList = this.USR_USER_TO_USER_GROUPList();
            UTILS.TestDB.USR_USER_TO_USER_GROUPInfo.TableStructure USR_USER_TO_USER_GROUPRow;
            foreach (USR_USER_TO_USER_GROUP USR_USER_TO_USER_GROUP in USR_USER_TO_USER_GROUPList)
            {
                USR_USER_TO_USER_GROUPRow = new UTILS.TestDB.USR_USER_TO_USER_GROUPInfo.TableStructure();
                if (ConvertLinqToTableStructure(USR_USER_TO_USER_GROUP, USR_USER_TO_USER_GROUPRow, ref Message) == false)
                    return null;
                USR_USER_TO_USER_GROUPInfoList.Add(USR_USER_TO_USER_GROUPRow);
            }
            return USR_USER_TO_USER_GROUPInfoList;
        }

        /// <summary>
        /// The link table's name is the command passed to GetDS.
        /// </summary>
        public DataSet USR_USER_TO_USER_GROUPGetDS()
        {
            string command = "USR_USER_TO_USER_GROUP";
            DataSet Myds = GetDS(command);
            return Myds;
        }

 

    }

}
