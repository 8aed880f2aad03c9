// Stand-in for the update system's client.
using System.Net;
using Clients.UpdateSystem.Interfaces;

namespace Clients.UpdateSystem.Interfaces
{
    public interface IComponentClient
    {
        string GetUpdaterVersion(string componentName);
        void DownloadUpdaterFile(string componentName, string fileName, string filePath);
    }
}

namespace Clients.UpdateSystem
{
    public class ComponentClient : WebClient, IComponentClient
    {
        public ComponentClient(string url) => BaseAddress = url;

        public string GetUpdaterVersion(string componentName) => DownloadString(componentName + "/version").Trim();

        public void DownloadUpdaterFile(string componentName, string fileName, string filePath) => DownloadFile(componentName + "/" + fileName, filePath);
    }
}
