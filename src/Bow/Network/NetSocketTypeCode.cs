/*
 * Short-valued packet codes; these values are cast into Packet headers.
 */
namespace Bow.Network
{
    public enum NetSocketTypeCode : short
    {
        None = 0,

        /// <summary>
        /// 发送版本号
        /// </summary>
        GetVersionPkg = 34,

        GameLog = 35,
    }
}
