namespace lorrevia.com.UCS.Common
{
    public enum FolderPathMatchVersionCode
    {
        v010500 = 10500,
        v010600 = 10600,
        v010700 = 10700,
    }
}
