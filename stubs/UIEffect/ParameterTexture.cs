// Stands in for UIEffect's ParameterTexture (Coffee.UIExtensions): only its type is used, by IParameterTexture.
namespace Coffee.UIExtensions
{
    public class ParameterTexture
    {
    }
}
