using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace GarreLix.RDB.Data.AspNetMember
{
#region UsersInRoleSetConstraints

    /// <summary>
    /// Filter constraints for a users-in-role listing. Each of the two wrappers must be non-null
    /// for IsTheSameAs.
    /// </summary>
    [Serializable]
    [DataContract]
    public class UsersInRoleSetConstraints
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
                        (RoleIDWrap != null ? RoleIDWrap.CacheKey : "") + "_"
                        + (UserIDWrap != null ? UserIDWrap.CacheKey : "") + "_"
                        ;
                }
                return _cacheKey; 
            }
        }

        [DataMember]
        public ForeignKeyData<int> RoleIDWrap { get; set; }
        [DataMember]
        public ForeignKeyData<string> UserIDWrap { get; set; }

        [DataMember]
        public int ItemCount { get; set; }

        /// <summary>
        /// Compares only KeyValue. It throws if any wrapper on either side is null, or if the
        /// argument is null.
        /// </summary>
        public bool IsTheSameAs(UsersInRoleSetConstraints constraints)
        {
            return (
                    this.RoleIDWrap.KeyValue == constraints.RoleIDWrap.KeyValue
                    && this.UserIDWrap.KeyValue == constraints.UserIDWrap.KeyValue
                    );
        }
    }

    [Serializable]
    [DataContract]
    public class UsersInRoleSetConstraintsColl
    {
        [DataMember]
        public long AllCounts { get; set; }

        [DataMember]
        public string NextPageId { get; set; }

        [DataMember]
        public UsersInRoleSetConstraints[] AvailableOnes { get; set; }
    }
#endregion
}
