using System;

namespace FenvoRix.OnSite.Domain.Extensions
{
    public static class DateTimeExtensions
    {
        /// <summary>
        /// Drops whatever lies below a whole millisecond and keeps the value's Kind.
        /// </summary>
        public static DateTime FloorMilliseconds(this DateTime value)
        {
            return new DateTime(value.Ticks - value.Ticks % TimeSpan.TicksPerMillisecond, value.Kind);
        }
    }
}
