using System;

/// <summary>
/// 時刻の取得
/// </summary>
public class TimeGet
{
    /// <summary>
    /// 共有のインスタンス
    /// </summary>
    public static TimeGet Instance { get; } = new TimeGet();

    /// <summary>
    /// 最後のTimerCheckで取得した時刻
    /// </summary>
    public DateTime Date { get; private set; }

    /// <summary>
    /// 今の時刻を取得し、前回のチェックと日付が変わっていたらtrueを返す
    /// </summary>
    public bool TimerCheck()
    {
        DateTime _previous = Date;
        Date = DateTime.Now;
        return Date.Date != _previous.Date;
    }
}
