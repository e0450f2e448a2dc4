using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace GarreLix.RDB.Data.AspNetMember
{
#region RoleSetConstraints

    /// <summary>
    /// Filter constraints for a role listing. Each of the two wrappers must be non-null
    /// for IsTheSameAs.
    /// </summary>
    [Serializable]
    [DataContract]
    public class RoleSetConstraints
    {
        private string _cacheKey = null;
        public string CacheKey
        {
            get 
            {
                // Built once and kept, so changing a wrapper afterwards does not change the key. A
                // null wrapper adds an empty segment, for example "A__".
                if(_cacheKey == null)
                {

                    _cacheKey = 
                        (ApplicationIDWrap != null ? ApplicationIDWrap.CacheKey : "") + "_"
                        + (ParentIDWrap != null ? ParentIDWrap.CacheKey : "") + "_"
                        ;
                }
                return _cacheKey; 
            }
        }

        [DataMember]
        public ForeignKeyData<string> ApplicationIDWrap { get; set; }
        [DataMember]
        public ForeignKeyData<int?> ParentIDWrap { get; set; }

        [DataMember]
        public int ItemCount { get; set; }

        /// <summary>
        /// Compares only KeyValue. It throws if any wrapper on either side is null, or if the
        /// argument is null.
        /// </summary>
        public bool IsTheSameAs(RoleSetConstraints constraints)
        {
            return (
                    this.ApplicationIDWrap.KeyValue == constraints.ApplicationIDWrap.KeyValue
                    && this.ParentIDWrap.KeyValue == constraints.ParentIDWrap.KeyValue
                    );
        }
    }

    [Serializable]
    [DataContract]
    public class RoleSetConstraintsColl
    {
        [DataMember]
        public long AllCounts { get; set; }

        [DataMember]
        public string NextPageId { get; set; }

        [DataMember]
        public RoleSetConstraints[] AvailableOnes { get; set; }
    }
#endregion
}
