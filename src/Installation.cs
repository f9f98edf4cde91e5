namespace UniversalInstaller
{
    /// <summary>
    /// Indicates which version of Internet Explorer is installed.
    /// </summary>
    enum IEVersion
    {
        /// <summary>
        /// Values other than Unknown equal the major version number, so IE7 is 7.
        /// </summary>
        Unknown = 0,
        IE6 = 6,
        IE7 = 7,
        IE8 = 8
    }

    /// <summary>
    /// Indicates what kind of action the app is taking. 
    /// </summary>
    enum WishType
    {
        /// <summary>
        /// Unknown is zero, so an unassigned WishType defaults to it.
        /// </summary>
        Unknown = 0,
        Required = 1,
        Recommendation = 2,
        Optional = 3
    }
}
