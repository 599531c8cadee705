using System.Collections.Generic;
using System.Linq;

using DAL.TestDB;

namespace SOLTEDOR.BusinessLogic
{
    /// <summary>
    /// An integration layer providing business logic, which calls the Data Access Layer.
    /// </summary>
    public class BusinessLogicFacade
    {
        /// <summary>
        /// These two names are the only state this class keeps. They are fixed when the object is
        /// built, so one instance always targets the same server and database. To reach a different
        /// database, create another instance.
        /// </summary>
        string _DatabaseServerName;
        string _DatabaseName;


        /// <summary>
        /// Neither name is checked here, so a null or empty value only affects behaviour once the
        /// first data call builds its facade.
        /// </summary>
        public BusinessLogicFacade(string DatabaseServerName, string DatabaseName)
        {
            // The values are stored exactly as given, with no trimming or case change. Any
            // formatting the data layer needs must already be done by the caller.
            _DatabaseServerName = DatabaseServerName;
            _DatabaseName = DatabaseName;
        }

        /// <summary>
        /// Inserts a record in the USR_USER table. 
        /// </summary>
        /// <param name="USR_USERRow">The record to be inserted in the database.</param>
        /// <param name="Message">A message about the execution.</param>
        /// <returns>A boolean indicating success or failure.</returns>
        public bool USR_USERInsertRecord(UTILS.TestDB.USR_USERInfo.TableStructure USR_USERRow, ref string Message)
        {
            // A new data-access facade is built on every call from the two stored names, so no
            // connection or context state is shared between calls. Two calls made in sequence do
            // not share a transaction; any rollback across them has to happen below this layer.
            TestDBFacade AccessLayer =
                new TestDBFacade(_DatabaseServerName, _DatabaseName);
            // Message is passed by reference straight through. Whatever the data layer writes into
            // it reaches the caller unchanged, and this layer adds no text of its own on success
            // or failure.
            return AccessLayer.USR_USERInsertRecord(USR_USERRow, ref Message);
        }

        /// <summary>
        /// Inserts a record in the USR_USER table and returns the identity value of the new record. 
        /// </summary>
        /// <param name="USR_USERRow">The record to be inserted in the database.</param>
        /// <param name="Message">A message about the execution.</param>
        /// <returns>The USER_ID of the new record.</returns>
        public int USR_USERInsertAndReadRecord(UTILS.TestDB.USR_USERInfo.TableStructure USR_USERRow, ref string Message)
        {
            // Each insert variant opens its own access facade, so an insert followed by a read of
            // the same row does not share a session at this layer.
            TestDBFacade AccessLayer =
                new TestDBFacade(_DatabaseServerName, _DatabaseName);
            // The int comes straight from the data layer with no check here. Callers must not
            // assume a returned value is always a valid new USER_ID without also checking Message.
            return AccessLayer.USR_USERInsertAndReadRecord(USR_USERRow, ref Message);
        }

        /// <summary>
        /// Reads a record in the USR_USER table with the specified key(s). Populates the record passed in with the data from the database.
        /// </summary>
        /// <param name="USR_USERRow">The record to be read from the database.</param>
        /// <param name="Message">A message about the execution.</param>
        /// <returns>A boolean indicating success or failure.</returns>
        public bool USR_USERGetRecord(ref UTILS.TestDB.USR_USERInfo.TableStructure USR_USERRow, ref string Message)
        {
            // The key field(s) in the row passed in choose the record to read. What the other
            // fields hold before the call has no effect at this layer.
            TestDBFacade AccessLayer =
                new TestDBFacade(_DatabaseServerName, _DatabaseName);
            // The row goes by reference, so the data layer may assign a different row object back
            // to the caller's variable, not only fill in the fields of the one passed. Callers
            // should read the result from their own variable after the call instead of from a copy
            // taken before it.
            return AccessLayer.USR_USERGetRecord(ref USR_USERRow, ref Message);
        }

        /// <summary>
        /// Updates the specified record in the USR_USER table. 
        /// </summary>
        /// <param name="USR_USERRow">The record to be updated.</param>
        /// <param name="Message">A message about the execution.</param>
        /// <returns>A boolean indicating success or failure.</returns>
        public bool USR_USERUpdateRecord(UTILS.TestDB.USR_USERInfo.TableStructure USR_USERRow, ref string Message)
        {
            // The whole row is passed on for the update. This layer does not compare it with what
            // is stored, so any field left at its default is sent as it is.
            TestDBFacade AccessLayer =
                new TestDBFacade(_DatabaseServerName, _DatabaseName);
            return AccessLayer.USR_USERUpdateRecord(USR_USERRow, ref Message);
        }

        /// <summary>
        /// Deletes the specified record from the USR_USER table.
        /// </summary>
        /// <param name="USER_ID">Primary key field.</param>
        /// <param name="Message">A message about the execution.</param>
        /// <returns>A boolean indicating success or failure.</returns>
        public bool USR_USERDeleteRecord(int USER_ID, ref string Message)
        {
            // Only the integer key is passed on. Zero or a negative id reaches the data layer
            // unfiltered, and the boolean result is the only sign of whether a row was removed.
            TestDBFacade AccessLayer =
                new TestDBFacade(_DatabaseServerName, _DatabaseName);
            return AccessLayer.USR_USERDeleteRecord(USER_ID, ref Message);
        }

        /// <summary>
        /// Returns a list of USR_USER entities. 
        /// </summary>
        /// <returns>A list of USR_USER entities.</returns>
        public List<DAL.TestDB.USR_USER> USR_USERList()
        {
            // This returns data-layer entity objects rather than TableStructure rows. Callers
            // therefore depend on DAL.TestDB types; use USR_USERInfoList to avoid that.
            TestDBFacade AccessLayer =
                new TestDBFacade(_DatabaseServerName, _DatabaseName);
            return AccessLayer.USR_USERList();
        }

        /// <summary>
        /// Returns a list of USR_USER.TableStructure structures. 
        /// </summary>
        /// <returns>A list of USR_USER.TableStructure structures.</returns>
        public List<UTILS.TestDB.USR_USERInfo.TableStructure> USR_USERInfoList()
        {
            // This is the same table as USR_USERList but in the TableStructure shape from the
            // UTILS namespace.
            TestDBFacade AccessLayer =
                new TestDBFacade(_DatabaseServerName, _DatabaseName);
            return AccessLayer.USR_USERInfoList();
        }
        /// <summary>
        /// Returns a list of USR_USER entities joined to USR_USER_GROUP. 
        /// </summary>
        /// <returns>A list of USR_USER entities joined to USR_USER_GROUP.</returns>
        public List<UTILS.TestDB.USR_USERInfo.JoinedToUSR_USER_GROUP> JoinedToUSR_USER_GROUPList()
        {
            // The join is built entirely in the data layer. This method adds no filtering or
            // ordering of its own.
            TestDBFacade AccessLayer =
                new TestDBFacade(_DatabaseServerName, _DatabaseName);
            return AccessLayer.JoinedToUSR_USER_GROUPList();
        }
        /// <summary>
        /// Inserts a record in the USR_USER_GROUP table. 
        /// </summary>
        /// <param name="USR_USER_GROUPRow">The record to be inserted in the database.</param>
        /// <param name="Message">A message about the execution.</param>
        /// <returns>A boolean indicating success or failure.</returns>
        public bool USR_USER_GROUPInsertRecord(UTILS.TestDB.USR_USER_GROUPInfo.TableStructure USR_USER_GROUPRow, ref string Message)
        {
            TestDBFacade AccessLayer =
                new TestDBFacade(_DatabaseServerName, _DatabaseName);
            return AccessLayer.USR_USER_GROUPInsertRecord(USR_USER_GROUPRow, ref Message);
        }

        /// <summary>
        /// Inserts a record in the USR_USER_GROUP table and returns the identity value of the new record. 
        /// </summary>
        /// <param name="USR_USER_GROUPRow">The record to be inserted in the database.</param>
        /// <param name="Message">A message about the execution.</param>
        /// <returns>The USER_GROUP_ID of the new record.</returns>
        public int USR_USER_GROUPInsertAndReadRecord(UTILS.TestDB.USR_USER_GROUPInfo.TableStructure USR_USER_GROUPRow, ref string Message)
        {
            // The return value is the USER_GROUP_ID as reported by the data layer, passed back
            // unchanged.
            TestDBFacade AccessLayer =
                new TestDBFacade(_DatabaseServerName, _DatabaseName);
            return AccessLayer.USR_USER_GROUPInsertAndReadRecord(USR_USER_GROUPRow, ref Message);
        }

        /// <summary>
        /// Reads a record in the USR_USER_GROUP table with the specified key(s). Populates the record passed in with the data from the database.
        /// </summary>
        /// <param name="USR_USER_GROUPRow">The record to be read from the database.</param>
        /// <param name="Message">A message about the execution.</param>
        /// <returns>A boolean indicating success or failure.</returns>
        public bool USR_USER_GROUPGetRecord(ref UTILS.TestDB.USR_USER_GROUPInfo.TableStructure USR_USER_GROUPRow, ref string Message)
        {
            // As with users, the group row goes by reference and may be replaced by the data
            // layer.
            TestDBFacade AccessLayer =
                new TestDBFacade(_DatabaseServerName, _DatabaseName);
            return AccessLayer.USR_USER_GROUPGetRecord(ref USR_USER_GROUPRow, ref Message);
        }

        /// <summary>
        /// Updates the specified record in the USR_USER_GROUP table. 
        /// </summary>
        /// <param name="USR_USER_GROUPRow">The record to be updated.</param>
        /// <param name="Message">A message about the execution.</param>
        /// <returns>A boolean indicating success or failure.</returns>
        public bool USR_USER_GROUPUpdateRecord(UTILS.TestDB.USR_USER_GROUPInfo.TableStructure USR_USER_GROUPRow, ref string Message)
        {
            TestDBFacade AccessLayer =
                new TestDBFacade(_DatabaseServerName, _DatabaseName);
            return AccessLayer.USR_USER_GROUPUpdateRecord(USR_USER_GROUPRow, ref Message);
        }

        /// <summary>
        /// Deletes the specified record from the USR_USER_GROUP table.
        /// </summary>
        /// <param name="USER_GROUP_ID">Primary key field.</param>
        /// <param name="Message">A message about the execution.</param>
        /// <returns>A boolean indicating success or failure.</returns>
        public bool USR_USER_GROUPDeleteRecord(int USER_GROUP_ID, ref string Message)
        {
            // Deleting a group passes on only its id. Any links in USR_USER_TO_USER_GROUP are not
            // touched by this layer, so what happens to them rests on the data layer or the
            // database.
            TestDBFacade AccessLayer =
                new TestDBFacade(_DatabaseServerName, _DatabaseName);
            return AccessLayer.USR_USER_GROUPDeleteRecord(USER_GROUP_ID, ref Message);
        }

        /// <summary>
        /// Returns a list of USR_USER_GROUP entities. 
        /// </summary>
        /// <returns>A list of USR_USER_GROUP entities.</returns>
        public List<DAL.TestDB.USR_USER_GROUP> USR_USER_GROUPList()
        {
            TestDBFacade AccessLayer =
                new TestDBFacade(_DatabaseServerName, _DatabaseName);
            return AccessLayer.USR_USER_GROUPList();
        }

        /// <summary>
        /// Returns a list of USR_USER_GROUP.TableStructure structures. 
        /// </summary>
        /// <returns>A list of USR_USER_GROUP.TableStructure structures.</returns>
        public List<UTILS.TestDB.USR_USER_GROUPInfo.TableStructure> USR_USER_GROUPInfoList()
        {
            TestDBFacade AccessLayer =
                new TestDBFacade(_DatabaseServerName, _DatabaseName);
            return AccessLayer.USR_USER_GROUPInfoList();
        }
        /// <summary>
        /// Inserts a record in the USR_USER_TO_USER_GROUP table. 
        /// </summary>
        /// <param name="USR_USER_TO_USER_GROUPRow">The record to be inserted in the database.</param>
        /// <param name="Message">A message about the execution.</param>
        /// <returns>A boolean indicating success or failure.</returns>
        public bool USR_USER_TO_USER_GROUPInsertRecord(UTILS.TestDB.USR_USER_TO_USER_GROUPInfo.TableStructure USR_USER_TO_USER_GROUPRow, ref string Message)
        {
            // A link row is inserted without checking here that the user and group it names exist.
            // Any such check happens below this layer.
            TestDBFacade AccessLayer =
                new TestDBFacade(_DatabaseServerName, _DatabaseName);
            return AccessLayer.USR_USER_TO_USER_GROUPInsertRecord(USR_USER_TO_USER_GROUPRow, ref Message);
        }

        /// <summary>
        /// Inserts a record in the USR_USER_TO_USER_GROUP table and returns the identity value of the new record. 
        /// </summary>
        /// <param name="USR_USER_TO_USER_GROUPRow">The record to be inserted in the database.</param>
        /// <param name="Message">A message about the execution.</param>
        /// <returns>The USER_TO_USER_GROUP_ID of the new record.</returns>
        public int USR_USER_TO_USER_GROUPInsertAndReadRecord(UTILS.TestDB.USR_USER_TO_USER_GROUPInfo.TableStructure USR_USER_TO_USER_GROUPRow, ref string Message)
        {
            // The return value is the USER_TO_USER_GROUP_ID reported by the data layer, unchecked.
            TestDBFacade AccessLayer =
                new TestDBFacade(_DatabaseServerName, _DatabaseName);
            return AccessLayer.USR_USER_TO_USER_GROUPInsertAndReadRecord(USR_USER_TO_USER_GROUPRow, ref Message);
        }

        /// <summary>
        /// Reads a record in the USR_USER_TO_USER_GROUP table with the specified key(s). Populates the record passed in with the data from the database.
        /// </summary>
        /// <param name="USR_USER_TO_USER_GROUPRow">The record to be read from the database.</param>
        /// <param name="Message">A message about the execution.</param>
        /// <returns>A boolean indicating success or failure.</returns>
        public bool USR_USER_TO_USER_GROUPGetRecord(ref UTILS.TestDB.USR_USER_TO_USER_GROUPInfo.TableStructure USR_USER_TO_USER_GROUPRow, ref string Message)
        {
            // The link row is passed by reference and may be replaced, as in the other Get
            // methods.
            TestDBFacade AccessLayer =
                new TestDBFacade(_DatabaseServerName, _DatabaseName);
            return AccessLayer.USR_USER_TO_USER_GROUPGetRecord(ref USR_USER_TO_USER_GROUPRow, ref Message);
        }

        /// <summary>
        /// Updates the specified record in the USR_USER_TO_USER_GROUP table. 
        /// </summary>
        /// <param name="USR_USER_TO_USER_GROUPRow">The record to be updated.</param>
        /// <param name="Message">A message about the execution.</param>
        /// <returns>A boolean indicating success or failure.</returns>
        public bool USR_USER_TO_USER_GROUPUpdateRecord(UTILS.TestDB.USR_USER_TO_USER_GROUPInfo.TableStructure USR_USER_TO_USER_GROUPRow, ref string Message)
        {
            TestDBFacade AccessLayer =
                new TestDBFacade(_DatabaseServerName, _DatabaseName);
            return AccessLayer.USR_USER_TO_USER_GROUPUpdateRecord(USR_USER_TO_USER_GROUPRow, ref Message);
        }

        /// <summary>
        /// Deletes the specified record from the USR_USER_TO_USER_GROUP table.
        /// </summary>
        /// <param name="USER_TO_USER_GROUP_ID">Primary key field.</param>
        /// <param name="Message">A message about the execution.</param>
        /// <returns>A boolean indicating success or failure.</returns>
        public bool USR_USER_TO_USER_GROUPDeleteRecord(int USER_TO_USER_GROUP_ID, ref string Message)
        {
            // Only the link record is removed. The user and the group it joined are left as they
            // are by this call.
            TestDBFacade AccessLayer =
                new TestDBFacade(_DatabaseServerName, _DatabaseName);
            return AccessLayer.USR_USER_TO_USER_GROUPDeleteRecord(USER_TO_USER_GROUP_ID, ref Message);
        }

        /// <summary>
        /// Returns a list of USR_USER_TO_USER_GROUP entities. 
        /// </summary>
        /// <returns>A list of USR_USER_TO_USER_GROUP entities.</returns>
        public List<DAL.TestDB.USR_USER_TO_USER_GROUP> USR_USER_TO_USER_GROUPList()
        {
            // This returns entity objects from DAL.TestDB, as in the other entity lists.
            TestDBFacade AccessLayer =
                new TestDBFacade(_DatabaseServerName, _DatabaseName);
            return AccessLayer.USR_USER_TO_USER_GROUPList();
        }

        /// <summary>
        /// Returns a list of USR_USER_TO_USER_GROUP.TableStructure structures. 
        /// </summary>
        /// <returns>A list of USR_USER_TO_USER_GROUP.TableStructure structures.</returns>
        public List<UTILS.TestDB.USR_USER_TO_USER_GROUPInfo.TableStructure> USR_USER_TO_USER_GROUPInfoList()
        {
            // This returns TableStructure rows for the link table, separate from the entity list
            // above.
            TestDBFacade AccessLayer =
                new TestDBFacade(_DatabaseServerName, _DatabaseName);
            return AccessLayer.USR_USER_TO_USER_GROUPInfoList();
        }
    }
}
