namespace Tests.CommonRegister
{
    /// <summary>
    /// The account tests share static state (the logger, the view-model hooks), so they run one at a time.
    /// </summary>
    internal static class AccountCollection
    {
        internal const string Name = "CommonRegister.Account";
    }
}
