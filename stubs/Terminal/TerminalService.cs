// Stand-in for the terminal SDK.
using System.Threading.Tasks;
using Serilog;
using Terminal.Sdk.Interfaces;

namespace Terminal.Sdk.Interfaces
{
    public interface ITerminalService
    {
        Task ConnectAsync();
    }
}

namespace Terminal.Sdk
{
    public class TerminalService : ITerminalService
    {
        private readonly ILogger _logger;

        public TerminalService(ILogger logger) => _logger = logger;

        public Task ConnectAsync() => Task.Run(() => _logger.Information("Terminal connected"));
    }
}
