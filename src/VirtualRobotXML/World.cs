using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using OpenTK;
using OpenTK.Graphics;
using OpenTK.Graphics.OpenGL;
using OpenTK.Platform;
using VirtualRobotXMLCOMServer;

namespace VirtualRobotXML
{
    public class World
    {
        private LookAtView lookAtView;
        private Vector3d cameraPosition = new Vector3d();
        private Vector3d lookAtPoint = new Vector3d();
        private Vector3d lookAtYAxis = new Vector3d();

        private double zoomLevel = 3;
        internal double ZoomLevel 
        {
            get {
                return zoomLevel; 
            }
            set
            {
                zoomLevel = value;
            }
        }

        /// <summary>
        /// Set/Get LookAtView
        /// </summary>
        internal LookAtView LookAtView 
        {
            get
            {
                return lookAtView;
            }
            set
            {
                lookAtView = value;
            }
        }

        // Lighting
        /// <summary>
        /// Light intensity of Ambient lighting: the components of the material reflect off everything in the scene
        /// </summary>
        private float[] LightAmbient      = { 0.5f, 0.5f, 0.5f, 1.0f };
        
        /// <summary>
        /// Light intensity of Diffuse lighting: The components of the light reflect off the material uniformly
        /// whereby the intensity do not depend on the viewpoint
        /// </summary>
        private float[] LightDiffuse      = { 1.0f, 1.0f, 1.0f, 1.0f };
        
        /// <summary>
        /// Light position
        /// </summary>
        private float[] LightPosition     = { 300.0f, 800.0f, 400.0f, 0.0f };
        
        /// <summary>
        /// Light intensity of Specular lighting: The components of the light reflect off the material uniformly
        /// whereby the intensity is view dependent.
        /// </summary>
        private float[] LightSpecular     = { 0.8f, 0.8f, 0.8f, 1.0f };
        
        /// <summary>
        /// Specular reflectance of the material.
        /// </summary>
        private float[] MaterialSpecular  = { 1.0f, 1.0f, 0.0f, 1.0f };
        
        /// <summary>
        /// Shininess parameter of specular lighting. The larger the value of shininess, the smaller is the size
        /// of visible high light point on the material
        /// </summary>
        private float[] SurfaceShininess  = { 128.0f };

        /// <summary>
        /// Robot in the World
        /// </summary>
        private Robot robot;

        /// <summary>
        /// The global coordinate frame
        /// </summary>
        private CoordinateSystem globalFrame;
        private CoordinateSystem linkFrame;
        /// <summary>
        /// List of points representing the 3D trace of the robot motion
        /// Created as frames rotate.
        /// </summary>
        private List<Vector3d> tracePoints;


        /// <summary>
        /// Constructor of the World class
        /// </summary>
        /// <param name="_robot"></param>
        internal World(Robot _robot)
        {
            // The global frame is drawn ten times larger than the link frame.
            globalFrame = new CoordinateSystem(100, 10, 10);
            linkFrame = new CoordinateSystem(10, 2, 2);
            // The camera starts on the first isometric preset.
            lookAtView = LookAtView.Iso;
            robot = _robot;
            tracePoints = new List<Vector3d>();
        }

        /// <summary>
        /// Method to initiate GL
        /// </summary>
        internal void InitGL()
        {
            /// Background color
            GL.ClearColor(System.Drawing.Color.White);

            /// Depth is the depth of the Tree Dimensional View.
            GL.ClearDepth(1.0);

            /// Tests the depth of object and determines if it will be visible.
            GL.Enable(EnableCap.DepthTest);

            /// Dependending upon the the result of closeless(depth) test, it can be visible or not.
            GL.DepthFunc(DepthFunction.Lequal);

            /// Type of shading
            GL.ShadeModel(ShadingModel.Smooth);

            // Lighting is set after the depth state; the light position given here is transformed
            // by whatever modelview matrix is current at this call.
            EnableLighting();
        }

        internal void EnableLighting()
        {
            GL.Enable(EnableCap.Lighting);
            GL.Enable(EnableCap.Light1);
            GL.Light(LightName.Light1, LightParameter.Ambient, LightAmbient);
            GL.Light(LightName.Light1, LightParameter.Diffuse, LightDiffuse);
            // The w component of 0 makes Light1 a directional light coming from direction (300,
            // 800, 400) rather than a point source.
            GL.Light(LightName.Light1, LightParameter.Position, LightPosition);
            GL.Enable(EnableCap.ColorMaterial);
            // With color material on, GL.Color calls set the ambient and diffuse front material,
            // which is how the trace gets its black color under lighting.
            GL.ColorMaterial(MaterialFace.Front, ColorMaterialParameter.AmbientAndDiffuse);
            GL.Enable(EnableCap.ColorMaterial);
        }

        /// <summary>
        /// Draw the world
        /// </summary>
        internal void Draw()
        {
            // Clear the view field each time.
            GL.Clear(ClearBufferMask.ColorBufferBit | ClearBufferMask.DepthBufferBit);

            // Robot drawing
			GL.PushMatrix();
            // Push and pop keep the robot's own transforms from leaking into the frame, markers
            // and trace drawn afterwards.
            robot.Draw();
			GL.PopMatrix();

            // Depth testing is switched off so the global frame, markers and trace are drawn over
            // the robot even when they lie behind it, and it is switched back on before the next
            // frame clears the buffers.
            GL.Disable(EnableCap.DepthTest);

            // Global coordinate Frame drawn
            globalFrame.Draw();

            robot.DrawMarkers();
            DrawTrace();

            GL.Enable(EnableCap.DepthTest);

            // Sleep added/needed for FPS issues in .NET 4
            System.Threading.Thread.Sleep(1);
        }

        private void DrawTrace()
        {
            if (tracePoints != null)
            {
                int traceSize = tracePoints.Count;
                if (traceSize > 1)
                {
                    GL.Begin(BeginMode.Lines);
                    GL.Color3(System.Drawing.Color.Black);
                    // Each pair of neighbouring points is emitted as one separate line, so n
                    // points give n - 1 segments; a single point draws nothing.
                    for (int i = 1; i < traceSize; i++)
                    {
                        GL.Vertex3(tracePoints[i - 1]);
                        GL.Vertex3(tracePoints[i]);
                    }
                    GL.End();
                }
            }
        }

        /// <summary>
        /// Method to set the projection
        /// </summary>
        /// <param name="_width"></param>
        /// <param name="_height"></param>
        internal void SetView(int _width, int _height)
        {
            /// Sets the Size and location of the OpenGL control
            GL.Viewport(0, 0, _width, _height);

            /// Load the observation matrix into memory. Stored in projection matrix.
            GL.MatrixMode(MatrixMode.Projection);

            /// Load projection matrix for observation
            GL.LoadIdentity();

            /// to avoid Singular matrix
            if (_height == 0)
            {
                // Only the projection uses the clamped height; the viewport above still gets the
                // original value.
                _height = 1;
            }
            
            /// Sets the observation parameters as Orthogonal
            GL.Ortho(-_width * 0.5 * zoomLevel, _width * 0.5 * zoomLevel, -_height * 0.5 * zoomLevel, _height * 0.5 * zoomLevel, -2000, 2000);
            
            /// Load the observation matrix into memory. Stored in Mode view.
            GL.MatrixMode(MatrixMode.Modelview);

            /// Load view matrix
            GL.LoadIdentity();

            // Sets the Camera and look observation parameters based on the LookAtView.
            lookAtPoint = new Vector3d( 0,0,500);
            // Z is the up direction for all side and isometric views, and all of them look at the
            // point (0, 0, 500).
            lookAtYAxis = new Vector3d(0,0,1);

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

                case LookAtView.Top:
                    // Looking straight down the Z axis, an up vector of Z would be parallel to the
                    // view direction and LookAt would be degenerate, so X is used as up here and
                    // -X for the bottom view.
                    cameraPosition = new Vector3d(0, 0, 500);
                    lookAtPoint = new Vector3d(0, 0, 0);
                    lookAtYAxis = new Vector3d(1, 0, 0);
                    break;
               
                 case LookAtView.Bottom:
                    cameraPosition = new Vector3d(0, 0, -500);
                    lookAtPoint = new Vector3d(0, 0, 0);
                    lookAtYAxis = new Vector3d(-1, 0, 0);
                    break;
            }

            Matrix4d observerMatrix = Matrix4d.LookAt(cameraPosition.X, cameraPosition.Y, cameraPosition.Z,
                                                      lookAtPoint.X, lookAtPoint.Y, lookAtPoint.Z,
                                                      lookAtYAxis.X, lookAtYAxis.Y, lookAtYAxis.Z);
            // The view matrix is multiplied onto the identity loaded just above, so SetView must
            // run again after a change of lookAtView or zoomLevel before it takes effect.
            GL.MultMatrix(ref observerMatrix);
        }

        /// <summary>
        /// Method to update the position of the robot based on the theta list
        /// </summary>
        /// <param name="_thetaList"></param>
        internal void UpdateRobot(List<double> _thetaList)
        {
            int i = 0;
            // Angles are applied to joints in list order; a list longer than Joints throws, and a
            // shorter one leaves the remaining joints unchanged.
            foreach (double d in _thetaList)
            {
                robot.Joints[i].JointAngle = d;
                i++;
            }
        }

        /// <summary>
        /// Method to get the active robot. There might be multiple robots in world; as of now
        /// support single robot.
        /// </summary>
        /// <returns></returns>
        internal Robot GetActiveRobot()
        {
            return robot;
        }

        /// <summary>
        /// Method to set the active robot. 
        /// </summary>
        /// <param name="_robot"></param>
        internal void SetActiveRobot(Robot _robot)
        {
            robot = _robot;
        }

        internal void ClearTrace()
        {
            // A new list is created rather than cleared, so any earlier reference to the old list
            // keeps its points.
            tracePoints = new List<Vector3d>();
        }

        internal void AddCurrentEEPointToTracePoints()
        {
            // The last entry of Links is taken as the tip; an empty Links list makes k equal -1
            // and the indexer throws.
            int k = robot.Links.Count - 1;
            Matrix4d transf = robot.Links[k].TransF;
            // M41..M43 form the translation row of the link transform, so the tip position is read
            // from the fourth row rather than the fourth column.
            Vector3d point = new Vector3d(transf.M41, transf.M42, transf.M43);
            tracePoints.Add(point);
        }
    }
}
