/*
 * Draws a cone as triangles running from a ring of base points at z = 0 to an apex on the +Z axis.
 * It reuses the radius, half extent and slice fields it inherits through Cylinder and Disk.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using OpenTK;
using OpenTK.Graphics.OpenGL;

namespace VirtualRobotXMLCOMServer
{
    class Cone : Cylinder
    {

        /// <summary>
        /// The base Cylinder() constructor runs first and sets 25, 25 and 16; these lines then
        /// overwrite those values.
        /// </summary>
        public Cone(double _radius, double _halfExtent)
        {
            radius = _radius;
            halfExtent = _halfExtent;
            slices = 16;
        }
        internal override void Draw()
        {
            DrawConicalSurface();

        }

        private void DrawConicalSurface()
        {
            List<Vector3d> circlePoints = new List<Vector3d>();
            // The height is twice the half extent, so a half extent of 10 puts the apex at z = 20.
            Vector3d apex = new Vector3d(0, 0, 2 * halfExtent);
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
                Vector3d edge2 = apex - circlePoints[i];
                // Crossing the rim step with the edge to the apex gives a normal that points
                // outward and upward from the face; it is not normalized.
                Vector3d NormalDirectionVec = Vector3d.Cross(edge1, edge2);
                GL.Normal3(NormalDirectionVec);
                GL.Vertex3(circlePoints[i]);
                GL.Vertex3(apex);
                GL.Vertex3(circlePoints[j]);
            } 
            GL.End();
        }
    }
}
