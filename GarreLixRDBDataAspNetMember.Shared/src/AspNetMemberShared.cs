using System; 
using System.Runtime.Serialization; 
using System.ServiceModel; 
using System.ServiceModel.Web; 
using System.ComponentModel.DataAnnotations; 
using System.Collections.Generic; 
using GarreLix.RDB.Data; 
using GarreLix.RDB.Data.AspNetMember; 
namespace GarreLix.RDB.Data.AspNetMember
{
    /// <summary>
    /// Represents the return object that gets passed back from the server when it hase executed an Update operation from the client.
    /// </summary>
    [Serializable]
    [DataContract]
    public class UserProfileUpdateResult : IUpdateResult
    {
        int _opStatus;

        int _relatedOpStatus;

        #region Update result properties

        /// <summary>
        /// Gets and sets the operation status.
        /// </summary>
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

        /// <summary>
        /// Either item may be null. Only EntityInfo checks for that here.
        /// </summary>
        [DataMember]
        public UserProfile UpdatedItem { get; set; }

        [DataMember]
        public UserProfile ConflictItem { get; set; }

        /// <summary>
        /// Was useful for debugging EF issues.
        /// </summary>
        public string EntityInfo
        {
            // Computed locally and never serialized. It returns the text "NULL" when there is no
            // updated item rather than throwing.
            get { if (UpdatedItem != null) return UpdatedItem.ToString(); return "NULL"; }
        }

        #endregion // Update result properties
    } // end class UserProfileUpdateResult
} // end namespace GarreLix.RDB.Data.AspNetMember
 
namespace GarreLix.RDB.Data.AspNetMember
{
    /// <summary>
    /// Represent a client side TypeSet type that corresponds with the server side type, dbo_UserProfileTypes.  A type accompanied by server side pages, where a page 
    /// is a container for paged entities.  See dbo_UserProfileTypesPage.cs  .. so for a page size of 5, a page would contain 5 Customer entities. 
    ///  A type can have many pages, you can change the current page index to change what the current set is on the server and sent to the client.
    ///  The type PageBlock represents a collection of server-side page instances in dbo_UserProfileTypesTypePageBlock.cs.
    /// </summary>
    [Serializable]
    [DataContract]
    public class UserProfileTypeSet
    {
        /// <summary>
        /// Field initializers and the constructor do not run when DataContract deserialization
        /// builds this object, so a payload without PageSize_ leaves it at 0 rather than 15, and
        /// the same applies to PageBlockSize and 10. Neither value is range checked, so zero or
        /// negative sizes pass through unchanged.
        /// </summary>
        int _pageSize = 15; 

        int _pageBlockSize = 10;  

        string[] _SerializeTypeValues;

        bool _doesSetExist; // determines if server side table does exist

        bool _syncTimeStampFieldExist; 

        /// <summary>
        /// Held as a long so counts beyond the int range fit. This is independent of the page
        /// fields, which stay int.
        /// </summary>
        long _entityCount; // total entityCount for this type, server side table.

        #region Type CTor

        /// <summary>
        /// You'll need to know the actual sql server schema the data is.  
        /// By default it's dbo, but it could be different, like MySchema.  This object is used to automate
        /// database access work against the type this object represents.
        /// </summary>
        public UserProfileTypeSet()
        {
            // These are defaults for sets built locally. Name and EntityName are data members, so
            // values received on the wire replace them.
            this.NameSpace = "dbo"; // schema is "dbo"

            this.Name = "UserProfileTypes Table"; // the Name of the Server Side table this Type is sourced from.

            this.EntityName = "UserProfileType";

            // Pages starts empty only for sets built with this constructor. A deserialized set
            // holds whatever list arrived, which may be null.
            _pages = new List<UserProfileTypePage>();
        }//ctor
        #endregion CTor

        /// <summary>
        /// SerializeValues is an array of the Types/Modes supported by the framework's DataMember serialization/deserialization logic.
        /// </summary>
        [DataMember]
        public string[] SerializeTypeValues 
        { 
            get
            {
                // The array is created once and the same instance is returned on every get, so a
                // caller that changes an element changes it for this set.
                if (_SerializeTypeValues == null)
                    _SerializeTypeValues = new string[] { "String", "Xml", "Binary", "ProviderSpecific" };

                return _SerializeTypeValues; 
            }

            // Incoming values are discarded. After deserialization the field is still null, so the
            // next get rebuilds the four default names whatever the sender had.
            set { }
        }

        #region Meta Data Properties

        /// <summary>
        /// The number of entities per page.
        /// </summary>
        [DataMember]
        public int PageSize_
        {
            get { return _pageSize; }
            set { _pageSize = value; }
        }

        [DataMember]
        public int PageBlockSize
        {
            get { return _pageBlockSize; }
            set { _pageBlockSize = value; }
        }

        
        /// <summary>
        /// Not a data member, and the constructor is skipped on deserialization, so a received set
        /// has a null NameSpace and not "dbo".
        /// </summary>
        public string NameSpace { get; set; } // The Schema Name that the Server Side Table resides on.  It's probably pretty usefull on an AJAX UI to know the schems name of what you are browsing.

        /// <summary>
        /// Naming designation for informational purposes.  
        /// </summary>
        [DataMember]
        public string SetKindName { get; set; }

        /// <summary>
        /// The Set Name which is the Server Side Table Name it's source data is coming from.
        /// </summary>
        [DataMember]
        public string Name { get; set; }
        
        /// <summary>
        /// The actual underling data type that this Type object represents.
        /// </summary>
        [DataMember]
        public string EntityName { get; set; }

        /// <summary>
        /// Repesents of the server side set of data does exist.
        /// </summary>
        [DataMember]
        public bool DoesSetExist
        {
            get { return _doesSetExist; }
            set { _doesSetExist = value; }        
        }
        /// <summary>
        /// Represents whether this set contains a identification overload timestamp field - to support sync operations.
        /// </summary>
        [DataMember]
        public bool HasSyncTimeStampField
        {
            get { return _syncTimeStampFieldExist; }
            set { _syncTimeStampFieldExist = value; }
        }

        /// <summary>
        /// The total entity count against this Type on the server-side.
        /// </summary>
        [DataMember]
        public long EntityCount
        {
            get { return _entityCount; }
            set { _entityCount = value; }
        }

        [DataMember]
        public string SetFilter{ get; set; }

        [DataMember]
        public List<QToken> Sorters { get; set; }

        #endregion Meta Data Properties

        
        #region CurrentPage / PagingChunk Props

        /// <summary>
        /// Example: PageSize_ 15, PageBlockSize 10 and a null SetFilter give "15.10.". A null
        /// filter and an empty filter yield the same key. The key is not a data member, so each
        /// side computes its own.
        /// </summary>
        public string CacheKey { get { return this.PageSize_ + "." + this.PageBlockSize + "." + (this.SetFilter == null ? "" : this.SetFilter); } }

        List<UserProfileTypePage> _pages;

        /// <summary>
        /// Unlike _pages, this is never initialized, so PagesWindow is null until it is assigned or
        /// received.
        /// </summary>
        List<UserProfileTypePage> _pagesWindow;

        /// <summary>
        /// Gets or Sets all pages available on the server for this source type
        /// </summary>
        [DataMember]
        public List<UserProfileTypePage> Pages
        {
            get { return _pages; }

            set { _pages = value; }
        }

        /// <summary>
        /// Gets or Sets the window (subset) of the Pages property - can be used by the AJAX client for page UI generation.
        /// </summary>
        [DataMember]
        public List<UserProfileTypePage> PagesWindow
        {
            get { return _pagesWindow; }

            set { _pagesWindow = value; }
        }

        #endregion CurrentPage / PagingChunk Props

    } // end class UserProfileTypeSet
} // end namespace GarreLix.RDB.Data.AspNetMember


namespace GarreLix.RDB.Data.AspNetMember
{
    /// <summary>
    /// Represents a collection of UserProfileTypePage instances that currently reside on the server.  
    /// A page size could be 25 Customer instances per page and you can page through
    /// the total number of potential pages that exist in the source table they are
    /// collections from.  A typical block might have 25 pages in it.
    /// </summary>            
    [Serializable]
    [DataContract]
    public class UserProfileTypePageBlock
    {
        long _totalEntities;
        
        long _totalPages;

        int _blockCount;

        #region Props

        /// <summary>
        /// Gets and sets the total number of entities in source table.
        /// </summary>
        [DataMember]
        public long TotalEntities
        {
            get { return _totalEntities; }
            set { _totalEntities = value; }
        }

        /// <summary>
        /// Gets and sets the total number of pages based on server-side collection
        /// and page size.
        /// </summary>
        [DataMember]
        public long TotalPages
        {
            get { return _totalPages; }
            set { _totalPages = value; }
        }


        /// <summary>
        /// Nofity the client framework whether or not this block is the last one.
        /// </summary>
        [DataMember]
        public bool IsLastBlock { get; set; }

        /// <summary>
        /// Virtual page count contained in this block instance.
        /// </summary>
        [DataMember]
        public int BlockCount
        {
            get { return _blockCount; }
            set { _blockCount = value; }
        }

        /// <summary>
        /// Array of virtual pages serialized over the wire.
        /// </summary>
        [DataMember]
        public UserProfileTypePage[] Pages { get; set; }
        #endregion Props

    } // end class UserProfileTypePageBlock

} // GarreLix.RDB.Data.AspNetMember
namespace GarreLix.RDB.Data.AspNetMember
{                                           
    /// <summary>
    /// A Page represents a TypeSet (dboUserProfileTypes), which is a collection of server-side instances, as Types (dboUserProfileType) each 
    /// object here can contain certain information about the entities as well as a Items 
    /// collection which holds the instances themselves.
    /// </summary>            
    [Serializable]
    [DataContract]
    public class UserProfileTypePage
    {
        /// <summary>
        /// This is a page index, not an item index, and it is never checked against TotalPages or
        /// for negative values.
        /// </summary>
        int _index;

        #region Props
        /// <summary>
        /// Represents the _index for this page instance.  
        /// This is NOT a items index, it is a pages index.  The page Items collection will be 
        /// the full size set equally to the underlining type set.PagSize_ property Ex: PageSize_ = 25 
        /// Items.Count == 25 but Index_ == 0 since Index_ is a virtual, not current, page index.
        /// </summary>
        [DataMember]
        public int Index_
        {
            get { return _index; }
            set { _index = value; }
        }

        /// <summary>
        /// The one based page number of this page, derived from Index_.
        /// </summary>
        [DataMember]
        public string PageNumber
        {
            // Index_ is zero based. Index_ 0 gives "1" and Index_ 4 gives "5". The empty setter
            // lets the member deserialize while the value on the wire is ignored, so the text
            // always follows Index_.
            get { return (Index_ + 1).ToString();}
            set { }
        }

        /// <summary>
        /// If an object needs to knowwhat the first item in the items page was .. here is a convenience for that.
        /// </summary>
        [DataMember]
        public UserProfileType FirstItem { get; set; }

        /// <summary>
        /// If an object needs to knowwhat the last item in the items page was .. here is a convenience for that.
        /// </summary>
        [DataMember]
        public UserProfileType LastItem { get; set; }

        /// <summary>
        /// Represents whether or not this is the last _index based page in set.
        /// </summary>
        [DataMember]
        public bool IsLastPage { get; set; }

        /// <summary>
        /// The collection of the UserProfileType instances in this page.
        /// </summary>
        public List<UserProfileType> Items { get; set; }

        #endregion Props

        /// <summary>
        /// .ctor that takes _index - the index of the page you are interested in.
        /// </summary>
        public UserProfileTypePage(int idx)
        {
            // Only the index is set here, and Items stays null until assigned. Items is not a data
            // member, so the page contents never cross the wire; only FirstItem and LastItem
            // describe them to the client.
            _index = idx;
        } // end paramaed .ctor

    } // class UserProfileTypePage
} // GarreLix.RDB.Data.AspNetMember

namespace GarreLix.RDB.Data.AspNetMember
{
    /// <summary>
    /// Context of a service call. The first argument of every operation; it carries no data yet.
    /// </summary>
    [Serializable]
    [DataContract]
    public class CallContext
    {
    }

    /// <summary>
    /// A query expression over an entity set. An empty expression filters nothing.
    /// </summary>
    [Serializable]
    [DataContract]
    public class QueryExpresion
    {
    }

    /// <summary>
    /// One token of a sorter or filter expression.
    /// </summary>
    [Serializable]
    [DataContract]
    public class QToken
    {
        [DataMember]
        public string TkName { get; set; }
    }

    /// <summary>
    /// The tokens that may follow in a sorter or filter expression.
    /// </summary>
    [Serializable]
    [DataContract]
    public class TokenOptions
    {
        [DataMember]
        public List<QToken> Options { get; set; }
    }

    /// <summary>
    /// What every per-entity update result holds.
    /// </summary>
    public interface IUpdateResult
    {
        int OpStatus { get; set; }

        int RelatedOpStatus { get; set; }
    }

    /// <summary>
    /// The per-entity results of an AddOrUpdateEntities call, one for each entity sent.
    /// </summary>
    [Serializable]
    [DataContract]
    public class ChangeOpResults<T> where T : IUpdateResult
    {
        [DataMember]
        public List<T> ChangedEntities { get; set; }
    }

    /// <summary>
    /// The statuses of a DeleteEntities call, one for each entity sent.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OperationResults
    {
        [DataMember]
        public List<int> OpStatuses { get; set; }
    }

    /// <summary>
    /// What every entity offers to code that does not know its type.
    /// </summary>
    public interface IDbEntity
    {
        IDbEntity ShallowCopy(bool preserveState);
    }

    /// <summary>
    /// The kinds of entity set, used to name the child sets of an entity graph.
    /// </summary>
    [DataContract]
    public enum EntitySetType
    {
        [EnumMember]
        Unknown,
        [EnumMember]
        Application_,
        [EnumMember]
        Role,
        [EnumMember]
        User,
        [EnumMember]
        UserAppMember,
        [EnumMember]
        UserProfile,
        [EnumMember]
        UserProfileType,
        [EnumMember]
        UsersInRole
    }

    [Serializable]
    [DataContract]
    public class EntitySetRelation
    {
        [DataMember]
        public EntitySetType SetType { get; set; }
    }

    /// <summary>
    /// Names, by its CacheKey, a constraint set that has matches.
    /// </summary>
    [Serializable]
    [DataContract]
    public class ConstraintsPtr
    {
        [DataMember]
        public string CacheKey { get; set; }
    }

    /// <summary>
    /// One foreign key value of a constraint set.
    /// </summary>
    [Serializable]
    [DataContract]
    public class ForeignKeyData<T>
    {
        [DataMember]
        public T KeyValue { get; set; }

        /// <summary>
        /// The key value as text, "" when it is null. Not a data member.
        /// </summary>
        public string CacheKey
        {
            get { return KeyValue == null ? "" : KeyValue.ToString(); }
        }
    }

    /// <summary>
    /// A node of an entity tree: the entity and the nodes below it.
    /// </summary>
    [Serializable]
    [DataContract]
    public class EntityAbs<T>
    {
        [DataMember]
        public T DataBehind { get; set; }

        [DataMember]
        public List<EntityAbs<T>> ChildEntities { get; set; }
    }
} // end namespace GarreLix.RDB.Data.AspNetMember
