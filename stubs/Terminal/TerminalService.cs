// Stand-in for the terminal SDK.
using System.Threading.Tasks;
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
        public Task ConnectAsync() => Task.CompletedTask;
    }
}
