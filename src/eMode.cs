/*
 * Defines three running modes, numbered 0 to 2 in the order listed.
 */
namespace IPconfigTool
{
    public enum eMode
    {
        Client,
        Mixed,
        Server
    }

}
