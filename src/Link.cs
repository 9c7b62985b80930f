using System.Drawing;
using OpenTK;
using OpenTK.Graphics.OpenGL;

namespace VirtualRobotXMLCOMServer
{
    /// <summary>
    /// One rigid link of the robot. Its body is a single shape, described by public properties
    /// that XmlSerializer reads and placed with its centre at the offset in the link's own frame,
    /// the frame at the far end of the link.
    /// </summary>
    public class Link
    {
        private LinkShape shape;
        private double halfX;
        private double halfY;
        private double halfZ;
        private double radius;
        private double halfExtent;
        private double offsetX;
        private double offsetY;
        private double offsetZ;

        private DrawableShape body;
        private Matrix4d transF = Matrix4d.Identity;
        private CoordinateSystem marker = new CoordinateSystem(10, 2, 2);

        public LinkShape Shape
        {
            get { return shape; }
            set { shape = value; }
        }

        public double HalfX
        {
            get { return halfX; }
            set { halfX = value; }
        }

        public double HalfY
        {
            get { return halfY; }
            set { halfY = value; }
        }

        public double HalfZ
        {
            get { return halfZ; }
            set { halfZ = value; }
        }

        public double Radius
        {
            get { return radius; }
            set { radius = value; }
        }

        public double HalfExtent
        {
            get { return halfExtent; }
            set { halfExtent = value; }
        }

        public double OffsetX
        {
            get { return offsetX; }
            set { offsetX = value; }
        }

        public double OffsetY
        {
            get { return offsetY; }
            set { offsetY = value; }
        }

        public double OffsetZ
        {
            get { return offsetZ; }
            set { offsetZ = value; }
        }

        /// <summary>
        /// The link's frame in base coordinates, set by Robot.Draw; row 4 (M41..M43) holds its origin.
        /// Internal, so XmlSerializer leaves it out.
        /// </summary>
        internal Matrix4d TransF
        {
            get { return transF; }
            set { transF = value; }
        }

        /// <summary>
        /// Makes the body shape from its description.
        /// </summary>
        internal void Populate3DModel()
        {
            switch (shape)
            {
                case LinkShape.Cube:
                    body = new Cube(halfX, halfY, halfZ);
                    break;
                case LinkShape.Cylinder:
                    body = new Cylinder(radius, halfExtent);
                    break;
                case LinkShape.Disk:
                    body = new Disk(radius);
                    break;
                case LinkShape.Cone:
                    body = new Cone(radius, halfExtent);
                    break;
            }
        }

        /// <summary>
        /// Push and pop keep TransF, the offset and Cylinder's unreverted shift from the next link.
        /// </summary>
        internal void Draw()
        {
            GL.PushMatrix();
            GL.MultMatrix(ref transF);
            GL.Translate(offsetX, offsetY, offsetZ);
            GL.Color3(Color.Orange);
            body.Draw();
            GL.PopMatrix();
        }

        internal void DrawMarker()
        {
            GL.PushMatrix();
            GL.MultMatrix(ref transF);
            marker.Draw();
            GL.PopMatrix();
        }
    }
}
