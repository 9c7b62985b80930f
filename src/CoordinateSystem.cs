/*
 * Draws a three-axis marker at the current origin: a red X line, a green Y line and a blue Z line
 * of the given length, each capped by a cone. Each axis is wrapped in a matrix push and pop, so
 * its translate and rotate do not carry over to the next axis.
 */
using System.Drawing;
using System.Windows.Forms;
using OpenTK;
using OpenTK.Graphics.OpenGL;

namespace VirtualRobotXMLCOMServer
{
    public class CoordinateSystem
    {
        private double length;
        private double coneHeight;
        private double coneRadius;

        internal CoordinateSystem(double _length, double _coneHeight, double _coneRadius)
        {
            length = _length;
            coneHeight = _coneHeight;
            coneRadius = _coneRadius;
        }
        internal void Draw()
        {
            // The cone's half extent is coneHeight, so each tip spans from length − coneHeight to
            // length + coneHeight; length 100 and height 10 give 90 to 110.
            Cone cone = new Cone(coneRadius, coneHeight);

            // Coordinate System
            GL.LineWidth((float)(0.03 * length));

            //X-Axis
            GL.PushMatrix();
            GL.Begin(BeginMode.Lines);
            GL.Color3(Color.Red);
            GL.Vertex3(0, 0, 0);
            GL.Vertex3(length, 0, 0);
            GL.End();
            GL.Translate(length - coneHeight, 0, 0);
            // A 90° turn about Y maps the cone's +Z axis onto +X.
            GL.Rotate(90f, 0, 1, 0);
            cone.Draw();
            GL.PopMatrix();

            //Y-Axis
            GL.PushMatrix();
            GL.Begin(BeginMode.Lines);
            GL.Color3(Color.Green);
            GL.Vertex3(0, 0, 0);
            GL.Vertex3(0, length, 0);
            GL.End();
            GL.Translate(0, length - coneHeight, 0);
            // A −90° turn about X maps the cone's +Z axis onto +Y.
            GL.Rotate(-90f, 1, 0, 0);
            cone.Draw();
            GL.PopMatrix();

            //Z-Axis
            GL.PushMatrix();
            GL.Begin(BeginMode.Lines);
            GL.Color3(Color.Blue);
            GL.Vertex3(0, 0, 0);
            GL.Vertex3(0, 0, length);
            GL.End();
            GL.Translate(0, 0, length - coneHeight);
            cone.Draw();
            GL.PopMatrix();
        }

    }
}
