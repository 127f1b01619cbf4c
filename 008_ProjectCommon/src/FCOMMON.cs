namespace FCOMMON
{
    /// <summary>
    /// The login state the host program sets for the common dialogs.
    /// </summary>
    public static class info
    {
        public static class Login
        {
            /// <summary>
            /// The logged-in user's id (Users.id).
            /// </summary>
            public static string no;
        }
    }
}
