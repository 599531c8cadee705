/*
 * Holds one user row as bindable dependency properties and remembers the values it was built with,
 * so the row can report whether it has been changed since. The constructor sets all five
 * properties and then copies them into private snapshot fields. EDITED compares the current
 * properties against that snapshot. The snapshot is assigned only in the constructor, so EDITED
 * keeps measuring against construction-time values for the object's whole lifetime.
 */
using System.Windows;

namespace UI.MyApplication
{
    /// <summary>
    /// This class contains the definition for the USER_NAME dependency property
    /// </summary>
    public class Item : DependencyObject
    {
        #region USER_NAME dependency property
        public string USER_NAME
        {
            get { return (string)GetValue(USER_NAMEProperty); }
            set { SetValue(USER_NAMEProperty, value); }
        }

        /// <summary>
        /// The registered default of an empty string only applies before a value is set; the
        /// constructor always sets one.
        /// </summary>
        public static readonly DependencyProperty USER_NAMEProperty =
            DependencyProperty.Register("USER_NAME", typeof(string), typeof(Item), new UIPropertyMetadata(""));
        #endregion

        #region EMAIL dependency property
        public string EMAIL
        {
            get { return (string)GetValue(EMAILProperty); }
            set { SetValue(EMAILProperty, value); }
        }

        public static readonly DependencyProperty EMAILProperty =
            DependencyProperty.Register("EMAIL", typeof(string), typeof(Item), new UIPropertyMetadata(""));
        #endregion

        #region USER_ID dependency property
        public int USER_ID
        {
            get { return (int)GetValue(USER_IDProperty); }
            set { SetValue(USER_IDProperty, value); }
        }
        public static readonly DependencyProperty USER_IDProperty =
                    DependencyProperty.Register("USER_ID", typeof(int), typeof(Item), new UIPropertyMetadata(0));
        #endregion

        #region USER_GROUP dependency property
        public int USER_GROUP_ID
        {
            get { return (int)GetValue(USER_GROUP_IDProperty); }
            set { SetValue(USER_GROUP_IDProperty, value); }
        }
        public static readonly DependencyProperty USER_GROUP_IDProperty =
                    DependencyProperty.Register("USER_GROUP_ID", typeof(int), typeof(Item), new UIPropertyMetadata(0));
        #endregion

        #region USER_TO_USER_GROUP dependency property
        public int USER_TO_USER_GROUP_ID
        {
            get { return (int)GetValue(USER_TO_USER_GROUP_IDProperty); }
            set { SetValue(USER_TO_USER_GROUP_IDProperty, value); }
        }
        public static readonly DependencyProperty USER_TO_USER_GROUP_IDProperty =
                    DependencyProperty.Register("USER_TO_USER_GROUP_ID", typeof(int), typeof(Item), new UIPropertyMetadata(0));
        #endregion
        /// <summary>
        /// These snapshot fields are private and written only by the constructor, so they never
        /// follow later property changes.
        /// </summary>
        private string _USER_NAMEOriginal;
        private string _EMAILOriginal;
        private int _USER_IDOriginal;
        private int _USER_GROUP_IDOriginal;
        private int _USER_TO_USER_GROUP_IDOriginal;

        /// <summary>
        /// Returns true as soon as any of the five values differs from its snapshot; strings
        /// compare by content, so changing USER_NAME from "A" to "B" gives true, and changing it
        /// back to "A" gives false again.
        /// </summary>
        public bool EDITED()
        {
            if (_USER_NAMEOriginal == USER_NAME && _EMAILOriginal == EMAIL && _USER_IDOriginal==USER_ID &&
                _USER_GROUP_IDOriginal == USER_GROUP_ID && _USER_TO_USER_GROUP_IDOriginal==USER_TO_USER_GROUP_ID
                ) return false;
            return true;
        }
        

        /// <summary>
        /// The parameter order is name, user id, email, group id, link id, which differs from the
        /// order the properties are declared in.
        /// </summary>
        public Item(string uSER_NAME, int uSER_ID, string eMAIL, int uSER_GROUP_ID, int uSER_TO_USER_GROUP_ID)
        {
            USER_NAME = uSER_NAME;
            USER_ID = uSER_ID;
            EMAIL = eMAIL;
            USER_GROUP_ID = uSER_GROUP_ID;
            USER_TO_USER_GROUP_ID = uSER_TO_USER_GROUP_ID;

            // The snapshot is read back through the properties after they are set, so each
            // original matches exactly what the dependency property stored.
            _USER_NAMEOriginal = USER_NAME;
            _USER_IDOriginal = USER_ID;
            _EMAILOriginal = EMAIL;
            _USER_GROUP_IDOriginal = USER_GROUP_ID;
            _USER_TO_USER_GROUP_IDOriginal = USER_TO_USER_GROUP_ID;

        }

    }
}
