/*
 * The value type of the main form's currentNetworks field, which nothing reads or fills.
 */
namespace IPconfigTool
{
    internal class CompositeString
    {
    }
}
