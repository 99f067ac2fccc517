/*
 * Factory contract that returns InterfaceBase implementations through Create or Single; the
 * two-type overloads tie a repository type T1 to its entity T2.
 */
namespace IxbeFen.ILibrary
{
    /// <summary>
    /// 统一数据对象查询基
    /// </summary>
    public interface ILibraryFactory
    {
        T Create<T>() where T : InterfaceBase;

        T Single<T>() where T : InterfaceBase;

        T1 Create<T1, T2>() where T1 : class, InterfaceBase, IRepository<T2> where T2 : EntityBase, new();

        T1 Single<T1, T2>() where T1 : class, InterfaceBase, IRepository<T2> where T2 : EntityBase, new();
    }
}
