using System;
using System.IO;
using TelemetryManager.Managers;
using TelemetryManager.Models;
using Xunit;

namespace TelemetryManager.Tests
{
    public class CamsTests
    {
        public CamsTests()
        {
            // Off Windows the player's path is one plain file name, found on PATH: a stand-in
            // player that waits until it is killed.
            string folder = Directory.CreateTempSubdirectory().FullName;
            string player = Path.Combine(folder, "\\ffmpeg\\bin\\ffplay.exe");
            File.WriteAllText(player, "#!/bin/sh\nexec sleep 60\n");
            File.SetUnixFileMode(player, UnixFileMode.UserRead | UnixFileMode.UserWrite | UnixFileMode.UserExecute);
            Environment.SetEnvironmentVariable("PATH", folder + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
        }

        [Fact]
        public void PlayCam_StartsOnePlayerPerIdAndRemoveEndsIt()
        {
            Cams cams = new Cams();
            Assert.True(cams.PlayCam(7, true));
            Assert.False(cams.PlayCam(7, false));
            var process = cams.camList[0].process;
            Assert.False(process.HasExited);

            cams.remove(7);

            Assert.Empty(cams.camList);
            Assert.True(process.WaitForExit(5000));
        }

        [Fact]
        public void ClosedPlayerExit_LeavesTheNextPlayerOfTheSameId()
        {
            Cams cams = new Cams();
            cams.PlayCam(7, false);
            Cam closed = cams.camList[0];
            cams.remove(7);
            Assert.True(cams.PlayCam(7, true));

            // The closed player's waiter may finish only now, after the same id plays again.
            cams.ThreadProc(closed);

            Assert.Single(cams.camList);
            Assert.NotSame(closed, cams.camList[0]);
            cams.removeAll();
        }
    }
}
