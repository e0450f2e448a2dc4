namespace Galrilix.Web.Security
{
    /// <summary>
    /// Why a sign-in failed.
    /// </summary>
    public enum AuthFailedTypes
    {
        Unknown,
        InvalidUser,
        InvalidPassword,
        LockedOut,
        NotApproved
    }
}
