/*
 * Carries the outcome of updating a UserProfileType: two integer status codes, the item as updated
 * and a conflicting item. All of these are data-contract members, and the class is also marked for
 * binary serialization.
 */
using System;
using System.Runtime.Serialization;


namespace GarreLix.RDB.Data.AspNetMember
{
    [DataContract]
    [Serializable]
    public class UserProfileTypeUpdateResult:IUpdateResult
    {
        #region Field Members
        private int _opStatus;
        private int _relatedOpStatus;
        #endregion Field Members

        #region Properties

        [DataMember]
        public int OpStatus
        {
            get { return _opStatus; }
            set { _opStatus = value; }
        }

        [DataMember]
        public int RelatedOpStatus
        {
            get { return _relatedOpStatus; }
            set { _relatedOpStatus = value; }
        }


        [DataMember]
        public UserProfileType UpdatedItem
        {
            get;
            set;
        }


        [DataMember]
        public UserProfileType ConflictItem
        {
            get;
            set;
        }

        

        /// <summary>
        /// EntityInfo has no DataMember, so it is not written by the data contract serializer and
        /// is worked out on each read. It returns the updated item's ToString text, or the literal
        /// NULL when no updated item is set.
        /// </summary>
        public string EntityInfo
        {
            get
            {
                if (UpdatedItem != null)
                    return UpdatedItem.ToString();
                return "NULL";
            }
        }
        #endregion Properties
    }
}
