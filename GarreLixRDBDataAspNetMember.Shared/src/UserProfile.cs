/*
 * Carries one user profile value row as a data-contract entity. ShallowCopy builds a new
 * UserProfile from the key, owner and type fields, and copies StringValue and BinaryValue only
 * when allData is true. It keeps IsPersisted and marks the copy StartAutoUpdating. The IDbEntity
 * form always uses the default allData of false.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GarreLix.RDB.Data.AspNetMember
{
    /// <summary>
    /// One named profile value of a user in an application, of the type TypeID names.
    /// Its fields carry no per-field change tracking.
    /// </summary>
    [Serializable]
    [DataContract]
    public class UserProfile : IDbEntity
    {
        private bool _isPersisted = false;
        [DataMember]
        public bool IsPersisted
        {
            get { return _isPersisted; }
            set { _isPersisted = value; }
        }

        /// <summary>
        /// Not a data member, so it is not serialized. A new or deserialized object has it false,
        /// while a copy from ShallowCopy always has it true.
        /// </summary>
        private bool _startAutoUpdating = false;
        public bool StartAutoUpdating
        {
            get { return _startAutoUpdating; }
            set { _startAutoUpdating = value; }
        }

        public UserProfile()
        {
        }

        private long _ID;
        /// <summary>
        /// A new UserProfile has ID 0. Program sends profiles that way and reads the stored key
        /// back from UpdatedItem.
        /// </summary>
        [Key]
        [Editable(false)]
        [DataMember(IsRequired = true)]
        public long ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        private string _PropName;
        [Editable(false)]
        [DataMember(IsRequired = true)]
        public string PropName
        {
            get { return _PropName; }
            set { _PropName = value; }
        }

        private string _UserID;
        [Editable(false)]
        [DataMember(IsRequired = true)]
        public string UserID
        {
            get { return _UserID; }
            set { _UserID = value; }
        }

        private string _ApplicationID;
        [Editable(true)]
        [DataMember(IsRequired = false)]
        public string ApplicationID
        {
            get { return _ApplicationID; }
            set { _ApplicationID = value; }
        }

        /// <summary>
        /// Program fills this from the ID of a stored UserProfileType, whose key is also an int.
        /// </summary>
        private int _TypeID;
        [Editable(true)]
        [DataMember(IsRequired = true)]
        public int TypeID
        {
            get { return _TypeID; }
            set { _TypeID = value; }
        }

        private string _StringValue;
        [Editable(true)]
        [DataMember(IsRequired = false)]
        public string StringValue
        {
            get { return _StringValue; }
            set { _StringValue = value; }
        }

        private byte[] _BinaryValue;
        [Editable(true)]
        [DataMember(IsRequired = false)]
        public byte[] BinaryValue
        {
            get { return _BinaryValue; }
            set { _BinaryValue = value; }
        }

        /// <summary>
        /// Through the interface allData stays false, so such copies lack StringValue and
        /// BinaryValue even when the source has them.
        /// </summary>
        IDbEntity IDbEntity.ShallowCopy(bool preserveState) { return this.ShallowCopy(preserveState: preserveState); }
        /// <summary>
        /// allData decides whether StringValue and BinaryValue are copied. There is no change state to preserve.
        /// </summary>
        public UserProfile ShallowCopy(bool allData = false, bool preserveState = false)
        {
            UserProfile other = new UserProfile();
            other.ID = this.ID;
            other.PropName = this.PropName;
            other.UserID = this.UserID;
            other.ApplicationID = this.ApplicationID;
            other.TypeID = this.TypeID;
            if (allData)
            {
                other.StringValue = this.StringValue;
                // The array itself is not copied. Both objects then share it, so writing to its
                // bytes through one shows through the other.
                other.BinaryValue = this.BinaryValue;
            }
            other.IsPersisted = this.IsPersisted;
            other.StartAutoUpdating = true;
            return other;
        }
    }
}
