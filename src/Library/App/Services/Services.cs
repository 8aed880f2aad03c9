/*
 * Holds file-based implementations: configuration is read again from config.json in the base
 * directory on every Get call.
 */
using System;
using System.IO;
using System.IO.Compression;
using App.Interfaces;
using Newtonsoft.Json;

namespace App.Services
{
    public class ConfigurationService : IConfigurationService
    {
        public Configuration Get() => JsonConvert.DeserializeObject<Configuration>(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config.json")));
    }

    public class ZipArchiveService : IZipArchiveService
    {
        /// <summary>
        /// ExtractToDirectory throws if an extracted file already exists in the target.
        /// </summary>
        public void Unzip(string zipPath, string directoryPath) => ZipFile.ExtractToDirectory(zipPath, directoryPath);
    }
}
