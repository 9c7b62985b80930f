using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace VirtualRobotXMLCOMServer
{
    /// <summary>
    /// The robot window: a GLControl that draws the World, with a view drop-down and a zoom box.
    /// </summary>
    public partial class VirtualRobotForm : Form
    {
        private VirtualRobotXML.World world;
        /// <summary>
        /// Set once the GLControl has loaded; no GL call is made before.
        /// </summary>
        private bool loaded;

        /// <summary>
        /// The standalone start: KukaKR5 is the program's only robot.
        /// </summary>
        public VirtualRobotForm() : this("KukaKR5")
        {
        }

        /// <summary>
        /// Reads _robotName + ".xml" from the folder of this assembly, not the working directory,
        /// since a COM client starts from elsewhere.
        /// </summary>
        public VirtualRobotForm(string _robotName)
        {
            string folder = Path.GetDirectoryName(typeof(VirtualRobotForm).Assembly.Location);
            XmlSerializer serializer = new XmlSerializer(typeof(Robot));
            Robot robot;
            using (StreamReader reader = new StreamReader(Path.Combine(folder, _robotName + ".xml")))
            {
                robot = (Robot)serializer.Deserialize(reader);
            }
            robot.Populate3DModel();
            // The World comes first: the designer's values already raise the view and zoom handlers.
            world = new VirtualRobotXML.World(robot);

            InitializeComponent();
            Text = robot.Manufacturer + " " + robot.ModelName;
            foreach (LookAtView view in Enum.GetValues(typeof(LookAtView)))
            {
                viewComboBox.Items.Add(view);
            }
            viewComboBox.SelectedItem = world.LookAtView;
            zoomUpDown.Value = (decimal)world.ZoomLevel;
        }

        /// <summary>
        /// Angles in degrees, in joint order.
        /// </summary>
        internal void UpdateRobot(double[] _thetaArray)
        {
            world.UpdateRobot(new List<double>(_thetaArray));
        }

        internal void InvalidateGLControl()
        {
            glControl.Invalidate();
        }

        private void glControl_Load(object sender, EventArgs e)
        {
            loaded = true;
            world.InitGL();
            world.SetView(glControl.Width, glControl.Height);
        }

        private void glControl_Resize(object sender, EventArgs e)
        {
            if (loaded)
            {
                world.SetView(glControl.Width, glControl.Height);
            }
        }

        private void glControl_Paint(object sender, PaintEventArgs e)
        {
            if (!loaded)
                return;
            world.Draw();
            world.AddCurrentEEPointToTracePoints();
            glControl.SwapBuffers();
        }

        private void viewComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            world.LookAtView = (LookAtView)viewComboBox.SelectedItem;
            RefreshView();
        }

        private void zoomUpDown_ValueChanged(object sender, EventArgs e)
        {
            world.ZoomLevel = (double)zoomUpDown.Value;
            RefreshView();
        }

        /// <summary>
        /// World reads LookAtView and ZoomLevel only in SetView, so it runs again before the repaint.
        /// </summary>
        private void RefreshView()
        {
            if (loaded)
            {
                world.SetView(glControl.Width, glControl.Height);
                glControl.Invalidate();
            }
        }
    }
}
