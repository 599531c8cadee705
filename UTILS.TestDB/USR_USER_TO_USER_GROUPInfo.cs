using System;
using System.Data.SqlClient;

namespace UTILS.TestDB
{
    /// <summary>
    /// this structure contains the table columns describing USR_USER_TO_USER_GROUP
    /// </summary>
    public class USR_USER_TO_USER_GROUPInfo
    {

        /// <summary>
        /// the table structure form USR_USER_TO_USER_GROUP table
        /// </summary>
        public class TableStructure
        {
            /// <summary>
            /// Each link row ties one USER_ID to one USER_GROUP_ID, so a user in several groups has
            /// several rows.
            /// </summary>
            public System.Int32 USER_TO_USER_GROUP_ID;
            public System.Int32 USER_ID;	
            /// <summary>
            /// Matches USR_USER_GROUPInfo.TableStructure.USER_GROUP_ID.
            /// </summary>
            public System.Int32 USER_GROUP_ID;	
        }
    }
}
