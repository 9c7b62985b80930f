/*
 * Runs the robot window in this process and checks it through its private fields, which are read
 * by reflection. The tests cover a client pose reaching the traced tool point, the view and zoom
 * controls loading the GL matrices, and the slice count of the round shapes. Each test pumps
 * Windows Forms messages with PumpUntil before it reads any state.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using OpenTK;
using OpenTK.Graphics.OpenGL;
using Xunit;

namespace VirtualRobotXMLCOMServer.Tests
{
    /// <summary>
    /// Runs the robot window under a display (xvfb-run) and pumps its messages as a client would.
    /// </summary>
    public class WindowTests
    {
        /// <summary>
        /// A wrong name makes GetField return null, so the GetValue call throws.
        /// </summary>
        private static T Field<T>(object _owner, string _name)
        {
            return (T)_owner.GetType().GetField(_name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(_owner);
        }

        private static void PumpUntil(Func<bool> _done)
        {
            // After ten seconds the loop stops and the final assertion fails, so a test does not
            // hang.
            Stopwatch watch = Stopwatch.StartNew();
            while (!_done() && watch.ElapsedMilliseconds < 10000)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            Assert.True(_done());
        }

        /// <summary>
        /// Draws the shape in GL's feedback mode and returns each polygon sent, as its window points.
        /// </summary>
        private static List<Vector2[]> Feedback(DrawableShape _shape)
        {
            // 8192 floats hold one shape's feedback stream, and the array is pinned so it stays in
            // place while GL writes into it.
            float[] buffer = new float[8192];
            GCHandle pin = GCHandle.Alloc(buffer, GCHandleType.Pinned);
            GL.FeedbackBuffer(buffer.Length, FeedbackType.Gl3D, buffer);
            GL.RenderMode(RenderingMode.Feedback);
            GL.PushMatrix();
            _shape.Draw();
            GL.PopMatrix();
            // Switching back to render mode returns the number of floats written.
            int count = GL.RenderMode(RenderingMode.Render);
            pin.Free();
            List<Vector2[]> polygons = new List<Vector2[]>();
            // Each record is a token, a vertex count n, then n x, y, z triples, so the step is 2 +
            // 3n: 11 floats for a triangle.
            for (int i = 0; i < count; i += 2 + 3 * (int)buffer[i + 1])
            {
                Assert.Equal((float)FeedBackToken.PolygonToken, buffer[i]);
                // Keeps the window x and y of each vertex and drops its depth.
                polygons.Add(Enumerable.Range(0, (int)buffer[i + 1]).Select(k => new Vector2(buffer[i + 2 + 3 * k], buffer[i + 3 + 3 * k])).ToArray());
            }
            return polygons;
        }

        [Fact]
        public void ComClientMovesTheToolAndDrawsItsTrace()
        {
            IVirtualRobotClass client = new VirtualRobotClass();
            client.StartKUKAKR5Robot();
            VirtualRobotForm form = Field<VirtualRobotForm>(client, "robotForm");
            VirtualRobotXML.World world = Field<VirtualRobotXML.World>(form, "world");
            List<Vector3d> trace = Field<List<Vector3d>>(world, "tracePoints");
            // The first paint adds the tool point to the trace, which is (900, 0, 1135) at the
            // start-up pose.
            PumpUntil(() => trace.Count > 0);
            Assert.Equal(new Vector3d(900, 0, 1135), trace[trace.Count - 1]);
            Assert.Equal("KUKA KR 5 arc", form.Text);

            // Turning the first joint by 90 degrees swings that point about the base z axis onto
            // (0, 900, 1135).
            client.UpdateRobot(new double[] { 90, 0, 0, 0, 0, 0 });
            PumpUntil(() => trace.Contains(new Vector3d(0, 900, 1135)));
            Link tool = world.GetActiveRobot().Links[6];
            Assert.Equal(new Vector3d(0, 900, 1135), new Vector3d(tool.TransF.M41, tool.TransF.M42, tool.TransF.M43));

            client.DisposeRobot();
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void ViewDropDownAndZoomBoxLoadTheCameraAndProjection()
        {
            using (VirtualRobotForm form = new VirtualRobotForm())
            {
                form.Show();
                PumpUntil(() => Field<bool>(form, "loaded"));
                Control glControl = Field<Control>(form, "glControl");

                // Setting these controls raises the form's handlers, which reload the view because
                // loaded is already true.
                Field<ComboBox>(form, "viewComboBox").SelectedItem = LookAtView.Top;
                Field<NumericUpDown>(form, "zoomUpDown").Value = 2;

                Matrix4d modelview, projection;
                GL.GetDouble(GetPName.ModelviewMatrix, out modelview);
                GL.GetDouble(GetPName.ProjectionMatrix, out projection);
                // The top view looks down from z = 500 at the origin, with x as up.
                Matrix4d top = Matrix4d.LookAt(0, 0, 500, 0, 0, 0, 1, 0, 0);
                Assert.Equal(top, modelview);
                Assert.Equal(1.0 / glControl.Width, projection.M11, 9);
                Assert.Equal(1.0 / glControl.Height, projection.M22, 9);
            }
        }

        [Fact]
        public void DiskConeAndCylinderCapsSendOneTrianglePerSliceAroundTheAxis()
        {
            using (VirtualRobotForm form = new VirtualRobotForm())
            {
                form.Show();
                PumpUntil(() => Field<bool>(form, "loaded"));
                // With identity matrices, the shapes' axis at the origin lands on the viewport
                // centre.
                GL.MatrixMode(MatrixMode.Projection);
                GL.LoadIdentity();
                GL.MatrixMode(MatrixMode.Modelview);
                GL.LoadIdentity();
                int[] viewport = new int[4];
                GL.GetInteger(GetPName.Viewport, viewport);
                // For example, an 800 by 570 viewport at (0, 0) puts the axis at (400, 285).
                Vector2 axis = new Vector2(viewport[0] + viewport[2] / 2f, viewport[1] + viewport[3] / 2f);
                Func<Vector2[], bool> aroundAxis = _points => _points.Length == 3 && _points.Any(p => (p - axis).Length < 0.01f);

                // Disk and Cone each send one triangle per slice with a vertex on the axis, and a
                // 16-slice Cylinder sends 32.
                Assert.Equal(16, Feedback(new Disk(0.5)).Count(aroundAxis));
                Assert.Equal(16, Feedback(new Cone(0.5, 0.25)).Count(aroundAxis));
                Assert.Equal(32, Feedback(new Cylinder(0.5, 0.25, 16)).Count(aroundAxis));
            }
        }
    }
}
