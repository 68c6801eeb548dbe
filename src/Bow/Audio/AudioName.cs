namespace Bow.Audio
{
    public static class AudioName
    {
        public const string Login = "Audio/Login";
    }
}
