// Stand-in for RegisterBuyMvvmLightLibs.BusinessEventCodeActionName of the maker's MVVM library: the
// names of the load-data actions reported to analytics.
namespace RegisterBuyMvvmLightLibs
{
    public static class BusinessEventCodeActionName
    {
        public const string LoadDataAction_Start = "LoadDataAction_Start";
        public const string LoadDataAction_End = "LoadDataAction_End";
    }
}
