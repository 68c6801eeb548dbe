namespace Bow.Data
{
    public enum SceneType
    {
        Main,
        World,
        SmallWorld,
        ServerListScene,
        LoginScene,
    }
}
