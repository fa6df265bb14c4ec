/*
 * Starts the built program under mono as a separate process with a fresh APPDATA. It expects the
 * program to exit within sixty seconds and to leave a licence file whose iRecycleBin value is
 * "No".
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Xunit;

namespace ExchangeClient.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartedProgramRefusesTheLicenceSavesNoAndExits()
        {
            string appData = Path.Combine(Path.GetTempPath(), "helpdesk-sync-start-" + Guid.NewGuid().ToString("N")) + "/";
            Directory.CreateDirectory(appData);
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ExchangeClient.exe") + "\"");
            start.UseShellExecute = false;
            start.EnvironmentVariables["APPDATA"] = appData;
            using (Process program = Process.Start(start))
            {
                Assert.True(program.WaitForExit(60000));
            }
            // The path is built by concatenation with backslashes, as the program builds its own
            // APPDATA paths.
            using (Stream stream = File.OpenRead(appData + "\\Privovia\\Help Desk Email Sync\\ChronoSyncDatax.bin"))
            {
                Assert.Equal("No", ((LiceseModel)new BinaryFormatter().Deserialize(stream)).iRecycleBin);
            }
        }
    }
}
