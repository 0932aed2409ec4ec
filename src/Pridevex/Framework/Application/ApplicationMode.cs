/*
 * Two modes that are implicitly numbered: Console is 0 and GUI is 1, so Console is the default
 * value.
 */
namespace Pridevex.Framework.Application
{
    public enum ApplicationMode
    {
        Console,

        GUI,
    }
}
