/*
 * Declares a contract for types that render themselves as JSON text.
 */
namespace LightningBug
{
    public interface IJsonObject
    {
        string ToJSON();
    }
}
