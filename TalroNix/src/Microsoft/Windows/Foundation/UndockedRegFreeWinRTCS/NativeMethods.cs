using System.Runtime.InteropServices;

namespace Microsoft.Windows.Foundation.UndockedRegFreeWinRTCS
{
    /// <summary>
    /// Pinvoke for calling into WindowsPackageManager (Native) APIs
    /// </summary>
    internal static class NativeMethods
    {
        /// <summary>
        /// Call into the native API, WindowsAppRuntime_EnsureIsLoaded.
        /// </summary>
        [DllImport(@"Microsoft.WindowsAppRuntime.dll", EntryPoint = "WindowsAppRuntime_EnsureIsLoaded", ExactSpelling = true, CharSet = CharSet.Unicode)]
        internal static extern int WindowsAppRuntime_EnsureIsLoaded();
    }
}
