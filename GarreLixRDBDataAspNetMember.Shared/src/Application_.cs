using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GarreLix.RDB.Data.AspNetMember
{
    /// <summary>
    /// An application that users are members of, keyed by ID; Name is its natural key.
    /// Its fields carry no per-field change tracking.
    /// </summary>
    [Serializable]
    [DataContract]
    public class Application_ : IDbEntity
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

        /// <summary>
        /// The natural key, Name, computed on first read and then kept.
        /// </summary>
        private string _distinctString = null;
        [DataMember]
        public string DistinctString
        {
            get
            {
                if (_distinctString == null) _distinctString = Name;
                return _distinctString;
            }
            set { _distinctString = value; }
        }

        public Application_()
        {
        }

        private string _ID;
        [Key]
        [Editable(false)]
        [DataMember(IsRequired = true)]
        public string ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        private string _Name;
        [Editable(false)]
        [DataMember(IsRequired = true)]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        IDbEntity IDbEntity.ShallowCopy(bool preserveState) { return this.ShallowCopy(preserveState: preserveState); }
        /// <summary>
        /// Copies every field; allData and preserveState change nothing, as there is no change state.
        /// </summary>
        public Application_ ShallowCopy(bool allData = false, bool preserveState = false)
        {
            Application_ other = new Application_();
            other.ID = this.ID;
            other.Name = this.Name;
            other.DistinctString = this.DistinctString;
            other.IsPersisted = this.IsPersisted;
            other.StartAutoUpdating = true;
            return other;
        }
    }
}
