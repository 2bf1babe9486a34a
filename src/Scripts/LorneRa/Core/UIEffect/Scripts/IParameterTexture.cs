/*
 * Declares a contract exposing a settable parameter index and a read-only ParameterTexture.
 */
namespace Coffee.UIExtensions
{
    public interface IParameterTexture
    {
        int parameterIndex { get; set; }

        ParameterTexture ptex { get; }
    }
}
