namespace Bow.UI
{
    public static class PrefabsName
    {
        public const string AlertView = "UI/AlertView";
        public const string LoadingView = "UI/LoadingView";
        public const string GameMask = "UI/GameMask";
    }

    public enum AlertType
    {
        ConnectServerFail,
        ServerMaintenance,
        GoToShopUpdateAPP,
    }

    public enum LoadState
    {
        Default,
        Connecting,
        Loading,
    }
}
