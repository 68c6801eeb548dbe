namespace Bow.Network
{
    public enum ClientType
    {
        Main = 1,
        Build = 2,
        LookBuild = 3,
        Chat = 4,
        World = 5,
        LookWorld = 6,
    }

    /// <summary>
    /// 主服务器协议：带PackageTypeAttribute的协议在C#层处理
    /// </summary>
    public enum MainPackageTypeEnum
    {
        [GetVersion]
        GetVersionPkg = 34,
    }

    public enum BuildingPackageTypeEnum
    {
    }

    public enum ChatPackageTypeEnum
    {
    }

    public enum WorldPackageTypeEnum
    {
    }
}
