/*
 * Owns the scene for one robot: the OpenGL state, the lighting, an orthographic camera chosen from
 * a set of preset views, and the per-frame draw. InitGL sets up depth testing and lighting.
 * Changes to ZoomLevel or LookAtView take effect only when SetView next runs, because it rebuilds
 * both the projection and model-view matrices from them. Draw renders the robot with depth testing
 * on, then overlays the global frame and link markers with it off.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using OpenTK;
using OpenTK.Graphics.OpenGL;
using System.Threading;

namespace VirtualRobotXMLCOMServer
{
    public class World
    {

        private Vector3d cameraPosition = new Vector3d();
        private Vector3d lookAtPoint = new Vector3d();
        private Vector3d lookAtYAxis = new Vector3d();

        /// <summary>
        /// The number of scene units per pixel in the orthographic projection; larger values show
        /// more of the scene.
        /// </summary>
        private double zoomLevel = 3;

        private float[] LightAmbient = { 0.5f, 0.5f, 0.5f, 1f };
        private float[] LightDiffuse = { 1f, 1f, 1f, 1f };
        /// <summary>
        /// A w of 0 makes Light0 directional, shining from this direction rather than from a point.
        /// </summary>
        private float[] LightPosition = { 300f, 800f, 400f, 0f };
        private float[] LightSpecular = { 0.8f, 0.8f, 0.8f, 1f };
        private float[] MaterialSpecular = { 1f, 1f, 0f, 1f };
        private float[] SurfaceShininess = { 128f };

        private LookAtView lookAtView;

        internal double ZoomLevel
        {
            get { return zoomLevel; }
            set { zoomLevel = value; }
        }
        internal LookAtView LookAtView
        {
            get { return lookAtView; }
            set { lookAtView = value; }
        }

        private CoordinateSystem globalFrame;
        private Robot robot;
        private CoordinateSystem linkFrame;
        
        internal World(Robot _robot)
        {
            // The global frame has 100-unit axes with 10-unit cones; the link frame uses 10-unit
            // axes with 2-unit cones.
            globalFrame = new CoordinateSystem(100, 10, 10);
            linkFrame = new CoordinateSystem(10, 2, 2);
            lookAtView = LookAtView.Iso;
            robot = _robot;

        }

        internal void InitGL()
        {
            GL.ClearColor(Color.SteelBlue);
            GL.ClearDepth(1.0d);
            GL.Enable(EnableCap.DepthTest);
            // Lequal lets fragments at equal depth pass, so coplanar or redrawn surfaces are not
            // dropped.
            GL.DepthFunc(DepthFunction.Lequal);
            GL.ShadeModel(ShadingModel.Smooth);
            EnableLighting();
        }
        internal void EnableLighting()
        {
            GL.Enable(EnableCap.Lighting);
            GL.Enable(EnableCap.Light0);
            GL.Light(LightName.Light0, LightParameter.Ambient, LightAmbient);
            GL.Light(LightName.Light0, LightParameter.Diffuse, LightDiffuse);
            GL.Light(LightName.Light0, LightParameter.Position, LightPosition);
            GL.Enable(EnableCap.ColorMaterial);
            // With color material on, each GL.Color call sets the front diffuse colour, so shapes
            // are lit in the colour they are drawn with.
            GL.ColorMaterial(MaterialFace.Front, ColorMaterialParameter.Diffuse);
            GL.Enable(EnableCap.ColorMaterial);

        }

        internal void Draw()
        {
            GL.Clear(ClearBufferMask.ColorBufferBit | ClearBufferMask.DepthBufferBit);
            GL.PushMatrix();
            robot.Draw();
            GL.PopMatrix();

            // Depth testing is off while the frame and markers draw, so they show through the
            // robot instead of being hidden by it.
            GL.Disable(EnableCap.DepthTest);
            globalFrame.Draw();
            robot.DrawMarkers();
            GL.Enable(EnableCap.DepthTest);
            Thread.Sleep(1);
        }

        internal void SetView(int _width, int _height)
        {
            GL.Viewport(0, 0, _width, _height);

            GL.MatrixMode(MatrixMode.Projection);
            GL.LoadIdentity();

            // This guard runs after the viewport call and only protects the projection: a height
            // of 0 would make bottom equal top in Ortho.
            if (_height == 0)
                _height = 1;
            // For example, 800 × 600 pixels at zoom 3 spans x from −1200 to 1200 and y from −900
            // to 900.
            GL.Ortho(-_width * 0.5 * zoomLevel, _width * 0.5 * zoomLevel, -_height * 0.5 * zoomLevel, _height * 0.5 * zoomLevel, -2000, 2000);

            GL.MatrixMode(MatrixMode.Modelview);
            GL.LoadIdentity();

            lookAtPoint = new Vector3d(0, 0, 500);
            // Most views look at a point 500 units above the origin, with +Z as up.
            lookAtYAxis = new Vector3d(0, 0, 1);

            switch (lookAtView)
            {
                case LookAtView.Iso:
                    cameraPosition = new Vector3d(500, 500, 800);
                    break;
                case LookAtView.Iso2:
                    cameraPosition = new Vector3d(500, -500, 800);
                    break;
                case LookAtView.Iso3:
                    cameraPosition = new Vector3d(-500, -500, 800);
                    break;
                case LookAtView.Iso4:
                    cameraPosition = new Vector3d(-500, 500, 800);
                    break;
                case LookAtView.Front:
                    cameraPosition = new Vector3d(500, 0, 500);
                    break;
                case LookAtView.Back:
                    cameraPosition = new Vector3d(-500, 0, 500);
                    break;
                case LookAtView.Right:
                    cameraPosition = new Vector3d(0, 500, 500);
                    break;
                case LookAtView.Left:
                    cameraPosition = new Vector3d(0, -500, 500);
                    break;
                // When looking straight along Z, +Z cannot serve as up, so Top and Bottom use ±X
                // instead and aim at the origin.
                case LookAtView.Top:
                    cameraPosition = new Vector3d(0, 0, 500);
                    lookAtPoint = new Vector3d(0, 0, 0);
                    lookAtYAxis = new Vector3d(1, 0, 0);
                    break;
                case LookAtView.Bottom:
                    cameraPosition = new Vector3d(0, 0, -500);
                    lookAtPoint = new Vector3d(0, 0, 0);
                    lookAtYAxis = new Vector3d(-1, 0, 0);
                    break;
                default:
                    break;
            }
            Matrix4d LookAtMatrix = Matrix4d.LookAt(cameraPosition.X, cameraPosition.Y, cameraPosition.Z, lookAtPoint.X, lookAtPoint.Y, lookAtPoint.Z, lookAtYAxis.X, lookAtYAxis.Y, lookAtYAxis.Z);
            GL.MultMatrix(ref LookAtMatrix);
        }

        /// <summary>
        /// Copies the angles, in degrees, to the joints in list order. More values than joints
        /// cause a throw, and fewer leave the remaining joints unchanged. Nothing is redrawn here.
        /// </summary>
        internal void UpdateRobot(List<double> _thetaList)
        {
            int counter = 0;
            foreach (double d in _thetaList)
            {
                robot.Joints[counter].JointAngle = d;
                counter++;
            }
        }

        internal Robot GetActiveRobot()
        {
            return robot;
        }

        internal void SetActiveRobot(Robot _robot)
        {
            robot = _robot;
        }
    }
}
