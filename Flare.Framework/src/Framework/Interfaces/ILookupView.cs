/*
 * A view holding a selected object value and its search-criteria text.
 */
namespace Flare.Framework.Interfaces
{
    public interface ILookupView
    {
        object Value { get; set; }
        string SearchCriteria { get; set; }
    }
}
