// Stand-in for TS.Foundation.Data.ISelectableItem of the maker's TS.Foundation library.
namespace TS.Foundation.Data
{
    public interface ISelectableItem
    {
        bool IsSelected { get; set; }
    }
}
