/*
 * Holds product identity strings as compile-time constants, with a separate short code constant
 * kept in its own namespace.
 */
using System;

namespace Sp.Agent
{
  internal static class SpProduct
  {
    public const string Vendor = "PELRELIA";
    public const string Name = "TOOLS 4 BIM";
    public const string Version = "2021";
  }
}

namespace Sp.Agent.Permutation205Cf
{
  internal static class Identifiers
  {
    public const string ShortCode = "205cf";
  }
}
