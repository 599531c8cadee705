/*
 * Integration tests that run the data-access facade against a live database. Each test builds its
 * own TestDBFacade from the server and database fields, then drives records through insert,
 * insert-and-read, get, update, list, delete and DataSet reads. The tests assert on the boolean or
 * key results and on the error text the facade fills through a ref string. Keys returned by the
 * InsertAndRead methods feed later calls, so the order of steps within a test matters. The private
 * Insert helpers create prerequisite rows and fail the test themselves when no positive key comes
 * back. Rows are never cleaned up unless a test deletes them, so checks on counts only assert
 * lower bounds or search for specific keys.
 */
using System;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using DAL.TestDB;
using System.Data;
using System.Collections.Generic;
using UTILS.TestDB;
using SOLTEDOR.BusinessLogic;

namespace DAL.TestDBTest
{
    /// <summary>
    ///This is a test class for TestDBFacadeTest and is intended
    ///to contain all TestDBFacadeTest Unit Tests
    ///</summary>
    [TestClass()]
    public class TestDBFacadeTest
    {


        /// <summary>
        /// Backing store for the TestContext property, which MSTest assigns before running each
        /// test.
        /// </summary>
        private TestContext testContextInstance;

        /// <summary>
        /// Every test connects to this live server and database, so the tests need it to be
        /// reachable and writable. TESTDB_SERVER, which the SQL Server stand-in's run script
        /// sets, names the server in place of the default.
        /// </summary>
        string _DatabaseServerName = Environment.GetEnvironmentVariable("TESTDB_SERVER") ?? "sqlhost.example";
        /// <summary>
        /// Passed, together with the server name, to every facade these tests create, including
        /// BusinessLogicFacade.
        /// </summary>
        string _DatabaseName = "TestDB";

        public TestDBFacadeTest()
        {
        }

        /// <summary>
        ///Gets or sets the test context which provides
        ///information about and functionality for the current test run.
        ///</summary>
        public TestContext TestContext
        {
            get
            {
                return testContextInstance;
            }
            set
            {
                testContextInstance = value;
            }
        }

        #region USR_USER CRUD Test

        /// <summary>
        /// Walks one user through create, read, update, list and delete, checking each step's
        /// result before the next step depends on it.
        /// </summary>
        [TestMethod()]
        public void USR_USERCRUD()
        {
            string ErrorMessage = "";

            TestDBFacade facade = new TestDBFacade(_DatabaseServerName, _DatabaseName);
            USR_USERInfo.TableStructure info1 = new USR_USERInfo.TableStructure();
            info1.USER_NAME = "USER_NAME";
            info1.EMAIL = "EMAIL";
            info1.ACTIVE = true;
            info1.ENTRY_DATE = DateTime.Now;
            // The same info1 is inserted twice. This plain insert only reports success, while the
            // next call inserts again and returns the new key. Only that second row is deleted
            // below, so the first row keeps the final DataSet check above zero.
            Assert.IsTrue(facade.USR_USERInsertRecord(info1, ref ErrorMessage));
            int iREC_KEY = facade.USR_USERInsertAndReadRecord(info1, ref ErrorMessage);
            Assert.IsTrue(iREC_KEY > 0);
            // Setting the key is what lets GetRecord find the row. It reads by USER_ID into the
            // ref argument, replacing the field values held there.
            info1.USER_ID = iREC_KEY;
            Assert.IsTrue(facade.USR_USERGetRecord(ref info1, ref ErrorMessage));
            Assert.IsTrue(info1.USER_NAME == "USER_NAME");
            info1.USER_NAME = "USER_NAME2";
            Assert.IsTrue(facade.USR_USERUpdateRecord(info1, ref ErrorMessage));

            // Blanking the name before reading means the following assertion can pass only if the
            // value came back from the database, not from the object left over from the update.
            info1.USER_NAME = "";
            Assert.IsTrue(facade.USR_USERGetRecord(ref info1, ref ErrorMessage));
            Assert.IsTrue(info1.USER_NAME == "USER_NAME2");

            List<USR_USER> listInfo = facade.USR_USERList();
            Assert.IsTrue(listInfo.Count > 0);
            List<USR_USERInfo.TableStructure> listInfo2 = facade.USR_USERInfoList();
            Assert.IsTrue(listInfo2.Count > 0);

            Assert.IsTrue(facade.USR_USERDeleteRecord(info1.USER_ID, ref ErrorMessage));

            // The table comes back as Tables[0]. The row from the first insert is still present at
            // this point.
            DataSet DS = facade.USR_USERGetDS();
            Assert.IsTrue(DS.Tables[0].Rows.Count > 0);
        }

        /// <summary>
        /// A test for USR_USERInfo TableStructure
        ///</summary>
        [TestMethod()]
        public void USR_USERInfoTableStructure()
        {
            string ErrorMessage = "";

            // The objects are newly constructed and carry no data read from the database, so the
            // comparisons depend only on the two types.
            TestDBFacade facade = new TestDBFacade(_DatabaseServerName, _DatabaseName);
            USR_USERInfo.TableStructure info1 = new USR_USERInfo.TableStructure();
            USR_USER linqInfo = new USR_USER();
            Assert.IsTrue(facade.CompareTableStructureToLinq(info1, linqInfo, ref ErrorMessage));
            // Both directions are asserted separately, each taking its source object first and its
            // target object second.
            Assert.IsTrue(facade.CompareLinqToTableStructure(linqInfo, info1, ref ErrorMessage));
        }

        #endregion USR_USER


        #region USR_USER_GROUP CRUD Test

        /// <summary>
        /// Same lifecycle as the user test, applied to groups. Here too the first insert's row
        /// outlives the delete and keeps the final DataSet non-empty.
        /// </summary>
        [TestMethod()]
        public void USR_USER_GROUPCRUD()
        {
            string ErrorMessage = "";

            TestDBFacade facade = new TestDBFacade(_DatabaseServerName, _DatabaseName);
            USR_USER_GROUPInfo.TableStructure info1 = new USR_USER_GROUPInfo.TableStructure();
            info1.USER_GROUP = "USER_GROUP";
            Assert.IsTrue(facade.USR_USER_GROUPInsertRecord(info1, ref ErrorMessage));
            int iREC_KEY = facade.USR_USER_GROUPInsertAndReadRecord(info1, ref ErrorMessage);
            Assert.IsTrue(iREC_KEY > 0);
            info1.USER_GROUP_ID = iREC_KEY;
            Assert.IsTrue(facade.USR_USER_GROUPGetRecord(ref info1, ref ErrorMessage));
            Assert.IsTrue(info1.USER_GROUP == "USER_GROUP");
            info1.USER_GROUP = "USER_GROUP2";
            Assert.IsTrue(facade.USR_USER_GROUPUpdateRecord(info1, ref ErrorMessage));

            // Cleared so that the next assertion proves the name was reloaded from the stored row.
            info1.USER_GROUP = "";
            Assert.IsTrue(facade.USR_USER_GROUPGetRecord(ref info1, ref ErrorMessage));
            Assert.IsTrue(info1.USER_GROUP == "USER_GROUP2");

            List<USR_USER_GROUP> listInfo = facade.USR_USER_GROUPList();
            Assert.IsTrue(listInfo.Count > 0);
            List<USR_USER_GROUPInfo.TableStructure> listInfo2 = facade.USR_USER_GROUPInfoList();
            Assert.IsTrue(listInfo2.Count > 0);

            Assert.IsTrue(facade.USR_USER_GROUPDeleteRecord(info1.USER_GROUP_ID, ref ErrorMessage));

            DataSet DS = facade.USR_USER_GROUPGetDS();
            Assert.IsTrue(DS.Tables[0].Rows.Count > 0);
        }

        /// <summary>
        /// A test for USR_USER_GROUPInfo TableStructure
        ///</summary>
        [TestMethod()]
        public void USR_USER_GROUPInfoTableStructure()
        {
            string ErrorMessage = "";

            TestDBFacade facade = new TestDBFacade(_DatabaseServerName, _DatabaseName);
            USR_USER_GROUPInfo.TableStructure info1 = new USR_USER_GROUPInfo.TableStructure();
            USR_USER_GROUP linqInfo = new USR_USER_GROUP();
            Assert.IsTrue(facade.CompareTableStructureToLinq(info1, linqInfo, ref ErrorMessage));
            Assert.IsTrue(facade.CompareLinqToTableStructure(linqInfo, info1, ref ErrorMessage));
        }

        #endregion

        #region USR_USER_TO_USER_GROUP CRUD Test

        [TestMethod()]
        public void USR_USER_TO_USER_GROUPCRUD()
        {
            string ErrorMessage = "";

            TestDBFacade facade = new TestDBFacade(_DatabaseServerName, _DatabaseName);
            // A link needs an existing user and group. The second group gives the update step a
            // different, valid group to move the link to.
            int USER_ID = InsertUser(facade);
            int USER_GROUP_ID = InsertGroup(facade, "USER_GROUP");
            int USER_GROUP_ID2 = InsertGroup(facade, "USER_GROUP2");
            USR_USER_TO_USER_GROUPInfo.TableStructure info1 = new USR_USER_TO_USER_GROUPInfo.TableStructure();
            info1.USER_ID = USER_ID;
            info1.USER_GROUP_ID = USER_GROUP_ID;
            Assert.IsTrue(facade.USR_USER_TO_USER_GROUPInsertRecord(info1, ref ErrorMessage));
            int iREC_KEY = facade.USR_USER_TO_USER_GROUPInsertAndReadRecord(info1, ref ErrorMessage);
            Assert.IsTrue(iREC_KEY > 0);
            info1.USER_TO_USER_GROUP_ID = iREC_KEY;
            // Zeroed so the assertion below can pass only if GetRecord refilled USER_GROUP_ID from
            // the stored link.
            info1.USER_GROUP_ID = 0;
            Assert.IsTrue(facade.USR_USER_TO_USER_GROUPGetRecord(ref info1, ref ErrorMessage));
            Assert.IsTrue(info1.USER_ID == USER_ID && info1.USER_GROUP_ID == USER_GROUP_ID);
            // The link moves from USER_GROUP_ID to USER_GROUP_ID2, and the next read by key must
            // report the second group.
            info1.USER_GROUP_ID = USER_GROUP_ID2;
            Assert.IsTrue(facade.USR_USER_TO_USER_GROUPUpdateRecord(info1, ref ErrorMessage));

            info1.USER_GROUP_ID = 0;
            Assert.IsTrue(facade.USR_USER_TO_USER_GROUPGetRecord(ref info1, ref ErrorMessage));
            Assert.IsTrue(info1.USER_GROUP_ID == USER_GROUP_ID2);

            List<USR_USER_TO_USER_GROUP> listInfo = facade.USR_USER_TO_USER_GROUPList();
            // The table may hold links from earlier runs, so the list checks search for this run's
            // key rather than testing a count.
            Assert.IsTrue(listInfo.Exists(Link => Link.USER_TO_USER_GROUP_ID == iREC_KEY));
            List<USR_USER_TO_USER_GROUPInfo.TableStructure> listInfo2 = facade.USR_USER_TO_USER_GROUPInfoList();
            Assert.IsTrue(listInfo2.Exists(Link => Link.USER_TO_USER_GROUP_ID == iREC_KEY));

            Assert.IsTrue(facade.USR_USER_TO_USER_GROUPDeleteRecord(info1.USER_TO_USER_GROUP_ID, ref ErrorMessage));
            // A read by the key just deleted must now fail, which confirms the delete removed that
            // row.
            Assert.IsFalse(facade.USR_USER_TO_USER_GROUPGetRecord(ref info1, ref ErrorMessage));

            DataSet DS = facade.USR_USER_TO_USER_GROUPGetDS();
            // The link from the first insert is still there.
            Assert.IsTrue(DS.Tables[0].Rows.Count > 0);
        }

        /// <summary>
        /// The window lists users with their groups through BusinessLogicFacade: one row per link.
        /// </summary>
        [TestMethod()]
        public void JoinedToUSR_USER_GROUPList()
        {
            // The user gets links to two groups, so the joined list should hold exactly two rows
            // for this user.
            TestDBFacade facade = new TestDBFacade(_DatabaseServerName, _DatabaseName);
            int USER_ID = InsertUser(facade);
            int[] USER_GROUP_IDs = { InsertGroup(facade, "JOINED_GROUP1"), InsertGroup(facade, "JOINED_GROUP2") };
            int[] USER_TO_USER_GROUP_IDs = { InsertLink(facade, USER_ID, USER_GROUP_IDs[0]), InsertLink(facade, USER_ID, USER_GROUP_IDs[1]) };

            BusinessLogicFacade logic = new BusinessLogicFacade(_DatabaseServerName, _DatabaseName);
            // Filtering by this run's USER_ID keeps rows left by earlier runs or other tests out
            // of the count of 2.
            List<USR_USERInfo.JoinedToUSR_USER_GROUP> joined = logic.JoinedToUSR_USER_GROUPList().FindAll(Row => Row.USER_ID == USER_ID);
            Assert.IsTrue(joined.Count == 2);
            for (int i = 0; i < 2; i++)
            {
                // The arrays pair by index. For i = 1, link USER_TO_USER_GROUP_IDs[1] must point
                // to USER_GROUP_IDs[1] with the name "JOINED_GROUP" + 2, that is JOINED_GROUP2.
                USR_USERInfo.JoinedToUSR_USER_GROUP row = joined.Find(Row => Row.USER_TO_USER_GROUP_ID == USER_TO_USER_GROUP_IDs[i]);
                // These values come from InsertUser, which sets the name and email to exactly
                // these strings.
                Assert.IsTrue(row.USER_NAME == "USER_NAME" && row.EMAIL == "EMAIL");
                Assert.IsTrue(row.USER_GROUP_ID == USER_GROUP_IDs[i] && row.USER_GROUP == "JOINED_GROUP" + (i + 1));
            }
        }

        #endregion

        #region Error paths

        [TestMethod()]
        public void MissingKeys()
        {
            string ErrorMessage = "";

            TestDBFacade facade = new TestDBFacade(_DatabaseServerName, _DatabaseName);
            USR_USERInfo.TableStructure info1 = new USR_USERInfo.TableStructure();
            // The test relies on no row having key -1, so both the read and the delete below are
            // expected to fail.
            info1.USER_ID = -1;
            Assert.IsFalse(facade.USR_USERGetRecord(ref info1, ref ErrorMessage));
            Assert.IsTrue(ErrorMessage != "");
            // Reset so that the next check sees only the message written by the delete.
            ErrorMessage = "";
            Assert.IsFalse(facade.USR_USERDeleteRecord(-1, ref ErrorMessage));
            Assert.IsTrue(ErrorMessage != "");
        }

        [TestMethod()]
        public void ForeignKeys()
        {
            string ErrorMessage = "";

            TestDBFacade facade = new TestDBFacade(_DatabaseServerName, _DatabaseName);
            int USER_GROUP_ID = InsertGroup(facade, "USER_GROUP");
            USR_USER_TO_USER_GROUPInfo.TableStructure info1 = new USR_USER_TO_USER_GROUPInfo.TableStructure();
            // USER_ID -1 matches no user, so the link insert is expected to fail, with
            // InsertAndReadRecord returning -1 in place of a key and setting ErrorMessage.
            info1.USER_ID = -1;
            info1.USER_GROUP_ID = USER_GROUP_ID;
            Assert.IsTrue(facade.USR_USER_TO_USER_GROUPInsertAndReadRecord(info1, ref ErrorMessage) == -1);
            Assert.IsTrue(ErrorMessage != "");

            // Deleting a user deletes its links.
            int USER_ID = InsertUser(facade);
            info1.USER_ID = USER_ID;
            // info1 now carries a valid user and the new link's key, so the read after the user
            // delete targets exactly this link.
            info1.USER_TO_USER_GROUP_ID = InsertLink(facade, USER_ID, USER_GROUP_ID);
            Assert.IsTrue(facade.USR_USERDeleteRecord(USER_ID, ref ErrorMessage));
            Assert.IsFalse(facade.USR_USER_TO_USER_GROUPGetRecord(ref info1, ref ErrorMessage));
        }

        [TestMethod()]
        public void SQLHelpers()
        {
            TestDBFacade facade = new TestDBFacade(_DatabaseServerName, _DatabaseName);
            // The apostrophe makes the value need escaping by DBSTR before it goes inside the
            // quoted literal. The Guid makes the name unique, so exactly one row can match.
            string USER_GROUP = "O'Neil " + Guid.NewGuid();
            Assert.IsTrue(facade.ExecuteSQL("INSERT INTO dbo.USR_USER_GROUP (USER_GROUP) VALUES ('" + facade.DBSTR(USER_GROUP) + "')"));
            DataSet DS = facade.SQLDS("SELECT USER_GROUP FROM dbo.USR_USER_GROUP WHERE USER_GROUP = '" + facade.DBSTR(USER_GROUP) + "'");
            Assert.IsTrue(DS.Tables[0].Rows.Count == 1);
            // Reading the value back unchanged shows that the escaping affected only the SQL text,
            // not the stored data.
            Assert.IsTrue((string)DS.Tables[0].Rows[0]["USER_GROUP"] == USER_GROUP);
            // Each helper gives its connection back when it is done, even when the SQL fails.
            Assert.IsTrue(facade.objConn.State == ConnectionState.Closed);
            // The bad statement may throw or return false. Either way the exception is swallowed,
            // so the next line can check that the connection was closed.
            try { facade.ExecuteSQL("SELECT * FROM dbo.NO_SUCH_TABLE"); } catch (Exception) { }
            Assert.IsTrue(facade.objConn.State == ConnectionState.Closed);

            InsertUser(facade);
            // GetDS is given a schema-qualified name. Its row count must equal the table's own
            // DataSet read, and InsertUser guarantees at least one row.
            DataSet DSDotted = facade.GetDS("dbo.USR_USER");
            Assert.IsTrue(DSDotted.Tables[0].Rows.Count > 0);
            Assert.IsTrue(DSDotted.Tables[0].Rows.Count == facade.USR_USERGetDS().Tables[0].Rows.Count);
        }

        #endregion

        /// <summary>
        /// Inserts a user named USER_NAME with EMAIL and returns its key.
        /// </summary>
        private int InsertUser(TestDBFacade facade)
        {
            // Passing ErrorMessage as the assertion message makes a failed insert report the
            // facade's reason.
            string ErrorMessage = "";
            USR_USERInfo.TableStructure info1 = new USR_USERInfo.TableStructure();
            info1.USER_NAME = "USER_NAME";
            info1.EMAIL = "EMAIL";
            info1.ACTIVE = true;
            info1.ENTRY_DATE = DateTime.Now;
            // InsertAndReadRecord returns the new key, and a result of zero or less fails the
            // calling test here.
            int iREC_KEY = facade.USR_USERInsertAndReadRecord(info1, ref ErrorMessage);
            Assert.IsTrue(iREC_KEY > 0, ErrorMessage);
            return iREC_KEY;
        }

        /// <summary>
        /// Inserts a group with the given name and returns its key, failing the test on a
        /// non-positive result.
        /// </summary>
        private int InsertGroup(TestDBFacade facade, string USER_GROUP)
        {
            string ErrorMessage = "";
            USR_USER_GROUPInfo.TableStructure info1 = new USR_USER_GROUPInfo.TableStructure();
            info1.USER_GROUP = USER_GROUP;
            int iREC_KEY = facade.USR_USER_GROUPInsertAndReadRecord(info1, ref ErrorMessage);
            Assert.IsTrue(iREC_KEY > 0, ErrorMessage);
            return iREC_KEY;
        }

        /// <summary>
        /// Inserts a link between an existing user and group and returns the link key. As
        /// ForeignKeys shows, an unknown USER_ID makes the insert fail.
        /// </summary>
        private int InsertLink(TestDBFacade facade, int USER_ID, int USER_GROUP_ID)
        {
            string ErrorMessage = "";
            USR_USER_TO_USER_GROUPInfo.TableStructure info1 = new USR_USER_TO_USER_GROUPInfo.TableStructure();
            info1.USER_ID = USER_ID;
            info1.USER_GROUP_ID = USER_GROUP_ID;
            int iREC_KEY = facade.USR_USER_TO_USER_GROUPInsertAndReadRecord(info1, ref ErrorMessage);
            Assert.IsTrue(iREC_KEY > 0, ErrorMessage);
            return iREC_KEY;
        }

        [TestMethod()]
        public void Reflection()
        {
            string ErrorMessage = "";

            TestDBFacade facade = new TestDBFacade(_DatabaseServerName, _DatabaseName);
            USR_USERInfo.TableStructure info1 = new USR_USERInfo.TableStructure();
            info1.USER_NAME = "USER_NAME";
            info1.EMAIL = "EMAIL";

            // Only USER_NAME differs between the two objects, so it is the field that shows
            // whether the copy happened.
            USR_USERInfo.TableStructure info2 = new USR_USERInfo.TableStructure();
            info2.USER_NAME = "USER_NAME2";
            info2.EMAIL = "EMAIL";

            // ConvertInfoToInfo copies its first argument into its second, so info2 ends up with
            // info1's USER_NAME. EMAIL is the same in both and proves nothing.
            Assert.IsTrue(facade.ConvertInfoToInfo(info1, info2, ref ErrorMessage));
            Assert.IsTrue(info1.USER_NAME == info2.USER_NAME);
        }

    }
}
