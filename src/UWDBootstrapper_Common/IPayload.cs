/*
 * Pairs a payload name with a package string.
 */
namespace UWDBootstrapper_Common
{
    public interface IPayload
    {
        string Name { get; set; }
        string Package { get; set; }
    }
}
