namespace CommonRegister.Helpers
{
    /// <summary>
    /// 语言代码
    /// </summary>
    internal static class LanguageType
    {
        /// <summary>希伯来语（ISO 639-1）</summary>
        internal const string HEBREW_ISO_1 = "he";
    }
}
