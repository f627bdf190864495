// Stand-in for the Aladdin hardware licence key (a USB dongle read through the vendor's driver).
// No such device or driver exists here, so this stand-in always reports that no key is present:
// TestFPPro() gives FPProVersion.Unknown and TestFPAssemblyDriver() gives false. Nothing (setting,
// file, environment variable or test hook) can make it report a key: the licence check stays in force.
namespace DorraLor.Core.Device
{
    /// <summary>
    /// Hard-lock licence key: tells which FP Pro licence, if any, the key carries.
    /// </summary>
    public static class AladdinHardLock
    {
        /// <summary>
        /// FP Pro licence carried by the key; Unknown means no key or no usable licence.
        /// </summary>
        public enum FPProVersion
        {
            Unknown,
            FPProSMFuel,
            FPProSMGas,
            FPProStandard
        }

        /// <summary>
        /// Reads the FP Pro licence from the key. No key is ever present here.
        /// </summary>
        public static FPProVersion TestFPPro()
        {
            return FPProVersion.Unknown;
        }

        /// <summary>
        /// Tells whether the key carries the FP Assembly Driver licence. No key is ever present here.
        /// </summary>
        public static bool TestFPAssemblyDriver()
        {
            return false;
        }

        /// <summary>
        /// Releases the key's driver session; there is none to release.
        /// </summary>
        public static void Release()
        {
        }
    }
}
