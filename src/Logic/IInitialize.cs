namespace Karting.Logic
{
    /// <summary>
    /// BeanFactory calls Initialize right after it stores a new bean, so the bean may fetch other
    /// beans, even ones that fetch it back.
    /// </summary>
    public interface IInitialize
    {
        void Initialize();
    }
}
