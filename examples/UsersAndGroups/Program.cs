/*
 * Inserts a user, links it to a group and lists users with their groups, using the server and
 * database given on the command line. The link insert uses the ID returned by the user insert, so
 * the order is fixed. The exit code is 2 for a wrong argument count, 1 for a failed step and 0 for
 * success.
 */
using System;
using SOLTEDOR.BusinessLogic;
using UTILS.TestDB;

namespace UsersAndGroups
{
    /// <summary>
    /// Inserts a user, links it to a group and prints every user with its groups, through
    /// BusinessLogicFacade.
    /// </summary>
    class Program
    {
        static int Main(string[] args)
        {
            if (args.Length != 5)
            {
                Console.Error.WriteLine("usage: UsersAndGroups.exe SERVER DATABASE USER_NAME EMAIL USER_GROUP_ID");
                return 2;
            }
            string Message = "";
            BusinessLogicFacade facade = new BusinessLogicFacade(args[0], args[1]);

            USR_USERInfo.TableStructure User = new USR_USERInfo.TableStructure();
            User.USER_NAME = args[2];
            User.EMAIL = args[3];
            User.ENTRY_DATE = DateTime.Now;
            User.ACTIVE = true;
            // A negative ID signals failure, and the text left in Message, passed by ref, is what
            // Fail prints.
            User.USER_ID = facade.USR_USERInsertAndReadRecord(User, ref Message);
            if (User.USER_ID < 0)
                return Fail(Message);

            USR_USER_TO_USER_GROUPInfo.TableStructure Link = new USR_USER_TO_USER_GROUPInfo.TableStructure();
            // The link takes the ID just returned by the user insert.
            Link.USER_ID = User.USER_ID;
            Link.USER_GROUP_ID = int.Parse(args[4]);
            Link.USER_TO_USER_GROUP_ID = facade.USR_USER_TO_USER_GROUPInsertAndReadRecord(Link, ref Message);
            if (Link.USER_TO_USER_GROUP_ID < 0)
                return Fail(Message);
            Console.WriteLine("Inserted USER_ID " + User.USER_ID + ", USER_TO_USER_GROUP_ID " + Link.USER_TO_USER_GROUP_ID);

            // Only the listing is wrapped, so an exception while listing becomes exit code 1.
            try
            {
                foreach (USR_USERInfo.JoinedToUSR_USER_GROUP Row in facade.JoinedToUSR_USER_GROUPList())
                    Console.WriteLine(Row.USER_ID + "\t" + Row.USER_NAME + "\t" + Row.EMAIL + "\t" + Row.USER_GROUP);
            }
            catch (Exception ex)
            {
                return Fail(ex.Message);
            }
            return 0;
        }

        /// <summary>
        /// Used by each failure path, it writes to standard error so standard output keeps only
        /// results.
        /// </summary>
        static int Fail(string Message)
        {
            Console.Error.WriteLine(Message);
            return 1;
        }
    }
}
