/*
 * Runs the device simulator for tests over two socat pseudo-terminal pairs. The constructor makes
 * a private temp folder and starts one socat per board. It waits for the device-side links, then
 * starts the simulator under mono on those ends and waits for its banner. Output from every
 * process started through Start feeds one shared queue, which WaitForOutput polls. Dispose kills
 * the processes in reverse start order, then deletes the folder.
 */
namespace ZaltaRex.Tests
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Threading;

    /// <summary>
    /// The device simulator of stubs/ on two pseudo-terminal pairs made by socat, as the start
    /// script runs it: the program's ends are <see cref="ControlBoardPort"/> and
    /// <see cref="PowerManagerPort"/>, and <see cref="Type"/> is a person at the simulator's
    /// terminal.
    /// </summary>
    internal sealed class SimulatedDevice : IDisposable
    {
        /// <summary>
        /// The GUID gives each instance its own folder, so two devices never share link paths.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "edat-test-" + Guid.NewGuid().ToString("N"));
        private readonly List<Process> processes = new List<Process>();
        private readonly Process simulator;

        public SimulatedDevice(params string[] options)
        {
            Directory.CreateDirectory(this.folder);
            foreach (var board in new[] { "cb", "pm" })
            {
                // For "cb" this links folder/cb and folder/cb-device as the two ends of one
                // pseudo-terminal pair.
                this.Start("socat", string.Format("pty,rawer,link={0}/{1} pty,rawer,link={0}/{1}-device", this.folder, board));
            }

            Assert(Until(() => File.Exists(this.ControlBoardPort + "-device") && File.Exists(this.PowerManagerPort + "-device")), "socat made no pseudo-terminals");
            var program = Path.Combine(Path.GetDirectoryName(typeof(SimulatedDevice).Assembly.Location), "EclipseSimulator.exe");
            // Extra options follow the two device paths, joined by spaces.
            this.simulator = this.Start("mono", string.Format("{0} {1}-device {2}-device {3}", program, this.ControlBoardPort, this.PowerManagerPort, string.Join(" ", options)));
            Assert(this.WaitForOutput("Eclipse simulator:"), "the simulator did not start");
        }

        public string ControlBoardPort
        {
            get { return Path.Combine(this.folder, "cb"); }
        }

        public string PowerManagerPort
        {
            get { return Path.Combine(this.folder, "pm"); }
        }

        /// <summary>
        /// What the simulator printed, line by line.
        /// </summary>
        public ConcurrentQueue<string> Output { get; } = new ConcurrentQueue<string>();

        /// <summary>
        /// The condition is checked before any sleep, so a condition that already holds returns
        /// true at once. Otherwise it is polled every 20 ms, so the default 10000 ms allows about
        /// 500 polls.
        /// </summary>
        public static bool Until(Func<bool> condition, int milliseconds = 10000)
        {
            var end = DateTime.Now.AddMilliseconds(milliseconds);
            while (!condition())
            {
                if (DateTime.Now > end)
                {
                    return false;
                }

                Thread.Sleep(20);
            }

            return true;
        }

        public void Type(string line)
        {
            this.simulator.StandardInput.WriteLine(line);
        }

        public bool WaitForOutput(string text, int milliseconds = 10000)
        {
            // Matches any line queued so far, including lines printed before this call and lines
            // from socat.
            return Until(() => this.Output.Any(line => line.Contains(text)), milliseconds);
        }

        public void Dispose()
        {
            // The simulator first, so it does not lose its pseudo-terminals while it runs.
            this.processes.Reverse();
            foreach (var process in this.processes.Where(process => !process.HasExited))
            {
                process.Kill();
                // Waits at most 2 s per process and goes on whether or not the process has exited.
                process.WaitForExit(2000);
            }

            Directory.Delete(this.folder, true);
        }

        private static void Assert(bool condition, string message)
        {
            if (!condition)
            {
                throw new InvalidOperationException(message);
            }
        }

        private Process Start(string program, string arguments)
        {
            var process = new Process
            {
                StartInfo = new ProcessStartInfo(program, arguments)
                {
                    UseShellExecute = false,
                    RedirectStandardInput = true,
                    RedirectStandardOutput = true,
                }
            };
            process.OutputDataReceived += (sender, e) =>
            {
                // Null Data marks the end of the stream and is not queued.
                if (e.Data != null)
                {
                    this.Output.Enqueue(e.Data);
                }
            };
            process.Start();
            // Lines arrive on other threads, hence the concurrent queue.
            process.BeginOutputReadLine();
            // The list keeps start order, which Dispose reverses.
            this.processes.Add(process);
            return process;
        }
    }
}
