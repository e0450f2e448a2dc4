using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GarreLix.RDB.Data.AspNetMember
{
    /// <summary>
    /// Membership of one user in one role, keyed by RoleID plus UserID.
    /// Its fields carry no per-field change tracking.
    /// </summary>
    [Serializable]
    [DataContract]
    public class UsersInRole : IDbEntity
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

        public UsersInRole()
        {
        }

        private int _RoleID;
        [Key]
        [Editable(false)]
        [DataMember(IsRequired = true)]
        public int RoleID
        {
            get { return _RoleID; }
            set { _RoleID = value; }
        }

        private string _UserID;
        [Key]
        [Editable(false)]
        [DataMember(IsRequired = true)]
        public string UserID
        {
            get { return _UserID; }
            set { _UserID = value; }
        }

        IDbEntity IDbEntity.ShallowCopy(bool preserveState) { return this.ShallowCopy(preserveState: preserveState); }
        /// <summary>
        /// Copies every field; allData and preserveState change nothing, as there is no change state.
        /// </summary>
        public UsersInRole ShallowCopy(bool allData = false, bool preserveState = false)
        {
            UsersInRole other = new UsersInRole();
            other.RoleID = this.RoleID;
            other.UserID = this.UserID;
            other.IsPersisted = this.IsPersisted;
            other.StartAutoUpdating = true;
            return other;
        }
    }
}
