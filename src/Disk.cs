/*
 * Draws a flat disk in the z = 0 plane as a fan of triangles from the origin to a ring of rim
 * points. It also holds the radius and slice count that Cylinder and Cone reuse.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using OpenTK;
using OpenTK.Graphics.OpenGL;


namespace VirtualRobotXMLCOMServer
{
    class Disk : DrawableShape
    {
        protected double radius;
        /// <summary>
        /// The number of rim points. Zero draws nothing, and three or more are needed for any
        /// triangle to have area.
        /// </summary>
        protected int slices;

        internal double Radius
        {
            get { return radius; }
            set { radius = value; }
        }

        internal int Slices
        {
            get { return slices; }
            set { slices = value; }
        }
        internal Disk()
        {
            radius = 25;
            slices = 16;
        }
        internal Disk(double _radius)
        {
            radius = _radius;
            slices = 16;
        }
        internal Disk(double _radius, int _slices)
        {
            radius = _radius;
            slices = _slices;
        }
        internal override void Draw()
        {
            List<Vector3d> circlePoints = new List<Vector3d>();
            for (int i = 0; i < slices; i++)
            {
                double angle = i * 2 * Math.PI / slices;
                circlePoints.Add(new Vector3d(Math.Cos(angle) * radius, Math.Sin(angle) * radius, 0));
            }
            GL.Begin(BeginMode.Triangles);

            for (int i = 0; i < slices; i++)
            {
                int j = i + 1;
                if (j == slices)
                    j = 0;
                Vector3d edge1 = circlePoints[j] - circlePoints[i];
                Vector3d edge2 = new Vector3d(0, 0, 0) - circlePoints[i];
                // Crossing the rim step with the edge to the centre gives a normal along +Z, so
                // the lit side faces up.
                Vector3d NormalDirectionVec = Vector3d.Cross(edge1, edge2);
                GL.Normal3(NormalDirectionVec);
                // The order rim j, centre, rim i winds counter-clockwise when seen from +Z, which
                // agrees with the normal.
                GL.Vertex3(circlePoints[j]);
                GL.Vertex3(0,0,0);
                GL.Vertex3(circlePoints[i]);
            }
            GL.End();
        }
    }
}
