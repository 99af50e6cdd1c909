/*
 * Starts one ffplay process per camera id to show an RTSP stream, and keeps each running player in
 * camList with its id. PlayCam refuses an id already in the list, adds the new entry, then starts
 * a background thread that waits for that process to exit and drops the entry. remove and
 * removeAll take entries out of the list first and then close and kill their processes.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using TelemetryManager.Models;

namespace TelemetryManager.Managers {
	class Cams : System.ComponentModel.INotifyPropertyChanged {
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		private void NotifyPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = "") {
			if(this.PropertyChanged != null)
				this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
		}
		public List<Cam> camList { get; set; }
		public Cams() {
			this.camList = new List<Cam>();
		}
		public void removeAll() {
			while(this.camList.Count > 0) {
				Cam cam = this.camList[0];
				// The entry leaves the list before its process is killed, so the waiter thread
				// woken by that exit finds nothing left to remove.
				this.camList.RemoveAt(0);
				cam.process.CloseMainWindow();
				cam.process.Kill();
			}
		}
		public void remove(int id) {
			var exists = this.camList.FindIndex(c => c.id == id);
			if(exists >= 0) {
				Cam cam = this.camList[exists];
				this.camList.RemoveAt(exists);
				cam.process.CloseMainWindow();
				cam.process.Kill();
			}
		}
		public bool PlayCam(int id, bool isHd ) {
			var exists = this.camList.FindIndex(x => x.id == id);
			// A second PlayCam(3, true) while camera 3 is still listed returns false and starts no
			// process.
			if(exists >= 0) return false;

			string hdStreaming = "";
			if(isHd)
				hdStreaming = "av0_0";
			else
				hdStreaming = "av0_1";

			string rtspPort = "554";

			// Putting the id in the title gives each player window its own name.
			string windowTitle = "RACECAM System #" + id;

			System.Diagnostics.ProcessStartInfo startInfo = new System.Diagnostics.ProcessStartInfo();
			startInfo.FileName = "\\ffmpeg\\bin\\ffplay.exe";
			startInfo.Arguments = $"-window_title \"{windowTitle}\" -rtsp_transport tcp rtsp://192.168.1.88:{rtspPort}/{hdStreaming}" +
				" -nostats -flags low_delay " +
				" -fflags nobuffer+fastseek+flush_packets ";
			startInfo.RedirectStandardOutput = true;
			startInfo.UseShellExecute = false;
			startInfo.CreateNoWindow = true;
			Process process = Process.Start(startInfo);
			Cam cam = new Cam() { id = id, process = process };
			this.camList.Add(cam);

			// The entry is added before the thread starts, so ThreadProc can find it once the
			// player closes.
			Thread waiter = new Thread(new ParameterizedThreadStart(this.ThreadProc));
			waiter.Start(cam);
			return true;
		}
		/// <summary>
		/// Removing this very entry, not any entry with its id, keeps the list right when remove or
		/// removeAll already took it out and the same id plays again.
		/// </summary>
		public void ThreadProc(object data) {
			Cam cam = (Cam)data;
			cam.process.WaitForExit();
			cam.process.CloseMainWindow();
			cam.process.Kill();

			var exists = this.camList.IndexOf(cam);
			if(exists >= 0) this.camList.RemoveAt(exists);
		}
	}
}
