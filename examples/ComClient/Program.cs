// Stands in for a COM client: there is no COM under Mono, so this program makes VirtualRobotClass
// itself and calls it through IVirtualRobotClass, as a client would through the ProgId.
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using VirtualRobotXMLCOMServer;

namespace ComClient
{
    static class Program
    {
        /// <summary>
        /// Moves the robot through the poses file given as the argument: one pose a line, joint
        /// angles in degrees separated by spaces.
        /// </summary>
        [STAThread]
        static void Main(string[] _args)
        {
            IVirtualRobotClass robot = new VirtualRobotClass();
            robot.StartKUKAKR5Robot();
            foreach (string line in File.ReadAllLines(_args[0]))
            {
                string[] angles = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                if (angles.Length == 0)
                    continue;
                robot.UpdateRobot(angles.Select(angle => double.Parse(angle, CultureInfo.InvariantCulture)).ToArray());
                Stopwatch watch = Stopwatch.StartNew();
                while (watch.ElapsedMilliseconds < 500)
                {
                    Application.DoEvents();
                    Thread.Sleep(10);
                }
            }
            robot.DisposeRobot();
        }
    }
}
