/*
 * Holds one role as a serializable data contract: its key, name, owning application, optional
 * parent and description, plus two flags. IsPersisted travels in the data contract and
 * StartAutoUpdating does not. ShallowCopy is the only code here that sets StartAutoUpdating.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GarreLix.RDB.Data.AspNetMember
{
    /// <summary>
    /// A role of an application. Roles form a tree through ParentID; a root has none.
    /// Its fields carry no per-field change tracking.
    /// </summary>
    [Serializable]
    [DataContract]
    public class Role : IDbEntity
    {
        /// <summary>
        /// Serialized with the entity and carried over by ShallowCopy.
        /// </summary>
        private bool _isPersisted = false;
        [DataMember]
        public bool IsPersisted
        {
            get { return _isPersisted; }
            set { _isPersisted = value; }
        }

        /// <summary>
        /// Has no DataMember, so it is left out of the data contract and reads false on a
        /// deserialized role.
        /// </summary>
        private bool _startAutoUpdating = false;
        public bool StartAutoUpdating
        {
            get { return _startAutoUpdating; }
            set { _startAutoUpdating = value; }
        }

        public Role()
        {
        }

        /// <summary>
        /// The key, and not editable. Because IsRequired is set, deserialization fails when the ID
        /// member is missing.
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

        private string _RoleName;
        [Editable(false)]
        [DataMember(IsRequired = true)]
        public string RoleName
        {
            get { return _RoleName; }
            set { _RoleName = value; }
        }

        private string _ApplicationID;
        [Editable(false)]
        [DataMember(IsRequired = true)]
        public string ApplicationID
        {
            get { return _ApplicationID; }
            set { _ApplicationID = value; }
        }

        /// <summary>
        /// Optional in the contract, so a message without it deserializes to null.
        /// </summary>
        private int? _ParentID;
        [Editable(true)]
        [DataMember(IsRequired = false)]
        public int? ParentID
        {
            get { return _ParentID; }
            set { _ParentID = value; }
        }

        private string _Description;
        [Editable(true)]
        [DataMember(IsRequired = false)]
        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }

        /// <summary>
        /// Called through IDbEntity, allData keeps its default of false, so the copy has no
        /// Description.
        /// </summary>
        IDbEntity IDbEntity.ShallowCopy(bool preserveState) { return this.ShallowCopy(preserveState: preserveState); }
        /// <summary>
        /// allData decides whether Description is copied. There is no change state to preserve.
        /// </summary>
        public Role ShallowCopy(bool allData = false, bool preserveState = false)
        {
            Role other = new Role();
            other.ID = this.ID;
            other.RoleName = this.RoleName;
            other.ApplicationID = this.ApplicationID;
            other.ParentID = this.ParentID;
            if (allData)
            {
                other.Description = this.Description;
            }
            other.IsPersisted = this.IsPersisted;
            // Set to true on every copy, whatever the source holds, while IsPersisted is carried
            // over unchanged.
            other.StartAutoUpdating = true;
            return other;
        }
    }
}
