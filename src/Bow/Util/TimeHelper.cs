namespace Bow.Util
{
    public enum TimeType
    {
        Seconds,
        MiniteSeconds,
        HourMiniteSeconds,
    }

    public static class TimeHelper
    {
        /// <summary>
        /// 秒 -> mm:ss
        /// </summary>
        public static string TransferTimeMinuteSecond(int time)
        {
            return string.Format("{0:D2}:{1:D2}", time / 60, time % 60);
        }

        /// <summary>
        /// 秒 -> hh:mm:ss
        /// </summary>
        public static string TransferTimeHourMinuteSecond(int time)
        {
            return string.Format("{0:D2}:{1:D2}:{2:D2}", time / 3600, time % 3600 / 60, time % 60);
        }
    }
}
