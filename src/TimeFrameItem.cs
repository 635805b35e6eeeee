/// <summary>
/// A timed callback that fires once at least delay time units have passed since it last fired.
/// </summary>
public class TimeFrameItem
{
    public int delay;

    public int lastTime = 0;

    public int repeat;

    public FrameTimeItem.OnTick0 callback;

    public FrameTimeItem.OnTick0 onOver;

    public TimeFrameItem(int delay, int repeat, FrameTimeItem.OnTick0 callBack, FrameTimeItem.OnTick0 onOver = null)
    {
        this.delay = delay;
        this.repeat = repeat;
        this.callback = callBack;
        this.onOver = onOver;
    }

    public bool exec(int nowTime)
    {
        int delay = this.delay;

        // On the first call, lastTime is set one unit back. With delay 5 and a first nowTime of
        // 100, nothing fires until nowTime reaches 104.
        if (lastTime == 0)
            lastTime = nowTime - 1;
        int time = nowTime - lastTime;

        if (time >= delay)
        {
            lastTime = nowTime;

            callback();

            return true;
        }
        return false;
    }
}
