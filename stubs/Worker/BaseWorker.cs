// Stand-in for Awesome.Worker.Base.
using System;
using System.Threading;
using Serilog;

namespace Awesome.Worker.Base
{
    public abstract class BaseWorker : IDisposable
    {
        private readonly TimeSpan _interval;
        private Timer _timer;

        protected BaseWorker(string name, TimeSpan interval, bool autoStart, ILogger logger)
        {
            _interval = interval;
            Logger = logger;
        }

        protected ILogger Logger { get; }

        public abstract void Elapsed();

        public void Start() => _timer = new Timer(_ => Elapsed(), null, _interval, _interval);

        public void Dispose() => _timer?.Dispose();
    }
}
