// Stand-in for the commercial NMath library, which no registry serves: it only holds the licence key.
namespace CenterSpace.NMath.Core
{
    public static class NMathConfiguration
    {
        public static string LicenseKey { get; set; }
    }
}
