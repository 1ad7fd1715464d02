// Interval timer ticked by its owner (App, NewGameMgr, S0RobotTranslator): active once the interval has passed.
public class Timerr
{
    float m_interval;
    float m_elapsed;
    int m_count = -1;

    // count: how many times the timer fires, -1 for ever
    public void Init(float interval, int count = -1)
    {
        m_interval = interval;
        m_count = count;
        m_elapsed = 0;
    }

    public void Tick(float deltaTime)
    {
        if (m_count != 0)
            m_elapsed += deltaTime;
    }

    public bool isActive()
    {
        return m_count != 0 && m_elapsed >= m_interval;
    }

    // clear: start the next interval from zero, otherwise keep the time past the interval
    public void Reset(bool clear = true)
    {
        m_elapsed = clear ? 0 : m_elapsed - m_interval;
        if (m_count > 0)
            m_count--;
    }
}
