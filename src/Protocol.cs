/*
 * Declares the three IP protocol choices IPv4, IPv6 and IPv4v6.
 */
namespace IQFinder
{
    internal enum Protocol
    {
        IPv4,
        IPv6,
        IPv4v6,

    }
}
