using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace GarreLix.RDB.Data.AspNetMember
{
#region UserAppMemberSetConstraints

    /// <summary>
    /// Filter constraints for a user-app-member listing. Each of the two wrappers must be non-null
    /// for IsTheSameAs.
    /// </summary>
    [Serializable]
    [DataContract]
    public class UserAppMemberSetConstraints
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
                        + (UserIDWrap != null ? UserIDWrap.CacheKey : "") + "_"
                        ;
                }
                return _cacheKey; 
            }
        }

        [DataMember]
        public ForeignKeyData<string> ApplicationIDWrap { get; set; }
        [DataMember]
        public ForeignKeyData<string> UserIDWrap { get; set; }

        [DataMember]
        public int ItemCount { get; set; }

        /// <summary>
        /// Compares only KeyValue. It throws if any wrapper on either side is null, or if the
        /// argument is null.
        /// </summary>
        public bool IsTheSameAs(UserAppMemberSetConstraints constraints)
        {
            return (
                    this.ApplicationIDWrap.KeyValue == constraints.ApplicationIDWrap.KeyValue
                    && this.UserIDWrap.KeyValue == constraints.UserIDWrap.KeyValue
                    );
        }
    }

    [Serializable]
    [DataContract]
    public class UserAppMemberSetConstraintsColl
    {
        [DataMember]
        public long AllCounts { get; set; }

        [DataMember]
        public string NextPageId { get; set; }

        [DataMember]
        public UserAppMemberSetConstraints[] AvailableOnes { get; set; }
    }
#endregion
}
