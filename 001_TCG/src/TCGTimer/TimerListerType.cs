namespace TCGTimer
{
    /// <summary>
    /// 定时器分类：同类的定时器可以用 Timer.DeleteTimeListener 一并删除。
    /// </summary>
    public enum TimerListerType
    {
        NULL = 0,
        TIMER_POURTIME = 1,     // 布阵倒计时
    }
}
