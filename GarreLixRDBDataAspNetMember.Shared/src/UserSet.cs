/*
 * Describes a paged view of the users set. UserSet holds the set-level settings (page size, block
 * size, filter, sorters, existence flags and total count) plus lists of UserPage objects.
 * UserPageBlock groups a run of pages with entity and page totals, and UserPage marks one page by
 * its zero-based index with its first and last User and an optional item list. The classes here
 * only store values, so filling the pages, counts and blocks is up to the code that uses them. All
 * three are data contracts and binary-serializable.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Runtime.Serialization;

namespace GarreLix.RDB.Data.AspNetMember
{
    [DataContract]
    [Serializable]
    public class UserSet
    {
        #region Field Members
        private string[] _PasswordFormatValues = null;
        private string[] _StatusValues = null;
        /// <summary>
        /// Defaults are 15 rows per page and 10 pages per block; neither setter rejects zero or
        /// negative values.
        /// </summary>
        private int _pageSize = 15;
        private int _pageBlockSize = 10;
        private bool _doesSetExist = false;
        private bool _syncTimeStampFieldExist = false;
        private long _entityCount = 0;
        private List<UserPage> _pages;
        private List<UserPage> _pagesWindow;
        #endregion Field Members

        #region Constructors
        /// <summary>
        /// The defaults name the dbo schema and the users table. _pages starts as an empty list,
        /// while _pagesWindow stays null until something assigns it.
        /// </summary>
        public UserSet()
        {
            NameSpace = "dbo";
            Name = "Users Table";
            EntityName = "User";

            _pages = new List<UserPage>();
        }
        #endregion Constructors

        #region Properties

        [DataMember]
        public string[] PasswordFormatValues
        {
            get {
                // The list is filled on first read, and the setter ignores its value, so these
                // three names come back even after deserialization or assignment.
                if (_PasswordFormatValues == null)
                    _PasswordFormatValues = new string[] { "Clear", "Encrypted", "Hashed" };
                return _PasswordFormatValues; 
            }
            set { }
        }

        [DataMember]
        public string[] StatusValues
        {
            get
            {
                // Same lazy pattern as PasswordFormatValues: the empty setter discards incoming
                // values, so the getter yields these three status names.
                if (_StatusValues == null)
                    _StatusValues = new string[] { "OK", "LockedOut", "Expired" };
                return _StatusValues;
            }
            set { }
        }

        /// <summary>
        /// Page Size.
        /// </summary>
        [DataMember]
        public int PageSize_
        {
            get { return _pageSize; }
            set { _pageSize = value; }
        }

        /// <summary>
        /// Page Block size.
        /// </summary>
        [DataMember]
        public int PageBlockSize
        {
            get { return _pageBlockSize; }
            set { _pageBlockSize = value; }
        }

        /// <summary>
        /// Unlike its neighbours, NameSpace has no DataMember, so the data contract serializer
        /// neither writes nor restores it.
        /// </summary>
        public string NameSpace
        {
            get;
            set;
        }

        /// <summary>
        /// Kind of entity set.
        /// </summary>
        [DataMember]
        public string SetKindName
        {
            get;
            set;
        }

        /// <summary>
        /// Name of this entity set.
        /// </summary>
        [DataMember]
        public string Name
        {
            get;
            set;
        }

        /// <summary>
        /// Name of the entity belonging to this set.
        /// </summary>
        [DataMember]
        public string EntityName
        {
            get;
            set;
        }

        [DataMember]
        public bool DoesSetExist
        {
            get { return _doesSetExist; }
            set { _doesSetExist = value; }
        }

        [DataMember]
        public bool HasSyncTimeStampField
        {
            get { return _syncTimeStampFieldExist; }
            set { _syncTimeStampFieldExist = value; }
        }
        /// <summary>
        /// Grand total of all entities.
        /// </summary>
        [DataMember]
        public long EntityCount
        {
            get { return _entityCount; }
            set { _entityCount = value; }
        }

        /// <summary>
        /// Filter expression string which is applied to choose
        /// the members of this set out of all entity records in its domain.
        /// </summary>
        [DataMember]
        public string SetFilter
        {
            get;
            set;
        }

        /// <summary>
        /// List of sorter indicators.
        /// </summary>
        [DataMember]
        public List<QToken> Sorters
        {
            get;
            set;
        }

        [DataMember]
        public List<UserPage> Pages
        {
            get { return _pages; }
            set { _pages = value; }
        }

        [DataMember]
        public List<UserPage> PagesWindow
        {
            get { return _pagesWindow; }
            set { _pagesWindow = value; }
        }

        public string CacheKey
        {
            get
            {
                // For example, PageSize_ 15, PageBlockSize 10 and a null SetFilter give "15.10.".
                // Sorters are not part of the key, so two sets that differ only in sort order
                // share the same key.
                return string.Concat(PageSize_, ".", PageBlockSize, ".", (SetFilter == null ? "" : SetFilter));
            }
        }
        #endregion Properties
    }

    [DataContract]
    [Serializable]
    public class UserPageBlock
    {
        #region Field Members
        /// <summary>
        /// Totals are longs, while BlockCount is an int.
        /// </summary>
        private long _totalEntities;
        private long _totalPages;
        private int _blockCount;
        #endregion Field Members

        #region Properties
        [DataMember]
        public long TotalEntities
        {
            get { return _totalEntities; }
            set { _totalEntities = value; }
        }

        [DataMember]
        public long TotalPages
        {
            get { return _totalPages; }
            set { _totalPages = value; }
        }

        [DataMember]
        public int BlockCount
        {
            get { return _blockCount; }
            set { _blockCount = value; }
        }

        [DataMember]
        public bool IsLastBlock
        {
            get;
            set;
        }

        [DataMember]
        public UserPage[] Pages
        {
            get;
            set;
        }

        #endregion Properties
    }
      
    [DataContract]
    [Serializable]
    public class UserPage
    {
        #region Field Members
        private int _index;
        #endregion Field Members

        #region Constructors
        /// <summary>
        /// This constructor is the only one and requires the index, which is treated as zero-based,
        /// as PageNumber shows.
        /// </summary>
        public UserPage(int idx)
        {
            _index = idx;
        }
        #endregion Constructors

        #region Properties
        [DataMember]
        public int Index_
        {
            get { return _index; }
            set { _index = value; }
        }

        [DataMember]
        public string PageNumber
        {
            // This is the one-based text form of Index_, so index 0 gives "1". The setter ignores
            // its value, so PageNumber always follows Index_.
            get { return (Index_ + 1).ToString(); }
            set { }
        }

        /// <summary>
        /// FirstItem and LastItem mark the bounds of the page. Unlike Items below, they are
        /// DataMembers, so they pass through data-contract serialization while the full item list
        /// does not.
        /// </summary>
        [DataMember]
        public User FirstItem
        {
            get;
            set;
        }

        [DataMember]
        public User LastItem
        {
            get;
            set;
        }

        [DataMember]
        public bool IsLastPage
        {
            get;
            set;
        }

        /// <summary>
        /// Entities or Others..
        /// </summary>
        public List<User> Items
        {
            get;
            set;
        }
        #endregion Properties
    }
}
