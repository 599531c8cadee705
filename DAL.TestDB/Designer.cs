/*
 * Maps three tables to LINQ to SQL entity classes: users, user groups, and a link table joining
 * them, each with an identity primary key. A column setter does nothing when the value is
 * unchanged. Otherwise it calls the partial Changing hook, raises PropertyChanging, stores the
 * value, raises PropertyChanged and calls the Changed hook. Both sides of each association are
 * kept in step: adding a link to a parent's EntitySet runs an attach callback that sets the link's
 * reference, and that reference setter updates the parent sets and copies the parent's key into
 * the link. Foreign-key columns throw if set directly once their reference is loaded or assigned.
 */
#pragma warning disable 1591

namespace DAL.TestDB
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.USR_USER")]
	public partial class USR_USER : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name serves every PropertyChanging event, so
		/// listeners learn that the entity is about to change but not which member.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _USER_ID;
		
		private string _USER_NAME;
		
		private string _EMAIL;
		
		private System.Nullable<System.DateTime> _ENTRY_DATE;
		
		private System.Nullable<bool> _ACTIVE;
		
		/// <summary>
		/// Child links for this user; the constructor gives the set attach and detach callbacks
		/// that keep each link's USR_USER reference in step.
		/// </summary>
		private EntitySet<USR_USER_TO_USER_GROUP> _USR_USER_TO_USER_GROUPs;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnUSER_IDChanging(int value);
    partial void OnUSER_IDChanged();
    partial void OnUSER_NAMEChanging(string value);
    partial void OnUSER_NAMEChanged();
    partial void OnEMAILChanging(string value);
    partial void OnEMAILChanged();
    partial void OnENTRY_DATEChanging(System.Nullable<System.DateTime> value);
    partial void OnENTRY_DATEChanged();
    partial void OnACTIVEChanging(System.Nullable<bool> value);
    partial void OnACTIVEChanged();
    #endregion

		public USR_USER()
		{
			this._USR_USER_TO_USER_GROUPs = new EntitySet<USR_USER_TO_USER_GROUP>(new Action<USR_USER_TO_USER_GROUP>(this.attach_USR_USER_TO_USER_GROUPs), new Action<USR_USER_TO_USER_GROUP>(this.detach_USR_USER_TO_USER_GROUPs));
			// OnCreated runs after the set exists, so a partial implementation can use it.
			OnCreated();
		}
		
		/// <summary>
		/// The database generates this value on insert, and AutoSync.OnInsert reads it back into
		/// this property after the insert is submitted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_USER_ID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int USER_ID
		{
			get
			{
				return this._USER_ID;
			}
			set
			{
				// Setting the same value again raises no events and calls no hooks.
				if ((this._USER_ID != value))
				{
					this.OnUSER_IDChanging(value);
					// PropertyChanging is raised before the field is written, so a listener still
					// sees the old value.
					this.SendPropertyChanging();
					this._USER_ID = value;
					this.SendPropertyChanged("USER_ID");
					this.OnUSER_IDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_USER_NAME", DbType="VarChar(50)")]
		public string USER_NAME
		{
			get
			{
				return this._USER_NAME;
			}
			set
			{
				if ((this._USER_NAME != value))
				{
					this.OnUSER_NAMEChanging(value);
					this.SendPropertyChanging();
					this._USER_NAME = value;
					this.SendPropertyChanged("USER_NAME");
					this.OnUSER_NAMEChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EMAIL", DbType="VarChar(100)")]
		public string EMAIL
		{
			get
			{
				return this._EMAIL;
			}
			set
			{
				if ((this._EMAIL != value))
				{
					this.OnEMAILChanging(value);
					this.SendPropertyChanging();
					this._EMAIL = value;
					this.SendPropertyChanged("EMAIL");
					this.OnEMAILChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ENTRY_DATE", DbType="DateTime")]
		public System.Nullable<System.DateTime> ENTRY_DATE
		{
			get
			{
				return this._ENTRY_DATE;
			}
			set
			{
				// Nullable comparison: null against null counts as equal, while null against a
				// date counts as a change.
				if ((this._ENTRY_DATE != value))
				{
					this.OnENTRY_DATEChanging(value);
					this.SendPropertyChanging();
					this._ENTRY_DATE = value;
					this.SendPropertyChanged("ENTRY_DATE");
					this.OnENTRY_DATEChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ACTIVE", DbType="Bit")]
		public System.Nullable<bool> ACTIVE
		{
			get
			{
				return this._ACTIVE;
			}
			set
			{
				if ((this._ACTIVE != value))
				{
					this.OnACTIVEChanging(value);
					this.SendPropertyChanging();
					this._ACTIVE = value;
					this.SendPropertyChanged("ACTIVE");
					this.OnACTIVEChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="USR_USER_USR_USER_TO_USER_GROUP", Storage="_USR_USER_TO_USER_GROUPs", ThisKey="USER_ID", OtherKey="USER_ID")]
		public EntitySet<USR_USER_TO_USER_GROUP> USR_USER_TO_USER_GROUPs
		{
			get
			{
				return this._USR_USER_TO_USER_GROUPs;
			}
			set
			{
				// Assign replaces the contents of the existing set instead of swapping the
				// EntitySet object, so the attach and detach callbacks keep applying.
				this._USR_USER_TO_USER_GROUPs.Assign(value);
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Runs when a link is added to this user's set. The link's USR_USER setter then records
		/// this user and copies its USER_ID into the link.
		/// </summary>
		private void attach_USR_USER_TO_USER_GROUPs(USR_USER_TO_USER_GROUP entity)
		{
			this.SendPropertyChanging();
			entity.USR_USER = this;
		}
		
		/// <summary>
		/// Runs when a link leaves the set; setting the link's reference to null also clears its
		/// USER_ID.
		/// </summary>
		private void detach_USR_USER_TO_USER_GROUPs(USR_USER_TO_USER_GROUP entity)
		{
			this.SendPropertyChanging();
			entity.USR_USER = null;
		}
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.USR_USER_TO_USER_GROUP")]
	public partial class USR_USER_TO_USER_GROUP : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _USER_TO_USER_GROUP_ID;
		
		private System.Nullable<int> _USER_ID;
		
		private System.Nullable<int> _USER_GROUP_ID;
		
		/// <summary>
		/// Reference to the parent user. It stays unloaded and unassigned until it is read from the
		/// database or set through USR_USER, and the USER_ID setter checks for that state.
		/// </summary>
		private EntityRef<USR_USER> _USR_USER;
		
		private EntityRef<USR_USER_GROUP> _USR_USER_GROUP;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnUSER_TO_USER_GROUP_IDChanging(int value);
    partial void OnUSER_TO_USER_GROUP_IDChanged();
    partial void OnUSER_IDChanging(System.Nullable<int> value);
    partial void OnUSER_IDChanged();
    partial void OnUSER_GROUP_IDChanging(System.Nullable<int> value);
    partial void OnUSER_GROUP_IDChanged();
    #endregion

		public USR_USER_TO_USER_GROUP()
		{
			// A default EntityRef holds no entity and counts as neither loaded nor assigned, so
			// USER_ID and USER_GROUP_ID can be set directly on a new link.
			this._USR_USER = default(EntityRef<USR_USER>);
			this._USR_USER_GROUP = default(EntityRef<USR_USER_GROUP>);
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_USER_TO_USER_GROUP_ID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int USER_TO_USER_GROUP_ID
		{
			get
			{
				return this._USER_TO_USER_GROUP_ID;
			}
			set
			{
				if ((this._USER_TO_USER_GROUP_ID != value))
				{
					this.OnUSER_TO_USER_GROUP_IDChanging(value);
					this.SendPropertyChanging();
					this._USER_TO_USER_GROUP_ID = value;
					this.SendPropertyChanged("USER_TO_USER_GROUP_ID");
					this.OnUSER_TO_USER_GROUP_IDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_USER_ID", DbType="Int")]
		public System.Nullable<int> USER_ID
		{
			get
			{
				return this._USER_ID;
			}
			set
			{
				if ((this._USER_ID != value))
				{
					// Once the user reference is loaded or assigned, the key must change through
					// USR_USER. Changing only the number here would leave it disagreeing with the
					// referenced entity, so the setter throws instead.
					if (this._USR_USER.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnUSER_IDChanging(value);
					this.SendPropertyChanging();
					this._USER_ID = value;
					this.SendPropertyChanged("USER_ID");
					this.OnUSER_IDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_USER_GROUP_ID", DbType="Int")]
		public System.Nullable<int> USER_GROUP_ID
		{
			get
			{
				return this._USER_GROUP_ID;
			}
			set
			{
				if ((this._USER_GROUP_ID != value))
				{
					if (this._USR_USER_GROUP.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnUSER_GROUP_IDChanging(value);
					this.SendPropertyChanging();
					this._USER_GROUP_ID = value;
					this.SendPropertyChanged("USER_GROUP_ID");
					this.OnUSER_GROUP_IDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="USR_USER_USR_USER_TO_USER_GROUP", Storage="_USR_USER", ThisKey="USER_ID", OtherKey="USER_ID", IsForeignKey=true, DeleteRule="CASCADE")]
		public USR_USER USR_USER
		{
			get
			{
				return this._USR_USER.Entity;
			}
			set
			{
				USR_USER previousValue = this._USR_USER.Entity;
				// Runs when the entity differs, or when the reference was never loaded or
				// assigned, even if both values are null. For example, a new link whose USER_ID
				// was set to 5 directly and is then given USR_USER = null goes through and ends
				// with USER_ID null.
				if (((previousValue != value) 
							|| (this._USR_USER.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before Remove so that the detach callback,
						// which sets this property to null again, finds no previous user to
						// remove.
						this._USR_USER.Entity = null;
						previousValue.USR_USER_TO_USER_GROUPs.Remove(this);
					}
					this._USR_USER.Entity = value;
					if ((value != null))
					{
						value.USR_USER_TO_USER_GROUPs.Add(this);
						// Writes the backing field rather than the USER_ID property, whose setter
						// would throw now that the reference is assigned. This also skips the
						// USER_ID notifications and hooks.
						this._USER_ID = value.USER_ID;
					}
					else
					{
						// Clearing the reference also sets the foreign key to null.
						this._USER_ID = default(Nullable<int>);
					}
					this.SendPropertyChanged("USR_USER");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="USR_USER_GROUP_USR_USER_TO_USER_GROUP", Storage="_USR_USER_GROUP", ThisKey="USER_GROUP_ID", OtherKey="USER_GROUP_ID", IsForeignKey=true, DeleteRule="CASCADE")]
		public USR_USER_GROUP USR_USER_GROUP
		{
			get
			{
				return this._USR_USER_GROUP.Entity;
			}
			set
			{
				// Follows the same steps as USR_USER, for the group side of the link. The previous
				// group's set loses this link, the new group's set gains it, and USER_GROUP_ID
				// takes the new group's key or becomes null.
				USR_USER_GROUP previousValue = this._USR_USER_GROUP.Entity;
				if (((previousValue != value) 
							|| (this._USR_USER_GROUP.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._USR_USER_GROUP.Entity = null;
						previousValue.USR_USER_TO_USER_GROUPs.Remove(this);
					}
					this._USR_USER_GROUP.Entity = value;
					if ((value != null))
					{
						value.USR_USER_TO_USER_GROUPs.Add(this);
						this._USER_GROUP_ID = value.USER_GROUP_ID;
					}
					else
					{
						this._USER_GROUP_ID = default(Nullable<int>);
					}
					this.SendPropertyChanged("USR_USER_GROUP");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.USR_USER_GROUP")]
	public partial class USR_USER_GROUP : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _USER_GROUP_ID;
		
		private string _USER_GROUP;
		
		/// <summary>
		/// Links to users in this group, kept in step through attach and detach callbacks like the
		/// set on USR_USER.
		/// </summary>
		private EntitySet<USR_USER_TO_USER_GROUP> _USR_USER_TO_USER_GROUPs;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnUSER_GROUP_IDChanging(int value);
    partial void OnUSER_GROUP_IDChanged();
    partial void OnUSER_GROUPChanging(string value);
    partial void OnUSER_GROUPChanged();
    #endregion

		public USR_USER_GROUP()
		{
			this._USR_USER_TO_USER_GROUPs = new EntitySet<USR_USER_TO_USER_GROUP>(new Action<USR_USER_TO_USER_GROUP>(this.attach_USR_USER_TO_USER_GROUPs), new Action<USR_USER_TO_USER_GROUP>(this.detach_USR_USER_TO_USER_GROUPs));
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_USER_GROUP_ID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int USER_GROUP_ID
		{
			get
			{
				return this._USER_GROUP_ID;
			}
			set
			{
				if ((this._USER_GROUP_ID != value))
				{
					this.OnUSER_GROUP_IDChanging(value);
					this.SendPropertyChanging();
					this._USER_GROUP_ID = value;
					this.SendPropertyChanged("USER_GROUP_ID");
					this.OnUSER_GROUP_IDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_USER_GROUP", DbType="VarChar(100)")]
		public string USER_GROUP
		{
			get
			{
				return this._USER_GROUP;
			}
			set
			{
				if ((this._USER_GROUP != value))
				{
					this.OnUSER_GROUPChanging(value);
					this.SendPropertyChanging();
					this._USER_GROUP = value;
					this.SendPropertyChanged("USER_GROUP");
					this.OnUSER_GROUPChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="USR_USER_GROUP_USR_USER_TO_USER_GROUP", Storage="_USR_USER_TO_USER_GROUPs", ThisKey="USER_GROUP_ID", OtherKey="USER_GROUP_ID")]
		public EntitySet<USR_USER_TO_USER_GROUP> USR_USER_TO_USER_GROUPs
		{
			get
			{
				return this._USR_USER_TO_USER_GROUPs;
			}
			set
			{
				// As on USR_USER, the contents are replaced in place so the callbacks keep running
				// for each link added or removed.
				this._USR_USER_TO_USER_GROUPs.Assign(value);
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Called when a link joins this group's set; the link's USR_USER_GROUP setter stores this
		/// group and copies its USER_GROUP_ID into the link.
		/// </summary>
		private void attach_USR_USER_TO_USER_GROUPs(USR_USER_TO_USER_GROUP entity)
		{
			this.SendPropertyChanging();
			entity.USR_USER_GROUP = this;
		}
		
		/// <summary>
		/// Called when a link leaves the set; the link's group reference and USER_GROUP_ID both
		/// become null.
		/// </summary>
		private void detach_USR_USER_TO_USER_GROUPs(USR_USER_TO_USER_GROUP entity)
		{
			this.SendPropertyChanging();
			entity.USR_USER_GROUP = null;
		}
	}
}
#pragma warning restore 1591
