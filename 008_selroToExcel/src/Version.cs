namespace selroTo.Excel
{
    class Version
    {
        internal const string REVISION = "56";
        internal const string MAJOR_MINOR_BUILD_REVISION = selroTo.Version.MAJOR_MINOR_BUILD + "." + REVISION;
    }
}
