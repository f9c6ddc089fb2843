namespace org.ralralor.ma.Dto
{
    /// <summary>
    /// The rights of a new mapping store user, as MA_USER.USER_TYPE holds them.
    /// </summary>
    public enum UserType
    {
        /// <summary>Every right: the bits of <see cref="helpers.UserTypes.Administrator"/>.</summary>
        All = helpers.UserTypes.Administrator
    }
}
