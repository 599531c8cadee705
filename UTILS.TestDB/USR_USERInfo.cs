using System;
using System.Data.SqlClient;

namespace UTILS.TestDB
{
    /// <summary>
    /// this structure contains the table columns describing USR_USER
    /// </summary>
    public class USR_USERInfo
    {
        /// <summary>
        /// the table structure form USR_USER table
        /// </summary>
        public class TableStructure
        {
            public System.Int32 USER_ID;
            public System.String USER_NAME;	
            public System.String EMAIL;	
            /// <summary>
            /// A DateTime field cannot hold null, so it defaults to DateTime.MinValue when not set.
            /// </summary>
            public System.DateTime ENTRY_DATE;	
            /// <summary>
            /// Defaults to false when not set.
            /// </summary>
            public System.Boolean ACTIVE;	
        }

        /// <summary>
        /// this structure defines a joint between the two tables USR_USER and USR_USER_GROUP
        /// </summary>
        public class JoinedToUSR_USER_GROUP
        {
            public System.Int32 USER_ID;	
            public System.String USER_NAME;	
            public System.String EMAIL;	
            /// <summary>
            /// One instance per link row, so a user in two groups appears twice with the same
            /// USER_ID.
            /// </summary>
            public System.Int32 USER_TO_USER_GROUP_ID;	
            /// <summary>
            /// Compared against USER_GROUPEnum by casting to int.
            /// </summary>
            public System.Int32 USER_GROUP_ID;	
            public System.String USER_GROUP;	
        }
    }
}
