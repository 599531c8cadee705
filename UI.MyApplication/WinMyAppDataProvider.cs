using System.Windows;
using System.Windows.Controls;
using System.Collections.ObjectModel;
using System.ComponentModel;
using UTILS.TestDB;
using SOLTEDOR.BusinessLogic;
using System.Collections.Generic;

namespace UI.MyApplication
{
    public class USER_GROUPItem : DependencyObject
    {
        #region USER_GROUP2 dependency property
        public string USER_GROUP2
        {
            get { return (string)GetValue(USER_GROUP2Property); }
            set { SetValue(USER_GROUP2Property, value); }
        }

        public static readonly DependencyProperty USER_GROUP2Property =
            DependencyProperty.Register("USER_GROUP2", typeof(string), typeof(USER_GROUPItem), new UIPropertyMetadata(""));
        #endregion
        #region USER_GROUP_ID2 dependency property
        public int USER_GROUP_ID2
        {
            get { return (int)GetValue(USER_GROUP_ID2Property); }
            set { SetValue(USER_GROUP_ID2Property, value); }
        }

        public static readonly DependencyProperty USER_GROUP_ID2Property =
            DependencyProperty.Register("USER_GROUP_ID2", typeof(int), typeof(USER_GROUPItem), new UIPropertyMetadata(0));
        #endregion
        public USER_GROUPItem(string uSER_GROUP, int uSER_GROUP_ID)
        {
            USER_GROUP2 = uSER_GROUP;
            USER_GROUP_ID2 = uSER_GROUP_ID;
        }
    }

    public class WinMyAppDataProvider
    {

        public bool IsInDesignMode
        {
            get
            {
                return DesignerProperties.GetIsInDesignMode(new DependencyObject());
            }
        }
        public bool IsInRuntimeMode
        {
            get
            {
                return !IsInDesignMode;
            }
        }
        public bool IsDebug
        {
            get
            {
#if DEBUG
                return true;
#else
                return false;
#endif

            }
        }

        bool _isInTestMode = false;
        public bool IsInTestMode
        {
            get
            {
                return _isInTestMode;

            }
            set
            {
                if (_isInTestMode == value)
                    return;

                _isInTestMode = value;

                // Refresh
                MakeData();
            }
        }


        ObservableCollection<Item> _myCollection = new ObservableCollection<Item>();
        public ObservableCollection<Item> MyCollection
        {
            get { return _myCollection; }
        }

        ObservableCollection<USER_GROUPItem> _myUserGroupCollection = new ObservableCollection<USER_GROUPItem>();
        public ObservableCollection<USER_GROUPItem> MyUserGroupCollection
        {
            get { return _myUserGroupCollection; }
        }

        public WinMyAppDataProvider()
        {
            MakeData();

        }

        private void MakeData()
        {
            if (_myCollection.Count > 0)
                _myCollection.Clear();

            if (_myUserGroupCollection.Count > 0)
                _myUserGroupCollection.Clear();


            if (IsInDesignMode || IsInTestMode)
            {
                _myUserGroupCollection.Add(new USER_GROUPItem("Admin", 1));
                _myUserGroupCollection.Add(new USER_GROUPItem("Normal", 2));
                _myCollection.Add(new Item("TestUser1", 1, "Email", 2, 1));
                _myCollection.Add(new Item("TestUser2", 2, "Email2", 1,2));
            }
            else
            {
                Singleton singletonInstance = Singleton.Instance();
                string DatabaseName = singletonInstance.DatabaseName;
                string DatabaseServerName = singletonInstance.DatabaseServerName;
                var facade = new SOLTEDOR.BusinessLogic.BusinessLogicFacade(DatabaseServerName, DatabaseName);

                List<USR_USER_GROUPInfo.TableStructure> UserGroups = facade.USR_USER_GROUPInfoList();
                for (int i = 0; i < UserGroups.Count; i++)
                {
                    _myUserGroupCollection.Add(new USER_GROUPItem(UserGroups[i].USER_GROUP, UserGroups[i].USER_GROUP_ID));
                }
                List<USR_USERInfo.JoinedToUSR_USER_GROUP> JUsers = facade.JoinedToUSR_USER_GROUPList();
                for (int i = 0; i < JUsers.Count; i++)
                {
                    _myCollection.Add(new Item(JUsers[i].USER_NAME, JUsers[i].USER_ID, JUsers[i].EMAIL, JUsers[i].USER_GROUP_ID, JUsers[i].USER_TO_USER_GROUP_ID));
                }
            }
        }
        public bool PersistChangesToDB(ref string Message)
        {
            Singleton singletonInstance = Singleton.Instance();
            string DatabaseName = singletonInstance.DatabaseName;
            string DatabaseServerName = singletonInstance.DatabaseServerName;
            var facade = new SOLTEDOR.BusinessLogic.BusinessLogicFacade(DatabaseServerName, DatabaseName);

            foreach (Item myItem in _myCollection)
            {
                if (myItem.EDITED())
                {
                    USR_USERInfo.TableStructure Urtabstruct = new USR_USERInfo.TableStructure();
                    Urtabstruct.USER_ID = myItem.USER_ID;
                    if (facade.USR_USERGetRecord(ref Urtabstruct, ref Message))
                    {
                        Urtabstruct.USER_NAME = myItem.USER_NAME;
                        Urtabstruct.EMAIL = myItem.EMAIL;
                        if (!facade.USR_USERUpdateRecord(Urtabstruct, ref Message))
                        {
                            Message = "Unable to update USER_ID =" + myItem.USER_ID.ToString() + " " + Message;
                            return false;
                        }
                    }
                    else
                    {
                        Message = "USER_ID =" + myItem.USER_ID.ToString() + " no longer exists";
                        return false;
                    }

                    USR_USER_TO_USER_GROUPInfo.TableStructure UGtabstruct = new USR_USER_TO_USER_GROUPInfo.TableStructure();
                    UGtabstruct.USER_TO_USER_GROUP_ID = myItem.USER_TO_USER_GROUP_ID;
                    if (facade.USR_USER_TO_USER_GROUPGetRecord(ref UGtabstruct, ref Message))
                    {
                        UGtabstruct.USER_ID = myItem.USER_ID;
                        UGtabstruct.USER_GROUP_ID = myItem.USER_GROUP_ID;
                        if (!facade.USR_USER_TO_USER_GROUPUpdateRecord(UGtabstruct, ref Message))
                        {
                            Message = "Unable to update USER_TO_USER_GROUP_ID =" + myItem.USER_TO_USER_GROUP_ID.ToString() + " " + Message;
                            return false;
                        }
                    }
                    else
                    {
                        Message = "USER_TO_USER_GROUP_ID =" + myItem.USER_TO_USER_GROUP_ID.ToString() + " no longer exists";
                        return false;
                    }
                }

            }
            
            Message = "";
            return true;

        }

    }
}
