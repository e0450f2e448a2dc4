/*
 * Holds one membership row that ties a user to an application, keyed by ApplicationID plus UserID,
 * and tracks which of its four editable fields changed so that only those need writing back. A
 * setter raises its field's modified flag only while StartAutoUpdating is true, so the copy and
 * merge routines turn it off while filling values and back on afterwards. MergeChanges,
 * UpdateChanges and NormalizeValues move and reconcile those flags between instances, while
 * ShallowCopy and the GetObjectData/constructor pair carry an instance through a JSON byte array.
 * The related User and Application_ objects are fetched lazily through delegates the caller
 * supplies.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.ComponentModel.DataAnnotations;
using System.ServiceModel;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.IO;

namespace GarreLix.RDB.Data.AspNetMember
{
#region BackBone

    [Serializable]
    [DataContract]
    public class UserAppMember : IDbEntity
    {
        /// <summary>
        /// Not a data member, so it is left out of the JSON contract; nothing in this class reads
        /// it.
        /// </summary>
        public bool IsOperationHandled = false;
        private bool _isPersisted = false;
        [DataMember]
        public bool IsPersisted
        {
            get { return _isPersisted; }
            set { _isPersisted = value; }
        }

        /// <summary>
        /// Defaults to false, so an instance built with the parameterless constructor records no
        /// modifications until a caller sets this to true. Copies from ShallowCopy, instances
        /// rebuilt by the deserializing constructor and any instance passed through NormalizeValues
        /// end with it true.
        /// </summary>
        private bool _startAutoUpdating = false;
        public bool StartAutoUpdating
        {
            get { return _startAutoUpdating; }
            set { _startAutoUpdating = value; }
        }

        private int _updateIndex = -1;
        [DataMember]
        public int UpdateIndex
        {
            get { return _updateIndex; }
            set { _updateIndex = value; }
        }

        /// <summary>
        /// Starts true, so a new instance counts as changed until UpdateChanges finds no
        /// differences or ShallowCopy without preserveState clears it on the copy.
        /// </summary>
        private bool _isEntityChanged = true;

        public string SignatureString
        {
            get
            {
                // Both key fields are always listed, then each data field whose modified flag is
                // set, and Trim drops the final line break. With ApplicationID 'a1', UserID 'u1'
                // and only MemberStatus modified to 'Active', the result is three lines, the last
                // being 'Modified [MemberStatus] = Active'.
                string ret = "";
                ret += "ApplicationID = " + this.ApplicationID + "\r\n";
                ret += "UserID = " + this.UserID + "\r\n";
                if (this.IsCommentModified) ret += "Modified [Comment] = " + this.Comment + "\r\n";
                if (this.IsLastActivityDateModified) ret += "Modified [LastActivityDate] = " + this.LastActivityDate + "\r\n";
                if (this.IsLastStatusChangeModified) ret += "Modified [LastStatusChange] = " + this.LastStatusChange + "\r\n";
                if (this.IsMemberStatusModified) ret += "Modified [MemberStatus] = " + this.MemberStatus + "\r\n";
                return ret.Trim();
            }
        }
        private string _distinctString = null;
        [DataMember]
        public string DistinctString
        {
            get
            {
                // Computed on first read and then cached, so later changes to the keys or to the
                // related objects don't show until a new value is stored through the setter.
                if (_distinctString == null) _distinctString = GetDistinctString(true);
                return _distinctString;
            }
            set { _distinctString = value; }
        }

        private string GetDistinctString(bool ShowPathInfo)
        {
            // Both loads use the DelLoad delegates and keep any related object already present;
            // when neither object is available the result is just ' in '.
            LoadUserRef();
            LoadApplication_Ref();
            return string.Format("{0} in {1}",
                    UserRef != null ? UserRef.DistinctString : "",
                    Application_Ref != null ? Application_Ref.DistinctString : ""
                    );
        }

        [DataMember]
        public bool IsEntityChanged
        {
            get { return _isEntityChanged; }
            set { _isEntityChanged = value; }
        }


        private bool _isDeleted = false;
        [DataMember]
        public bool IsDeleted
        {
            get { return _isDeleted; }
            set { _isDeleted = value; }
        }
        public string CacheKey
        {
            get
            {
                // ApplicationID 'a1' and UserID 'u1' give 'a1:u1'; a null part becomes empty text,
                // so two null keys give ':'.
                return ApplicationID + ":" + UserID;
            }
        }
        #endregion 
        
        public UserAppMember()
        {
        }


        /// <summary>
        /// Reads the 'data' byte array that GetObjectData wrote, decodes it into a temporary
        /// instance and merges that into this one.
        /// </summary>
        public UserAppMember(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            DataContractJsonSerializer ser = new DataContractJsonSerializer(typeof(UserAppMember));
			MemoryStream ms = new MemoryStream();
            byte[] jsonData = (byte[])info.GetValue("data", typeof(byte[]));
            ms.Write(jsonData, 0, jsonData.Length);
            ms.Position = 0;
			UserAppMember data = ser.ReadObject(ms) as UserAppMember;
            // IsPersisted false forces MergeChanges into its full-copy branch, and auto-updating
            // off keeps the setters from raising flags. Only IsPersisted, the keys, the four data
            // fields and their flags pass across; IsEntityChanged, IsDeleted, UpdateIndex,
            // IsCommentLoaded and DistinctString keep this instance's defaults.
            this.IsPersisted = false;
            this.StartAutoUpdating = false;
            UserAppMember.MergeChanges(data, this);
            this.StartAutoUpdating = true;
        }

        /// <summary>
        /// Writes a ShallowCopy with all data and state: Comment, the modified flags and
        /// IsEntityChanged travel along, loader delegates do not. It also fills DistinctString,
        /// which may run the DelLoad delegates.
        /// </summary>
        public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) 
        {
			DataContractJsonSerializer ser = new DataContractJsonSerializer(typeof(UserAppMember));
			MemoryStream ms = new MemoryStream();
        	// The JSON bytes are stored under the single key 'data', which the deserializing
        	// constructor reads back.
        	ser.WriteObject( ms, this.ShallowCopy(true, true) );
            info.AddValue("data", ms.ToArray(), typeof(byte[]));
        }


        #region Field Data Members

        private string _ApplicationID;
        [Key]
        [Editable(false)]
        [DataMember(IsRequired = true)]
        public string ApplicationID
        {
            get
            {
                return this._ApplicationID;
            }
    
            // The key setters never touch a modified flag, so a change of key is not recorded as a
            // change.
            set
            {
                if( this._ApplicationID != value)
                {
                        this._ApplicationID = value;
                }
            }
        }


        private string _UserID;
        [Key]
        [Editable(false)]
        [DataMember(IsRequired = true)]
        public string UserID
        {
            get
            {
                return this._UserID;
            }
    
            set
            {
                if( this._UserID != value)
                {
                        this._UserID = value;
                }
            }
        }
        

        private string _Comment;
        [DataMember(IsRequired = false)]
        [Editable(true)]
        public string Comment
        {
            get
            {
                return this._Comment;
            }
    
            // Assigning an equal value does nothing. A different value raises IsCommentModified
            // only while StartAutoUpdating is true, and the other three editable setters follow
            // the same pattern.
            set
            {
                if( this._Comment != value)
                {
                        this._Comment = value;
                        if(StartAutoUpdating)
                        {
                            IsCommentModified = true;
                        }
                }
            }
        }


        private bool _isCommentModified = false;
        [DataMember]
        public bool IsCommentModified
        {
            get
            {
                return this._isCommentModified;
            }
            set
            {
                this._isCommentModified = value;
            }
        }


        /// <summary>
        /// NormalizeValues sets this when Comment is modified. Neither ShallowCopy nor the
        /// deserializing constructor carries it.
        /// </summary>
        private bool _isCommentLoaded = false;
        [DataMember]
        public bool IsCommentLoaded
        {
            get
            {
                return this._isCommentLoaded;
            }
            set
            {
                this._isCommentLoaded = value;
            }
        }

        

        private DateTime? _LastActivityDate = default(DateTime?);
        [Editable(true)]
        [DataMember(IsRequired = false)]
        public DateTime? LastActivityDate
        {
            get
            {
                return this._LastActivityDate;
            }
    
            set
            {
                // The comparison is lifted over DateTime?: null against a value counts as
                // different, and null against null counts as equal.
                if( this._LastActivityDate != value)
                {
                        this._LastActivityDate = value;
                        if(StartAutoUpdating)
                        {
                            IsLastActivityDateModified = true;
                        }
                }
            }
        }


        private bool _isLastActivityDateModified = false;
        [DataMember]
        public bool IsLastActivityDateModified
        {
            get
            {
                return this._isLastActivityDateModified;
            }
            set
            {
                this._isLastActivityDateModified = value;
            }
        }
        

        private DateTime? _LastStatusChange = default(DateTime?);
        [Editable(true)]
        [DataMember(IsRequired = false)]
        public DateTime? LastStatusChange
        {
            get
            {
                return this._LastStatusChange;
            }
    
            set
            {
                if( this._LastStatusChange != value)
                {
                        this._LastStatusChange = value;
                        if(StartAutoUpdating)
                        {
                            IsLastStatusChangeModified = true;
                        }
                }
            }
        }


        private bool _isLastStatusChangeModified = false;
        [DataMember]
        public bool IsLastStatusChangeModified
        {
            get
            {
                return this._isLastStatusChangeModified;
            }
            set
            {
                this._isLastStatusChangeModified = value;
            }
        }
        

        private string _MemberStatus;
        /// <summary>
        /// The 50-character limit is only an annotation for validators; the setter stores longer
        /// text as it is.
        /// </summary>
        [DataMember(IsRequired = false)]
        [StringLength(50)]
        [Editable(true)]
        public string MemberStatus
        {
            get
            {
                return this._MemberStatus;
            }
    
            set
            {
                if( this._MemberStatus != value)
                {
                        this._MemberStatus = value;
                        if(StartAutoUpdating)
                        {
                            IsMemberStatusModified = true;
                        }
                }
            }
        }


        private bool _isMemberStatusModified = false;
        [DataMember]
        public bool IsMemberStatusModified
        {
            get
            {
                return this._isMemberStatusModified;
            }
            set
            {
                this._isMemberStatusModified = value;
            }
        }
        #endregion 

        #region Navigation Data Members

        private Application_ _Application_Ref;
        [DataMember]
        public Application_ Application_Ref
        {
            get
            {
                // While the field is null, every read calls AutoLoadApplication_Ref, so a delegate
                // that returns null is called again on the next read.
                if(_Application_Ref == null && AutoLoadApplication_Ref != null)
                {
                    _Application_Ref = AutoLoadApplication_Ref();
                }
                return _Application_Ref; 
            }
            set
            {
                _Application_Ref = value;
            }
        }

        /// <summary>
        /// DelLoad is used only by LoadApplication_Ref, and through it by GetDistinctString.
        /// AutoLoad is used only by the property getter. Neither delegate survives ShallowCopy or
        /// serialization.
        /// </summary>
        public Func<Application_> DelLoadApplication_Ref;
        public Func<Application_> AutoLoadApplication_Ref;
        public void LoadApplication_Ref()
        {
            // An object already present, whether it was assigned or loaded, is never replaced.
            if(_Application_Ref != null) return;
            if(DelLoadApplication_Ref != null) _Application_Ref = DelLoadApplication_Ref();
        }
        

        private User _UserRef;
        [DataMember]
        public User UserRef
        {
            get
            {
                if(_UserRef == null && AutoLoadUserRef != null)
                {
                    _UserRef = AutoLoadUserRef();
                }
                return _UserRef; 
            }
            set
            {
                _UserRef = value;
            }
        }

        public Func<User> DelLoadUserRef;
        public Func<User> AutoLoadUserRef;
        public void LoadUserRef()
        {
            if(_UserRef != null) return;
            if(DelLoadUserRef != null) _UserRef = DelLoadUserRef();
        }
        #endregion 

        /// <summary>
        /// Compares only the two key fields by string value and ignores data fields and flags;
        /// IsEntityTheSame gives the same answer.
        /// </summary>
        public bool IsEntityIdentical(UserAppMember other)
        {
            if (other == null) { return false; }
            if (this.ApplicationID != other.ApplicationID) { return false; }
            if (this.UserID != other.UserID) { return false; }
            return true;
        }

        public bool IsEntityTheSame(UserAppMember other)
        {
            if (other == null) { return false; }
            return (this.ApplicationID == other.ApplicationID && this.UserID == other.UserID);
        }

        /// <summary>
        /// Throws NullReferenceException if either argument is null.
        /// </summary>
        public static void MergeChanges(UserAppMember from, UserAppMember to)
        {
            // For a persisted target, a field is taken from the source only when the source marked
            // it modified and the target has not, so the target's own pending edits win. Example:
            // the source has MemberStatus 'A' flagged and the target has 'B' unflagged, so the
            // target becomes 'A' and is flagged. Had the target flagged 'B', it would keep 'B'.
            if (to.IsPersisted) // target data has already persisted at least once
            {
                if (from.IsCommentModified && !to.IsCommentModified)
                {
                    to.Comment = from.Comment;
                    // The flag is set explicitly because the setter raises it only while the
                    // target's StartAutoUpdating is true.
                    to.IsCommentModified = true;
                }

                if (from.IsLastActivityDateModified && !to.IsLastActivityDateModified)
                {
                    to.LastActivityDate = from.LastActivityDate;
                    to.IsLastActivityDateModified = true;
                }

                if (from.IsLastStatusChangeModified && !to.IsLastStatusChangeModified)
                {
                    to.LastStatusChange = from.LastStatusChange;
                    to.IsLastStatusChangeModified = true;
                }

                if (from.IsMemberStatusModified && !to.IsMemberStatusModified)
                {
                    to.MemberStatus = from.MemberStatus;
                    to.IsMemberStatusModified = true;
                }
            }
            else // target data is 'persisting to' the first time
            {
                // Every value and flag is overwritten. Each flag is assigned after its value, so
                // any flag the setter raised is replaced by the source's. IsEntityChanged and the
                // related objects are not copied.
                to.IsPersisted = from.IsPersisted;
                to.ApplicationID = from.ApplicationID;
                to.UserID = from.UserID;
                to.Comment = from.Comment;
                to.IsCommentModified = from.IsCommentModified;
                to.LastActivityDate = from.LastActivityDate;
                to.IsLastActivityDateModified = from.IsLastActivityDateModified;
                to.LastStatusChange = from.LastStatusChange;
                to.IsLastStatusChangeModified = from.IsLastStatusChangeModified;
                to.MemberStatus = from.MemberStatus;
                to.IsMemberStatusModified = from.IsMemberStatusModified;
            }
        }

        public void UpdateChanges(UserAppMember newdata)
        {
            // Only the four editable fields are compared, never the keys. Each differing field is
            // copied and flagged whatever StartAutoUpdating is. A null newdata throws.
            int changedFieldsCount = 0;
            if(this.Comment != newdata.Comment)
            {
                this.Comment = newdata.Comment;
                this.IsCommentModified = true;
                changedFieldsCount++;
            }
            if (this.LastActivityDate != newdata.LastActivityDate)
            {
                this.LastActivityDate = newdata.LastActivityDate;
                this.IsLastActivityDateModified = true;
                changedFieldsCount++;
            }
            if (this.LastStatusChange != newdata.LastStatusChange)
            {
                this.LastStatusChange = newdata.LastStatusChange;
                this.IsLastStatusChangeModified = true;
                changedFieldsCount++;
            }
            if(this.MemberStatus != newdata.MemberStatus)
            {
                this.MemberStatus = newdata.MemberStatus;
                this.IsMemberStatusModified = true;
                changedFieldsCount++;
            }
            
            // The flag is overwritten, not accumulated: with no differences IsEntityChanged
            // becomes false even if it was true, while field flags raised earlier stay set. If
            // only LastStatusChange differs, the count is 1 and the result is true.
            this.IsEntityChanged = (changedFieldsCount > 0);
        }

        public void NormalizeValues()
        {
            // Auto-updating is always left on at the end, whatever its earlier value.
            this.StartAutoUpdating = false;
            // This step only raises IsEntityChanged from the field flags; it never clears it.
            if (IsEntityChanged == false)
            {
                this.IsEntityChanged = (this.IsCommentModified || this.IsLastActivityDateModified || this.IsLastStatusChangeModified || this.IsMemberStatusModified);
            }
            // A modified Comment is treated as loaded.
            if (this.IsCommentModified == true && this.IsCommentLoaded != true)
            {
                this.IsCommentLoaded = true;
            }
            this.StartAutoUpdating = true;
        }

        /// <summary>
        /// The interface copy passes allData false, so the result has a null, unflagged Comment.
        /// </summary>
        IDbEntity IDbEntity.ShallowCopy(bool preserveState) { return this.ShallowCopy(preserveState:preserveState); } 
        public UserAppMember ShallowCopy(bool allData = false, bool preserveState = false)
        {
            UserAppMember other = new UserAppMember();
            // Auto-updating is off while copying so the setters raise no flags; each flag is then
            // either copied or forced to false according to preserveState.
            other.StartAutoUpdating = false;
            other.ApplicationID = this.ApplicationID;
            other.UserID = this.UserID;

            other.LastActivityDate = this.LastActivityDate;
            if(preserveState) 
            {
                other.IsLastActivityDateModified = this.IsLastActivityDateModified;
            }
            else
            {
                other.IsLastActivityDateModified = false;
            }

            other.LastStatusChange = this.LastStatusChange;
            if(preserveState) 
            {
                other.IsLastStatusChangeModified = this.IsLastStatusChangeModified;
            }
            else
            {
                other.IsLastStatusChangeModified = false;
            }

            other.MemberStatus = this.MemberStatus;
            if(preserveState) 
            {
                other.IsMemberStatusModified = this.IsMemberStatusModified;
            }
            else
            {
                other.IsMemberStatusModified = false;
            }

            // Comment is the only field gated by allData.
            if(allData)
            {
                other.Comment = this.Comment;
                if(preserveState) 
                {
                    other.IsCommentModified = this.IsCommentModified;
                }
                else
                {
                    other.IsCommentModified = false;
                }
            }

            // The text is computed fresh from this instance, which may run its DelLoad delegates
            // and cache the related objects here. The copy gets no related objects or delegates.
            other.DistinctString = this.GetDistinctString(true);
            // IsPersisted is copied whatever preserveState says. UpdateIndex, IsDeleted and
            // IsCommentLoaded keep the copy's defaults.
            other.IsPersisted = this.IsPersisted;
            if(preserveState) 
            {
                other.IsEntityChanged = this.IsEntityChanged;
            }
            else
            {
                other.IsEntityChanged = false;
            }
            other.StartAutoUpdating = true;
            return other;
        }

        public override string ToString()
        {
            // Lists the keys and the three fields other than Comment, each with its modified
            // state; Comment is not shown.
            StringBuilder sb = new StringBuilder();
            sb.Append("\r\n----===== [[UserAppMember]] =====----\r\n  ApplicationID = '" + this.ApplicationID + "'");
            sb.Append(" (natural id)");
            sb.Append("\r\n  UserID = '" + this.UserID + "'");
            sb.Append(" (natural id)");
            sb.Append("\r\n  LastActivityDate = " + (LastActivityDate.HasValue ? LastActivityDate.Value.ToString() : "null") );
            if (IsLastActivityDateModified)
            {
                sb.Append(" (modified)");
            }
            else
            {
                sb.Append(" (unchanged)");
            }
            sb.Append("\r\n  LastStatusChange = " + (LastStatusChange.HasValue ? LastStatusChange.Value.ToString() : "null") );
            if (IsLastStatusChangeModified)
            {
                sb.Append(" (modified)");
            }
            else
            {
                sb.Append(" (unchanged)");
            }
            sb.Append("\r\n  MemberStatus = '" + (MemberStatus != null ? MemberStatus : "null") + "'" );
            if (IsMemberStatusModified)
            {
                sb.Append(" (modified)");
            }
            else
            {
                sb.Append(" (unchanged)");
            }
            sb.Append("\r\n");
            return sb.ToString();
        }
    }

    /// <summary>
    /// Carries the outcome of an update as two integer status codes, the updated item and a
    /// conflicting item.
    /// </summary>
    [Serializable]
    [DataContract]
    public class UserAppMemberUpdateResult : IUpdateResult
    {
        private int _opStatus;
        [DataMember]
        public int OpStatus
        {
            get { return _opStatus; }
            set { _opStatus = value; }
        }
        private int _relatedOpStatus;
        [DataMember]
        public int RelatedOpStatus
        {
            get { return _relatedOpStatus; }
            set { _relatedOpStatus = value; }
        }
        [DataMember]
        public UserAppMember UpdatedItem { get; set; }
        [DataMember]
        public UserAppMember ConflictItem { get; set; }
        /// <summary>
        /// Falls back to the text 'NULL' when no updated item is set; ConflictItem is not
        /// described.
        /// </summary>
        public string EntityInfo { get { return (UpdatedItem != null) ? UpdatedItem.ToString() : "NULL"; } }
    }
}
