/*
 * Returns increasing IDs from the UTC clock's ticks under a lock; when the clock hasn't advanced
 * or has gone back, it returns the last ID plus 1, so two calls in tick T give T and T+1.
 */
using System;

/// <summary>
/// 唯一ID：当前时间的Ticks，同一Tick内再取则顺延，存档之间也不会重复
/// </summary>
public static class ID {

    /// <summary>
    /// −1 lets the first call always take the clock value.
    /// </summary>
    private static long _last = -1;
    private static readonly object _lock = new object();

    public static long create()
    {
        lock (_lock)
        {
            long id = DateTime.UtcNow.Ticks;
            if (id <= _last)
            {
                id = _last + 1;
            }
            _last = id;
            return id;
        }
    }
}
