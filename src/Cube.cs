/*
 * Draws an axis-aligned box centred on the origin as six quads, each with its outward axis normal,
 * spanning ± the half sizes along X, Y and Z.
 */
using System.Windows.Forms;
using OpenTK;
using OpenTK.Graphics.OpenGL;

namespace VirtualRobotXMLCOMServer
{
    class Cube : DrawableShape
    {
        /// <summary>
        /// These are half sizes, so the box is twice as large as the stored values: halfX = 5 gives
        /// a width of 10.
        /// </summary>
        private double halfX;
        private double halfY;
        private double halfZ;

        /// <summary>
        /// Leaves all half sizes at their default of 0, so Draw emits faces of zero size.
        /// </summary>
        public Cube()
        {
        }

        public Cube(double _halfX, double _halfY, double _halfZ)
        {
            halfX = _halfX;
            halfY = _halfY;
            halfZ = _halfZ;
        }

        internal override void Draw()
        {
            // The faces come in the order −Z, −Y, −X, +Z, +Y, +X. The normal set before each quad
            // applies to all four of its vertices.
            GL.Begin(BeginMode.Quads);

            GL.Normal3(0.0f, 0.0f, -1.0f);
            GL.Vertex3(-halfX, -halfY, -halfZ);
            GL.Vertex3(-halfX, halfY, -halfZ);
            GL.Vertex3(halfX, halfY, -halfZ);
            GL.Vertex3(halfX, -halfY, -halfZ);

            GL.Normal3(0.0f, -1.0f, 0.0f);
            GL.Vertex3(-halfX, -halfY, -halfZ);
            GL.Vertex3(halfX, -halfY, -halfZ);
            GL.Vertex3(halfX, -halfY, halfZ);
            GL.Vertex3(-halfX, -halfY, halfZ);

            GL.Normal3(-1.0f, 0.0f, 0.0f);
            GL.Vertex3(-halfX, -halfY, -halfZ);
            GL.Vertex3(-halfX, -halfY, halfZ);
            GL.Vertex3(-halfX, halfY, halfZ);
            GL.Vertex3(-halfX, halfY, -halfZ);

            GL.Normal3(0.0f, 0.0f, 1.0f);
            GL.Vertex3(-halfX, -halfY, halfZ);
            GL.Vertex3(halfX, -halfY, halfZ);
            GL.Vertex3(halfX, halfY, halfZ);
            GL.Vertex3(-halfX, halfY, halfZ);

            GL.Normal3(0.0f, 1.0f, 0.0f);
            GL.Vertex3(-halfX, halfY, -halfZ);
            GL.Vertex3(-halfX, halfY, halfZ);
            GL.Vertex3(halfX, halfY, halfZ);
            GL.Vertex3(halfX, halfY, -halfZ);

            GL.Normal3(1.0f, 0.0f, 0.0f);
            GL.Vertex3(halfX, -halfY, -halfZ);
            GL.Vertex3(halfX, halfY, -halfZ);
            GL.Vertex3(halfX, halfY, halfZ);
            GL.Vertex3(halfX, -halfY, halfZ);

            GL.End();
        }      
    }
}
