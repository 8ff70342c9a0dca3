namespace DalteRix.Modules.Views.Common.Api
{
    /// <summary>
    /// A view that hosts the application's content; registered in the container by name.
    /// </summary>
    public interface ICompositeView
    {
    }
}
