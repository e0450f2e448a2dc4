/*
 * Describes one profile value type as a data-contract entity. ShallowCopy builds a fresh object,
 * copies all four data fields and IsPersisted, and sets StartAutoUpdating to true.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GarreLix.RDB.Data.AspNetMember
{
    /// <summary>
    /// How a profile value is stored: its CLR type and how it is serialized.
    /// Its fields carry no per-field change tracking.
    /// </summary>
    [Serializable]
    [DataContract]
    public class UserProfileType : IDbEntity
    {
        private bool _isPersisted = false;
        [DataMember]
        public bool IsPersisted
        {
            get { return _isPersisted; }
            set { _isPersisted = value; }
        }

        private bool _startAutoUpdating = false;
        public bool StartAutoUpdating
        {
            get { return _startAutoUpdating; }
            set { _startAutoUpdating = value; }
        }

        public UserProfileType()
        {
        }

        /// <summary>
        /// Key of the type. UserProfile.TypeID holds this int to name the type of a stored value.
        /// </summary>
        private int _ID;
        [Key]
        [Editable(false)]
        [DataMember(IsRequired = true)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        private string _ClrType;
        [Editable(false)]
        [DataMember(IsRequired = true)]
        public string ClrType
        {
            get { return _ClrType; }
            set { _ClrType = value; }
        }

        /// <summary>
        /// The only data field here that the contract does not require, so it may arrive null,
        /// while ClrType and SerializeType must be sent.
        /// </summary>
        private string _SerializationProvider;
        [Editable(false)]
        [DataMember(IsRequired = false)]
        public string SerializationProvider
        {
            get { return _SerializationProvider; }
            set { _SerializationProvider = value; }
        }

        private string _SerializeType;
        [Editable(false)]
        [DataMember(IsRequired = true)]
        public string SerializeType
        {
            get { return _SerializeType; }
            set { _SerializeType = value; }
        }

        /// <summary>
        /// The interface form passes only preserveState. Since every field is copied either way, it
        /// gives the same copy as the public method.
        /// </summary>
        IDbEntity IDbEntity.ShallowCopy(bool preserveState) { return this.ShallowCopy(preserveState: preserveState); }
        /// <summary>
        /// Copies every field; allData and preserveState change nothing, as there is no change state.
        /// </summary>
        public UserProfileType ShallowCopy(bool allData = false, bool preserveState = false)
        {
            UserProfileType other = new UserProfileType();
            other.ID = this.ID;
            other.ClrType = this.ClrType;
            other.SerializationProvider = this.SerializationProvider;
            other.SerializeType = this.SerializeType;
            other.IsPersisted = this.IsPersisted;
            // A copy always starts with StartAutoUpdating true, whatever the source holds.
            other.StartAutoUpdating = true;
            return other;
        }
    }
}
