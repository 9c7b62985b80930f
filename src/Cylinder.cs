/*
 * Draws a closed cylinder around the Z axis: a ring of quads for the side, plus triangle fans for
 * the bottom and top caps, all built from the same slice points. Draw first shifts the model-view
 * matrix down by the half extent, so the solid spans −halfExtent to +halfExtent about the current
 * origin.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using OpenTK;
using OpenTK.Graphics.OpenGL;

namespace VirtualRobotXMLCOMServer
{
    class Cylinder : Disk
    {
        /// <summary>
        /// Half the height, so a value of 25 gives a cylinder 50 units tall.
        /// </summary>
        protected double halfExtent;

        internal double HalfExtent
        {
            get { return halfExtent; }
            set { halfExtent = value; }
        }

        internal Cylinder()
        {
            radius = 25;
            halfExtent = 25;
            slices = 16;
        }
        internal Cylinder(double _radius, double _halfExtent)
        {
            radius = _radius;
            halfExtent = _halfExtent;
            // This two-argument form uses 128 slices, against 16 for the default constructor.
            slices = 128;
        }
        internal Cylinder(double _radius, double _halfExtent, int _slices)
        {
            radius = _radius;
            halfExtent = _halfExtent;
            slices = _slices;
        }
        internal override void Draw()
        {
            // The translate stays on the current matrix after Draw returns, so a caller that needs
            // the origin unchanged must push and pop around the call.
            GL.Translate(0, 0, -halfExtent);
            DrawCylinderShell();
        }

        private void DrawCylinderShell()
        {
            List<Vector3d> circlePoints = new List<Vector3d>();
            List<Vector3d> topCirclePoints = new List<Vector3d>();
            // Point i sits at angle i·360°/slices, so with 16 slices the step is 22.5°. The top
            // ring repeats each point at z = 2 × halfExtent.
            for (int i = 0; i < slices; i++)
            {
                double angle = i * 2 * Math.PI / slices;
                circlePoints.Add(new Vector3d(Math.Cos(angle) * radius, Math.Sin(angle) * radius, 0));
                topCirclePoints.Add(new Vector3d(Math.Cos(angle) * radius, Math.Sin(angle) * radius, 2 * halfExtent));
            }

            GL.Begin(BeginMode.Quads);


            for (int i = 0 ; i < slices; i++)
            {
                // Wraps the last slice back to point 0 so the ring closes.
                int j = i + 1;
                if (j == slices) 
                    j = 0;
                Vector3d edge1 = circlePoints[j] - circlePoints[i];
                Vector3d edge2 = topCirclePoints[i] - circlePoints[i];
                // Crossing the rim step with the vertical edge gives a normal that points radially
                // outward; like the cap normals, it is not normalized.
                Vector3d NormalDirectionVec = Vector3d.Cross(edge1, edge2);
                GL.Normal3(NormalDirectionVec);
                GL.Vertex3(circlePoints[i]);
                GL.Vertex3(circlePoints[j]);
                GL.Vertex3(topCirclePoints[j]);
                GL.Vertex3(topCirclePoints[i]);

            }
            GL.End();
            
            GL.Begin(BeginMode.Triangles);
            
            for (int i = 0; i < slices; i++)
            {
                int j = i + 1;
                if (j == slices)
                    j = 0;
                Vector3d edge1 = circlePoints[j] - circlePoints[i];
                Vector3d edge2 = new Vector3d(0,0,0) - circlePoints[i];
                // The operands are swapped relative to the top cap, so this normal points down
                // (−Z) to match the bottom face.
                Vector3d NormalDirectionVec = Vector3d.Cross(edge2, edge1);
                GL.Normal3(NormalDirectionVec);
                GL.Vertex3(circlePoints[i]);
                GL.Vertex3(0, 0, 0);
                GL.Vertex3(circlePoints[j]);
            }
            GL.End();

            Vector3d topCentre = new Vector3d(0, 0, 2 * halfExtent);

            GL.Begin(BeginMode.Triangles);

            for (int i = 0; i < slices; i++)
            {
                int j = i + 1;
                if (j == slices)
                    j = 0;
                Vector3d edge1 = topCirclePoints[j] - topCirclePoints[i];
                Vector3d edge2 = topCentre - topCirclePoints[i];
                Vector3d NormalDirectionVec = Vector3d.Cross(edge1, edge2);
                GL.Normal3(NormalDirectionVec);
                GL.Vertex3(topCirclePoints[j]);
                GL.Vertex3(topCentre);
                GL.Vertex3(topCirclePoints[i]);
            }
            GL.End();
        }
    }
}
