// DeviceRemoverCleanup32.exe, DeviceRemoverCleanup64.exe - stand-in for the program's bundled cleanup utility, the
// maker's binary, which can't be had. stubs/Makefile builds it for x86 and x64 into stubs/out/, and the main build
// puts it into the resources DeviceRemoverCleanup32_exe_gz/_64_gz. A plain stand-in that accepts the call.
internal static class DeviceRemoverCleanup
{
	private static void Main()
	{
	}
}
