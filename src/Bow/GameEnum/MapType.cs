namespace Bow.GameEnum
{
    public enum MapType
    {
        WorldMap,
        SmallWorldMap,
    }
}
