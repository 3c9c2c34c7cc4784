namespace Karting.Util
{
    public class TimeFormater
    {
        /// <summary>
        /// MM:SS.hh, hundredths cut, not rounded: 83.456 gives 01:23.45.
        /// </summary>
        public static string Format(float seconds)
        {
            int hundredths = (int)(seconds * 100);
            return string.Format("{0:00}:{1:00}.{2:00}", hundredths / 6000, hundredths / 100 % 60, hundredths % 100);
        }
    }
}
