namespace IxbeFen.ILibrary
{
    /// <summary>
    /// 所有可由工厂创建的接口及其实现的公共标记接口
    /// </summary>
    public interface InterfaceBase
    {
    }
}
