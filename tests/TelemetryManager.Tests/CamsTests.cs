using System;
using System.IO;
using TelemetryManager.Managers;
using Xunit;

namespace TelemetryManager.Tests
{
    public class CamsTests
    {
        [Fact]
        public void PlayCam_StartsOnePlayerPerIdAndRemoveEndsIt()
        {
            // Off Windows the player's path is one plain file name, found on PATH: a stand-in
            // player that waits until it is killed.
            string folder = Directory.CreateTempSubdirectory().FullName;
            string player = Path.Combine(folder, "\\ffmpeg\\bin\\ffplay.exe");
            File.WriteAllText(player, "#!/bin/sh\nexec sleep 60\n");
            File.SetUnixFileMode(player, UnixFileMode.UserRead | UnixFileMode.UserWrite | UnixFileMode.UserExecute);
            Environment.SetEnvironmentVariable("PATH", folder + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));

            Cams cams = new Cams();
            Assert.True(cams.PlayCam(7, true));
            Assert.False(cams.PlayCam(7, false));
            var process = cams.camList[0].process;
            Assert.False(process.HasExited);

            cams.remove(7);

            Assert.Empty(cams.camList);
            Assert.True(process.WaitForExit(5000));
        }
    }
}
