/*
 * Holds one membership user row as a change-tracked entity. Each editable column has a backing
 * field and an Is…Modified flag, and its setter raises that flag only while StartAutoUpdating is
 * on and the new value really differs. The flags feed SignatureString and ToString, the
 * IsEntityChanged recomputation in NormalizeValues, and MergeChanges, which copies only flagged
 * fields into a persisted target but every field into an unpersisted one. UpdateChanges diffs
 * against another instance and flags what differs, and ShallowCopy clones the scalar values with
 * their flags either kept or cleared. GetObjectData writes a state-preserving ShallowCopy as JSON,
 * and the SerializationInfo constructor reads it back through MergeChanges.
 */
using GarreLix.RDB.Data;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Text;
using System.IO;

namespace GarreLix.RDB.Data.AspNetMember
{
    /// <summary>
    /// Because the class is a [DataContract], DataContractJsonSerializer writes only the
    /// [DataMember] members. CacheKey, StartAutoUpdating, SignatureString, IsOperationHandled and
    /// the three Enum properties are therefore left out of the JSON payload.
    /// </summary>
    [Serializable]
    [DataContract]
    public class User : IDbEntity
    {
        /// <summary>
        /// This is a plain public field outside the data contract, so a JSON round trip through
        /// GetObjectData and the SerializationInfo constructor leaves it at false.
        /// </summary>
        public bool IsOperationHandled;

        /// <summary>
        /// Mirrors ID exactly, so the key is null until ID is assigned, and two instances with the
        /// same ID produce the same key.
        /// </summary>
        public string CacheKey { get { return ID; } }

        #region Automatic methods

        // this tells us if the instance is already in the database or not
        bool _isPersisted = false;

        /// <summary>
        /// Selects the branch in MergeChanges: true means only flagged fields are merged, false
        /// means a full copy. ShallowCopy carries it over unchanged.
        /// </summary>
        [DataMember]
        public bool IsPersisted { get { return _isPersisted; } set { _isPersisted = value; } }

        // set it to false if you don't want the change-tracking processed
        bool _startAutoUpdating = false;

        /// <summary>
        /// Because the field starts false, assignments right after new User() raise no Is…Modified
        /// flags. NormalizeValues, ShallowCopy and the SerializationInfo constructor each switch it
        /// on as their last step.
        /// </summary>
        public bool StartAutoUpdating { get { return _startAutoUpdating; } set { _startAutoUpdating = value; } }

        /// <summary>
        /// Starts at -1 and is carried only as a data member; no method in this class reads or
        /// changes it.
        /// </summary>
        int _updateIndex = -1;

        [DataMember]
        public int UpdateIndex { get { return _updateIndex; } set { _updateIndex = value; } }

        /// <summary>
        /// Starts true, so a freshly constructed instance counts as changed until UpdateChanges,
        /// NormalizeValues' recomputation or a ShallowCopy without preserveState sets it otherwise.
        /// </summary>
        bool _isEntityChanged = true;

        /// <summary>
        /// Builds a text signature of the pending edits: a Username line always, then one "Modified
        /// [Name] = value" line per raised flag, in declaration order. ID and CreateOn never appear
        /// because they have no flags. A null value concatenates as empty text.
        /// </summary>
        public string SignatureString
        {
            get
            {
                string ret = "";
                // Username comes first and unconditionally, so the signature is never empty even
                // when no flag is set.
                ret += "Username = " + Username + "\r\n";
                if (IsPasswordModified) ret += "Modified [Password] = " + Password + "\r\n";
				if (IsPasswordFormatModified) ret += "Modified [PasswordFormat] = " + PasswordFormat + "\r\n";
				if (IsPasswordQuestionModified) ret += "Modified [PasswordQuestion] = " + PasswordQuestion + "\r\n";
				if (IsPasswordAnswerModified) ret += "Modified [PasswordAnswer] = " + PasswordAnswer + "\r\n";
				if (IsFirstNameModified) ret += "Modified [FirstName] = " + FirstName + "\r\n";
				if (IsLastNameModified) ret += "Modified [LastName] = " + LastName + "\r\n";
				if (IsIsAnonymousModified) ret += "Modified [IsAnonymous] = " + IsAnonymous + "\r\n";
				if (IsIsApprovedModified) ret += "Modified [IsApproved] = " + IsApproved + "\r\n";
				if (IsPasswordSaltModified) ret += "Modified [PasswordSalt] = " + PasswordSalt + "\r\n";
				if (IsStatusModified) ret += "Modified [Status] = " + Status + "\r\n";
				if (IsEmailModified) ret += "Modified [Email] = " + Email + "\r\n";
				if (IsTimeZoneModified) ret += "Modified [TimeZone] = " + TimeZone + "\r\n";
				if (IsFailedPasswordAnswerAttemptCountModified) ret += "Modified [FailedPasswordAnswerAttemptCount] = " + FailedPasswordAnswerAttemptCount + "\r\n";
				if (IsFailedPasswordAnswerAttemptWindowStartModified) ret += "Modified [FailedPasswordAnswerAttemptWindowStart] = " + FailedPasswordAnswerAttemptWindowStart + "\r\n";
				if (IsFailedPasswordAttemptCountModified) ret += "Modified [FailedPasswordAttemptCount] = " + FailedPasswordAttemptCount + "\r\n";
				if (IsFailedPasswordAttemptWindowStartModified) ret += "Modified [FailedPasswordAttemptWindowStart] = " + FailedPasswordAttemptWindowStart + "\r\n";
				if (IsLastLoginDateModified) ret += "Modified [LastLoginDate] = " + LastLoginDate + "\r\n";
				if (IsLastPasswordChangedDateModified) ret += "Modified [LastPasswordChangedDate] = " + LastPasswordChangedDate + "\r\n";

				// Trim removes the CRLF after the last line. For example, with only the Status
				// flag raised, Username "ann" and Status "Active" give "Username = ann\r\nModified
				// [Status] = Active".
				return ret.Trim();

            }
        }


        /// <summary>
        /// Stays null until the getter's first read or an explicit set, which is how the getter
        /// knows whether to generate it.
        /// </summary>
        string _distinctString;

        [DataMember]
        public string DistinctString
        {
            get
            {
                //Note: Distinct string should never change once it is generated!
                //- this is a convenience string generally used for displaying a summarized human readable value of
                //  an instance
                if (_distinctString == null)
                {
                    // The value is generated once from the current Username and Status and then
                    // cached, so later edits to either field do not change it. ShallowCopy
                    // generates a fresh one for the copy instead of reusing this cache.
                    _distinctString = GetDistinctString(true);
                }
                return _distinctString;
            }
            set
            {
                // Overwrites the cache directly. Assigning null makes the next read regenerate the
                // value from Username and Status.
                _distinctString = value;
            }
        }

        /// <summary>
        /// Formats "Username (Status)" with both parts trimmed, for example " ann " and "Active"
        /// give "ann (Active)". The ShowPathInfo argument does not change the output. A null
        /// Username or Status throws NullReferenceException; NormalizeValues replaces those nulls
        /// with "".
        /// </summary>
        private string GetDistinctString(bool ShowPathInfo)
        {
            return string.Format("{0} ({1})", Username.Trim(), Status.Trim());
        }

        /// <summary>
        /// No property setter touches this flag. It is assigned by UpdateChanges, by
        /// NormalizeValues when it is false, by ShallowCopy, and directly by callers.
        /// </summary>
        [DataMember]
        public bool IsEntityChanged
        {
            get { return _isEntityChanged; }
            set
            {
                _isEntityChanged = value;
            }
        }

        bool _isDeleted = false;
        /// <summary>
        /// A plain data member with no logic here. Neither ShallowCopy nor MergeChanges copies it,
        /// so copies and merge targets keep their own value.
        /// </summary>
        [DataMember]
        public bool IsDeleted
        {
            get { return _isDeleted; }
            set { _isDeleted = value; }
        }

        #endregion

        /// <summary>
        /// Leaves every field at its initializer: StartAutoUpdating false, IsEntityChanged true,
        /// IsPersisted false and UpdateIndex -1.
        /// </summary>
        public User()
        {

        }


        // Automatic constructor for serialization support
        public User(SerializationInfo info, StreamingContext context)
        {
            // The blob under "data" is JSON written by GetObjectData from a ShallowCopy, so it
            // never carries the child sets but keeps the change flags. GetValue throws if the
            // entry is missing.
            DataContractJsonSerializer json = new DataContractJsonSerializer(typeof(User));
            MemoryStream stream = new MemoryStream();
            byte[] blob = (byte[])info.GetValue("data", typeof(byte[]));
            stream.Write(blob, 0, blob.Length);
            // Write left the position at the end of the stream, so it must be rewound or
            // ReadObject would find no data and fail.
            stream.Position = 0;
            // If the payload does not read back as a User, the as-cast yields null and the
            // MergeChanges call below throws.
            User from = json.ReadObject(stream) as User;

            // Forcing false makes MergeChanges take its full-copy branch, which then copies
            // IsPersisted itself from the payload.
            IsPersisted = false;
            // With tracking off, the value setters raise no flags of their own, so each flag ends
            // up exactly as it was in the payload.
            StartAutoUpdating = false;
            // MergeChanges copies neither IsEntityChanged, DistinctString, UpdateIndex, IsDeleted
            // nor the child collections. Those keep the values this constructor started with, for
            // example IsEntityChanged stays true from its initializer.
            MergeChanges(from, this);
            // Tracking is enabled last, so only edits made after deserialization raise flags.
            StartAutoUpdating = true;
        }

        //Automatic serialization support
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // ShallowCopy preserves the state, so the payload keeps every per-field flag and
            // IsEntityChanged; the child sets are left out.
            DataContractJsonSerializer json = new DataContractJsonSerializer(typeof(User));
            MemoryStream stream = new MemoryStream();
            json.WriteObject(stream, ShallowCopy(preserveState: true));
            // ToArray returns the whole written buffer regardless of the stream position, so no
            // rewind is needed before storing it under "data".
            info.AddValue("data", stream.ToArray(), typeof(byte[]));
        }

        string _ID;

        /// <summary>
        /// [Key] appears on both ID and Username, so DataAnnotations metadata sees a two-part key.
        /// ID has no change flag, so UpdateChanges never compares it and the persisted branch of
        /// MergeChanges never copies it.
        /// </summary>
        [Key]
        [Editable(false)]
        [DataMember(IsRequired = true)]
        public string ID
        {
            get { return _ID; }
            set
            {
                // Assigns only when the value differs. Because there is no flag, even a real
                // change is invisible to SignatureString and NormalizeValues.
                if (_ID != value)
                {
                    _ID = value;
                }
            }
        }

        string _Username;

        /// <summary>
        /// Username is the natural key that IsEntityTheSame compares, limited to 128 characters by
        /// metadata. Like ID, it has no flag and changes only through direct assignment or a
        /// full-copy merge.
        /// </summary>
        [Key]
        [StringLength(128)]
        [Editable(false)]
        [DataMember(IsRequired = true)]
        [Required]
        public string Username
        {
            get { return _Username; }
            set
            {
                if (_Username != value)
                {
                    _Username = value;
                }
            }
        }

        string _Password;

        /// <summary>
        /// Required, at most 128 characters; NormalizeValues replaces a null here with "". The
        /// setter pattern below is shared by every flagged field.
        /// </summary>
        [StringLength(128)]
        [DataMember(IsRequired = true)]
        [Required]
        [Editable(true)]
        public string Password
        {
            get { return _Password; }
            set
            {
                // String != compares contents ordinally, so assigning an equal string, or null
                // over null, skips the assignment and leaves the flag untouched.
                if (_Password != value)
                {
                    _Password = value;

                    // The flag is raised only while tracking is on. Once set it stays set, because
                    // no setter ever clears a flag; only explicit assignment, ShallowCopy without
                    // preserveState, or a full-copy merge resets it.
                    if (StartAutoUpdating) IsPasswordModified = true;
                }
            }
        }

        bool _isPasswordModified = false;

        /// <summary>
        /// Besides the setter, the flag is set true by MergeChanges and UpdateChanges, and it is
        /// serialized, so pending edits survive the JSON round trip.
        /// </summary>
        [DataMember]
        public bool IsPasswordModified
        {
            get { return _isPasswordModified; }
            set
            {
                _isPasswordModified = value;
            }
        }

        string _PasswordFormat;

        /// <summary>
        /// A required field that NormalizeValues turns from null into "", so
        /// GetDistinctString-style formatting and database constraints never see null here.
        /// </summary>
        [Required]
        [DataMember(IsRequired = true)]
        [Editable(true)]
        [StringLength(50)]
        public string PasswordFormat
        {
            get { return _PasswordFormat; }
            set
            {
                if (_PasswordFormat != value)
                {
                    _PasswordFormat = value;

                    if (StartAutoUpdating) IsPasswordFormatModified = true;
                }
            }
        }

        bool _isPasswordFormatModified = false;

        [DataMember]
        public bool IsPasswordFormatModified
        {
            get { return _isPasswordFormatModified; }
            set
            {
                _isPasswordFormatModified = value;
            }
        }

        string _PasswordQuestion;

        /// <summary>
        /// Optional and may stay null. ToString prints the literal 'null' for it, whereas required
        /// strings print as empty text.
        /// </summary>
        [Editable(true)]
        [DataMember(IsRequired = false)]
        [StringLength(128)]
        public string PasswordQuestion
        {
            get { return _PasswordQuestion; }
            set
            {
                if (_PasswordQuestion != value)
                {
                    _PasswordQuestion = value;

                    if (StartAutoUpdating) IsPasswordQuestionModified = true;
                }
            }
        }

        bool _isPasswordQuestionModified = false;

        [DataMember]
        public bool IsPasswordQuestionModified
        {
            get { return _isPasswordQuestionModified; }
            set
            {
                _isPasswordQuestionModified = value;
            }
        }

        string _PasswordAnswer;

        /// <summary>
        /// Optional like PasswordQuestion; a null value is kept as null by NormalizeValues.
        /// </summary>
        [Editable(true)]
        [StringLength(128)]
        [DataMember(IsRequired = false)]
        public string PasswordAnswer
        {
            get { return _PasswordAnswer; }
            set
            {
                if (_PasswordAnswer != value)
                {
                    _PasswordAnswer = value;

                    if (StartAutoUpdating) IsPasswordAnswerModified = true;
                }
            }
        }

        bool _isPasswordAnswerModified = false;

        [DataMember]
        public bool IsPasswordAnswerModified
        {
            get { return _isPasswordAnswerModified; }
            set
            {
                _isPasswordAnswerModified = value;
            }
        }

        string _FirstName;

        /// <summary>
        /// Optional, up to 100 characters; the same tracked setter pattern applies.
        /// </summary>
        [DataMember(IsRequired = false)]
        [StringLength(100)]
        [Editable(true)]
        public string FirstName
        {
            get { return _FirstName; }
            set
            {
                if (_FirstName != value)
                {
                    _FirstName = value;

                    if (StartAutoUpdating) IsFirstNameModified = true;
                }
            }
        }

        bool _isFirstNameModified = false;

        [DataMember]
        public bool IsFirstNameModified
        {
            get { return _isFirstNameModified; }
            set
            {
                _isFirstNameModified = value;
            }
        }

        string _LastName;

        /// <summary>
        /// Optional, up to 100 characters; it is compared and flagged by UpdateChanges like the
        /// other editable fields.
        /// </summary>
        [Editable(true)]
        [StringLength(100)]
        [DataMember(IsRequired = false)]
        public string LastName
        {
            get { return _LastName; }
            set
            {
                if (_LastName != value)
                {
                    _LastName = value;

                    if (StartAutoUpdating) IsLastNameModified = true;
                }
            }
        }

        bool _isLastNameModified = false;

        [DataMember]
        public bool IsLastNameModified
        {
            get { return _isLastNameModified; }
            set
            {
                _isLastNameModified = value;
            }
        }

        private DateTime _CreateOn = default (DateTime);

        /// <summary>
        /// Marked not editable and carries no flag. It starts at default(DateTime), is copied by
        /// ShallowCopy and the full-copy merge, and UpdateChanges ignores it.
        /// </summary>
        [Editable(false)]
        [Required]
        [DataMember(IsRequired = true)]
        
        public DateTime CreateOn
        {
            get { return _CreateOn; }
            set
            {
                if (_CreateOn != value)
                {
                    _CreateOn = value;
                }
            }
        }

        bool _IsAnonymous;

        /// <summary>
        /// For a bool, the flag is raised only when the value actually flips, so setting false on a
        /// default instance does nothing.
        /// </summary>
        [Required]
        [Editable(true)]
        [DataMember(IsRequired = true)]
        public bool IsAnonymous
        {
            get { return _IsAnonymous; }
            set
            {
                if (_IsAnonymous != value)
                {
                    _IsAnonymous = value;

                    if (StartAutoUpdating) IsIsAnonymousModified = true;
                }
            }
        }

        bool _isIsAnonymousModified = false;

        [DataMember]
        public bool IsIsAnonymousModified
        {
            get { return _isIsAnonymousModified; }
            set
            {
                _isIsAnonymousModified = value;
            }
        }

        bool _IsApproved;

        /// <summary>
        /// Same bool pattern as IsAnonymous; its flag is IsIsApprovedModified.
        /// </summary>
        [Required]
        [DataMember(IsRequired = true)]
        [Editable(true)]
        public bool IsApproved
        {
            get { return _IsApproved; }
            set
            {
                if (_IsApproved != value)
                {
                    _IsApproved = value;

                    if (StartAutoUpdating) IsIsApprovedModified = true;
                }
            }
        }

        bool _isIsApprovedModified = false;

        [DataMember]
        public bool IsIsApprovedModified
        {
            get { return _isIsApprovedModified; }
            set
            {
                _isIsApprovedModified = value;
            }
        }

        string _PasswordSalt;

        /// <summary>
        /// Required, up to 128 characters; NormalizeValues replaces a null here with "".
        /// </summary>
        [Editable(true)]
        [DataMember(IsRequired = true)]
        [Required]
        [StringLength(128)]
        public string PasswordSalt
        {
            get { return _PasswordSalt; }
            set
            {
                if (_PasswordSalt != value)
                {
                    _PasswordSalt = value;

                    if (StartAutoUpdating) IsPasswordSaltModified = true;
                }
            }
        }

        bool _isPasswordSaltModified = false;

        [DataMember]
        public bool IsPasswordSaltModified
        {
            get { return _isPasswordSaltModified; }
            set
            {
                _isPasswordSaltModified = value;
            }
        }

        string _Status;

        /// <summary>
        /// Required, up to 70 characters. Its trimmed value forms the bracketed part of
        /// DistinctString, so a null throws there until NormalizeValues runs.
        /// </summary>
        [DataMember(IsRequired = true)]
        [Required]
        [Editable(true)]
        [StringLength(70)]
        public string Status
        {
            get { return _Status; }
            set
            {
                if (_Status != value)
                {
                    _Status = value;

                    if (StartAutoUpdating) IsStatusModified = true;
                }
            }
        }

        bool _isStatusModified = false;

        [DataMember]
        public bool IsStatusModified
        {
            get { return _isStatusModified; }
            set
            {
                _isStatusModified = value;
            }
        }

        string _Email;

        /// <summary>
        /// Optional and nullable, printed as 'null' by ToString when unset.
        /// </summary>
        [StringLength(128)]
        [DataMember(IsRequired = false)]
        [Editable(true)]
        public string Email
        {
            get { return _Email; }
            set
            {
                if (_Email != value)
                {
                    _Email = value;

                    if (StartAutoUpdating) IsEmailModified = true;
                }
            }
        }

        bool _isEmailModified = false;

        [DataMember]
        public bool IsEmailModified
        {
            get { return _isEmailModified; }
            set
            {
                _isEmailModified = value;
            }
        }

        int? _TimeZone = default (int?);

        /// <summary>
        /// Uses lifted nullable comparison: null versus 0 counts as a change and raises the flag,
        /// while null versus null does not.
        /// </summary>
        [DataMember(IsRequired = false)]
        [Editable(true)]
        public int? TimeZone
        {
            get { return _TimeZone; }
            set
            {
                if (_TimeZone != value)
                {
                    _TimeZone = value;

                    if (StartAutoUpdating) IsTimeZoneModified = true;
                }
            }
        }

        bool _isTimeZoneModified = false;

        [DataMember]
        public bool IsTimeZoneModified
        {
            get { return _isTimeZoneModified; }
            set
            {
                _isTimeZoneModified = value;
            }
        }

        int? _FailedPasswordAnswerAttemptCount = default (int?);

        /// <summary>
        /// A nullable count. Moving from null to 0 is a real change here, so the flag is raised.
        /// </summary>
        [DataMember(IsRequired = false)]
        [Editable(true)]
        public int? FailedPasswordAnswerAttemptCount
        {
            get { return _FailedPasswordAnswerAttemptCount; }
            set
            {
                if (_FailedPasswordAnswerAttemptCount != value)
                {
                    _FailedPasswordAnswerAttemptCount = value;

                    if (StartAutoUpdating) IsFailedPasswordAnswerAttemptCountModified = true;
                }
            }
        }
        
        bool _isFailedPasswordAnswerAttemptCountModified = false;

        [DataMember]
        public bool IsFailedPasswordAnswerAttemptCountModified
        {
            get { return _isFailedPasswordAnswerAttemptCountModified; }
            set
            {
                _isFailedPasswordAnswerAttemptCountModified = value;
            }
        }

        DateTime? _FailedPasswordAnswerAttemptWindowStart = default (DateTime?);

        /// <summary>
        /// DateTime equality compares ticks only, so a value that differs only in DateTimeKind
        /// counts as equal and raises no flag.
        /// </summary>
        [DataMember(IsRequired = false)]
        [Editable(true)]
        public DateTime? FailedPasswordAnswerAttemptWindowStart
        {
            get { return _FailedPasswordAnswerAttemptWindowStart; }
            set
            {
                if (_FailedPasswordAnswerAttemptWindowStart != value)
                {
                    _FailedPasswordAnswerAttemptWindowStart = value;

                    if (StartAutoUpdating) IsFailedPasswordAnswerAttemptWindowStartModified = true;
                }
            }
        }
        
        bool _isFailedPasswordAnswerAttemptWindowStartModified = false;

        [DataMember]
        public bool IsFailedPasswordAnswerAttemptWindowStartModified
        {
            get { return _isFailedPasswordAnswerAttemptWindowStartModified; }
            set
            {
                _isFailedPasswordAnswerAttemptWindowStartModified = value;
            }
        }

        int? _FailedPasswordAttemptCount = default (int?);

        /// <summary>
        /// A nullable counter, tracked like FailedPasswordAnswerAttemptCount.
        /// </summary>
        [Editable(true)]
        [DataMember(IsRequired = false)]
        public int? FailedPasswordAttemptCount
        {
            get { return _FailedPasswordAttemptCount; }
            set
            {
                if (_FailedPasswordAttemptCount != value)
                {
                    _FailedPasswordAttemptCount = value;

                    if (StartAutoUpdating) IsFailedPasswordAttemptCountModified = true;
                }
            }
        }
        
        bool _isFailedPasswordAttemptCountModified = false;

        [DataMember]
        public bool IsFailedPasswordAttemptCountModified
        {
            get { return _isFailedPasswordAttemptCountModified; }
            set
            {
                _isFailedPasswordAttemptCountModified = value;
            }
        }

        DateTime? _FailedPasswordAttemptWindowStart = default (DateTime?);

        /// <summary>
        /// A nullable timestamp, compared by ticks like the other DateTime? fields.
        /// </summary>
        [DataMember(IsRequired = false)]
        [Editable(true)]
        public DateTime? FailedPasswordAttemptWindowStart
        {
            get { return _FailedPasswordAttemptWindowStart; }
            set
            {
                if (_FailedPasswordAttemptWindowStart != value)
                {
                    _FailedPasswordAttemptWindowStart = value;

                    if (StartAutoUpdating) IsFailedPasswordAttemptWindowStartModified = true;
                }
            }
        }
        
        bool _isFailedPasswordAttemptWindowStartModified = false;

        [DataMember]
        public bool IsFailedPasswordAttemptWindowStartModified
        {
            get { return _isFailedPasswordAttemptWindowStartModified; }
            set
            {
                _isFailedPasswordAttemptWindowStartModified = value;
            }
        }

        DateTime? _LastLoginDate = default (DateTime?);

        /// <summary>
        /// Nullable; ToString prints it through the nullable ToString, or the literal "null" when
        /// unset.
        /// </summary>
        [Editable(true)]
        [DataMember(IsRequired = false)]
        public DateTime? LastLoginDate
        {
            get { return _LastLoginDate; }
            set
            {
                if (_LastLoginDate != value)
                {
                    _LastLoginDate = value;

                    if (StartAutoUpdating) IsLastLoginDateModified = true;
                }
            }
        }
        
        bool _isLastLoginDateModified = false;

        [DataMember]
        public bool IsLastLoginDateModified
        {
            get { return _isLastLoginDateModified; }
            set
            {
                _isLastLoginDateModified = value;
            }
        }

        DateTime? _LastPasswordChangedDate = default (DateTime?);

        /// <summary>
        /// The last tracked field. Its flag is also the last term of the OR in NormalizeValues and
        /// the last line of SignatureString.
        /// </summary>
        [Editable(true)]
        [DataMember(IsRequired = false)]
        public DateTime? LastPasswordChangedDate
        {
            get { return _LastPasswordChangedDate; }
            set
            {
                if (_LastPasswordChangedDate != value)
                {
                    _LastPasswordChangedDate = value;

                    if (StartAutoUpdating) IsLastPasswordChangedDateModified = true;
                }
            }
        }
        
        bool _isLastPasswordChangedDateModified = false;

        [DataMember]
        public bool IsLastPasswordChangedDateModified
        {
            get { return _isLastPasswordChangedDateModified; }
            set
            {
                _isLastPasswordChangedDateModified = value;
            }
        }
        

        UserAppMemberSet _UserAppMembers;

        /// <summary>
        /// The getter creates an empty set on first read, so it never returns null. Assigning null
        /// just makes the next read create a new empty set.
        /// </summary>
        [DataMember]
        public UserAppMemberSet UserAppMembers
        {
            get
            {
                if (_UserAppMembers == null)
                {
                    _UserAppMembers = new UserAppMemberSet();
                }
                return _UserAppMembers;
            }
            set
            {
                _UserAppMembers = value;
            }
        }

        // This is used for schema-less programming
        public IEnumerable<UserAppMember> UserAppMemberEnum { get; set; }

        /// <summary>
        /// No lazy creation here, so this array stays null unless assigned. It is serialized, but
        /// neither ShallowCopy nor MergeChanges copies it.
        /// </summary>
        [DataMember]
        public UserAppMember[] ChangedUserAppMembers { get; set; }

        

        UserProfileSet _UserProfiles;

        /// <summary>
        /// Same lazy-creation rule as UserAppMembers: a read after a null assignment yields a new
        /// empty set.
        /// </summary>
        [DataMember]
        public UserProfileSet UserProfiles
        {
            get
            {
                if (_UserProfiles == null)
                {
                    _UserProfiles = new UserProfileSet();
                }
                return _UserProfiles;
            }
            set
            {
                _UserProfiles = value;
            }
        }

        // This is used for schema-less programming
        public IEnumerable<UserProfile> UserProfileEnum { get; set; }

        /// <summary>
        /// May be null; it is carried only through direct assignment and the data contract.
        /// </summary>
        [DataMember]
        public UserProfile[] ChangedUserProfiles { get; set; }

        

        UsersInRoleSet _UsersInRoles;

        /// <summary>
        /// Lazily created like the other two collections, and not copied by ShallowCopy.
        /// </summary>
        [DataMember]
        public UsersInRoleSet UsersInRoles
        {
            get
            {
                if (_UsersInRoles == null)
                {
                    _UsersInRoles = new UsersInRoleSet();
                }
                return _UsersInRoles;
            }
            set
            {
                _UsersInRoles = value;
            }
        }

        // This is used for schema-less programming
        public IEnumerable<UsersInRole> UsersInRoleEnum { get; set; }

        /// <summary>
        /// Like the other Changed arrays, it stays null until assigned and is skipped by
        /// ShallowCopy and MergeChanges.
        /// </summary>
        [DataMember]
        public UsersInRole[] ChangedUsersInRoles { get; set; }

        
        /// <summary>
        /// Identity means the same ID, compared as string contents. A null argument gives false,
        /// but two instances that both have a null ID count as identical.
        /// </summary>
        public bool IsEntityIdentical(User other)
        {
            // Lets see if we have a dummy object
            if (other == null) return false;

                        
            if (ID != other.ID) return false;
            

            return true;
        }

        // this method allows us to know if two instances have the same 'natural key'
        public bool IsEntityTheSame(User other)
        {
            // Lets see if we have a dummy object
            if (other == null) return false;

            // look at 'unique' fields
            if (this.Username != other.Username) return false;
            

            // We cannot find a logical flaw with the two so far
            return true;
        }
                
        /// <summary>
        /// Merges from into to. When to is persisted, a field is taken from from only if from
        /// flagged it and to has not, so edits already pending on to win. When to is not persisted,
        /// every value and flag is copied wholesale. Both arguments must be non-null.
        /// </summary>
        public static void MergeChanges(User from, User to)
        {
            // In the persisted case, ID, Username and CreateOn are never copied, and fields that
            // from did not flag keep to's current values.
            if (to.IsPersisted)
            {
                // For example, if from flagged Password and to did not, to gets from's Password
                // and its flag. If both flagged it, to keeps its own Password.
                if (from.IsPasswordModified && !to.IsPasswordModified)
                {
                    to.Password = from.Password;
                    // The flag is set explicitly because the setter raises it only while to is
                    // tracking, and even then not when the values happen to be equal.
                    to.IsPasswordModified = true;
                }

                if (from.IsPasswordFormatModified && !to.IsPasswordFormatModified)
                {
                    to.PasswordFormat = from.PasswordFormat;
                    to.IsPasswordFormatModified = true;
                }

                if (from.IsPasswordQuestionModified && !to.IsPasswordQuestionModified)
                {
                    to.PasswordQuestion = from.PasswordQuestion;
                    to.IsPasswordQuestionModified = true;
                }

                if (from.IsPasswordAnswerModified && !to.IsPasswordAnswerModified)
                {
                    to.PasswordAnswer = from.PasswordAnswer;
                    to.IsPasswordAnswerModified = true;
                }

                if (from.IsFirstNameModified && !to.IsFirstNameModified)
                {
                    to.FirstName = from.FirstName;
                    to.IsFirstNameModified = true;
                }

                if (from.IsLastNameModified && !to.IsLastNameModified)
                {
                    to.LastName = from.LastName;
                    to.IsLastNameModified = true;
                }

                if (from.IsIsAnonymousModified && !to.IsIsAnonymousModified)
                {
                    to.IsAnonymous = from.IsAnonymous;
                    to.IsIsAnonymousModified = true;
                }

                if (from.IsIsApprovedModified && !to.IsIsApprovedModified)
                {
                    to.IsApproved = from.IsApproved;
                    to.IsIsApprovedModified = true;
                }

                if (from.IsPasswordSaltModified && !to.IsPasswordSaltModified)
                {
                    to.PasswordSalt = from.PasswordSalt;
                    to.IsPasswordSaltModified = true;
                }

                if (from.IsStatusModified && !to.IsStatusModified)
                {
                    to.Status = from.Status;
                    to.IsStatusModified = true;
                }

                if (from.IsEmailModified && !to.IsEmailModified)
                {
                    to.Email = from.Email;
                    to.IsEmailModified = true;
                }

                if (from.IsTimeZoneModified && !to.IsTimeZoneModified)
                {
                    to.TimeZone = from.TimeZone;
                    to.IsTimeZoneModified = true;
                }

                if (from.IsFailedPasswordAnswerAttemptCountModified && !to.IsFailedPasswordAnswerAttemptCountModified)
                {
                    to.FailedPasswordAnswerAttemptCount = from.FailedPasswordAnswerAttemptCount;
                    to.IsFailedPasswordAnswerAttemptCountModified = true;
                }

                if (from.IsFailedPasswordAnswerAttemptWindowStartModified && !to.IsFailedPasswordAnswerAttemptWindowStartModified)
                {
                    to.FailedPasswordAnswerAttemptWindowStart = from.FailedPasswordAnswerAttemptWindowStart;
                    to.IsFailedPasswordAnswerAttemptWindowStartModified = true;
                }

                if (from.IsFailedPasswordAttemptCountModified && !to.IsFailedPasswordAttemptCountModified)
                {
                    to.FailedPasswordAttemptCount = from.FailedPasswordAttemptCount;
                    to.IsFailedPasswordAttemptCountModified = true;
                }

                if (from.IsFailedPasswordAttemptWindowStartModified && !to.IsFailedPasswordAttemptWindowStartModified)
                {
                    to.FailedPasswordAttemptWindowStart = from.FailedPasswordAttemptWindowStart;
                    to.IsFailedPasswordAttemptWindowStartModified = true;
                }

                if (from.IsLastLoginDateModified && !to.IsLastLoginDateModified)
                {
                    to.LastLoginDate = from.LastLoginDate;
                    to.IsLastLoginDateModified = true;
                }

                if (from.IsLastPasswordChangedDateModified && !to.IsLastPasswordChangedDateModified)
                {
                    to.LastPasswordChangedDate = from.LastPasswordChangedDate;
                    to.IsLastPasswordChangedDateModified = true;
                }

            }
            else
            {
                // Each value is assigned before its flag, so even if to is tracking and its setter
                // raises a flag, the next line overwrites it with from's flag.
                to.IsPersisted = from.IsPersisted;
                to.ID = from.ID;
                to.Username = from.Username;
                to.Password = from.Password;
                to.IsPasswordModified = from.IsPasswordModified;
                to.PasswordFormat = from.PasswordFormat;
                to.IsPasswordFormatModified = from.IsPasswordFormatModified;
                to.PasswordQuestion = from.PasswordQuestion;
                to.IsPasswordQuestionModified = from.IsPasswordQuestionModified;
                to.PasswordAnswer = from.PasswordAnswer;
                to.IsPasswordAnswerModified = from.IsPasswordAnswerModified;
                to.FirstName = from.FirstName;
                to.IsFirstNameModified = from.IsFirstNameModified;
                to.LastName = from.LastName;
                to.IsLastNameModified = from.IsLastNameModified;
                // CreateOn has no flag and is copied only in this branch.
                to.CreateOn = from.CreateOn;
                to.IsAnonymous = from.IsAnonymous;
                to.IsIsAnonymousModified = from.IsIsAnonymousModified;
                to.IsApproved = from.IsApproved;
                to.IsIsApprovedModified = from.IsIsApprovedModified;
                to.PasswordSalt = from.PasswordSalt;
                to.IsPasswordSaltModified = from.IsPasswordSaltModified;
                to.Status = from.Status;
                to.IsStatusModified = from.IsStatusModified;
                to.Email = from.Email;
                to.IsEmailModified = from.IsEmailModified;
                to.TimeZone = from.TimeZone;
                to.IsTimeZoneModified = from.IsTimeZoneModified;
                to.FailedPasswordAnswerAttemptCount = from.FailedPasswordAnswerAttemptCount;
                to.IsFailedPasswordAnswerAttemptCountModified = from.IsFailedPasswordAnswerAttemptCountModified;
                to.FailedPasswordAnswerAttemptWindowStart = from.FailedPasswordAnswerAttemptWindowStart;
                to.IsFailedPasswordAnswerAttemptWindowStartModified = from.IsFailedPasswordAnswerAttemptWindowStartModified;
                to.FailedPasswordAttemptCount = from.FailedPasswordAttemptCount;
                to.IsFailedPasswordAttemptCountModified = from.IsFailedPasswordAttemptCountModified;
                to.FailedPasswordAttemptWindowStart = from.FailedPasswordAttemptWindowStart;
                to.IsFailedPasswordAttemptWindowStartModified = from.IsFailedPasswordAttemptWindowStartModified;
                to.LastLoginDate = from.LastLoginDate;
                to.IsLastLoginDateModified = from.IsLastLoginDateModified;
                to.LastPasswordChangedDate = from.LastPasswordChangedDate;
                to.IsLastPasswordChangedDateModified = from.IsLastPasswordChangedDateModified;
            }

        }

        /// <summary>
        /// Diffs every flagged field against newdata, copying each differing value and raising its
        /// flag, and counting the differences. ID, Username and CreateOn are not compared. A null
        /// newdata throws at the first comparison.
        /// </summary>
        public void UpdateChanges(User newdata)
        {
            // Counts the fields that differed. Only whether the count is zero matters, in the
            // final IsEntityChanged assignment.
            int updatesProcessed = 0;
            
                        
            if (Password != newdata.Password)
            {
                Password = newdata.Password;
                // Set explicitly because the setter flags only while tracking is on. A flag
                // already set from an earlier edit stays set even when the values now match.
                IsPasswordModified = true;
                updatesProcessed++;
            }

            if (PasswordFormat != newdata.PasswordFormat)
            {
                PasswordFormat = newdata.PasswordFormat;
                IsPasswordFormatModified = true;
                updatesProcessed++;
            }

            if (PasswordQuestion != newdata.PasswordQuestion)
            {
                PasswordQuestion = newdata.PasswordQuestion;
                IsPasswordQuestionModified = true;
                updatesProcessed++;
            }

            if (PasswordAnswer != newdata.PasswordAnswer)
            {
                PasswordAnswer = newdata.PasswordAnswer;
                IsPasswordAnswerModified = true;
                updatesProcessed++;
            }

            if (FirstName != newdata.FirstName)
            {
                FirstName = newdata.FirstName;
                IsFirstNameModified = true;
                updatesProcessed++;
            }

            if (LastName != newdata.LastName)
            {
                LastName = newdata.LastName;
                IsLastNameModified = true;
                updatesProcessed++;
            }
            

            // For a bool, a real difference always means a flip, so the copy and flag happen
            // together.
            if (IsAnonymous != newdata.IsAnonymous)
            {
                IsAnonymous = newdata.IsAnonymous;
                IsIsAnonymousModified = true;
                updatesProcessed++;
            }
            

            if (IsApproved != newdata.IsApproved)
            {
                IsApproved = newdata.IsApproved;
                IsIsApprovedModified = true;
                updatesProcessed++;
            }

            if (PasswordSalt != newdata.PasswordSalt)
            {
                PasswordSalt = newdata.PasswordSalt;
                IsPasswordSaltModified = true;
                updatesProcessed++;
            }

            if (Status != newdata.Status)
            {
                Status = newdata.Status;
                IsStatusModified = true;
                updatesProcessed++;
            }

            if (Email != newdata.Email)
            {
                Email = newdata.Email;
                IsEmailModified = true;
                updatesProcessed++;
            }
            

            // Lifted nullable comparison: null against a value counts as a difference.
            if (TimeZone != newdata.TimeZone)
            {
                TimeZone = newdata.TimeZone;
                IsTimeZoneModified = true;
                updatesProcessed++;
            }

            if (FailedPasswordAnswerAttemptCount != newdata.FailedPasswordAnswerAttemptCount)
            {
                FailedPasswordAnswerAttemptCount = newdata.FailedPasswordAnswerAttemptCount;
                IsFailedPasswordAnswerAttemptCountModified = true;
                updatesProcessed++;
            }

            if (FailedPasswordAnswerAttemptWindowStart != newdata.FailedPasswordAnswerAttemptWindowStart)
            {
                FailedPasswordAnswerAttemptWindowStart = newdata.FailedPasswordAnswerAttemptWindowStart;
                IsFailedPasswordAnswerAttemptWindowStartModified = true;
                updatesProcessed++;
            }

            if (FailedPasswordAttemptCount != newdata.FailedPasswordAttemptCount)
            {
                FailedPasswordAttemptCount = newdata.FailedPasswordAttemptCount;
                IsFailedPasswordAttemptCountModified = true;
                updatesProcessed++;
            }

            if (FailedPasswordAttemptWindowStart != newdata.FailedPasswordAttemptWindowStart)
            {
                FailedPasswordAttemptWindowStart = newdata.FailedPasswordAttemptWindowStart;
                IsFailedPasswordAttemptWindowStartModified = true;
                updatesProcessed++;
            }

            if (LastLoginDate != newdata.LastLoginDate)
            {
                LastLoginDate = newdata.LastLoginDate;
                IsLastLoginDateModified = true;
                updatesProcessed++;
            }

            if (LastPasswordChangedDate != newdata.LastPasswordChangedDate)
            {
                LastPasswordChangedDate = newdata.LastPasswordChangedDate;
                IsLastPasswordChangedDateModified = true;
                updatesProcessed++;
            }

            // This overwrites any earlier state. For example, if only Email and Status differ the
            // count is 2 and IsEntityChanged becomes true, and if nothing differs it becomes false
            // even when older flags are still set.
            IsEntityChanged = (updatesProcessed > 0);
        }
        
        /// <summary>
        /// Replaces nulls in the five required strings with "" and, when IsEntityChanged is false,
        /// recomputes it from the field flags. It always ends with tracking switched on.
        /// </summary>
        public void NormalizeValues()
        {
            // Tracking is turned off so that replacing nulls with "" raises no flags; a
            // null-to-empty fill is not treated as a user edit.
            StartAutoUpdating = false;
            // Only Username, Password, PasswordFormat, PasswordSalt and Status are filled. The
            // optional strings and nullable values keep their nulls.
            if (Username == null) Username = "";
			if (Password == null) Password = "";
			if (PasswordFormat == null) PasswordFormat = "";
			if (PasswordSalt == null) PasswordSalt = "";
			if (Status == null) Status = "";

            // We dont reset change indicators if the state is changed at startup
            if (!IsEntityChanged)
            {
                // This recomputation runs only when IsEntityChanged is false, so a true value set
                // earlier, including the initial true, is never lowered here.
                IsEntityChanged = IsPasswordModified || IsPasswordFormatModified || IsPasswordQuestionModified || IsPasswordAnswerModified || IsFirstNameModified || IsLastNameModified || IsIsAnonymousModified || IsIsApprovedModified || IsPasswordSaltModified || IsStatusModified || IsEmailModified || IsTimeZoneModified || IsFailedPasswordAnswerAttemptCountModified || IsFailedPasswordAnswerAttemptWindowStartModified || IsFailedPasswordAttemptCountModified || IsFailedPasswordAttemptWindowStartModified || IsLastLoginDateModified || IsLastPasswordChangedDateModified;
            }

            

            // Turned on unconditionally, even if tracking was off when the method was called.
            StartAutoUpdating = true;
        }

        // we dont update the sub objects as you would never want to call 
        // a stored procedure for every subobject when the parent is already saved
        IDbEntity IDbEntity.ShallowCopy(bool preserveState)
        {
            // The interface path always passes allData as false and forwards the caller's
            // preserveState.
            return ShallowCopy(false, preserveState);
        }

        /// <summary>
        /// Builds a new User with every scalar value copied. With preserveState each flag and
        /// IsEntityChanged are kept; without it they are all false. The child collections and the
        /// Changed arrays are not copied, so the copy's lazy getters start with empty sets.
        /// </summary>
        public User ShallowCopy(bool allData = false, bool preserveState = false)
        {
            // The new instance begins with tracking off, so the setter calls below raise no flags
            // of their own.
            User n = new User();


            

            // this is just to make sure we keep track of this
            n.StartAutoUpdating = false;
            // ID and Username have no flags, so they are copied plainly.
            n.ID = ID;
            n.Username = Username;
            
            
            
            n.Password = Password;
            // For example, with preserveState false a dirty original yields a copy whose flags are
            // all false, which looks like a freshly loaded row.
            n.IsPasswordModified = preserveState ? IsPasswordModified : false;
            
            n.PasswordFormat = PasswordFormat;
            n.IsPasswordFormatModified = preserveState ? IsPasswordFormatModified : false;
            
            n.PasswordQuestion = PasswordQuestion;
            n.IsPasswordQuestionModified = preserveState ? IsPasswordQuestionModified : false;
            
            n.PasswordAnswer = PasswordAnswer;
            n.IsPasswordAnswerModified = preserveState ? IsPasswordAnswerModified : false;
            
            n.FirstName = FirstName;
            n.IsFirstNameModified = preserveState ? IsFirstNameModified : false;
            
            n.LastName = LastName;
            n.IsLastNameModified = preserveState ? IsLastNameModified : false;
            
            // CreateOn is copied but has no flag to carry over.
            n.CreateOn = CreateOn;
            n.IsAnonymous = IsAnonymous;
            n.IsIsAnonymousModified = preserveState ? IsIsAnonymousModified : false;
            
            n.IsApproved = IsApproved;
            n.IsIsApprovedModified = preserveState ? IsIsApprovedModified : false;
            
            n.PasswordSalt = PasswordSalt;
            n.IsPasswordSaltModified = preserveState ? IsPasswordSaltModified : false;
            
            n.Status = Status;
            n.IsStatusModified = preserveState ? IsStatusModified : false;
            
            n.Email = Email;
            n.IsEmailModified = preserveState ? IsEmailModified : false;
            
            n.TimeZone = TimeZone;
            n.IsTimeZoneModified = preserveState ? IsTimeZoneModified : false;
            
            n.FailedPasswordAnswerAttemptCount = FailedPasswordAnswerAttemptCount;
            n.IsFailedPasswordAnswerAttemptCountModified = preserveState ? IsFailedPasswordAnswerAttemptCountModified : false;
            
            n.FailedPasswordAnswerAttemptWindowStart = FailedPasswordAnswerAttemptWindowStart;
            n.IsFailedPasswordAnswerAttemptWindowStartModified = preserveState ? IsFailedPasswordAnswerAttemptWindowStartModified : false;
            
            n.FailedPasswordAttemptCount = FailedPasswordAttemptCount;
            n.IsFailedPasswordAttemptCountModified = preserveState ? IsFailedPasswordAttemptCountModified : false;
            
            n.FailedPasswordAttemptWindowStart = FailedPasswordAttemptWindowStart;
            n.IsFailedPasswordAttemptWindowStartModified = preserveState ? IsFailedPasswordAttemptWindowStartModified : false;
            
            n.LastLoginDate = LastLoginDate;
            n.IsLastLoginDateModified = preserveState ? IsLastLoginDateModified : false;
            
            n.LastPasswordChangedDate = LastPasswordChangedDate;
            n.IsLastPasswordChangedDateModified = preserveState ? IsLastPasswordChangedDateModified : false;
            

            // The text is generated from this instance's current Username and Status rather than
            // its cached DistinctString. It throws if either is null.
            n.DistinctString = GetDistinctString(true);
            // Keeping IsPersisted means a later MergeChanges into the copy takes the same branch
            // it would for the original.
            n.IsPersisted = IsPersisted;

            // Without preserveState the copy reports no changes, which overrides the true that its
            // constructor set.
            n.IsEntityChanged = preserveState ? IsEntityChanged : false;
            // Switched on last, so only edits made to the copy after it is returned raise flags.
            n.StartAutoUpdating = true;
            return n;
        }

        /// <summary>
        /// Produces a multi-line dump with a header, ID and Username, then every field with a
        /// "(modified)" or "(unchanged)" tag taken from its flag. Password and PasswordSalt are
        /// included as stored.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            // Username is tagged "(natural id)" instead of a change tag because it has no flag.
            sb.Append("\r\n----===== [[User]] =====----\r\n" + "  ID = '" + ID + "'" + "\r\n  Username = '" + Username + "'");
            sb.Append(" (natural id)");
            
            
            
            sb.Append("\r\n  Password = '" + Password + "'");
            if (IsPasswordModified)
                sb.Append(" (modified)");
            else
                sb.Append(" (unchanged)");
            
            sb.Append("\r\n  PasswordFormat = '" + PasswordFormat + "'");
            if (IsPasswordFormatModified)
                sb.Append(" (modified)");
            else
                sb.Append(" (unchanged)");
            
            // Optional strings print the literal null inside quotes when unset, so an unset value
            // reads differently from an empty string.
            sb.Append("\r\n  PasswordQuestion = '" + (PasswordQuestion != null ? PasswordQuestion : "null")  + "'");
            if (IsPasswordQuestionModified)
                sb.Append(" (modified)");
            else
                sb.Append(" (unchanged)");
            
            sb.Append("\r\n  PasswordAnswer = '" + (PasswordAnswer != null ? PasswordAnswer : "null")  + "'");
            if (IsPasswordAnswerModified)
                sb.Append(" (modified)");
            else
                sb.Append(" (unchanged)");
            
            sb.Append("\r\n  FirstName = '" + (FirstName != null ? FirstName : "null")  + "'");
            if (IsFirstNameModified)
                sb.Append(" (modified)");
            else
                sb.Append(" (unchanged)");
            
            sb.Append("\r\n  LastName = '" + (LastName != null ? LastName : "null")  + "'");
            if (IsLastNameModified)
                sb.Append(" (modified)");
            else
                sb.Append(" (unchanged)");
            

            // CreateOn has no flag, so it gets no tag. IsAnonymous shares this line and gets its
            // tag just after.
            sb.Append("\r\n  CreateOn = " + CreateOn + "\r\n  IsAnonymous = " + IsAnonymous);
            if (IsIsAnonymousModified)
                sb.Append(" (modified)");
            else
                sb.Append(" (unchanged)");
            
            sb.Append("\r\n  IsApproved = " + IsApproved);
            if (IsIsApprovedModified)
                sb.Append(" (modified)");
            else
                sb.Append(" (unchanged)");
            
            // Required strings are concatenated directly, so a null here prints as '' rather than
            // 'null'.
            sb.Append("\r\n  PasswordSalt = '" + PasswordSalt + "'");
            if (IsPasswordSaltModified)
                sb.Append(" (modified)");
            else
                sb.Append(" (unchanged)");
            
            sb.Append("\r\n  Status = '" + Status + "'");
            if (IsStatusModified)
                sb.Append(" (modified)");
            else
                sb.Append(" (unchanged)");
            
            sb.Append("\r\n  Email = '" + (Email != null ? Email : "null")  + "'");
            if (IsEmailModified)
                sb.Append(" (modified)");
            else
                sb.Append(" (unchanged)");
            
            // Nullable values print without quotes, using the value's ToString or the literal
            // null.
            sb.Append("\r\n  TimeZone = " + (TimeZone != null ? TimeZone.ToString() : "null"));
            if (IsTimeZoneModified)
                sb.Append(" (modified)");
            else
                sb.Append(" (unchanged)");
            
            sb.Append("\r\n  FailedPasswordAnswerAttemptCount = " + (FailedPasswordAnswerAttemptCount != null ? FailedPasswordAnswerAttemptCount.ToString() : "null"));
            if (IsFailedPasswordAnswerAttemptCountModified)
                sb.Append(" (modified)");
            else
                sb.Append(" (unchanged)");
            
            sb.Append("\r\n  FailedPasswordAnswerAttemptWindowStart = " + (FailedPasswordAnswerAttemptWindowStart != null ? FailedPasswordAnswerAttemptWindowStart.ToString() : "null"));
            if (IsFailedPasswordAnswerAttemptWindowStartModified)
                sb.Append(" (modified)");
            else
                sb.Append(" (unchanged)");
            
            sb.Append("\r\n  FailedPasswordAttemptCount = " + (FailedPasswordAttemptCount != null ? FailedPasswordAttemptCount.ToString() : "null"));
            if (IsFailedPasswordAttemptCountModified)
                sb.Append(" (modified)");
            else
                sb.Append(" (unchanged)");
            
            sb.Append("\r\n  FailedPasswordAttemptWindowStart = " + (FailedPasswordAttemptWindowStart != null ? FailedPasswordAttemptWindowStart.ToString() : "null"));
            if (IsFailedPasswordAttemptWindowStartModified)
                sb.Append(" (modified)");
            else
                sb.Append(" (unchanged)");
            
            sb.Append("\r\n  LastLoginDate = " + (LastLoginDate != null ? LastLoginDate.ToString() : "null"));
            if (IsLastLoginDateModified)
                sb.Append(" (modified)");
            else
                sb.Append(" (unchanged)");
            
            sb.Append("\r\n  LastPasswordChangedDate = " + (LastPasswordChangedDate != null ? LastPasswordChangedDate.ToString() : "null"));
            if (IsLastPasswordChangedDateModified)
                sb.Append(" (modified)");
            else
                sb.Append(" (unchanged)");
            

            // A trailing CRLF ends the block, so several dumps appended together stay visually
            // separated.
            sb.Append("\r\n");
            return sb.ToString();
        }
    }
}
