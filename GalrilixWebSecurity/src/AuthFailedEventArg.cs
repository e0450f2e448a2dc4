/*
 * Holds a failure kind and a free-text message, both freely settable and unchecked.
 */
namespace Galrilix.Web.Security
{
    public class AuthFailedEventArg
    {
        /// <summary>
        /// Starts at the default AuthFailedTypes value until FailType is assigned.
        /// </summary>
        private AuthFailedTypes _failType;

        #region Properties

        public AuthFailedTypes FailType
        {
            get { return _failType; }
            set { _failType = value; }
        }

        /// <summary>
        /// Stays null unless set.
        /// </summary>
        public string FailMessage { get; set; }


        #endregion
    }

}
