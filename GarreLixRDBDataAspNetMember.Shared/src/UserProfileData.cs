/*
 * Describes paged listings of UserProfile records as serializable data carriers.
 * UserProfileSetConstraints holds the three foreign-key filters for one listing and builds a cache
 * key from them, and UserProfileSetConstraintsColl gathers such filters with a total and a
 * next-page token. UserProfileSet holds the paging sizes, filter, sorters and the list of pages;
 * UserProfilePageBlock groups pages with totals, and UserProfilePage marks one page by its
 * zero-based index with its first and last items. Apart from the two cache keys and the page
 * number, these types only carry state.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace GarreLix.RDB.Data.AspNetMember
{
#region UserProfileSetConstraints

    [Serializable]
    [DataContract]
    public class UserProfileSetConstraints
    {
        /// <summary>
        /// Built on first read and then cached, so replacing a wrap afterwards does not change the
        /// key.
        /// </summary>
        private string _cacheKey = null;
        public string CacheKey
        {
            get 
            {
                if(_cacheKey == null)
                {

                    // Each part is followed by '_', and a missing wrap contributes empty text, so
                    // three null wraps give '___'.
                    _cacheKey = 
                        (ApplicationIDWrap != null ? ApplicationIDWrap.CacheKey : "") + "_"
                        + (TypeIDWrap != null ? TypeIDWrap.CacheKey : "") + "_"
                        + (UserIDWrap != null ? UserIDWrap.CacheKey : "") + "_"
                        ;
                }
                return _cacheKey; 
            }
        }

        [DataMember]
        public ForeignKeyData<string> ApplicationIDWrap { get; set; }
        [DataMember]
        public ForeignKeyData<int> TypeIDWrap { get; set; }
        [DataMember]
        public ForeignKeyData<string> UserIDWrap { get; set; }

        [DataMember]
        public int ItemCount { get; set; }

        public bool IsTheSameAs(UserProfileSetConstraints constraints)
        {
            // Compares the KeyValue of each of the three wraps; ItemCount is not compared. A null
            // wrap on either side, or a null argument, throws NullReferenceException.
            return (
                    this.ApplicationIDWrap.KeyValue == constraints.ApplicationIDWrap.KeyValue
                    && this.TypeIDWrap.KeyValue == constraints.TypeIDWrap.KeyValue
                    && this.UserIDWrap.KeyValue == constraints.UserIDWrap.KeyValue
                    );
        }
    }

    [Serializable]
    [DataContract]
    public class UserProfileSetConstraintsColl
    {
        [DataMember]
        public long AllCounts { get; set; }

        [DataMember]
        public string NextPageId { get; set; }

        [DataMember]
        public UserProfileSetConstraints[] AvailableOnes { get; set; }
    }
#endregion

#region UserProfileSet

    [Serializable]
    [DataContract]
    public class UserProfileSet
    {
        #region Internal Properties

        /// <summary>
        /// Defaults to 15 items per page and 10 pages per block. Neither setter checks its value,
        /// so zero or negative values are stored as given.
        /// </summary>
        private int _pageSize = 15;
        [DataMember]
        public int PageSize_
        {
            get { return _pageSize; }
            set
            {
                _pageSize = value;
            }
        }

        private int _pageBlockSize = 10;
        [DataMember]
        public int PageBlockSize
        {
            get { return _pageBlockSize; }
            set
            {
                _pageBlockSize = value;
            }
        }

        /// <summary>
        /// Database schema that this data model belongs to
        /// </summary>
        public string NameSpace { get; set; }

        /// <summary>
        /// Kind name of this pagination set
        /// </summary>
        [DataMember]
        public string SetKindName { get; set; }

        /// <summary>
        /// Name of this pagination set
        /// </summary>
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// Database entities name that this Set refers to
        /// </summary>
        [DataMember]
        public string EntityName { get; set; }

        private bool _doesSetExist = false;
        /// <summary>
        /// True if Set is successfully counted. False otherwise
        /// </summary>
        [DataMember]
        public bool DoesSetExist
        {
            get { return _doesSetExist; }
            set { _doesSetExist = value; }
        }

        private bool _syncTimeStampFieldExist = false;
        [DataMember]
        public bool HasSyncTimeStampField
        {
            get { return _syncTimeStampFieldExist; }
            set { _syncTimeStampFieldExist = value; }
        }

        private long _entityCount = 0;
        [DataMember]
        public long EntityCount
        {
            get { return _entityCount; }
            set { _entityCount = value; }
        }

        /// <summary>
        /// Filter string of this set
        /// </summary>
        [DataMember]
        public string SetFilter { get; set; }

        /// <summary>
        /// Field list for sorting
        /// </summary>
        [DataMember]
        public List<QToken> Sorters { get; set; }

        private List<UserProfilePage> _pages;
        /// <summary>
        /// Hold pages with a valid set of data items.
        /// Page indexes are refering to those in this list
        /// </summary>
        [DataMember]
        public List<UserProfilePage> Pages
        {
            get { return _pages; }
            set { _pages = value; }
        }

        /// <summary>
        /// Stays null until assigned, because the constructor fills only Pages.
        /// </summary>
        private List<UserProfilePage> _pagesWindow = null;
        /// <summary>
        /// Using another list to keep references to the currently loaded pages
        /// </summary>
        [DataMember]
        public List<UserProfilePage> PagesWindow
        {
            get { return _pagesWindow; }
            set { _pagesWindow = value; }
        }

        #endregion

        #region Custom Routines

        public string CacheKey
        {
            get
            {
                // Joins page size, block size and filter with dots, so the defaults with no filter
                // give '15.10.'. Sorters, Name and EntityName are not part of the key, so two sets
                // that differ only in sort order share it.
                return PageSize_ + "." + PageBlockSize + "." + (SetFilter == null ? "" : SetFilter);
            }
        }
        #endregion

        #region Constructor

        public UserProfileSet()
        {
            // NameSpace has no DataMember attribute, so it is not part of the data contract.
            NameSpace = "dbo";
            
            Name = "UserProfiles Table";
            EntityName = @"UserProfile";
            // Pages starts empty rather than null, while Sorters stays null.
            _pages = new List<UserProfilePage>();
        }

        #endregion
    }
#endregion

#region UserProfilePageBlock

    /// <summary>
    /// The totals, BlockCount and IsLastBlock are set by whoever fills the block; nothing here
    /// derives them from Pages.
    /// </summary>
    [Serializable]
    [DataContract]
    public class UserProfilePageBlock
    {
        private long _totalEntities;
        [DataMember]
        public long TotalEntities
        {
            get { return _totalEntities; }
            set { _totalEntities = value; }
        }

        private long _totalPages;
        /// <summary>
        /// most recent total of pages
        /// </summary>
        [DataMember]
        public long TotalPages
        {
            get { return _totalPages; }
            set { _totalPages = value; }
        }

        private int _blockCount;
        [DataMember]
        public int BlockCount
        {
            get { return _blockCount; }
            set { _blockCount = value; }
        }

        /// <summary>
        /// Mark whether this block is the last pages set in the entire pagination
        /// </summary>
        [DataMember]
        public bool IsLastBlock { get; set; }

        /// <summary>
        /// Pages in this block
        /// </summary>
        [DataMember]
        public UserProfilePage[] Pages { get; set; }
    }
#endregion

#region UserProfilePage

    [Serializable]
    [DataContract]
    public class UserProfilePage
    {
        private int _index;
        [DataMember]
        public int Index_
        {
            get { return _index; }
            set { _index = value; }
        }

        [DataMember]
        public string PageNumber
        {
            // One-based text of Index_, so index 0 gives '1'. The setter discards its input, so a
            // value written back during deserialization leaves the index unchanged.
            get { return (Index_ + 1).ToString(); }
            set { /* ignore value here */ }
        }

        [DataMember]
        public UserProfile FirstItem { get; set; }
        [DataMember]
        public UserProfile LastItem { get; set; }
        [DataMember]
        public bool IsLastPage { get; set; }
        /// <summary>
        /// Has no DataMember attribute, so the full item list is left out of the data contract
        /// while FirstItem and LastItem are included.
        /// </summary>
        public List<UserProfile> Items { get; set; }

        /// <summary>
        /// The only constructor takes the index; there is no parameterless one.
        /// </summary>
        public UserProfilePage(int idx)
        {
            _index = idx;
        }
    }
#endregion
}
