using System;
using System.Data.SqlClient;

namespace UTILS.TestDB
{
    /// <summary>
    /// this structure contains the table columns describing USR_USER_GROUP
    /// </summary>
    public class USR_USER_GROUPInfo
    {
        /// <summary>
        /// this enumeration declares the user groups of the USR_USER_GROUP table
        /// </summary>
        public enum USER_GROUPEnum : int
        {
           /// <summary>
            /// The Super category.
            /// </summary>
            Super = 1,
            /// <summary>
            /// The Normal category.
            /// </summary>
            Normal=2   
        }

        /// <summary>
        /// the table structure form USR_USER_GROUP table
        /// </summary>
        public class TableStructure
        {
            /// <summary>
            /// The enum values 1 and 2 give the ids of the super and normal groups, so this field
            /// is compared against USER_GROUPEnum by casting to int.
            /// </summary>
            public System.Int32 USER_GROUP_ID;
            /// <summary>
            /// Holds the group's name; it is not tied to the enum member names.
            /// </summary>
            public System.String USER_GROUP;	
        }
    }
}
