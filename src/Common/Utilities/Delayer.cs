/*
 * Produces doubling retry delays. Each Delay waits the current span and doubles the next one up to
 * the maximum, and Reset returns to the minimum. With 1 s and 10 s, the waits run 1, 2, 4, 8, 10,
 * 10 s.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace TalvaVel.Common.Utilities;

class Delayer
{
    private readonly TimeSpan _min;
    private readonly TimeSpan _max;

    private TimeSpan _next;

    public Delayer(TimeSpan min, TimeSpan max)
    {
        _min = min;
        _max = max;

        _next = min;
    }

    public Task Delay(CancellationToken token)
    {
        var delay = _next;

        _next += _next;
        if (_next > _max)
        {
            _next = _max;
        }

        return Task.Delay(delay, token);
    }

    public void Reset()
    {
        _next = _min;
    }
}
