// Stand-in for the VAPPad licence server (the remote registration service): it refuses every request.
internal static class LicenceServer
{
    public static bool IsRegistered(string shop, string machineCode, string keyCode, string version, double days)
    {
        return false;
    }

    public static bool Register(string shop, string machineCode, string keyCode, string version)
    {
        return false;
    }

    public static string Tel()
    {
        return string.Empty;
    }
}
