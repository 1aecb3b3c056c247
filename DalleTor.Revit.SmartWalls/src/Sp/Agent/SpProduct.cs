/*
 * Holds a vendor, a product name and a version as compile-time string constants.
 */
namespace Sp.Agent
{
    using System;
    using System.Diagnostics.CodeAnalysis;

    internal static class SpProduct
    {
        public const string Vendor = "Fabrikam";
        public const string Name = "TOOLS 4 BIM";
        public const string Version = "2021";
    }
}
