/*
 * Models a serial robot as an ordered list of links joined by revolute joints and places each link
 * by chaining Denavit–Hartenberg transforms. Draw gives the base link the identity, then for each
 * joint builds its matrix, multiplies it onto the running product and hands the result to the next
 * link before drawing it. Link i + 1 follows joint i, so the links list must hold at least one
 * more entry than joints.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using OpenTK;
using OpenTK.Graphics.OpenGL;

namespace VirtualRobotXMLCOMServer
{
    public class Robot
    {
        private string name;
        private double scale;
        private List<Link> links;
        private List<RevoluteJoint> joints;

        //Manufacturing Data
        private string manufacturer;
        private string modelName;
        private double payload;  //in kG
        private double totalWeight;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public double Scale
        {
            get { return scale; }
            set { scale = value; }
        }

        public List<Link> Links
        {
            get { return links; }
            set { links = value; }
        }

        public List<RevoluteJoint> Joints
        {
            get { return joints; }
            set { joints = value; }
        }
        public string Manufacturer
        {
            get { return manufacturer; }
            set { manufacturer = value; }
        }

        public string ModelName
        {
            get { return modelName; }
            set { modelName = value; }
        }

        public double Payload
        {
            get { return payload; }
            set { payload = value; }
        }

        public double TotalWeight
        {
            get { return totalWeight; }
            set { totalWeight = value; }
        }

        public Robot() //Default Constructor
        {
            links = new List<Link>();
            joints = new List<RevoluteJoint>();

        }

        public Robot(string _name)
        {
            name = _name;
            links = new List<Link>();
            joints = new List<RevoluteJoint>();
        }

        internal void Populate3DModel()
        {
            foreach (Link link in links)
            {
                link.Populate3DModel();
            }
        }

        internal void Draw()
        {
            // GetDHMatrix never writes M14, M24, M34 or M44, so starting from the identity keeps
            // the last column at 0, 0, 0, 1 on every pass.
            Matrix4d currentMatrix = Matrix4d.Identity;
            Matrix4d multiplyMatrix = Matrix4d.Identity;

            links[0].TransF = Matrix4d.Identity;
            links[0].Draw();

            for (int i = 0; i < joints.Count; i++)
            {
                GetDHMatrix(ref currentMatrix, i);
                // OpenTK multiplies row vectors, so putting the new joint on the left applies it
                // before the earlier joints, giving the transform from the base to link i + 1.
                multiplyMatrix = currentMatrix * multiplyMatrix;
                links[i + 1].TransF = multiplyMatrix;
                links[i + 1].Draw();
            }

        }

        internal void DrawMarkers()
        {
            // The loop starts at 1, so the base link gets no marker.
            for (int i = 1; i < links.Count; i++)
            {
                links[i].DrawMarker();

            }
        }

        /// <summary>
        /// Fills the joint's DH matrix in OpenTK's row-vector layout, which is the transpose of the
        /// usual column form, with translation in the fourth row. For example, θ = 90°, α = 0, a =
        /// 100 and d = 50 give M11 = 0, M12 = 1, M21 = −1, M41 = 0, M42 = 100 and M43 = 50.
        /// </summary>
        internal void GetDHMatrix(ref Matrix4d _currentMatrix, int _i)
        {
            double d = joints[_i].JointOffset;
            double theta = GetRadianFromDegree(joints[_i].JointAngle);
            double a = joints[_i].LinkLength;
            double alpha = GetRadianFromDegree(joints[_i].TwistAngle);

            // Rounding to four places turns tiny residues, such as cos 90° ≈ 6e-17, into an exact
            // 0.
            _currentMatrix.M11 = Math.Round(Math.Cos(theta), 4);
            _currentMatrix.M21 = Math.Round(-Math.Sin(theta) * Math.Cos(alpha), 4);
            _currentMatrix.M31 = Math.Round(Math.Sin(theta) * Math.Sin(alpha), 4);
            _currentMatrix.M41 = Math.Round(a * Math.Cos(theta), 4);

            _currentMatrix.M12 = Math.Round(Math.Sin(theta), 4);
            _currentMatrix.M22 = Math.Round(Math.Cos(theta) * Math.Cos(alpha), 4);
            _currentMatrix.M32 = Math.Round(-Math.Cos(theta) * Math.Sin(alpha), 4);
            _currentMatrix.M42 = Math.Round(a * Math.Sin(theta), 4);

            _currentMatrix.M13 = 0;
            _currentMatrix.M23 = Math.Round(Math.Sin(alpha), 4);
            _currentMatrix.M33 = Math.Round(Math.Cos(alpha), 4);
            _currentMatrix.M43 = Math.Round(d, 4);
        }
        internal double GetRadianFromDegree(double _degree)
        {
            return Math.PI * _degree / 180;
        }

    }
}
